// Stand-in for the MyDownloader library, written for this project.
using System;
using System.Diagnostics;
using System.Threading;

namespace MyDownloader.Core
{
    // One limiter shared by all downloads: total bytes in the window / elapsed time <= MaxRate.
    internal sealed class SpeedLimiter
    {
        public static readonly SpeedLimiter Shared = new SpeedLimiter();

        private readonly object sync = new object();
        private readonly Stopwatch window = new Stopwatch();
        private long bytes;
        private double rate;

        public static double CurrentMaxRate()
        {
            var limit = DownloadManager.Instance.SpeedLimit;
            if (limit == null || limit.Parameters == null || !limit.Parameters.Enabled || limit.Parameters.MaxRate <= 0)
            {
                return 0;
            }
            return limit.Parameters.MaxRate;
        }

        public int ChunkSize(int max)
        {
            double limit = CurrentMaxRate();
            if (limit <= 0)
            {
                return max;
            }
            return (int)Math.Max(256, Math.Min(max, limit / 10));
        }

        public void Throttle(int count, Func<bool> stopRequested)
        {
            double limit = CurrentMaxRate();
            if (limit <= 0)
            {
                return;
            }
            long waitMs;
            lock (this.sync)
            {
                if (limit != this.rate || !this.window.IsRunning || this.window.ElapsedMilliseconds > 5000)
                {
                    this.rate = limit;
                    this.bytes = 0;
                    this.window.Restart();
                }
                this.bytes += count;
                waitMs = (long)(this.bytes * 1000.0 / limit) - this.window.ElapsedMilliseconds;
            }
            while (waitMs > 0 && !stopRequested())
            {
                int step = (int)Math.Min(waitMs, 100);
                Thread.Sleep(step);
                waitMs -= step;
            }
        }
    }
}
