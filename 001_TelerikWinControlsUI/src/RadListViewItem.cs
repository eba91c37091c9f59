/*
 * Defines a list view item that draws itself from a fill, a border, and an image-and-text panel,
 * and keeps those parts in step with two properties. When IsSelected changes, the new value is
 * copied onto every element below the item, and the hosting control is refreshed once the item is
 * loaded. When Text changes, a non-null string is copied into the text primitive. That field is
 * null until CreateChildElements has run.
 */
using Telerik.WinControls.Design;
using System.Windows.Forms;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Layouts;

namespace Telerik.WinControls.UI
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.ComponentModel.ToolboxItem(false)]
    public class RadListViewItem : RadItem
    {
        /// <summary>
        /// These fields keep the primitives that CreateChildElements creates, so that
        /// OnPropertyChanged can reach them later.
        /// </summary>
        private TextPrimitive textPrimitive = null;
        private ImagePrimitive imagePrimitive = null;
        private FillPrimitive fillPrimitive = null;
        private BorderPrimitive borderPrimitive = null;

        /// <summary>
        /// When the item is sited, it takes its caption from the site's name. Otherwise Text keeps
        /// its default value.
        /// </summary>
        public RadListViewItem()
        {
            if (this.Site != null)
            {
                this.Text = this.Site.Name;
            }
        }

        public RadListViewItem(string text)
        {
            this.Text = text;
        }

        public RadListViewItem(string text, object tag)
        {
            this.Text = text;
            this.Tag = tag;
        }

        /// <summary>
        /// Registered with a default of false and the CanInheritValue option. The handler below
        /// also pushes each new value down to every descendant explicitly.
        /// </summary>
        public static RadProperty IsSelectedProperty =
            RadProperty.Register(
            "IsSelected",
            typeof(bool),
            typeof(RadListViewItem),
            new RadElementPropertyMetadata(
            false, ElementPropertyOptions.CanInheritValue));

        [RadPropertyDefaultValue("IsSelected", typeof(RadListViewItem))]
        public bool IsSelected
        {
            get
            {
                return (bool)this.GetValue(IsSelectedProperty);
            }
            set
            {
                SetValue(IsSelectedProperty, value);
            }
        }

        protected override void CreateChildElements()
        {
            base.CreateChildElements();

            // Children are added in this order: fill, then border, then the image-and-text panel.
            this.fillPrimitive = new FillPrimitive();
            this.fillPrimitive.Name = "ItemGradientFill";
            this.Children.Add(this.fillPrimitive);

            this.borderPrimitive = new BorderPrimitive();
            this.borderPrimitive.Name = "ItemBorder";
            // FitToAvailableSize makes the border take the space the item offers rather than
            // sizing itself to its content.
            this.borderPrimitive.AutoSizeMode = RadAutoSizeMode.FitToAvailableSize;
            this.Children.Add(this.borderPrimitive);

            this.textPrimitive = new TextPrimitive();
            // This flag marks the primitive as the text part that the image-and-text panel
            // arranges. The image primitive below is marked the same way as the image part.
            this.textPrimitive.SetValue(
                        ImageAndTextLayoutPanel.IsTextPrimitiveProperty,
                        true);
            this.textPrimitive.Name = "ItemText";

            this.imagePrimitive = new ImagePrimitive();
            this.imagePrimitive.SetValue(
                        ImageAndTextLayoutPanel.IsImagePrimitiveProperty,
                        true);
            this.imagePrimitive.Name = "ItemText";

            ImageAndTextLayoutPanel panel = new ImageAndTextLayoutPanel();             
            // The image is placed ahead of the text, and WrapAroundChildren makes the panel's size
            // follow those two children.
            panel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            panel.AutoSizeMode = RadAutoSizeMode.WrapAroundChildren;            
            panel.Children.Add(this.textPrimitive);
            panel.Children.Add(this.imagePrimitive);

            this.Children.Add(panel);
        }

        protected override void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.Property == IsSelectedProperty)
            {
                // Each descendant gets the same value, so nested primitives report the item's
                // selection state.
                foreach (RadElement child in this.ChildrenHierarchy)
                {
                    child.SetValue(IsSelectedProperty, e.NewValue);
                }

                // A refresh is requested only when the element state is Loaded.
                if (this.ElementState == ElementState.Loaded)
                {
                    this.ElementTree.Control.Refresh();
                }
            }
            else if (e.Property == RadItem.TextProperty)
            {
                // A null Text is ignored, so the primitive keeps its last string. For example,
                // setting Text to null after "Tool window 1" still shows "Tool window 1".
                if (e.NewValue != null)
                {
                    this.textPrimitive.Text = (string)e.NewValue;
                }
            }
        }
    }
}
