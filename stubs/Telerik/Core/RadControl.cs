// Stand-in for the Telerik UI for WinForms library (not served by any registry): RadControl, a WinForms control that hosts an element tree.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Paint;

namespace Telerik.WinControls
{
    public partial class RadControl : Control, ISupportInitialize
    {
        private RadElement mouseOverElement;
        private RadElement mouseDownElement;

        public RadControl()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            this.RootElement = new RootRadElement();
            this.ElementTree = new ComponentThemableElementTree(this, this.RootElement);
            this.RootElement.ElementTree = this.ElementTree;
            this.CreateChildItems(this.RootElement);
            this.RootElement.Load();
        }

        public RootRadElement RootElement { get; private set; }
        public ComponentThemableElementTree ElementTree { get; private set; }
        public string ThemeName { get; set; }

        protected virtual void CreateChildItems(RadElement parent)
        {
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }

        public void LoadElementTree()
        {
            this.RootElement.Arrange(new RectangleF(PointF.Empty, this.ClientSize));
            this.RootElement.UpdateLayout();
            this.Invalidate();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            this.LoadElementTree();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            this.RootElement.Paint(new RadGdiGraphics(e.Graphics));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.mouseDownElement = this.RootElement.HitTest(e.Location);
            if (this.mouseDownElement != null)
            {
                this.mouseDownElement.CallMouseDown(e);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (this.mouseDownElement != null)
            {
                this.mouseDownElement.CallMouseUp(e);
                this.mouseDownElement = null;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            RadElement element = this.RootElement.HitTest(e.Location);
            if (element != this.mouseOverElement)
            {
                if (this.mouseOverElement != null)
                {
                    this.mouseOverElement.CallMouseLeave(EventArgs.Empty);
                }
                this.mouseOverElement = element;
                if (element != null)
                {
                    element.CallMouseEnter(EventArgs.Empty);
                }
            }
            if (element != null)
            {
                element.CallMouseMove(e);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (this.mouseOverElement != null)
            {
                this.mouseOverElement.CallMouseLeave(e);
                this.mouseOverElement = null;
            }
        }

        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            if (this.mouseOverElement != null)
            {
                this.mouseOverElement.CallMouseHover(e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.RootElement.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
