/*
 * Main window of the downloader: it holds the settings fields, the three lists (to download,
 * downloaded, deleted) in treeList1, treeList2 and treeList3, and the ribbon and tray handlers
 * that drive the download engine. A node's image index doubles as its download state. Starting
 * turns nodes with index 0 or 4 into 1, StartQuery moves 1 to 2 while CurrentSimDownL is below
 * MaxSimDownloads, and pausing returns 1 or 2 to 0. Load reads the settings and then starts the
 * engine timer, the list-save timer and the clipboard timer. Closing stops those timers, pauses
 * transfers, writes resume data and lists, and saves settings. Other classes reach this form
 * through Application.OpenForms["Main"] and its public fields.
 */
namespace DataGet3
{
    using DataGet3.Properties;
    using DevExpress.LookAndFeel;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraNavBar;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using MyDownloader.Core;
    using MyDownloader.Extension.SpeedLimit;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// A főablak: a letöltendő, letöltött és törölt linkek listái, a letöltés vezérlése és a beállítások.
    /// </summary>
    public class Main : RibbonForm
    {
        #region Beállítások (FileIO tölti be és menti)
        public int ListSaveIntervalInMin;
        public bool OverrideAlertPopUpAtStart;
        public bool ShowInTaskbarWhenMinimized;
        public bool StartMinimized;
        public bool WatchClipboard;
        public string ClipboardFormats;
        public bool SearchForNewVersionAtStartup;
        public bool StartWithWindows;
        public bool ShowStatusAtFormCaption;
        public bool ChangeIconWhileWorking;
        public bool ShowProgressBarOnWin7;
        public bool StartDownloadAtStartup;
        public bool DontCloseWhenClickOnX;
        public bool EnergySaveON;
        public DateTime EnergySaveStart;
        public DateTime EnergySaveEnd;
        public bool StartDLAfterAdd;
        public int AddLinksX;
        public int AddLinksY;
        public bool AutoCategory;
        public string DownloadFolder;
        public int MaxSimDownloads;
        public int SegmentCount;
        public bool WhenTimeOut;
        public string AfterDLDoWhat;
        /// <summary>
        /// The constructor hands this same object to DownloadManager, and DecryptEngine reads it
        /// through the open Main form, so its contents should be changed in place; assigning a new
        /// object later would leave DownloadManager on the old one.
        /// </summary>
        public MyParms proxy = new MyParms();
        public bool SpeedLimitOn;
        public int SpeedLimitSpeed;
        public bool DisableSpeedLimitOnScreenSaver;
        public bool EnableSpeedLimitOnProcesses;
        public string Processes;
        public bool UseDataHuAccount;
        public string DataHuPassword;
        public string DataHuUsername;
        public bool AutoMaintance;
        public bool AlertNextMaintance;
        public string TempFilesPath;
        public DateTime LastMaintance;
        public int MaintanceDays = 30;
        public int NextMaintance;
        public bool ShowGraphZone;
        public string GZBackColor;
        public string LineColor;
        public string LabelColor;
        public int GraphZoneOpac;
        public int GraphZoneX;
        public int GraphZoneY;
        public int ConnectionSpeed;
        public bool RSSStartWithDataGet;
        public bool AlertWhenFeedChanges;
        public string[] RSSChannels;
        public bool SchedulerEnabled;
        public int SchedulerMode;
        public DateTime SchedulerStartDate;
        public DateTime SchedulerStopDate;
        public DateTime SchedulerStartTime;
        public DateTime SchedulerStopTime;
        public bool[] SchedulerDays = new bool[7];
        public bool PlaySoundAfterDL;
        public string SuccessSound;
        public string FailSound;
        public string TimeoutSound;
        public bool EnableAntivirus;
        public string AVPath;
        public string AVArgs;
        public string AVFileTypes;
        public string SelectedButtonTheme;
        /// <summary>
        /// Last window state that was not Minimized, kept by Main_Resize and restored by a
        /// double-click on the tray icon.
        /// </summary>
        public FormWindowState BeforeState = FormWindowState.Normal;
        #endregion

        #region Futási állapot
        /// <summary>
        /// Also handed to DownloadManager in the constructor. Its Enabled and MaxRate are set from
        /// the ribbon and tray controls.
        /// </summary>
        public SpeedLimitExtension SpeedLimit = new SpeedLimitExtension();
        /// <summary>
        /// Slots in use. StartQuery adds one per started node, pausing selected nodes subtracts one
        /// only for links not yet among DownloadManager's downloads, and pausing all resets it to
        /// 0.
        /// </summary>
        public int CurrentSimDownL;
        public bool RunningOnWindows7;
        /// <summary>
        /// Replaced in Main_Load by an array of MaxSimDownloads entries, at least one.
        /// </summary>
        public int[] percents = new int[0];
        private DownloadEngine downloadEngine = new DownloadEngine();
        /// <summary>
        /// Command-line arguments. Only the first is used, and only when it names an existing file.
        /// </summary>
        private string[] args;
        /// <summary>
        /// Seeded on load, so text already on the clipboard at start-up is not taken as new.
        /// </summary>
        private string lastClipboardText;
        // A letöltések után végrehajtható műveletek, a 13-16. gomb sorrendjében.
        private string[] AfterDLActions = new string[] { "Shutdown", "Hibernate", "StandBy", "Close" };
        #endregion

