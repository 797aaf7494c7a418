/*
 * Lets the user collect download links from typed text, the clipboard, a file or a string array,
 * preview each link with its file-type icon, attach notes, pick a destination folder and
 * subfolder, and then hand everything to the main window's download tree. Every add path follows
 * the same steps: strip whitespace, keep only well-formed absolute URIs, look up an icon through
 * GetIcon, and add the link to imageListBoxControl1. A list entry's value is either the bare link
 * or "link\nnote". Settings are read from, and written back to, the open form named "Main", so
 * that form must be open while this one is used.
 */
namespace DataGet3
{
    using DataGet3.Properties;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using Microsoft.Win32;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    /// <summary>
    /// A ribbon dialog whose list box holds pending links until Hozzáad (barButtonItem4) submits
    /// them or Mégsem (barButtonItem5) discards them.
    /// </summary>
    public class AddLinks : RibbonForm
    {
        private IContainer components = null;
        private RepositoryItemTextEdit repositoryItemTextEdit2;
        private RibbonControl ribbonControl1;
        private RibbonPage ribbonPage1;
        private RibbonPageGroup ribbonPageGroup1;
        private BarEditItem barEditItem1;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private BarButtonItem barButtonItem1;
        private BarButtonItem barButtonItem2;
        private RibbonPageGroup ribbonPageGroup2;
        private BarButtonItem barButtonItem3;
        private ImageListBoxControl imageListBoxControl1;
        private ImageList imageList1;
        private RepositoryItemTextEdit repositoryItemTextEdit3;
        private BarEditItem barEditItem2;
        private RepositoryItemTextEdit repositoryItemTextEdit4;
        private BarCheckItem barCheckItem1;
        private ToolTipController toolTipController1;
        private RibbonStatusBar ribbonStatusBar1;
        private BarButtonItem barButtonItem4;
        private BarButtonItem barButtonItem5;
        private BarButtonItem barButtonItem6;
        private BarCheckItem barCheckItem3;
        private BarEditItem barEditItem3;
        private RepositoryItemTextEdit repositoryItemTextEdit5;
        private RibbonPageGroup Kategória;
        private BarStaticItem barStaticItem1;
        /// <summary>
        /// Base download folder for this dialog only. It always ends in a backslash, because
        /// barButtonItem4 appends the subfolder name and a trailing backslash directly to it.
        /// </summary>
        private string DLFolder;
        private BarButtonItem barButtonItem7;

        /// <summary>
        /// Restores the saved window size and the two check states from Main, then disables the
        /// manual subfolder box when automatic naming is on.
        /// </summary>
        public AddLinks()
        {
            this.InitializeComponent();
            Main main = (Main) System.Windows.Forms.Application.OpenForms["Main"];
            base.Size = new System.Drawing.Size(main.AddLinksX, main.AddLinksY);
            this.barCheckItem1.Checked = main.StartDLAfterAdd;
            this.barCheckItem3.Checked = main.AutoCategory;
            this.barButtonItem7.Caption = "Letöltés helye: " + main.DownloadFolder;
            this.DLFolder = main.DownloadFolder;
            this.barEditItem3.Enabled = !this.barCheckItem3.Checked;
            this.imageListBoxControl1.Focus();
        }

        /// <summary>
        /// Adds the single link typed into barEditItem1. The link stored in the list keeps its case
        /// but has its whitespace removed, while GetIcon receives an upper-cased copy.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.barEditItem1.EditValue != null)
            {
                string input = this.barEditItem1.EditValue.ToString();
                input = Regex.Replace(input, @"\s", "");
                string navString = input;
                if (Uri.IsWellFormedUriString(input, UriKind.Absolute))
                {
                    input = input.ToUpper();
                    try
                    {
                        // GetIcon appends the icon as the last image, so Count - 1 refers to it.
                        // If any step of the lookup throws, the item falls back to preloaded image
                        // 1.
                        this.GetIcon(input);
                        this.imageListBoxControl1.Items.Add(navString, this.imageList1.Images.Count - 1);
                    }
                    catch
                    {
                        this.imageListBoxControl1.Items.Add(navString, 1);
                    }
                    // Clearing the box leaves it ready for the next link. If this raises
                    // EditValueChanged again, the null value makes this method return at once.
                    this.barEditItem1.EditValue = null;
                }
                else
                {
                    this.toolTipController1.ShowHint("Nem szabványos formátum!", "Nem megfelelõ linkformátum!", ToolTipLocation.RightBottom, System.Windows.Forms.Control.MousePosition);
                }
            }
        }

