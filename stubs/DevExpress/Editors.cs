// Stand-in for the DevExpress editors, utilities and look-and-feel classes, written for this project on
// System.Windows.Forms. Skins are drawing only: their names are kept and nothing else changes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }

    public enum VertAlignment { Default, Top, Center, Bottom }

    public enum ToolTipLocation { Default, RightBottom, RightTop, LeftBottom, LeftTop }

    public enum ToolTipType { Default, Standard, SuperTip }

    /// <summary>
    /// Shows a hint window with an image, a title and a text until it is clicked or five seconds pass.
    /// </summary>
    public class ToolTipController : Component
    {
        private Form hint;

        public ToolTipController()
        {
        }

        public ToolTipController(IContainer container)
        {
            container.Add(this);
        }

        public ImageList ImageList { get; set; }

        public int ImageIndex { get; set; }

        public bool Rounded { get; set; }

        public ToolTipType ToolTipType { get; set; }

        /// <summary>
        /// Empty in this stub, so the control gets no super tip, unlike DevExpress, where the tip
        /// shows when the mouse hovers over the control.
        /// </summary>
        public void SetSuperTip(Control control, object superTip)
        {
        }

        /// <summary>
        /// The location argument, Rounded and ToolTipType are ignored here: the hint's top-left
        /// corner is put at screenPoint and moved inside the screen's working area. In DevExpress,
        /// location places the hint on that side of the point.
        /// </summary>
        public void ShowHint(string text, string title, ToolTipLocation location, Point screenPoint)
        {
            if (this.hint != null)
            {
                this.hint.Close();
            }
            Form form = new Form();
            form.FormBorderStyle = FormBorderStyle.None;
            form.ShowInTaskbar = false;
            form.TopMost = true;
            form.StartPosition = FormStartPosition.Manual;
            form.BackColor = SystemColors.Info;
            int left = 6;
            if (this.ImageList != null && this.ImageIndex >= 0 && this.ImageIndex < this.ImageList.Images.Count)
            {
                PictureBox picture = new PictureBox();
                picture.Image = this.ImageList.Images[this.ImageIndex];
                picture.Bounds = new Rectangle(6, 6, this.ImageList.ImageSize.Width, this.ImageList.ImageSize.Height);
                form.Controls.Add(picture);
                left = picture.Right + 6;
            }
            Label titleLabel = new Label();
            titleLabel.Text = title;
            titleLabel.Font = new Font(form.Font, FontStyle.Bold);
            titleLabel.AutoSize = true;
            titleLabel.Location = new Point(left, 6);
            Label textLabel = new Label();
            textLabel.Text = text;
            textLabel.AutoSize = true;
            textLabel.MaximumSize = new Size(400, 0);
            textLabel.Location = new Point(left, 12 + titleLabel.PreferredHeight);
            form.Controls.Add(titleLabel);
            form.Controls.Add(textLabel);
            form.ClientSize = new Size(Math.Max(titleLabel.PreferredWidth, textLabel.PreferredSize.Width) + left + 6, textLabel.Top + textLabel.PreferredSize.Height + 6);
            Rectangle screen = Screen.FromPoint(screenPoint).WorkingArea;
            form.Location = new Point(Math.Max(screen.Left, Math.Min(screenPoint.X, screen.Right - form.Width)), Math.Max(screen.Top, Math.Min(screenPoint.Y, screen.Bottom - form.Height)));
            Timer timer = new Timer();
            timer.Interval = 5000;
            EventHandler close = delegate { timer.Dispose(); form.Close(); };
            timer.Tick += close;
            foreach (Control control in form.Controls)
            {
                control.Click += close;
            }
            form.Click += close;
            timer.Start();
            form.Show();
            this.hint = form;
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public string SkinName { get; set; }

        public string ActiveSkinName
        {
            get { return this.SkinName; }
        }

        /// <summary>
        /// Only records the name, and DefaultLookAndFeel only holds one of these; in DevExpress,
        /// setting a skin repaints the controls that use that look and feel.
        /// </summary>
        public void SetSkinStyle(string skinName)
        {
            this.SkinName = skinName;
        }
    }

    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel()
        {
            this.LookAndFeel = new UserLookAndFeel();
        }

        public DefaultLookAndFeel(IContainer container) : this()
        {
            container.Add(this);
        }

        public UserLookAndFeel LookAndFeel { get; private set; }
    }
}

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        /// <summary>
        /// Empty in this stub; in DevExpress it turns on skinned form borders and title bars.
        /// </summary>
        public static void EnableFormSkins()
        {
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum HighlightStyle { Default, Standard, Skinned }

    public enum HotTrackSelectMode { SelectItemOnHotTrack, SelectItemOnHotTrackEx, SelectItemOnClick }

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description)
        {
            this.Value = value;
            this.Description = description;
        }

        public object Value { get; set; }

        public string Description { get; set; }
    }

    public class RadioGroupItemCollection : List<RadioGroupItem>
    {
        private readonly RadioGroup owner;

        internal RadioGroupItemCollection(RadioGroup owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Only this method adds radio buttons to the panel; the inherited Add, Remove or Clear
        /// change the list but leave the buttons as they are, while DevExpress's collection keeps
        /// the shown items in step with the list.
        /// </summary>
        public new void AddRange(IEnumerable<RadioGroupItem> items)
        {
            foreach (RadioGroupItem item in items)
            {
                RadioButton button = new RadioButton();
                button.Text = item.Description;
                button.AutoSize = true;
                button.Location = new Point(6, 3 + this.Count * 18);
                this.owner.Controls.Add(button);
                this.Add(item);
            }
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }

        public bool AutoHeight { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
    }

    public class RepositoryItemTrackBar : RepositoryItem
    {
        public int Minimum { get; set; }

        public int Maximum { get; set; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private readonly CheckEdit owner;

        internal RepositoryItemCheckEdit(CheckEdit owner)
        {
            this.owner = owner;
        }

        public string Caption
        {
            get { return this.owner.Text; }
            set { this.owner.Text = value; }
        }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        internal RepositoryItemRadioGroup(RadioGroup owner)
        {
            this.Items = new RadioGroupItemCollection(owner);
        }

        public RadioGroupItemCollection Items { get; private set; }
    }
}

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
    }

    public class SimpleButton : Button
    {
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            this.AutoSize = true;
            this.Properties = new RepositoryItemCheckEdit(this);
        }

        public RepositoryItemCheckEdit Properties { get; private set; }
    }

    /// <summary>
    /// A framed panel of radio buttons, one per item of Properties.Items; SelectedIndex is -1 while none is set.
    /// </summary>
    public class RadioGroup : Panel
    {
        public RadioGroup()
        {
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Properties = new RepositoryItemRadioGroup(this);
        }

        public RepositoryItemRadioGroup Properties { get; private set; }

        public int SelectedIndex
        {
            get
            {
                for (int i = 0; i < this.Controls.Count; i++)
                {
                    if (((RadioButton)this.Controls[i]).Checked)
                    {
                        return i;
                    }
                }
                return -1;
            }
            set
            {
                for (int i = 0; i < this.Controls.Count; i++)
                {
                    ((RadioButton)this.Controls[i]).Checked = i == value;
                }
            }
        }
    }

    public class SplitContainerControl : SplitContainer, ISupportInitialize
    {
        public int SplitterPosition
        {
            get { return this.SplitterDistance; }
            set { this.SplitterDistance = value; }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class ImageListBoxItem
    {
        public ImageListBoxItem(object value, int imageIndex)
        {
            this.Value = value;
            this.ImageIndex = imageIndex;
        }

        public object Value { get; set; }

        public int ImageIndex { get; set; }

        public override string ToString()
        {
            return Convert.ToString(this.Value);
        }
    }

    public class ImageListBoxItemCollection
    {
        private readonly ListBox.ObjectCollection items;

        internal ImageListBoxItemCollection(ListBox.ObjectCollection items)
        {
            this.items = items;
        }

        public int Count
        {
            get { return this.items.Count; }
        }

        public ImageListBoxItem this[int index]
        {
            get { return (ImageListBoxItem)this.items[index]; }
        }

        public int Add(object value, int imageIndex)
        {
            return this.items.Add(new ImageListBoxItem(value, imageIndex));
        }

        public void RemoveAt(int index)
        {
            this.items.RemoveAt(index);
        }
    }

    /// <summary>
    /// A multi-select list that draws each item's image from ImageList beside its value's text.
    /// </summary>
    public class ImageListBoxControl : ListBox, ISupportInitialize
    {
        public ImageListBoxControl()
        {
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.IntegralHeight = false;
            this.Items = new ImageListBoxItemCollection(base.Items);
            this.LookAndFeel = new UserLookAndFeel();
        }

        public new ImageListBoxItemCollection Items { get; private set; }

        public int ItemCount
        {
            get { return base.Items.Count; }
        }

        public ImageList ImageList { get; set; }

        public HighlightStyle HighlightedItemStyle { get; set; }

        /// <summary>
        /// HighlightedItemStyle and HotTrackSelectMode are only stored: items are never highlighted
        /// or selected as the mouse moves over them, unlike DevExpress with SelectItemOnHotTrack.
        /// </summary>
        public HotTrackSelectMode HotTrackSelectMode { get; set; }

        public UserLookAndFeel LookAndFeel { get; private set; }

        public void SetItemValue(object value, int index)
        {
            this.Items[index].Value = value;
            this.Invalidate();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < base.Items.Count)
            {
                ImageListBoxItem item = this.Items[e.Index];
                int left = e.Bounds.Left + 2;
                if (this.ImageList != null && item.ImageIndex >= 0 && item.ImageIndex < this.ImageList.Images.Count)
                {
                    this.ImageList.Draw(e.Graphics, left, e.Bounds.Top + (e.Bounds.Height - this.ImageList.ImageSize.Height) / 2, item.ImageIndex);
                    left += this.ImageList.ImageSize.Width + 4;
                }
                TextRenderer.DrawText(e.Graphics, item.ToString(), e.Font, new Rectangle(left, e.Bounds.Top, e.Bounds.Right - left, e.Bounds.Height), e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
            e.DrawFocusRectangle();
        }
    }
}
