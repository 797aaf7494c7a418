/*
 * Runs whole downloads against a local TestServer: a finished file is renamed on a name clash,
 * gets a note file, is scanned and moves to the downloaded list; a 404 is marked as dead; cut
 * transfers are retried or marked failed depending on WhenTimeOut; end and failure reports that
 * queue behind each other are each applied; and pausing, resuming and restarting fetch only the
 * missing byte range. The Settings helper allows one download at a time so the order of events is
 * fixed. Progress is watched through App.WaitFor on the list rows and DownloadManager.Instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using MyDownloader.Core;
using Xunit;

namespace Tests
{
    public class DownloadTests
    {
        /// <summary>
        /// MaxSimDownloads 1 makes the pending rows download one after another, top first.
        /// WhenTimeOut is the switch the cut tests flip.
        /// </summary>
        private static Dictionary<string, string> Settings(string folder, string whenTimeOut = "True")
        {
            return new Dictionary<string, string> { { "DownloadFolder", folder }, { "MaxSimDownloads", "1" }, { "WhenTimeOut", whenTimeOut } };
        }

        [Fact]
        public void FinishedDownloadIsRenamedNotedScannedAndMovedThenTheNextStarts()
        {
            // 300000 bytes at 100 ms per 16 KB chunk takes about 1.9 s, long enough to see the
            // first row while it transfers.
            using (TestServer server = new TestServer(300000) { Delay = 100 })
            {
                string folder = App.NewFolder();
                // The existing second.bin forces the second download to be saved as second(1).bin
                // and leaves this file untouched.
                File.WriteAllText(folder + "second.bin", "already here");
                Dictionary<string, string> settings = Settings(folder);
                settings["EnableAntivirus"] = "True";
                // With touch as the scanner and "%1.scanned" as its arguments, a file
                // first.bin.scanned appears only if the scan ran with %1 replaced by the finished
                // file's path.
                settings["AVPath"] = "/bin/touch";
                settings["AVArgs"] = "%1.scanned";
                settings["AVFileTypes"] = ".bin";
                App.Open(settings, new[] { App.Pending(server.Url + "first.bin", folder, "megjegyzés"), App.Pending(server.Url + "second.bin", folder) });
                App.Click(App.Main, "Letöltés indítása");
                // "292 KB" is 300000/1024 = 292.97 shown without the fraction. The wait catches
                // the moment the first row has icon 2 while the second row, still waiting, has
                // icon 1.
                App.WaitFor(() => App.Main.treeList1.Nodes[0].ImageIndex == 2 && App.Value(App.Main.treeList1, 0, "fullsize") == "292 KB");
                Assert.Equal(1, App.Do(() => App.Main.treeList1.Nodes[1].ImageIndex));
                Assert.EndsWith(" KB/s", App.Do(() => App.Main.barStaticItem1.Caption));
                Assert.Equal(server.Url + "first.bin", App.Value(App.Main.treeList1, 0, "decryptedlink"));

                App.WaitFor(() => App.Main.treeList2.Nodes.Count == 2);
                Assert.Equal(0, App.Main.treeList1.Nodes.Count);
                // The downloaded list shows the last finished first, so second.bin comes before
                // first.bin.
                Assert.Equal(new[] { server.Url + "second.bin", server.Url + "first.bin" }, App.Links(App.Main.treeList2));
                Assert.Equal(server.Data, File.ReadAllBytes(folder + "first.bin"));
                Assert.Equal(server.Data, File.ReadAllBytes(folder + "second(1).bin"));
                Assert.Equal("already here", File.ReadAllText(folder + "second.bin"));
                Assert.Equal("megjegyzés", File.ReadAllText(folder + "first.txt").Trim());
                // No partial ".dg!" file or its ".dsi" is left once both downloads are done.
                Assert.Empty(Directory.GetFiles(folder, "*.dg!*"));
                // The scan is waited for separately, since the file can appear after the row has
                // already moved.
                App.WaitFor(() => File.Exists(folder + "first.bin.scanned"));
                Assert.Equal(0, App.Main.CurrentSimDownL);
                App.Close();
            }
        }

        [Fact]
        public void LinkAnswering404GoesToTheDownloadedListAsDead()
        {
            using (TestServer server = new TestServer(1000))
            {
                string folder = App.NewFolder();
                App.Open(Settings(folder), new[] { App.Pending(server.Url + "missing.zip", folder) });
                App.Click(App.Main, "Letöltés indítása");
                App.WaitFor(() => App.Main.treeList2.Nodes.Count == 1);
                // A 404 goes to the downloaded list with this note and icon 4, and the running
                // count drops back to 0.
                Assert.Equal("Halott / Nem létező link", App.Value(App.Main.treeList2, 0, "note"));
                Assert.Equal(4, App.Do(() => App.Main.treeList2.Nodes[0].ImageIndex));
                Assert.Equal(0, App.Main.treeList1.Nodes.Count);
                Assert.Equal(0, App.Main.CurrentSimDownL);
                App.Close();
            }
        }

        [Fact]
        public void CutOffTransferIsRetriedAtTheEndOfTheListWhenWhenTimeOutIsOn()
        {
            // The server's second answer for cut.bin breaks off halfway, which makes this transfer
            // fail once.
            using (TestServer server = new TestServer(300000) { Delay = 50 })
            {
                string folder = App.NewFolder();
                App.Open(Settings(folder), new[] { App.Pending(server.Url + "cut.bin", folder), App.Pending(server.Url + "other.bin", folder) });
                App.Click(App.Main, "Letöltés indítása");
                App.WaitFor(() => App.Main.treeList2.Nodes.Count == 2);
                // The cut one went behind the other, so it finished last and stands on top.
                Assert.Equal(new[] { server.Url + "cut.bin", server.Url + "other.bin" }, App.Links(App.Main.treeList2));
                Assert.Equal(server.Data, File.ReadAllBytes(folder + "cut.bin"));
                App.Close();
            }
        }

        [Fact]
        public void CutOffTransferKeepsItsPlaceWithTheFailedMarkWhenWhenTimeOutIsOff()
        {
            // 600000 bytes at 100 ms per chunk takes about 3.7 s per transfer.
            using (TestServer server = new TestServer(600000) { Delay = 100 })
            {
                string folder = App.NewFolder();
                App.Open(Settings(folder, "False"), new[] { App.Pending(server.Url + "cut.bin", folder), App.Pending(server.Url + "other.bin", folder) });
                App.Click(App.Main, "Letöltés indítása");
                // The one row in the downloaded list is other.bin. The cut link stays first in the
                // pending list with icon 4 and an empty speed cell.
                App.WaitFor(() => App.Main.treeList2.Nodes.Count == 1);
                Assert.Equal(new[] { server.Url + "cut.bin" }, App.Links(App.Main.treeList1));
                Assert.Equal(4, App.Do(() => App.Main.treeList1.Nodes[0].ImageIndex));
                Assert.Equal("", App.Value(App.Main.treeList1, 0, "speed"));
                Assert.Equal(0, App.Main.CurrentSimDownL);
                App.Close();
            }
        }

        [Fact]
        public void EndsAndFailuresQueuedBehindEachOtherEachTakeTheirOwnEntry()
        {
            // No server listens here; no transfer starts, and the rows only need a decryptedlink
            // for the reports to find them.
            const string url = "http://127.0.0.1/";
            string folder = App.NewFolder();
            App.Open(Settings(folder, "False"), "abcd".Select(c => App.Pending(url + c, folder)).ToArray());
            App.Do(() =>
            {
                foreach (int i in Enumerable.Range(0, 4))
                {
                    App.Main.treeList1.Nodes[i].SetValue(App.Main.treeList1.Columns["decryptedlink"], url + "abcd"[i]);
                }
                // Setting the count to 3 makes it look as if three downloads were running, so that
                // three reports bring it back to 0.
                App.Main.CurrentSimDownL = 3;
            });
            // The download threads report while the UI thread is busy, so all three answers queue up behind each other.
            ManualResetEvent busy = new ManualResetEvent(false);
            App.Main.BeginInvoke(new Action(() => busy.WaitOne()));
            // ListAlgorithms is looked up by name through reflection and its report methods are
            // called from the test thread, as a download thread would call them.
            object change = Activator.CreateInstance(typeof(DataGet3.Main).Assembly.GetType("DataGet3.ListAlgorithms"));
            change.GetType().GetMethod("DownloadEnded").Invoke(change, new object[] { url + "a" });
            change.GetType().GetMethod("DownloadEnded").Invoke(change, new object[] { url + "c" });
            change.GetType().GetMethod("DownloadFailed").Invoke(change, new object[] { url + "b" });
            busy.Set();
            App.WaitFor(() => App.Main.CurrentSimDownL == 0);
            // a and c end up in the downloaded list with the later report, c, on top. b stays
            // first in the pending list with icon 4, and the untouched d keeps icon 0.
            Assert.Equal(new[] { url + "c", url + "a" }, App.Links(App.Main.treeList2));
            Assert.Equal(new[] { url + "b", url + "d" }, App.Links(App.Main.treeList1));
            Assert.Equal(new[] { 4, 0 }, App.Do(() => new[] { App.Main.treeList1.Nodes[0].ImageIndex, App.Main.treeList1.Nodes[1].ImageIndex }));
            App.Close();
        }

        /// <summary>
        /// Takes the seventh line of the partial file's ".dsi" file and its third '|' field as the
        /// saved position; for the line "0|0|5|99" this gives 5.
        /// </summary>
        private static long PausedAt(string file)
        {
            return long.Parse(File.ReadAllLines(file + ".dsi")[6].Split('|')[2]);
        }

        /// <summary>
        /// This is the last request that carried a Range header. It is read under the same lock the
        /// server's pool threads use to add to the list.
        /// </summary>
        private static string LastRange(TestServer server)
        {
            lock (server.Requests)
            {
                return server.Requests.Last(r => r.Contains("bytes="));
            }
        }

        [Fact]
        public void PausedDownloadResumesWithoutFetchingTheReceivedBytesAgain()
        {
            // 1500000 bytes is 92 chunks, about 9.2 s at 100 ms per chunk, which leaves time to
            // pause twice.
            using (TestServer server = new TestServer(1500000) { Delay = 100 })
            {
                string folder = App.NewFolder();
                string partial = folder + "big.bin.dg!";
                App.Open(Settings(folder), new[] { App.Pending(server.Url + "big.bin", folder) });
                App.Click(App.Main, "Letöltés indítása");
                App.WaitFor(() => DownloadManager.Instance.Downloads.Count == 1 && DownloadManager.Instance.Downloads[0].Transfered > 200000);
                App.Select(App.Main.treeList1, 0);
                App.Click(App.Main, "Kijelöltek szüneteltetése");
                // After a pause, the row is back to icon 0, the download has left
                // DownloadManager.Instance, and the running count is 0.
                Assert.Equal(0, App.Do(() => App.Main.treeList1.Nodes[0].ImageIndex));
                Assert.Empty(DownloadManager.Instance.Downloads);
                Assert.Equal(0, App.Main.CurrentSimDownL);
                long first = PausedAt(partial);
                Thread.Sleep(500);
                // Half a second later, the partial file is still exactly the saved length, so
                // nothing was written after the pause.
                Assert.Equal(first, new FileInfo(partial).Length);

                App.Click(App.Main, "Letöltés indítása");
                App.WaitFor(() => DownloadManager.Instance.Downloads.Count == 1 && DownloadManager.Instance.Downloads[0].Transfered > first + 200000);
                // Resuming asks only for the bytes after the saved position, up to the last byte,
                // 1499999.
                Assert.Equal("/big.bin bytes=" + first + "-1499999", LastRange(server));
                App.Click(App.Main, "Összes szüneteltetése");
                Assert.Empty(DownloadManager.Instance.Downloads);
                long second = PausedAt(partial);

                // After a restart, the position comes from the ".dsi" file on disk, and the final
                // range starts from it.
                App.Close();
                App.Start();
                App.Click(App.Main, "Letöltés indítása");
                App.WaitFor(() => App.Main.treeList2.Nodes.Count == 1);
                Assert.Equal("/big.bin bytes=" + second + "-1499999", LastRange(server));
                Assert.Equal(server.Data, File.ReadAllBytes(folder + "big.bin"));
                // The ".dsi" file is removed once the download completes.
                Assert.False(File.Exists(partial + ".dsi"));
                App.Close();
            }
        }
    }
}
