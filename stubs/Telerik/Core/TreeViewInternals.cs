// Stand-in for the Telerik UI for WinForms library (not served by any registry): the tree view internals that TreeNodeUI draws and toggles nodes through.
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Elements;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Paint;

namespace Telerik.WinControls.UI
{
    public enum ToggleMode
    {
        DoubleClick,
        SingleClick
    }

    public partial class DrawTreeViewNodeEventArgs : EventArgs
    {
        public DrawTreeViewNodeEventArgs(RadTreeNode node, IGraphics graphics, Rectangle bounds)
        {
            this.Node = node;
            this.Graphics = graphics;
            this.Bounds = bounds;
            this.DrawDefault = true;
        }

        public RadTreeNode Node { get; private set; }
        public IGraphics Graphics { get; private set; }
        public Rectangle Bounds { get; private set; }
        public bool DrawDefault { get; set; }
    }

    public partial class TreeNodeUIStateManagerFactory : ItemStateManagerFactory
    {
    }

    public partial class TabIEShape : ElementShape
    {
    }

    public partial class RadTreeViewElement : RadItem
    {
        public RadTreeViewElement()
        {
            this.Items = new RadItemOwnerCollection(this);
        }

        public RadItemOwnerCollection Items { get; private set; }
    }

    public partial class LayoutHelper
    {
        public const int OptionElementOffset = 2;
        public const int OptionElementWidth = 13;
        public const int ImageOffset = 2;

        private int textLeft;
        private int textRight;

        public Rectangle GetOptionElementRect(TreeNodeUI nodeUI)
        {
            return new Rectangle(nodeUI.Padding.Left + OptionElementOffset, (nodeUI.Size.Height - OptionElementWidth) / 2, OptionElementWidth, OptionElementWidth);
        }

        public PointF GetOptionElementCenter(TreeNodeUI nodeUI)
        {
            Rectangle rect = this.GetOptionElementRect(nodeUI);
            return new PointF(rect.X + rect.Width / 2f, rect.Y + rect.Height / 2f);
        }

        public Rectangle GetNearImageRect(TreeNodeUI nodeUI, bool drawOptionElement)
        {
            int x = nodeUI.Padding.Left + OptionElementOffset + (drawOptionElement ? OptionElementWidth + OptionElementOffset : 0);
            this.textLeft = x;
            if (nodeUI.Image == null || !nodeUI.ShowImage)
            {
                return Rectangle.Empty;
            }
            Size size = nodeUI.Image.Size;
            this.textLeft = x + size.Width + ImageOffset;
            return new Rectangle(x, (nodeUI.Size.Height - size.Height) / 2, size.Width, size.Height);
        }

        public Rectangle GetFarImageRect(TreeNodeUI nodeUI, bool drawOptionElement)
        {
            this.textRight = nodeUI.Size.Width - nodeUI.Padding.Right - OptionElementOffset;
            if (nodeUI.FarImage == null)
            {
                return Rectangle.Empty;
            }
            Size size = nodeUI.FarImage.Size;
            this.textRight -= size.Width + ImageOffset;
            return new Rectangle(this.textRight + ImageOffset, (nodeUI.Size.Height - size.Height) / 2, size.Width, size.Height);
        }

        public Rectangle GetTextRect(Rectangle nearImageRect, Rectangle farImageRect, int height)
        {
            return new Rectangle(this.textLeft, 0, Math.Max(0, this.textRight - this.textLeft), height);
        }
    }

    public partial class TreeNodeOptionElement
    {
        public void Draw(IGraphics graphics, PointF center, TreeNodeUI nodeUI)
        {
            Graphics g = (Graphics)graphics.UnderlayGraphics;
            Rectangle rect = new Rectangle((int)(center.X - LayoutHelper.OptionElementWidth / 2f), (int)(center.Y - LayoutHelper.OptionElementWidth / 2f), LayoutHelper.OptionElementWidth, LayoutHelper.OptionElementWidth);
            RadTreeNode node = nodeUI.AssociatedTreeNode;
            ButtonState state = node.Checked ? ButtonState.Checked : ButtonState.Normal;
            if (node.ShowRadioButton)
            {
                ControlPaint.DrawRadioButton(g, rect, state);
            }
            else
            {
                ControlPaint.DrawCheckBox(g, rect, state);
            }
        }
    }

    public partial class RadTreeView
    {
        internal bool animationRunning;
        internal RadTreeNode nodeToToggle;
        private RadTreeViewElement treeViewElement;
        private LayoutHelper layoutHelper;

        public event EventHandler<DrawTreeViewNodeEventArgs> DrawNode;
        public event MouseEventHandler NodeMouseDown;
        public event MouseEventHandler NodeMouseUp;
        public event MouseEventHandler NodeMouseMove;
        public event EventHandler NodeMouseEnter;
        public event EventHandler NodeMouseLeave;
        public event EventHandler NodeMouseHover;

