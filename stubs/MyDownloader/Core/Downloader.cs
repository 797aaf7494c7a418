// Stand-in for the MyDownloader library, written for this project.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Threading;

namespace MyDownloader.Core
{
    public class Downloader
    {
        private const int BufferSize = 8192;
        private const int TimeoutMs = 30000;

        private readonly object sync = new object();
        private readonly Queue<long[]> samples = new Queue<long[]>();
        private readonly Stopwatch clock = Stopwatch.StartNew();
        private readonly ResourceLocation location;
        /// <summary>
        /// In this stub, mirrors are kept but never read, so every request goes to the main
        /// location. MyDownloader can take segments from the mirror locations too.
        /// </summary>
        private readonly ResourceLocation[] mirrors;
        private readonly string localFile;
        private readonly int requestedSegments;
        private readonly DateTime createdDateTime;
        private List<Segment> segments;
        private volatile RemoteFileInfo remoteInfo;
        private volatile DownloaderState state;
        private volatile bool stopRequested;
        private volatile bool running;
        private Thread worker;
        private HttpWebRequest request;
        private long transferStartMs;

        public Downloader(ResourceLocation rl, ResourceLocation[] mirrors, string localFile, int segmentCount)
            : this(rl, mirrors, localFile, new List<Segment>(), null, segmentCount, DateTime.Now)
        {
            this.state = DownloaderState.NeedToPrepare;
        }

        public Downloader(ResourceLocation rl, ResourceLocation[] mirrors, string localFile, List<Segment> segments, RemoteFileInfo remoteInfo, int requestedSegmentCount, DateTime createdDateTime)
        {
            this.location = rl;
            this.mirrors = mirrors;
            this.localFile = localFile;
            this.segments = segments ?? new List<Segment>();
            this.remoteInfo = remoteInfo;
            this.requestedSegments = Math.Max(1, requestedSegmentCount);
            this.createdDateTime = createdDateTime;
            this.state = DownloaderState.Prepared;
        }

        public event EventHandler StateChanged;

        public DownloaderState State
        {
            get { return this.state; }
        }

        public Exception LastError { get; set; }

        public ResourceLocation ResourceLocation
        {
            get { return this.location; }
        }

        public string LocalFile
        {
            get { return this.localFile; }
        }

        public List<Segment> Segments
        {
            get { return this.segments; }
        }

        public RemoteFileInfo RemoteFileInfo
        {
            get { return this.remoteInfo; }
        }

        public int RequestedSegments
        {
            get { return this.requestedSegments; }
        }

        public DateTime CreatedDateTime
        {
            get { return this.createdDateTime; }
        }

        public long FileSize
        {
            get
            {
                RemoteFileInfo info = this.remoteInfo;
                return info == null ? -1 : info.FileSize;
            }
        }

        public long Transfered
        {
            get
            {
                long sum = 0;
                foreach (Segment s in this.segments.ToArray())
                {
                    sum += s.StartPosition - s.InitialStartPosition;
                }
                return sum;
            }
        }

        public double Progress
        {
            get
            {
                long size = this.FileSize;
                if (size > 0)
                {
                    return Math.Min(100.0, this.Transfered * 100.0 / size);
                }
                return this.state == DownloaderState.Ended ? 100.0 : 0.0;
            }
        }

        // Bytes per second over the last two seconds of the running transfer.
        public double Rate
        {
            get
            {
                lock (this.samples)
                {
                    long now = this.clock.ElapsedMilliseconds;
                    this.PruneSamples(now);
                    if (!this.running || this.samples.Count == 0)
                    {
                        return 0;
                    }
                    long sum = 0;
                    foreach (long[] s in this.samples)
                    {
                        sum += s[1];
                    }
                    long window = Math.Max(250, Math.Min(2000, now - Interlocked.Read(ref this.transferStartMs)));
                    return sum * 1000.0 / window;
                }
            }
        }

        public TimeSpan Left
        {
            get
            {
                double rate = this.Rate;
                long size = this.FileSize;
                if (rate <= 0 || size < 0)
                {
                    return TimeSpan.MaxValue;
                }
                double seconds = Math.Max(0, size - this.Transfered) / rate;
                return seconds >= TimeSpan.MaxValue.TotalSeconds - 1 ? TimeSpan.MaxValue : TimeSpan.FromSeconds(seconds);
            }
        }

