/*
 * Builds sample RadRibbonBar controls and gallery popups and returns them as theme style-builder
 * entries. GetThemeDesignedControls creates two ribbons of different sizes and fills each one
 * through BuildRibbonBar with tabs, groups, buttons, a gallery and start-menu items. It gives each
 * ribbon its own RadGalleryElement, which AddItemsInGallery fills with generated items. It then
 * hosts the contents of each gallery in a RadGalleryPopupElement inside a RadCustomControl.
 * Finally it pairs controls with root elements in two ControlStyleBuilderInfo entries, one for the
 * ribbon bar element and one for the gallery popup element. No state is kept between calls; every
 * call builds new controls.
 */
using System.Collections.Generic;
using Telerik.WinControls.Themes.Design;
using Telerik.WinControls.UI.Design;
using System.Windows.Forms;
using System.Drawing;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Supplies preview controls through the RadControlDesignTimeData override below. The two
    /// private helpers serve only that override.
    /// </summary>
    public class RadRibbonBarDesignTimeData : RadControlDesignTimeData
    {
        /// <summary>
        /// Returns a two-entry list: the ribbon entry first, then the gallery popup entry. Each
        /// entry pairs a control with the root element of a separately built counterpart.
        /// </summary>
        public override ControlStyleBuilderInfoList GetThemeDesignedControls(Control previewSurface)
        {
            ControlStyleBuilderInfoList infoList = new ControlStyleBuilderInfoList();

            RadRibbonBar ribbonBarPreviewHorizontal = new RadRibbonBar();
            // Equal minimum and maximum sizes pin this ribbon at 1000x180.
            ribbonBarPreviewHorizontal.MinimumSize = new Size(1000, 180);
            ribbonBarPreviewHorizontal.MaximumSize = new Size(1000, 180);
            // This gallery element is configured by BuildRibbonBar but is not placed in the
            // ribbon. It is used later only as the item source for popup1.
            RadGalleryElement radGalleryElement2 = new RadGalleryElement();
            this.BuildRibbonBar(ribbonBarPreviewHorizontal, radGalleryElement2);
            // After this call radGalleryElement2 holds radGalleryItem1 from BuildRibbonBar plus
            // one generated item.
            this.AddItemsInGallery(radGalleryElement2);

            RadRibbonBar ribbonBarPreviewVertical = new RadRibbonBar();
            //Turn on MDI button, when designing vertical ribbon
            ribbonBarPreviewVertical.RibbonBarElement.MDIbutton.Visibility = ElementVisibility.Visible;
            // Only a minimum is set, so this ribbon, unlike the first, is not capped at its size.
            ribbonBarPreviewVertical.MinimumSize = new Size(1000, 280);
            // Like radGalleryElement2, this gallery stays outside the ribbon and later feeds
            // popup2.
            RadGalleryElement radGalleryElement1 = new RadGalleryElement();
            this.BuildRibbonBar(ribbonBarPreviewVertical, radGalleryElement1);
            this.AddItemsInGallery(radGalleryElement1);

            // The 280-high ribbon is passed as the control, and the fixed 1000x180 ribbon supplies
            // the root element for this entry.
            ControlStyleBuilderInfo ribbonInfo = new ControlStyleBuilderInfo(ribbonBarPreviewVertical, ribbonBarPreviewHorizontal.RootElement);
            ribbonInfo.Placemenet = PreviewControlPlacemenet.TopCenter;
            ribbonInfo.MainElementClassName = typeof(RadRibbonBarElement).FullName;
            infoList.Add(ribbonInfo);

            // Takes its items, groups, filters and tools from radGalleryElement1, the gallery set
            // up alongside the 280-high ribbon. The two sizes are 100x200 and 100x100.
            RadGalleryPopupElement popup2 = new RadGalleryPopupElement(radGalleryElement1.Items, radGalleryElement1.Groups, radGalleryElement1.Filters, radGalleryElement1.Tools, new SizeF(100, 200), new SizeF(100, 100));
            // A standalone host control, so that the popup element has an element tree to live in.
            RadCustomControl popupPreviewElement = new RadCustomControl();
            popupPreviewElement.Text = "previewcontrol";
            popupPreviewElement.UseNewLayoutSystem = true;
            popupPreviewElement.Size = new System.Drawing.Size(100, 200);
            // The root wraps around its children, here the single popup element added next.
            popupPreviewElement.RootElement.AutoSizeMode = RadAutoSizeMode.WrapAroundChildren;
            popupPreviewElement.RootElement.Children.Add(popup2);

            // Adds one more generated item to radGalleryElement1 after popup2 was built from its
            // collections. radGalleryElement2 gets no further item.
            this.AddItemsInGallery(radGalleryElement1);

            // Mirrors popup2 but draws from radGalleryElement2, the gallery set up alongside the
            // fixed-size ribbon.
            RadGalleryPopupElement popup1 = new RadGalleryPopupElement(radGalleryElement2.Items, radGalleryElement2.Groups, radGalleryElement2.Filters, radGalleryElement2.Tools, new SizeF(100, 200), new SizeF(100, 100));
            RadCustomControl popupDesignedElement = new RadCustomControl();
            popupDesignedElement.Text = "designedcontrol";
            popupDesignedElement.UseNewLayoutSystem = true;
            popupDesignedElement.Size = new System.Drawing.Size(100, 200);
            popupDesignedElement.RootElement.AutoSizeMode = RadAutoSizeMode.WrapAroundChildren;
            popupDesignedElement.RootElement.Children.Add(popup1);

            // As in the ribbon entry, a control built from one gallery is paired with the root
            // element of the control built from the other gallery.
            ControlStyleBuilderInfo secondInfo = new ControlStyleBuilderInfo(popupPreviewElement, popupDesignedElement.RootElement);
            secondInfo.Placemenet = PreviewControlPlacemenet.BottomCenter;
            secondInfo.MainElementClassName = typeof(RadGalleryPopupElement).FullName;
            // Indexing with [0] requires the registration created with this entry to already hold
            // at least one stylesheet relation. That relation is then retargeted to the root
            // element type and, on the next line, to the gallery menu control's type name, given
            // as a string.
            secondInfo.Registration.StylesheetRelations[0].ElementType = typeof(RootRadElement).FullName;
            secondInfo.Registration.StylesheetRelations[0].ControlType = "Telerik.WinControls.UI.RadGalleryMenu";
            secondInfo.Placemenet = PreviewControlPlacemenet.BottomCenter;
            infoList.Add(secondInfo);

            return infoList;
        }

        /// <summary>
        /// Fills ribbonBar with two command tabs, a start menu, Exit and Options buttons and one
        /// quick-access button. It also gives radGalleryElement one filter, one group, one item and
        /// three tool menu items. radGalleryElement is not added to the ribbon; the gallery shown
        /// in the ribbon is the local gallery created further down.
        /// </summary>
        private void BuildRibbonBar(RadRibbonBar ribbonBar, RadGalleryElement radGalleryElement)
        {
            // Most elements are created up front and configured afterwards. commandTab2 and the
            // start-menu items are attached to the ribbon only near the end.
            RibbonTab commandTab1 = new RibbonTab();
            RadRibbonBarGroup radRibbonBarChunk1 = new RadRibbonBarGroup();
            radRibbonBarChunk1.ShowDialogButton = true;
            // Of these three button groups, radRibbonBarButtonGroup1 ends up in the Clipboard
            // group and radRibbonBarButtonGroupCopy in the Paragraph group. The Cut group is
            // rebuilt twice for the copy/cut group.
            RadRibbonBarButtonGroup radRibbonBarButtonGroup1 = new RadRibbonBarButtonGroup();
            RadRibbonBarButtonGroup radRibbonBarButtonGroupCopy = new RadRibbonBarButtonGroup();
            radRibbonBarButtonGroupCopy.Orientation = Orientation.Vertical;
            RadRibbonBarButtonGroup radRibbonBarButtonGroupCut = new RadRibbonBarButtonGroup();
            radRibbonBarButtonGroupCut.Name = "OuterHorizontalGroup1";
            radRibbonBarButtonGroupCut.Orientation = Orientation.Horizontal;
            // Each inner group holds one button labelled B1. The inner groups are placed in the
            // horizontal outer group with RibbonBarGroupSeparator items between them.
            RadRibbonBarButtonGroup innerGroup1 = new RadRibbonBarButtonGroup();
            innerGroup1.Name = "InnerGroup1";
            innerGroup1.Items.Add(new RadButtonElement("B1"));
            RadRibbonBarButtonGroup innerGroup2 = new RadRibbonBarButtonGroup();
            innerGroup2.Name = "InnerGroup2";
            innerGroup2.Items.Add(new RadButtonElement("B1"));
            RadRibbonBarButtonGroup innerGroup3 = new RadRibbonBarButtonGroup();
            innerGroup3.Name = "InnerGroup2";
            innerGroup3.Items.Add(new RadButtonElement("B1"));
            radRibbonBarButtonGroupCut.Items.Add(innerGroup1);
            radRibbonBarButtonGroupCut.Items.Add(new RibbonBarGroupSeparator());
            radRibbonBarButtonGroupCut.Items.Add(innerGroup2);
            radRibbonBarButtonGroupCut.Items.Add(new RibbonBarGroupSeparator());
            radRibbonBarButtonGroupCut.Items.Add(innerGroup3);
            // This group ends up holding two outer button groups: the horizontal one built above
            // and a vertical one built next.
            RadRibbonBarGroup radRibbonBarChunkCopyCut = new RadRibbonBarGroup();
            radRibbonBarChunkCopyCut.Items.Add(radRibbonBarButtonGroupCut);
            // Reassigns the same variables to a second set of groups. The first set was already
            // added to radRibbonBarChunkCopyCut, so reassigning the locals leaves it in place.
            radRibbonBarButtonGroupCut = new RadRibbonBarButtonGroup();
            radRibbonBarButtonGroupCut.Orientation = Orientation.Vertical;
            // These replacement inner groups get no Name.
            innerGroup1 = new RadRibbonBarButtonGroup();
            innerGroup1.Items.Add(new RadButtonElement("B1"));
            innerGroup2 = new RadRibbonBarButtonGroup();
            innerGroup2.Items.Add(new RadButtonElement("B1"));
            innerGroup3 = new RadRibbonBarButtonGroup();
            innerGroup3.Items.Add(new RadButtonElement("B1"));
            radRibbonBarButtonGroupCut.Items.Add(innerGroup1);
            radRibbonBarButtonGroupCut.Items.Add(new RibbonBarGroupSeparator());
            radRibbonBarButtonGroupCut.Items.Add(innerGroup2);
            radRibbonBarButtonGroupCut.Items.Add(new RibbonBarGroupSeparator());
            radRibbonBarButtonGroupCut.Items.Add(innerGroup3);
            // The copy/cut group now holds its horizontal and vertical outer groups. No Text is
            // ever set on this group, unlike Clipboard and Paragraph.
            radRibbonBarChunkCopyCut.Items.Add(radRibbonBarButtonGroupCut);
            // Becomes the Paragraph group, which holds the ribbon's visible gallery, the toggle,
            // drop-down and repeat buttons, and the vertical copy group.
            RadRibbonBarGroup radRibbonBarChunk4 = new RadRibbonBarGroup();
            radRibbonBarChunk4.ShowDialogButton = true;
            // The group item, the gallery item and the filter form a filter-to-group-to-item chain
            // for radGalleryElement. radGalleryItem1 is added both to the gallery's Items and to
            // the group's Items.
            RadGalleryGroupItem radGalleryGroupItem1 = new RadGalleryGroupItem();
            RadGalleryItem radGalleryItem1 = new RadGalleryItem();
            RadGalleryGroupFilter radGalleryGroupFilter1 = new RadGalleryGroupFilter();
            RadMenuItem menuItem3 = new RadMenuItem();
            RadMenuItem menuItem4 = new RadMenuItem();
            RadMenuItem menuItem5 = new RadMenuItem();
            // commandTab2 receives no groups. It is only styled and added as the second tab.
            RibbonTab commandTab2 = new RibbonTab();
            RadMenuItem menuItem1 = new RadMenuItem();
            RadMenuItem menuItem2 = new RadMenuItem();
            RadMenuItem saveAsItem = new RadMenuItem();
            RadMenuItem recentDocumentsItem = new RadMenuItem();
            RadMenuItem recentDocument1Item = new RadMenuItem();
            RadMenuItem recentDocument2Item = new RadMenuItem();

            commandTab1.Alignment = System.Drawing.ContentAlignment.BottomLeft;
            commandTab1.CanFocus = true;
            commandTab1.Class = "TabItem";
            commandTab1.ContentPanel.BackColor = System.Drawing.Color.Transparent;
            commandTab1.ContentPanel.CausesValidation = true;
            // Groups appear on the Write tab in this order: Clipboard, Paragraph, then the
            // copy/cut group.
            commandTab1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            radRibbonBarChunk1,
            radRibbonBarChunk4,radRibbonBarChunkCopyCut});
            commandTab1.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            commandTab1.Name = "radRibbonBarCommandTab1";
            commandTab1.StretchHorizontally = false;
            commandTab1.Text = "Write";

            RadButtonElement button1Pins = new RadButtonElement("Button 1");
            RadButtonElement button2Pins = new RadButtonElement("Button 2");
            RadButtonElement button3Pins = new RadButtonElement("Button 1");

            RadButtonElement copyButtonCopy = new RadButtonElement("B1");
            RadButtonElement copyButtonCut = new RadButtonElement("B2");
            RadButtonElement copyButtonPaste = new RadButtonElement("B3");

            RadButtonElement checkBoxElementHost = new RadButtonElement("Button in Ribbon Group");
            // Only the three pinned buttons get the ButtonInRibbonFill class on their fill
            // element. The other buttons keep their default class.
            button1Pins.ButtonFillElement.Class = "ButtonInRibbonFill";
            button2Pins.ButtonFillElement.Class = "ButtonInRibbonFill";
            button3Pins.ButtonFillElement.Class = "ButtonInRibbonFill";

            RadCheckBoxElement checkBox = new RadCheckBoxElement();
            checkBox.Text = "checkbox element";

            // The Clipboard group is vertical and receives, in this order, the three-button group,
            // a plain button and a check box.
            radRibbonBarChunk1.Orientation = Orientation.Vertical;
            // A CollapseStep of 1 is also set on radRibbonBarChunk4 and radRibbonBarButtonGroup1.
            radRibbonBarChunk1.CollapseStep = 1;
            radRibbonBarChunk1.Items.AddRange(new RadItem[] { radRibbonBarButtonGroup1 });
            radRibbonBarChunk1.MinSize = new System.Drawing.Size(70, 77);
            radRibbonBarChunk1.Name = "radRibbonBarChunk1";
            radRibbonBarChunk1.Text = "Clipboard";
            radRibbonBarChunk1.Items.Add(checkBoxElementHost);
            radRibbonBarChunk1.Items.Add(checkBox);

            // These three buttons and the local gallery are added to the Paragraph group below.
            // The toggle and repeat buttons are kept from stretching in either direction.
            RadRepeatButtonElement repeatButton = new RadRepeatButtonElement();
            RadGalleryElement gallery = new RadGalleryElement();
            RadToggleButtonElement toggleButton = new RadToggleButtonElement();
            RadDropDownButtonElement dropDownButton = new RadDropDownButtonElement();
            dropDownButton.ArrowPosition = DropDownButtonArrowPosition.Bottom;
            dropDownButton.Text = "DropDownButton";
            toggleButton.Text = "ToggleButton";
            toggleButton.StretchHorizontally = false;
            toggleButton.StretchVertically = false;
            repeatButton.Text = "RepeatButton";
            repeatButton.StretchHorizontally = false;
            repeatButton.StretchVertically = false;
            // This local gallery, holding one generated item, is the gallery that is actually
            // shown in the ribbon.
            this.AddItemsInGallery(gallery);
            radRibbonBarChunk4.Items.Add(gallery);
            radRibbonBarChunk4.Items.Add(toggleButton);
            radRibbonBarChunk4.Items.Add(dropDownButton);
            // The vertical copy group is added before its B1, B2 and B3 buttons are added further
            // down. Because the same group object is shared, the buttons still end up inside it.
            radRibbonBarChunk4.Items.Add(radRibbonBarButtonGroupCopy);
            radRibbonBarChunk4.Items.Add(repeatButton);

            // The horizontal group holds the three pinned buttons. It has a 22x22 minimum size, a
            // margin of 2 and no vertical stretch.
            radRibbonBarButtonGroup1.CollapseStep = 1;
            radRibbonBarButtonGroup1.Margin = new System.Windows.Forms.Padding(2);
            radRibbonBarButtonGroup1.MinSize = new System.Drawing.Size(22, 22);
            radRibbonBarButtonGroup1.Name = "radRibbonBarButtonGroup1";
            radRibbonBarButtonGroup1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            radRibbonBarButtonGroup1.Items.Add(button1Pins);
            radRibbonBarButtonGroup1.Items.Add(button2Pins);
            radRibbonBarButtonGroup1.Items.Add(button3Pins);
            radRibbonBarButtonGroup1.StretchVertically = false;

            radRibbonBarButtonGroupCopy.Items.Add(copyButtonCopy);
            radRibbonBarButtonGroupCopy.Items.Add(copyButtonCut);
            radRibbonBarButtonGroupCopy.Items.Add(copyButtonPaste);

            radRibbonBarChunk4.CollapseStep = 1;
            radRibbonBarChunk4.Name = "radRibbonBarChunk4";
            radRibbonBarChunk4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            radRibbonBarChunk4.Text = "Paragraph";

            // From here the caller's radGalleryElement is configured. Its filters, groups and
            // items each get one entry, and radGalleryItem1 appears both as an item and inside the
            // group.
            radGalleryElement.Filters.AddRange(new Telerik.WinControls.RadItem[] {
            radGalleryGroupFilter1});
            radGalleryElement.Groups.AddRange(new Telerik.WinControls.RadItem[] {
            radGalleryGroupItem1});
            radGalleryElement.Items.AddRange(new Telerik.WinControls.RadItem[] {
            radGalleryItem1});
            // The gallery shows at most two columns. Equal minimum and maximum sizes fix it at
            // 158x60.
            radGalleryElement.MaxColumns = 2;
            radGalleryElement.MaxSize = new System.Drawing.Size(158, 60);
            radGalleryElement.MinSize = new System.Drawing.Size(158, 60);
            radGalleryElement.Name = "radGalleryElement1";
            radGalleryElement.Padding = new System.Windows.Forms.Padding(2, 2, 0, 0);
            radGalleryElement.Text = "radGalleryElement1";
            radGalleryElement.Tools.AddRange(new Telerik.WinControls.RadItem[] {
            menuItem3,
            menuItem4,
            menuItem5});
            // The gallery's zoom setting is turned on.
            radGalleryElement.ZoomItems = true;

            // These Text and DescriptionText values are overwritten a few lines down, so only the
            // later assignments remain.
            radGalleryItem1.Text = "radGalleryItem";
            radGalleryItem1.DescriptionText = "radGalleryItem";
            radGalleryGroupItem1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            radGalleryItem1});
            radGalleryGroupItem1.Name = "radGalleryGroupItem1";
            radGalleryGroupItem1.Text = "Plain Tables";
            radGalleryItem1.DescriptionText = "";
            radGalleryItem1.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            radGalleryItem1.Image = null;
            radGalleryItem1.Name = "radGalleryItem1";
            radGalleryItem1.StretchHorizontally = false;
            radGalleryItem1.StretchVertically = false;
            radGalleryItem1.Text = "radGalleryItem1";
            radGalleryItem1.MinSize = new System.Drawing.Size(50, 50);
            // The filter contains the group that holds radGalleryItem1. The filter and the group
            // both carry the caption Plain Tables.
            radGalleryGroupFilter1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            radGalleryGroupItem1});
            radGalleryGroupFilter1.Name = "radGalleryGroupFilter1";
            radGalleryGroupFilter1.Text = "Plain Tables";
            // The three tool entries share the same setup: no header text, no image, zero padding
            // and image-before-text layout.
            menuItem3.DropDownHeaderText = null;
            menuItem3.Image = null;
            menuItem3.Name = "radMenuItem12";
            menuItem3.Padding = new System.Windows.Forms.Padding(0);
            menuItem3.Text = "&Modify Table Style...";
            menuItem3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            menuItem4.DropDownHeaderText = null;
            menuItem4.Image = null;
            menuItem4.Name = "radMenuItem13";
            menuItem4.Padding = new System.Windows.Forms.Padding(0);
            menuItem4.Text = "&Clear";
            menuItem4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            menuItem5.DropDownHeaderText = null;
            menuItem5.Image = null;
            menuItem5.Name = "radMenuItem14";
            menuItem5.Padding = new System.Windows.Forms.Padding(0);
            menuItem5.Text = "&New Table Style...";
            menuItem5.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // Same styling as commandTab1 (bottom-left alignment, TabItem class, transparent
            // panel), but with the text Insert.
            commandTab2.Alignment = System.Drawing.ContentAlignment.BottomLeft;
            commandTab2.CanFocus = true;
            commandTab2.Class = "TabItem";
            commandTab2.ContentPanel.BackColor = System.Drawing.Color.Transparent;
            commandTab2.ContentPanel.CausesValidation = true;
            commandTab2.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            commandTab2.Name = "radRibbonBarCommandTab2";
            commandTab2.StretchHorizontally = false;
            commandTab2.Text = "Insert";

            // Sets a fixed ARGB background (191, 219, 254) and black foreground on the control.
            // The root element is also set to wrap its children.
            ribbonBar.AutoSize = true;
            ribbonBar.BackColor = System.Drawing.Color.FromArgb(191, 219, 254);
            ribbonBar.CommandTabs.AddRange(new Telerik.WinControls.RadItem[] {
            commandTab1, commandTab2});
            ribbonBar.EnableKeyMap = true;
            // Exit and Options are both aligned top-right, styled with the RadMenuButtonElement
            // class and given ZIndex 2.
            ribbonBar.ExitButton.Alignment = System.Drawing.ContentAlignment.TopRight;
            ribbonBar.ExitButton.ButtonElement.Class = "RadMenuButtonElement";
            ribbonBar.ExitButton.ButtonElement.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ribbonBar.ExitButton.CanFocus = true;
            ribbonBar.ExitButton.Image = null;
            ribbonBar.ExitButton.Text = "Exit";
            ribbonBar.ExitButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ribbonBar.ExitButton.ZIndex = 2;
            ribbonBar.ForeColor = System.Drawing.Color.Black;
            ribbonBar.Name = "radRibbonBar1";
            ribbonBar.OptionsButton.Alignment = System.Drawing.ContentAlignment.TopRight;
            ribbonBar.OptionsButton.ButtonElement.Class = "RadMenuButtonElement";
            ribbonBar.OptionsButton.ButtonElement.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ribbonBar.OptionsButton.CanFocus = true;
            ribbonBar.OptionsButton.Text = "Options";
            ribbonBar.OptionsButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ribbonBar.OptionsButton.ZIndex = 2;
            // Keeps the quick access toolbar above the ribbon rather than below it.
            ribbonBar.QuickAccessToolbarBelowRibbon = false;
            ribbonBar.RootElement.AutoSizeMode = RadAutoSizeMode.WrapAroundChildren;
            ribbonBar.RootElement.ForeColor = System.Drawing.Color.Black;
            ribbonBar.StartButtonImage = null;
            // Sets the application button's minimum size to 40x40 by overriding the property's
            // default value rather than assigning MinSize directly.
            ribbonBar.RibbonBarElement.ApplicationButtonElement.SetDefaultValueOverride(RadElement.MinSizeProperty, new Size(40, 40));
            // New, Open and Save As fill the start menu's main list. The right column gets a
            // Recent Documents entry and two document entries.
            ribbonBar.StartMenuItems.AddRange(new Telerik.WinControls.RadItem[] {
            menuItem1, menuItem2, saveAsItem});
            ribbonBar.StartMenuRightColumnItems.AddRange(new Telerik.WinControls.RadItem[] {
            recentDocumentsItem, recentDocument1Item, recentDocument2Item});
            ribbonBar.TabIndex = 1;
            ribbonBar.Text = "RadRibbonBar";

            menuItem1.Image = null;
            menuItem1.Name = "radMenuItem1";
            menuItem1.Text = "New";
            menuItem1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            menuItem2.Image = null;
            menuItem2.Name = "radMenuItem2";
            menuItem2.Text = "Open";
            menuItem2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            saveAsItem.Image = null;
            saveAsItem.Name = "radMenuItem3";
            saveAsItem.Text = "Save As";
            saveAsItem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // Only the Recent Documents entry is disabled; the two document entries below it stay
            // enabled.
            recentDocumentsItem.Enabled = false;
            recentDocumentsItem.Name = "radMenuItem6";
            recentDocumentsItem.Text = "Recent Documents";
            recentDocumentsItem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            recentDocument1Item.Name = "radMenuItem7";
            recentDocument1Item.Text = "Document1";
            recentDocument1Item.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            recentDocument2Item.Name = "radMenuItem8";
            recentDocument2Item.Text = "Document2";
            recentDocument2Item.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;

            // The ribbon's only quick access toolbar item.
            RadButtonElement button1 = new RadButtonElement();
            button1.Text = "Quick Access Button";
            ribbonBar.QuickAccessToolBarItems.Add(button1);
        }

        /// <summary>
        /// Adds generated items to galleryElement. With a loop bound of 1, each call adds exactly
        /// one item, with a 50x50 minimum size.
        /// </summary>
        private void AddItemsInGallery(RadGalleryElement galleryElement)
        {
            for (int i = 0; i < 1; i++)
            {
                // String concatenation runs left to right, so for i = 0 the label is "Item " + 0 +
                // 1, which is Item 01. The same label is used for the constructor text, Text and
                // DescriptionText.
                RadGalleryItem item = new RadGalleryItem("Item " + i + 1);
                item.Text = "Item " + i + 1;
                item.DescriptionText = "Item " + i + 1;
                item.MinSize = new System.Drawing.Size(50, 50);

                galleryElement.Items.Add(item);

            }
        }
    }
}
