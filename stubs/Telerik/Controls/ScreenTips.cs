// Stand-in for the Telerik UI for WinForms library (not served by any registry): screen tips and tool tip text requests.
using System;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    public partial class RadItem
    {
        public RadItem ScreenTip { get; set; }
    }

    public partial class ScreenTipNeededEventArgs : EventArgs
    {
        public ScreenTipNeededEventArgs(RadItem item)
        {
            this.Item = item;
            this.Delay = 500;
        }

        public RadItem Item { get; private set; }
        public int Delay { get; set; }
    }

    public delegate void ScreenTipNeededEventHandler(object sender, ScreenTipNeededEventArgs e);

    public partial class ToolTipTextNeededEventArgs : EventArgs
    {
        public ToolTipTextNeededEventArgs(string toolTipText)
        {
            this.ToolTipText = toolTipText;
        }

        public string ToolTipText { get; set; }
    }

    public delegate void ToolTipTextNeededEventHandler(object sender, ToolTipTextNeededEventArgs e);
}

namespace Telerik.WinControls.UI
{
    public partial class RadOffice2007ScreenTipElement : RadItem
    {
        private readonly LightVisualElement captionLabel = new LightVisualElement();
        private readonly LightVisualElement mainTextLabel = new LightVisualElement();

        public RadOffice2007ScreenTipElement()
        {
            this.Children.Add(this.captionLabel);
            this.Children.Add(this.mainTextLabel);
        }

        public LightVisualElement CaptionLabel { get { return this.captionLabel; } }
        public LightVisualElement MainTextLabel { get { return this.mainTextLabel; } }
        public bool EnableCustomSize { get; set; }
    }
}
