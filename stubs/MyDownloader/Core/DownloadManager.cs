// Stand-in for the MyDownloader library, written for this project.
using System;
using System.Collections.Generic;
using System.Net;
using MyDownloader.Extension.Protocols;
using MyDownloader.Extension.SpeedLimit;

namespace MyDownloader.Core
{
    public class DownloadManager
    {
        private static readonly DownloadManager instance = new DownloadManager();

        private readonly object sync = new object();
        private readonly List<Downloader> downloads = new List<Downloader>();

        public event EventHandler<DownloaderEventArgs> DownloadEnded;

        public static DownloadManager Instance
        {
            get { return instance; }
        }

        public List<Downloader> Downloads
        {
            get { return this.downloads; }
        }

        public SpeedLimitExtension SpeedLimit { get; set; }

        public IHttpFtpProtocolParameters ProtocolParameters { get; set; }

        public void Add(Downloader d, bool autoStart)
        {
            lock (this.sync)
            {
                if (!this.downloads.Contains(d))
                {
                    this.downloads.Add(d);
                }
            }
            if (autoStart)
            {
                d.Start();
            }
        }

        public void RemoveDownload(Downloader d)
        {
            if (d == null)
            {
                return;
            }
            d.Pause();
            lock (this.sync)
            {
                this.downloads.Remove(d);
            }
        }

        internal void OnDownloadEnded(Downloader d)
        {
            EventHandler<DownloaderEventArgs> handler = this.DownloadEnded;
            if (handler != null)
            {
                handler(this, new DownloaderEventArgs(d));
            }
        }

        internal IWebProxy CreateProxy()
        {
            IHttpFtpProtocolParameters p = this.ProtocolParameters;
            if (p == null || !p.UseProxy)
            {
                return null;
            }
            WebProxy proxy = new WebProxy(p.ProxyAddress, p.ProxyPort);
            proxy.BypassProxyOnLocal = p.ProxyByPassOnLocal;
            if (!string.IsNullOrEmpty(p.ProxyUserName))
            {
                proxy.Credentials = new NetworkCredential(p.ProxyUserName, p.ProxyPassword, p.ProxyDomain);
            }
            return proxy;
        }
    }
}
