/*
 * Creates two drop-down buttons, one for preview and one for structure, each captioned
 * "RadDropDownButton". It stores them in the inherited preview and structure properties and then
 * hands control to the base class, which builds and returns the style-builder list.
 */
using System.Windows.Forms;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Themes.Design;

namespace Telerik.WinControls.UI
{
    public class RadDropDownButtonDesignTimeData : BaseDropDownButtonDesignTimeData
    {
        public override ControlStyleBuilderInfoList GetThemeDesignedControls(Control previewSurface)
        {
            this.DropDownButtonPreview = new RadDropDownButton();
            this.DropDownButtonPreview.Text = "RadDropDownButton";

            this.DropDownButtonStructure = new RadDropDownButton();
            this.DropDownButtonStructure.Text = "RadDropDownButton";

            return base.GetThemeDesignedControls(previewSurface);
        }
    }
}
