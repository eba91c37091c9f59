/*
 * Static helpers for export code. They map a ContentAlignment to a vertical or horizontal keyword,
 * or to ExcelML alignment values, and they map a VisualStyles HorizontalAlign to ExcelML. They
 * also flatten an element's fill into a single color. GetBackColor climbs from an element to an
 * ancestor with a drawn, mostly opaque fill. It then reduces that element's gradient through the
 * gradient ColorMixer, which uses the plain averaging ColorMixer for two colors. ColorToHex
 * formats a color as #RRGGBB for markup.
 */
using System;
using System.Drawing;
using System.Globalization;
using Telerik.WinControls.UI.Export.ExcelML;


namespace Telerik.WinControls.UI.Export
{
    internal static class Utils
    {
        /// <summary>
        /// Gives "top", "middle" or "bottom". Any value outside the nine named members, such as a
        /// combined flag value, yields an empty string.
        /// </summary>
        internal static string GetVerticalAlignment(ContentAlignment alignment)
        {
            string alignmentValue = string.Empty;
            switch (alignment)
            {
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    alignmentValue = "middle";
                    break;
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    alignmentValue = "top";
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    alignmentValue = "bottom";
                    break;
            }
            return alignmentValue;
        }

        /// <summary>
        /// Gives "left", "center" or "right", and an empty string for any value outside the nine
        /// named members.
        /// </summary>
        internal static string GetHorizontalAligment(ContentAlignment alignment)
        {
            string alignmentValue = string.Empty;
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    alignmentValue = "left";
                    break;
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    alignmentValue = "center";
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    alignmentValue = "right";
                    break;
            }
            return alignmentValue;
        }

        /// <summary>
        /// Center, Left and Right map to their ExcelML counterparts; every other value falls back
        /// to Automatic.
        /// </summary>
        internal static Telerik.WinControls.UI.Export.ExcelML.HorizontalAlignmentType
            ConvertHorizontalAlign(System.Windows.Forms.VisualStyles.HorizontalAlign horizontalAlign)
        {
            Telerik.WinControls.UI.Export.ExcelML.HorizontalAlignmentType alignment =
                Telerik.WinControls.UI.Export.ExcelML.HorizontalAlignmentType.Automatic;
            switch (horizontalAlign)
            {
                case System.Windows.Forms.VisualStyles.HorizontalAlign.Center:
                    alignment = Telerik.WinControls.UI.Export.ExcelML.HorizontalAlignmentType.Center;
                    break;
                case System.Windows.Forms.VisualStyles.HorizontalAlign.Left:
                    alignment = Telerik.WinControls.UI.Export.ExcelML.HorizontalAlignmentType.Left;
                    break;
                case System.Windows.Forms.VisualStyles.HorizontalAlign.Right:
                    alignment = Telerik.WinControls.UI.Export.ExcelML.HorizontalAlignmentType.Right;
                    break;
                default:
                    alignment = Telerik.WinControls.UI.Export.ExcelML.HorizontalAlignmentType.Automatic;
                    break;
            }
            return alignment;
        }

        /// <summary>
        /// Uses the same column grouping as GetHorizontalAligment but returns the ExcelML type.
        /// Unnamed values keep Automatic.
        /// </summary>
        internal static Telerik.WinControls.UI.Export.ExcelML.HorizontalAlignmentType
            ConvertContentAligmentH(ContentAlignment alignment)
        {
            Telerik.WinControls.UI.Export.ExcelML.HorizontalAlignmentType value =
                Telerik.WinControls.UI.Export.ExcelML.HorizontalAlignmentType.Automatic;
            if (alignment == ContentAlignment.BottomCenter || alignment == ContentAlignment.MiddleCenter ||
                alignment == ContentAlignment.TopCenter)
            {
                value = HorizontalAlignmentType.Center;
            }
            else if (alignment == ContentAlignment.BottomLeft || alignment == ContentAlignment.MiddleLeft ||
                     alignment == ContentAlignment.TopLeft)
            {
                value = HorizontalAlignmentType.Left;
            }
            else if (alignment == ContentAlignment.BottomRight || alignment == ContentAlignment.MiddleRight ||
                     alignment == ContentAlignment.TopRight)
            {
                value = HorizontalAlignmentType.Right;
            }
            return value;
        }

