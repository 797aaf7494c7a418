/*
 * Drives the AddLinks window through the running program in three ways: a link-list file passed as
 * a start argument, the clipboard watcher with its format filter and on/off menu item, and typing
 * a link by hand, then giving it a note and a subfolder and sending it to the pending list. Each
 * test starts the program with App.Open, waits for the AddLinks form by name and reads its entries
 * through Items, then calls App.Close so the next test starts from fresh data files.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DataGet3;
using DevExpress.XtraEditors;
using Xunit;

namespace Tests
{
    public class AddLinksTests
    {
        /// <summary>
        /// The list belongs to the UI thread, so its entries are read through App.Do and come back
        /// in display order.
        /// </summary>
        private static string[] Items(Form addLinks)
        {
            ImageListBoxControl list = App.Find<ImageListBoxControl>(addLinks, "imageListBoxControl1");
            return App.Do(() => Enumerable.Range(0, list.ItemCount).Select(i => list.Items[i].ToString()).ToArray());
        }

        [Fact]
        public void LinkListFileGivenAtStartOpensTheWindowWithItsLinks()
        {
            string file = Path.Combine(App.NewFolder(), "links.txt");
            // The file holds one link, one line that is not a link, and one link with a leading
            // space ending in .html; the expected list drops the non-link and keeps the third line
            // trimmed and without its .html ending.
            File.WriteAllLines(file, new[] { "http://127.0.0.1/a.zip", "nem link", " http://127.0.0.1/page.html" });
            // The path goes in as the params argument, so it reaches Main as a command-line
            // argument while settings and the three list files stay at their empty defaults.
            App.Open(null, null, null, null, file);
            Form addLinks = App.Form("AddLinks");
            Assert.Equal(new[] { "http://127.0.0.1/a.zip", "http://127.0.0.1/page" }, Items(addLinks));
            App.Close();
        }

        [Fact]
        public void ClipboardWatchTakesOnlyMatchingLinksAndOnlyWhileOn()
        {
            // With the filter ".zip|.rar", only the first of the three clipboard lines passes:
            // b.txt has the wrong ending and "nem link.zip" is not a link.
            App.Open(new Dictionary<string, string> { { "WatchClipboard", "True" }, { "ClipboardFormats", ".zip|.rar" } });
            Assert.True(App.Main.vágólapFigyeléseToolStripMenuItem.Checked);
            App.Do(() => Clipboard.SetText("http://127.0.0.1/a.zip\r\nhttp://127.0.0.1/b.txt\r\nnem link.zip"));
            Form addLinks = App.Form("AddLinks");
            Assert.Equal(new[] { "http://127.0.0.1/a.zip" }, Items(addLinks));
            App.Do(() => addLinks.Close());

            // Turns watching off. The sleep gives the watcher time to react if it were still on,
            // so the null check that follows means the copied c.rar really was ignored.
            App.Do(() => App.Main.vágólapFigyeléseToolStripMenuItem.PerformClick());
            App.Do(() => Clipboard.SetText("http://127.0.0.1/c.rar"));
            Thread.Sleep(2500);
            Assert.Null(App.Do(() => Application.OpenForms["AddLinks"]));

            // Turning watching back on picks up the c.rar that is already on the clipboard,
            // without it being copied again.
            App.Do(() => App.Main.vágólapFigyeléseToolStripMenuItem.PerformClick());
            Assert.Equal(new[] { "http://127.0.0.1/c.rar" }, Items(App.Form("AddLinks")));
            // Close saves, so after the restart WatchClipboard shows whether the on state was
            // written to the settings file.
            App.Close();
            App.Start();
            Assert.True(App.Main.WatchClipboard);
            App.Close();
        }

        [Fact]
        public void AddedLinkReachesThePendingListWithItsNoteAndSubfolder()
        {
            string folder = App.NewFolder();
            App.Open(new Dictionary<string, string> { { "DownloadFolder", folder } });
            App.Click(App.Main, "Linkek hozzáadása");
            AddLinks addLinks = (AddLinks)App.Form("AddLinks");
            // The test relies on the order in which text boxes turn up across the tool strips: [0]
            // the link, [1] the note, [2] the subfolder.
            ToolStripTextBox[] boxes = App.Do(() => App.Strips(addLinks).SelectMany(s => s.Items.OfType<ToolStripTextBox>()).ToArray());
            App.Do(() => boxes[0].Text = "nem link");
            App.Click(addLinks, "Link hozzáadása");
            // A text that is not a link is rejected and the list stays empty.
            Assert.Empty(Items(addLinks));
            App.Do(() => boxes[0].Text = "http://127.0.0.1/zene.mp3");
            App.Click(addLinks, "Link hozzáadása");
            Assert.Equal(new[] { "http://127.0.0.1/zene.mp3" }, Items(addLinks));
            App.Do(() =>
            {
                // The entry is selected first so that the note and subfolder typed next are
                // applied to it.
                App.Find<ImageListBoxControl>(addLinks, "imageListBoxControl1").SetSelected(0, true);
                boxes[1].Text = "jegyzet";
                boxes[2].Text = "zene";
            });
            App.Click(addLinks, "Hozzáad");
            Assert.Null(App.Do(() => Application.OpenForms["AddLinks"]));
            Assert.Equal(new[] { "http://127.0.0.1/zene.mp3" }, App.Links(App.Main.treeList1));
            Assert.Equal("jegyzet", App.Value(App.Main.treeList1, 0, "note"));
            // The target is the download folder plus the subfolder and a backslash; NewFolder ends
            // with "/", so this looks like ".../dgtest-<guid>/zene\".
            Assert.Equal(folder + "zene\\", App.Value(App.Main.treeList1, 0, "downloadtarget"));
            Assert.Equal(0, App.Do(() => App.Main.treeList1.Nodes[0].ImageIndex));
            App.Close();
        }
    }
}
