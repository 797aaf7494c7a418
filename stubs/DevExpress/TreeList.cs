// Stand-in for the DevExpress tree list and navigation bar, written for this project on System.Windows.Forms.
// A TreeList is a details ListView whose node values live in the node objects, so reading them from a
// download thread is safe; changes of value, image and order show at once.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn : Component
    {
        internal readonly ColumnHeader Header = new ColumnHeader();

        public string FieldName { get; set; }

        public string Name { get; set; }

        public string Caption
        {
            get { return this.Header.Text; }
            set { this.Header.Text = value; }
        }

        public int Width
        {
            get { return this.Header.Width; }
            set { this.Header.Width = value; }
        }
    }

    public class TreeListColumnCollection : List<TreeListColumn>
    {
        private readonly ListView.ColumnHeaderCollection headers;

        internal TreeListColumnCollection(ListView.ColumnHeaderCollection headers)
        {
            this.headers = headers;
        }

        public TreeListColumn this[string fieldName]
        {
            get { return this.Find(column => column.FieldName == fieldName); }
        }

        public new void AddRange(IEnumerable<TreeListColumn> columns)
        {
            foreach (TreeListColumn column in columns)
            {
                this.Add(column);
                this.headers.Add(column.Header);
            }
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        private readonly object[] values;
        private readonly TreeList treeList;
        internal readonly ListViewItem ListItem = new ListViewItem();

        internal TreeListNode(TreeList treeList, object[] values, int imageIndex)
        {
            this.treeList = treeList;
            this.values = values;
            this.ListItem.Tag = this;
            this.ListItem.ImageIndex = imageIndex;
            this.ListItem.Text = Convert.ToString(values[0]);
            for (int i = 1; i < values.Length; i++)
            {
                this.ListItem.SubItems.Add(Convert.ToString(values[i]));
            }
        }

        public int ImageIndex
        {
            get { return this.ListItem.ImageIndex; }
            set { this.ListItem.ImageIndex = value; }
        }

        /// <summary>
        /// SelectImageIndex is only stored in this stub and never drawn. DevExpress shows that
        /// image in a node while the node is focused.
        /// </summary>
        public int SelectImageIndex { get; set; }

        public object this[object column]
        {
            get { return this.GetValue(column); }
            set { this.SetValue(column, value); }
        }

        /// <summary>
        /// In this stub, only a TreeListColumn finds a value, and a field name or a column index
        /// gives null. DevExpress also accepts a field name or a column's absolute index here.
        /// SetValue ignores those two forms in the same way.
        /// </summary>
        public object GetValue(object column)
        {
            int index = this.treeList.Columns.IndexOf(column as TreeListColumn);
            return index < 0 ? null : this.values[index];
        }

        public void SetValue(object column, object value)
        {
            int index = this.treeList.Columns.IndexOf(column as TreeListColumn);
            if (index >= 0)
            {
                this.values[index] = value;
                this.ListItem.SubItems[index].Text = Convert.ToString(value);
            }
        }
    }

    public class TreeListNodes
    {
        internal readonly List<TreeListNode> List = new List<TreeListNode>();
        private readonly TreeList treeList;

        internal TreeListNodes(TreeList treeList)
        {
            this.treeList = treeList;
        }

        public int Count
        {
            get { return this.List.Count; }
        }

        public TreeListNode this[int index]
        {
            get { return this.List[index]; }
        }

        public int IndexOf(TreeListNode node)
        {
            return this.List.IndexOf(node);
        }

        public void RemoveAt(int index)
        {
            this.treeList.RemoveNode(this.List[index]);
        }

        public void Remove(TreeListNode node)
        {
            this.treeList.RemoveNode(node);
        }
    }

    public class TreeListMultiSelection
    {
        private readonly List<TreeListNode> nodes;

        internal TreeListMultiSelection(List<TreeListNode> nodes)
        {
            this.nodes = nodes;
        }

        public int Count
        {
            get { return this.nodes.Count; }
        }

        public TreeListNode this[int index]
        {
            get { return this.nodes[index]; }
        }
    }
}

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// A multi-column, multi-select list. Selection keeps the order in which the nodes were selected.
    /// </summary>
    public class TreeList : ListView, ISupportInitialize
    {
        private readonly List<TreeListNode> selected = new List<TreeListNode>();
        private bool moving;

        public TreeList()
        {
            this.View = View.Details;
            this.FullRowSelect = true;
            this.MultiSelect = true;
            this.HideSelection = false;
            this.Columns = new TreeListColumnCollection(base.Columns);
            this.Nodes = new TreeListNodes(this);
            this.Selection = new TreeListMultiSelection(this.selected);
        }

        public new TreeListColumnCollection Columns { get; private set; }

        public TreeListNodes Nodes { get; private set; }

        public TreeListMultiSelection Selection { get; private set; }

        public ImageList SelectImageList
        {
            get { return this.SmallImageList; }
            set { this.SmallImageList = value; }
        }

        /// <summary>
        /// In this stub, parentNodeId and stateImageIndex are ignored, so every node becomes a flat
        /// top-level row. DevExpress appends the node under the node with that parent id, or at the
        /// root for -1.
        /// </summary>
        public TreeListNode AppendNode(object nodeData, int parentNodeId, int imageIndex, int selectImageIndex, int stateImageIndex)
        {
            object[] data = (object[])nodeData;
            object[] values = new object[this.Columns.Count];
            Array.Copy(data, values, Math.Min(data.Length, values.Length));
            TreeListNode node = new TreeListNode(this, values, imageIndex);
            node.SelectImageIndex = selectImageIndex;
            lock (this.Nodes.List)
            {
                this.Nodes.List.Add(node);
            }
            this.Items.Add(node.ListItem);
            return node;
        }

        public TreeListNode FindNodeByFieldValue(string fieldName, object value)
        {
            TreeListColumn column = this.Columns[fieldName];
            lock (this.Nodes.List)
            {
                return column == null ? null : this.Nodes.List.Find(node => object.Equals(node.GetValue(column), value));
            }
        }

        public void DeleteSelectedNodes()
        {
            foreach (TreeListNode node in this.selected.ToArray())
            {
                this.RemoveNode(node);
            }
        }

        public void SetNodeIndex(TreeListNode node, int index)
        {
            this.moving = true;
            bool wasSelected = this.selected.Contains(node);
            lock (this.Nodes.List)
            {
                this.Nodes.List.Remove(node);
                this.Nodes.List.Insert(index, node);
            }
            this.Items.Remove(node.ListItem);
            this.Items.Insert(index, node.ListItem);
            node.ListItem.Selected = wasSelected;
            this.moving = false;
        }

        public void BeginUnboundLoad()
        {
            this.BeginUpdate();
        }

        public void EndUnboundLoad()
        {
            this.EndUpdate();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal void RemoveNode(TreeListNode node)
        {
            lock (this.Nodes.List)
            {
                this.Nodes.List.Remove(node);
            }
            this.selected.Remove(node);
            this.Items.Remove(node.ListItem);
        }

        protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs e)
        {
            TreeListNode node = (TreeListNode)e.Item.Tag;
            if (!this.moving && node != null)
            {
                this.selected.Remove(node);
                if (e.IsSelected && this.Nodes.List.Contains(node))
                {
                    this.selected.Add(node);
                }
            }
            base.OnItemSelectionChanged(e);
        }
    }
}

