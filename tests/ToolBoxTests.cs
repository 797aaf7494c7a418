/*
 * Drives the main form's toolbar through its buttons, menu item and customize dialog, using a
 * local TestServer for downloads. One test checks that the speed limiter toggle, its menu item and
 * the hosted TrackBar stay in step, and that a limited download takes measurable time. Another
 * checks that the five-field ToolBox string chosen in the dialog shows or hides items and is
 * restored after a restart. The last checks that the armed close action shuts the program once the
 * final download ends, writing the history and pending files.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Xunit;

namespace Tests
{
    public class ToolBoxTests
    {
        [Fact]
        public void SpeedLimiterIsSwitchedByBothTogglesAndSlowsTheDownloadToTheSliderRate()
        {
            using (TestServer server = new TestServer(300000))
            {
                string folder = App.NewFolder();
                App.Open(new Dictionary<string, string> { { "DownloadFolder", folder }, { "SpeedLimitOn", "False" } }, new[] { App.Pending(server.Url + "slow.bin", folder) });
                Assert.False(App.Main.SpeedLimit.Parameters.Enabled);
                App.Click(App.Main, "Sebességkorlátozó");
                Assert.True(App.Main.SpeedLimitOn && App.Main.SpeedLimit.Parameters.Enabled && App.Main.sebességkorlátozásToolStripMenuItem.Checked);
                // Single fails unless the strips host exactly one TrackBar, the speed slider.
                TrackBar slider = App.Do(() => App.Strips(App.Main).SelectMany(s => s.Items.OfType<ToolStripControlHost>()).Select(h => h.Control).OfType<TrackBar>().Single());
                Assert.True(App.Do(() => slider.Enabled));
                App.Do(() => slider.Value = 100);
                Assert.Equal(100, App.Main.SpeedLimitSpeed);
                // The slider value is scaled by 1024 into MaxRate: 100 gives 102400.
                Assert.Equal(102400d, App.Main.SpeedLimit.Parameters.MaxRate);

                Stopwatch watch = Stopwatch.StartNew();
                App.Click(App.Main, "Letöltés indítása");
                App.WaitFor(() => App.Main.treeList2.Nodes.Count == 1);
                // The lower bound shows that the limiter slowed the transfer; the upper bound only
                // stops a hung download from passing.
                Assert.InRange(watch.Elapsed.TotalSeconds, 2.3, 10);

                App.Do(() => App.Main.sebességkorlátozásToolStripMenuItem.PerformClick());
                // Clicking the menu item must clear both toggles and the limiter together, and the
                // slider is disabled with them.
                Assert.False(App.Main.SpeedLimitOn || App.Main.SpeedLimit.Parameters.Enabled || App.Main.barButtonItem12.Checked);
                Assert.False(App.Do(() => slider.Enabled));
                App.Close();
            }
        }

        [Fact]
        public void ToolboxChoiceShowsAndHidesButtonsAndSurvivesARestart()
        {
            // The ToolBox setting has five pipe-separated fields. After the dialog, checkEdit1
            // sets the first field, the radio index the second and checkEdit5 the last, which
            // gives the string checked after the restart.
            App.Open(new Dictionary<string, string> { { "ToolBox", "True|-1|False|False|False" } });
            App.ClickLater(App.Main, "Eszköztár testreszabása");
            Form dialog = App.Form("CustomizeToolBox");
            App.Do(() =>
            {
                ((CheckEdit)dialog.Controls.Find("checkEdit1", true)[0]).Checked = false;
                ((CheckEdit)dialog.Controls.Find("checkEdit2", true)[0]).Checked = true;
                ((RadioGroup)dialog.Controls.Find("radioGroup1", true)[0]).SelectedIndex = 3;
                ((CheckEdit)dialog.Controls.Find("checkEdit5", true)[0]).Checked = true;
                ((SimpleButton)dialog.Controls.Find("simpleButton1", true)[0]).PerformClick();
            });
            // Wait until the dialog has closed so the toolbar changes are applied before they are
            // checked.
            App.WaitFor(() => Application.OpenForms["CustomizeToolBox"] == null);
            Assert.Equal(BarItemVisibility.Never, App.Main.barButtonItem12.Visibility);
            Assert.Equal(BarItemVisibility.Always, App.Main.barButtonItem16.Visibility);
            App.Close();
            App.Start();
            Assert.Equal("False|3|False|False|True", App.Main.ToolBoxString());
            Assert.True(App.Do(() => App.Strips(App.Main).SelectMany(s => s.Items.OfType<ToolStripButton>()).Single(b => b.Text == "DataGet bezárása").Available));
            Assert.True(App.Main.barButtonItem11.Links[0].BeginGroup);
            Assert.False(App.Main.barButtonItem19.Enabled);

            // Calling EnableToolBoxItems directly with -1 in the second field removes the group
            // separator in front of barButtonItem11.
            App.Do(() => App.Main.EnableToolBoxItems(new[] { "False", "-1", "False", "False", "False" }));
            Assert.False(App.Main.barButtonItem11.Links[0].BeginGroup);
            App.Close();
        }

        [Fact]
        public void ArmedCloseActionClosesTheProgramAfterTheLastDownloadAndSaves()
        {
            using (TestServer server = new TestServer(50000))
            {
                string folder = App.NewFolder();
                App.Open(new Dictionary<string, string> { { "DownloadFolder", folder }, { "ToolBox", "False|3|False|False|False" } }, new[] { App.Pending(server.Url + "last.bin", folder) });
                App.Click(App.Main, "DataGet bezárása");
                // With the close item made available by the ToolBox setting, one click arms the
                // close action.
                Assert.Equal("Close", App.Main.AfterDLDoWhat);
                App.Click(App.Main, "Letöltés indítása");
                App.WaitFor(() => App.Main.IsDisposed);
                Assert.StartsWith(server.Url + "last.bin|", File.ReadAllLines(Path.Combine(App.Dir, "DataGet.his")).Single());
                // After the last download finishes, the program closes itself and writes its
                // history entry, leaving the pending list file empty.
                Assert.Empty(File.ReadAllLines(Path.Combine(App.Dir, "DataGet.lft")));
                App.Start();
                Assert.Equal("Close", App.Main.AfterDLDoWhat);
                Assert.True(App.Main.barButtonItem16.Checked);
                App.Click(App.Main, "DataGet bezárása");
                // A second click disarms the action, which was kept across the restart.
                Assert.Equal("", App.Main.AfterDLDoWhat);
                App.Close();
            }
        }
    }
}
