/*
 * Draws and drives one visible row of a RadTreeView. Each TreeNodeUI is bound to a RadTreeNode
 * through AssociatedTreeNode. UpdateVisuals copies that node's text, colors, images, check state
 * and selection into the element, then SetCorrectBounds measures it and caches the size on the
 * node. Painting first lets the tree's OnDrawNode handler take over, then asks the tree's
 * LayoutHelper for the near-image, far-image and text rectangles and draws fill, border, option
 * element, images and text. Mouse events go to the tree together with the node; left clicks check,
 * select and expand or collapse the node, optionally through animations whose finish handler
 * performs a deferred toggle.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using Telerik.WinControls.Design;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.RenderGalleryCS;
using Telerik.WinControls.Enumerations;
using System.Drawing.Design;
using System.ComponentModel;
using Telerik.WinControls.Paint;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Telerik.WinControls.TextPrimitiveUtils;
using System.Drawing.Drawing2D;
using Telerik.WinControls.UI.Resources;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Visual element for a single tree row. Beyond its own appearance, it holds only copies pulled
    /// from AssociatedTreeNode, so one instance can be rebound to another node; rebinding clears
    /// its local colors and font.
    /// </summary>
    public class TreeNodeUI : LightVisualElement, IFillElement
    {
        #region Static

        #region Fields

        /// <summary>
        /// Owning tree view, set by the constructor. Layout, measuring, painting and most click
        /// handling dereference it, so an element is expected to have a tree before it is measured
        /// or painted.
        /// </summary>
        internal RadTreeView tree;
        /// <summary>
        /// Gradient fields; UpdateVisuals compares gradientStyle and numberOfColors against the
        /// node's values before assigning the matching properties.
        /// </summary>
        internal GradientStyles gradientStyle;
        internal float gradientAngle;
        internal float gradientPercentage;
        internal float gradientPercentage2;
        internal int numberOfColors;

        /// <summary>
        /// Scale passed to the most recent PaintElement call.
        /// </summary>
        SizeF lastScale;
        /// <summary>
        /// Size produced by SetCorrectBounds, by HTML text remeasuring, or taken from a newly
        /// hosted control. Setting it only stores the value; nothing here invalidates or relays out
        /// the element.
        /// </summary>
        private Size desiredSize = new Size();
        /// <summary>
        /// Shared by LabelBounds and LayoutBounds; its X shifts the rectangle that ShouldSkipPaint
        /// passes to the tree's OnDrawNode handler.
        /// </summary>
        private Rectangle labelBounds = new Rectangle();
        private Rectangle layoutBounds = Rectangle.Empty;
        /// <summary>
        /// Owner type used by the first property registrations below.
        /// </summary>
        private static readonly Type MY_TYPE = typeof(TreeNodeUI);

        #region RadProperties

        /// <summary>
        /// Per-element height, default 20; the ItemHeight setter stores negative values as 0.
        /// </summary>
        public static RadProperty ItemHeightProperty = RadProperty.Register(
           "ItemHeight",
           typeof(int),
           MY_TYPE,
           new RadElementPropertyMetadata((object)20,
           ElementPropertyOptions.None));

        /// <summary>
        /// Has no public setter; only ResetVisuals writes it, copying IsRootNode from a newly bound
        /// node.
        /// </summary>
        public static RadProperty IsRootNodeProperty = RadProperty.Register(
          "IsRootNode",
          typeof(bool),
          MY_TYPE,
          new RadElementPropertyMetadata(
              false, ElementPropertyOptions.None));

        /// <summary>
        /// Extra shift applied to the far image rectangle in PaintElement; its width part is
        /// negated when the tree is right-to-left.
        /// </summary>
        public static RadProperty FarImagePositionOffsetProperty = RadProperty.Register(
            "FarImagePositionOffset",
           typeof(SizeF),
           MY_TYPE,
           new RadElementPropertyMetadata(
               SizeF.Empty, ElementPropertyOptions.AffectsDisplay));

        /// <summary>
        /// When false, PaintElement skips only the text; fill, border, option element and images
        /// are still painted.
        /// </summary>
        public static RadProperty DrawTextProperty = RadProperty.Register(
           "DrawText",
           typeof(bool),
           MY_TYPE,
           new RadElementPropertyMetadata(
                   true, ElementPropertyOptions.AffectsDisplay));

        #endregion

        #endregion

        #endregion

        #region Ctors and initialization

        /// <summary>
        /// Registers TreeNodeUIStateManagerFactory for this type once, before any instance is
        /// created, so every TreeNodeUI resolves its element states through that factory.
        /// </summary>
        static TreeNodeUI()
        {
            ItemStateManagerFactoryRegistry.AddStateManagerFactory(new TreeNodeUIStateManagerFactory(), typeof(TreeNodeUI));
        }

        /// <summary>
        /// Binds the element to its owning tree; the data node is attached later through
        /// AssociatedTreeNode.
        /// </summary>
        public TreeNodeUI(RadTreeView tree)
        {
            this.tree = tree;
        }

        /// <summary>
        /// Sets the default look: visible and painted, a four-color linear fill, a transparent
        /// solid border and middle-left text. It also subscribes to the opacity and scale animation
        /// finish events. The animation settings are field initializers, so they already exist when
        /// this runs. DisposeManagedResources removes both subscriptions.
        /// </summary>
        protected override void InitializeFields()
        {
            base.InitializeFields();

            this.Visibility = ElementVisibility.Visible;
            this.ShouldPaint = true;

            this.NumberOfColors = 4;
            this.GradientStyle = GradientStyles.Linear;
            this.GradientPercentage = 0.45325878f;
            this.GradientPercentage2 = 0.45325878f;
            this.BorderColor = Color.Transparent;

            this.DrawFill = true;
            this.DrawBorder = true;
            this.BorderGradientStyle = GradientStyles.Solid;

            this.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // The opacity animation's finish event performs the collapse deferred by
            // AnimateForwardsCollapse; see OnAnimationFinished.
            this.animatedExpand.AnimationFinished += new AnimationFinishedEventHandler(this.OnAnimationFinished);
            this.animatedScaleExpand.AnimationFinished += new AnimationFinishedEventHandler(this.OnScaleAnimationFinished);
        }

        /// <summary>
        /// Removes the two finish handlers added in InitializeFields and stops both animations on
        /// this element before the base class releases its resources.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            this.animatedExpand.AnimationFinished -= new AnimationFinishedEventHandler(this.OnAnimationFinished);
            this.animatedScaleExpand.AnimationFinished -= new AnimationFinishedEventHandler(this.OnScaleAnimationFinished);
            this.animatedExpand.Stop(this);
            this.animatedScaleExpand.Stop(this);
           
            base.DisposeManagedResources();
        }

        #endregion

        #region Properties
      
        /// <summary>
        /// Example: assigning -5 stores 0; any non-negative value is stored unchanged.
        /// </summary>
        [Description("Gets or sets the arbitrary height for this particular node. Valid when the owning RadTreeViewElement's AllowArbitraryHeight property is set to true.")]
        public int ItemHeight
        {
            get
            {
                return (int)this.GetValue(ItemHeightProperty);
            }

            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                this.SetValue(ItemHeightProperty, value);
            }
        }

        /// <summary>
        /// Read-only; the value is copied from the bound node in ResetVisuals.
        /// </summary>
        [Browsable(false)]
        public bool IsRootNode
        {
            get
            {
                return (bool)this.GetValue(IsRootNodeProperty);
            }
        }

        [Category(RadDesignCategory.AppearanceCategory)]
        [RadPropertyDefaultValue("FarImagePositionOffset", typeof(TreeNodeUI))]
        public virtual SizeF FarImagePositionOffset
        {
            get
            {
                return (SizeF)this.GetValue(FarImagePositionOffsetProperty);
            }
            set
            {
                this.SetValue(FarImagePositionOffsetProperty, value);
            }
        }

        [Category(RadDesignCategory.AppearanceCategory)]
        [Description("Indicates whether the element should paint its text.")]
        [RadPropertyDefaultValue("DrawText", typeof(TreeNodeUI))]
        public bool DrawText
        {
            get
            {
                return (bool)this.GetValue(DrawTextProperty);
            }
            set
            {
                this.SetValue(DrawTextProperty, value);
            }
        }

        /// <summary>
        /// GetPreferredSizeCore adds the near image's width and offsets only while this is true.
        /// </summary>
        private bool showImage = true;
        internal bool ShowImage
        {
            get
            {
                return this.showImage;
            }
            set
            {
                this.showImage = value;
            }
        }

        /// <summary>
        /// RadItem shown instead of the element's own text. Assigning a different value through
        /// HostedItem runs HostItem, which adds it as a child, or disposes all children when it is
        /// null.
        /// </summary>
        private RadItem hostItem;
        internal RadItem HostedItem
        {
            get
            {
                return this.hostItem;
            }
            set
            {
                if (this.hostItem != value)
                {
                    this.hostItem = value;
                    this.HostItem();
                }
            }
        }

        /// <summary>
        /// Control shown over the row; while one is set, ShouldSkipPaint skips this element's
        /// painting entirely.
        /// </summary>
        private Control hostControl;
        /// <summary>
        /// Gets or sets the control hosted in this node.
        /// </summary>
        [Browsable(false)]
        public Control HostedControl
        {
            get
            {
                return this.hostControl;
            }
            // A new control gets this element's Location, becomes visible, and its size becomes
            // DesiredSize. Clearing the property hides the previous control, but the code here
            // neither removes nor disposes it.
            set
            {
                if (value != null)
                {
                    this.DesiredSize = value.Size;
                    value.Location = this.Location;
                    value.Visible = true;
                }
                else
                {
                    if (this.hostControl != null)
                    {
                        this.hostControl.Visible = false;
                    }
                }
                this.hostControl = value;
            }
        }

        /// <summary>
        /// Far-side image chosen by UpdateVisuals through node.SelectImage(false). It is painted in
        /// the far image rectangle and counted in the measured width when the node's ShowFarImage
        /// is on.
        /// </summary>
        private Image rightImage;
        internal Image FarImage
        {
            get
            {
                return this.rightImage;
            }
            set
            {
                this.rightImage = value;
            }
        }

        /// <summary>
        /// Results of CalculateImageBounds, recomputed in UpdateVisuals whenever the near or far
        /// image reference changes.
        /// </summary>
        private Rectangle imageBounds = new Rectangle();
        private Rectangle rightImageBounds = new Rectangle();

        /// <summary>
        /// Returns a rectangle the size of the image, vertically centered in the node's ItemHeight.
        /// Its X is one image width, or two widths when both the tree and this node show check
        /// boxes. With no image but a visible check box, it uses a 13×13 box at X 13; with neither,
        /// it returns Rectangle.Empty. Example: a 16×16 image, ItemHeight 20 and check boxes on
        /// give offset (20-16)/2 = 2 and bounds (32, 2, 16, 16). Both tree and associatedTreeNode
        /// must be set.
        /// </summary>
        protected internal Rectangle CalculateImageBounds(Image img)
        {
            int width = 0;
            int height = 0;
            
            Rectangle imageBounds = Rectangle.Empty;
            if (img != null)
            {
                int offset = 0;
                width = img.Size.Width;
                height = img.Size.Height;
                // An image as tall as the row or taller keeps offset 0 rather than getting a
                // negative one.
                if (height < this.associatedTreeNode.ItemHeight)
                {
                    offset += (this.associatedTreeNode.ItemHeight - height) / 2;
                }
                imageBounds = new Rectangle(width, offset, width, height);
                if (this.tree.CheckBoxes && this.associatedTreeNode.ShowCheckBox)
                {
                    imageBounds = new Rectangle(2 * width, offset, width, height);
                }
               
            }
            else if (this.tree.CheckBoxes && this.associatedTreeNode.ShowCheckBox)
            {
                int offset = 0;
                width = 13;
                height = 13;
                if (height < this.associatedTreeNode.ItemHeight)
                {
                    offset += (this.associatedTreeNode.ItemHeight - height) / 2;
                }
                imageBounds = new Rectangle(width, offset, width, height);
            }
            return imageBounds;
        }

        /// <summary>
        /// Character index where the secondary text segment starts; -1 means none, and PaintText
        /// then paints the whole text in one call.
        /// </summary>
        private int additionalTextStartPosition = -1;
        internal int AdditionalTextStartPosition
        {
            get
            {
                return this.additionalTextStartPosition;
            }
            set
            {
                this.additionalTextStartPosition = value;
            }
        }

        /// <summary>
        /// Exclusive end index of the highlighted segment; -1 means the segment runs to the end of
        /// the text.
        /// </summary>
        private int additionalTextEndPosition = -1;
        internal int AdditionalTextEndPosition
        {
            get
            {
                return this.additionalTextEndPosition;
            }
            set
            {
                this.additionalTextEndPosition = value;
            }
        }

        /// <summary>
        /// Copy of node.Checked kept current by UpdateVisuals.
        /// </summary>
        private bool isChecked;
        internal bool IsChecked
        {
            get
            {
                return this.isChecked;
            }
            set
            {
                this.isChecked = value;
            }
        }

        /// <summary>
        /// Marked AffectsDisplay and AffectsTheme. UpdateVisuals forces it to false unless the
        /// tree's AllowSelectedPath is on.
        /// </summary>
        public static RadProperty InSelectedPathProperty = RadProperty.Register(
        "InSelectedPath", typeof(bool), typeof(TreeNodeUI), new RadElementPropertyMetadata(
           false, ElementPropertyOptions.AffectsDisplay | ElementPropertyOptions.AffectsTheme));
        internal bool InSelectedPath
        {
            get
            {
                return (bool)this.GetValue(InSelectedPathProperty);
            }
            set
            {
                this.SetValue(InSelectedPathProperty, value);
            }
        }

        /// <summary>
        /// UpdateVisuals sets this when the tree and node both enable check boxes, or the node
        /// shows a radio button. Measuring and painting reserve room for the option element only
        /// while this is true and Text is not empty.
        /// </summary>
        public static RadProperty DrawCheckProperty = RadProperty.Register(
        "DrawCheck", typeof(bool), typeof(TreeNodeUI), new RadElementPropertyMetadata(
           true, ElementPropertyOptions.AffectsDisplay | ElementPropertyOptions.AffectsTheme));
        internal bool DrawCheck
        {
            get
            {
                return (bool)this.GetValue(DrawCheckProperty);
            }
            set
            {
                this.SetValue(DrawCheckProperty, value);
            }
        }

        /// <summary>
        /// Plain field access; readers get whatever SetCorrectBounds, the HTML text path or
        /// HostedControl last stored.
        /// </summary>
        internal Size DesiredSize
        {
            get
            {
                return desiredSize;
            }
            set
            {
                desiredSize = value;
            }
        }

        /// <summary>
        /// When true, PaintElement fills and borders the whole paint rectangle instead of only the
        /// text rectangle.
        /// </summary>
        public static RadProperty ImageInFillProperty = RadProperty.Register(
        "ImageInFill", typeof(bool), typeof(TreeNodeUI), new RadElementPropertyMetadata(
           false, ElementPropertyOptions.AffectsDisplay | ElementPropertyOptions.AffectsTheme));
        internal bool ImageInFill
        {
            get
            {
                return (bool)this.GetValue(ImageInFillProperty);
            }
            set
            {
                this.SetValue(ImageInFillProperty, value);
            }
        }

        /// <summary>
        /// Copy of node.CheckState kept current by UpdateVisuals.
        /// </summary>
        private ToggleState checkState;
        internal ToggleState CheckState
        {
            get
            {
                return this.checkState;
            }
            set
            {
                this.checkState = value;
            }
        }

        /// <summary>
        /// Data node this element currently shows. While it is null, the mouse handlers forward
        /// nothing, painting is skipped and UpdateVisuals returns at once.
        /// </summary>
        private RadTreeNode associatedTreeNode;
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        public RadTreeNode AssociatedTreeNode
        {
            get
            {
                return this.associatedTreeNode;
            }
            // Rebinding to a different node clears the locally set colors and font, so values
            // copied from the previous node do not carry over. Assigning the same node does
            // nothing.
            set
            {
                if (this.associatedTreeNode != value)
                {
                    this.associatedTreeNode = value;
                    this.ResetVisuals();
                }
            }
        }

        /// <summary>
        /// Clears the local values of the four back colors, both fore colors and the font, then
        /// re-applies the style so styled values show again. Finally, it copies the new node's
        /// IsRootNode; with a null node, IsRootNode keeps its previous value.
        /// </summary>
        private void ResetVisuals()
        {
            this.ResetValue(BackColorProperty, ValueResetFlags.Local);
            this.ResetValue(BackColor2Property, ValueResetFlags.Local);
            this.ResetValue(BackColor3Property, ValueResetFlags.Local);
            this.ResetValue(BackColor4Property, ValueResetFlags.Local);

            this.ResetValue(ForeColorProperty, ValueResetFlags.Local);
            this.ResetValue(ForeColor2Property, ValueResetFlags.Local);
            this.ResetValue(FontProperty, ValueResetFlags.Local);

            this.ReApplyStyle();

            if (this.associatedTreeNode != null)
            {
                this.SetValue(IsRootNodeProperty, this.associatedTreeNode.IsRootNode);
            }
        }

        private RadTreeNode associatedDragTreeNode;
        internal RadTreeNode AssociatedDragTreeNode
        {
            get
            {
                return this.associatedDragTreeNode;
            }
            set
            {
                this.associatedDragTreeNode = value;
            }
        }

        #region BackColor Properties

        /// <summary>
        /// Gets or sets the first checkbox back color.
        /// </summary>
        public static RadProperty CheckBoxBackColorProperty = RadProperty.Register(
                   "CheckBoxBackColor",
                    typeof(Color),
                    typeof(TreeNodeUI),
                    new RadElementPropertyMetadata(
                           Color.FromKnownColor(KnownColor.Control), ElementPropertyOptions.AffectsDisplay));

        /// <summary>
        /// The four CheckBoxBackColor properties below default to the system Control color and only
        /// affect display.
        /// </summary>
        [Category(RadDesignCategory.AppearanceCategory), Description("Gets or sets the first checkBox back color.")]
        [Editor(typeof(RadColorEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(RadColorEditorConverter))]
        public virtual Color CheckBoxBackColor
        {
            get { return (Color)this.GetValue(CheckBoxBackColorProperty); }
            set
            {
                this.SetValue(CheckBoxBackColorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the second checkbox back color.
        /// </summary>
        public static RadProperty CheckBoxBackColor2Property = RadProperty.Register(
                   "CheckBoxBackColor2",
                    typeof(Color),
                    typeof(TreeNodeUI),
                    new RadElementPropertyMetadata(
                           Color.FromKnownColor(KnownColor.Control), ElementPropertyOptions.AffectsDisplay));

        [Category(RadDesignCategory.AppearanceCategory), Description("Gets or sets the second checkBox back color.")]
        [Editor(typeof(RadColorEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(RadColorEditorConverter))]
        public virtual Color CheckBoxBackColor2
        {
            get { return (Color)this.GetValue(CheckBoxBackColor2Property); }
            set
            {
                this.SetValue(CheckBoxBackColor2Property, value);
            }
        }

        /// <summary>
        /// Gets or sets the third checkbox back color.
        /// </summary>
        public static RadProperty CheckBoxBackColor3Property = RadProperty.Register(
                   "CheckBoxBackColor3",
                    typeof(Color),
                    typeof(TreeNodeUI),
                    new RadElementPropertyMetadata(
                           Color.FromKnownColor(KnownColor.Control), ElementPropertyOptions.AffectsDisplay));

        [Category(RadDesignCategory.AppearanceCategory), Description("Gets or sets the third checkBox back color.")]
        [Editor(typeof(RadColorEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(RadColorEditorConverter))]
        public virtual Color CheckBoxBackColor3
        {
            get { return (Color)this.GetValue(CheckBoxBackColor3Property); }
            set
            {
                this.SetValue(CheckBoxBackColor3Property, value);
            }
        }

        /// <summary>
        /// Gets or sets the fourth checkbox back color.
        /// </summary>
        public static RadProperty CheckBoxBackColor4Property = RadProperty.Register(
                   "CheckBoxBackColor4",
                    typeof(Color),
                    typeof(TreeNodeUI),
                    new RadElementPropertyMetadata(
                           Color.FromKnownColor(KnownColor.Control), ElementPropertyOptions.AffectsDisplay));

        [Category(RadDesignCategory.AppearanceCategory), Description("Gets or sets the fourth checkBox back color.")]
        [Editor(typeof(RadColorEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(RadColorEditorConverter))]
        public virtual Color CheckBoxBackColor4
        {
            get { return (Color)this.GetValue(CheckBoxBackColor4Property); }
            set
            {
                this.SetValue(CheckBoxBackColor4Property, value);
            }
        }

        /// <summary>
        /// Gets or sets the second fore color of this node.
        /// </summary>
        public static RadProperty ForeColor2Property =
           RadProperty.Register("ForeColor2", typeof(Color), typeof(TreeNodeUI),
               new RadElementPropertyMetadata(Color.Green, ElementPropertyOptions.AffectsDisplay));

        /// <summary>
        /// Copied from the node by UpdateVisuals only when the node's ForeColor2 is not
        /// Color.Empty.
        /// </summary>
        [Category(RadDesignCategory.AppearanceCategory), Description("Gets or sets the second fore color.")]
        [Editor(typeof(RadColorEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(RadColorEditorConverter))]
        public virtual Color ForeColor2
        {
            get { return (Color)this.GetValue(ForeColor2Property); }
            set
            {
                this.SetValue(ForeColor2Property, value);
            }
        }
        #endregion
        #region Gradient
        /// <summary>
        /// The check box gradient defaults below are two colors, linear style, 90 degrees and 0.5
        /// for both percentages.
        /// </summary>
        public static RadProperty CheckBoxNumberOfColorsProperty = RadProperty.Register(
           "CheckBoxNumberOfColors",
           typeof(int),
           typeof(TreeNodeUI),
           new RadElementPropertyMetadata((object)2,
           ElementPropertyOptions.AffectsDisplay));

        /// <summary>
        /// Gets or sets the number of colors of the checkbox.
        /// </summary>
        [Category(RadDesignCategory.AppearanceCategory), Description("Gets or sets the check box number of colors.")]
        public virtual int CheckBoxNumberOfColors
        {
            get
            {
                return (int)this.GetValue(CheckBoxNumberOfColorsProperty);
            }

            set
            {
                this.SetValue(CheckBoxNumberOfColorsProperty, value);
            }
        }

        public static RadProperty CheckBoxGradientStyleProperty = RadProperty.Register(
            "CheckBoxGradientStyle",
           typeof(GradientStyles),
           typeof(TreeNodeUI),
           new RadElementPropertyMetadata((object)GradientStyles.Linear,
           ElementPropertyOptions.AffectsDisplay));

        /// <summary>
        /// Gets or sets the GradientStyle of the checkbox.
        /// </summary>
        [Category(RadDesignCategory.AppearanceCategory), Description("Gets or sets the checkbox GradientStyle")]
        public virtual GradientStyles CheckBoxGradientStyle
        {
            get
            {
                return (GradientStyles)this.GetValue(CheckBoxGradientStyleProperty);
            }

            set
            {
                this.SetValue(CheckBoxGradientStyleProperty, value);
            }
        }

        public static RadProperty CheckBoxGradientAngleProperty = RadProperty.Register(
           "CheckBoxGradientAngle",
           typeof(float),
           typeof(TreeNodeUI),
           new RadElementPropertyMetadata((object)90f,
           ElementPropertyOptions.AffectsDisplay));

        /// <summary>
        /// Gets or sets the gradient angle of the checkbox.
        /// </summary>
        [Category(RadDesignCategory.AppearanceCategory), Description("Gets or sets the GradientStyle")]
        public virtual float CheckBoxGradientAngle
        {
            get
            {
                return (float)this.GetValue(CheckBoxGradientAngleProperty);
            }
            set
            {
                this.SetValue(CheckBoxGradientAngleProperty, value);
            }
        }

        public static RadProperty CheckBoxGradientPercentageProperty =
                    RadProperty.Register("CheckBoxGradientPercentage",
                    typeof(float),
                    typeof(TreeNodeUI),
                    new RadElementPropertyMetadata((float)0.5,
                    ElementPropertyOptions.AffectsDisplay));

        [Category(RadDesignCategory.AppearanceCategory), Description("Gets or sets the checkbox gradient percentage")]
        public virtual float CheckBoxGradientPercentage
        {
            get
            {
                return (float)this.GetValue(CheckBoxGradientPercentageProperty);
            }
            set
            {
                this.SetValue(CheckBoxGradientPercentageProperty, value);
            }
        }

        public static RadProperty CheckBoxGradientPercentage2Property =
                    RadProperty.Register("CheckBoxGradientPercentage2",
                    typeof(float),
                    typeof(TreeNodeUI),
                    new RadElementPropertyMetadata((float)0.5,
                    ElementPropertyOptions.AffectsDisplay));

        [Category(RadDesignCategory.AppearanceCategory), Description("Gets or sets the checkbox second gradient percentage")]
        public virtual float CheckBoxGradientPercentage2
        {
            get
            {
                return (float)this.GetValue(CheckBoxGradientPercentage2Property);
            }
            set
            {
                this.SetValue(CheckBoxGradientPercentage2Property, value);
            }
        }

        public static RadProperty CheckBoxBorderColorProperty =
            RadProperty.Register("CheckBoxBorderColor",
            typeof(Color),
            typeof(TreeNodeUI),
            new RadElementPropertyMetadata(Color.FromKnownColor(KnownColor.ControlDarkDark),
            ElementPropertyOptions.AffectsDisplay));

        [Category(RadDesignCategory.AppearanceCategory), Description("Gets or sets the checkbox border color")]
        [Editor(typeof(RadColorEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(RadColorEditorConverter))]
        public virtual Color CheckBoxBorderColor
        {
            get
            {
                return ((Color)(this.GetValue(CheckBoxBorderColorProperty)));
            }
            set
            {
                this.SetValue(CheckBoxBorderColorProperty, value);
            }
        }

        /// <summary>
        /// Registered under the name MiddleStateCheckColor, which differs from this field's name;
        /// the wrapper property below uses the registered name.
        /// </summary>
        public static RadProperty MiddleStateProperty =
            RadProperty.Register("MiddleStateCheckColor",
            typeof(Color),
            typeof(TreeNodeUI),
            new RadElementPropertyMetadata(Color.Gray,
            ElementPropertyOptions.AffectsDisplay));

        [Category(RadDesignCategory.AppearanceCategory), Description("Gets or sets the indeterminate state check color")]
        public Color MiddleStateCheckColor
        {
            get
            {
                return ((Color)(this.GetValue(MiddleStateProperty)));
            }
            set
            {
                this.SetValue(MiddleStateProperty, value);
            }
        }

        /// <summary>
        /// Using this property you can get or set whether a check box show be showed in the node.
        /// </summary>
        public static RadProperty ShowCheckBoxProperty = RadProperty.Register(
        "ShowCheckBox", typeof(bool), typeof(TreeNodeUI), new RadElementPropertyMetadata(
           false, ElementPropertyOptions.AffectsLayout | ElementPropertyOptions.AffectsDisplay));

        /// <summary>
        /// Copied from the node by UpdateVisuals. A click toggles the check only when this and the
        /// tree's CheckBoxes are both true and the press lands in the option rectangle.
        /// </summary>
        [Category(RadDesignCategory.AppearanceCategory), Description("Gets or sets the ShowCheckBox value ")]
        internal bool ShowCheckBox
        {
            get
            {
                return ((bool)(this.GetValue(ShowCheckBoxProperty)));
            }
            set
            {
                this.SetValue(ShowCheckBoxProperty, value);
            }
        }

        /// <summary>
        /// Using this property you can get or set whether a radio button show be showed in the node.
        /// </summary>
        public static RadProperty ShowRadioButtonProperty = RadProperty.Register(
           "ShowRadioButton", typeof(bool), typeof(TreeNodeUI), new RadElementPropertyMetadata(
              false, ElementPropertyOptions.AffectsLayout | ElementPropertyOptions.AffectsDisplay));
        
        /// <summary>
        /// Unlike the check box, a radio button does not need the tree's CheckBoxes flag;
        /// OnMouseDown and UpdateVisuals treat this alone as enough.
        /// </summary>
        [Category(RadDesignCategory.AppearanceCategory), Description("Gets or sets the ShowCheckBox value ")]
        internal bool ShowRadioButton
        {
            get
            {
                return ((bool)(this.GetValue(ShowRadioButtonProperty)));
            }
            set
            {
                this.SetValue(ShowRadioButtonProperty, value);
            }
        }

        /// <summary>
        /// Copy of node.Selected. PaintElement draws an ActiveBorder frame for it when the tree
        /// uses default selection, and PaintElementSkin picks the selected visual style.
        /// </summary>
        public static RadProperty SelectedProperty = RadProperty.Register(
        "Selected", typeof(bool), typeof(TreeNodeUI), new RadElementPropertyMetadata(
           false, ElementPropertyOptions.AffectsDisplay | ElementPropertyOptions.AffectsTheme));

        [Category(RadDesignCategory.AppearanceCategory), Description("Gets or sets the selected state")]
        internal bool Selected
        {
            get
            {
                return ((bool)(this.GetValue(SelectedProperty)));
            }
            set
            {
                this.SetValue(SelectedProperty, value);
            }
        }

        public static RadProperty NormalStateCheckColorProperty = RadProperty.Register(
        "NormalStateCheckColor", typeof(Color), typeof(TreeNodeUI), new RadElementPropertyMetadata(
           Color.Black, ElementPropertyOptions.AffectsDisplay));
        
        [Category(RadDesignCategory.AppearanceCategory), Description("Gets or sets the normal state check color")]
        public Color NormalStateCheckColor
        {
            get
            {
                return ((Color)(this.GetValue(NormalStateCheckColorProperty)));
            }
            set
            {
                this.SetValue(NormalStateCheckColorProperty, value);
            }
        }

        #endregion

        /// <summary>
        /// Reads and writes labelBounds, whose X offsets the custom-draw rectangle.
        /// </summary>
        public Rectangle LabelBounds
        {
            get
            {
                return this.labelBounds;
            }
            set
            {
                this.labelBounds = value;
            }
        }

        /// <summary>
        /// Reads and writes the same labelBounds field as LabelBounds.
        /// </summary>
        internal Rectangle LayoutBounds
        {
            get
            {
                return this.labelBounds;
            }
            set
            {
                this.labelBounds = value;
            }
        }
        #endregion

        /// <summary>
        /// Set when AnimateImage first registers an animatable image; while it is true, no further
        /// image is registered for this element.
        /// </summary>
        private bool currentlyAnimating = false;
      
        /// <summary>
        /// Opacity animation reused for every subtree element this row animates; the collapse and
        /// expand methods overwrite its start and end values before each use.
        /// </summary>
        internal AnimatedPropertySetting animatedExpand =
            new AnimatedPropertySetting(LightVisualElement.OpacityProperty, 1d, 1d, 4, 40);

        /// <summary>
        /// Rotation applied to subtree elements only when the tree's
        /// AllowCollapseExpandAngleTransformAnimation is on; no finish handler is attached to it.
        /// </summary>
        internal AnimatedPropertySetting animatedAngleExpand =
            new AnimatedPropertySetting(RadElement.AngleTransformProperty, 0f, 0f, 16, 40);

        /// <summary>
        /// Scale from 1 to 1.1; only its finish event is used here, to refresh the tree and
        /// repaint.
        /// </summary>
        internal AnimatedPropertySetting animatedScaleExpand =
            new AnimatedPropertySetting(RadElement.ScaleTransformProperty, new SizeF(1f, 1f), new SizeF(1.1f, 1.1f), 4, 40);

        /// <summary>
        /// Clears the text, far image and size, and also clears the node's cached
        /// PreferredTreeNodeUISize. The next SetCorrectBounds therefore measures again instead of
        /// reusing the old cached size.
        /// </summary>
        protected internal virtual void Reset()
        {
            base.Text = string.Empty;
            this.rightImage = null;
            this.Size = Size.Empty;
            if (this.associatedTreeNode != null)
            {
                this.associatedTreeNode.PreferredTreeNodeUISize = Size.Empty;
            }
        }

        /// <summary>
        /// Called for an expanded node. It fades every tree element that belongs to the node's
        /// subtree from opacity 1 to 0, walking the list from the end. The collapse itself is
        /// deferred: the tree's nodeToToggle is set on index 0 and animationRunning is set, so
        /// OnAnimationFinished toggles the node when the fade ends. A node with no children, or no
        /// matching elements, is neither animated nor queued.
        /// </summary>
        private void AnimateForwardsCollapse(RadTreeNode node)
        {
            if (node.Nodes.Count > 0)
            {
                List<TreeNodeUI> associatedChildren = this.GetAllAssociatedNodes(node);
                for (int i = associatedChildren.Count - 1; i >= 0; i--)
                {
                    animatedExpand.StartValue = 1d;
                    this.animatedExpand.EndValue = 0d;
                    this.animatedExpand.RemoveAfterApply = true;
                    this.animatedExpand.ApplyEasingType = RadEasingType.Linear;
                    this.animatedExpand.UnapplyEasingType = RadEasingType.Linear;
                    this.tree.animationRunning = true;
                    
                    if (i == 0)
                    {
                        this.tree.nodeToToggle = node;
                    }

                    this.animatedExpand.ApplyValue(associatedChildren[i]);

                    if (this.tree.AllowCollapseExpandAngleTransformAnimation)
                    {
                        this.animatedAngleExpand.StartValue = 0f;
                        this.animatedAngleExpand.EndValue = 360f;
                        this.animatedAngleExpand.ApplyEasingType = RadEasingType.Linear;
                        this.animatedAngleExpand.UnapplyEasingType = RadEasingType.Linear;

                        this.animatedAngleExpand.ApplyValue(associatedChildren[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Called for a collapsed node. It toggles the node first and only then collects its
        /// subtree elements. Each one fades from 0 to 1 and, when enabled, rotates from 360 back to
        /// 0. Unlike the forwards case, nodeToToggle is not set, so the finish handler only clears
        /// animationRunning.
        /// </summary>
        private void AnimateBackWardsCollapse(RadTreeNode node)
        {
            node.Toggle();

            if (node.Nodes.Count > 0)
            {
                List<TreeNodeUI> associatedChildren = this.GetAllAssociatedNodes(node);
                for (int i = associatedChildren.Count - 1; i >= 0; i--)
                {
                    this.animatedExpand.StartValue = 0d;
                    this.animatedExpand.EndValue = 1d;
                    this.animatedExpand.ApplyEasingType = RadEasingType.Linear;
                    this.animatedExpand.UnapplyEasingType = RadEasingType.Linear;
                    this.tree.animationRunning = true;

                    this.animatedExpand.ApplyValue(associatedChildren[i]);

                    if (this.tree.AllowCollapseExpandAngleTransformAnimation)
                    {
                        this.animatedAngleExpand.StartValue = 360f;
                        this.animatedAngleExpand.EndValue = 0f;
                        this.animatedAngleExpand.ApplyEasingType = RadEasingType.Linear;
                        this.animatedAngleExpand.UnapplyEasingType = RadEasingType.Linear;

                        this.animatedAngleExpand.ApplyValue(associatedChildren[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the animation from the current state: an expanded node fades out and collapses
        /// afterwards, while a collapsed node expands at once and then fades in.
        /// </summary>
        internal void HandleAnimations(RadTreeNode node)
        {
            if (node.Expanded)
            {
                this.AnimateForwardsCollapse(node);
                return;
            }
            else
            {
                this.AnimateBackWardsCollapse(node);
            }
        }

        /// <summary>
        /// Scans the tree element's Items and keeps each element whose associated node is reported
        /// by toggledNode.Contains. It returns an empty list when the node or its TreeView is null.
        /// Each item is cast with as and then dereferenced, so every item in that collection is
        /// expected to be a TreeNodeUI.
        /// </summary>
        private List<TreeNodeUI> GetAllAssociatedNodes(RadTreeNode toggledNode)
        {
            List<TreeNodeUI> references = new List<TreeNodeUI>();
            if ((toggledNode != null) && (toggledNode.TreeView != null))
            {
                RadItemOwnerCollection items = toggledNode.TreeView.TreeViewElement.Items;
                int count = items.Count;
                for (int i = 0; i < count; i++)
                {
                    TreeNodeUI item = items[i] as TreeNodeUI;
                    if (toggledNode.Contains(item.associatedTreeNode))
                    {
                        references.Add(item);
                    }
                }
            }
            return references;
        }

        /// <summary>
        /// Entry points that let other classes in the assembly run the protected mouse handlers
        /// directly.
        /// </summary>
        internal void DoMouseDown(MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        internal void DoMouseUp(MouseEventArgs e)
        {
            OnMouseUp(e);
        }

        /// <summary>
        /// Reports the press to the tree's OnNodeMouseDown for any button, then handles the left
        /// button. In SingleClick toggle mode, a press inside the option rectangle flips Checked,
        /// then the press ends editing and selects the node. A node with children is then expanded
        /// or collapsed, animated when allowed. Otherwise a double click only toggles expansion,
        /// and a single click does the check and selection steps without expanding. Unbound
        /// elements go straight to the base handler.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (this.associatedTreeNode != null)
            {
                if (this.tree != null)
                {
                    this.tree.OnNodeMouseDown(this.associatedTreeNode, e);
                }
                if (e.Button == MouseButtons.Left)
                {
                    if ((this.tree != null) && (this.tree.ToggleMode == ToggleMode.SingleClick))
                    {
                        if (this.associatedTreeNode != null)
                        {
                            // e.X and e.Y are tested against the option rectangle unchanged, so
                            // LayoutHelper's rectangle must be in this element's coordinates.
                            if (((this.tree.CheckBoxes && this.ShowCheckBox) ||
                                this.ShowRadioButton) &&
                                (this.tree.LayoutHelper.GetOptionElementRect(this).Contains(e.X, e.Y)))
                            {
                                this.associatedTreeNode.Checked = !this.associatedTreeNode.Checked;
                            }

                            // EndEdit(false) runs first, so an open editor is asked to finish
                            // before selection moves. If it refuses while an editor is still
                            // active, focus returns to the editor and the node is not selected.
                            if (this.tree.EndEdit(false) || this.tree.ActiveEditor == null)
                            {
                                this.tree.HandleNodeSelection(this.associatedTreeNode);
                            }
                            else
                            {
                                RadItem itemEditor = (this.tree.ActiveEditor as RadItem);
                                if (itemEditor != null)
                                {
                                    itemEditor.Focus();
                                }
                            }
                        }
                        if (this.associatedTreeNode != null && this.associatedTreeNode.Nodes.Count > 0)
                        {
                            if (this.tree.AllowCollapseExpandAnimation)
                            {
                                this.HandleAnimations(this.associatedTreeNode);
                            }
                            else
                            {
                                this.associatedTreeNode.Toggle();
                            }
                        }
                    }
                    else if (e.Clicks > 1)
                    {
                        if (this.tree.AllowCollapseExpandAnimation)
                        {
                            this.HandleAnimations(this.associatedTreeNode);
                        }
                        else
                        {
                            this.associatedTreeNode.Toggle();
                        }
                    }
                    else if (this.associatedTreeNode != null)
                    {
                        if ((this.tree.CheckBoxes && this.ShowCheckBox) || this.ShowRadioButton)
                        {
                            if (this.tree.LayoutHelper.GetOptionElementRect(this).Contains(e.X, e.Y))
                            {
                                this.associatedTreeNode.Checked = !this.associatedTreeNode.Checked;
                            }
                        }

                        if (this.tree.EndEdit(false) || this.tree.ActiveEditor == null)
                        {
                            this.tree.HandleNodeSelection(this.associatedTreeNode);
                        }
                        else
                        {
                            RadItem itemEditor = (this.tree.ActiveEditor as RadItem);
                            if (itemEditor != null)
                            {
                                itemEditor.Focus();
                            }
                        }
                    }
                }
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// When the scale animation ends, asks the tree for a UI update with arguments (true,
        /// false) and repaints this element.
        /// </summary>
        private void OnScaleAnimationFinished(object sender, AnimationStatusEventArgs e)
        {
            this.tree.UpdateUI(true, false);
            this.Invalidate();
        }

        /// <summary>
        /// Completes the collapse deferred by AnimateForwardsCollapse. While the tree still marks
        /// an animation as running, it clears the flag, toggles nodeToToggle if one was stored and
        /// clears it. Later finish events then find animationRunning false and do nothing, so the
        /// node toggles once.
        /// </summary>
        private void OnAnimationFinished(object sender, AnimationStatusEventArgs e)
        {
            // An unbound element asks the tree for a UI update with (false, false) before the
            // toggle logic runs.
            if (this.associatedTreeNode == null)
                this.tree.UpdateUI(false, false);

            if (this.tree != null)
            {
                if (this.tree.animationRunning)
                {
                    this.tree.animationRunning = false;
                    if (this.tree.nodeToToggle != null)
                    {
                        this.tree.nodeToToggle.Toggle();
                        this.tree.nodeToToggle = null;
                    }
                }
            }
        }

        /// <summary>
        /// This and the following mouse overrides forward the event to the tree's matching OnNode
        /// method with the associated node. They do so only when both the node and the tree are
        /// set, and they always call the base handler afterwards.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if ((this.associatedTreeNode != null) && (this.tree != null))
            {
                this.tree.OnNodeMouseUp(this.associatedTreeNode, e);
            }
            base.OnMouseUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if ((this.associatedTreeNode != null) && (this.tree != null))
            {
                this.tree.OnNodeMouseMove(this.associatedTreeNode, e);
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            if ((this.associatedTreeNode != null) && (this.tree != null))
            {
                this.tree.OnNodeMouseEnter(this.associatedTreeNode);
            }
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if ((this.associatedTreeNode != null) && (this.tree != null))
            {
                this.tree.OnNodeMouseLeave(this.associatedTreeNode);
            }
            base.OnMouseLeave(e);
        }

        protected override void OnMouseHover(EventArgs e)
        {
            if ((this.associatedTreeNode != null) && (this.tree != null))
            {
                this.tree.OnNodeMouseHover(this.associatedTreeNode);
            }
            base.OnMouseHover(e);
        }

        /// <summary>
        /// Sets opacity to 1 and then removes the local value, so the element no longer keeps an
        /// opacity left by a fade and falls back to its styled or default value.
        /// </summary>
        protected internal virtual void ResetOpacity()
        {
            this.Opacity = 1d;
            this.ResetValue(OpacityProperty);
        }

        /// <summary>
        /// Clears the selected state; an element that is already unselected is left untouched.
        /// </summary>
        protected internal virtual void ResetSelect()
        {
            if (this.Selected)
            {
                this.Selected = false;
            }
        }

        /// <summary>
        /// Right-to-left changes are mirrored into Format's flags. When HTML rendering is not
        /// disabled, a text change sets UseHTMLRendering from whether the text is in HTML mode. If
        /// HTML is then allowed, the text is parsed into textBlock with the current fore color,
        /// font and alignment, and DesiredSize is remeasured. Base handling runs after these
        /// updates.
        /// </summary>
        protected override void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            if (e.Property == RightToLeftProperty)
            {
                ToggleRTL((bool)e.NewValue);
            }
            else if (e.Property == RadItem.TextProperty)
            {
                string text = (string)e.NewValue;
                if (!this.DisableHTMLRendering)
                {
                    this.UseHTMLRendering = TinyHTMLParsers.IsHTMLMode(text);
                    if (AllowHTMLRendering())
                    {
                        using (StringFormat format = new StringFormat())
                        {
                            this.textBlock = TinyHTMLParsers.Parse(text, this.ForeColor, this.Font.Name,
                                                                       this.Font.Size, this.Font.Style, this.Alignment);
                          
                            Size size = this.GetPreferredSizeCore(this.Size);
                            this.DesiredSize = new Size(size.Width, size.Height);
                        }
                    }
                }
            }
            base.OnPropertyChanged(e);
        }

        /// <summary>
        /// Adds or removes only the DirectionRightToLeft flag, leaving other flags such as NoWrap,
        /// which the measuring code reads, as they were.
        /// </summary>
        private void ToggleRTL(bool rtl)
        {
            if (rtl)
            {
                this.Format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
            }
            else
            {
                this.Format.FormatFlags &= ~StringFormatFlags.DirectionRightToLeft;
            }
        }

        /// <summary>
        /// Uses the node's cached PreferredTreeNodeUISize when it is not empty; otherwise it
        /// measures with GetPreferredSizeCore and stores the result on the node. Because of this
        /// cache, a change that alters the measured size only takes effect after the cache is
        /// cleared, as Reset does.
        /// </summary>
        protected internal virtual void SetCorrectBounds()
        {
            if (this.associatedTreeNode != null &&
                this.associatedTreeNode.PreferredTreeNodeUISize != Size.Empty)
            {
                Size preferred = this.associatedTreeNode.PreferredTreeNodeUISize;                
                this.DesiredSize = preferred;
            }
            else
            {
                Size preferred = this.GetPreferredSizeCore(this.Size);
                this.DesiredSize = new Size(preferred.Width, preferred.Height);
                if (this.associatedTreeNode != null &&
                    this.associatedTreeNode.PreferredTreeNodeUISize == Size.Empty)
                {
                    this.associatedTreeNode.PreferredTreeNodeUISize = DesiredSize;
                }
            }            
        }

        /// <summary>
        /// With AutoSize off, the base measurement is returned. Otherwise the width is built from
        /// the content width plus offsets, images, the option element and padding. The height is
        /// the row height, raised to fit hosted content when that is taller.
        /// </summary>
        public override Size GetPreferredSizeCore(Size proposedSize)
        {
            if (!this.AutoSize)
            {
                return base.GetPreferredSizeCore(proposedSize);
            }
                        
            Size size = Size.Empty;
            Size altSize = Size.Empty;
          
            // A hosted control takes precedence over a hosted item; either one also provides
            // altSize for the height check at the end.
            if (this.HostedControl != null)
            {
                size = this.HostedControl.GetPreferredSize(proposedSize);
                altSize = size;
            }
            else if (this.HostedItem != null)
            {
                size = this.HostedItem.GetPreferredSize(proposedSize);
                altSize = this.HostedItem.GetPreferredSize(proposedSize);
            }

            // Whenever Text is not null, the text measurement replaces any hosted width, so a
            // hosted element's width counts only when Text is null.
            if (this.Text != null)
            {
                Graphics graphics = TelerikPaintHelper.CreateMeasurementGraphics();
                if (!AllowHTMLRendering())
                {                                        
                    size = Size.Ceiling(graphics.MeasureString(Text, Font, 0, StringFormat.GenericDefault));
                }
                else
                {
                    using (StringFormat stringFormat = new StringFormat())
                    {
                        // Wrapping follows the absence of NoWrap in Format, while the measuring
                        // box is unbounded in both directions.
                        bool wrapText = (this.Format.FormatFlags & StringFormatFlags.NoWrap) == 0;
                        size = Size.Ceiling(textBlock.GetTextSize(new SizeF(float.MaxValue, float.MaxValue),
                            true, stringFormat, TextFormatFlags.Default, wrapText));
                    }
                }

                graphics.Dispose();
            }                       

            // Example: text 60 wide, a 16-wide shown near image, a drawn check box and padding 2+2
            // give 60 + 2×OptionElementOffset + (16 + ImageOffset + OptionElementOffset) +
            // (OptionElementWidth + OptionElementOffset) + 4.
            size.Width += LayoutHelper.OptionElementOffset * 2;

            if (this.Image != null &&
                  this.showImage == true)
            {
                size.Width += Image.Size.Width;
                size.Width += LayoutHelper.ImageOffset + LayoutHelper.OptionElementOffset;
            }

            // Same condition PaintElement uses to draw the option element, so the measured width
            // and the painted content agree.
            if (this.DrawCheck && this.Text != "")
            {
                size.Width += LayoutHelper.OptionElementWidth + LayoutHelper.OptionElementOffset;
            }

            size.Width += this.Padding.Horizontal;
            // The height ignores the text measurement and takes the tree's ItemHeight, unless the
            // node's own height applies below.
            size.Height = tree.ItemHeight; 

            if (this.AssociatedTreeNode != null)
            {
                if (this.AssociatedTreeNode.ShowFarImage &&
                    this.rightImage != null)
                {
                    size.Width += rightImage.Size.Width;
                    size.Width += LayoutHelper.ImageOffset + LayoutHelper.OptionElementOffset;
                }

                if (this.tree.AllowArbitraryItemHeight == true)
                {
                    size.Height = this.AssociatedTreeNode.ItemHeight;
                }
            }            

            // altSize is non-empty only for hosted content. Example: a hosted control 30 high in a
            // 20-high row gives a height of 30 + ImageOffset.
            if (altSize != Size.Empty)
            {
                altSize.Height += LayoutHelper.ImageOffset;

                if (altSize.Height > size.Height)
                {
                    size.Height = altSize.Height;
                }
            }

            return size;
        }
        
        /// <summary>
        /// Renders the element onto a transparent background with no rotation and unit scale.
        /// </summary>
        public Bitmap GetItemBitmap()
        {
            return GetAsBitmap(Brushes.Transparent, 0f, new SizeF(1f, 1f));
        }

        /// <summary>
        /// Painting is skipped for an unbound element, one showing a hosted control, or one with
        /// zero width or height. Otherwise the tree's OnDrawNode is raised with a rectangle of the
        /// element's size shifted right by labelBounds.X. If the handler clears DrawDefault, the
        /// element skips its own painting and leaves it to the handler.
        /// </summary>
        private bool ShouldSkipPaint(IGraphics g)
        {
            if (this.associatedTreeNode == null || this.HostedControl != null)
                return true;

            Size size = this.Size;
            if ((size.Width <= 0) || (this.Size.Height <= 0))
                return true;                       

            if (this.tree != null)
            {
                DrawTreeViewNodeEventArgs drawArgs =
                    new DrawTreeViewNodeEventArgs(this.associatedTreeNode, g,
                    new Rectangle(new Point(0 + labelBounds.X + Point.Empty.X,
                        0 + Point.Empty.Y), Size));

                this.tree.OnDrawNode(drawArgs);
                if (!drawArgs.DrawDefault)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Registers an animatable image, such as a multi-frame GIF, with ImageAnimator so
        /// OnFrameChanged repaints on each frame change; once currentlyAnimating is set, no further
        /// image is registered.
        /// </summary>
        private void AnimateImage(Image image)
        {
            if (ImageAnimator.CanAnimate(image) && !currentlyAnimating)
            {
                ImageAnimator.Animate(image, new EventHandler(this.OnFrameChanged));
                this.currentlyAnimating = true;
            }
        }

        private void OnFrameChanged(object o, EventArgs e)
        {
            this.Invalidate();
        }
       
        /// <summary>
        /// Unbounded size passed to MeasureOverride when PaintText needs the natural width of a
        /// text segment.
        /// </summary>
        private static SizeF infinitySize = new SizeF(float.PositiveInfinity, float.PositiveInfinity);

        /// <summary>
        /// Gets the near image, far image and text rectangles from LayoutHelper and moves the far
        /// image by FarImagePositionOffset. It then paints, in order: fill and border, a default
        /// selection frame, the option element, both images and the text. With a hosted item, the
        /// fill, border, frame and text are left to it; only the option element and images are
        /// drawn.
        /// </summary>
        protected override void PaintElement(IGraphics g, float angle, SizeF scale)
        {
            if (this.ShouldSkipPaint(g))
            {
                return;
            }

            this.lastScale = scale;

            //if this needs Drawing
            bool drawCheckDraw = this.DrawCheck && this.Text != "";

            Rectangle rightOrLeftImageBounds = this.tree.LayoutHelper.GetNearImageRect(this, drawCheckDraw);
            Rectangle farImageDrawingRect = this.tree.LayoutHelper.GetFarImageRect(this, drawCheckDraw);
            
            Rectangle drawingRectangle = this.tree.LayoutHelper.GetTextRect(rightOrLeftImageBounds,
                farImageDrawingRect, this.Size.Height);

            if (this.tree.RightToLeft == System.Windows.Forms.RightToLeft.No)
            {
                farImageDrawingRect.Location = Point.Add(farImageDrawingRect.Location,
                    Size.Round(this.FarImagePositionOffset));
            }
            else
            {
                // In right-to-left layout, the horizontal offset is negated; for example, an
                // offset of (5, 2) moves the far image by (-5, 2).
                farImageDrawingRect.Location = Point.Add(farImageDrawingRect.Location,
                    new Size(-(int)FarImagePositionOffset.Width, (int)FarImagePositionOffset.Height));
            }

            if (this.hostItem == null)
            {
                Padding border = this.BorderThickness;
                Rectangle rect = Rectangle.Round(this.GetPaintRectangle(border.Left, angle, scale));
                // Full row selection applies only when lines are hidden. In that case, or with
                // ImageInFill, the whole paint rectangle is filled; otherwise only the text
                // rectangle is.
                bool fullRowSelect = !tree.ShowLines && tree.FullRowSelect;

                if (!this.ImageInFill && !fullRowSelect)
                {
                    rect = drawingRectangle;
                }

                if (this.DrawFill)
                    base.PaintFill(g, angle, scale, rect);

                if (this.DrawBorder)
                    this.PaintBorder(g, angle, scale, rect);

                if (this.AssociatedTreeNode != null)
                {                   
                    if (this.Selected &&
                        this.tree.UseDefaultSelection == true)
                    {
                        // The frame is one pixel narrower and shorter, so that its right and
                        // bottom edges stay inside rect.
                        g.DrawRectangle(new Rectangle(rect.X, rect.Y, rect.Width - 1, rect.Height - 1),
                           SystemColors.ActiveBorder);
                    }
                }
            }

            if (drawCheckDraw)
            {
                DrawOptionElement(g);

            }           

            // An empty rectangle from LayoutHelper means there is no image to draw; UpdateFrames
            // advances any registered animation before the current frame is drawn.
            if (rightOrLeftImageBounds != Rectangle.Empty)
            {
                this.AnimateImage(this.Image);
                ImageAnimator.UpdateFrames();
                g.DrawImage(rightOrLeftImageBounds, this.Image, System.Drawing.ContentAlignment.MiddleCenter, true);
            }
            
            if (farImageDrawingRect != Rectangle.Empty)
            {
                this.AnimateImage(this.rightImage);
                ImageAnimator.UpdateFrames();
                g.DrawImage(farImageDrawingRect, this.rightImage, System.Drawing.ContentAlignment.MiddleCenter, true);
            }

            if (this.hostItem == null && this.DrawText)
            {
                this.PaintText(g, drawingRectangle);
            }
        }

        /// <summary>
        /// Translates the layout matrix by Location once the element is loaded. An element that is
        /// not loaded, or that sits at (0, 0), returns false and gets no translation. Example:
        /// Location (20, 40) appends a translation of 20 and 40.
        /// </summary>
        protected override bool PerformLayoutTransformation(ref RadMatrix matrix)
        {
            if (this.ElementState != ElementState.Loaded)
            {
                return false;
            }

            Point location = this.Location;

            if (location.IsEmpty)
            {
                return false;
            }

            matrix.Translate(location.X, location.Y, MatrixOrder.Append);
            return true;
        }

        /// <summary>
        /// Delegates to the node's OptionElement, which draws at the center point LayoutHelper
        /// computes for this element; the node must be bound.
        /// </summary>
        private void DrawOptionElement(IGraphics g)
        {
            PointF optionElementCenter = this.tree.LayoutHelper.GetOptionElementCenter(this);
            this.associatedTreeNode.OptionElement.Draw(g, optionElementCenter, this);
        }

        /// <summary>
        /// Adds the hosted item only when the element has no children yet, first placing it at the
        /// text rectangle's location. When children already exist, a new item is not added. A null
        /// hosted item disposes all children.
        /// </summary>
        private void HostItem()
        {
            if (this.HostedItem != null)
            {
                if (this.Children.Count == 0)
                {
                    if (this.hostItem != null)
                    {
                        bool drawCheckDraw = this.DrawCheck && this.Text != "";

                        Rectangle rightOrLeftImageBounds = this.tree.LayoutHelper.GetNearImageRect(this, drawCheckDraw);
                        Rectangle farImageDrawingRect = this.tree.LayoutHelper.GetFarImageRect(this, drawCheckDraw);

                        Rectangle drawingRectangle = this.tree.LayoutHelper.GetTextRect(rightOrLeftImageBounds,
                            farImageDrawingRect, this.Size.Height);

                        this.hostItem.Location = drawingRectangle.Location;
                    }
                    this.Children.Add(this.hostItem);
                }
            }
            else
            {
                this.DisposeChildren();
            }
        }

        /// <summary>
        /// Created on first access and initialized from the current RightToLeft value;
        /// OnPropertyChanged keeps its direction flag in step with later changes.
        /// </summary>
        [Browsable(false)]
        [Localizable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StringFormat Format
        {
            get
            {
                if (this.format == null)
                {
                    this.format = new StringFormat();
                    this.ToggleRTL(RightToLeft);
                }
                return this.format;
            }
        }

        private StringFormat format;

        /// <summary>
        /// Paints the text left-aligned in rect. With AdditionalTextStartPosition set, the text is
        /// split at the start index, and at the end index when that is set, into up to three
        /// trimmed segments. Each segment is painted after the previous one is measured and the
        /// rectangle is moved right by its width. Example: "Hello World" with start 6 and end -1
        /// paints "Hello", then "World" at rect.X + width("Hello") - 1.
        /// </summary>
        private void PaintText(IGraphics g, Rectangle rect)
        {
            TextParams paramsData = this.CreateTextParams();
            paramsData.alignment = System.Drawing.ContentAlignment.MiddleLeft;

            paramsData.paintingRectangle = rect;
            if (this.AdditionalTextStartPosition != -1)
            {
                if (this.AdditionalTextEndPosition != -1)
                {
                    StringBuilder builder = new StringBuilder();
                    StringBuilder builderToHighlight = new StringBuilder();
                    StringBuilder builderAfter = new StringBuilder();

                    for (int i = 0; i < this.Text.Length; i++)
                    {
                        if (i < this.AdditionalTextStartPosition)
                        {
                            builder.Append(this.Text[i]);
                        }
                        else if (i >= this.additionalTextStartPosition &&
                           i < this.AdditionalTextEndPosition)
                        {
                            builderToHighlight.Append(this.Text[i]);
                        }
                        else if (i >= this.AdditionalTextEndPosition)
                        {
                            builderAfter.Append(this.Text[i]);
                        }
                    }

                    paramsData.text = builder.ToString().Trim();
                    textPrimitiveImpl.PaintPrimitive(g, paramsData);

                    SizeF size = textPrimitiveImpl.MeasureOverride(infinitySize, paramsData);
                    // Each following segment starts at the previous X plus the measured width
                    // minus 4. Example: X 10, width 100 and a measured 30 give X 36 and width 66
                    // for the highlighted part.
                    rect = new Rectangle(rect.X + (int)size.Width - 4, rect.Y, rect.Width - (int)size.Width - 4, rect.Height);

                    paramsData.text = builderToHighlight.ToString().Trim();
                    paramsData.paintingRectangle = rect;
                    textPrimitiveImpl.PaintPrimitive(g, paramsData);

                    size = textPrimitiveImpl.MeasureOverride(infinitySize, paramsData);
                    rect = new Rectangle(rect.X + (int)size.Width - 4, rect.Y, rect.Width - (int)size.Width, rect.Height);

                    paramsData.text = builderAfter.ToString().Trim();
                    paramsData.paintingRectangle = rect;
                    textPrimitiveImpl.PaintPrimitive(g, paramsData);
                }
                else
                {
                    StringBuilder builder = new StringBuilder();
                    StringBuilder builderAfter = new StringBuilder();

                    for (int i = 0; i < this.Text.Length; i++)
                    {
                        if (i < this.AdditionalTextStartPosition)
                        {
                            builder.Append(this.Text[i]);
                        }
                        else if (i >= this.AdditionalTextStartPosition)
                        {
                            builderAfter.Append(this.Text[i]);
                        }
                    }

                    paramsData.text = builder.ToString().Trim();
                    textPrimitiveImpl.PaintPrimitive(g, paramsData);

                    SizeF size = textPrimitiveImpl.MeasureOverride(infinitySize, paramsData);
                    // Floating-point rectangle: this two-segment case shifts by the measured width
                    // minus 1 instead of 4.
                    RectangleF afterRect = new RectangleF(rect.X + size.Width - 1f, rect.Y, rect.Width - size.Width, rect.Height);

                    paramsData.text = builderAfter.ToString().Trim();
                    paramsData.paintingRectangle = afterRect;
                    textPrimitiveImpl.PaintPrimitive(g, paramsData);
                }
            }
            else
            {
                textPrimitiveImpl.PaintPrimitive(g, paramsData);
            }
        }

        #region Override methods

        /// <summary>
        /// Pulls the node's state into this element, assigning each property only when it differs
        /// from the current value. Colors, gradient settings, alignment and the additional text
        /// positions are copied only when the node's value differs from its default (Color.Empty,
        /// 90, 0.5, Linear, 4, MiddleLeft or -1). A node left at a default therefore keeps this
        /// element's styled or earlier value. The method ends by sizing the element through
        /// SetCorrectBounds.
        /// </summary>
        internal void UpdateVisuals ()
        {
            RadTreeNode node = this.AssociatedTreeNode;

            if (node == null)
            {
                return;
            }
            
            if (this.Text != node.Text)
            {
                this.Text = node.Text;
            }

            if (this.ToolTipText != node.ToolTipText)
            {
                this.ToolTipText = node.ToolTipText;
            }

            if (this.ImageInFill != node.ImageInFill)
            {
                this.ImageInFill = node.ImageInFill;
            }

            if (this.ShowCheckBox != node.ShowCheckBox)
            {
                this.ShowCheckBox = node.ShowCheckBox;
            }

            if (this.ShowRadioButton != node.ShowRadioButton)
            {
                this.ShowRadioButton = this.AssociatedTreeNode.ShowRadioButton;
            }

            if (node.ForeColor != Color.Empty && this.ForeColor != node.ForeColor)
            {
                this.ForeColor = node.ForeColor;
            }

            if (node.ForeColor2 != Color.Empty && this.ForeColor2 != node.ForeColor2)
            {
                this.ForeColor2 = node.ForeColor2;
            }

            if (node.AdditionalTextEndPosition != -1 && this.AdditionalTextEndPosition != node.AdditionalTextEndPosition)
            {
                this.AdditionalTextEndPosition = node.AdditionalTextEndPosition;
            }

            if (node.AdditionalTextStartPosition != -1 && this.AdditionalTextStartPosition != node.AdditionalTextStartPosition)
            {
                this.AdditionalTextStartPosition = node.AdditionalTextStartPosition;
            }

            if (node.TextAlignment != System.Drawing.ContentAlignment.MiddleLeft && this.TextAlignment != node.TextAlignment)
            {
                this.TextAlignment = node.TextAlignment;
            }

            if (node.BackColor != Color.Empty && this.BackColor != node.BackColor)
            {
                this.BackColor = node.BackColor;
            }

            if (node.BackColor2 != Color.Empty && this.BackColor2 != node.BackColor2)
            {
                this.BackColor2 = node.BackColor2;
            }

            if (node.BackColor3 != Color.Empty && this.BackColor3 != node.BackColor3)
            {
                this.BackColor3 = node.BackColor3;
            }

            if (node.BackColor4 != Color.Empty && this.BackColor4 != node.BackColor4)
            {
                this.BackColor4 = node.BackColor4;
            }

            if (node.BorderColor != Color.Empty && this.BorderColor != node.BorderColor)
            {
                this.BorderColor = node.BorderColor;
            }

            if (node.GradientAngle != 90f && this.GradientAngle != node.GradientAngle)
            {
                this.GradientAngle = node.GradientAngle;
            }

            if (node.GradientPercentage != 0.5f && this.GradientPercentage != node.GradientPercentage)
            {
                this.GradientPercentage = node.GradientPercentage;
            }

            if (node.GradientPercentage2 != 0.5f && this.GradientPercentage2 != node.GradientPercentage2)
            {
                this.GradientPercentage2 = node.GradientPercentage2;
            }

            if (node.GradientStyle != GradientStyles.Linear && this.gradientStyle != node.GradientStyle)
            {
                this.GradientStyle = node.GradientStyle;
            }

            if (node.NumberOfColors != 4 && numberOfColors != node.NumberOfColors)
            {
                this.NumberOfColors = node.NumberOfColors;
            }
                        
            // SelectImage(true) gives the near image and SelectImage(false) the far one; bounds
            // are recalculated only when the image reference changes.
            Image leftImage = node.SelectImage(true);
            if (this.Image != leftImage)
            {
                this.Image = leftImage;
                this.imageBounds = this.CalculateImageBounds(this.Image);
            }

            Image rightImage = node.SelectImage(false);
            if (this.FarImage != rightImage)
            {
                this.FarImage = rightImage;
                this.rightImageBounds = this.CalculateImageBounds(this.FarImage);
            }

            // Assigned through the property setters, so a changed hosted control is repositioned
            // and shown, and a changed hosted item goes through HostItem.
            if (this.HostedControl != node.HostedControl)
            {
                this.HostedControl = node.HostedControl;
            }
                        
            if (this.HostedItem != node.HostedItem)
            {
                this.HostedItem = node.HostedItem;
            }

            if (this.Selected != node.Selected)
            {
                this.Selected = node.Selected;
            }

            // Selected-path highlighting follows the node only when the tree allows it; otherwise
            // it is cleared on every update.
            if (this.tree != null && this.tree.AllowSelectedPath)
            {
                if (this.InSelectedPath != node.InSelectedPath)
                {
                    this.InSelectedPath = node.InSelectedPath;
                }
            }
            else
            {
                this.InSelectedPath = false;
            }
            
            if (this.IsChecked != node.Checked)
            {
                this.IsChecked = node.Checked;
            }

            if (this.CheckState != node.CheckState)
            {
                this.CheckState = node.CheckState;
            }

            // Same rule as the click handling: a check box needs both the tree and the node to
            // enable it, while a radio button needs only the node.
            bool drawCheckDraw = (tree.CheckBoxes && node.ShowCheckBox) || node.ShowRadioButton;
            if (DrawCheck != drawCheckDraw)
            {
                DrawCheck = drawCheckDraw;
            }

            // A node without its own font falls back to the tree's font.
            Font font = null;
            if (node.Font != null)
            {
                font = node.Font;
            }
            else
            {
                font = this.tree.Font;
            }

            if (this.Font != font)
            {
                this.Font = font;
            }

            if (this.Enabled != node.Enabled)
            {
                this.Enabled = node.Enabled;
            }

            // Sizing comes last, so text, images, font and option element are already current; a
            // non-empty cached size on the node is reused without remeasuring.
            this.SetCorrectBounds();
        }

        /// <summary>
        /// In system skin mode, PaintElementSkin draws the item's visual style behind the element,
        /// so custom fill and border are turned off; UnitializeSystemSkinPaint turns both back on.
        /// </summary>
        protected override void InitializeSystemSkinPaint()
        {
            base.InitializeSystemSkinPaint();

            DrawFill = false;
            DrawBorder = false;
        }

        protected override void UnitializeSystemSkinPaint()
        {
            base.UnitializeSystemSkinPaint();

            DrawFill = true;
            DrawBorder = true;
        }

        /// <summary>
        /// Vista and XP both resolve to the system skin manager's default element.
        /// </summary>
        public override System.Windows.Forms.VisualStyles.VisualStyleElement GetVistaVisualStyle()
        {                       
            return GetXPVisualStyle();
        }

        public override System.Windows.Forms.VisualStyles.VisualStyleElement GetXPVisualStyle()
        {                                           
            return SystemSkinManager.DefaultElement;
        }

        /// <summary>
        /// Picks the tree item visual style: hot while hovered, not pressed and not selected, or
        /// selected when selected. It then paints the element normally with the parent's angle and
        /// scale transforms.
        /// </summary>
        protected override void PaintElementSkin(IGraphics graphics)
        {
            Graphics g = graphics.UnderlayGraphics as Graphics;

            Padding padding = BorderThickness;
            RectangleF rect = this.GetPaintRectangle(padding.Left, 0f, new Size(1, 1));

            if (!this.IsMouseDown && this.IsMouseOver && !Selected)
            {
                PaintElementSkin(g, VisualStyleElement.TreeView.Item.Hot, Rectangle.Round(rect));
            }
            else if (this.Selected)
            {
                PaintElementSkin(g, VisualStyleElement.TreeView.Item.Selected, Rectangle.Round(rect));
            }
            else  if (this.Selected &&
                !this.ElementTree.Control.Focused)
            {
                PaintElementSkin(g, VisualStyleElement.TreeView.Item.SelectedNotFocus, Rectangle.Round(rect));
            }

            this.PaintElement(graphics, this.Parent.AngleTransform, this.Parent.ScaleTransform);
        }

        /// <summary>
        /// Paints only when the system skin manager accepts the element as current; otherwise
        /// nothing is drawn for it.
        /// </summary>
        private void PaintElementSkin(Graphics g, VisualStyleElement element, Rectangle bounds)
        {
            if (SystemSkinManager.Instance.SetCurrentElement(element))
            {
                SystemSkinManager.Instance.PaintCurrentElement(g, bounds);
            }
        }

        #endregion
    }
}