namespace DevExpress.XtraNavBar
{
    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItem item)
        {
            this.Item = item;
        }

        public NavBarItem Item { get; private set; }
    }

    public class NavBarItem : Component
    {
        internal readonly ToolStripButton Button = new ToolStripButton();

        public NavBarItem()
        {
            this.Button.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Button.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Button.Click += delegate
            {
                foreach (ToolStripItem item in this.Button.Owner.Items)
                {
                    ((ToolStripButton)item).Checked = item == this.Button;
                }
                if (this.LinkClicked != null)
                {
                    this.LinkClicked(this, new NavBarLinkEventArgs(this));
                }
            };
        }

        public event NavBarLinkEventHandler LinkClicked;

        public string Name { get; set; }

        public string Caption
        {
            get { return this.Button.Text; }
            set { this.Button.Text = value; }
        }

        public int SmallImageIndex
        {
            get { return this.Button.ImageIndex; }
            set { this.Button.ImageIndex = value; }
        }

        public void PerformClick()
        {
            this.Button.PerformClick();
        }
    }

    /// <summary>
    /// A vertical bar of its items, each a button with its caption and its image from SmallImages.
    /// </summary>
    public class NavBarControl : ToolStrip, ISupportInitialize
    {
        public NavBarControl()
        {
            this.Items = new List<NavBarItem>();
            this.Dock = DockStyle.Fill;
            this.GripStyle = ToolStripGripStyle.Hidden;
            this.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
        }

        public new List<NavBarItem> Items { get; private set; }

        public ImageList SmallImages
        {
            get { return this.ImageList; }
            set { this.ImageList = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnCreateControl()
        {
            base.Items.Clear();
            foreach (NavBarItem item in this.Items)
            {
                base.Items.Add(item.Button);
            }
            base.OnCreateControl();
        }
    }
}