        /// <summary>
        /// Pastes every link found in the clipboard text. Valid lines are added even when other
        /// lines are invalid, and one hint reports the rejects afterwards.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                string text = System.Windows.Forms.Clipboard.GetText();
                bool invalidFound = false;
                // Only '\r' is used to split lines, so the '\n' of a "\r\n" pair stays at the
                // start of the next piece and is removed by the whitespace regex. A trailing line
                // break leaves an empty piece, which fails the URI check and raises the hint.
                foreach (string line in text.Split(new char[] { '\r' }))
                {
                    string input = Regex.Replace(line, @"\s", "");
                    string navString = input;
                    if (Uri.IsWellFormedUriString(input, UriKind.Absolute))
                    {
                        input = input.ToUpper();
                        try
                        {
                            this.GetIcon(input);
                            this.imageListBoxControl1.Items.Add(navString, this.imageList1.Images.Count - 1);
                        }
                        catch
                        {
                            this.imageListBoxControl1.Items.Add(navString, 1);
                        }
                    }
                    else
                    {
                        invalidFound = true;
                    }
                }
                if (invalidFound)
                {
                    this.toolTipController1.ShowHint("A vágólap nem megfelelõ formátumú link(ek)et tartalmaz. Csak a megfelelõek kerültek beillesztésre.", "Nem megfelelõ linkformátum a vágólapon!", ToolTipLocation.RightBottom, System.Windows.Forms.Control.MousePosition);
                }
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Sikertelen másolás vágólapról");
            }
        }

        /// <summary>
        /// Walks the selected indices backwards. With ascending indices, each removal then shifts
        /// only items that have already been handled.
        /// </summary>
        private void barButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.imageListBoxControl1.SelectedItems.Count > 0)
            {
                for (int i = this.imageListBoxControl1.SelectedIndices.Count - 1; i >= 0; i--)
                {
                    this.imageListBoxControl1.Items.RemoveAt(this.imageListBoxControl1.SelectedIndices[i]);
                }
            }
        }

        /// <summary>
        /// Builds one nine-slot record per list entry and passes it to ListAlgorithms.CreateNodes.
        /// Slot 0 holds the link, 5 the current time, 6 the note or null, and 8 the target folder;
        /// slots 1-4 and 7 stay null. The array is reused, but every slot is reassigned on each
        /// pass.
        /// </summary>
        private void barButtonItem4_ItemClick(object sender, ItemClickEventArgs e)
        {
            Main main = (Main) System.Windows.Forms.Application.OpenForms["Main"];
            string[] downloadData = new string[9];
            bool alreadyListed = false;
            for (int i = 0; i <= (this.imageListBoxControl1.ItemCount - 1); i++)
            {
                if (Convert.ToString(this.imageListBoxControl1.Items[i].Value).Contains("\n"))
                {
                    string[] linkAndNote = Convert.ToString(this.imageListBoxControl1.Items[i].Value).Split(new char[] { '\n' });
                    downloadData[0] = linkAndNote[0];
                    downloadData[6] = linkAndNote[1];
                }
                else
                {
                    downloadData[0] = Convert.ToString(this.imageListBoxControl1.Items[i].Value);
                    downloadData[6] = null;
                }
                for (int j = 1; j <= 4; j++)
                {
                    downloadData[j] = null;
                }
                downloadData[5] = Convert.ToString(DateTime.Now);
                downloadData[7] = null;
                // Example: DLFolder "C:\Down\" with subfolder "iso" gives "C:\Down\iso\". An empty
                // or null subfolder uses DLFolder unchanged.
                if ((this.barEditItem3.EditValue != null) && (this.barEditItem3.EditValue.ToString().Length != 0))
                {
                    downloadData[8] = this.DLFolder + this.barEditItem3.EditValue + @"\";
                }
                else
                {
                    downloadData[8] = this.DLFolder;
                }
                ListAlgorithms algorithms = new ListAlgorithms();
                // Main.StartDLAfterAdd, which barCheckItem1 keeps in sync, selects whether 1 or 0
                // is passed as the fourth argument. A return value of 1 from CreateNodes counts as
                // an already listed link.
                if (main.StartDLAfterAdd)
                {
                    if (algorithms.CreateNodes(main.treeList1, downloadData, 0, 1, false) == 1)
                    {
                        alreadyListed = true;
                    }
                }
                else if (algorithms.CreateNodes(main.treeList1, downloadData, 0, 0, false) == 1)
                {
                    alreadyListed = true;
                }
            }
            // Duplicates produce one message after the loop, not one per link. The remaining links
            // are still processed.
            if (alreadyListed)
            {
                System.Windows.Forms.MessageBox.Show("Néhány link már benne van a listában!");
            }
            System.Windows.Forms.Application.OpenForms["Main"].Activate();
            if (main.StartDLAfterAdd)
            {
                main.StartQuery();
            }
            main.RefreshStats();
            base.Close();
        }

        private void barButtonItem5_ItemClick(object sender, ItemClickEventArgs e)
        {
            System.Windows.Forms.Application.OpenForms["Main"].Activate();
            base.Close();
        }

        /// <summary>
        /// Drops the note from each selected entry by keeping only the text before the first '\n'.
        /// </summary>
        private void barButtonItem6_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.imageListBoxControl1.SelectedItems.Count > 0)
            {
                for (int i = 0; i <= (this.imageListBoxControl1.SelectedItems.Count - 1); i++)
                {
                    string[] linkAndNote = Convert.ToString(this.imageListBoxControl1.Items[this.imageListBoxControl1.SelectedIndices[i]]).Split(new char[] { '\n' });
                    this.imageListBoxControl1.SetItemValue(linkAndNote[0], this.imageListBoxControl1.SelectedIndices[i]);
                }
            }
        }

        /// <summary>
        /// Changes only this dialog's DLFolder. Main.DownloadFolder is left as it is.
        /// </summary>
        private void barButtonItem7_ItemClick(object sender, ItemClickEventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog {
                Description = "Válassza ki a mappát, ahová a fájlokat szeretné letölteni."
            };
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Appends the missing backslash so that "C:\Down" becomes "C:\Down\" before it is
                // combined with a subfolder name.
                if (dialog.SelectedPath[dialog.SelectedPath.Length - 1] != '\\')
                {
                    dialog.SelectedPath = dialog.SelectedPath + '\\';
                }
                this.barButtonItem7.Caption = "Letöltés helye: " + dialog.SelectedPath;
                this.DLFolder = dialog.SelectedPath;
            }
        }

        /// <summary>
        /// Written to Main immediately, so the choice persists even if the dialog is then
        /// cancelled.
        /// </summary>
        private void barCheckItem1_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            Main main = (Main) System.Windows.Forms.Application.OpenForms["Main"];
            main.StartDLAfterAdd = this.barCheckItem1.Checked;
        }

        private void barCheckItem3_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            Main main = (Main) System.Windows.Forms.Application.OpenForms["Main"];
            main.AutoCategory = this.barCheckItem3.Checked;
            this.barEditItem3.Enabled = !this.barCheckItem3.Checked;
            // Re-runs the automatic naming so the subfolder box is filled as soon as the option is
            // switched on.
            this.imageListBoxControl1_SelectedIndexChanged(null, null);
        }

        private void barEditItem1_EditValueChanged(object sender, EventArgs e)
        {
            this.barButtonItem1_ItemClick(null, null);
        }

        /// <summary>
        /// Attaches the typed note to each selected entry that has no note yet. Entries that
        /// already have one are left unchanged, and the box is then cleared for the next note.
        /// </summary>
        private void barEditItem2_EditValueChanged(object sender, EventArgs e)
        {
            if (this.imageListBoxControl1.SelectedItems.Count > 0)
            {
                for (int i = 0; i <= (this.imageListBoxControl1.SelectedItems.Count - 1); i++)
                {
                    if (!Convert.ToString(this.imageListBoxControl1.Items[this.imageListBoxControl1.SelectedIndices[i]]).Contains("\n"))
                    {
                        this.imageListBoxControl1.SetItemValue(Convert.ToString(this.imageListBoxControl1.Items[this.imageListBoxControl1.SelectedIndices[i]]) + "\n" + Convert.ToString(this.barEditItem2.EditValue), this.imageListBoxControl1.SelectedIndices[i]);
                    }
                }
            }
            this.barEditItem2.EditValue = null;
        }

        /// <summary>
        /// Loads links from the file at path through FileIO.ReadFlashGotFile and adds the valid
        /// ones. Invalid links are skipped silently, and any exception ends the whole import
        /// without a message.
        /// </summary>
        public void AddArgs(string path)
        {
            try
            {
                FileIO rfio = new FileIO();
                string[] links = rfio.ReadFlashGotFile(path);
                for (int i = 0; i <= (links.Length - 1); i++)
                {
                    links[i] = Regex.Replace(links[i], @"\s", "");
                    string navString = links[i];
                    if (Uri.IsWellFormedUriString(links[i], UriKind.Absolute))
                    {
                        links[i] = links[i].ToUpper();
                        if (links[i].EndsWith(".HTML"))
                        {
                            links[i] = links[i].Substring(0, links[i].LastIndexOf("."));
                            navString = navString.Substring(0, navString.LastIndexOf("."));
                        }
                        try
                        {
                            this.GetIcon(links[i]);
                            this.imageListBoxControl1.Items.Add(navString, this.imageList1.Images.Count - 1);
                        }
                        catch
                        {
                            this.imageListBoxControl1.Items.Add(navString, 1);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same pipeline as AddArgs, but for links passed in as an array.
        /// </summary>
        public void AddArgsClipboard(string[] Args)
        {
            try
            {
                // Entries of the caller's array are rewritten in place with whitespace stripped
                // and upper-cased text.
                for (int i = 0; i <= (Args.Length - 1); i++)
                {
                    Args[i] = Regex.Replace(Args[i], @"\s", "");
                    string navString = Args[i];
                    if (Uri.IsWellFormedUriString(Args[i], UriKind.Absolute))
                    {
                        Args[i] = Args[i].ToUpper();
                        if (Args[i].EndsWith(".HTML"))
                        {
                            Args[i] = Args[i].Substring(0, Args[i].LastIndexOf("."));
                            navString = navString.Substring(0, navString.LastIndexOf("."));
                        }
                        try
                        {
                            this.GetIcon(Args[i]);
                            this.imageListBoxControl1.Items.Add(navString, this.imageList1.Images.Count - 1);
                        }
                        catch
                        {
                            this.imageListBoxControl1.Items.Add(navString, 1);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Saves the final size to Main, where the constructor reads it on the next open.
        /// </summary>
        private void AddLinks_ResizeEnd(object sender, EventArgs e)
        {
            Main main = (Main) System.Windows.Forms.Application.OpenForms["Main"];
            main.AddLinksX = base.Size.Width;
            main.AddLinksY = base.Size.Height;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void GetIcon(string SearchString)
        {
            string filePath;
            // A link with no '.' makes LastIndexOf return -1, which throws here and sends callers
            // to their fallback icon.
            string fileType = SearchString.Substring(SearchString.LastIndexOf("."), SearchString.Length - SearchString.LastIndexOf("."));
            fileType = fileType.ToLower();
            fileType = Convert.ToString(Registry.GetValue(@"HKEY_CLASSES_ROOT\" + fileType, "", null));
            filePath = Convert.ToString(Registry.GetValue(@"HKEY_CLASSES_ROOT\" + fileType + @"\DefaultIcon", "", null));
            // A missing registry value becomes an empty string, which has no comma, so this throws
            // and the caller uses the fallback icon as well.
            filePath = filePath.Substring(0, filePath.LastIndexOf(","));
            this.imageList1.Images.Add("fileIcon", Icon.ExtractAssociatedIcon(filePath));
        }

        /// <summary>
        /// Delete removes the selection, Ctrl+C copies it, and Ctrl+V pastes. Ctrl+V works even
        /// when nothing is selected.
        /// </summary>
        private void imageListBoxControl1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (this.imageListBoxControl1.SelectedItems.Count > 0)
            {
                int i;
                if (e.KeyCode == Keys.Delete)
                {
                    // The count is captured first because the selection shrinks as items are
                    // removed. Each pass then removes whichever item is currently first in the
                    // selection.
                    int count = this.imageListBoxControl1.SelectedItems.Count - 1;
                    for (i = 0; i <= count; i++)
                    {
                        this.imageListBoxControl1.Items.RemoveAt(this.imageListBoxControl1.SelectedIndices[0]);
                    }
                }
                if ((e.KeyCode == Keys.C) && (System.Windows.Forms.Control.ModifierKeys == Keys.Control))
                {
                    string text = null;
                    // Joins the selected values with "\r\n" but adds no separator after the last
                    // one. Example: three selected entries give "a\r\nb\r\nc".
                    for (i = 0; i <= (this.imageListBoxControl1.SelectedItems.Count - 2); i++)
                    {
                        text = text + Convert.ToString(this.imageListBoxControl1.Items[this.imageListBoxControl1.SelectedIndices[i]].Value) + "\r\n";
                    }
                    text = text + Convert.ToString(this.imageListBoxControl1.Items[this.imageListBoxControl1.SelectedIndices[this.imageListBoxControl1.SelectedItems.Count - 1]].Value);
                    try
                    {
                        System.Windows.Forms.Clipboard.SetText(text, TextDataFormat.UnicodeText);
                    }
                    catch
                    {
                        System.Windows.Forms.MessageBox.Show("Sikertelen másolás a vágólapra!");
                    }
                }
            }
            if ((e.KeyCode == Keys.V) && (System.Windows.Forms.Control.ModifierKeys == Keys.Control))
            {
                this.barButtonItem2_ItemClick(null, null);
            }
        }

        private void imageListBoxControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.imageListBoxControl1.ItemCount > 0)
            {
                if (this.barCheckItem3.Checked)
                {
                    string[] pathParts = this.imageListBoxControl1.Items[0].Value.ToString().Split('\n')[0].Split(new char[] { '/' });
                    string folderName = pathParts[pathParts.Length - 1];
                    try
                    {
                        folderName = folderName.Remove(folderName.LastIndexOf('.'));
                    }
                    catch
                    {
                    }
                    this.barEditItem3.EditValue = folderName;
                }
            }
            else
            {
                this.barEditItem3.EditValue = null;
            }
        }

        /// <summary>
        /// Builds the ribbon, the status bar and the list box. imageList1 is preloaded with three
        /// images: index 0 is used by the tooltip controller, index 1 serves as the fallback link
        /// icon, and icons from GetIcon are appended after them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AddLinks));
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItem2 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barCheckItem1 = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.barCheckItem3 = new DevExpress.XtraBars.BarCheckItem();
            this.barEditItem3 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.Kategória = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.imageListBoxControl1 = new DevExpress.XtraEditors.ImageListBoxControl();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            ((ISupportInitialize) this.repositoryItemTextEdit1).BeginInit();
            ((ISupportInitialize) this.repositoryItemTextEdit3).BeginInit();
            ((ISupportInitialize) this.repositoryItemTextEdit2).BeginInit();
            ((ISupportInitialize) this.repositoryItemTextEdit4).BeginInit();
            ((ISupportInitialize) this.repositoryItemTextEdit5).BeginInit();
            ((ISupportInitialize) this.imageListBoxControl1).BeginInit();
            base.SuspendLayout();
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit3.AutoHeight = false;
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            this.ribbonControl1.ApplicationButtonKeyTip = "";
            this.ribbonControl1.ApplicationIcon = Resources.DG3v2;
            this.ribbonControl1.AutoSizeItems = true;
            this.ribbonControl1.ButtonGroupsVertAlign = VertAlignment.Top;
            this.ribbonControl1.Items.AddRange(new BarItem[] { this.barEditItem1, this.barButtonItem1, this.barButtonItem2, this.barButtonItem3, this.barEditItem2, this.barCheckItem1, this.barButtonItem4, this.barButtonItem5, this.barButtonItem6, this.barCheckItem3, this.barEditItem3, this.barStaticItem1, this.barButtonItem7 });
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 0x1c;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new RibbonPage[] { this.ribbonPage1 });
            this.ribbonControl1.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemTextEdit4, this.repositoryItemTextEdit5 });
            this.ribbonControl1.SelectedPage = this.ribbonPage1;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(0x365, 0x92);
            this.ribbonControl1.StatusBar = this.ribbonStatusBar1;
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl1.ToolbarLocation = RibbonQuickAccessToolbarLocation.Hidden;
            this.barEditItem1.Caption = "Link:";
            this.barEditItem1.Edit = this.repositoryItemTextEdit1;
            this.barEditItem1.Id = 2;
            this.barEditItem1.Name = "barEditItem1";
            this.barEditItem1.Width = 0x13c;
            this.barEditItem1.EditValueChanged += new EventHandler(this.barEditItem1_EditValueChanged);
            this.barButtonItem1.Caption = "Link hozzáadása";
            this.barButtonItem1.Glyph = (Image) resources.GetObject("barButtonItem1.Glyph");
            this.barButtonItem1.Id = 3;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new ItemClickEventHandler(this.barButtonItem1_ItemClick);
            this.barButtonItem2.Caption = "Másolás vágólapról";
            this.barButtonItem2.Glyph = (Image) resources.GetObject("barButtonItem2.Glyph");
            this.barButtonItem2.Id = 4;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new ItemClickEventHandler(this.barButtonItem2_ItemClick);
            this.barButtonItem3.Caption = "Törlés";
            this.barButtonItem3.Glyph = (Image) resources.GetObject("barButtonItem3.Glyph");
            this.barButtonItem3.Id = 13;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new ItemClickEventHandler(this.barButtonItem3_ItemClick);
            this.barEditItem2.Caption = "Megj.:";
            this.barEditItem2.Edit = this.repositoryItemTextEdit4;
            this.barEditItem2.Id = 0x10;
            this.barEditItem2.Name = "barEditItem2";
            this.barEditItem2.Width = 0x13c;
            this.barEditItem2.EditValueChanged += new EventHandler(this.barEditItem2_EditValueChanged);
            this.repositoryItemTextEdit4.AutoHeight = false;
            this.repositoryItemTextEdit4.Name = "repositoryItemTextEdit4";
            this.barCheckItem1.Caption = "Letöltés indítása hozzáadás után";
            this.barCheckItem1.Id = 0x11;
            this.barCheckItem1.Name = "barCheckItem1";
            this.barCheckItem1.CheckedChanged += new ItemClickEventHandler(this.barCheckItem1_CheckedChanged);
            this.barButtonItem4.Alignment = BarItemLinkAlignment.Right;
            this.barButtonItem4.Caption = "Hozzáad";
            this.barButtonItem4.Id = 20;
            this.barButtonItem4.Name = "barButtonItem4";
            this.barButtonItem4.ItemClick += new ItemClickEventHandler(this.barButtonItem4_ItemClick);
            this.barButtonItem5.Alignment = BarItemLinkAlignment.Right;
            this.barButtonItem5.Caption = "Mégsem";
            this.barButtonItem5.Id = 0x15;
            this.barButtonItem5.Name = "barButtonItem5";
            this.barButtonItem5.ItemClick += new ItemClickEventHandler(this.barButtonItem5_ItemClick);
            this.barButtonItem6.Caption = "Megjegyzés törlése";
            this.barButtonItem6.Id = 0x16;
            this.barButtonItem6.Name = "barButtonItem6";
            this.barButtonItem6.ItemClick += new ItemClickEventHandler(this.barButtonItem6_ItemClick);
            this.barCheckItem3.Caption = "Automatikus könyvtárnév";
            this.barCheckItem3.Id = 0x17;
            this.barCheckItem3.Name = "barCheckItem3";
            this.barCheckItem3.CheckedChanged += new ItemClickEventHandler(this.barCheckItem3_CheckedChanged);
            this.barEditItem3.Caption = "Manuális könyvtárnév: ";
            this.barEditItem3.Edit = this.repositoryItemTextEdit5;
            this.barEditItem3.Id = 0x18;
            this.barEditItem3.Name = "barEditItem3";
            this.barEditItem3.Width = 250;
            this.repositoryItemTextEdit5.AutoHeight = false;
            this.repositoryItemTextEdit5.Name = "repositoryItemTextEdit5";
            this.barStaticItem1.Caption = "Ha nincs beírva semmi, a DataGet az alapértelmezett könyvtárba tölt le.";
            this.barStaticItem1.Id = 0x1a;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = StringAlignment.Near;
            this.ribbonPage1.Groups.AddRange(new RibbonPageGroup[] { this.ribbonPageGroup2, this.Kategória, this.ribbonPageGroup1 });
            this.ribbonPage1.KeyTip = "";
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Linkek Hozzáadása";
            this.ribbonPageGroup2.ItemLinks.Add(this.barEditItem1);
            this.ribbonPageGroup2.ItemLinks.Add(this.barEditItem2);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem6);
            this.ribbonPageGroup2.KeyTip = "";
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.ShowCaptionButton = false;
            this.ribbonPageGroup2.Text = "Link / Megjegyzés";
            this.Kategória.ItemLinks.Add(this.barEditItem3);
            this.Kategória.ItemLinks.Add(this.barCheckItem3);
            this.Kategória.ItemLinks.Add(this.barStaticItem1);
            this.Kategória.KeyTip = "";
            this.Kategória.Name = "Kategória";
            this.Kategória.ShowCaptionButton = false;
            this.Kategória.Text = "Kategória";
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem1);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem2);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem3);
            this.ribbonPageGroup1.KeyTip = "";
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.ShowCaptionButton = false;
            this.ribbonPageGroup1.Text = "Mûveletek";
            this.ribbonStatusBar1.ItemLinks.Add(this.barCheckItem1);
            this.ribbonStatusBar1.ItemLinks.Add(this.barButtonItem7);
            this.ribbonStatusBar1.ItemLinks.Add(this.barButtonItem4);
            this.ribbonStatusBar1.ItemLinks.Add(this.barButtonItem5);
            this.ribbonStatusBar1.Location = new System.Drawing.Point(0, 0x23d);
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbonControl1;
            this.ribbonStatusBar1.Size = new System.Drawing.Size(0x365, 0x17);
            this.imageListBoxControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.imageListBoxControl1.HighlightedItemStyle = HighlightStyle.Skinned;
            this.imageListBoxControl1.HorizontalScrollbar = true;
            this.imageListBoxControl1.HotTrackSelectMode = HotTrackSelectMode.SelectItemOnHotTrackEx;
            this.imageListBoxControl1.ImageList = this.imageList1;
            this.imageListBoxControl1.ItemHeight = 40;
            this.imageListBoxControl1.Location = new System.Drawing.Point(0, 0x8f);
            this.imageListBoxControl1.LookAndFeel.SkinName = "iMaginary";
            this.imageListBoxControl1.Name = "imageListBoxControl1";
            this.imageListBoxControl1.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.imageListBoxControl1.Size = new System.Drawing.Size(0x365, 428);
            this.imageListBoxControl1.TabIndex = 3;
            this.imageListBoxControl1.SelectedIndexChanged += new EventHandler(this.imageListBoxControl1_SelectedIndexChanged);
            this.imageListBoxControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.imageListBoxControl1_KeyDown);
            this.imageList1.ImageStream = (ImageListStreamer) resources.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "ICO-Warning.ico-32x32.png");
            this.imageList1.Images.SetKeyName(1, "AeroVista-ICO-Sistema-Sistema_Default.ico-32x32.png");
            this.imageList1.Images.SetKeyName(2, "120px-Vista-folder_documents.png");
            this.toolTipController1.ImageIndex = 0;
            this.toolTipController1.ImageList = this.imageList1;
            this.toolTipController1.Rounded = true;
            this.toolTipController1.ToolTipType = ToolTipType.SuperTip;
            this.barButtonItem7.Caption = "Letöltés helye...";
            this.barButtonItem7.Id = 0x1b;
            this.barButtonItem7.Name = "barButtonItem7";
            this.barButtonItem7.ItemClick += new ItemClickEventHandler(this.barButtonItem7_ItemClick);
            base.AllowFormGlass = DevExpress.Utils.DefaultBoolean.True;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x365, 0x254);
            base.Controls.Add(this.ribbonStatusBar1);
            base.Controls.Add(this.imageListBoxControl1);
            base.Controls.Add(this.ribbonControl1);
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.MinimumSize = new System.Drawing.Size(510, 500);
            base.Name = "AddLinks";
            base.Ribbon = this.ribbonControl1;
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            base.StatusBar = this.ribbonStatusBar1;
            this.toolTipController1.SetSuperTip(this, null);
            this.Text = "DataGet - Linkek hozzáadása";
            base.ResizeEnd += new EventHandler(this.AddLinks_ResizeEnd);
            ((ISupportInitialize) this.repositoryItemTextEdit1).EndInit();
            ((ISupportInitialize) this.repositoryItemTextEdit3).EndInit();
            ((ISupportInitialize) this.repositoryItemTextEdit2).EndInit();
            ((ISupportInitialize) this.repositoryItemTextEdit4).EndInit();
            ((ISupportInitialize) this.repositoryItemTextEdit5).EndInit();
            ((ISupportInitialize) this.imageListBoxControl1).EndInit();
            base.ResumeLayout(false);
        }
    }
}
