/*
 * Saves the main form's state between runs and reads it back. Settings go to DataGet.xml beside
 * the executable, and the password is stored encrypted. The three tree lists and the RSS channel
 * list go to line-based text files in the same folder. Each download in progress has its own .dsi
 * side file. The routines that touch the UI look up the open form named "Main" through
 * Application.OpenForms and read or write its public fields and controls directly, so that form
 * must be open before they run. LoadSettings fills the form, reads the RSS channels and then calls
 * LoadLists, which parses exactly what SaveLists writes; SaveSettings rebuilds the whole XML and
 * rewrites the RSS file on the way.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using DevExpress.XtraNavBar;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraTreeList.Nodes;
using Windows7.DesktopIntegration;
using System.Security.Cryptography;
using System.Management;

namespace DataGet3
{
#region Alap FileIO (XML, TXT)
    /// <summary>
    /// Groups the persistence routines; its only instance state is the key byte array used by
    /// Encrypt and Decrypt, so every instance behaves the same.
    /// </summary>
    class FileIO
    {
        /// <summary>
        /// Reads DataGet.xml section by section into the form, then sets up the tool box, loads the
        /// lists, may start downloading, and applies the speed limit and menu check marks. Any
        /// missing file, missing tag or unparsable value throws out of the method, and everything
        /// after that point is skipped.
        /// </summary>
        public void LoadSettings()
        {
            #region Opciók beolvasása

            // Application.OpenForms looks the form up by its Name; if no open form is named "Main"
            // the cast gives null and the first field access below throws.
            Main f2 = (Main)Application.OpenForms["Main"];
            XmlDocument doc = new XmlDocument();
            // The file must exist beside the executable and be well-formed XML, otherwise Load
            // throws and no setting is applied.
            doc.Load(Path.GetDirectoryName(Application.ExecutablePath) + "\\DataGet.xml");

            #region Alap
            // Sections are found by tag name anywhere in the document, so their order in the file
            // does not matter. An absent section leaves the form's fields as they were, and a
            // repeated one is applied again, with the last one winning.
            XmlNodeList nlGeneral = doc.GetElementsByTagName("General");
            // temp is what EnableToolBoxItems receives at the end. It starts as five nulls and is
            // replaced by the split ToolBox text only when a General section exists.
            int i = 5;
            string[] temp = new string[i];
            foreach (XmlNode el in nlGeneral)
            {
                XmlElement elChild = (XmlElement)el;
                // Inside a section every child tag read here must be present:
                // GetElementsByTagName(...)[0] is null for a missing tag, and .InnerText then
                // throws. The theme name is the skin name SaveSettings writes from ActiveSkinName.
                f2.defaultLookAndFeel1.LookAndFeel.SetSkinStyle(elChild.GetElementsByTagName("Theme")[0].InnerText);
                ButtonTheme bt = new ButtonTheme();
                // The button theme name is the SelectedButtonTheme text saved by SaveSettings.
                bt.LoadSelectedTheme(elChild.GetElementsByTagName("ButtonTheme")[0].InnerText);
                // Convert.ToBoolean accepts "True"/"False" in any letter case, which is what
                // bool.ToString writes in SaveSettings.
                f2.ListSaveIntervalInMin = Convert.ToInt32(elChild.GetElementsByTagName("ListSaveIntervalInMin")[0].InnerText);
                f2.OverrideAlertPopUpAtStart = Convert.ToBoolean(elChild.GetElementsByTagName("OverrideAlertPopUpAtStart")[0].InnerText);
                f2.ShowInTaskbarWhenMinimized = Convert.ToBoolean(elChild.GetElementsByTagName("ShowInTaskbarWhenMinimized")[0].InnerText);
                f2.StartMinimized = Convert.ToBoolean(elChild.GetElementsByTagName("StartMinimized")[0].InnerText);
                f2.WatchClipboard = Convert.ToBoolean(elChild.GetElementsByTagName("WatchClipboard")[0].InnerText);
                // The menu check mark is set from the loaded flag so the menu and the field agree
                // after startup.
                f2.vágólapFigyeléseToolStripMenuItem.Checked = f2.WatchClipboard;
                f2.ClipboardFormats = elChild.GetElementsByTagName("ClipboardFormats")[0].InnerText;
                f2.SearchForNewVersionAtStartup = Convert.ToBoolean(elChild.GetElementsByTagName("SearchForNewVersionAtStartup")[0].InnerText);
                f2.StartWithWindows = Convert.ToBoolean(elChild.GetElementsByTagName("StartWithWindows")[0].InnerText);
                f2.ShowStatusAtFormCaption = Convert.ToBoolean(elChild.GetElementsByTagName("ShowStatusAtFormCaption")[0].InnerText);
                f2.ChangeIconWhileWorking = Convert.ToBoolean(elChild.GetElementsByTagName("ChangeIconWhileWorking")[0].InnerText);
                f2.ShowProgressBarOnWin7 = Convert.ToBoolean(elChild.GetElementsByTagName("ShowProgressBarOnWin7")[0].InnerText);
                f2.StartDownloadAtStartup = Convert.ToBoolean(elChild.GetElementsByTagName("StartDownloadAtStartup")[0].InnerText);
                f2.DontCloseWhenClickOnX = Convert.ToBoolean(elChild.GetElementsByTagName("DontCloseWhenClickOnX")[0].InnerText);
                // The splitter position is a plain integer, saved from the same property.
                f2.splitContainerControl1.SplitterPosition = Convert.ToInt32(elChild.GetElementsByTagName("SplitterPosition")[0].InnerText);
                f2.EnergySaveON = Convert.ToBoolean(elChild.GetElementsByTagName("EnergySaveON")[0].InnerText);
                // Dates are parsed with the current culture, the culture DateTime.ToString used
                // when SaveSettings wrote them; a file written under another culture's date format
                // can fail to parse here.
                f2.EnergySaveStart = Convert.ToDateTime(elChild.GetElementsByTagName("EnergySaveStart")[0].InnerText);
                f2.EnergySaveEnd = Convert.ToDateTime(elChild.GetElementsByTagName("EnergySaveEnd")[0].InnerText);
                // ToolBox is a '|'-separated list kept in temp and handed to EnableToolBoxItems
                // only after all sections are read.
                string[] val = elChild.GetElementsByTagName("ToolBox")[0].InnerText.Split('|');
                temp = val;

                // StartMinimized takes precedence, and the saved WindowState and WindowPosition
                // are then not read at all.
                if (f2.StartMinimized == true)
                {
                    f2.WindowState = FormWindowState.Minimized;
                }
                else
                {
                    // Enum.Parse takes the enum name SaveSettings wrote, such as "Maximized" or
                    // "Normal". The saved position is applied only when the restored state is
                    // Normal.
                    f2.WindowState = (FormWindowState)Enum.Parse(typeof(FormWindowState), elChild.GetElementsByTagName("WindowState")[0].InnerText);
                    if (f2.WindowState == FormWindowState.Normal)
                    {
                        string[] pos = new string[2];
                        // WindowPosition is "X|Y", so "120|80" gives Point(120, 80). Split
                        // replaces the two-slot array allocated above.
                        pos = elChild.GetElementsByTagName("WindowPosition")[0].InnerText.Split('|');
                        f2.Location = new Point(Convert.ToInt32(pos[0]), Convert.ToInt32(pos[1]));
                    }
                }
                // Widths are applied to columns by position, so "200|60|90" sets columns 0, 1 and
                // 2 to 200, 60 and 90. More entries than the tree list has columns throws on the
                // extra index; fewer entries leave the remaining columns unchanged.
                string[] widths = elChild.GetElementsByTagName("ColoumnWidth1")[0].InnerText.Split('|');
                for (int m = 0; m <= widths.Length - 1; m++)
                {
                    f2.treeList1.Columns[m].Width = Convert.ToInt32(widths[m]);
                }
                // Same format for the second tree list.
                string[] widths2 = elChild.GetElementsByTagName("ColoumnWidth2")[0].InnerText.Split('|');
                for (int m = 0; m <= widths2.Length - 1; m++)
                {
                    f2.treeList2.Columns[m].Width = Convert.ToInt32(widths2[m]);
                }
                // Same format for the third tree list.
                string[] widths3 = elChild.GetElementsByTagName("ColoumnWidth3")[0].InnerText.Split('|');
                for (int m = 0; m <= widths3.Length - 1; m++)
                {
                    f2.treeList3.Columns[m].Width = Convert.ToInt32(widths3[m]);
                }
            }
            #endregion

            #region Új link

            // Add-links dialog settings: the auto-start flag, the stored window size and the
            // auto-category flag.
            XmlNodeList nlAddLinks = doc.GetElementsByTagName("AddLinks");
            foreach (XmlNode el in nlAddLinks)
            {
                XmlElement elChild = (XmlElement)el;
                f2.StartDLAfterAdd = Convert.ToBoolean(elChild.GetElementsByTagName("StartDLAfterAdd")[0].InnerText);
                // WindowSize is stored as "X|Y" and split into AddLinksX and AddLinksY.
                string[] stemp = elChild.GetElementsByTagName("WindowSize")[0].InnerText.Split('|');
                f2.AddLinksX = Convert.ToInt32(stemp[0]);
                f2.AddLinksY = Convert.ToInt32(stemp[1]);
                f2.AutoCategory = Convert.ToBoolean(elChild.GetElementsByTagName("AutoCategory")[0].InnerText);
            }
            #endregion

            #region Letöltés

            // Download settings, including the proxy fields held on the form's proxy object and
            // the speed limit values applied at the end of this method.
            XmlNodeList nlDownload = doc.GetElementsByTagName("Download");
            foreach (XmlNode el in nlDownload)
            {
                XmlElement elChild = (XmlElement)el;
                f2.DownloadFolder = elChild.GetElementsByTagName("DownloadFolder")[0].InnerText;
                f2.MaxSimDownloads = Convert.ToInt32(elChild.GetElementsByTagName("MaxSimDownloads")[0].InnerText);
                f2.SegmentCount = Convert.ToInt32(elChild.GetElementsByTagName("SegmentCount")[0].InnerText);
                f2.WhenTimeOut = Convert.ToBoolean(elChild.GetElementsByTagName("WhenTimeOut")[0].InnerText);
                f2.AfterDLDoWhat = elChild.GetElementsByTagName("AfterDLDoWhat")[0].InnerText;
                f2.proxy.UseProxy = Convert.ToBoolean(elChild.GetElementsByTagName("UseProxy")[0].InnerText);
                f2.proxy.ProxyAddress = elChild.GetElementsByTagName("ProxyIP")[0].InnerText;
                // ProxyPort must parse as an integer; an empty tag makes Convert.ToInt32 throw.
                f2.proxy.ProxyPort = Convert.ToInt32(elChild.GetElementsByTagName("ProxyPort")[0].InnerText);
                f2.SpeedLimitOn = Convert.ToBoolean(elChild.GetElementsByTagName("SpeedLimitOn")[0].InnerText);
                f2.SpeedLimitSpeed = Convert.ToInt32(elChild.GetElementsByTagName("SpeedLimitSpeed")[0].InnerText);
                f2.DisableSpeedLimitOnScreenSaver = Convert.ToBoolean(elChild.GetElementsByTagName("DisableSpeedLimitOnScreenSaver")[0].InnerText);
                f2.EnableSpeedLimitOnProcesses = Convert.ToBoolean(elChild.GetElementsByTagName("EnableSpeedLimitOnProcesses")[0].InnerText);
                f2.Processes = elChild.GetElementsByTagName("Processes")[0].InnerText;
            }
            #endregion

            #region Premium account

            // Account settings for the UseDataHuAccount option; the password is stored encrypted.
            XmlNodeList nlPremiumAccounts = doc.GetElementsByTagName("PremiumAccounts");
            foreach (XmlNode el in nlPremiumAccounts)
            {
                XmlElement elChild = (XmlElement)el;
                f2.UseDataHuAccount = Convert.ToBoolean(elChild.GetElementsByTagName("UseDataHuAccount")[0].InnerText);
                // Decrypt returns null for a blank value, including the single space Encrypt
                // writes for an empty password, so an empty password comes back as null rather
                // than "".
                f2.DataHuPassword = Decrypt(elChild.GetElementsByTagName("DataHuPassword")[0].InnerText);
                f2.DataHuUsername = elChild.GetElementsByTagName("DataHuUsername")[0].InnerText;
            }
            #endregion

            #region Karbantartás

            // Maintenance settings; the saved date is also used to derive the days left until the
            // next maintenance.
            XmlNodeList nlMaintance = doc.GetElementsByTagName("Maintance");
            foreach (XmlNode el in nlMaintance)
            {
                XmlElement elChild = (XmlElement)el;
                f2.AutoMaintance = Convert.ToBoolean(elChild.GetElementsByTagName("AutoMaintance")[0].InnerText);
                f2.AlertNextMaintance = Convert.ToBoolean(elChild.GetElementsByTagName("AlertNextMaintance")[0].InnerText);
                f2.TempFilesPath = elChild.GetElementsByTagName("TempFilesPath")[0].InnerText;
                f2.LastMaintance = Convert.ToDateTime(elChild.GetElementsByTagName("LastMaintance")[0].InnerText);
                // NextMaintance is recomputed only when the saved date's year is not 1990;
                // otherwise it keeps its current value. MaintanceDays is not read from the file,
                // so its current value on the form is used. For example, MaintanceDays 30 and a
                // last maintenance 12 days ago give 30 - 12 = 18, and a date past the interval
                // gives a negative number.
                if (f2.LastMaintance.Year.ToString() != "1990")
                {
                    f2.NextMaintance = (f2.MaintanceDays - DateTime.Today.Subtract(f2.LastMaintance.Date).Days);
                }
            }
            #endregion

            #region Graph Zone

            // Graph zone settings. The colors are kept as the strings SaveSettings wrote.
            XmlNodeList nlGraphZone = doc.GetElementsByTagName("GraphZone");
            foreach (XmlNode el in nlGraphZone)
            {
                XmlElement elChild = (XmlElement)el;
                f2.ShowGraphZone = Convert.ToBoolean(elChild.GetElementsByTagName("ShowGraphZone")[0].InnerText);
                f2.GZBackColor = elChild.GetElementsByTagName("BackColor")[0].InnerText;
                f2.LineColor = elChild.GetElementsByTagName("LineColor")[0].InnerText;
                f2.LabelColor = elChild.GetElementsByTagName("LabelColor")[0].InnerText;
                f2.GraphZoneOpac = Convert.ToInt32(elChild.GetElementsByTagName("Opacity")[0].InnerText);
                // Position is "X|Y", split into GraphZoneX and GraphZoneY like the other
                // coordinate pairs.
                string[] stemp = elChild.GetElementsByTagName("Position")[0].InnerText.Split('|');
                f2.GraphZoneX = Convert.ToInt32(stemp[0]);
                f2.GraphZoneY = Convert.ToInt32(stemp[1]);
                f2.ConnectionSpeed = Convert.ToInt32(elChild.GetElementsByTagName("ConnectionSpeed")[0].InnerText);
            }
            #endregion

            #region RSS Reader
            XmlNodeList nlRSS = doc.GetElementsByTagName("RSSReader");
            foreach (XmlNode el in nlRSS)
            {
                XmlElement elChild = (XmlElement)el;
                f2.RSSStartWithDataGet = Convert.ToBoolean(elChild.GetElementsByTagName("RSSStartWithDataGet")[0].InnerText);
                f2.AlertWhenFeedChanges = Convert.ToBoolean(elChild.GetElementsByTagName("AlertWhenFeedChanges")[0].InnerText);
            }
            // The channel list lives in its own file and is read right after the RSS section,
            // whether or not that section exists. A missing RSSChannels.rss throws from here.
            ReadRSSChannel();
            #endregion

            #region Scheduler

            // Scheduler settings; start/stop dates and times go through the same culture-dependent
            // date parsing as above.
            XmlNodeList nlScheduler = doc.GetElementsByTagName("Scheduler");
            foreach (XmlNode el in nlScheduler)
            {
                XmlElement elChild = (XmlElement)el;
                f2.SchedulerEnabled = Convert.ToBoolean(elChild.GetElementsByTagName("SchedulerEnabled")[0].InnerText);
                f2.SchedulerMode = Convert.ToInt32(elChild.GetElementsByTagName("SchedulerMode")[0].InnerText);
                f2.SchedulerStartDate = Convert.ToDateTime(elChild.GetElementsByTagName("SchedulerStartDate")[0].InnerText);
                f2.SchedulerStopDate = Convert.ToDateTime(elChild.GetElementsByTagName("SchedulerStopDate")[0].InnerText);
                f2.SchedulerStartTime = Convert.ToDateTime(elChild.GetElementsByTagName("SchedulerStartTime")[0].InnerText);
                f2.SchedulerStopTime = Convert.ToDateTime(elChild.GetElementsByTagName("SchedulerStopTime")[0].InnerText);
                // SchedulerDays is seven '|'-separated booleans, written by SaveSettings from
                // indexes 0 to 6. Each value goes to the same index of the form's SchedulerDays,
                // so that array must be at least as long as the stored list.
                string[] temp2 = elChild.GetElementsByTagName("SchedulerDays")[0].InnerText.Split('|');
                for (int k = 0; k <= temp2.Length-1; k++)
                {
                    f2.SchedulerDays[k] = Convert.ToBoolean(temp2[k]);
                }

            }
            #endregion

            #region Sound playing

            // Sound settings: the play-after-download flag and three sound paths kept as text.
            XmlNodeList nlSounds = doc.GetElementsByTagName("Sounds");
            foreach (XmlNode el in nlSounds)
            {
                XmlElement elChild = (XmlElement)el;
                f2.PlaySoundAfterDL = Convert.ToBoolean(elChild.GetElementsByTagName("PlaySoundAfterDL")[0].InnerText);
                f2.SuccessSound = elChild.GetElementsByTagName("SuccessSound")[0].InnerText;
                f2.FailSound = elChild.GetElementsByTagName("FailSound")[0].InnerText;
                f2.TimeoutSound = elChild.GetElementsByTagName("TimeoutSound")[0].InnerText;
            }
            #endregion

            #region Antivirus checking

            // Antivirus settings used later by RenameFileAfterDownload: the scanner path, its
            // argument template and the file types to scan.
            XmlNodeList nlAntivirus = doc.GetElementsByTagName("Antivirus");
            foreach (XmlNode el in nlAntivirus)
            {
                XmlElement elChild = (XmlElement)el;
                f2.EnableAntivirus = Convert.ToBoolean(elChild.GetElementsByTagName("EnableAntivirus")[0].InnerText);
                f2.AVPath = elChild.GetElementsByTagName("AVPath")[0].InnerText;
                f2.AVArgs = elChild.GetElementsByTagName("AVArgs")[0].InnerText;
                f2.AVFileTypes = elChild.GetElementsByTagName("AVFileTypes")[0].InnerText;
            } 
            #endregion

            // The tool box and the lists are set up only after every section has been read.
            // LoadLists throws if any of its three list files is missing, and then the steps below
            // do not run.
            f2.EnableToolBoxItems(temp);
            LoadLists();
            
            // Downloads start at launch only when StartDownloadAtStartup is set and
            // UseDataHuAccount is off. The button's click handler is called directly with a null
            // sender and null arguments, after LoadLists has filled the queue.
            if (f2.StartDownloadAtStartup == true && f2.UseDataHuAccount == false)
            {
                f2.barButtonItem3_ItemClick(null, null);
            } 
            
            #endregion

            // MaxRate is always set from SpeedLimitSpeed times 1024, so 50 becomes 51200.0, even
            // when limiting is off. SpeedLimitOn only decides whether the slider is enabled and
            // the menu item checked.
            f2.SpeedLimit.Parameters.MaxRate = f2.SpeedLimitSpeed * 1024d;
            if (f2.SpeedLimitOn == true)
            {
                f2.EnableSpeedLimitSlider(true);
                f2.sebességkorlátozásToolStripMenuItem.Checked = true;
            }
            else
            {
                f2.EnableSpeedLimitSlider(false);
                f2.sebességkorlátozásToolStripMenuItem.Checked = false;
            }

            // The menu check mark is set from the loaded ShowGraphZone flag.
            f2.graphZoneMutatásaToolStripMenuItem.Checked = f2.ShowGraphZone;
        }

        /// <summary>
        /// Rebuilds the settings XML from the form's current values, writing every tag LoadSettings
        /// reads, and rewrites the RSS channel file along the way.
        /// </summary>
        public void SaveSettings()
        {
            // Same lookup of the open "Main" form as in LoadSettings; it must be open when
            // settings are saved.
            Main hnd = (Main)Application.OpenForms["Main"];
            XmlDocument doc = new XmlDocument();
            // The file is first overwritten with a bare Options root (Close ends the still-open
            // element) and then reloaded as the document to fill. The full content reaches disk
            // only at the final Save, so an exception in between leaves just that empty root on
            // disk.
            using (XmlTextWriter writer = new XmlTextWriter(Path.GetDirectoryName(Application.ExecutablePath) + "\\DataGet.xml", Encoding.UTF8))
            {
                writer.Formatting = Formatting.Indented;
                writer.WriteStartElement("Options");
                writer.Close();
            }
            doc.Load(Path.GetDirectoryName(Application.ExecutablePath) + "\\DataGet.xml");

            // Every section element is appended directly under the Options root loaded back from
            // the file.
            XmlNode options = doc.DocumentElement;

            #region Alap

            // Each setting becomes one child element with a single text node. element and eText
            // are reused for every pair, so each pair is appended before the variables are
            // reassigned.
            XmlElement general = doc.CreateElement("General");
            XmlElement element = doc.CreateElement("Theme");
            XmlText eText = doc.CreateTextNode(hnd.defaultLookAndFeel1.LookAndFeel.ActiveSkinName);
            options.AppendChild(general);
            general.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("ButtonTheme");
            eText = doc.CreateTextNode(hnd.SelectedButtonTheme);
            general.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("ListSaveIntervalInMin");
            eText = doc.CreateTextNode(hnd.ListSaveIntervalInMin.ToString());
            general.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("OverrideAlertPopUpAtStart");
            eText = doc.CreateTextNode(hnd.OverrideAlertPopUpAtStart.ToString());
            general.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("ShowInTaskbarWhenMinimized");
            eText = doc.CreateTextNode(hnd.ShowInTaskbarWhenMinimized.ToString());
            general.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("ShowStatusAtFormCaption");
            eText = doc.CreateTextNode(hnd.ShowStatusAtFormCaption.ToString());
            general.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("ChangeIconWhileWorking");
            eText = doc.CreateTextNode(hnd.ChangeIconWhileWorking.ToString());
            general.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("ShowProgressBarOnWin7");
            eText = doc.CreateTextNode(hnd.ShowProgressBarOnWin7.ToString());
            general.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("StartMinimized");
            eText = doc.CreateTextNode(hnd.StartMinimized.ToString());
            general.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("WindowState");
            // While minimized, BeforeState is written instead of Minimized. This way LoadSettings
            // restores the last visible state unless StartMinimized is set.
            if (hnd.WindowState == FormWindowState.Minimized)
            {
                eText = doc.CreateTextNode(hnd.BeforeState.ToString());
            }
            else
            {
                eText = doc.CreateTextNode(hnd.WindowState.ToString());
            }
            general.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("WindowPosition");
            // While minimized, RestoreBounds.Location gives the position the window returns to,
            // rather than the minimized location.
            Point position = (hnd.WindowState == FormWindowState.Minimized) ? hnd.RestoreBounds.Location : hnd.Location;
            eText = doc.CreateTextNode(position.X.ToString() + "|" + position.Y.ToString());
            general.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("ColoumnWidth1");
            // Widths are joined with '|' and no trailing separator: the loop writes every column
            // but the last with a '|' after it, then the last is appended alone, so 200, 60 and 90
            // give "200|60|90". A tree list with no columns would make the index Count - 1 equal
            // -1 and throw.
            string temp = null;
            for (int m = 0; m <= hnd.treeList1.Columns.Count - 2; m++)
            {
                temp = temp + hnd.treeList1.Columns[m].Width.ToString() + "|";
            }
            temp = temp + hnd.treeList1.Columns[hnd.treeList1.Columns.Count - 1].Width.ToString();
            eText = doc.CreateTextNode(temp);
            general.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("ColoumnWidth2");
            // Reset so the second list's widths do not append to the first list's string.
            temp = null;
            for (int m = 0; m <= hnd.treeList2.Columns.Count - 2; m++)
            {
                temp = temp + hnd.treeList2.Columns[m].Width.ToString() + "|";
            }
            temp = temp + hnd.treeList2.Columns[hnd.treeList2.Columns.Count - 1].Width.ToString();
            eText = doc.CreateTextNode(temp);
            general.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("ColoumnWidth3");
            // Reset again for the third list.
            temp = null;
            for (int m = 0; m <= hnd.treeList3.Columns.Count - 2; m++)
            {
                temp = temp + hnd.treeList3.Columns[m].Width.ToString() + "|";
            }
            temp = temp + hnd.treeList3.Columns[hnd.treeList3.Columns.Count - 1].Width.ToString();
            eText = doc.CreateTextNode(temp);
            general.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("WatchClipboard");
            eText = doc.CreateTextNode(hnd.WatchClipboard.ToString());
            general.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("ClipboardFormats");
            eText = doc.CreateTextNode(hnd.ClipboardFormats);
            general.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("SearchForNewVersionAtStartup");
            eText = doc.CreateTextNode(hnd.SearchForNewVersionAtStartup.ToString());
            general.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("StartWithWindows");
            eText = doc.CreateTextNode(hnd.StartWithWindows.ToString());
            general.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("StartDownloadAtStartup");
            eText = doc.CreateTextNode(hnd.StartDownloadAtStartup.ToString());
            general.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("DontCloseWhenClickOnX");
            eText = doc.CreateTextNode(hnd.DontCloseWhenClickOnX.ToString());
            general.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("SplitterPosition");
            eText = doc.CreateTextNode(hnd.splitContainerControl1.SplitterPosition.ToString());
            general.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("EnergySaveON");
            eText = doc.CreateTextNode(hnd.EnergySaveON.ToString());
            general.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("EnergySaveStart");
            // DateTime.ToString uses the current culture, and LoadSettings parses with the current
            // culture, so the round trip needs the same culture.
            eText = doc.CreateTextNode(hnd.EnergySaveStart.ToString());
            general.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("EnergySaveEnd");
            eText = doc.CreateTextNode(hnd.EnergySaveEnd.ToString());
            general.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("ToolBox");
            // The returned text is stored as-is and split on '|' when loaded.
            eText = doc.CreateTextNode(hnd.ToolBoxString());
            general.AppendChild(element);
            element.AppendChild(eText);

            #endregion

            #region Új link

            // Each section is appended to the root as soon as it is created, so its children can
            // be added in any order.
            XmlElement addLinks = doc.CreateElement("AddLinks");

            options.AppendChild(addLinks);
            element = doc.CreateElement("WindowSize");
            eText = doc.CreateTextNode(hnd.AddLinksX.ToString() + "|" + hnd.AddLinksY.ToString());
            addLinks.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("StartDLAfterAdd");
            eText = doc.CreateTextNode(hnd.StartDLAfterAdd.ToString());
            addLinks.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("AutoCategory");
            eText = doc.CreateTextNode(hnd.AutoCategory.ToString());
            addLinks.AppendChild(element);
            element.AppendChild(eText);
            #endregion

            #region Letöltés

            XmlElement download = doc.CreateElement("Download");
            options.AppendChild(download);
            element = doc.CreateElement("DownloadFolder");
            // Calling ToString on these string fields throws if the field is null. That ends
            // SaveSettings with the file still holding only the empty root.
            eText = doc.CreateTextNode(hnd.DownloadFolder.ToString());
            download.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("MaxSimDownloads");
            eText = doc.CreateTextNode(hnd.MaxSimDownloads.ToString());
            download.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("SegmentCount");
            eText = doc.CreateTextNode(hnd.SegmentCount.ToString());
            download.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("WhenTimeOut");
            eText = doc.CreateTextNode(hnd.WhenTimeOut.ToString());
            download.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("AfterDLDoWhat");
            eText = doc.CreateTextNode(hnd.AfterDLDoWhat.ToString());
            download.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("UseProxy");
            eText = doc.CreateTextNode(hnd.proxy.UseProxy.ToString());
            download.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("ProxyIP");
            eText = doc.CreateTextNode(hnd.proxy.ProxyAddress.ToString());
            download.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("ProxyPort");
            eText = doc.CreateTextNode(hnd.proxy.ProxyPort.ToString());
            download.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("SpeedLimitOn");
            eText = doc.CreateTextNode(hnd.SpeedLimitOn.ToString());
            download.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("SpeedLimitSpeed");
            eText = doc.CreateTextNode(hnd.SpeedLimitSpeed.ToString());
            download.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("DisableSpeedLimitOnScreenSaver");
            eText = doc.CreateTextNode(hnd.DisableSpeedLimitOnScreenSaver.ToString());
            download.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("EnableSpeedLimitOnProcesses");
            eText = doc.CreateTextNode(hnd.EnableSpeedLimitOnProcesses.ToString());
            download.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("Processes");
            eText = doc.CreateTextNode(hnd.Processes);
            download.AppendChild(element);
            element.AppendChild(eText);
            #endregion

            #region Premium account

            XmlElement premAccounts = doc.CreateElement("PremiumAccounts");
            options.AppendChild(premAccounts);
            element = doc.CreateElement("UseDataHuAccount");
            eText = doc.CreateTextNode(hnd.UseDataHuAccount.ToString());
            premAccounts.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("DataHuUsername");
            eText = doc.CreateTextNode(hnd.DataHuUsername.ToString());
            premAccounts.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("DataHuPassword");
            // Encrypt returns a single space for a null or empty password, and Decrypt reads that
            // back as null.
            eText = doc.CreateTextNode(Encrypt(hnd.DataHuPassword).ToString());
            premAccounts.AppendChild(element);
            element.AppendChild(eText);
            #endregion

            #region Sound playing

            XmlElement sounds = doc.CreateElement("Sounds");
            options.AppendChild(sounds);
            element = doc.CreateElement("PlaySoundAfterDL");
            eText = doc.CreateTextNode(hnd.PlaySoundAfterDL.ToString());
            sounds.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("SuccessSound");
            eText = doc.CreateTextNode(hnd.SuccessSound.ToString());
            sounds.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("FailSound");
            eText = doc.CreateTextNode(hnd.FailSound.ToString());
            sounds.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("TimeoutSound");
            eText = doc.CreateTextNode(hnd.TimeoutSound.ToString());
            sounds.AppendChild(element);
            element.AppendChild(eText);
            #endregion

            #region GraphZone

            XmlElement graphZone = doc.CreateElement("GraphZone");
            options.AppendChild(graphZone);
            element = doc.CreateElement("ShowGraphZone");
            eText = doc.CreateTextNode(hnd.ShowGraphZone.ToString());
            graphZone.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("BackColor");
            eText = doc.CreateTextNode(hnd.GZBackColor.ToString());
            graphZone.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("LineColor");
            eText = doc.CreateTextNode(hnd.LineColor.ToString());
            graphZone.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("LabelColor");
            eText = doc.CreateTextNode(hnd.LabelColor.ToString());
            graphZone.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("Opacity");
            eText = doc.CreateTextNode(hnd.GraphZoneOpac.ToString());
            graphZone.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("Position");
            eText = doc.CreateTextNode(hnd.GraphZoneX.ToString() + "|" + hnd.GraphZoneY.ToString());
            graphZone.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("ConnectionSpeed");
            eText = doc.CreateTextNode(hnd.ConnectionSpeed.ToString());
            graphZone.AppendChild(element);
            element.AppendChild(eText);
            #endregion

            #region Karbantartás

            // The Maintance section omits MaintanceDays and NextMaintance; LoadSettings derives
            // NextMaintance from LastMaintance instead.
            XmlElement maintance = doc.CreateElement("Maintance");
            options.AppendChild(maintance);
            element = doc.CreateElement("TempFilesPath");
            eText = doc.CreateTextNode(hnd.TempFilesPath.ToString());
            maintance.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("AutoMaintance");
            eText = doc.CreateTextNode(hnd.AutoMaintance.ToString());
            maintance.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("AlertNextMaintance");
            eText = doc.CreateTextNode(hnd.AlertNextMaintance.ToString());
            maintance.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("LastMaintance");
            eText = doc.CreateTextNode(hnd.LastMaintance.ToString());
            maintance.AppendChild(element);
            element.AppendChild(eText);
            #endregion

            #region RSS Olvasó
            XmlElement rss = doc.CreateElement("RSSReader");
            options.AppendChild(rss);
            element = doc.CreateElement("RSSStartWithDataGet");
            eText = doc.CreateTextNode(hnd.RSSStartWithDataGet.ToString());
            rss.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("AlertWhenFeedChanges");
            eText = doc.CreateTextNode(hnd.AlertWhenFeedChanges.ToString());
            rss.AppendChild(element);
            element.AppendChild(eText);
            // WriteRSSChannel rewrites RSSChannels.rss on its own, independently of the XML
            // document, so it is written even if a later step here throws.
            WriteRSSChannel();
            #endregion

            #region Scheduler
            XmlElement scheduler = doc.CreateElement("Scheduler");
            options.AppendChild(scheduler);
            element = doc.CreateElement("SchedulerEnabled");
            eText = doc.CreateTextNode(hnd.SchedulerEnabled.ToString());
            scheduler.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("SchedulerMode");
            eText = doc.CreateTextNode(hnd.SchedulerMode.ToString());
            scheduler.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("SchedulerStartDate");
            eText = doc.CreateTextNode(hnd.SchedulerStartDate.ToString());
            scheduler.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("SchedulerStopDate");
            eText = doc.CreateTextNode(hnd.SchedulerStopDate.ToString());
            scheduler.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("SchedulerStartTime");
            eText = doc.CreateTextNode(hnd.SchedulerStartTime.ToString());
            scheduler.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("SchedulerStopTime");
            eText = doc.CreateTextNode(hnd.SchedulerStopTime.ToString());
            scheduler.AppendChild(element);
            element.AppendChild(eText);
            // The seven day flags at indexes 0 to 6 become seven values with '|' only between
            // them, such as "True|False|False|False|False|False|True".
            string temp2 = null;
            temp2 = Convert.ToString(hnd.SchedulerDays[0]);
            for (int m = 1; m <= 6; m++)
            {
            temp2 = temp2 + "|" + Convert.ToString(hnd.SchedulerDays[m]);
            }
            element = doc.CreateElement("SchedulerDays");
            eText = doc.CreateTextNode(temp2);
            scheduler.AppendChild(element);
            element.AppendChild(eText);

            #endregion

            #region Antivirus checking
            XmlElement antivirus = doc.CreateElement("Antivirus");
            options.AppendChild(antivirus);
            element = doc.CreateElement("EnableAntivirus");
            eText = doc.CreateTextNode(hnd.EnableAntivirus.ToString());
            antivirus.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("AVPath");
            eText = doc.CreateTextNode(hnd.AVPath.ToString());
            antivirus.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("AVArgs");
            eText = doc.CreateTextNode(hnd.AVArgs.ToString());
            antivirus.AppendChild(element);
            element.AppendChild(eText);
            element = doc.CreateElement("AVFileTypes");
            eText = doc.CreateTextNode(hnd.AVFileTypes.ToString());
            antivirus.AppendChild(element);
            element.AppendChild(eText);
            #endregion

            // Save replaces the empty-root file written at the start with the complete document.
            doc.Save(Path.GetDirectoryName(Application.ExecutablePath) + "\\DataGet.xml");
        }

        /// <summary>
        /// Refills the tree lists from three files beside the executable: DataGet.lft into
        /// treeList1, DataGet.dli into treeList3 and DataGet.his into treeList2. Each line is split
        /// on '|' and its fields are passed to ListAlgorithms.CreateNodes in a nine-slot array. It
        /// reads what SaveLists writes, so the field order in the two methods must stay in step.
        /// </summary>
        public void LoadLists()
        {
            // FileMode.Open throws if the file is missing. That exception is not caught here, so
            // it reaches the caller and the remaining lists are not read.
            Stream vStreamFileLft = File.Open(Path.GetDirectoryName(Application.ExecutablePath) + "\\DataGet.lft", FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            StreamReader fileReader = new StreamReader(vStreamFileLft);
            fileReader.BaseStream.Seek(0, SeekOrigin.Begin);
            string line = null;
            // These sizes are only initial: Split replaces list with an array as long as the
            // line's field count, and list2 is the nine-slot array reused for every line.
            string[] list = new string[7];
            string[] list2 = new string[9];
            int pgr = 0;
            Main f2 = (Main)Application.OpenForms["Main"];
            ListAlgorithms cn = new ListAlgorithms();

            //lft reader
            line = fileReader.ReadLine();
            while (line != null)
            {
                try{
                    list = line.Split('|');
                    for (int i = 0; i <= list.Length - 1; i++)
                    {
                        // A field holding a single space is the placeholder SaveLists writes for
                        // an empty cell, so it becomes null again here.
                        if (list[i] == " ")
                        {
                            list[i] = null;
                        }
                    }

                    // Lines are Link|%|fullsize|downloadedsize|adddate|note|downloadtarget, and
                    // the percent goes to CreateNodes as a separate int. A line with fewer than
                    // seven fields, or a non-numeric percent, throws and is skipped by the catch.
                    pgr = Convert.ToInt32(list[1]);
                    // The seven fields are spread over slots 0, 2, 3, 5, 6 and 8, with slots 1, 4
                    // and 7 left null. For example, "u|40|1000|400|d|n|t" gives [u, null, 1000,
                    // 400, null, d, n, null, t], with 40 passed as the percent.
                    list2[0] = list[0];
                    list2[1] = null;
                    list2[2] = list[2];
                    list2[3] = list[3];
                    list2[4] = null;
                    list2[5] = list[4];
                    list2[6] = list[5];
                    list2[7] = null;
                    list2[8] = list[6];
                    cn.CreateNodes(f2.treeList1, list2, pgr, 0, false);
                    line = fileReader.ReadLine();
                    
                }
                catch
                {
                    // A failing line is dropped and reading goes on with the next one, so one bad
                    // line does not stop the load.
                    line = fileReader.ReadLine();
                }
            }
            // The reader is closed before the same variables are reused for the next file.
            fileReader.Close();
            vStreamFileLft.Close();
          
            //dli reader
            vStreamFileLft = File.Open(Path.GetDirectoryName(Application.ExecutablePath) + "\\DataGet.dli", FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            fileReader = new StreamReader(vStreamFileLft);
            fileReader.BaseStream.Seek(0, SeekOrigin.Begin);
            list = new string[3];
            list2 = new string[9];

            line = fileReader.ReadLine();
            while (line != null)
            {
                try
                {
                    // .dli lines are Link|deletedate|note and fill slots 0 to 2 below. A line with
                    // fewer than three fields throws and is skipped.
                    list = line.Split('|');
                    for (int i = 0; i <= list.Length - 1; i++)
                    {
                        if (list[i] == " ")
                        {
                            list[i] = null;
                        }
                    }
                    list2[0] = list[0];
                    list2[1] = list[1];
                    list2[2] = list[2];
                    // Slots 3 to 8 are cleared so only the three deleted-list fields reach
                    // CreateNodes.
                    for (int i = 3; i <= 8; i++)
                    {
                        list2[i] = null;
                    }

                    // The deleted list passes 0 where the queue passes the percent, and 5 as the
                    // fourth argument.
                    cn.CreateNodes(f2.treeList3, list2, 0, 5, false);
                    line = fileReader.ReadLine();
                }
                catch
                {
                    line = fileReader.ReadLine();
                }
            }
            fileReader.Close();
            vStreamFileLft.Close();

            //his reader
            vStreamFileLft = File.Open(Path.GetDirectoryName(Application.ExecutablePath) + "\\DataGet.his", FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            fileReader = new StreamReader(vStreamFileLft);
            fileReader.BaseStream.Seek(0, SeekOrigin.Begin);
            list = new string[4];
            list2 = new string[9];

            line = fileReader.ReadLine();
            while (line != null)
            {
                try
                {
                    // .his lines are Link|fullsize|downloaddate|note|downloadtarget and fill slots
                    // 0 to 4. A line with fewer than five fields throws and is skipped.
                    list = line.Split('|');
                    for (int i = 0; i <= list.Length - 1; i++)
                    {
                        if (list[i] == " ")
                        {
                            list[i] = null;
                        }
                    }
                    list2[0] = list[0];
                    list2[1] = list[1];
                    list2[2] = list[2];
                    list2[3] = list[3];
                    list2[4] = list[4];
                    for (int i = 5; i <= 8; i++)
                    {
                        list2[i] = null;
                    }
                    // Slot 3, the note field, is compared exactly with that status text. A match
                    // passes 4 as CreateNodes' fourth argument, and anything else, including null,
                    // passes 3.
                    if (list2[3] == "Halott / Nem létező link")
                    {
                        cn.CreateNodes(f2.treeList2, list2, 0, 4, false);
                    }
                    else
                    {
                        cn.CreateNodes(f2.treeList2, list2, 0, 3, false);
                    }

                    line = fileReader.ReadLine();
                }
                catch
                {
                    line = fileReader.ReadLine();
                }
            }
            fileReader.Close();
            vStreamFileLft.Close();
        }

        /// <summary>
        /// Writes the three tree lists to DataGet.lft, DataGet.his and DataGet.dli, one node of
        /// each list's Nodes collection per line, with fields joined by '|'. Each file has its own
        /// try, so a failure on one shows a message box and the others are still written.
        /// </summary>
        public void SaveLists()
        {
            Main f2 = (Main)Application.OpenForms["Main"];

            Stream vStreamFileLft;
            StreamWriter fileWriter;
            string rw;
            DevExpress.XtraTreeList.Columns.TreeListColumn column;
            try
            {
                // FileMode.Create truncates the existing file before any row is written, so a
                // failure partway through leaves the earlier list contents gone.
                vStreamFileLft = File.Open(Path.GetDirectoryName(Application.ExecutablePath) + "\\DataGet.lft", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                fileWriter = new StreamWriter(vStreamFileLft);

                rw = null;

                fileWriter.BaseStream.Seek(0, SeekOrigin.Begin);
                // An empty list still creates an empty file, which LoadLists reads as no lines.
                if (f2.treeList1.Nodes.Count > 0)
                {
                    for (int i = 0; i <= f2.treeList1.Nodes.Count - 1; i++)
                    {
                        // Columns are found by field name. Link, % and adddate are read without a
                        // guard, so a null value there throws and ends this file's write in the
                        // outer catch.
                        column = f2.treeList1.Columns["Link"];
                        rw = f2.treeList1.Nodes[i].GetValue(column).ToString();
                        column = f2.treeList1.Columns["%"];
                        rw = rw + "|" + f2.treeList1.Nodes[i].GetValue(column).ToString();
                        column = f2.treeList1.Columns["fullsize"];
                        // For optional cells, a null value makes ToString throw and a single space
                        // is written instead; LoadLists turns that space back into null.
                        try
                        {
                            rw = rw + "|" + f2.treeList1.Nodes[i].GetValue(column).ToString();
                        }
                        catch
                        {
                            rw = rw + "| ";
                        }
                        column = f2.treeList1.Columns["downloadedsize"];
                        try
                        {
                            rw = rw + "|" + f2.treeList1.Nodes[i].GetValue(column).ToString();
                        }
                        catch
                        {
                            rw = rw + "| ";
                        }
                        column = f2.treeList1.Columns["adddate"];
                        rw = rw + "|" + f2.treeList1.Nodes[i].GetValue(column).ToString();
                        column = f2.treeList1.Columns["note"];
                        try
                        {
                            rw = rw + "|" + f2.treeList1.Nodes[i].GetValue(column).ToString();
                        }
                        catch
                        {
                            rw = rw + "| ";
                        }
                        column = f2.treeList1.Columns["downloadtarget"];
                        try
                        {
                            rw = rw + "|" + f2.treeList1.Nodes[i].GetValue(column).ToString();
                        }
                        catch
                        {
                            rw = rw + "| ";
                        }
                        // Values are joined without escaping, so a value containing '|' gives the
                        // line extra fields when LoadLists splits it.
                        fileWriter.WriteLine(rw);
                    }

                }
                fileWriter.Close();
                vStreamFileLft.Close();
            }
            catch
            {
                // The message box is the only report of the failure, and the method goes on to the
                // history file.
                System.Windows.Forms.MessageBox.Show("Hiba a letöltéslista mentésekor (írásvédett/nem elérhető/törölt/áthelyezett fájl?)! A linklista nem került mentésre!)", "DataGet");
            }

            //history writer
            try
            {
                vStreamFileLft = File.Open(Path.GetDirectoryName(Application.ExecutablePath) + "\\DataGet.his", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);

                rw = null;
                fileWriter = new StreamWriter(vStreamFileLft);

                fileWriter.BaseStream.Seek(0, SeekOrigin.Begin);
                if (f2.treeList2.Nodes.Count > 0)
                {
                    for (int i = 0; i <= f2.treeList2.Nodes.Count - 1; i++)
                    {
                        // Field order is Link|fullsize|downloaddate|note|downloadtarget, matching
                        // the .his reader. Only note has the single-space placeholder; the other
                        // columns throw on null.
                        column = f2.treeList2.Columns["Link"];
                        rw = f2.treeList2.Nodes[i].GetValue(column).ToString();
                        column = f2.treeList2.Columns["fullsize"];
                        rw = rw + "|" + f2.treeList2.Nodes[i].GetValue(column).ToString();
                        column = f2.treeList2.Columns["downloaddate"];
                        rw = rw + "|" + f2.treeList2.Nodes[i].GetValue(column).ToString();
                        column = f2.treeList2.Columns["note"];
                        try
                        {
                            rw = rw + "|" + f2.treeList2.Nodes[i].GetValue(column).ToString();
                        }
                        catch
                        {
                            rw = rw + "| ";
                        }
                        column = f2.treeList2.Columns["downloadtarget"];
                        rw = rw + "|" + f2.treeList2.Nodes[i].GetValue(column).ToString();
                        fileWriter.WriteLine(rw);
                    }
                }
                fileWriter.Close();
                vStreamFileLft.Close();
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Hiba a letöltött fájlok listájának mentésekor (írásvédett/nem elérhető/törölt/áthelyezett fájl?)! A lista NEM került mentésre!)", "DataGet");
            }

            //deleted list writer
            try
            {
                vStreamFileLft = File.Open(Path.GetDirectoryName(Application.ExecutablePath) + "\\DataGet.dli", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);

                rw = null;
                fileWriter = new StreamWriter(vStreamFileLft);

                fileWriter.BaseStream.Seek(0, SeekOrigin.Begin);
                if (f2.treeList3.Nodes.Count > 0)
                {
                    for (int i = 0; i <= f2.treeList3.Nodes.Count - 1; i++)
                    {
                        // Field order is Link|deletedate|note, matching the .dli reader, with the
                        // placeholder only for note.
                        column = f2.treeList3.Columns["Link"];
                        rw = f2.treeList3.Nodes[i].GetValue(column).ToString();
                        column = f2.treeList3.Columns["deletedate"];
                        rw = rw + "|" + f2.treeList3.Nodes[i].GetValue(column).ToString();
                        column = f2.treeList3.Columns["note"];
                        try
                        {
                            rw = rw + "|" + f2.treeList3.Nodes[i].GetValue(column).ToString();
                        }
                        catch
                        {
                            rw = rw + "| ";
                        }
                        fileWriter.WriteLine(rw);
                    }
                }
                fileWriter.Close();
                vStreamFileLft.Close();
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Hiba a törölt fájlok listájának mentésekor (írásvédett/nem elérhető/törölt/áthelyezett fájl?)! A lista NEM került mentésre!)", "DataGet");
            }
        }

         /// <summary>
         /// Writes the note to a .txt file named after the download with its last two extensions
         /// stripped, overwriting any existing file of that name.
         /// </summary>
         public void CreateNote(string file, string note)
        {
            try
            {
                // For example, "C:\dl\movie.avi.dg!" becomes "C:\dl\movie.avi", and the next step
                // gives "C:\dl\movie" + ".txt". A name with fewer than two dots makes LastIndexOf
                // return -1, Remove throws, and the catch shows the message box instead.
                file = file.Remove(file.LastIndexOf('.'));
                file = file.Remove(file.LastIndexOf('.')) + ".txt";
                Stream vStreamFile = File.Open(file, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                StreamWriter fileWriter = new StreamWriter(vStreamFile);
                fileWriter.BaseStream.Seek(0, SeekOrigin.Begin);
               
                    fileWriter.WriteLine(note);
               
                fileWriter.Close();
                vStreamFile.Close();
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Hiba a megjegyzés létrehozása közben! Lehet hogy kevés a hely, írásvédett a mappa? A megjegyzés NEM jött létre!", "DataGet");
            }
        }

        /// <summary>
        /// Renames a finished download by dropping its last extension and adding a "(n)" counter if
        /// the name is taken. When a real extension remains and the scanner is enabled for it, the
        /// antivirus program is started on the result.
        /// </summary>
        public void RenameFileAfterDownload(string LocalFile)
        {
            int counter = 1;

            string[] dots;
            // A LocalFile with no dot makes Remove(-1) throw, and that exception is not caught in
            // this method.
            string newFilename = LocalFile.Remove(LocalFile.LastIndexOf('.'));
            dots = newFilename.Split('.');
            // If a dot is still left after dropping the last extension, a real extension remains:
            // "C:\dl\file.zip.dg!" gives "C:\dl\file.zip", which splits into two parts, so ext is
            // ".zip". The split covers the whole path, so dots in folder names are counted too.
            if (dots.Length > 1)
            {
                string FileNamePath = LocalFile;
                string ext = "." + dots[dots.Length - 1];
                newFilename=newFilename.Remove(newFilename.LastIndexOf('.'));
                if (System.IO.File.Exists(newFilename + ext))
                {
                    // The first free numbered name is taken: with file.zip and file(1).zip already
                    // present, the download becomes file(2).zip.
                    while (System.IO.File.Exists(newFilename + "(" + counter.ToString() + ")" + ext)) { counter++; }
                    try
                    {
                        // Move failures are swallowed. FileNamePath then stays as LocalFile, and
                        // that is the path the scanner receives.
                        System.IO.File.Move(LocalFile, newFilename + "(" + counter.ToString() + ")" + ext);
                        FileNamePath = newFilename + "(" + counter.ToString() + ")" + ext;
                    }
                    catch { }
                }
                else
                {
                    try
                    {
                        System.IO.File.Move(LocalFile, newFilename + ext);
                        FileNamePath = newFilename + ext;
                    }
                    catch { }
                }

                //run AntiVirus application
                Main h = (Main)Application.OpenForms["Main"];
                // AVFileTypes is matched by substring, so ".zip" matches any list text that
                // contains it. "%1" in AVArgs is replaced by the final path, and AVPath is started
                // without waiting for it to finish.
                if (h.EnableAntivirus && h.AVFileTypes.Contains(ext))
                {
                    string args = h.AVArgs.Replace("%1", FileNamePath);
                    System.Diagnostics.Process.Start(h.AVPath, args);
                }
            }
            else
            {
                try
                {
                    // With no extension left, the file is only renamed to drop the last one, so
                    // "C:\dl\readme.dg!" becomes "C:\dl\readme". No collision check or scan is
                    // done, and a failed move is ignored.
                    System.IO.File.Move(LocalFile, newFilename);
                }
                catch { }
            }
        }

        /// <summary>
        /// Writes one .dsi state file for each row whose column 6 is set, with one cell per line,
        /// named after column 6 plus ".dsi".
        /// </summary>
        public void CreateDSIFile(string[,] data)
        {
            if (data != null)
            {
                // The array needs at least seven columns, since column 6 is read for every row. A
                // null array does nothing.
                int row = data.GetLength(0);
                int column = data.GetLength(1);
                for (int j = 0; j <= row - 1; j++)
                {
                    if (data[j, 6] != null)
                    {
                        // FileMode.Create overwrites any existing .dsi for the same download.
                        Stream stream = File.Open(data[j, 6] + ".dsi", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                        StreamWriter writer = new StreamWriter(stream);

                        // Column 6, the path, is not written. With ten columns a file gets nine
                        // lines, from columns 0 to 5 and then 7 to 9; null cells become empty
                        // lines.
                        for (int i = 0; i <= 5; i++)
                        {
                            writer.WriteLine(data[j, i]);
                        }
                        for (int i = 7; i <= column - 1; i++)
                        {
                            writer.WriteLine(data[j, i]);
                        }

                        writer.Close();
                        stream.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Counts the pieces between '\n' characters, which is one more than the line count when
        /// the file ends with a newline: nine newline-terminated lines give 10.
        /// </summary>
        private int GetDSILength(string file)
        {
            using (StreamReader fileReader = new StreamReader(file))
            {
                string allBuffer = fileReader.ReadToEnd();
                string[] lines = allBuffer.Split('\n');

                return lines.Length;
            }
        }

        /// <summary>
        /// Reads back a file written by CreateDSIFile; the caller passes the name without ".dsi".
        /// The returned slots follow the write order: 0 to 5 hold data columns 0 to 5, and slot 6
        /// onward hold columns 7 onward.
        /// </summary>
        public string[] LoadDSIFile(string file)
        {
            file = file + ".dsi";
            // One slot per line plus one for the null from the final ReadLine: for nine lines,
            // slots 0 to 8 hold the lines and slot 9 is null. This depends on the last line ending
            // in a newline, as WriteLine ensures.
            string[] temp = new string[GetDSILength(file)];
            string line = null;
            int i = 1;

            Stream vStreamFile = File.Open(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            StreamReader fileReader = new StreamReader(vStreamFile);

            fileReader.BaseStream.Seek(0, SeekOrigin.Begin);
            line = fileReader.ReadLine();
            // The first line is stored before the loop so that each pass stores the next read,
            // with the closing null stored last.
            temp[0] = line;

            while (line != null)
            {
                line = fileReader.ReadLine();
                temp[i] = line;
                i++;
            }
            fileReader.Close();
            vStreamFile.Close();
            return temp;
        }

        /// <summary>
        /// Reports whether a .dsi state file exists for the name, using the same naming as
        /// CreateDSIFile and LoadDSIFile.
        /// </summary>
        public bool ResumeDownload(string file)
        {
            if (File.Exists(file + ".dsi"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public void RemoveDSIAfterDownload(string filename)
        {
                // The path is deleted exactly as given: unlike LoadDSIFile and ResumeDownload, no
                // ".dsi" is appended, so the caller passes the full file name.
                File.Delete(filename);
        }

        #region Encrypt-Decrypt
        /// <summary>
        /// Key and Initialization Vector
        /// </summary>
        private byte[] bytes = ASCIIEncoding.ASCII.GetBytes("CHANGEME");
        /// <summary> 
        /// Stringet visszafejtjük. 
        /// </summary> 
        /// <param name="cryptedString">A titkosított string</param> 
        /// <returns>A visszafejtett string</returns> 
        private string Decrypt(string cryptedString)
        {
            // Blank or whitespace input returns null. Any other input must be Base64 produced by
            // Encrypt with the same bytes, otherwise decoding or decryption throws and
            // LoadSettings stops.
            if (String.IsNullOrWhiteSpace(cryptedString))
            {
                return null;
            }

            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(cryptedString));
            // The bytes field serves as both key and IV, as in Encrypt; changing it makes
            // previously saved passwords unreadable.
            CryptoStream cryptoStream = new CryptoStream(memoryStream, des.CreateDecryptor(bytes, bytes), CryptoStreamMode.Read);
            StreamReader reader = new StreamReader(cryptoStream);

            // The StreamReader decodes the plaintext as UTF-8, the encoding the StreamWriter in
            // Encrypt used.
            return reader.ReadToEnd();
        }

        /// <summary> 
        /// Stringet titkosítjuk.
        /// </summary> 
        /// <param name="originalString">Az eredeti string</param> 
        /// <returns>Titkosított karakterlánc</returns> 
        private string Encrypt(string originalString)
        {
            // A null or empty string is saved as a single space rather than ciphertext, and
            // Decrypt maps that back to null.
            if (String.IsNullOrEmpty(originalString))
            {
                return " ";
            }

            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            MemoryStream memoryStream = new MemoryStream();
            // Same bytes field as key and IV, so Decrypt can reverse it.
            CryptoStream cryptoStream = new CryptoStream(memoryStream, des.CreateEncryptor(bytes, bytes), CryptoStreamMode.Write);
            StreamWriter writer = new StreamWriter(cryptoStream);

            writer.Write(originalString);
            writer.Flush();

            // FlushFinalBlock writes the last padded block; without it the output would be a block
            // short and could not be decrypted.
            cryptoStream.FlushFinalBlock();
            writer.Flush();

            // GetBuffer can return an array longer than the data, so only the first Length bytes
            // are Base64-encoded.
            return Convert.ToBase64String(memoryStream.GetBuffer(), 0, (int) memoryStream.Length);
        }
        #endregion

        /// <summary>
        /// Returns the file's lines in order, keeping blank lines as empty strings.
        /// </summary>
        public string[] ReadFlashGotFile(string path)
        {
            string line;
            Stream vStreamFileTxt = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            StreamReader fileReader = new StreamReader(vStreamFileTxt);
            fileReader.BaseStream.Seek(0, SeekOrigin.Begin);
            string allBuffer = fileReader.ReadToEnd();
            // The array size comes from a first full read split on '\n'. Rewinding the stream then
            // lets the loop read the same text line by line.
            string[] temp = new string[allBuffer.Split('\n').Length];
            fileReader.BaseStream.Seek(0, SeekOrigin.Begin);
            line = fileReader.ReadLine();
            temp[0] = line;
            int i = 1;
            // With a trailing newline, the final null from ReadLine fills the extra last slot.
            // Without one, storing that null overflows the array, the catch swallows it, and the
            // loop ends because line is null. Callers may therefore get a null last element.
            while (line != null)
            {
                try
                {
                    line = fileReader.ReadLine();
                    temp[i] = line;
                    i++;
                }
                catch { }
            }
            fileReader.Close();
            return temp;
        }

        /// <summary>
        /// Moves a download's partial file (file + ".dg!") and its state file (file + ".dg!.dsi")
        /// from actfolder to newfolder.
        /// </summary>
        public void RelocateDownload(string actfolder, string file, string newfolder)
        {
            try
            {
                // Paths are joined by plain concatenation, so both folders need a trailing
                // separator: "C:\a\" with "x.zip" gives "C:\a\x.zip.dg!". Each file is moved only
                // if it exists.
                if (File.Exists(actfolder + file + ".dg!"))
                {
                    File.Move(actfolder + file + ".dg!", newfolder + file + ".dg!");
                }
                if (File.Exists(actfolder + file + ".dg!.dsi"))
                {
                    File.Move(actfolder + file + ".dg!.dsi", newfolder + file + ".dg!.dsi");
                }
            }
            catch
            {
                // If the second move fails, the first file stays in the new folder, and only this
                // message reports it.
                MessageBox.Show("Hiba a fájlok mozgatásakor! A fájlok nem kerültek át!!", "DataGet");
            }
        }

        /// <summary>
        /// Fills RSSChannels from RSSChannels.rss, one channel per line.
        /// </summary>
        private void ReadRSSChannel()
        {
            Main f2 = (Main)Application.OpenForms["Main"];

            // Count - 1 equals the line count when the file ends with a newline, as
            // WriteRSSChannel writes it: three lines give four pieces and three slots. A file with
            // no newline, empty or not, leaves RSSChannels unchanged, and a missing file throws.
            if ((GetRSSChannelLenght() - 1) > 0)
            {
                f2.RSSChannels = new string[GetRSSChannelLenght() - 1];

                string line = null;
                int i = 0;

                Stream vStreamFileLft = File.Open(Path.GetDirectoryName(Application.ExecutablePath) + "\\RSSChannels.rss", FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                StreamReader fileReader = new StreamReader(vStreamFileLft);
                fileReader.BaseStream.Seek(0, SeekOrigin.Begin);

                line = fileReader.ReadLine();
                while (line != null)
                {

                    // The index stays in range because every line, the last included, ends with a
                    // newline, which makes the piece count one more than the number of lines.
                    f2.RSSChannels[i] = line;
                    line = fileReader.ReadLine();
                    i++;

                }
                fileReader.Close();
                vStreamFileLft.Close();
            }
        }

        /// <summary>
        /// Overwrites RSSChannels.rss with one WriteLine per channel, so every line ends with a
        /// newline.
        /// </summary>
        private void WriteRSSChannel()
        {
            Main f2 = (Main)Application.OpenForms["Main"];

            Stream vStreamFileLft = File.Open(Path.GetDirectoryName(Application.ExecutablePath) + "\\RSSChannels.rss", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            StreamWriter fileWriter = new StreamWriter(vStreamFileLft);

            fileWriter.BaseStream.Seek(0, SeekOrigin.Begin);
            // A null RSSChannels leaves an empty file, which ReadRSSChannel then skips, keeping
            // whatever the array held before.
            if (f2.RSSChannels != null)
            {
                for (int i = 0; i <= f2.RSSChannels.Length - 1; i++)
                {

                    fileWriter.WriteLine(f2.RSSChannels[i]);

                }
            }
            fileWriter.Close();
            vStreamFileLft.Close();
        }

        /// <summary>
        /// Counts '\n'-separated pieces of RSSChannels.rss for ReadRSSChannel; the StreamReader
        /// constructor throws if the file is missing.
        /// </summary>
        private int GetRSSChannelLenght()
        {
            using (StreamReader fileReader = new StreamReader(Path.GetDirectoryName(Application.ExecutablePath) + "\\RSSChannels.rss"))
            {
                string allBuffer = fileReader.ReadToEnd();
                string[] lines = allBuffer.Split('\n');

                return lines.Length;
            }
        }
    }
#endregion
}
