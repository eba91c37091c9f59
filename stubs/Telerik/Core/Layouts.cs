// Stand-in for the Telerik UI for WinForms library (not served by any registry): layout panels that place their children.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.Layouts
{
    public partial class LayoutPanel : RadElement
    {
    }

    public partial class StackLayoutPanel : LayoutPanel
    {
        public Orientation Orientation { get; set; }

        protected override SizeF MeasureOverride(SizeF availableSize)
        {
            SizeF result = SizeF.Empty;
            foreach (RadElement child in this.Children)
            {
                child.Measure(availableSize);
                if (this.Orientation == Orientation.Horizontal)
                {
                    result.Width += child.DesiredSize.Width;
                    result.Height = Math.Max(result.Height, child.DesiredSize.Height);
                }
                else
                {
                    result.Height += child.DesiredSize.Height;
                    result.Width = Math.Max(result.Width, child.DesiredSize.Width);
                }
            }
            return result;
        }

        protected override SizeF ArrangeOverride(SizeF finalSize)
        {
            float offset = 0f;
            foreach (RadElement child in this.Children)
            {
                if (this.Orientation == Orientation.Horizontal)
                {
                    child.Arrange(new RectangleF(offset, 0f, child.DesiredSize.Width, finalSize.Height));
                    offset += child.DesiredSize.Width;
                }
                else
                {
                    child.Arrange(new RectangleF(0f, offset, finalSize.Width, child.DesiredSize.Height));
                    offset += child.DesiredSize.Height;
                }
            }
            return finalSize;
        }
    }

    public partial class ImageAndTextLayoutPanel : LayoutPanel
    {
        public static RadProperty IsTextPrimitiveProperty = RadProperty.Register("IsTextPrimitive", typeof(bool), typeof(ImageAndTextLayoutPanel),
            new RadElementPropertyMetadata(false, ElementPropertyOptions.None));
        public static RadProperty IsImagePrimitiveProperty = RadProperty.Register("IsImagePrimitive", typeof(bool), typeof(ImageAndTextLayoutPanel),
            new RadElementPropertyMetadata(false, ElementPropertyOptions.None));

        public TextImageRelation TextImageRelation { get; set; }

        private RadElement FindChild(RadProperty role)
        {
            foreach (RadElement child in this.Children)
            {
                if ((bool)child.GetValue(role))
                {
                    return child;
                }
            }
            return null;
        }

        protected override SizeF ArrangeOverride(SizeF finalSize)
        {
            RadElement image = this.FindChild(IsImagePrimitiveProperty);
            RadElement text = this.FindChild(IsTextPrimitiveProperty);
            float imageWidth = image != null ? image.DesiredSize.Width : 0f;
            bool imageFirst = this.TextImageRelation != TextImageRelation.TextBeforeImage;
            if (image != null)
            {
                image.Arrange(new RectangleF(imageFirst ? 0f : finalSize.Width - imageWidth, 0f, imageWidth, finalSize.Height));
            }
            if (text != null)
            {
                text.Arrange(new RectangleF(imageFirst ? imageWidth : 0f, 0f, finalSize.Width - imageWidth, finalSize.Height));
            }
            return finalSize;
        }

        protected override SizeF MeasureOverride(SizeF availableSize)
        {
            SizeF result = SizeF.Empty;
            foreach (RadElement child in this.Children)
            {
                child.Measure(availableSize);
                result.Width += child.DesiredSize.Width;
                result.Height = Math.Max(result.Height, child.DesiredSize.Height);
            }
            return result;
        }
    }
}