        /// <summary>
        /// The Bottom, Middle and Top rows map to Bottom, Center and Top; unnamed values keep
        /// Automatic.
        /// </summary>
        internal static Telerik.WinControls.UI.Export.ExcelML.VerticalAlignmentType
            ConvertContentAligmentV(ContentAlignment alignment)
        {
            Telerik.WinControls.UI.Export.ExcelML.VerticalAlignmentType value =
                Telerik.WinControls.UI.Export.ExcelML.VerticalAlignmentType.Automatic;
            if (alignment == ContentAlignment.BottomCenter || alignment == ContentAlignment.BottomLeft ||
                alignment == ContentAlignment.BottomRight)
            {
                value = VerticalAlignmentType.Bottom;
            }
            else if (alignment == ContentAlignment.MiddleCenter || alignment == ContentAlignment.MiddleLeft ||
                     alignment == ContentAlignment.MiddleRight)
            {
                value = VerticalAlignmentType.Center;
            }
            else if (alignment == ContentAlignment.TopCenter || alignment == ContentAlignment.TopLeft ||
                     alignment == ContentAlignment.TopRight)
            {
                value = VerticalAlignmentType.Top;
            }
            return value;
        }

        /// <summary>
        /// Averages each RGB channel with integer division and returns an opaque color, ignoring
        /// input alpha. For example, (255,0,0) and (0,0,255) give (127,0,127). An empty array
        /// divides by zero and throws DivideByZeroException.
        /// </summary>
        internal static Color ColorMixer(params Color[] colors)
        {
            int red = 0;
            int green = 0;
            int blue = 0;
            for (int i = 0; i < colors.Length; i++)
            {
                red += colors[i].R;
                green += colors[i].G;
                blue += colors[i].B;
            }
            red = red / colors.Length;
            green = green / colors.Length;
            blue = blue / colors.Length;
            Color result = Color.FromArgb(red, green, blue);
            return result;
        }

