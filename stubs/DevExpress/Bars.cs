// Stand-in for the DevExpress bar and ribbon controls, written for this project on System.Windows.Forms.
// Each item link shows as ToolStrip controls; skins are not drawn.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never }

    public enum BarItemLinkAlignment { Default, Left, Right }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            this.Item = item;
            this.Link = link;
        }

        public BarItem Item { get; private set; }

        public BarItemLink Link { get; private set; }
    }

    public class BarItemLink
    {
        private bool beginGroup;
        internal readonly ToolStripSeparator Separator = new ToolStripSeparator();
        internal readonly ToolStripItem[] Controls;

        internal BarItemLink(BarItem item)
        {
            this.Item = item;
            this.Controls = item.CreateControls(this);
            this.Update();
        }

        public BarItem Item { get; private set; }

        public bool BeginGroup
        {
            get { return this.beginGroup; }
            set { this.beginGroup = value; this.Update(); }
        }

        internal void Update()
        {
            bool visible = this.Item.Visibility == BarItemVisibility.Always;
            ToolStripItemAlignment alignment = this.Item.Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
            this.Separator.Visible = visible && this.beginGroup;
            this.Separator.Alignment = alignment;
            foreach (ToolStripItem control in this.Controls)
            {
                control.Visible = visible;
                control.Enabled = this.Item.Enabled;
                control.Alignment = alignment;
            }
            this.Item.UpdateControls(this.Controls);
        }

        internal void AddTo(ToolStrip strip)
        {
            // Right-aligned items are laid out from the right edge, so they go in backwards.
            List<ToolStripItem> items = new List<ToolStripItem>(this.Controls);
            items.Insert(0, this.Separator);
            if (this.Item.Alignment == BarItemLinkAlignment.Right)
            {
                items.Reverse();
            }
            strip.Items.AddRange(items.ToArray());
        }
    }

    public class BarItemLinkCollection : List<BarItemLink>
    {
        public BarItemLink Add(BarItem item)
        {
            BarItemLink link = new BarItemLink(item);
            item.Links.Add(link);
            base.Add(link);
            return link;
        }
    }

    public class BarItem : Component
    {
        private string caption;
        private Image glyph;
        private bool enabled = true;
        private BarItemVisibility visibility;
        private BarItemLinkAlignment alignment;

        public BarItem()
        {
            this.Links = new List<BarItemLink>();
        }

        public event ItemClickEventHandler ItemClick;

        public List<BarItemLink> Links { get; private set; }

        public int Id { get; set; }

        public string Name { get; set; }

        public string Caption
        {
            get { return this.caption; }
            set { this.caption = value; this.Refresh(); }
        }

        public Image Glyph
        {
            get { return this.glyph; }
            set { this.glyph = value; this.Refresh(); }
        }

        public bool Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; this.Refresh(); }
        }

        public BarItemVisibility Visibility
        {
            get { return this.visibility; }
            set { this.visibility = value; this.Refresh(); }
        }

        public BarItemLinkAlignment Alignment
        {
            get { return this.alignment; }
            set { this.alignment = value; this.Refresh(); }
        }

        public void PerformClick()
        {
            this.OnClick(this.Links.Count > 0 ? this.Links[0] : null);
        }

        internal virtual void OnClick(BarItemLink link)
        {
            if (this.ItemClick != null)
            {
                this.ItemClick(this, new ItemClickEventArgs(this, link));
            }
        }

        internal void Refresh()
        {
            foreach (BarItemLink link in this.Links)
            {
                link.Update();
            }
        }

        internal virtual ToolStripItem[] CreateControls(BarItemLink link)
        {
            ToolStripButton button = new ToolStripButton();
            button.Click += delegate
            {
                BarEditItem.CommitEdits(button.Owner);
                this.OnClick(link);
            };
            return new ToolStripItem[] { button };
        }

        internal virtual void UpdateControls(ToolStripItem[] controls)
        {
            controls[0].Text = this.caption;
            controls[0].Image = this.glyph;
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    public class BarCheckItem : BarItem
    {
        private bool isChecked;

        public event ItemClickEventHandler CheckedChanged;

        public bool Checked
        {
            get { return this.isChecked; }
            set
            {
                if (this.isChecked != value)
                {
                    this.isChecked = value;
                    this.Refresh();
                    if (this.CheckedChanged != null)
                    {
                        this.CheckedChanged(this, new ItemClickEventArgs(this, null));
                    }
                }
            }
        }

        internal override void OnClick(BarItemLink link)
        {
            this.Checked = !this.Checked;
            base.OnClick(link);
        }

        internal override void UpdateControls(ToolStripItem[] controls)
        {
            base.UpdateControls(controls);
            ((ToolStripButton)controls[0]).Checked = this.isChecked;
        }
    }

    public class BarStaticItem : BarItem
    {
        /// <summary>
        /// Only stored: the label's text alignment is never set from it, while DevExpress aligns
        /// the caption within the item by this value.
        /// </summary>
        public StringAlignment TextAlignment { get; set; }

        internal override ToolStripItem[] CreateControls(BarItemLink link)
        {
            return new ToolStripItem[] { new ToolStripLabel() };
        }
    }

    /// <summary>
    /// A caption and an editor: a text box, or a slider for a RepositoryItemTrackBar. The box's text becomes
    /// EditValue on Enter, on leaving it, or when a button of the same form is clicked.
    /// </summary>
    public class BarEditItem : BarItem
    {
        private object editValue;

        public event EventHandler EditValueChanged;

        public RepositoryItem Edit { get; set; }

        public int Width { get; set; }

        public object EditValue
        {
            get { return this.editValue; }
            set
            {
                if (!object.Equals(this.editValue, value))
                {
                    this.editValue = value;
                    this.Refresh();
                    if (this.EditValueChanged != null)
                    {
                        this.EditValueChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        internal static void CommitEdits(ToolStrip clicked)
        {
            Form form = clicked == null ? null : clicked.FindForm();
            if (form == null)
            {
                return;
            }
            foreach (Control control in form.Controls)
            {
                ToolStrip strip = control as ToolStrip;
                if (strip != null)
                {
                    foreach (ToolStripItem item in strip.Items)
                    {
                        if (item is ToolStripTextBox && item.Tag is BarEditItem)
                        {
                            ((BarEditItem)item.Tag).Commit(item.Text);
                        }
                    }
                }
            }
        }

        private void Commit(string text)
        {
            this.EditValue = text.Length == 0 ? null : text;
        }

        internal override ToolStripItem[] CreateControls(BarItemLink link)
        {
            ToolStripLabel label = new ToolStripLabel();
            RepositoryItemTrackBar range = this.Edit as RepositoryItemTrackBar;
            if (range != null)
            {
                TrackBar slider = new TrackBar();
                slider.Minimum = range.Minimum;
                slider.Maximum = range.Maximum;
                slider.TickStyle = TickStyle.None;
                slider.AutoSize = false;
                slider.Size = new Size(this.Width > 0 ? this.Width : 150, 24);
                slider.ValueChanged += delegate { this.EditValue = slider.Value; };
                return new ToolStripItem[] { label, new ToolStripControlHost(slider) };
            }
            ToolStripTextBox box = new ToolStripTextBox();
            box.Tag = this;
            box.AutoSize = false;
            box.Width = this.Width > 0 ? this.Width : 100;
            box.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Enter)
                {
                    e.SuppressKeyPress = true;
                    this.Commit(box.Text);
                }
            };
            box.Leave += delegate { this.Commit(box.Text); };
            return new ToolStripItem[] { label, box };
        }

        internal override void UpdateControls(ToolStripItem[] controls)
        {
            controls[0].Text = this.Caption;
            ToolStripControlHost host = (ToolStripControlHost)controls[1];
            TrackBar slider = host.Control as TrackBar;
            if (slider != null)
            {
                slider.Value = Math.Max(slider.Minimum, Math.Min(slider.Maximum, Convert.ToInt32(this.editValue)));
            }
            else
            {
                host.Text = Convert.ToString(this.editValue);
            }
        }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }

    public class RibbonQuickAccessToolbar
    {
        public bool ShowCustomizeItem { get; set; }
    }

    public class RibbonPage : Component
    {
        public RibbonPage()
        {
            this.Groups = new List<RibbonPageGroup>();
        }

        public List<RibbonPageGroup> Groups { get; private set; }

        public string Text { get; set; }

        public string KeyTip { get; set; }

        public string Name { get; set; }
    }

    public class RibbonPageGroup : Component
    {
        public RibbonPageGroup()
        {
            this.ItemLinks = new BarItemLinkCollection();
        }

        public BarItemLinkCollection ItemLinks { get; private set; }

        public string Text { get; set; }

        public string KeyTip { get; set; }

        public string Name { get; set; }

        public bool ShowCaptionButton { get; set; }
    }

    /// <summary>
    /// The selected page's groups, one run of controls each, behind the application icon, wrapping into
    /// further rows when they don't fit.
    /// </summary>
    public class RibbonControl : ToolStrip, ISupportInitialize
    {
        private readonly ToolStripLabel applicationLabel = new ToolStripLabel();

        public RibbonControl()
        {
            this.Items = new List<BarItem>();
            this.Pages = new List<RibbonPage>();
            this.RepositoryItems = new List<RepositoryItem>();
            this.Toolbar = new RibbonQuickAccessToolbar();
            this.Dock = DockStyle.Top;
            this.GripStyle = ToolStripGripStyle.Hidden;
            this.LayoutStyle = ToolStripLayoutStyle.Flow;
        }

        public new List<BarItem> Items { get; private set; }

        public List<RibbonPage> Pages { get; private set; }

        public List<RepositoryItem> RepositoryItems { get; private set; }

        public RibbonPage SelectedPage { get; set; }

        public RibbonStatusBar StatusBar { get; set; }

        public RibbonQuickAccessToolbar Toolbar { get; private set; }

        /// <summary>
        /// Only stored in this stub: no quick access toolbar is drawn at all, whatever this value
        /// is, while in DevExpress it sets where that toolbar is placed or hides it.
        /// </summary>
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }

        public Image ApplicationIcon
        {
            get { return this.applicationLabel.Image; }
            set { this.applicationLabel.Image = value; }
        }

        public string ApplicationButtonKeyTip { get; set; }

        public bool AutoSizeItems { get; set; }

        public VertAlignment ButtonGroupsVertAlign { get; set; }

        public int MaxItemId { get; set; }

        public bool ShowToolbarCustomizeItem { get; set; }

        /// <summary>
        /// BeginInit and EndInit are empty in this stub, so nothing is held back between them,
        /// unlike DevExpress, where they bracket the control's initialization.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// The strip is built once, when the control is created, and only from SelectedPage: no
        /// page tabs are shown, and a later change to SelectedPage or to a group's links is not
        /// laid out again. DevExpress shows a tab for each page and switches groups when one is
        /// selected.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.Items.Clear();
            base.Items.Add(this.applicationLabel);
            if (this.SelectedPage != null)
            {
                foreach (RibbonPageGroup group in this.SelectedPage.Groups)
                {
                    base.Items.Add(new ToolStripSeparator());
                    foreach (BarItemLink link in group.ItemLinks)
                    {
                        link.AddTo(this);
                    }
                }
            }
            base.OnCreateControl();
        }
    }

    public class RibbonStatusBar : ToolStrip
    {
        public RibbonStatusBar()
        {
            this.ItemLinks = new BarItemLinkCollection();
            this.Dock = DockStyle.Bottom;
            this.GripStyle = ToolStripGripStyle.Hidden;
        }

        public BarItemLinkCollection ItemLinks { get; private set; }

        public RibbonControl Ribbon { get; set; }

        /// <summary>
        /// Like the ribbon, the bar is filled once, at creation; links added later do not appear
        /// here, unlike DevExpress, which shows them as they are added.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.Items.Clear();
            foreach (BarItemLink link in this.ItemLinks)
            {
                if (link.Item.Alignment != BarItemLinkAlignment.Right)
                {
                    link.AddTo(this);
                }
            }
            for (int i = this.ItemLinks.Count - 1; i >= 0; i--)
            {
                if (this.ItemLinks[i].Item.Alignment == BarItemLinkAlignment.Right)
                {
                    this.ItemLinks[i].AddTo(this);
                }
            }
            base.OnCreateControl();
        }
    }

    public class RibbonForm : XtraForm
    {
        /// <summary>
        /// Ribbon and StatusBar are only stored in this stub, and AllowFormGlass is ignored. The
        /// controls appear only once they are added to Controls, while DevExpress's RibbonForm
        /// draws its ribbon into the form's caption area.
        /// </summary>
        public RibbonControl Ribbon { get; set; }

        public RibbonStatusBar StatusBar { get; set; }

        public DefaultBoolean AllowFormGlass { get; set; }
    }
}