        private IContainer components = null;
        private RibbonControl ribbonControl1;
        private RibbonPage ribbonPage1;
        private RibbonPageGroup ribbonPageGroup1;
        private RibbonPageGroup ribbonPageGroup2;
        private RibbonPageGroup ribbonPageGroup3;
        private RibbonStatusBar ribbonStatusBar1;
        private BarButtonItem barButtonItem1;
        private BarButtonItem barButtonItem2;
        public BarButtonItem barButtonItem3;
        private BarButtonItem barButtonItem4;
        private BarButtonItem barButtonItem5;
        private BarButtonItem barButtonItem6;
        private BarButtonItem barButtonItem7;
        private BarButtonItem barButtonItem8;
        private BarButtonItem barButtonItem9;
        private BarButtonItem barButtonItem10;
        public BarButtonItem barButtonItem11;
        public BarCheckItem barButtonItem12;
        public BarCheckItem barButtonItem13;
        public BarCheckItem barButtonItem14;
        public BarCheckItem barButtonItem15;
        public BarCheckItem barButtonItem16;
        public BarButtonItem barButtonItem17;
        public BarButtonItem barButtonItem18;
        public BarButtonItem barButtonItem19;
        private BarButtonItem barButtonItem20;
        private BarButtonItem barButtonItem21;
        private BarButtonItem barButtonItem22;
        public BarEditItem barEditItem1;
        private RepositoryItemTrackBar repositoryItemTrackBar1;
        public BarStaticItem barStaticItem1;
        public SplitContainerControl splitContainerControl1;
        private NavBarControl navBarControl1;
        private NavBarItem navBarItem1;
        private NavBarItem navBarItem2;
        private NavBarItem navBarItem3;
        public TreeList treeList1;
        public TreeList treeList2;
        public TreeList treeList3;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private TreeListColumn treeListColumn6;
        private TreeListColumn treeListColumn7;
        private TreeListColumn treeListColumn8;
        private TreeListColumn treeListColumn9;
        private TreeListColumn treeListColumn10;
        private TreeListColumn treeListColumn11;
        private TreeListColumn treeListColumn12;
        private TreeListColumn treeListColumn13;
        private TreeListColumn treeListColumn14;
        private TreeListColumn treeListColumn15;
        private TreeListColumn treeListColumn16;
        private TreeListColumn treeListColumn17;
        private TreeListColumn treeListColumn18;
        private TreeListColumn treeListColumn19;
        private TreeListColumn treeListColumn20;
        public ImageList imageList1;
        public ImageList ButtonTheme;
        public ImageList SettingsButton;
        public DefaultLookAndFeel defaultLookAndFeel1;
        public ProgressBar progressBar1;
        private ToolTipController toolTipController1;
        private NotifyIcon notifyIcon1;
        private ContextMenuStrip contextMenuStrip1;
        public ToolStripMenuItem vágólapFigyeléseToolStripMenuItem;
        public ToolStripMenuItem sebességkorlátozásToolStripMenuItem;
        public ToolStripMenuItem graphZoneMutatásaToolStripMenuItem;
        private Timer clipboardTimer;

        public Main(string[] args)
        {
            this.InitializeComponent();
            this.args = args;
            // True for Windows NT version 6.1 or later, so also for versions such as 6.2 or 10.0,
            // not only 6.1.
            this.RunningOnWindows7 = (Environment.OSVersion.Platform == PlatformID.Win32NT) && (Environment.OSVersion.Version >= new Version(6, 1));
            // A letöltőmotor innen kapja a sebességkorlátot és a proxy beállításait.
            DownloadManager.Instance.SpeedLimit = this.SpeedLimit;
            DownloadManager.Instance.ProtocolParameters = this.proxy;
        }

        private void Main_Load(object sender, EventArgs e)
        {
            // Must run first, because the array size and the list-save interval below read
            // MaxSimDownloads and ListSaveIntervalInMin.
            new FileIO().LoadSettings();
            // A MaxSimDownloads of 0 still yields a one-element array.
            this.percents = new int[Math.Max(1, this.MaxSimDownloads)];
            this.ShowAfterDLAction();
            this.RefreshStats();
            // The engine's Timer_Tick runs every second on the UI thread.
            this.downloadEngine.tm.Interval = 1000;
            this.downloadEngine.tm.Tick += new EventHandler(this.downloadEngine.Timer_Tick);
            this.downloadEngine.tm.Start();
            // Minutes to milliseconds: 5 gives 300000. A value of 0 or less is clamped to one
            // minute, 60000.
            this.downloadEngine.listTimer.Interval = Math.Max(1, this.ListSaveIntervalInMin) * 60000;
            this.downloadEngine.listTimer.Tick += new EventHandler(this.downloadEngine.listTimer_Tick);
            this.downloadEngine.listTimer.Start();
            this.lastClipboardText = Clipboard.GetText();
            this.clipboardTimer.Start();
            // The file is passed to a shown Linkek hozzáadása window, reusing an open one.
            if (this.args.Length > 0 && File.Exists(this.args[0]))
            {
                this.ShowAddLinks().AddArgs(this.args[0]);
            }
        }

        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timers stop first so that no tick runs while transfers are paused and lists are
            // written.
            this.clipboardTimer.Stop();
            this.downloadEngine.tm.Stop();
            this.downloadEngine.listTimer.Stop();
            // A futó letöltések megállnak, a folytatási adatok (.dsi) és a listák mentésre kerülnek,
            // így a következő indításkor ott folytatódnak, ahol abbamaradtak.
            this.PauseTransfers(null);
            // Called directly to save the lists immediately rather than waiting for the next
            // interval.
            this.downloadEngine.listTimer_Tick(null, null);
            this.downloadEngine.PauseAll();
            new FileIO().SaveSettings();
            this.notifyIcon1.Visible = false;
        }

        private void Main_Resize(object sender, EventArgs e)
        {
            // A minimised state is never stored, so restoring from the tray returns to Normal or
            // Maximized.
            if (this.WindowState != FormWindowState.Minimized)
            {
                this.BeforeState = this.WindowState;
            }
        }

        /// <summary>
        /// A betöltött téma képeit rakja a vezérlőkre: a ButtonTheme első három képe a buboréké, utána
        /// gombonként egy; a SettingsButton első képe az alkalmazás ikonja.
        /// </summary>
        public void ApplyButtonTheme()
        {
            BarItem[] buttons = new BarItem[] { this.barButtonItem1, this.barButtonItem2, this.barButtonItem3, this.barButtonItem4, this.barButtonItem5, this.barButtonItem6, this.barButtonItem7, this.barButtonItem8, this.barButtonItem9, this.barButtonItem10, this.barButtonItem11, this.barButtonItem12, this.barButtonItem13, this.barButtonItem14, this.barButtonItem15, this.barButtonItem16, this.barButtonItem17, this.barButtonItem18, this.barButtonItem19, this.barButtonItem20, this.barButtonItem21, this.barButtonItem22 };
            // Stops when either the buttons or the images run out. With 10 theme images, i + 3 may
            // reach 9, so only the first seven buttons get glyphs and the rest keep their old
            // ones.
            for (int i = 0; (i <= buttons.Length - 1) && (i + 3 <= this.ButtonTheme.Images.Count - 1); i++)
            {
                buttons[i].Glyph = this.ButtonTheme.Images[i + 3];
            }
            // With an empty SettingsButton list, the designer's icon stays.
            if (this.SettingsButton.Images.Count > 0)
            {
                this.ribbonControl1.ApplicationIcon = this.SettingsButton.Images[0];
            }
        }

