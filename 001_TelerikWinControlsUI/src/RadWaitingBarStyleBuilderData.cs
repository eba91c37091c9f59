/*
 * Supplies one style-builder entry: a new 300x40 RadWaitingBar paired with its own root element.
 * The entry's main element class name is the full type name of RadWaitingBarItem.
 */
using Telerik.WinControls.Themes.Design;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Represents the style builder design information for the RadWaitingBar control
    /// </summary>
    public class RadWaitingBarStyleBuilderData: RadControlDesignTimeData
    {
        public override ControlStyleBuilderInfoList GetThemeDesignedControls(Control previewSurface)
        {
            RadWaitingBar waitingbar = new RadWaitingBar();
            waitingbar.Size = new System.Drawing.Size(300, 40);
            ControlStyleBuilderInfoList infoList = new ControlStyleBuilderInfoList();
            // Here the control and the root element come from the same instance, unlike the ribbon
            // entries, which pair two separately built controls.
            ControlStyleBuilderInfo baseInfo = new ControlStyleBuilderInfo(waitingbar, waitingbar.RootElement);
            baseInfo.MainElementClassName = typeof(RadWaitingBarItem).FullName;
            infoList.Add(baseInfo);
            return infoList;
        }
    }
}
