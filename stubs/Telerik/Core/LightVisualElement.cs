// Stand-in for the Telerik UI for WinForms library (not served by any registry): LightVisualElement, an item that paints its own fill, border, image and text.
using System;
using System.Drawing;
using System.Windows.Forms;
using VisualStyleElement = System.Windows.Forms.VisualStyles.VisualStyleElement;
using Telerik.WinControls.TextPrimitiveUtils;
using Telerik.WinControls.Paint;

namespace Telerik.WinControls
{
    public enum GradientStyles
    {
        Solid,
        Linear,
        Radial,
        Glass,
        OfficeGlass,
        OfficeGlassRect,
        Vista,
        Gel
    }

    public enum DisplayStyle
    {
        None,
        Image,
        Text,
        ImageAndText
    }
}

namespace Telerik.WinControls.UI
{
    public partial class LightVisualElement : RadItem
    {
        public static RadProperty BackColor2Property = RadProperty.Register("BackColor2", typeof(Color), typeof(LightVisualElement),
            new RadElementPropertyMetadata(Color.Empty, ElementPropertyOptions.AffectsDisplay));
        public static RadProperty BackColor3Property = RadProperty.Register("BackColor3", typeof(Color), typeof(LightVisualElement),
            new RadElementPropertyMetadata(Color.Empty, ElementPropertyOptions.AffectsDisplay));
        public static RadProperty BackColor4Property = RadProperty.Register("BackColor4", typeof(Color), typeof(LightVisualElement),
            new RadElementPropertyMetadata(Color.Empty, ElementPropertyOptions.AffectsDisplay));
        public static RadProperty NumberOfColorsProperty = RadProperty.Register("NumberOfColors", typeof(int), typeof(LightVisualElement),
            new RadElementPropertyMetadata(2, ElementPropertyOptions.AffectsDisplay));
        public static RadProperty GradientStyleProperty = RadProperty.Register("GradientStyle", typeof(GradientStyles), typeof(LightVisualElement),
            new RadElementPropertyMetadata(GradientStyles.Solid, ElementPropertyOptions.AffectsDisplay));
        public static RadProperty DrawFillProperty = RadProperty.Register("DrawFill", typeof(bool), typeof(LightVisualElement),
            new RadElementPropertyMetadata(false, ElementPropertyOptions.AffectsDisplay));
        public static RadProperty DrawBorderProperty = RadProperty.Register("DrawBorder", typeof(bool), typeof(LightVisualElement),
            new RadElementPropertyMetadata(false, ElementPropertyOptions.AffectsDisplay));
        public static RadProperty BorderColorProperty = RadProperty.Register("BorderColor", typeof(Color), typeof(LightVisualElement),
            new RadElementPropertyMetadata(Color.Black, ElementPropertyOptions.AffectsDisplay));
        public static RadProperty ImageProperty = RadProperty.Register("Image", typeof(Image), typeof(LightVisualElement),
            new RadElementPropertyMetadata(null, ElementPropertyOptions.AffectsDisplay | ElementPropertyOptions.AffectsLayout));
        public static RadProperty TextAlignmentProperty = RadProperty.Register("TextAlignment", typeof(ContentAlignment), typeof(LightVisualElement),
            new RadElementPropertyMetadata(ContentAlignment.MiddleLeft, ElementPropertyOptions.AffectsDisplay));

        public Color BackColor2
        {
            get { return (Color)this.GetValue(BackColor2Property); }
            set { this.SetValue(BackColor2Property, value); }
        }

        public Color BackColor3
        {
            get { return (Color)this.GetValue(BackColor3Property); }
            set { this.SetValue(BackColor3Property, value); }
        }

        public Color BackColor4
        {
            get { return (Color)this.GetValue(BackColor4Property); }
            set { this.SetValue(BackColor4Property, value); }
        }

        public int NumberOfColors
        {
            get { return (int)this.GetValue(NumberOfColorsProperty); }
            set { this.SetValue(NumberOfColorsProperty, value); }
        }

        public GradientStyles GradientStyle
        {
            get { return (GradientStyles)this.GetValue(GradientStyleProperty); }
            set { this.SetValue(GradientStyleProperty, value); }
        }