        public void Start()
        {
            lock (this.sync)
            {
                if (this.running || this.state == DownloaderState.Ended)
                {
                    return;
                }
                this.running = true;
                this.stopRequested = false;
                this.worker = new Thread(this.Run);
                this.worker.IsBackground = true;
                this.worker.Name = "MyDownloader " + this.location;
                this.worker.Start();
            }
        }

        public void Pause()
        {
            HttpWebRequest pending = null;
            Thread thread;
            bool notify = false;
            lock (this.sync)
            {
                thread = this.worker;
                if (this.running)
                {
                    this.stopRequested = true;
                    pending = this.request;
                }
                else if (this.state != DownloaderState.Ended && this.state != DownloaderState.Ended_Failure && this.state != DownloaderState.Paused)
                {
                    this.state = DownloaderState.Paused;
                    notify = true;
                }
            }
            if (notify)
            {
                this.RaiseStateChanged();
                return;
            }
            // Never wait on the download's own thread (Pause from inside its own event handlers).
            if (thread == null || thread == Thread.CurrentThread || !this.running)
            {
                return;
            }
            if (pending != null)
            {
                try
                {
                    pending.Abort();
                }
                catch (Exception)
                {
                }
            }
            thread.Join(10000);
        }

        private void Run()
        {
            FileStream file = null;
            HttpWebResponse first = null;
            Exception error = null;
            bool complete = false;
            try
            {
                bool fresh = this.remoteInfo == null;
                if (fresh)
                {
                    this.SetState(DownloaderState.Preparing);
                    first = this.Prepare();
                }
                string folder = Path.GetDirectoryName(this.localFile);
                if (!string.IsNullOrEmpty(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                file = new FileStream(this.localFile, fresh ? FileMode.Create : FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite);
                Interlocked.Exchange(ref this.transferStartMs, this.clock.ElapsedMilliseconds);
                this.SetState(DownloaderState.Working);
                complete = this.Transfer(file, first);
            }
            catch (Exception ex)
            {
                error = ex;
            }
            finally
            {
                try
                {
                    if (first != null)
                    {
                        first.Close();
                    }
                    if (file != null)
                    {
                        file.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    error = error ?? ex;
                }
            }
            this.Finish(complete, error);
        }

        private void Finish(bool complete, Exception error)
        {
            DownloaderState final;
            lock (this.sync)
            {
                this.running = false;
                this.request = null;
                if (this.stopRequested)
                {
                    final = DownloaderState.Paused;
                }
                else if (error != null)
                {
                    final = DownloaderState.Error;
                    this.LastError = error;
                }
                else
                {
                    final = complete ? DownloaderState.Ended : DownloaderState.Ended_Failure;
                }
                this.state = final;
            }
            try
            {
                this.RaiseStateChanged();
                if (final == DownloaderState.Ended || final == DownloaderState.Ended_Failure)
                {
                    DownloadManager.Instance.OnDownloadEnded(this);
                }
            }
            catch (Exception)
            {
                // A failing handler must not take down the process from this background thread.
            }
        }

        private HttpWebResponse Prepare()
        {
            HttpWebResponse response = (HttpWebResponse)this.CreateRequest().GetResponse();
            RemoteFileInfo info = new RemoteFileInfo();
            info.FileSize = response.ContentLength;
            string ranges = response.Headers["Accept-Ranges"];
            info.AcceptRanges = ranges != null && ranges.IndexOf("bytes", StringComparison.OrdinalIgnoreCase) >= 0;
            info.MimeType = response.ContentType;
            DateTime modified;
            string header = response.Headers["Last-Modified"];
            info.LastModified = header != null && DateTime.TryParse(header, CultureInfo.InvariantCulture, DateTimeStyles.None, out modified) ? modified : DateTime.Now;
            List<Segment> list = new List<Segment>();
            int count = info.FileSize > 0 && info.AcceptRanges ? (int)Math.Max(1, Math.Min(this.requestedSegments, info.FileSize)) : 1;
            long part = info.FileSize > 0 ? info.FileSize / count : 0;
            for (int i = 0; i < count; i++)
            {
                Segment s = new Segment();
                s.Index = i;
                s.InitialStartPosition = i * part;
                s.StartPosition = s.InitialStartPosition;
                s.EndPosition = info.FileSize <= 0 ? -1 : (i == count - 1 ? info.FileSize - 1 : (i + 1) * part - 1);
                list.Add(s);
            }
            this.segments = list;
            this.remoteInfo = info;
            if (count == 1)
            {
                return response;
            }
            response.Close();
            return null;
        }

        // Returns true when every byte arrived, false when a stream ended short (or a stop was asked).
        private bool Transfer(FileStream file, HttpWebResponse first)
        {
            byte[] buffer = new byte[BufferSize];
            // In this stub, segments are fetched one after another on this single thread.
            // MyDownloader downloads the segments of a file in parallel.
            foreach (Segment seg in this.segments)
            {
                if (this.stopRequested)
                {
                    return false;
                }
                if (seg.EndPosition != -1 && seg.StartPosition > seg.EndPosition)
                {
                    continue;
                }
                HttpWebResponse response = first ?? this.Send(seg);
                first = null;
                using (response)
                {
                    // A 200 answer is the whole body: start over from offset 0 in one pass.
                    bool whole = response.StatusCode != HttpStatusCode.PartialContent;
                    if (whole)
                    {
                        this.Advance(0);
                    }
                    long pos = whole ? 0 : seg.StartPosition;
                    long end = whole ? -1 : seg.EndPosition;
                    file.Seek(pos, SeekOrigin.Begin);
                    using (Stream input = response.GetResponseStream())
                    {
                        while (!this.stopRequested)
                        {
                            int want = SpeedLimiter.Shared.ChunkSize(BufferSize);
                            if (end != -1)
                            {
                                want = (int)Math.Min(want, end - pos + 1);
                            }
                            int n = want > 0 ? input.Read(buffer, 0, want) : 0;
                            if (n <= 0)
                            {
                                break;
                            }
                            file.Write(buffer, 0, n);
                            pos += n;
                            if (whole)
                            {
                                this.Advance(pos);
                            }
                            else
                            {
                                seg.StartPosition = pos;
                            }
                            this.AddSample(n);
                            SpeedLimiter.Shared.Throttle(n, () => this.stopRequested);
                        }
                    }
                    if (this.stopRequested)
                    {
                        return false;
                    }
                    if (whole)
                    {
                        return this.FileSize < 0 || pos >= this.FileSize;
                    }
                    if (end != -1 && pos <= end)
                    {
                        return false;
                    }
                }
            }
            return !this.stopRequested;
        }

        private void Advance(long pos)
        {
            foreach (Segment s in this.segments)
            {
                long upper = s.EndPosition == -1 ? pos : Math.Min(pos, s.EndPosition + 1);
                s.StartPosition = Math.Max(s.InitialStartPosition, upper);
            }
        }

        private HttpWebResponse Send(Segment seg)
        {
            HttpWebRequest req = this.CreateRequest();
            bool whole = seg.StartPosition == 0 && (seg.EndPosition == -1 || (this.segments.Count == 1 && seg.EndPosition == this.FileSize - 1));
            if (!whole)
            {
                if (seg.EndPosition == -1)
                {
                    req.AddRange(seg.StartPosition);
                }
                else
                {
                    req.AddRange(seg.StartPosition, seg.EndPosition);
                }
            }
            return (HttpWebResponse)req.GetResponse();
        }

        private HttpWebRequest CreateRequest()
        {
            // This stub handles only HTTP: an ftp URL gives an FtpWebRequest and the cast throws.
            // MyDownloader also serves FTP through its protocol providers.
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(this.location.URL);
            req.Method = "GET";
            req.KeepAlive = false;
            req.AllowAutoRedirect = true;
            req.Timeout = TimeoutMs;
            req.ReadWriteTimeout = TimeoutMs;
            req.Proxy = DownloadManager.Instance.CreateProxy();
            lock (this.sync)
            {
                if (this.stopRequested)
                {
                    throw new OperationCanceledException("Download stopped");
                }
                this.request = req;
            }
            return req;
        }

        private void AddSample(int count)
        {
            lock (this.samples)
            {
                long now = this.clock.ElapsedMilliseconds;
                this.samples.Enqueue(new long[] { now, count });
                this.PruneSamples(now);
            }
        }

        private void PruneSamples(long now)
        {
            while (this.samples.Count > 0 && now - this.samples.Peek()[0] > 2000)
            {
                this.samples.Dequeue();
            }
        }

        private void SetState(DownloaderState value)
        {
            this.state = value;
            this.RaiseStateChanged();
        }

        private void RaiseStateChanged()
        {
            EventHandler handler = this.StateChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
