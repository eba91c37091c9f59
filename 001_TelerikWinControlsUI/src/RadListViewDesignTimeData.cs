/*
 * Builds the theme designer's input for the list view from two controls. A 200x200 preview list
 * holds four items, and a separate 200x200 list with a single item supplies the root element used
 * as the structure. Both go into one ControlStyleBuilderInfo, whose main element is named as the
 * list view element type, and the method returns a list holding only that entry.
 */
using System.Windows.Forms;
using Telerik.WinControls.Design;
using Telerik.WinControls.UI;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Themes.Design;
using Telerik.WinControls.Layouts;
using System.Drawing;

namespace Telerik.WinControls.UI
{
    public class RadListViewDesignTimeData : RadControlDesignTimeData
    {
        public override ControlStyleBuilderInfoList GetThemeDesignedControls(Control previewSurface)
        {
            RadListView previewList = new RadListView();
            previewList.Size = new Size(200, 200);
            previewList.Items.Add(new RadListViewItem("Tool window 1"));
            // Items two to four use the text-and-tag constructor with a null tag, and the first
            // uses the text-only constructor, so none of the four carries a tag.
            previewList.Items.Add(new RadListViewItem("Tool window 2", null));
            previewList.Items.Add(new RadListViewItem("Tool window 3", null));
            previewList.Items.Add(new RadListViewItem("Tool window 4", null));

            RadListView listStructure = new RadListView();
            listStructure.Size = new Size(200, 200);
            listStructure.Items.Add(new RadListViewItem("Tool window 1"));

            ControlStyleBuilderInfo controlInfo = new ControlStyleBuilderInfo(previewList, listStructure.RootElement);
            // The full type name is used, so the main element is identified as RadListViewElement
            // by namespace and class.
            controlInfo.MainElementClassName = typeof(RadListViewElement).FullName;

            return new ControlStyleBuilderInfoList() { controlInfo };
        }
    }
}
