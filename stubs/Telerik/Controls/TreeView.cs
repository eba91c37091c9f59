// Stand-in for the Telerik UI for WinForms library (not served by any registry): RadTreeView, a node model of its own shown through a hosted WinForms TreeView.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public partial class RadTreeNode
    {
        private readonly TreeNode view = new TreeNode();
        private readonly RadTreeNodeCollection nodes;
        private string text = string.Empty;
        private object tag;
        private Image image;
        private int imageIndex = -1;

        public RadTreeNode()
        {
            this.view.Tag = this;
            this.nodes = new RadTreeNodeCollection(this, null);
        }

        public RadTreeNode(string text) : this()
        {
            this.Text = text;
        }

        internal TreeNode View { get { return this.view; } }
        internal RadTreeView OwnerTree { get; set; }

        public RadTreeNode Parent { get; internal set; }
        public RadTreeNodeCollection Nodes { get { return this.nodes; } }

        public RadTreeView TreeView
        {
            get { return this.Parent != null ? this.Parent.TreeView : this.OwnerTree; }
        }

        public string Text
        {
            get { return this.text; }
            set
            {
                this.text = value ?? string.Empty;
                this.Refresh();
            }
        }

        public object Tag
        {
            get { return this.tag; }
            set
            {
                this.tag = value;
                this.Refresh();
            }
        }

        public Image Image
        {
            get { return this.image; }
            set
            {
                this.image = value;
                this.Refresh();
            }
        }

        public int ImageIndex
        {
            get { return this.imageIndex; }
            set
            {
                this.imageIndex = value;
                this.Refresh();
            }
        }

        public string Name
        {
            get { return this.view.Name; }
            set { this.view.Name = value; }
        }

        public Color ForeColor
        {
            get { return this.view.ForeColor; }
            set { this.view.ForeColor = value; }
        }

        public string ToolTipText
        {
            get { return this.view.ToolTipText; }
            set { this.view.ToolTipText = value; }
        }

        public int Index
        {
            get
            {
                RadTreeNodeCollection owner = this.Parent != null ? this.Parent.Nodes : (this.OwnerTree != null ? this.OwnerTree.Nodes : null);
                return owner != null ? owner.IndexOf(this) : -1;
            }
        }

        public int Level
        {
            get { return this.Parent == null ? 0 : this.Parent.Level + 1; }
        }

        public RadTreeNode RootNode
        {
            get
            {
                RadTreeNode node = this;
                while (node.Parent != null)
                {
                    node = node.Parent;
                }
                return node;
            }
        }

        public bool Selected
        {
            get { return this.TreeView != null && this.TreeView.SelectedNode == this; }
            set
            {
                if (this.TreeView != null && value)
                {
                    this.TreeView.SelectedNode = this;
                }
                else if (this.Selected)
                {
                    this.TreeView.SelectedNode = null;
                }
            }
        }

        public void Expand()
        {
            this.Expanded = true;
            this.view.Expand();
        }

        public void EnsureVisible()
        {
            this.view.EnsureVisible();
        }

        // Brings the shown text and image up to date; the tree's NodeFormatting handlers may change the text.
        internal void Refresh()
        {
            RadTreeView tree = this.TreeView;
            this.view.Text = tree != null ? tree.FormatNodeText(this) : this.text;
            if (tree != null && this.image != null)
            {
                this.view.ImageKey = this.view.SelectedImageKey = tree.GetImageKey(this.image);
            }
            else if (this.imageIndex >= 0)
            {
                this.view.ImageIndex = this.view.SelectedImageIndex = this.imageIndex;
            }
        }

        internal void RefreshAll()
        {
            this.Refresh();
            foreach (RadTreeNode child in this.nodes)
            {
                child.RefreshAll();
            }
        }
    }

    public partial class RadTreeNodeCollection : Collection<RadTreeNode>
    {
        private readonly RadTreeNode ownerNode;
        private readonly RadTreeView ownerTree;

        internal RadTreeNodeCollection(RadTreeNode ownerNode, RadTreeView ownerTree)
        {
            this.ownerNode = ownerNode;
            this.ownerTree = ownerTree;
        }

        private TreeNodeCollection ViewNodes
        {
            get { return this.ownerNode != null ? this.ownerNode.View.Nodes : this.ownerTree.HostedTree.Nodes; }
        }

        // A node that already sits in a collection leaves it first, as a node has one place in a tree.
        protected override void InsertItem(int index, RadTreeNode item)
        {
            if (item.Parent != null)
            {
                item.Parent.Nodes.Remove(item);
            }
            else if (item.OwnerTree != null)
            {
                item.OwnerTree.Nodes.Remove(item);
            }
            base.InsertItem(index, item);
            item.Parent = this.ownerNode;
            item.OwnerTree = this.ownerTree;
            this.ViewNodes.Insert(index, item.View);
            if (item.TreeView != null)
            {
                item.RefreshAll();
            }
        }

        protected override void RemoveItem(int index)
        {
            RadTreeNode item = this[index];
            base.RemoveItem(index);
            this.ViewNodes.Remove(item.View);
            item.Parent = null;
            item.OwnerTree = null;
        }

        protected override void SetItem(int index, RadTreeNode item)
        {
            this.RemoveItem(index);
            this.InsertItem(index, item);
        }

        protected override void ClearItems()
        {
            foreach (RadTreeNode item in this)
            {
                item.Parent = null;
                item.OwnerTree = null;
            }
            base.ClearItems();
            this.ViewNodes.Clear();
        }
    }

    public partial class SelectedTreeNodeCollection : Collection<RadTreeNode>
    {
        private readonly RadTreeView owner;

        internal SelectedTreeNodeCollection(RadTreeView owner)
        {
            this.owner = owner;
        }

        internal void Reset(RadTreeNode node)
        {
            this.Items.Clear();
            if (node != null)
            {
                this.Items.Add(node);
            }
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            this.owner.HostedTree.SelectedNode = null;
        }
    }

    public partial class RadTreeViewEventArgs : EventArgs
    {
        public RadTreeViewEventArgs(RadTreeNode node)
        {
            this.Node = node;
        }

        public RadTreeNode Node { get; private set; }
    }

    public partial class RadTreeViewCancelEventArgs : CancelEventArgs
    {
        public RadTreeViewCancelEventArgs(RadTreeNode node, RadTreeView treeView)
        {
            this.Node = node;
            this.TreeView = treeView;
        }

        public RadTreeNode Node { get; private set; }
        public RadTreeView TreeView { get; private set; }
    }

    public partial class RadTreeViewMouseEventArgs : EventArgs
    {
        public RadTreeViewMouseEventArgs(RadTreeNode node, RadTreeView treeView)
        {
            this.Node = node;
            this.TreeView = treeView;
        }

        public RadTreeNode Node { get; private set; }
        public RadTreeView TreeView { get; private set; }
    }

    public partial class TreeNodeContentElement : LightVisualElement
    {
    }

    public partial class TreeNodeElement : LightVisualElement
    {
        private readonly TreeNodeContentElement contentElement = new TreeNodeContentElement();

        public TreeNodeContentElement ContentElement { get { return this.contentElement; } }
    }

    public partial class TreeNodeFormattingEventArgs : EventArgs
    {
        public TreeNodeFormattingEventArgs(RadTreeNode node)
        {
            this.Node = node;
            this.NodeElement = new TreeNodeElement();
            this.NodeElement.ContentElement.Text = node.Text;
        }

        public RadTreeNode Node { get; private set; }
        public TreeNodeElement NodeElement { get; private set; }
    }

    public partial class TreeViewContextMenuOpeningEventArgs : CancelEventArgs
    {
        public TreeViewContextMenuOpeningEventArgs(RadTreeNode node, RadDropDownMenu menu)
        {
            this.Node = node;
            this.Menu = menu;
        }

        public RadTreeNode Node { get; private set; }
        public RadDropDownMenu Menu { get; set; }
    }

    public partial class RadTreeView : Control
    {
        private readonly TreeView hostedTree = new TreeView();

        public delegate void RadTreeViewEventHandler(object sender, RadTreeViewEventArgs e);
        public delegate void RadTreeViewCancelEventHandler(object sender, RadTreeViewCancelEventArgs e);

        public RadTreeView()
        {
            this.Nodes = new RadTreeNodeCollection(null, this);
            this.SelectedNodes = new SelectedTreeNodeCollection(this);
            this.hostedTree.Dock = DockStyle.Fill;
            this.hostedTree.HideSelection = false;
            this.hostedTree.ShowNodeToolTips = true;
            this.hostedTree.BeforeSelect += this.OnHostedBeforeSelect;
            this.hostedTree.AfterSelect += this.OnHostedAfterSelect;
            this.hostedTree.MouseDown += this.OnHostedMouseDown;
            this.hostedTree.MouseUp += this.OnHostedMouseUp;
            this.hostedTree.MouseMove += delegate(object sender, MouseEventArgs e) { this.OnMouseMove(e); };
            this.hostedTree.DragEnter += delegate(object sender, DragEventArgs e) { this.OnDragEnter(e); };
            this.hostedTree.DragOver += delegate(object sender, DragEventArgs e) { this.OnDragOver(e); };
            this.hostedTree.DragDrop += delegate(object sender, DragEventArgs e) { this.OnDragDrop(e); };
            this.hostedTree.DragLeave += delegate(object sender, EventArgs e) { this.OnDragLeave(e); };
            this.Controls.Add(this.hostedTree);
        }

        public event RadTreeViewCancelEventHandler SelectedNodeChanging;
        public event RadTreeViewEventHandler SelectedNodeChanged;
        public event EventHandler<TreeNodeFormattingEventArgs> NodeFormatting;
        public event EventHandler<TreeViewContextMenuOpeningEventArgs> ContextMenuOpening;
        // Raised when a mouse button goes down on a node, while the button is still held.
        public event EventHandler<RadTreeViewMouseEventArgs> NodeMousePress;

        internal TreeView HostedTree { get { return this.hostedTree; } }

        public RadTreeNodeCollection Nodes { get; private set; }
        public SelectedTreeNodeCollection SelectedNodes { get; private set; }
        public RadContextMenu RadContextMenu { get; set; }

        public RadTreeNode SelectedNode
        {
            get { return this.hostedTree.SelectedNode == null ? null : (RadTreeNode)this.hostedTree.SelectedNode.Tag; }
            set { this.hostedTree.SelectedNode = value == null ? null : value.View; }
        }

        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set
            {
                base.AllowDrop = value;
                this.hostedTree.AllowDrop = value;
            }
        }

        public void ExpandAll()
        {
            this.hostedTree.ExpandAll();
        }

        public RadTreeNode[] FindNodes(string text)
        {
            List<RadTreeNode> found = new List<RadTreeNode>();
            this.CollectNodes(this.Nodes, text, found);
            return found.ToArray();
        }

        private void CollectNodes(RadTreeNodeCollection nodes, string text, List<RadTreeNode> found)
        {
            foreach (RadTreeNode node in nodes)
            {
                if (node.Text == text)
                {
                    found.Add(node);
                }
                this.CollectNodes(node.Nodes, text, found);
            }
        }

        internal string FormatNodeText(RadTreeNode node)
        {
            if (this.NodeFormatting == null)
            {
                return node.Text;
            }
            TreeNodeFormattingEventArgs args = new TreeNodeFormattingEventArgs(node);
            this.NodeFormatting(this, args);
            return args.NodeElement.ContentElement.Text;
        }

        internal string GetImageKey(Image image)
        {
            if (this.hostedTree.ImageList == null)
            {
                this.hostedTree.ImageList = new ImageList();
            }
            string key = RuntimeHelpers.GetHashCode(image).ToString();
            if (!this.hostedTree.ImageList.Images.ContainsKey(key))
            {
                this.hostedTree.ImageList.Images.Add(key, image);
            }
            return key;
        }

        private RadTreeNode NodeAt(Point location)
        {
            TreeNode hit = this.hostedTree.GetNodeAt(location);
            return hit == null ? null : (RadTreeNode)hit.Tag;
        }

        private void OnHostedBeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (this.SelectedNodeChanging != null)
            {
                RadTreeViewCancelEventArgs args = new RadTreeViewCancelEventArgs(e.Node == null ? null : (RadTreeNode)e.Node.Tag, this);
                this.SelectedNodeChanging(this, args);
                e.Cancel = args.Cancel;
            }
        }

        private void OnHostedAfterSelect(object sender, TreeViewEventArgs e)
        {
            RadTreeNode node = e.Node == null ? null : (RadTreeNode)e.Node.Tag;
            this.SelectedNodes.Reset(node);
            if (this.SelectedNodeChanged != null)
            {
                this.SelectedNodeChanged(this, new RadTreeViewEventArgs(node));
            }
        }

        private void OnHostedMouseDown(object sender, MouseEventArgs e)
        {
            RadTreeNode node = this.NodeAt(e.Location);
            if (node != null)
            {
                // A press selects the node at once, so a drag started while the button is held carries it.
                if (e.Button == MouseButtons.Left)
                {
                    this.SelectedNode = node;
                }
                this.OnNodeMouseDown(node, e);
                if (this.NodeMousePress != null)
                {
                    this.NodeMousePress(this, new RadTreeViewMouseEventArgs(node, this));
                }
            }
            this.OnMouseDown(e);
        }

        private void OnHostedMouseUp(object sender, MouseEventArgs e)
        {
            this.OnMouseUp(e);
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            TreeViewContextMenuOpeningEventArgs args = new TreeViewContextMenuOpeningEventArgs(this.NodeAt(e.Location), this.RadContextMenu == null ? null : this.RadContextMenu.DropDown);
            if (this.ContextMenuOpening != null)
            {
                this.ContextMenuOpening(this, args);
            }
            if (!args.Cancel && args.Menu != null)
            {
                args.Menu.Show(this.hostedTree, e.Location);
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.hostedTree.Focus();
        }
    }
}