        public bool DrawFill
        {
            get { return (bool)this.GetValue(DrawFillProperty); }
            set { this.SetValue(DrawFillProperty, value); }
        }

        public bool DrawBorder
        {
            get { return (bool)this.GetValue(DrawBorderProperty); }
            set { this.SetValue(DrawBorderProperty, value); }
        }

        public Color BorderColor
        {
            get { return (Color)this.GetValue(BorderColorProperty); }
            set { this.SetValue(BorderColorProperty, value); }
        }

        public Image Image
        {
            get { return (Image)this.GetValue(ImageProperty); }
            set { this.SetValue(ImageProperty, value); }
        }

        public ContentAlignment TextAlignment
        {
            get { return (ContentAlignment)this.GetValue(TextAlignmentProperty); }
            set { this.SetValue(TextAlignmentProperty, value); }
        }

        public float GradientAngle { get; set; }
        public float GradientPercentage { get; set; }
        public float GradientPercentage2 { get; set; }
        public Padding BorderThickness { get; set; }
        public GradientStyles BorderGradientStyle { get; set; }
        public ContentAlignment ImageAlignment { get; set; }
        public TextImageRelation TextImageRelation { get; set; }
        public bool TextWrap { get; set; }
        public ContentAlignment Alignment { get; set; }
        public bool DisableHTMLRendering { get; set; }
        public bool UseHTMLRendering { get; set; }

        internal ITextBlock textBlock;
        internal ITextPrimitive textPrimitiveImpl = new TextPrimitiveImpl();

        protected bool AllowHTMLRendering()
        {
            return this.UseHTMLRendering && !this.DisableHTMLRendering;
        }

        protected TextParams CreateTextParams()
        {
            TextParams textParams = new TextParams();
            textParams.text = this.Text;
            textParams.font = this.Font;
            textParams.foreColor = this.ForeColor;
            textParams.alignment = this.TextAlignment;
            textParams.paintingRectangle = new RectangleF(PointF.Empty, this.Size);
            textParams.textBlock = this.AllowHTMLRendering() ? this.textBlock : null;
            return textParams;
        }

        protected RectangleF GetPaintRectangle(float left, float angle, SizeF scale)
        {
            return new RectangleF(left, left, this.Size.Width - 2 * left, this.Size.Height - 2 * left);
        }

        protected virtual void InitializeSystemSkinPaint()
        {
        }

        protected virtual void UnitializeSystemSkinPaint()
        {
        }

        public virtual VisualStyleElement GetXPVisualStyle()
        {
            return null;
        }

        public virtual VisualStyleElement GetVistaVisualStyle()
        {
            return null;
        }

        protected virtual void PaintElementSkin(IGraphics graphics)
        {
        }

        protected override void PaintElement(IGraphics graphics, float angle, SizeF scale)
        {
            Rectangle rect = new Rectangle(Point.Empty, this.Size);
            if (this.DrawFill)
            {
                this.PaintFill(graphics, angle, scale, rect);
            }
            if (this.DrawBorder)
            {
                this.PaintBorder(graphics, angle, scale, rect);
            }
            if (this.Image != null)
            {
                graphics.DrawImage(Point.Empty, this.Image, this.Enabled);
            }
            if (!string.IsNullOrEmpty(this.Text))
            {
                graphics.DrawString(this.Text, rect, this.Font, this.ForeColor, this.TextAlignment);
            }
        }

        protected virtual void PaintFill(IGraphics graphics, float angle, SizeF scale, Rectangle rect)
        {
            if (this.GradientStyle == GradientStyles.Solid || this.NumberOfColors < 2)
            {
                graphics.FillRectangle(rect, this.BackColor);
            }
            else
            {
                graphics.FillGradientRectangle(rect, new Color[] { this.BackColor, this.BackColor2 }, new float[] { 0f, 1f }, this.GradientStyle, this.GradientAngle, this.GradientPercentage, this.GradientPercentage2);
            }
        }

        protected virtual void PaintBorder(IGraphics graphics, float angle, SizeF scale, Rectangle rect)
        {
            graphics.DrawRectangle(new Rectangle(rect.X, rect.Y, rect.Width - 1, rect.Height - 1), this.BorderColor);
        }
    }
}