        public object ActiveEditor { get; private set; }
        public bool AllowArbitraryItemHeight { get; set; }
        public bool AllowCollapseExpandAnimation { get; set; }
        public bool AllowCollapseExpandAngleTransformAnimation { get; set; }
        public bool AllowSelectedPath { get; set; }
        public bool CheckBoxes { get; set; }
        public bool FullRowSelect { get; set; }
        public bool ShowLines { get; set; }
        public bool UseDefaultSelection { get; set; }
        public int ItemHeight { get; set; } = 20;
        public ToggleMode ToggleMode { get; set; }

        public RadTreeViewElement TreeViewElement
        {
            get { return this.treeViewElement ?? (this.treeViewElement = new RadTreeViewElement()); }
        }

        internal LayoutHelper LayoutHelper
        {
            get { return this.layoutHelper ?? (this.layoutHelper = new LayoutHelper()); }
        }

        public bool EndEdit(bool cancel)
        {
            return this.ActiveEditor == null;
        }

        internal void HandleNodeSelection(RadTreeNode node)
        {
            this.SelectedNode = node;
        }

        internal void UpdateUI(bool updateLayout, bool updateScroll)
        {
            this.Invalidate();
        }

        internal void OnDrawNode(DrawTreeViewNodeEventArgs e)
        {
            if (this.DrawNode != null)
            {
                this.DrawNode(this, e);
            }
        }

        internal void OnNodeMouseDown(RadTreeNode node, MouseEventArgs e)
        {
            if (this.NodeMouseDown != null)
            {
                this.NodeMouseDown(node, e);
            }
        }

        internal void OnNodeMouseUp(RadTreeNode node, MouseEventArgs e)
        {
            if (this.NodeMouseUp != null)
            {
                this.NodeMouseUp(node, e);
            }
        }

        internal void OnNodeMouseMove(RadTreeNode node, MouseEventArgs e)
        {
            if (this.NodeMouseMove != null)
            {
                this.NodeMouseMove(node, e);
            }
        }

        internal void OnNodeMouseEnter(RadTreeNode node)
        {
            if (this.NodeMouseEnter != null)
            {
                this.NodeMouseEnter(node, EventArgs.Empty);
            }
        }

        internal void OnNodeMouseLeave(RadTreeNode node)
        {
            if (this.NodeMouseLeave != null)
            {
                this.NodeMouseLeave(node, EventArgs.Empty);
            }
        }

        internal void OnNodeMouseHover(RadTreeNode node)
        {
            if (this.NodeMouseHover != null)
            {
                this.NodeMouseHover(node, EventArgs.Empty);
            }
        }
    }

    public partial class RadTreeNode
    {
        private readonly TreeNodeOptionElement optionElement = new TreeNodeOptionElement();

        public int AdditionalTextStartPosition { get; set; } = -1;
        public int AdditionalTextEndPosition { get; set; } = -1;
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color BackColor3 { get; set; }
        public Color BackColor4 { get; set; }
        public Color BorderColor { get; set; }
        public Color ForeColor2 { get; set; }
        public float GradientAngle { get; set; } = 90f;
        public float GradientPercentage { get; set; } = 0.5f;
        public float GradientPercentage2 { get; set; } = 0.5f;
        public GradientStyles GradientStyle { get; set; } = GradientStyles.Linear;
        public int NumberOfColors { get; set; } = 4;
        public ContentAlignment TextAlignment { get; set; } = ContentAlignment.MiddleLeft;
        public Font Font { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Expanded { get; set; }
        public bool ImageInFill { get; set; }
        public bool InSelectedPath { get; set; }
        public bool ShowCheckBox { get; set; } = true;
        public bool ShowRadioButton { get; set; }
        public bool ShowFarImage { get; set; }
        public int ItemHeight { get; set; } = 20;
        public Size PreferredTreeNodeUISize { get; set; }
        public Control HostedControl { get; set; }
        public RadItem HostedItem { get; set; }
        public ToggleState CheckState { get; set; }

        public bool Checked
        {
            get { return this.CheckState == ToggleState.On; }
            set { this.CheckState = value ? ToggleState.On : ToggleState.Off; }
        }

        public bool IsRootNode
        {
            get { return this.Parent == null; }
        }

        internal TreeNodeOptionElement OptionElement
        {
            get { return this.optionElement; }
        }

        public void Toggle()
        {
            this.Expanded = !this.Expanded;
            if (this.Expanded)
            {
                this.View.Expand();
            }
            else
            {
                this.View.Collapse();
            }
        }

        public bool Contains(RadTreeNode node)
        {
            for (RadTreeNode n = node == null ? null : node.Parent; n != null; n = n.Parent)
            {
                if (n == this)
                {
                    return true;
                }
            }
            return false;
        }

        internal Image SelectImage(bool near)
        {
            return near ? this.Image : null;
        }
    }
}
