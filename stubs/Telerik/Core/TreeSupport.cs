// Stand-in for the Telerik UI for WinForms library (not served by any registry): animation, text painting, system skin and node layout used by TreeNodeUI.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ContentAlignment = System.Drawing.ContentAlignment;
using Telerik.WinControls.Paint;
using Telerik.WinControls.TextPrimitiveUtils;

namespace Telerik.WinControls.Enumerations
{
    public enum ToggleState
    {
        Off,
        On,
        Indeterminate
    }
}

namespace Telerik.WinControls.TextPrimitiveUtils
{
    public partial class TextParams
    {
        public string text;
        public Font font;
        public Color foreColor;
        public ContentAlignment alignment;
        public RectangleF paintingRectangle;
        public ITextBlock textBlock;
    }

    public partial interface ITextBlock
    {
        SizeF GetTextSize(SizeF proposedSize, bool useCompatibleTextRendering, StringFormat format, TextFormatFlags flags, bool wrapText);
    }

    public partial interface ITextPrimitive
    {
        void PaintPrimitive(IGraphics graphics, TextParams textParams);
        SizeF MeasureOverride(SizeF availableSize, TextParams textParams);
    }

    public partial class TextPrimitiveImpl : ITextPrimitive
    {
        public void PaintPrimitive(IGraphics graphics, TextParams textParams)
        {
            if (!string.IsNullOrEmpty(textParams.text))
            {
                graphics.DrawString(textParams.text, Rectangle.Round(textParams.paintingRectangle), textParams.font, textParams.foreColor, textParams.alignment);
            }
        }

        public SizeF MeasureOverride(SizeF availableSize, TextParams textParams)
        {
            return string.IsNullOrEmpty(textParams.text) ? SizeF.Empty : (SizeF)TextRenderer.MeasureText(textParams.text, textParams.font);
        }
    }
}

namespace Telerik.WinControls.RenderGalleryCS
{
    public partial class TinyHTMLParsers
    {
        private sealed class PlainTextBlock : ITextBlock
        {
            internal string Text;
            internal Font Font;

            public SizeF GetTextSize(SizeF proposedSize, bool useCompatibleTextRendering, StringFormat format, TextFormatFlags flags, bool wrapText)
            {
                return TextRenderer.MeasureText(this.Text, this.Font);
            }
        }

        public static bool IsHTMLMode(string text)
        {
            return text != null && text.TrimStart().StartsWith("<html>", StringComparison.OrdinalIgnoreCase);
        }

        public static ITextBlock Parse(string text, Color foreColor, string fontName, float fontSize, FontStyle fontStyle, ContentAlignment alignment)
        {
            PlainTextBlock block = new PlainTextBlock();
            block.Text = Regex.Replace(text, "<[^>]*>", string.Empty);
            block.Font = new Font(fontName, fontSize, fontStyle);
            return block;
        }
    }
}

namespace Telerik.WinControls
{
    public enum RadEasingType
    {
        Linear
    }

    public partial class AnimationStatusEventArgs : EventArgs
    {
        public AnimationStatusEventArgs(RadObject element, bool isInterrupt)
        {
            this.Element = element;
            this.IsInterrupt = isInterrupt;
        }

        public RadObject Element { get; private set; }
        public bool IsInterrupt { get; private set; }
    }

    public delegate void AnimationFinishedEventHandler(object sender, AnimationStatusEventArgs e);

    public partial class AnimatedPropertySetting
    {
        private readonly Dictionary<RadObject, Timer> running = new Dictionary<RadObject, Timer>();

        public AnimatedPropertySetting(RadProperty property, object startValue, object endValue, int numFrames, int interval)
        {
            this.Property = property;
            this.StartValue = startValue;
            this.EndValue = endValue;
            this.NumFrames = numFrames;
            this.Interval = interval;
        }

        public event AnimationFinishedEventHandler AnimationFinished;

        public RadProperty Property { get; private set; }
        public object StartValue { get; set; }
        public object EndValue { get; set; }
        public int NumFrames { get; set; }
        public int Interval { get; set; }
        public bool RemoveAfterApply { get; set; }
        public RadEasingType ApplyEasingType { get; set; }
        public RadEasingType UnapplyEasingType { get; set; }

        public void ApplyValue(RadObject element)
        {
            this.Stop(element);
            object start = this.StartValue;
            object end = this.EndValue;
            int frame = 0;
            Timer timer = new Timer();
            timer.Interval = Math.Max(1, this.Interval);
            timer.Tick += delegate
            {
                frame++;
                element.SetAnimatedValue(this.Property, Interpolate(start, end, (float)frame / Math.Max(1, this.NumFrames)));
                if (frame >= this.NumFrames)
                {
                    this.Finish(element, false);
                }
            };
            this.running[element] = timer;
            element.SetAnimatedValue(this.Property, start);
            timer.Start();
        }

        public void Stop(RadObject element)
        {
            if (this.running.ContainsKey(element))
            {
                this.Finish(element, true);
            }
        }

        private void Finish(RadObject element, bool interrupted)
        {
            Timer timer = this.running[element];
            this.running.Remove(element);
            timer.Dispose();
            if (this.RemoveAfterApply)
            {
                element.ResetValue(this.Property, ValueResetFlags.Animation);
            }
            if (this.AnimationFinished != null)
            {
                this.AnimationFinished(this, new AnimationStatusEventArgs(element, interrupted));
            }
        }

        private static object Interpolate(object start, object end, float t)
        {
            if (t >= 1f)
            {
                return end;
            }
            if (start is double)
            {
                return (double)start + ((double)end - (double)start) * t;
            }
            if (start is float)
            {
                return (float)start + ((float)end - (float)start) * t;
            }
            if (start is int)
            {
                return (int)((int)start + ((int)end - (int)start) * t);
            }
            if (start is SizeF)
            {
                SizeF a = (SizeF)start;
                SizeF b = (SizeF)end;
                return new SizeF(a.Width + (b.Width - a.Width) * t, a.Height + (b.Height - a.Height) * t);
            }
            return start;
        }
    }

    public partial class ItemStateManagerFactory
    {
    }

    public static partial class ItemStateManagerFactoryRegistry
    {
        private static readonly Dictionary<Type, ItemStateManagerFactory> factories = new Dictionary<Type, ItemStateManagerFactory>();

        public static void AddStateManagerFactory(ItemStateManagerFactory factory, Type itemType)
        {
            factories[itemType] = factory;
        }
    }

    public static partial class TelerikPaintHelper
    {
        private static readonly Bitmap measurementBitmap = new Bitmap(1, 1);

        public static Graphics CreateMeasurementGraphics()
        {
            return Graphics.FromImage(measurementBitmap);
        }
    }

    public partial class SystemSkinManager
    {
        public static readonly SystemSkinManager Instance = new SystemSkinManager();
        public static readonly VisualStyleElement DefaultElement = VisualStyleElement.Button.PushButton.Normal;

        private VisualStyleElement current;

        public bool SetCurrentElement(VisualStyleElement element)
        {
            this.current = element;
            return element != null && VisualStyleRenderer.IsSupported && VisualStyleRenderer.IsElementDefined(element);
        }

        public void PaintCurrentElement(Graphics graphics, Rectangle bounds)
        {
            new VisualStyleRenderer(this.current).DrawBackground(graphics, bounds);
        }
    }

    public partial interface IFillElement
    {
    }
}

namespace Telerik.WinControls.UI.Resources
{
    public partial class RadColorEditor : System.Drawing.Design.UITypeEditor
    {
    }

    public partial class RadColorEditorConverter : ColorConverter
    {
    }
}
