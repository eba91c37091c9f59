// Stand-in for the Telerik UI for WinForms library (not served by any registry): IGraphics and its System.Drawing implementation.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Telerik.WinControls.Paint
{
    public partial interface IGraphics
    {
        object UnderlayGraphics { get; }
        void TranslateTransform(float dx, float dy);
        void DrawLine(Color color, DashStyle dashStyle, int x1, int y1, int x2, int y2);
        void DrawRectangle(Rectangle rectangle, Color color);
        void DrawRectangle(Rectangle rectangle, Color color, PenAlignment penAlignment, float penWidth);
        void DrawImage(Point location, Image image, bool enabled);
        void DrawImage(Rectangle rectangle, Image image, ContentAlignment alignment, bool enabled);
        void DrawImageUnscaledAndClipped(Image image, Rectangle rectangle);
        void DrawString(string text, Rectangle rectangle, Font font, Color color, ContentAlignment alignment);
        void FillRectangle(Rectangle rectangle, Color color);
        void FillGradientRectangle(Rectangle rectangle, Color[] colors, float[] positions, GradientStyles style, float angle, float percentage, float percentage2);
        void FillGlassRectangle(Rectangle rectangle, Color color1, Color color2, Color color3, Color color4, float percentage, float percentage2);
        void FillOfficeGlassRectangle(Rectangle rectangle, Color color1, Color color2, Color color3, Color color4, float percentage, float percentage2, bool rounded);
        void FillVistaRectangle(Rectangle rectangle, Color color1, Color color2, Color color3, Color color4, float percentage, float percentage2);
        void FillGellRectangle(Rectangle rectangle, Color[] colors, float percentage, float percentage2);
    }

    public partial class RadGdiGraphics : IGraphics
    {
        private readonly Graphics graphics;

        public RadGdiGraphics(Graphics graphics)
        {
            this.graphics = graphics;
        }

        public object UnderlayGraphics
        {
            get { return this.graphics; }
        }

        public void TranslateTransform(float dx, float dy)
        {
            this.graphics.TranslateTransform(dx, dy);
        }

        public void DrawLine(Color color, DashStyle dashStyle, int x1, int y1, int x2, int y2)
        {
            using (Pen pen = new Pen(color))
            {
                pen.DashStyle = dashStyle;
                this.graphics.DrawLine(pen, x1, y1, x2, y2);
            }
        }

        public void DrawRectangle(Rectangle rectangle, Color color)
        {
            using (Pen pen = new Pen(color))
            {
                this.graphics.DrawRectangle(pen, rectangle);
            }
        }

        public void DrawRectangle(Rectangle rectangle, Color color, PenAlignment penAlignment, float penWidth)
        {
            using (Pen pen = new Pen(color, penWidth))
            {
                pen.Alignment = penAlignment;
                this.graphics.DrawRectangle(pen, rectangle);
            }
        }

        public void DrawImage(Point location, Image image, bool enabled)
        {
            this.graphics.DrawImage(image, location);
        }

        public void DrawImage(Rectangle rectangle, Image image, ContentAlignment alignment, bool enabled)
        {
            this.graphics.DrawImage(image, rectangle.X + (rectangle.Width - image.Width) / 2, rectangle.Y + (rectangle.Height - image.Height) / 2, image.Width, image.Height);
        }

        public void DrawImageUnscaledAndClipped(Image image, Rectangle rectangle)
        {
            this.graphics.DrawImageUnscaledAndClipped(image, rectangle);
        }

        public void DrawString(string text, Rectangle rectangle, Font font, Color color, ContentAlignment alignment)
        {
            using (SolidBrush brush = new SolidBrush(color))
            using (StringFormat format = new StringFormat())
            {
                format.LineAlignment = StringAlignment.Center;
                this.graphics.DrawString(text, font, brush, rectangle, format);
            }
        }

        public void FillRectangle(Rectangle rectangle, Color color)
        {
            using (SolidBrush brush = new SolidBrush(color))
            {
                this.graphics.FillRectangle(brush, rectangle);
            }
        }

        public void FillGradientRectangle(Rectangle rectangle, Color[] colors, float[] positions, GradientStyles style, float angle, float percentage, float percentage2)
        {
            if (rectangle.Width <= 0 || rectangle.Height <= 0 || colors.Length < 2)
            {
                this.FillRectangle(rectangle, colors.Length > 0 ? colors[0] : Color.Empty);
                return;
            }
            using (LinearGradientBrush brush = new LinearGradientBrush(rectangle, colors[0], colors[colors.Length - 1], angle))
            {
                this.graphics.FillRectangle(brush, rectangle);
            }
        }

        public void FillGlassRectangle(Rectangle rectangle, Color color1, Color color2, Color color3, Color color4, float percentage, float percentage2)
        {
            this.FillGradientRectangle(rectangle, new Color[] { color1, color4 }, null, GradientStyles.Linear, 90f, percentage, percentage2);
        }

        public void FillOfficeGlassRectangle(Rectangle rectangle, Color color1, Color color2, Color color3, Color color4, float percentage, float percentage2, bool rounded)
        {
            this.FillGradientRectangle(rectangle, new Color[] { color1, color4 }, null, GradientStyles.Linear, 90f, percentage, percentage2);
        }

        public void FillVistaRectangle(Rectangle rectangle, Color color1, Color color2, Color color3, Color color4, float percentage, float percentage2)
        {
            this.FillGradientRectangle(rectangle, new Color[] { color1, color4 }, null, GradientStyles.Linear, 90f, percentage, percentage2);
        }

        public void FillGellRectangle(Rectangle rectangle, Color[] colors, float percentage, float percentage2)
        {
            this.FillGradientRectangle(rectangle, colors, null, GradientStyles.Linear, 90f, percentage, percentage2);
        }
    }
}
