// Stand-in for the Telerik UI for WinForms library (not served by any registry): button items, menu items and context menus, shown through a WinForms ContextMenuStrip.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Paint;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    public partial class RadButtonItem : RadItem
    {
        public event EventHandler Click;
        public event EventHandler MouseEnter;
        public event EventHandler MouseLeave;

        public Image Image { get; set; }
        public DisplayStyle DisplayStyle { get; set; }
        public ContentAlignment ImageAlignment { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        public TextImageRelation TextImageRelation { get; set; }

        public void PerformClick()
        {
            if (this.Click != null)
            {
                this.Click(this, EventArgs.Empty);
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (this.MouseEnter != null)
            {
                this.MouseEnter(this, e);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (this.MouseLeave != null)
            {
                this.MouseLeave(this, e);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (this.IsMouseOver && e.Button == MouseButtons.Left)
            {
                this.PerformClick();
            }
        }
    }

    public partial class RadButtonElement : RadButtonItem
    {
        private readonly FillPrimitive fill = new FillPrimitive();
        private readonly BorderPrimitive border = new BorderPrimitive();

        public RadButtonElement()
        {
            this.DisplayStyle = DisplayStyle.ImageAndText;
            this.TextAlignment = ContentAlignment.MiddleCenter;
            this.ImageAlignment = ContentAlignment.MiddleCenter;
        }

        public RadButtonElement(string text) : this()
        {
            this.Text = text;
        }

        public FillPrimitive ButtonFillElement { get { return this.fill; } }
        public BorderPrimitive BorderElement { get { return this.border; } }
        public bool NotifyParentOnMouseInput { get; set; }

        protected override SizeF MeasureOverride(SizeF availableSize)
        {
            Size size = string.IsNullOrEmpty(this.Text) || this.DisplayStyle == DisplayStyle.Image ? Size.Empty : TextRenderer.MeasureText(this.Text, this.Font);
            if (this.Image != null && this.DisplayStyle != DisplayStyle.Text)
            {
                size = new Size(size.Width + this.Image.Width, Math.Max(size.Height, this.Image.Height));
            }
            return new SizeF(size.Width + this.Padding.Horizontal, size.Height + this.Padding.Vertical);
        }

        protected override void PaintElement(IGraphics graphics, float angle, SizeF scale)
        {
            Rectangle rect = new Rectangle(Point.Empty, this.Size);
            if (this.fill.Visibility == ElementVisibility.Visible && this.fill.BackColor != Color.Empty)
            {
                graphics.FillRectangle(rect, this.fill.BackColor);
            }
            if (this.border.Visibility == ElementVisibility.Visible)
            {
                graphics.DrawRectangle(new Rectangle(0, 0, rect.Width - 1, rect.Height - 1), this.border.ForeColor);
            }
            if (this.Image != null && this.DisplayStyle != DisplayStyle.Text)
            {
                graphics.DrawImage(rect, this.Image, this.ImageAlignment, this.Enabled);
            }
            if (!string.IsNullOrEmpty(this.Text) && this.DisplayStyle != DisplayStyle.Image)
            {
                graphics.DrawString(this.Text, rect, this.Font, this.ForeColor, this.TextAlignment);
            }
        }
    }

    public partial class RadMenuItemBase : RadButtonItem
    {
        private ToolStripItem stripItem;

        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }

        // One strip item per menu item, made on first show and brought up to date on every show.
        internal ToolStripItem GetStripItem()
        {
            if (this.stripItem == null)
            {
                this.stripItem = this.CreateStripItem();
                this.stripItem.Click += delegate { this.PerformClick(); };
            }
            this.UpdateStripItem(this.stripItem);
            this.stripItem.Enabled = this.Enabled;
            this.stripItem.Available = this.Visibility == ElementVisibility.Visible;
            return this.stripItem;
        }

        protected virtual ToolStripItem CreateStripItem()
        {
            return new ToolStripMenuItem();
        }

        protected virtual void UpdateStripItem(ToolStripItem item)
        {
            item.Text = this.Text;
            item.Image = this.Image;
            item.AccessibleName = this.AccessibleName;
            item.AccessibleDescription = this.AccessibleDescription;
        }
    }

    public partial class RadMenuItem : RadMenuItemBase
    {
        public RadMenuItem()
        {
        }

        public RadMenuItem(string text)
        {
            this.Text = text;
        }

        public RadMenuItem(string text, object tag) : this(text)
        {
            this.Tag = tag;
        }
    }

    public partial class RadMenuSeparatorItem : RadMenuItemBase
    {
        protected override ToolStripItem CreateStripItem()
        {
            return new ToolStripSeparator();
        }
    }

    public partial class RadComboBoxElement : RadItem
    {
        private readonly ComboBox comboBox = new ComboBox();

        public RadComboBoxElement()
        {
            this.comboBox.SelectedIndexChanged += delegate(object sender, EventArgs e)
            {
                if (this.SelectedIndexChanged != null)
                {
                    this.SelectedIndexChanged(this, e);
                }
            };
        }

        public event EventHandler SelectedIndexChanged;

        internal ComboBox ComboBox { get { return this.comboBox; } }

        public object DataSource
        {
            get { return this.comboBox.DataSource; }
            set { this.comboBox.DataSource = value; }
        }

        public string DisplayMember
        {
            get { return this.comboBox.DisplayMember; }
            set { this.comboBox.DisplayMember = value; }
        }

        public string ValueMember
        {
            get { return this.comboBox.ValueMember; }
            set { this.comboBox.ValueMember = value; }
        }

        public object SelectedValue
        {
            get { return this.comboBox.SelectedValue; }
            set { this.comboBox.SelectedValue = value; }
        }

        public RadDropDownStyle DropDownStyle
        {
            get { return this.comboBox.DropDownStyle == ComboBoxStyle.DropDownList ? RadDropDownStyle.DropDownList : RadDropDownStyle.DropDown; }
            set { this.comboBox.DropDownStyle = value == RadDropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }
    }

    public partial class RadMenuComboItem : RadMenuItemBase
    {
        private readonly RadComboBoxElement comboBoxElement = new RadComboBoxElement();

        public RadComboBoxElement ComboBoxElement { get { return this.comboBoxElement; } }

        public BindingContext BindingContext
        {
            get { return this.comboBoxElement.ComboBox.BindingContext; }
            set { this.comboBoxElement.ComboBox.BindingContext = value; }
        }

        // Mono's host disposes the hosted combo box from the finalizer thread, so the host is kept out of finalization.
        protected override ToolStripItem CreateStripItem()
        {
            ToolStripControlHost host = new ToolStripControlHost(this.comboBoxElement.ComboBox);
            GC.SuppressFinalize(host);
            return host;
        }

        protected override void UpdateStripItem(ToolStripItem item)
        {
        }
    }

    public partial class RadDropDownMenu
    {
        private readonly RadItemCollection items = new RadItemCollection();
        private ContextMenuStrip strip;

        public RadItemCollection Items { get { return this.items; } }

        public void Show(Control control, Point location)
        {
            if (this.strip == null)
            {
                this.strip = new ContextMenuStrip();
            }
            this.strip.Items.Clear();
            foreach (RadItem item in this.items)
            {
                RadMenuItemBase menuItem = item as RadMenuItemBase;
                if (menuItem != null)
                {
                    this.strip.Items.Add(menuItem.GetStripItem());
                }
            }
            this.strip.Show(control, location);
        }
    }

    public partial class RadContextMenu : Component
    {
        private readonly RadDropDownMenu dropDown = new RadDropDownMenu();

        public RadContextMenu()
        {
        }

        public RadContextMenu(IContainer container) : this()
        {
            container.Add(this);
        }

        public RadItemCollection Items { get { return this.dropDown.Items; } }
        public RadDropDownMenu DropDown { get { return this.dropDown; } }
    }
}
