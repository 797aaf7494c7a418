// Stand-in for the MyDownloader library, written for this project.
using System;

namespace MyDownloader.Core
{
    public class ResourceLocation
    {
        public string URL { get; set; }

        public static ResourceLocation FromURL(string url)
        {
            return new ResourceLocation { URL = url };
        }

        public override string ToString()
        {
            return this.URL;
        }
    }

    public class RemoteFileInfo
    {
        public string MimeType { get; set; }

        public bool AcceptRanges { get; set; }

        public long FileSize { get; set; }

        public DateTime LastModified { get; set; }
    }

    public class Segment
    {
        public int Index { get; set; }

        public long InitialStartPosition { get; set; }

        public long StartPosition { get; set; }

        // Inclusive last byte; -1 means read to the end of the stream.
        public long EndPosition { get; set; }
    }

    public enum DownloaderState
    {
        NeedToPrepare,
        Preparing,
        Prepared,
        Working,
        Pausing,
        Paused,
        Ended,
        Ended_Failure,
        Error,
        Ready
    }

    public class DownloaderEventArgs : EventArgs
    {
        private readonly Downloader downloader;

        public DownloaderEventArgs(Downloader d)
        {
            this.downloader = d;
        }

        public Downloader Downloader
        {
            get { return this.downloader; }
        }
    }
}
