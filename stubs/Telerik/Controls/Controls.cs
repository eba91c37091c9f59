// Stand-in for the Telerik UI for WinForms library (not served by any registry): the plain controls, each on the WinForms control that does the same work.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    public partial class RadForm : Form, ISupportInitialize
    {
        private readonly RootRadElement rootElement = new RootRadElement();

        public RootRadElement RootElement { get { return this.rootElement; } }
        public string ThemeName { get; set; }
        public bool ShowItemToolTips { get; set; }

        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public partial class RadLabel : Label, ISupportInitialize
    {
        public string ThemeName { get; set; }

        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public partial class RadTextBox : TextBox, ISupportInitialize
    {
        private readonly RootRadElement rootElement = new RootRadElement();
        private string lastText = string.Empty;

        public event TextChangingEventHandler TextChanging;

        public RootRadElement RootElement { get { return this.rootElement; } }

        protected override void OnTextChanged(EventArgs e)
        {
            if (this.TextChanging != null)
            {
                this.TextChanging(this, new TextChangingEventArgs(this.lastText, this.Text));
            }
            this.lastText = this.Text;
            base.OnTextChanged(e);
        }

        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public partial class RadCheckBox : CheckBox, ISupportInitialize
    {
        public event EventHandler<StateChangedEventArgs> ToggleStateChanged;

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (this.ToggleStateChanged != null)
            {
                this.ToggleStateChanged(this, new StateChangedEventArgs());
            }
        }

        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public partial class RadTrackBar : TrackBar
    {
    }

    public partial class RadDateTimePicker : DateTimePicker, ISupportInitialize
    {
        public CultureInfo Culture { get; set; }
        public DateTime NullDate { get; set; }

        // The WinForms picker refuses dates before its own minimum; earlier bounds are taken as that minimum.
        public new DateTime MinDate
        {
            get { return base.MinDate; }
            set { base.MinDate = value < DateTimePicker.MinimumDateTime ? DateTimePicker.MinimumDateTime : value; }
        }

        public new DateTime MaxDate
        {
            get { return base.MaxDate; }
            set { base.MaxDate = value > DateTimePicker.MaximumDateTime ? DateTimePicker.MaximumDateTime : value; }
        }

        public DateTime? NullableValue
        {
            get { return this.Value; }
            set
            {
                if (value.HasValue)
                {
                    this.Value = value.Value;
                }
            }
        }

        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public partial class RadGroupBox : GroupBox, ISupportInitialize
    {
        private readonly RootRadElement rootElement = new RootRadElement();

        public RootRadElement RootElement { get { return this.rootElement; } }
        public Padding HeaderMargin { get; set; }
        public int HeaderImageIndex { get; set; }
        public string HeaderImageKey { get; set; }
        public int FooterImageIndex { get; set; }
        public string FooterImageKey { get; set; }

        public string HeaderText
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public partial class StackLayoutElement : LightVisualElement
    {
    }

    public partial class RadPanelElement : LightVisualElement
    {
        protected override void CreateChildElements()
        {
            this.Children.Add(new FillPrimitive());
            this.Children.Add(new BorderPrimitive());
        }
    }

    public partial class RadPanel : Panel, ISupportInitialize
    {
        private readonly RootRadElement rootElement = new RootRadElement();

        public RadPanel()
        {
            this.rootElement.Children.Add(new RadPanelElement());
        }

        public RadElement GetChildAt(int index)
        {
            return this.rootElement.GetChildAt(index);
        }

        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public partial class RadButton : Button, ISupportInitialize
    {
        private readonly RadButtonElement buttonElement = new RadButtonElement();
        private ToolTip toolTip;

        public event ScreenTipNeededEventHandler ScreenTipNeeded;
        public event ToolTipTextNeededEventHandler ToolTipTextNeeded;

        public virtual void BeginInit() { }
        public virtual void EndInit() { }

        // The tip text is asked for each time the pointer enters, as the handlers build it then.
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (this.ScreenTipNeeded == null && this.ToolTipTextNeeded == null)
            {
                return;
            }
            if (this.toolTip == null)
            {
                this.toolTip = new ToolTip();
            }
            string text = null;
            if (this.ScreenTipNeeded != null)
            {
                ScreenTipNeededEventArgs args = new ScreenTipNeededEventArgs(this.buttonElement);
                this.ScreenTipNeeded(this, args);
                this.toolTip.InitialDelay = args.Delay;
                RadOffice2007ScreenTipElement tip = this.buttonElement.ScreenTip as RadOffice2007ScreenTipElement;
                if (tip != null)
                {
                    text = string.IsNullOrEmpty(tip.MainTextLabel.Text) ? tip.CaptionLabel.Text : tip.CaptionLabel.Text + Environment.NewLine + tip.MainTextLabel.Text;
                }
            }
            if (this.ToolTipTextNeeded != null)
            {
                ToolTipTextNeededEventArgs args = new ToolTipTextNeededEventArgs(this.buttonElement.ToolTipText);
                this.ToolTipTextNeeded(this, args);
                text = args.ToolTipText;
            }
            this.toolTip.SetToolTip(this, text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.toolTip != null)
            {
                this.toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public partial class RadSplitButton : Button, ISupportInitialize
    {
        private readonly RadDropDownMenu dropDown = new RadDropDownMenu();

        public RadItem DefaultItem { get; set; }
        public RadItemCollection Items { get { return this.dropDown.Items; } }

        // The arrow part at the right (or the whole button while there is no default item) opens the items.
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            RadButtonItem item = this.DefaultItem as RadButtonItem;
            if (item != null && this.PointToClient(Cursor.Position).X < this.Width - 16)
            {
                item.PerformClick();
            }
            else if (this.Items.Count > 0)
            {
                this.dropDown.Show(this, new Point(0, this.Height));
            }
        }

        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public partial class RadSplitContainer : Panel, ISupportInitialize
    {
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public partial class SplitPanel : Panel
    {
        private bool collapsed;

        public bool Collapsed
        {
            get { return this.collapsed; }
            set
            {
                this.collapsed = value;
                this.Visible = !value;
            }
        }
    }

    public partial class RadPageViewItem : RadItem
    {
    }

    public partial class RadPageViewPage : Panel
    {
        private readonly RadPageViewItem item = new RadPageViewItem();

        public RadPageViewItem Item { get { return this.item; } }
    }

    public partial class RadPageView : Panel, ISupportInitialize
    {
        private RadPageViewPage selectedPage;

        public RadPageViewPage SelectedPage
        {
            get { return this.selectedPage; }
            set
            {
                this.selectedPage = value;
                foreach (Control control in this.Controls)
                {
                    control.Visible = control == value;
                }
            }
        }

        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }
}

namespace Telerik.WinControls.UI.Localization
{
    internal static class LocalizationNamespace
    {
    }
}

namespace Telerik.WinControls.UI.TabbedForm
{
    internal static class TabbedFormNamespace
    {
    }
}