        public void RefreshStats()
        {
            // Counts top-level nodes of each list. Callers refresh it after adding, deleting or
            // moving nodes between lists.
            this.navBarItem1.Caption = "Letöltendő (" + this.treeList1.Nodes.Count + ")";
            this.navBarItem2.Caption = "Letöltött (" + this.treeList2.Nodes.Count + ")";
            this.navBarItem3.Caption = "Törölt (" + this.treeList3.Nodes.Count + ")";
        }

        #region Eszköztár
        /// <summary>
        /// A ToolBox beállítás: sebességkorlátozó|letöltések utáni gomb indexe (-1: nincs)|dekriptáló|linkellenőrző|RSS olvasó.
        /// </summary>
        public void EnableToolBoxItems(string[] items)
        {
            BarItem[] afterButtons = this.AfterDLButtons();
            // Convert.ToBoolean accepts the "True"/"False" text that ToolBoxString writes.
            this.barButtonItem12.Visibility = Convert.ToBoolean(items[0]) ? BarItemVisibility.Always : BarItemVisibility.Never;
            for (int i = 0; i <= afterButtons.Length - 1; i++)
            {
                // At most one of the four after-download buttons is shown. An index of -1, or any
                // value outside 0-3, hides all four.
                afterButtons[i].Visibility = (Convert.ToInt32(items[1]) == i) ? BarItemVisibility.Always : BarItemVisibility.Never;
            }
            this.barButtonItem17.Visibility = Convert.ToBoolean(items[2]) ? BarItemVisibility.Always : BarItemVisibility.Never;
            this.barButtonItem18.Visibility = Convert.ToBoolean(items[3]) ? BarItemVisibility.Always : BarItemVisibility.Never;
            this.barButtonItem19.Visibility = Convert.ToBoolean(items[4]) ? BarItemVisibility.Always : BarItemVisibility.Never;
            // The group separator before the customise button appears only when some toolbox item
            // is visible. The string equals this literal exactly when everything is hidden, since
            // bool text is "True" or "False".
            this.barButtonItem11.Links[0].BeginGroup = this.ToolBoxString() != "False|-1|False|False|False";
        }

        public string ToolBoxString()
        {
            // Builds the same five-field format EnableToolBoxItems reads, so the two round-trip.
            // With the speed limiter and hibernate visible the result is
            // "True|1|False|False|False".
            BarItem[] afterButtons = this.AfterDLButtons();
            int after = -1;
            for (int i = 0; i <= afterButtons.Length - 1; i++)
            {
                if (afterButtons[i].Visibility == BarItemVisibility.Always)
                {
                    // If several after-download buttons were visible, the last one's index wins.
                    after = i;
                }
            }
            return (this.barButtonItem12.Visibility == BarItemVisibility.Always) + "|" + after + "|" + (this.barButtonItem17.Visibility == BarItemVisibility.Always) + "|" + (this.barButtonItem18.Visibility == BarItemVisibility.Always) + "|" + (this.barButtonItem19.Visibility == BarItemVisibility.Always);
        }

        private BarCheckItem[] AfterDLButtons()
        {
            // Order matches AfterDLActions, so an index here selects the same action there.
            return new BarCheckItem[] { this.barButtonItem13, this.barButtonItem14, this.barButtonItem15, this.barButtonItem16 };
        }

        private void ShowAfterDLAction()
        {
            BarCheckItem[] afterButtons = this.AfterDLButtons();
            for (int i = 0; i <= afterButtons.Length - 1; i++)
            {
                // Checks only the button whose action equals AfterDLDoWhat. An empty or unknown
                // value leaves all four unchecked.
                afterButtons[i].Checked = this.AfterDLDoWhat == this.AfterDLActions[i];
            }
        }

