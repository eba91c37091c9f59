using System;
using Telerik.WinControls.Primitives;
using System.Drawing;
using Telerik.WinControls.Paint;
using System.Drawing.Drawing2D;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Represents the primitive which is used to draw links between hierarchy child/parent views.
    /// </summary>
    public class GridTreeLinkPrimitive : BasePrimitive
    {
        /// <summary>
        /// Defaults to VerticalLine. AffectsDisplay means changing the type repaints the link
        /// without a new layout pass.
        /// </summary>
        public static RadProperty TypeProperty = RadProperty.Register(
            "Type", typeof(LinkType), typeof(GridTreeLinkPrimitive),
            new RadElementPropertyMetadata(
            LinkType.VerticalLine, ElementPropertyOptions.AffectsDisplay));

        /// <summary>
        /// Defaults to a dotted line. All three shapes draw with this style and the element's
        /// ForeColor.
        /// </summary>
        public static RadProperty LineStyleProperty = RadProperty.Register(
            "LineStyle", typeof(DashStyle), typeof(GridTreeLinkPrimitive),
            new RadElementPropertyMetadata(
                DashStyle.Dot,
                ElementPropertyOptions.AffectsDisplay));

        /// <summary>
        /// Enumerates the available link types.
        /// </summary>
        public enum LinkType
        {
            VerticalLine,
            RightAngleShape,
            TShape
        }

        /// <summary>
        /// Initializes the instance primitive.
        /// </summary>
        protected override void InitializeFields()
        {
            base.InitializeFields();

            // The link ignores mouse input. It stretches only vertically, so it spans the full row
            // height while keeping its own width, and that width sets where the centre line falls.
            this.BypassLayoutPolicies = true;
            this.ShouldHandleMouseInput = false;
            this.StretchHorizontally = false;
            this.StretchVertically = true;
        }

        /// <summary>
        /// Gets or sets the Link Type.
        /// </summary>
        public LinkType Type
        {
            get
            {
                return (LinkType)this.GetValue(TypeProperty);
            }
            set
            {
                this.SetValue(TypeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the Dash style for drawing the link.
        /// </summary>
        public DashStyle LineStyle
        {
            get
            {
                return (DashStyle)this.GetValue(LineStyleProperty);
            }
            set
            {
                this.SetValue(LineStyleProperty, value);
            }
        }

        /// <summary>
        /// Draws the link with the specified graphics.
        /// </summary>
        public override void PaintPrimitive(IGraphics graphics, float angle, SizeF scale)
        {
            // A Type value outside the three listed members matches no case and draws nothing.
            switch (this.Type)
            {
                case LinkType.VerticalLine:
                    this.PaintVerticalLine(graphics);
                    break;
                case LinkType.RightAngleShape:
                    this.PaintRightAngleShape(graphics);
                    break;
                case LinkType.TShape:
                    this.PaintTShape(graphics);
                    break;
            }
        }

        /// <summary>
        /// Draws vertical line.
        /// </summary>
        private void PaintVerticalLine(IGraphics graphics)
        {
            // Integer division rounds odd widths down. For a width of 9, the line sits at x = 4.
            int midx = this.Size.Width / 2;
            int starty = 0;
            graphics.DrawLine(this.ForeColor, this.LineStyle, midx, starty, midx, this.Size.Height);
        }

        /// <summary>
        /// Draws vertical line down to half height, turning to the right there.
        /// </summary>
        private void PaintRightAngleShape(IGraphics graphics)
        {
            int midx = this.Size.Width / 2;
            // For a 20 x 30 link, the vertical part runs from (10,0) to (10,15) and the horizontal
            // part from (10,15) to (20,15).
            int midy = this.Size.Height / 2;
            graphics.DrawLine(this.ForeColor, this.LineStyle, midx, 0, midx, midy);
            graphics.DrawLine(this.ForeColor, this.LineStyle, midx, midy,
                this.Size.Width, midy);
        }

        /// <summary>
        /// Draws vertical line with a line pointing to the right at half height.
        /// One pixel shifted to the right to overlap the right edge of the cell that invokes it.
        /// </summary>
        private void PaintTShape(IGraphics graphics)
        {
            int midx = this.Size.Width / 2;
            int midy = this.Size.Height / 2;

            graphics.DrawLine(this.ForeColor, this.LineStyle, midx, 0, midx, this.Size.Height);
            // The branch starts at midx + 1, so it does not redraw the pixel it shares with the
            // vertical line. For width 20, it runs from x = 11 to 20.
            graphics.DrawLine(this.ForeColor, this.LineStyle, midx + 1, midy, this.Size.Width, midy);
        }
    }

}
