/*
 * Tests the list buttons of Main: moving selected pending rows, deleting into the deleted list and
 * removing from there for good, downloading again from the downloaded and deleted lists, copying
 * links, and the properties dialog that changes the note and folder. Rows are built with
 * App.Pending from single letters, so a list's order can be checked as a string such as "badce".
 * Each test ends with App.Close, which saves the lists, and some restart to check what was saved.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Xunit;

namespace Tests
{
    public class ListTests
    {
        /// <summary>
        /// The links are never downloaded, so no server is needed.
        /// </summary>
        private const string Url = "http://127.0.0.1/";

        [Fact]
        public void MoveRulesKeepTheSelectionTogetherStopAtTheEdgesAndSurviveARestart()
        {
            string folder = App.NewFolder();
            App.Open(null, "abcde".Select(c => App.Pending(Url + c, folder)).ToArray());
            // Moving b and d up one gives "badce". When one selected row is already at the edge,
            // the whole selection stays put, so the next "Fel" on b (row 0) and d changes nothing.
            MoveAndCheck("Fel", new[] { 1, 3 }, "badce");
            MoveAndCheck("Fel", new[] { 0, 2 }, "badce");
            MoveAndCheck("Le", new[] { 0, 2 }, "abcde");
            MoveAndCheck("Le", new[] { 4 }, "abcde");
            // Moving b and d to the bottom keeps their order: "acebd". The same holds at the top
            // in the next steps, giving "bdace".
            MoveAndCheck("Legalulra", new[] { 1, 3 }, "acebd");
            MoveAndCheck("Legalulra", new[] { 4 }, "acebd");
            MoveAndCheck("Legfelülre", new[] { 3, 4 }, "bdace");
            MoveAndCheck("Legfelülre", new[] { 0 }, "bdace");
            // Close saves the order, so after the restart the pending list must still read
            // "bdace".
            App.Close();
            App.Start();
            Assert.Equal("bdace".Select(c => Url + c), App.Links(App.Main.treeList1));
            App.Close();
        }

        private static void MoveAndCheck(string button, int[] selection, string order)
        {
            App.Select(App.Main.treeList1, selection);
            App.Click(App.Main, button);
            Assert.Equal(order.Select(c => Url + c), App.Links(App.Main.treeList1));
        }

        [Fact]
        public void DeleteMovesToTheDeletedListAndFromThereRemovesForGood()
        {
            string folder = App.NewFolder();
            App.Open(null, new[] { App.Pending(Url + "a", folder, "első"), App.Pending(Url + "b", folder), App.Pending(Url + "c", folder) });
            App.Select(App.Main.treeList1, 0, 2);
            App.Click(App.Main, "Törlés");
            Assert.Equal(new[] { Url + "b" }, App.Links(App.Main.treeList1));
            // The deleted rows appear in the deleted list as c above a. Row 1 (a) keeps its note,
            // and deleted rows get icon 5.
            Assert.Equal(new[] { Url + "c", Url + "a" }, App.Links(App.Main.treeList3));
            Assert.Equal("első", App.Value(App.Main.treeList3, 1, "note"));
            Assert.Equal(5, App.Do(() => App.Main.treeList3.Nodes[0].ImageIndex));

            App.Click(App.Main, "Törölt");
            Assert.True(App.Do(() => App.Main.treeList3.Visible && !App.Main.treeList1.Visible));
            App.Select(App.Main.treeList3, 1);
            // Deleting inside the deleted list removes the row for good. The button caption then
            // carries the count, "Törölt (1)", which Click matches by its prefix.
            App.Click(App.Main, "Törlés");
            Assert.Equal(new[] { Url + "c" }, App.Links(App.Main.treeList3));
            App.Click(App.Main, "Törölt (1)");
            App.Close();
            // Only the one remaining deleted link is written to the file on close.
            Assert.Equal(1, File.ReadAllLines(Path.Combine(App.Dir, "DataGet.dli")).Length);
        }

        [Fact]
        public void DownloadAgainBringsDownloadedAndDeletedLinksBackToThePendingList()
        {
            string folder = App.NewFolder();
            App.Open(new System.Collections.Generic.Dictionary<string, string> { { "DownloadFolder", folder } }, null,
                new[] { Url + "done|1 MB|2026-01-02 10:00:00| |/elsewhere/" }, new[] { Url + "gone|2026-01-03 10:00:00| " });
            App.Click(App.Main, "Letöltött");
            App.Select(App.Main.treeList2, 0);
            App.Click(App.Main, "Újra letöltés");
            App.Click(App.Main, "Törölt");
            App.Select(App.Main.treeList3, 0);
            App.Click(App.Main, "Újra letöltés");
            Assert.Equal(0, App.Main.treeList2.Nodes.Count + App.Main.treeList3.Nodes.Count);
            Assert.Equal(new[] { Url + "done", Url + "gone" }, App.Links(App.Main.treeList1));
            Assert.Equal(folder, App.Value(App.Main.treeList1, 0, "downloadtarget"));
            Assert.Equal(0, App.Do(() => App.Main.treeList1.Nodes[1].ImageIndex));
            App.Close();
        }

        [Fact]
        public void CopiedLinksAreTheSelectedOnesLineByLine()
        {
            string folder = App.NewFolder();
            App.Open(null, new[] { App.Pending(Url + "a", folder), App.Pending(Url + "b", folder), App.Pending(Url + "c", folder) });
            App.Select(App.Main.treeList1, 0, 2);
            App.Click(App.Main, "Linkek másolása");
            // The selected rows 0 and 2 are joined with CRLF, with no line break after the last.
            Assert.Equal(Url + "a\r\n" + Url + "c", App.Do(() => Clipboard.GetText()));
            App.Close();
        }

        [Fact]
        public void PropertiesChangeTheNoteAndMoveThePartialFilesToTheNewFolder()
        {
            string folder = App.NewFolder();
            string moved = App.NewFolder();
            File.WriteAllText(folder + "part.zip.dg!", "eddig");
            // The seventh ".dsi" line "0|0|5|99" saves position 5, which matches the five bytes of
            // "eddig" in the partial file.
            File.WriteAllLines(folder + "part.zip.dg!.dsi", new[] { "1", "2026-01-01 10:00:00", "application/zip", "True", "100", "2026-01-01 10:00:00", "0|0|5|99" });
            App.Open(null, new[] { App.Pending(Url + "part.zip", folder, "régi") });
            App.Select(App.Main.treeList1, 0);
            // Tulajdonságok opens a modal dialog, so the click is queued with ClickLater, and the
            // dialog is then found by name.
            App.ClickLater(App.Main, "Tulajdonságok");
            Form properties = App.Form("LinkProperties");
            App.Do(() =>
            {
                // textBox1 takes the note and textBox2 the new folder, and simpleButton1 applies
                // both.
                properties.Controls.Find("textBox1", true)[0].Text = "új";
                properties.Controls.Find("textBox2", true)[0].Text = moved;
                ((SimpleButton)properties.Controls.Find("simpleButton1", true)[0]).PerformClick();
            });
            App.WaitFor(() => Application.OpenForms["LinkProperties"] == null);
            Assert.Equal("új", App.Value(App.Main.treeList1, 0, "note"));
            Assert.Equal(moved, App.Value(App.Main.treeList1, 0, "downloadtarget"));
            Assert.Equal("eddig", File.ReadAllText(moved + "part.zip.dg!"));
            Assert.True(File.Exists(moved + "part.zip.dg!.dsi"));
            // The old folder is left empty: both the partial file and its ".dsi" moved to the new
            // folder.
            Assert.Empty(Directory.GetFiles(folder));
            App.Close();
        }
    }
}
