// Stand-in for the Telerik UI for WinForms library (not served by any registry): the primitives that paint one part of an element.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Paint;

namespace Telerik.WinControls.Primitives
{
    public partial class BasePrimitive : VisualElement
    {
        protected override void PaintElement(IGraphics graphics, float angle, SizeF scale)
        {
            this.PaintPrimitive(graphics, angle, scale);
        }

        public virtual void PaintPrimitive(IGraphics graphics, float angle, SizeF scale)
        {
        }
    }

    public partial class FillPrimitive : BasePrimitive
    {
        public Color BackColor2 { get; set; }
        public GradientStyles GradientStyle { get; set; }
        public float GradientAngle { get; set; }
        public int NumberOfColors { get; set; }

        public override void PaintPrimitive(IGraphics graphics, float angle, SizeF scale)
        {
            Rectangle rect = new Rectangle(Point.Empty, this.Size);
            if (this.GradientStyle == GradientStyles.Solid || this.NumberOfColors < 2)
            {
                graphics.FillRectangle(rect, this.BackColor);
            }
            else
            {
                graphics.FillGradientRectangle(rect, new Color[] { this.BackColor, this.BackColor2 }, null, this.GradientStyle, this.GradientAngle, 0.5f, 0.5f);
            }
        }
    }

    public partial class BorderPrimitive : BasePrimitive
    {
        public BorderPrimitive()
        {
            this.Width = 1f;
        }

        public float Width { get; set; }

        public override void PaintPrimitive(IGraphics graphics, float angle, SizeF scale)
        {
            if (this.Width > 0f)
            {
                graphics.DrawRectangle(new Rectangle(0, 0, this.Size.Width - 1, this.Size.Height - 1), this.ForeColor, System.Drawing.Drawing2D.PenAlignment.Inset, this.Width);
            }
        }
    }

    public partial class TextPrimitive : BasePrimitive
    {
        public static RadProperty TextProperty = RadProperty.Register("Text", typeof(string), typeof(TextPrimitive),
            new RadElementPropertyMetadata(string.Empty, ElementPropertyOptions.AffectsLayout | ElementPropertyOptions.AffectsDisplay));

        public string Text
        {
            get { return (string)this.GetValue(TextProperty); }
            set { this.SetValue(TextProperty, value); }
        }

        public ContentAlignment TextAlignment { get; set; }

        protected override SizeF MeasureOverride(SizeF availableSize)
        {
            return string.IsNullOrEmpty(this.Text) ? SizeF.Empty : (SizeF)TextRenderer.MeasureText(this.Text, this.Font);
        }

        public override void PaintPrimitive(IGraphics graphics, float angle, SizeF scale)
        {
            if (!string.IsNullOrEmpty(this.Text))
            {
                graphics.DrawString(this.Text, new Rectangle(Point.Empty, this.Size), this.Font, this.ForeColor, this.TextAlignment);
            }
        }
    }

    public partial class ImagePrimitive : BasePrimitive
    {
        public Image Image { get; set; }

        protected override SizeF MeasureOverride(SizeF availableSize)
        {
            return this.Image == null ? SizeF.Empty : (SizeF)this.Image.Size;
        }

        public override void PaintPrimitive(IGraphics graphics, float angle, SizeF scale)
        {
            if (this.Image != null)
            {
                graphics.DrawImage(Point.Empty, this.Image, this.Enabled);
            }
        }
    }

    public partial class ImageTypeConverter : ImageConverter
    {
    }
}
