/*
 * Turns a page link into a running segmented download and keeps the main form in step with it.
 * DownloadFile hands the link and target folder to a background worker, which asks DecryptEngine
 * for the direct URL and a file name. The completion handler then either marks the link dead or
 * queues a Downloader, rebuilt from saved resume data when any exists for the target path.
 * Timer_Tick copies each download's progress, rate, sizes and remaining time into the tree list,
 * and listTimer_Tick saves the table built by GetDownloadData; static end and state-change
 * handlers, shared by all downloads, finish files and report failures to the list.
 */
namespace DataGet3
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using MyDownloader.Core;
    using Windows7.DesktopIntegration.WindowsForms;
    
    public partial class DownloadEngine
    {
        public Timer tm = new Timer();
        public Timer listTimer = new Timer();
        /// <summary>
        /// The worker is static and replaced on every DownloadFile call; earlier workers still
        /// finish, because their handlers are static and take everything they need from the event
        /// arguments.
        /// </summary>
        private static BackgroundWorker bw;
        public string[,] DSI;

        /// <summary>
        /// Link and target travel as one newline-joined argument, so neither may itself contain a
        /// newline or the split in bw_DoWork would misalign the parts.
        /// </summary>
        public void DownloadFile(string link, string whereto)
        {
            bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
            link = link + "\n" + whereto;
            bw.RunWorkerAsync(link);
        }

        private static void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            string[] linkAndTarget = Convert.ToString(e.Argument).Split('\n');
            string sitelink, whereto = null;
            sitelink = linkAndTarget[0];
            whereto = linkAndTarget[1];

            DecryptEngine decrypt = new DecryptEngine();
            string[] returnedvalues = decrypt.GetDL(sitelink);

            // The result always has three newline-separated fields: resolved URL, local path, page
            // link. On success the path is whereto with GetDL's second value appended, e.g.
            // "C:\dl\" + "a.zip" gives "C:\dl\a.zip"; on failure the URL field is empty, which the
            // completion handler treats as a dead link.
            if (returnedvalues != null)
            {
                e.Result = returnedvalues[0] + "\n" + whereto + returnedvalues[1] + "\n" + sitelink;
            }
            else
            {
                e.Result = "\n" + whereto + "\n" + sitelink;
            }
        }

        private static void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			string[] retrieved = Convert.ToString(e.Result).Split('\n');
            // Column 0 identifies the row by page link and column 4 shows the resolved URL; the
            // other columns are left null here.
            string[] nodeValues = { retrieved[2], null, null, null, retrieved[0], null };
			Main main1 = (Main)Application.OpenForms["Main"];
            ListAlgorithms change = new ListAlgorithms();
            // When ContinueDl returns false, the row is not updated and no download is queued.
            if (change.ContinueDl(retrieved[2], retrieved[0])==true)
            {
                change.ChangeNodeValues(main1.treeList1, nodeValues, 0, false);
                if (retrieved[0] == "")
                {
                    main1.PlaySoundAndDisplayToolTip(2, retrieved[2]);
                    change.DeadLink(retrieved[2]);
                }
                else
                {
                    // Removing before adding keeps exactly one subscription of the static handler,
                    // however many downloads are started.
                    DownloadManager.Instance.DownloadEnded -= new EventHandler<DownloaderEventArgs>(Instance_DownloadEnded);
                    DownloadManager.Instance.DownloadEnded += new EventHandler<DownloaderEventArgs>(Instance_DownloadEnded);
                    ResourceLocation location2 = ResourceLocation.FromURL(retrieved[0]);
                    FileIO FIO = new FileIO();
                    // The Downloader writes to the target path plus ".dg!", and that same name is
                    // used to look up saved resume data.
                    if (FIO.ResumeDownload(retrieved[1] + ".dg!") == true)
                    {
                        string[] segmentFields = new string[4];
                        // Entries 0 to 5 hold requested segment count, creation time, MIME type,
                        // range support, size and last-modified time, in the order GetDownloadData
                        // writes its columns 0 to 5.
                        string[] resumeData = FIO.LoadDSIFile(retrieved[1] + ".dg!");
                        int pos = Convert.ToInt32(resumeData[0]);
                        DateTime date1 = Convert.ToDateTime(resumeData[1]);
                        RemoteFileInfo fileinfo1 = new RemoteFileInfo();
                        fileinfo1.MimeType = resumeData[2];
                        fileinfo1.AcceptRanges = Convert.ToBoolean(resumeData[3]);
                        fileinfo1.FileSize = Convert.ToInt64(resumeData[4]);
                        fileinfo1.LastModified = Convert.ToDateTime(resumeData[5]);
                        List<Segment> segments1 = new List<Segment>();
                        // Entries from 6 up to the second-to-last are read and the last is not;
                        // empty ones are skipped, and every other one must be
                        // "Index|InitialStart|Start|End" with four numeric fields, or Convert
                        // throws.
                        for (int i = 6; i <= resumeData.Length-2; i++)
                        {
                            if (resumeData[i] != "")
                            {
                                segmentFields = resumeData[i].Split('|');
                                Segment seg = new Segment();
                                seg.Index = Convert.ToInt32(segmentFields[0]);
                                seg.InitialStartPosition = Convert.ToInt64(segmentFields[1]);
                                seg.StartPosition = Convert.ToInt64(segmentFields[2]);
                                seg.EndPosition = Convert.ToInt64(segmentFields[3]);
                                segments1.Add(seg);
                            }
                        }
                        Downloader downloader1 = new Downloader(location2, new ResourceLocation[0], retrieved[1] + ".dg!", segments1, fileinfo1, pos, date1);
                        downloader1.StateChanged += new EventHandler(downloader_StateChanged);
                        DownloadManager.Instance.Add(downloader1, true);
                    }
                    else
                    {
                        // Without resume data the download is created fresh with a single
                        // requested segment.
                        Downloader downloader1 = new Downloader(location2, new ResourceLocation[0], retrieved[1] + ".dg!", 1);
                        downloader1.StateChanged += new EventHandler(downloader_StateChanged);
                        DownloadManager.Instance.Add(downloader1, true);
                    }
                }
            }
        }

        /// <summary>
        /// Null entries are skipped; each download whose location matches a link is counted off the
        /// simultaneous total and removed from the manager, and StartQuery runs once after all
        /// links are handled.
        /// </summary>
        public void PauseSelected(string[] listoflinks)
        {
            Main main1 = (Main)Application.OpenForms["Main"];
            for (int i = 0; i <= listoflinks.Length - 1; i++)
            {
                if (listoflinks[i] != null)
                {
                    for (int u = 0; u <= DownloadManager.Instance.Downloads.Count - 1; u++)
                    {
                        if (listoflinks[i] == DownloadManager.Instance.Downloads[u].ResourceLocation.ToString())
                        {
                            lock (new object())
                            {
                                main1.CurrentSimDownL--;
                            }
                            if (main1.RunningOnWindows7 == true)
                            {
                                main1.progressBar1.Value = 0;
                                main1.SetTaskbarProgressState(Windows7.DesktopIntegration.Windows7Taskbar.ThumbnailProgressState.NoProgress);
                            }
                            // Clearing LastError before removal keeps downloader_StateChanged,
                            // which only acts when LastError is set, from reporting the paused
                            // download as failed.
                            DownloadManager.Instance.Downloads[u].LastError = null;
                            DownloadManager.Instance.RemoveDownload(DownloadManager.Instance.Downloads[u]);
                        }
                    }
                }
            }
            main1.StartQuery();
        }

        public void PauseAll()
        {
            Main main1 = (Main)Application.OpenForms["Main"];
            if (main1.RunningOnWindows7 == true)
            {
                main1.progressBar1.Value = 0;
            	main1.SetTaskbarProgressState(Windows7.DesktopIntegration.Windows7Taskbar.ThumbnailProgressState.NoProgress);
            }
            // Always removing index 0 empties the collection however RemoveDownload shifts the
            // rest. Unlike PauseSelected, this neither changes CurrentSimDownL nor calls
            // StartQuery.
            while (DownloadManager.Instance.Downloads.Count > 0)
            {
                DownloadManager.Instance.Downloads[0].LastError = null;
                DownloadManager.Instance.RemoveDownload(DownloadManager.Instance.Downloads[0]);
            }
        }

        /// <summary>
        /// Refreshes one tree-list row per download on each tick, plus the total rate in the status
        /// bar. Any exception ends the tick silently, leaving later rows and the caption unchanged
        /// until the next tick.
        /// </summary>
        public void Timer_Tick(object sender, EventArgs e)
        {
            string[] nodeValues = new string[6];
            int overall = 0;
            int total = 0;
            try
            {
                Main main1 = (Main)Application.OpenForms["Main"];
                if (DownloadManager.Instance.Downloads.Count != 0)
                {
                    for (int u = 0; u <= DownloadManager.Instance.Downloads.Count - 1; u++)
                    {
                        // overall holds only the current download's progress, not a sum; it goes
                        // to that row and, with a single download, to the taskbar bar.
                        overall = Convert.ToInt32(DownloadManager.Instance.Downloads[u].Progress);
                        main1.percents[u] = Convert.ToInt32(DownloadManager.Instance.Downloads[u].Progress);
                        nodeValues[4] = Convert.ToString(DownloadManager.Instance.Downloads[u].ResourceLocation);
                        // The rate is scaled by a fixed factor and truncated to whole units; the
                        // same per-download value is summed into total for the status bar.
                        nodeValues[1] = Convert.ToString(Math.Truncate(DownloadManager.Instance.Downloads[u].Rate / 100 * 0.095000703125)) + " KB/s";
                        total = total + Convert.ToInt32(Math.Truncate(DownloadManager.Instance.Downloads[u].Rate / 100 * 0.095000703125));

                        // Integer division picks the unit: 5,000,000 bytes gives 4 whole MB, while
                        // 500,000 bytes gives 0 MB and so is shown as 488 KB.
                        if ((DownloadManager.Instance.Downloads[u].FileSize / 1048576) != 0)
                        {
                            nodeValues[2] = Convert.ToString(DownloadManager.Instance.Downloads[u].FileSize / 1048576) + " MB";
                        }
                        else
                        {
                            nodeValues[2] = Convert.ToString(DownloadManager.Instance.Downloads[u].FileSize / 1024) + " KB";
                        }

                        if ((DownloadManager.Instance.Downloads[u].Transfered / 1048576) != 0)
                        {
                            nodeValues[3] = Convert.ToString(DownloadManager.Instance.Downloads[u].Transfered / 1048576) + " MB";
                        }
                        else
                        {
                            nodeValues[3] = Convert.ToString(DownloadManager.Instance.Downloads[u].Transfered / 1024) + " KB";
                        }

                        // When Left reports as many whole seconds as TimeSpan.MaxValue, the
                        // remaining-time column is left empty.
                        if (Math.Truncate(DownloadManager.Instance.Downloads[u].Left.TotalSeconds) == Math.Truncate(TimeSpan.MaxValue.TotalSeconds))
                        {
                            nodeValues[5] = null;
                        }
                        else
                        {
                            // Left is formatted as a time of day, so only up to 23:59:59 fits; 25
                            // hours remaining displays as 01:00:00.
                            DateTime Day1 = new DateTime(DownloadManager.Instance.Downloads[u].Left.Ticks);
                            string time2 = Day1.ToString("HH:mm:ss");
                            nodeValues[5] = time2;
                        }

                        ListAlgorithms change = new ListAlgorithms();
                        change.ChangeNodeValues(main1.treeList1, nodeValues, overall, true);

                        // The taskbar bar mirrors progress only when exactly one download runs;
                        // with several it is left as it was.
                        if ((main1.CurrentSimDownL == 1) && (main1.RunningOnWindows7 == true) && (main1.ShowProgressBarOnWin7 == true))
                        {
                            main1.progressBar1.Value = overall;
                            main1.progressBar1.SetTaskbarProgress();
                        }
                    }

                    main1.barStaticItem1.Caption = total.ToString() + " KB/s";
                }
                else
                {
                    main1.barStaticItem1.Caption = "";
                }
            }
            catch
            {
                // to avoid errors
            }
        }

        /// <summary>
        /// GetDownloadData returns null when nothing is downloading, and that null is passed on to
        /// CreateDSIFile as is.
        /// </summary>
        public void listTimer_Tick(object sender, EventArgs e)
        {
            FileIO create = new FileIO();
            create.CreateDSIFile(GetDownloadData());
            create.SaveLists();
        }

        /// <summary>
        /// Builds one row per download and 7 plus the largest segment count columns: 0 to 5
        /// metadata, 6 the local file, 7 onward one segment each. Downloads with 3 and 5 segments
        /// give 12 columns, and the first row leaves columns 10 and 11 null.
        /// </summary>
        public string[,] GetDownloadData()
        {
            int columns = GetMaxSegments();
            if (columns == 0)
            {
                return null;
            }
            // ToArray takes a snapshot so the row count stays fixed during the loop; the Min in
            // the inner loop likewise keeps a download that gained segments since GetMaxSegments
            // from writing past the last column.
            Downloader[] downloads = DownloadManager.Instance.Downloads.ToArray();
            string[,] data = new string[downloads.Length, columns];
            for (int i = 0; i <= downloads.Length - 1; i++)
            {
                // A download without file info yet keeps a null column 6, so no ".dsi" is written for it.
                RemoteFileInfo info = downloads[i].RemoteFileInfo;
                if (info != null)
                {
                    data[i, 0] = Convert.ToString(downloads[i].RequestedSegments);
                    data[i, 1] = Convert.ToString(downloads[i].CreatedDateTime);
                    data[i, 2] = info.MimeType;
                    data[i, 3] = Convert.ToString(info.AcceptRanges);
                    data[i, 4] = Convert.ToString(info.FileSize);
                    data[i, 5] = Convert.ToString(info.LastModified);
                    data[i, 6] = downloads[i].LocalFile;
                    for (int s = 0; s <= Math.Min(downloads[i].Segments.Count, columns - 7) - 1; s++)
                    {
                        Segment seg = downloads[i].Segments[s];
                        data[i, 7 + s] = seg.Index + "|" + seg.InitialStartPosition + "|" + seg.StartPosition + "|" + seg.EndPosition;
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// Returns 0 only when there are no downloads; downloads that all have zero segments still
        /// give 7, so a table of metadata columns alone is built.
        /// </summary>
        private int GetMaxSegments()
        {
            int SegmentL = 0;
            if (DownloadManager.Instance.Downloads.Count > 0)
            {
                SegmentL = DownloadManager.Instance.Downloads[0].Segments.Count;
                for (int i = 1; i <= DownloadManager.Instance.Downloads.Count - 1; i++)
                {
                    if (SegmentL < DownloadManager.Instance.Downloads[i].Segments.Count)
                    {
                        SegmentL = DownloadManager.Instance.Downloads[i].Segments.Count;
                    }
                }
                return 7 + SegmentL;
            }
            else { return 0; }
        }

        /// <summary>
        /// Runs for every download, since the single handler is shared; the progress bar is reset
        /// first in both outcomes.
        /// </summary>
        private static void Instance_DownloadEnded(object sender, DownloaderEventArgs e)
        {
            Downloader downloader = e.Downloader;
            Main main1 = (Main)Application.OpenForms["Main"];
            if (main1.RunningOnWindows7 == true)
            {
                main1.progressBar1.Value = 0;
                main1.SetTaskbarProgressState(Windows7.DesktopIntegration.Windows7Taskbar.ThumbnailProgressState.NoProgress);
            }
            if (e.Downloader.State == DownloaderState.Ended_Failure)
            {
                try
                {
                    ListAlgorithms change = new ListAlgorithms();
                    // Removal, tooltip and list update share one try, so an exception in any of
                    // them silently skips the rest.
                    DownloadManager.Instance.RemoveDownload(e.Downloader);
                    main1.PlaySoundAndDisplayToolTip(3, Convert.ToString(downloader.ResourceLocation));
                    change.DownloadFailed(Convert.ToString(e.Downloader.ResourceLocation));
                }
                catch
                {
                    // to avoid errors
                }
            }
            else
            {
                FileIO FIO = new FileIO();
                // The file is renamed and the file at LocalFile plus ".dsi" deleted before the
                // download leaves the manager; any note stored for the page link is then written
                // beside the local file.
                FIO.RenameFileAfterDownload(downloader.LocalFile);
                FIO.RemoveDSIAfterDownload(downloader.LocalFile + ".dsi");
                ListAlgorithms change = new ListAlgorithms();
                string note = change.GetNote(Convert.ToString(downloader.ResourceLocation));
                if (note != null)
                {
                    FIO.CreateNote(downloader.LocalFile, note);
                }
                DownloadManager.Instance.RemoveDownload(downloader);
                main1.PlaySoundAndDisplayToolTip(1, Convert.ToString(downloader.ResourceLocation));
                change.DownloadEnded(Convert.ToString(downloader.ResourceLocation));
            }
        }

        /// <summary>
        /// Runs on every state change of every download queued here and resets the progress bar
        /// each time, but treats the download as failed only when LastError is set, the state is
        /// Ready or Error and the message contains a space.
        /// </summary>
        private static void downloader_StateChanged(object sender, EventArgs e)
        {
            try
            {
                Downloader selected = (Downloader)sender;
                Main main1 = (Main)Application.OpenForms["Main"];
                if (main1.RunningOnWindows7 == true)
                {
                    main1.progressBar1.Value = 0;
                    main1.SetTaskbarProgressState(Windows7.DesktopIntegration.Windows7Taskbar.ThumbnailProgressState.NoProgress);
                }
                if (selected.LastError != null)
                {
                    if (((selected.State == DownloaderState.Ready) || (selected.State == DownloaderState.Error)) && (selected.LastError.Message.Contains(" ")))
                    {
                        ListAlgorithms change = new ListAlgorithms();
                        try
                        {
                            // If selected is no longer in the collection, IndexOf gives -1 and the
                            // indexer throws, so the inner catch skips removal and the failure
                            // report.
                            DownloadManager.Instance.Downloads[DownloadManager.Instance.Downloads.IndexOf(selected)].Pause();
                            DownloadManager.Instance.RemoveDownload(selected);
                            main1.PlaySoundAndDisplayToolTip(3, Convert.ToString(selected.ResourceLocation));
                            change.DownloadFailed(Convert.ToString(selected.ResourceLocation));
                        }
                        catch
                        {
                            // to avoid errors
                        }
                    }
                }
            }
            catch
            {
                // to avoid errors
            }
        }
    }
}