        private void afterDLButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The handler is wired only to the four after-download buttons, so the index is 0-3.
            int index = Array.IndexOf(this.AfterDLButtons(), e.Item);
            // The click has already toggled Checked. Unchecking the current button clears the
            // action to "", and checking another replaces it. ShowAfterDLAction then unchecks the
            // others, so at most one stays checked.
            this.AfterDLDoWhat = ((BarCheckItem)e.Item).Checked ? this.AfterDLActions[index] : "";
            this.ShowAfterDLAction();
        }

        /// <summary>
        /// Az összes letöltés befejezése után a beállított művelet végrehajtása.
        /// </summary>
        public void AfterAllDownloadFinished()
        {
            // An empty or unknown AfterDLDoWhat does nothing.
            switch (this.AfterDLDoWhat)
            {
                case "Shutdown":
                    // /s with /t 0 shuts down without a delay.
                    Process.Start("shutdown", "/s /t 0");
                    break;
                case "Hibernate":
                    // The two false arguments mean no forced suspend and wake events left enabled.
                    Application.SetSuspendState(PowerState.Hibernate, false, false);
                    break;
                case "StandBy":
                    Application.SetSuspendState(PowerState.Suspend, false, false);
                    break;
                case "Close":
                    this.Close();
                    break;
            }
        }

        private void barButtonItem11_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Shown without a modal loop: the dialog ends itself with Dispose, which Mono's ShowDialog doesn't survive.
            new CustomizeToolBox().Show(this);
        }

        public void EnableSpeedLimitSlider(bool enable)
        {
            // Keeps the setting, the limiter, the slider, the ribbon check and the tray menu check
            // in step, whichever of the two toggles was used.
            this.SpeedLimitOn = enable;
            this.SpeedLimit.Parameters.Enabled = enable;
            // The slider is given the saved speed before it is enabled or disabled.
            this.barEditItem1.EditValue = this.SpeedLimitSpeed;
            this.barEditItem1.Enabled = enable;
            this.barButtonItem12.Checked = enable;
            this.sebességkorlátozásToolStripMenuItem.Checked = enable;
        }

        private void barButtonItem12_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.EnableSpeedLimitSlider(this.barButtonItem12.Checked);
        }

        private void barEditItem1_EditValueChanged(object sender, EventArgs e)
        {
            this.SpeedLimitSpeed = Convert.ToInt32(this.barEditItem1.EditValue);
            // The slider is in KB/s and MaxRate in bytes per second: 512 gives 524288. The
            // designer limits the slider to 1-2048.
            this.SpeedLimit.Parameters.MaxRate = this.SpeedLimitSpeed * 1024d;
            this.barEditItem1.Caption = "Sebességkorlát: " + this.SpeedLimitSpeed + " KB/s";
        }
        #endregion

        #region Letöltés
        private void SetImage(TreeListNode node, int image)
        {
            // Both indices are set so a selected row shows the same state icon as an unselected
            // one.
            node.ImageIndex = image;
            node.SelectImageIndex = image;
        }

        public void barButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
        {
            for (int i = 0; i <= this.treeList1.Nodes.Count - 1; i++)
            {
                // Only nodes with index 0 or 4 are queued. Running or already queued nodes are
                // left as they are.
                if ((this.treeList1.Nodes[i].ImageIndex == 0) || (this.treeList1.Nodes[i].ImageIndex == 4))
                {
                    this.SetImage(this.treeList1.Nodes[i], 1);
                }
            }
            this.StartQuery();
        }

        /// <summary>
        /// A sorban álló linkeket indítja listasorrendben, amíg van szabad hely. Igaz, ha már semmi nem fut és nem vár.
        /// </summary>
        public bool StartQuery()
        {
            TreeListColumn link = this.treeList1.Columns["Link"];
            TreeListColumn target = this.treeList1.Columns["downloadtarget"];
            bool finished = true;
            for (int i = 0; i <= this.treeList1.Nodes.Count - 1; i++)
            {
                TreeListNode node = this.treeList1.Nodes[i];
                // Each queued node gets a slot in list order until the limit is reached. With a
                // limit of 2, one slot in use and three queued nodes, only the first starts; the
                // other two stay at 1 and the result is false.
                if ((node.ImageIndex == 1) && (this.CurrentSimDownL < this.MaxSimDownloads))
                {
                    this.SetImage(node, 2);
                    this.CurrentSimDownL++;
                    // Passes the Link and downloadtarget column values; a null cell becomes an
                    // empty string.
                    this.downloadEngine.DownloadFile(Convert.ToString(node.GetValue(link)), Convert.ToString(node.GetValue(target)));
                }
                // Checked after the start step, so a node just started counts as unfinished.
                if ((node.ImageIndex == 1) || (node.ImageIndex == 2))
                {
                    finished = false;
                }
            }
            return finished;
        }

        /// <summary>
        /// Megállítja a megadott közvetlen linkek (null: az összes) letöltését, és kiírja a folytatási adatokat.
        /// </summary>
        private void PauseTransfers(List<string> links)
        {
            // Iterates over a copy of the download list, so pausing cannot disturb the loop.
            // Downloads are matched by their ResourceLocation text against the decryptedlink
            // values collected by the caller.
            foreach (Downloader downloader in DownloadManager.Instance.Downloads.ToArray())
            {
                if ((links == null) || links.Contains(downloader.ResourceLocation.ToString()))
                {
                    downloader.Pause();
                }
            }
            // Resume data is written for the engine's downloads after every call, even when only
            // some were paused.
            new FileIO().CreateDSIFile(this.downloadEngine.GetDownloadData());
        }

        private void barButtonItem4_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Links are taken from the decryptedlink column, because PauseTransfers and
            // PauseSelected compare against that column, not against Link.
            TreeListColumn column = this.treeList1.Columns["decryptedlink"];
            List<string> links = new List<string>();
            for (int i = 0; i <= this.treeList1.Selection.Count - 1; i++)
            {
                TreeListNode node = this.treeList1.Selection[i];
                if (node.ImageIndex == 2)
                {
                    string link = Convert.ToString(node.GetValue(column));
                    links.Add(link);
                    // A még fel nem oldott link nincs a letöltések között, a helyét itt kell felszabadítani.
                    if (!DownloadManager.Instance.Downloads.Exists(d => d.ResourceLocation.ToString() == link))
                    {
                        this.CurrentSimDownL--;
                    }
                }
                if ((node.ImageIndex == 1) || (node.ImageIndex == 2))
                {
                    // Queued nodes also go back to 0. They never held a slot, so nothing is
                    // subtracted for them.
                    this.SetImage(node, 0);
                }
            }
            this.PauseTransfers(links);
            this.downloadEngine.PauseSelected(links.ToArray());
        }

        private void barButtonItem5_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.PauseTransfers(null);
            this.downloadEngine.PauseAll();
            for (int i = 0; i <= this.treeList1.Nodes.Count - 1; i++)
            {
                if ((this.treeList1.Nodes[i].ImageIndex == 1) || (this.treeList1.Nodes[i].ImageIndex == 2))
                {
                    this.SetImage(this.treeList1.Nodes[i], 0);
                }
            }
            // Nothing runs after pausing all, so the slot count starts again from zero.
            this.CurrentSimDownL = 0;
        }

        /// <summary>
        /// Letöltési szálakból is hívható: 1 befejezett, 2 halott link, 3 sikertelen letöltés.
        /// </summary>
        public void PlaySoundAndDisplayToolTip(int kind, string link)
        {
            string[] sounds = new string[] { this.SuccessSound, this.FailSound, this.TimeoutSound };
            string[] titles = new string[] { "Letöltés befejezve", "Halott / Nem létező link", "Sikertelen letöltés" };
            // kind must be 1-3, since every array here is indexed with kind - 1. A missing sound
            // file skips the sound but still shows the notice.
            if (this.PlaySoundAfterDL && File.Exists(sounds[kind - 1]))
            {
                try
                {
                    // SoundPlayer.Play returns without waiting for the sound to finish.
                    new System.Media.SoundPlayer(sounds[kind - 1]).Play();
                }
                catch
                {
                    // Without a sound device the notice is shown all the same.
                }
            }
            // The hint is marshalled to the UI thread, because this method is also called from
            // download threads.
            this.BeginInvoke(new MethodInvoker(delegate
            {
                Rectangle screen = Screen.PrimaryScreen.WorkingArea;
                // Image kind - 1 comes from ButtonTheme, whose first three images are reserved for
                // these notices.
                this.toolTipController1.ImageIndex = kind - 1;
                // The hint is anchored at the bottom-right corner of the primary screen's working
                // area.
                this.toolTipController1.ShowHint(link, titles[kind - 1], ToolTipLocation.RightBottom, new Point(screen.Right, screen.Bottom));
            }));
        }
        #endregion

        #region Listák
        private TreeList SelectedList()
        {
            TreeList list = new ListAlgorithms().SelectTreeList();
            // Returns null when the list ListAlgorithms picks has no selection, so every list
            // handler below does nothing without a selection.
            return (list.Selection.Count > 0) ? list : null;
        }

        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.ShowAddLinks().Activate();
        }

        /// <summary>
        /// A nyitott Linkek hozzáadása ablak, vagy egy új.
        /// </summary>
        private AddLinks ShowAddLinks()
        {
            // Reuses an open form named "AddLinks", so clipboard and command-line links collect in
            // a single window.
            AddLinks addLinks = (AddLinks)Application.OpenForms["AddLinks"] ?? new AddLinks();
            addLinks.Show();
            return addLinks;
        }

        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            TreeList list = this.SelectedList();
            if (list != null)
            {
                if (list == this.treeList1)
                {
                    // Selected nodes in the to-download list are paused first, so no transfer
                    // keeps running and no slot stays taken for a deleted node.
                    this.barButtonItem4_ItemClick(null, null);
                }
                new ListAlgorithms().DeleteNodes(list);
                this.RefreshStats();
            }
        }

        private void barButtonItem6_ItemClick(object sender, ItemClickEventArgs e)
        {
            TreeList list = this.SelectedList();
            // Downloading again is offered only from the downloaded and deleted lists.
            if ((list != null) && (list != this.treeList1))
            {
                new ListAlgorithms().DownloadAgain(list);
                this.RefreshStats();
            }
        }

        private void barButtonItem7_ItemClick(object sender, ItemClickEventArgs e)
        {
            TreeList list = this.SelectedList();
            if (list != null)
            {
                Clipboard.SetText(new ListAlgorithms().CopyToClipboard(list));
            }
        }

        private void moveButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            TreeList list = this.SelectedList();
            ListAlgorithms lists = new ListAlgorithms();
            if (list == null)
            {
                return;
            }
            if (e.Item == this.barButtonItem8)
            {
                lists.MoveNodesUp(list);
            }
            else if (e.Item == this.barButtonItem9)
            {
                lists.MoveNodesTop(list);
            }
            else if (e.Item == this.barButtonItem10)
            {
                lists.MoveNodesDown(list);
            }
            else
            {
                lists.MoveNodesBottom(list);
            }
        }

        private void barButtonItem21_ItemClick(object sender, ItemClickEventArgs e)
        {
            TreeList list = this.SelectedList();
            if (list != null)
            {
                try
                {
                    // Any failure to start the folder path, such as a folder that does not exist,
                    // ends in the message box.
                    Process.Start(new ListAlgorithms().DownloadLocation(list));
                }
                catch
                {
                    MessageBox.Show("A mappa nem nyitható meg!", "DataGet");
                }
            }
        }

        private void barButtonItem22_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The properties dialog opens only when the selection is in the to-download list.
            if (this.SelectedList() == this.treeList1)
            {
                new LinkProperties().ShowDialog(this);
            }
        }

        private void navBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // Exactly one list is visible for each navigation item.
            this.treeList1.Visible = e.Item == this.navBarItem1;
            this.treeList2.Visible = e.Item == this.navBarItem2;
            this.treeList3.Visible = e.Item == this.navBarItem3;
        }
        #endregion

        #region Tálca és vágólap
        private void vágólapFigyeléseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already toggled the item, so Checked is the new value.
            this.WatchClipboard = this.vágólapFigyeléseToolStripMenuItem.Checked;
        }

        private void sebességkorlátozásToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.EnableSpeedLimitSlider(this.sebességkorlátozásToolStripMenuItem.Checked);
        }

        private void graphZoneMutatásaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ShowGraphZone = this.graphZoneMutatásaToolStripMenuItem.Checked;
        }

        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            this.WindowState = this.BeforeState;
            this.Activate();
        }

        /// <summary>
        /// Ha a vágólap szövege megváltozott, a ClipboardFormats valamelyik részét tartalmazó linkjeit
        /// a Linkek hozzáadása ablakba teszi.
        /// </summary>
        private void clipboardTimer_Tick(object sender, EventArgs e)
        {
            if (!this.WatchClipboard)
            {
                return;
            }
            string text = Clipboard.GetText();
            // Identical text is skipped, so the same clipboard content is not re-added on every
            // one-second tick.
            if (text == this.lastClipboardText)
            {
                return;
            }
            // Updated before filtering, so text without matching links is not examined again.
            this.lastClipboardText = text;
            List<string> links = new List<string>();
            foreach (string line in text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string link = line.Trim();
                // A trimmed line qualifies when it is an absolute, well-formed URI containing any
                // '|'-separated part of ClipboardFormats, ignoring case. With ".zip|.rar", a link
                // ending in ".ZIP" matches. Empty parts are skipped, so a format string of "" or
                // "||" matches nothing.
                if (Uri.IsWellFormedUriString(link, UriKind.Absolute) && Array.Exists(this.ClipboardFormats.Split('|'), f => (f.Length > 0) && (link.IndexOf(f, StringComparison.OrdinalIgnoreCase) >= 0)))
                {
                    links.Add(link);
                }
            }
            if (links.Count > 0)
            {
                this.ShowAddLinks().AddArgsClipboard(links.ToArray());
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// StartQuery and the pause handler look up columns by the FieldName values "Link",
        /// "downloadtarget" and "decryptedlink", so renaming any of them breaks those lookups. The
        /// three after-download toolbox buttons and the speed limiter start hidden until
        /// EnableToolBoxItems shows them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem10 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem11 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem12 = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonItem13 = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonItem14 = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonItem15 = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonItem16 = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonItem17 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem18 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem19 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem20 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem21 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem22 = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTrackBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.navBarControl1 = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarItem1 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem2 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem3 = new DevExpress.XtraNavBar.NavBarItem();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.treeList2 = new DevExpress.XtraTreeList.TreeList();
            this.treeList3 = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn8 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn9 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn10 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn11 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn12 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn13 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn14 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn15 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn16 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn17 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn18 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn19 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn20 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.ButtonTheme = new System.Windows.Forms.ImageList(this.components);
            this.SettingsButton = new System.Windows.Forms.ImageList(this.components);
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.vágólapFigyeléseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sebességkorlátozásToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphZoneMutatásaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clipboardTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList3)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Linkek hozzáadása";
            this.barButtonItem1.Id = 1;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Törlés";
            this.barButtonItem2.Id = 2;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "Letöltés indítása";
            this.barButtonItem3.Id = 3;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "Kijelöltek szüneteltetése";
            this.barButtonItem4.Id = 4;
            this.barButtonItem4.Name = "barButtonItem4";
            this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = "Összes szüneteltetése";
            this.barButtonItem5.Id = 5;
            this.barButtonItem5.Name = "barButtonItem5";
            this.barButtonItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem5_ItemClick);
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = "Újra letöltés";
            this.barButtonItem6.Id = 6;
            this.barButtonItem6.Name = "barButtonItem6";
            this.barButtonItem6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem6_ItemClick);
            // 
            // barButtonItem7
            // 
            this.barButtonItem7.Caption = "Linkek másolása";
            this.barButtonItem7.Id = 7;
            this.barButtonItem7.Name = "barButtonItem7";
            this.barButtonItem7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem7_ItemClick);
            // 
            // barButtonItem8
            // 
            this.barButtonItem8.Caption = "Fel";
            this.barButtonItem8.Id = 8;
            this.barButtonItem8.Name = "barButtonItem8";
            this.barButtonItem8.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.moveButton_ItemClick);
            // 
            // barButtonItem9
            // 
            this.barButtonItem9.Caption = "Legfelülre";
            this.barButtonItem9.Id = 9;
            this.barButtonItem9.Name = "barButtonItem9";
            this.barButtonItem9.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.moveButton_ItemClick);
            // 
            // barButtonItem10
            // 
            this.barButtonItem10.Caption = "Le";
            this.barButtonItem10.Id = 10;
            this.barButtonItem10.Name = "barButtonItem10";
            this.barButtonItem10.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.moveButton_ItemClick);
            // 
            // barButtonItem11
            // 
            this.barButtonItem11.Caption = "Eszköztár testreszabása";
            this.barButtonItem11.Id = 11;
            this.barButtonItem11.Name = "barButtonItem11";
            this.barButtonItem11.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem11_ItemClick);
            // 
            // barButtonItem12
            // 
            this.barButtonItem12.Caption = "Sebességkorlátozó";
            this.barButtonItem12.Id = 12;
            this.barButtonItem12.Name = "barButtonItem12";
            this.barButtonItem12.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonItem12.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem12_ItemClick);
            // 
            // barButtonItem13
            // 
            this.barButtonItem13.Caption = "Számítógép kikapcsolása";
            this.barButtonItem13.Id = 13;
            this.barButtonItem13.Name = "barButtonItem13";
            this.barButtonItem13.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonItem13.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.afterDLButton_ItemClick);
            // 
            // barButtonItem14
            // 
            this.barButtonItem14.Caption = "Számítógép hibernálása";
            this.barButtonItem14.Id = 14;
            this.barButtonItem14.Name = "barButtonItem14";
            this.barButtonItem14.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonItem14.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.afterDLButton_ItemClick);
            // 
            // barButtonItem15
            // 
            this.barButtonItem15.Caption = "Stand-by mód";
            this.barButtonItem15.Id = 15;
            this.barButtonItem15.Name = "barButtonItem15";
            this.barButtonItem15.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonItem15.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.afterDLButton_ItemClick);
            // 
            // barButtonItem16
            // 
            this.barButtonItem16.Caption = "DataGet bezárása";
            this.barButtonItem16.Id = 16;
            this.barButtonItem16.Name = "barButtonItem16";
            this.barButtonItem16.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonItem16.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.afterDLButton_ItemClick);
            // 
            // barButtonItem17
            // 
            this.barButtonItem17.Caption = "Dekriptáló";
            this.barButtonItem17.Enabled = false;
            this.barButtonItem17.Id = 17;
            this.barButtonItem17.Name = "barButtonItem17";
            this.barButtonItem17.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barButtonItem18
            // 
            this.barButtonItem18.Caption = "Linkellenőrző";
            this.barButtonItem18.Enabled = false;
            this.barButtonItem18.Id = 18;
            this.barButtonItem18.Name = "barButtonItem18";
            this.barButtonItem18.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barButtonItem19
            // 
            this.barButtonItem19.Caption = "RSS olvasó";
            this.barButtonItem19.Enabled = false;
            this.barButtonItem19.Id = 19;
            this.barButtonItem19.Name = "barButtonItem19";
            this.barButtonItem19.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barButtonItem20
            // 
            this.barButtonItem20.Caption = "Legalulra";
            this.barButtonItem20.Id = 20;
            this.barButtonItem20.Name = "barButtonItem20";
            this.barButtonItem20.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.moveButton_ItemClick);
            // 
            // barButtonItem21
            // 
            this.barButtonItem21.Caption = "Mappa megnyitása";
            this.barButtonItem21.Id = 21;
            this.barButtonItem21.Name = "barButtonItem21";
            this.barButtonItem21.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem21_ItemClick);
            // 
            // barButtonItem22
            // 
            this.barButtonItem22.Caption = "Tulajdonságok";
            this.barButtonItem22.Id = 22;
            this.barButtonItem22.Name = "barButtonItem22";
            this.barButtonItem22.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem22_ItemClick);
            // 
            // barEditItem1
            // 
            this.barEditItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barEditItem1.Caption = "Sebességkorlát:";
            this.barEditItem1.Edit = this.repositoryItemTrackBar1;
            this.barEditItem1.Enabled = false;
            this.barEditItem1.Id = 23;
            this.barEditItem1.Name = "barEditItem1";
            this.barEditItem1.Width = 200;
            this.barEditItem1.EditValueChanged += new System.EventHandler(this.barEditItem1_EditValueChanged);
            // 
            // repositoryItemTrackBar1
            // 
            this.repositoryItemTrackBar1.Maximum = 2048;
            this.repositoryItemTrackBar1.Minimum = 1;
            this.repositoryItemTrackBar1.Name = "repositoryItemTrackBar1";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Id = 24;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ApplicationButtonKeyTip = "";
            this.ribbonControl1.ApplicationIcon = global::DataGet3.Properties.Resources.DG3v2;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { this.barButtonItem1, this.barButtonItem2, this.barButtonItem3, this.barButtonItem4, this.barButtonItem5, this.barButtonItem6, this.barButtonItem7, this.barButtonItem8, this.barButtonItem9, this.barButtonItem10, this.barButtonItem11, this.barButtonItem12, this.barButtonItem13, this.barButtonItem14, this.barButtonItem15, this.barButtonItem16, this.barButtonItem17, this.barButtonItem18, this.barButtonItem19, this.barButtonItem20, this.barButtonItem21, this.barButtonItem22, this.barEditItem1, this.barStaticItem1 });
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 25;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] { this.ribbonPage1 });
            this.ribbonControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repositoryItemTrackBar1 });
            this.ribbonControl1.SelectedPage = this.ribbonPage1;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.StatusBar = this.ribbonStatusBar1;
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { this.ribbonPageGroup1, this.ribbonPageGroup2, this.ribbonPageGroup3 });
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Kezdőlap";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem1);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem3);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem4);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem5);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.ShowCaptionButton = false;
            this.ribbonPageGroup1.Text = "Letöltés";
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem2);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem6);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem7);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem8);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem9);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem10);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem20);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem21);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem22);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.ShowCaptionButton = false;
            this.ribbonPageGroup2.Text = "Lista";
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.ItemLinks.Add(this.barButtonItem12);
            this.ribbonPageGroup3.ItemLinks.Add(this.barButtonItem13);
            this.ribbonPageGroup3.ItemLinks.Add(this.barButtonItem14);
            this.ribbonPageGroup3.ItemLinks.Add(this.barButtonItem15);
            this.ribbonPageGroup3.ItemLinks.Add(this.barButtonItem16);
            this.ribbonPageGroup3.ItemLinks.Add(this.barButtonItem17);
            this.ribbonPageGroup3.ItemLinks.Add(this.barButtonItem18);
            this.ribbonPageGroup3.ItemLinks.Add(this.barButtonItem19);
            this.ribbonPageGroup3.ItemLinks.Add(this.barButtonItem11);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.ShowCaptionButton = false;
            this.ribbonPageGroup3.Text = "Eszköztár";
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.ItemLinks.Add(this.barStaticItem1);
            this.ribbonStatusBar1.ItemLinks.Add(this.barEditItem1);
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbonControl1;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.navBarControl1);
            this.splitContainerControl1.Panel2.Controls.Add(this.treeList1);
            this.splitContainerControl1.Panel2.Controls.Add(this.treeList2);
            this.splitContainerControl1.Panel2.Controls.Add(this.treeList3);
            this.splitContainerControl1.Size = new System.Drawing.Size(900, 500);
            this.splitContainerControl1.SplitterPosition = 160;
            // 
            // navBarControl1
            // 
            this.navBarControl1.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] { this.navBarItem1, this.navBarItem2, this.navBarItem3 });
            this.navBarControl1.Name = "navBarControl1";
            this.navBarControl1.SmallImages = this.imageList1;
            // 
            // navBarItem1
            // 
            this.navBarItem1.Caption = "Letöltendő";
            this.navBarItem1.Name = "navBarItem1";
            this.navBarItem1.SmallImageIndex = 6;
            this.navBarItem1.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItem_LinkClicked);
            // 
            // navBarItem2
            // 
            this.navBarItem2.Caption = "Letöltött";
            this.navBarItem2.Name = "navBarItem2";
            this.navBarItem2.SmallImageIndex = 7;
            this.navBarItem2.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItem_LinkClicked);
            // 
            // navBarItem3
            // 
            this.navBarItem3.Caption = "Törölt";
            this.navBarItem3.Name = "navBarItem3";
            this.navBarItem3.SmallImageIndex = 8;
            this.navBarItem3.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItem_LinkClicked);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "Link";
            this.treeListColumn1.FieldName = "Link";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Width = 250;
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Caption = "%";
            this.treeListColumn2.FieldName = "%";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.Width = 40;
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.Caption = "Sebesség";
            this.treeListColumn3.FieldName = "speed";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.Width = 70;
            // 
            // treeListColumn4
            // 
            this.treeListColumn4.Caption = "Méret";
            this.treeListColumn4.FieldName = "fullsize";
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.Width = 70;
            // 
            // treeListColumn5
            // 
            this.treeListColumn5.Caption = "Letöltve";
            this.treeListColumn5.FieldName = "downloadedsize";
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.Width = 70;
            // 
            // treeListColumn6
            // 
            this.treeListColumn6.Caption = "Közvetlen link";
            this.treeListColumn6.FieldName = "decryptedlink";
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.Width = 150;
            // 
            // treeListColumn7
            // 
            this.treeListColumn7.Caption = "Hozzáadva";
            this.treeListColumn7.FieldName = "adddate";
            this.treeListColumn7.Name = "treeListColumn7";
            this.treeListColumn7.Width = 120;
            // 
            // treeListColumn8
            // 
            this.treeListColumn8.Caption = "Megjegyzés";
            this.treeListColumn8.FieldName = "note";
            this.treeListColumn8.Name = "treeListColumn8";
            this.treeListColumn8.Width = 120;
            // 
            // treeListColumn9
            // 
            this.treeListColumn9.Caption = "Hátralévő idő";
            this.treeListColumn9.FieldName = "etatime";
            this.treeListColumn9.Name = "treeListColumn9";
            this.treeListColumn9.Width = 80;
            // 
            // treeListColumn10
            // 
            this.treeListColumn10.Caption = "Letöltés helye";
            this.treeListColumn10.FieldName = "downloadtarget";
            this.treeListColumn10.Name = "treeListColumn10";
            this.treeListColumn10.Width = 150;
            // 
            // treeListColumn11
            // 
            this.treeListColumn11.Caption = "Link";
            this.treeListColumn11.FieldName = "Link";
            this.treeListColumn11.Name = "treeListColumn11";
            this.treeListColumn11.Width = 250;
            // 
            // treeListColumn12
            // 
            this.treeListColumn12.Caption = "%";
            this.treeListColumn12.FieldName = "%";
            this.treeListColumn12.Name = "treeListColumn12";
            this.treeListColumn12.Width = 40;
            // 
            // treeListColumn13
            // 
            this.treeListColumn13.Caption = "Méret";
            this.treeListColumn13.FieldName = "fullsize";
            this.treeListColumn13.Name = "treeListColumn13";
            this.treeListColumn13.Width = 70;
            // 
            // treeListColumn14
            // 
            this.treeListColumn14.Caption = "Letöltés ideje";
            this.treeListColumn14.FieldName = "downloaddate";
            this.treeListColumn14.Name = "treeListColumn14";
            this.treeListColumn14.Width = 120;
            // 
            // treeListColumn15
            // 
            this.treeListColumn15.Caption = "Megjegyzés";
            this.treeListColumn15.FieldName = "note";
            this.treeListColumn15.Name = "treeListColumn15";
            this.treeListColumn15.Width = 150;
            // 
            // treeListColumn16
            // 
            this.treeListColumn16.Caption = "Letöltés helye";
            this.treeListColumn16.FieldName = "downloadtarget";
            this.treeListColumn16.Name = "treeListColumn16";
            this.treeListColumn16.Width = 150;
            // 
            // treeListColumn17
            // 
            this.treeListColumn17.Caption = "Link";
            this.treeListColumn17.FieldName = "Link";
            this.treeListColumn17.Name = "treeListColumn17";
            this.treeListColumn17.Width = 250;
            // 
            // treeListColumn18
            // 
            this.treeListColumn18.Caption = "%";
            this.treeListColumn18.FieldName = "%";
            this.treeListColumn18.Name = "treeListColumn18";
            this.treeListColumn18.Width = 40;
            // 
            // treeListColumn19
            // 
            this.treeListColumn19.Caption = "Törlés ideje";
            this.treeListColumn19.FieldName = "deletedate";
            this.treeListColumn19.Name = "treeListColumn19";
            this.treeListColumn19.Width = 120;
            // 
            // treeListColumn20
            // 
            this.treeListColumn20.Caption = "Megjegyzés";
            this.treeListColumn20.FieldName = "note";
            this.treeListColumn20.Name = "treeListColumn20";
            this.treeListColumn20.Width = 150;
            // 
            // treeList1
            // 
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.treeListColumn1, this.treeListColumn2, this.treeListColumn3, this.treeListColumn4, this.treeListColumn5, this.treeListColumn6, this.treeListColumn7, this.treeListColumn8, this.treeListColumn9, this.treeListColumn10 });
            this.treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList1.Name = "treeList1";
            this.treeList1.SelectImageList = this.imageList1;
            this.treeList1.TabIndex = 0;
            // 
            // treeList2
            // 
            this.treeList2.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.treeListColumn11, this.treeListColumn12, this.treeListColumn13, this.treeListColumn14, this.treeListColumn15, this.treeListColumn16 });
            this.treeList2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList2.Name = "treeList2";
            this.treeList2.SelectImageList = this.imageList1;
            this.treeList2.TabIndex = 1;
            this.treeList2.Visible = false;
            // 
            // treeList3
            // 
            this.treeList3.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.treeListColumn17, this.treeListColumn18, this.treeListColumn19, this.treeListColumn20 });
            this.treeList3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList3.Name = "treeList3";
            this.treeList3.SelectImageList = this.imageList1;
            this.treeList3.TabIndex = 2;
            this.treeList3.Visible = false;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // ButtonTheme
            // 
            this.ButtonTheme.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ButtonTheme.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // SettingsButton
            // 
            this.SettingsButton.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.SettingsButton.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // toolTipController1
            // 
            this.toolTipController1.ImageList = this.ButtonTheme;
            this.toolTipController1.Rounded = true;
            this.toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = global::DataGet3.Properties.Resources.DataGetIdle;
            this.notifyIcon1.Text = "DataGet";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.vágólapFigyeléseToolStripMenuItem, this.sebességkorlátozásToolStripMenuItem, this.graphZoneMutatásaToolStripMenuItem });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // vágólapFigyeléseToolStripMenuItem
            // 
            this.vágólapFigyeléseToolStripMenuItem.CheckOnClick = true;
            this.vágólapFigyeléseToolStripMenuItem.Name = "vágólapFigyeléseToolStripMenuItem";
            this.vágólapFigyeléseToolStripMenuItem.Text = "Vágólap figyelése";
            this.vágólapFigyeléseToolStripMenuItem.Click += new System.EventHandler(this.vágólapFigyeléseToolStripMenuItem_Click);
            // 
            // sebességkorlátozásToolStripMenuItem
            // 
            this.sebességkorlátozásToolStripMenuItem.CheckOnClick = true;
            this.sebességkorlátozásToolStripMenuItem.Name = "sebességkorlátozásToolStripMenuItem";
            this.sebességkorlátozásToolStripMenuItem.Text = "Sebességkorlátozás";
            this.sebességkorlátozásToolStripMenuItem.Click += new System.EventHandler(this.sebességkorlátozásToolStripMenuItem_Click);
            // 
            // graphZoneMutatásaToolStripMenuItem
            // 
            this.graphZoneMutatásaToolStripMenuItem.CheckOnClick = true;
            this.graphZoneMutatásaToolStripMenuItem.Name = "graphZoneMutatásaToolStripMenuItem";
            this.graphZoneMutatásaToolStripMenuItem.Text = "GraphZone mutatása";
            this.graphZoneMutatásaToolStripMenuItem.Click += new System.EventHandler(this.graphZoneMutatásaToolStripMenuItem_Click);
            // 
            // clipboardTimer
            // 
            this.clipboardTimer.Interval = 1000;
            this.clipboardTimer.Tick += new System.EventHandler(this.clipboardTimer_Tick);
            // 
            // Main
            // 
            this.AllowFormGlass = DevExpress.Utils.DefaultBoolean.True;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.ribbonStatusBar1);
            this.Controls.Add(this.ribbonControl1);
            this.Icon = global::DataGet3.Properties.Resources.DataGetIdle;
            this.Name = "Main";
            this.Ribbon = this.ribbonControl1;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.StatusBar = this.ribbonStatusBar1;
            this.Text = "DataGet 3";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.Load += new System.EventHandler(this.Main_Load);
            this.Resize += new System.EventHandler(this.Main_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList3)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
