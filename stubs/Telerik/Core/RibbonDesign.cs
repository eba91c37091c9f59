// Stand-in for the Telerik UI for WinForms library (not served by any registry): ribbon bar and gallery items, as far as the ribbon's design-time data builds them.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public partial class RadCustomControl : RadControl
    {
        public bool UseNewLayoutSystem { get; set; }
    }

    public partial class RadCheckBoxElement : RadButtonItem
    {
    }

    public partial class RadToggleButtonElement : RadButtonElement
    {
    }

    public partial class RadRepeatButtonElement : RadButtonElement
    {
    }

    public partial class RadMenuButtonItem : RadButtonItem
    {
        public RadMenuButtonItem()
        {
            this.ButtonElement = new RadButtonElement();
            this.Children.Add(this.ButtonElement);
        }

        public RadButtonElement ButtonElement { get; private set; }
        public ContentAlignment Alignment { get; set; }
        public bool CanFocus { get; set; }
    }

    public partial class RibbonTab : RadItem
    {
        public RibbonTab()
        {
            this.ContentPanel = new RadElement();
            this.Items = new RadItemOwnerCollection(this.ContentPanel);
        }

        public RadElement ContentPanel { get; private set; }
        public RadItemOwnerCollection Items { get; private set; }
        public ContentAlignment Alignment { get; set; }
        public bool CanFocus { get; set; }
    }

    public partial class RadRibbonBarGroup : RadItem
    {
        public RadRibbonBarGroup()
        {
            this.Items = new RadItemOwnerCollection(this);
        }

        public RadItemOwnerCollection Items { get; private set; }
        public Orientation Orientation { get; set; }
        public int CollapseStep { get; set; }
        public bool ShowDialogButton { get; set; }
    }

    public partial class RadRibbonBarButtonGroup : RadItem
    {
        public RadRibbonBarButtonGroup()
        {
            this.Items = new RadItemOwnerCollection(this);
        }

        public RadItemOwnerCollection Items { get; private set; }
        public Orientation Orientation { get; set; }
        public int CollapseStep { get; set; }
    }

    public partial class RibbonBarGroupSeparator : RadItem
    {
    }

    public partial class RadGalleryItem : RadButtonItem
    {
        public RadGalleryItem()
        {
        }

        public RadGalleryItem(string text)
        {
            this.Text = text;
        }

        public string DescriptionText { get; set; }
    }

    public partial class RadGalleryGroupItem : RadItem
    {
        public RadItemCollection Items { get; } = new RadItemCollection();
    }

    public partial class RadGalleryGroupFilter : RadItem
    {
        public RadItemCollection Items { get; } = new RadItemCollection();
    }

    public partial class RadGalleryElement : RadItem
    {
        public RadItemCollection Items { get; } = new RadItemCollection();
        public RadItemCollection Groups { get; } = new RadItemCollection();
        public RadItemCollection Filters { get; } = new RadItemCollection();
        public RadItemCollection Tools { get; } = new RadItemCollection();
        public int MaxColumns { get; set; }
        public bool ZoomItems { get; set; }
    }

    public partial class RadGalleryPopupElement : RadElement
    {
        public RadGalleryPopupElement(RadItemCollection items, RadItemCollection groups, RadItemCollection filters, RadItemCollection tools, SizeF initialSize, SizeF minimumSize)
        {
            this.Items = items;
            this.Groups = groups;
            this.Filters = filters;
            this.Tools = tools;
            this.Size = Size.Round(initialSize);
            this.MinSize = Size.Round(minimumSize);
        }

        public RadItemCollection Items { get; private set; }
        public RadItemCollection Groups { get; private set; }
        public RadItemCollection Filters { get; private set; }
        public RadItemCollection Tools { get; private set; }
    }

    public partial class RadRibbonBarElement : RadItem
    {
        public RadRibbonBarElement()
        {
            this.ApplicationButtonElement = new RadButtonElement();
            this.MDIbutton = new RadButtonElement();
            this.MDIbutton.Visibility = ElementVisibility.Collapsed;
            this.CommandTabs = new RadItemOwnerCollection(this);
            this.Children.Add(this.ApplicationButtonElement);
            this.Children.Add(this.MDIbutton);
        }

        public RadButtonElement ApplicationButtonElement { get; private set; }
        public RadButtonElement MDIbutton { get; private set; }
        public RadItemOwnerCollection CommandTabs { get; private set; }
    }

    public partial class RadRibbonBar : RadControl
    {
        protected override void CreateChildItems(RadElement parent)
        {
            this.RibbonBarElement = new RadRibbonBarElement();
            parent.Children.Add(this.RibbonBarElement);
        }

        public RadRibbonBarElement RibbonBarElement { get; private set; }

        public RadItemOwnerCollection CommandTabs
        {
            get { return this.RibbonBarElement.CommandTabs; }
        }

        public RadMenuButtonItem ExitButton { get; } = new RadMenuButtonItem();
        public RadMenuButtonItem OptionsButton { get; } = new RadMenuButtonItem();
        public RadItemCollection QuickAccessToolBarItems { get; } = new RadItemCollection();
        public RadItemCollection StartMenuItems { get; } = new RadItemCollection();
        public RadItemCollection StartMenuRightColumnItems { get; } = new RadItemCollection();
        public bool EnableKeyMap { get; set; }
        public bool QuickAccessToolbarBelowRibbon { get; set; }
        public Image StartButtonImage { get; set; }
    }
}

namespace Telerik.WinControls.UI
{
    public partial class RadMenuItem
    {
        public string DropDownHeaderText { get; set; }
    }
}