        /// <summary>
        /// Reduces a gradient to one flat color. Solid, or a single color, returns colors[0]; two
        /// colors are averaged equally; three or four colors are weighted by the gradient
        /// percentages. numberOfColors outside 1 to 4 throws ArgumentException, and colors must
        /// hold at least numberOfColors entries.
        /// </summary>
        internal static Color ColorMixer(GradientStyles gradientSyle, int numberOfColors, float gradientPercent,
            float gradientPercent2, params Color[] colors)
        {
            if (numberOfColors < 1 || numberOfColors > 4)
            {
                throw new ArgumentException("Invalid number of colors. Should be between 1 and 4");
            }
            Color gradientFixedBackColor;
            if (gradientSyle == GradientStyles.Solid || numberOfColors == 1)
            {
                gradientFixedBackColor = colors[0];
            }
            else if (numberOfColors == 2)
            {
                gradientFixedBackColor = ColorMixer(colors[0], colors[1]);
            }
            else
            {
                if (numberOfColors == 3)
                {
                    // The weights are p/2, 1/2 and (1-p)/2, which sum to 1. With p = 0.5 they are
                    // 0.25, 0.5 and 0.25, so (200,0,0), (0,0,0) and (0,0,200) give (50,0,50).
                    float red = 0, green = 0, blue = 0;

                    red += colors[0].R*gradientPercent/2;
                    green += colors[0].G*gradientPercent/2;
                    blue += colors[0].B*gradientPercent/2;

                    // The byte channel divided by the int 2 is integer division, so an odd value
                    // such as 255 contributes 127.
                    red += colors[1].R/2;
                    green += colors[1].G/2;
                    blue += colors[1].B/2;

                    red += colors[2].R*((1.0f - gradientPercent)/2);
                    green += colors[2].G*((1.0f - gradientPercent)/2);
                    blue += colors[2].B*((1.0f - gradientPercent)/2);

                    // The (int) casts truncate toward zero.
                    Color resultColor3 = Color.FromArgb((int) red, (int) green, (int) blue);
                    gradientFixedBackColor = resultColor3;
                }
                else //numberOfColors == 4
                {
                    // The weights are p1/2, p1/2 + (p2-p1)/2, (p2-p1)/2 + (1-p2)/2 and (1-p2)/2,
                    // which sum to 1. With p1 = 0.2 and p2 = 0.6 they are 0.1, 0.3, 0.4 and 0.2.
                    float red = 0, green = 0, blue = 0;
                    red += colors[0].R*gradientPercent/2;
                    green += colors[0].G*gradientPercent/2;
                    blue += colors[0].B*gradientPercent/2;

                    red += colors[1].R*(gradientPercent/2 + (gradientPercent2 - gradientPercent)/2);
                    green += colors[1].G*(gradientPercent/2 + (gradientPercent2 - gradientPercent)/2);
                    blue += colors[1].B*(gradientPercent/2 + (gradientPercent2 - gradientPercent)/2);

                    red += colors[2].R*((gradientPercent2 - gradientPercent)/2 + (1.0f - gradientPercent2)/2);
                    green += colors[2].G*((gradientPercent2 - gradientPercent)/2 + (1.0f - gradientPercent2)/2);
                    blue += colors[2].B*((gradientPercent2 - gradientPercent)/2 + (1.0f - gradientPercent2)/2);

                    red += colors[3].R*((1.0f - gradientPercent2)/2);
                    green += colors[3].G*((1.0f - gradientPercent2)/2);
                    blue += colors[3].B*((1.0f - gradientPercent2)/2);

                    Color resultColor4 = Color.FromArgb((int) red, (int) green, (int) blue);
                    gradientFixedBackColor = resultColor4;
                }
            }
            return gradientFixedBackColor;
        }

        internal static Color GetBackColor(LightVisualElement element)
        {
            RadElement e = element;
            // The loop condition tests the starting element, which never changes. So the walk
            // either runs to the root or stops at the first LightVisualElement ancestor whose
            // alpha is above 200 and whose DrawFill is set. A starting alpha of exactly 200 counts
            // as opaque enough, but an ancestor needs more than 200.
            while ((element.BackColor.A < 200 || !element.DrawFill) && e != null && e.Parent != null)
            {
                e = e.Parent;
                if (e is LightVisualElement)
                {
                    if (((LightVisualElement) e).BackColor.A > 200)
                    {
                        if (((LightVisualElement) e).DrawFill)
                            break;
                    }
                }
            }
            // If the walk ended on an element that is not a LightVisualElement, the starting
            // element's colors are used. Otherwise the element where it stopped is used, even a
            // root that did not qualify.
            LightVisualElement parent = e as LightVisualElement ?? element;
            // All four back colors are passed; the mixer reads only the first NumberOfColors of
            // them.
            Color resultColor = ColorMixer(parent.GradientStyle, parent.NumberOfColors, parent.GradientPercentage,
                parent.GradientPercentage2, parent.BackColor, parent.BackColor2, parent.BackColor3, parent.BackColor4);
            return resultColor;
        }

        /// <summary>
        /// Converts a System.Drawing.Color value to hex html format. Eg. #405500
        /// </summary>
        /// <param name="color">Source value</param>
        /// <returns>Hex html format value</returns>
        internal static string ColorToHex(Color color)
        {
            // ToArgb packs the color as AARRGGBB, and X8 pads it to eight hex digits. Keeping the
            // last six digits drops alpha, so Color.FromArgb(128, 64, 85, 0) gives "#405500".
            string hexadecimalString = String.Format(CultureInfo.InvariantCulture, "0x{0:X8}", color.ToArgb());
            // The color code is of the form 0XFFRRGGBB.            
            // We want to produce '#RRGGBB' instead
            hexadecimalString = "#" + hexadecimalString.Substring(hexadecimalString.Length - 6, 6);
            return hexadecimalString;
        }
    }
}
