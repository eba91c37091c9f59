/*
 * Defines a generic container that keeps one child element per data item, and a painted expander
 * sign (plus/minus, arrow, triangle or image) with a tree variant that adds connector lines. The
 * container walks its data source, reusing, replacing or appending children through an element
 * provider, and passes the same shared context object to every provider call. The expander sizes
 * itself from SignSize, its paddings and its border width, then paints fill, border, sign and a
 * post-paint hook, in that order, inside a rectangle centred in the element. A mouse press toggles
 * Expanded, and each change to Expanded bubbles ExpandedChangedEvent to ancestor elements. The
 * tree subclass overrides the post-paint hook to draw dashed link lines from the sign to the
 * element's edges.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Lays out child elements for the items of DataProvider, each produced by ElementProvider;
    /// elements are cast through object both to IVirtualizedElement&lt;T&gt; and to RadElement, so
    /// every element the provider returns must be both or the casts throw.
    /// </summary>
    public class PinnedItemsContainerElement<T> : LayoutPanel
    {
        /// <summary>
        /// Creates, reuses and tests the children; CreateItems does nothing while this is null.
        /// </summary>
        IVirtualizedElementProvider<T> elementProvider;
        /// <summary>
        /// Untyped sequence whose items are cast to T by the foreach in CreateItems, so any item of
        /// another type throws InvalidCastException there.
        /// </summary>
        IEnumerable dataProvider;
        /// <summary>
        /// Opaque object passed unchanged to every ShouldUpdate, GetElement and Attach call.
        /// </summary>
        object context;

        public IVirtualizedElementProvider<T> ElementProvider
        {
            get
            {
                return this.elementProvider;
            }
            set
            {
                this.elementProvider = value;
            }
        }

        public IEnumerable DataProvider
        {
            get
            {
                return this.dataProvider;
            }
            set
            {
                this.dataProvider = value;
            }
        }

        public object Context
        {
            get
            {
                return this.context;
            }
            set
            {
                this.context = value;
            }
        }

        protected override void InitializeFields()
        {
            base.InitializeFields();
            // Set once during field setup, before any children are created.
            this.BypassLayoutPolicies = true;
        }

        /// <summary>
        /// Only invalidates the arrange pass; it does not call CreateItems itself.
        /// </summary>
        public void UpdateItems()
        {
            this.InvalidateArrange();
        }

        /// <summary>
        /// Reconciles Children with DataProvider by position: item i is matched against child i,
        /// extra items get new children, and children beyond the last item are disposed. With 3
        /// children and 5 items, children 0 to 2 are updated or replaced and two new ones are
        /// appended.
        /// </summary>
        protected virtual void CreateItems()
        {
            // Both providers are required; with either missing the existing children are left
            // untouched.
            if (this.DataProvider == null || this.ElementProvider == null)
            {
                return;
            }

            int i = 0;
            foreach (T item in this.DataProvider)
            {
                // A child already sits at this index, so it is reused or replaced rather than a
                // new one being added.
                if (i < this.Children.Count)
                {
                    // Double cast through object because RadElement and IVirtualizedElement<T> are
                    // not related at compile time.
                    IVirtualizedElement<T> element = (IVirtualizedElement<T>)(object)this.Children[i];

                    // The provider decides whether the existing child can show this item; true
                    // means it must be swapped for a fresh element.
                    if (this.ElementProvider.ShouldUpdate(element, item, this.context))
                    {
                        element = this.ElementProvider.GetElement(item, this.context);

                        // Remove then Insert at the same index keeps the child order aligned with
                        // the item order for later passes.
                        this.Children.RemoveAt(i);
                        this.Children.Insert(i, (RadElement)(object)element);

                        // Attach runs after insertion, so the new element is already in the tree
                        // when it receives its item.
                        element.Attach(item, this.context);
                    }
                    else
                    {
                        // The existing child keeps its item and is only refreshed and re-arranged.
                        element.Synchronize();
                        ((RadElement)(object)element).InvalidateArrange();
                    }
                }
                else
                {
                    // More items than children: a new element is requested for each remaining
                    // item.
                    IVirtualizedElement<T> element =
                        this.ElementProvider.GetElement(item, this.context);
                    // A null element stops the walk, so later items get no child and i stays at
                    // the current count.
                    if (element == null)
                    {
                        break;
                    }

                    // Added before Attach, matching the order used in the replace branch.
                    this.Children.Add((RadElement)(object)element);
                    element.Attach(item, this.context);
                }

                i++;
            }

            // Disposes each child at position i; i is not advanced here.
            while (i < this.Children.Count)
            {
                this.Children[i].Dispose();
            }
        }
    }

    /// <summary>
    /// Draws an expand/collapse sign whose look comes entirely from the registered Rad properties;
    /// clicking it flips Expanded, and a change to Expanded is bubbled as ExpandedChangedEvent.
    /// </summary>
    public class GridExpanderPrimitive : BasePrimitive
    {
        /// <summary>
        /// Chooses the drawing branch in PaintSign; Image draws SignImage and ignores SignWidth and
        /// ForeColor.
        /// </summary>
        public enum SignStyles
        {
            PlusMinus,
            Arrow,
            Image,
            Triangle
        }

        #region RoutedEvents

        /// <summary>
        /// Raised as a bubbling event from OnPropertyChanged whenever ExpandedProperty changes.
        /// </summary>
        public static RoutedEvent ExpandedChangedEvent = RadElement.RegisterRoutedEvent(
            "ExpandedChangedEvent", typeof(GridExpanderPrimitive));

        #endregion

        #region RadProperty Childern


        /// <summary>
        /// All sign properties are registered with AffectsDisplay; the defaults here are what a
        /// freshly created primitive paints with.
        /// </summary>
        public static readonly RadProperty SignPaddingProperty = RadProperty.Register("SignPadding", typeof(Padding), typeof(GridExpanderPrimitive),
            new RadElementPropertyMetadata(Padding.Empty, ElementPropertyOptions.AffectsDisplay));
        public static readonly RadProperty SignWidthProperty = RadProperty.Register("SignWidth", typeof(float), typeof(GridExpanderPrimitive),
            new RadElementPropertyMetadata(1f, ElementPropertyOptions.AffectsDisplay));
        public static readonly RadProperty SignBorderWidthProperty = RadProperty.Register("SignBorderWidth", typeof(float), typeof(GridExpanderPrimitive),
            new RadElementPropertyMetadata(1f, ElementPropertyOptions.AffectsDisplay));
        public static readonly RadProperty SignBorderPaddingProperty = RadProperty.Register("SignBorderPadding", typeof(Padding), typeof(GridExpanderPrimitive),
            new RadElementPropertyMetadata(Padding.Empty, ElementPropertyOptions.AffectsDisplay));
        public static readonly RadProperty DrawSignBorderProperty = RadProperty.Register("DrawSignBorder", typeof(bool), typeof(GridExpanderPrimitive),
            new RadElementPropertyMetadata(true, ElementPropertyOptions.AffectsDisplay));
        public static readonly RadProperty DrawSignFillProperty = RadProperty.Register("DrawSignFill", typeof(bool), typeof(GridExpanderPrimitive),
            new RadElementPropertyMetadata(true, ElementPropertyOptions.AffectsDisplay));
        public static RadProperty SignBorderColorProperty = RadProperty.Register("SignBorderColor", typeof(Color), typeof(GridExpanderPrimitive),
            new RadElementPropertyMetadata(Color.FromKnownColor(KnownColor.Control), ElementPropertyOptions.AffectsDisplay));
        public static RadProperty SignBackColorProperty = RadProperty.Register("SignBackColor", typeof(Color), typeof(GridExpanderPrimitive),
            new RadElementPropertyMetadata(Color.FromKnownColor(KnownColor.Control), ElementPropertyOptions.AffectsDisplay));
        public static RadProperty SignBackColor2Property = RadProperty.Register("SignBackColor2", typeof(Color), typeof(GridExpanderPrimitive),
            new RadElementPropertyMetadata(Color.FromKnownColor(KnownColor.Control), ElementPropertyOptions.AffectsDisplay));
        public static RadProperty SignBackColor3Property = RadProperty.Register("SignBackColor3", typeof(Color), typeof(GridExpanderPrimitive),
            new RadElementPropertyMetadata(Color.FromKnownColor(KnownColor.ControlDark), ElementPropertyOptions.AffectsDisplay));
        public static RadProperty SignBackColor4Property = RadProperty.Register("SignBackColor4", typeof(Color), typeof(GridExpanderPrimitive),
            new RadElementPropertyMetadata(Color.FromKnownColor(KnownColor.ControlLightLight), ElementPropertyOptions.AffectsDisplay));
        /// <summary>
        /// How many of SignBackColor to SignBackColor4 feed the gradient; PaintFill clamps it to
        /// the range 1 to 4 when sizing its arrays.
        /// </summary>
        public static RadProperty SignNumberOfColorsProperty = RadProperty.Register("SignNumberOfColors", typeof(int), typeof(GridExpanderPrimitive),
            new RadElementPropertyMetadata(2, ElementPropertyOptions.AffectsDisplay));
        public static RadProperty SignGradientStyleProperty = RadProperty.Register("SignGradientStyle", typeof(GradientStyles), typeof(GridExpanderPrimitive),
            new RadElementPropertyMetadata(GradientStyles.Linear, ElementPropertyOptions.AffectsDisplay));
        public static RadProperty SignGradientAngleProperty = RadProperty.Register("SignGradientAngle", typeof(float), typeof(GridExpanderPrimitive),
            new RadElementPropertyMetadata(90f, ElementPropertyOptions.AffectsDisplay));
        public static RadProperty SignGradientPercentageProperty = RadProperty.Register("SignGradientPercentage", typeof(float), typeof(GridExpanderPrimitive),
            new RadElementPropertyMetadata(0.5f, ElementPropertyOptions.AffectsDisplay));
        public static RadProperty SignGradientPercentage2Property = RadProperty.Register("SignGradientPercentage2", typeof(float), typeof(GridExpanderPrimitive),
            new RadElementPropertyMetadata(0.666f, ElementPropertyOptions.AffectsDisplay));
        /// <summary>
        /// Defaults to PlusMinus, which is also the only style the tree subclass draws link lines
        /// for.
        /// </summary>
        public static RadProperty SignStyleProperty = RadProperty.Register("SignStyle", typeof(SignStyles), typeof(GridExpanderPrimitive),
            new RadElementPropertyMetadata(SignStyles.PlusMinus, ElementPropertyOptions.AffectsDisplay));
        /// <summary>
        /// Consulted by PaintPrimitive only when SignSize equals Size.Empty.
        /// </summary>
        public static RadProperty SquareSignSizeProperty = RadProperty.Register("SquareSignSize", typeof(bool), typeof(GridExpanderPrimitive),
            new RadElementPropertyMetadata(false, ElementPropertyOptions.AffectsDisplay));
        /// <summary>
        /// Defaults to 8x8, so by default PaintPrimitive takes its first branch and the square and
        /// padding branches are not used.
        /// </summary>
        public static RadProperty SignSizeProperty = RadProperty.Register("SignSize", typeof(Size), typeof(GridExpanderPrimitive),
            new RadElementPropertyMetadata(new Size(8, 8), ElementPropertyOptions.AffectsDisplay));
        /// <summary>
        /// Changing it both repaints the sign and bubbles ExpandedChangedEvent.
        /// </summary>
        public static RadProperty ExpandedProperty = RadProperty.Register("Expanded", typeof(bool), typeof(GridExpanderPrimitive),
            new RadElementPropertyMetadata(false, ElementPropertyOptions.AffectsDisplay));
        /// <summary>
        /// The stored value is not what the SignImage getter returns; the getter returns a clone
        /// kept in cachedSignImage.
        /// </summary>
        public static RadProperty SignImageProperty = RadProperty.Register("SignImage", typeof(Image), typeof(GridExpanderPrimitive),
            new RadElementPropertyMetadata(null, ElementPropertyOptions.AffectsDisplay));

        #endregion

        #region Constructors

        public GridExpanderPrimitive()
        {
        }
        protected override void InitializeFields()
        {
            base.InitializeFields();
            // Mouse input must be handled for OnMouseDown to toggle Expanded; the sign fills the
            // height but keeps its measured width.
            this.ShouldHandleMouseInput = true;
            this.StretchHorizontally = false;
            this.StretchVertically = true;
            this.BypassLayoutPolicies = true;
            // Gives the element the class name ExpanderPrimitive, under which styles can address
            // it.
            this.Class = "ExpanderPrimitive";
        }


        #endregion

        #region Resources Management

        /// <summary>
        /// Private copy of the image last assigned to SignImageProperty, made in OnPropertyChanged;
        /// this element owns it and disposes it.
        /// </summary>
        private Image cachedSignImage;

        /// <summary>
        /// Disposes the cloned image before the base cleanup and clears the field so PaintSign no
        /// longer draws it.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            if (this.cachedSignImage != null)
            {
                this.cachedSignImage.Dispose();
                this.cachedSignImage = null;
            }

            base.DisposeManagedResources();
        }

        #endregion

        #region Properties

        public Padding SignPadding
        {
            get
            {
                return (Padding)this.GetValue(SignPaddingProperty);
            }
            set
            {
                this.SetValue(SignPaddingProperty, value);
            }
        }

        public float SignWidth
        {
            get
            {
                return (float)this.GetValue(SignWidthProperty);
            }
            set
            {
                this.SetValue(SignWidthProperty, value);
            }
        }

        public float SignBorderWidth
        {
            get
            {
                return (float)this.GetValue(SignBorderWidthProperty);
            }
            set
            {
                this.SetValue(SignBorderWidthProperty, value);
            }
        }

        public Padding SignBorderPadding
        {
            get
            {
                return (Padding)this.GetValue(SignBorderPaddingProperty);
            }
            set
            {
                this.SetValue(SignBorderPaddingProperty, value);
            }
        }

        public bool DrawSignBorder
        {
            get
            {
                return (bool)this.GetValue(DrawSignBorderProperty);
            }
            set
            {
                this.SetValue(DrawSignBorderProperty, value);
            }
        }

        public bool DrawSignFill
        {
            get
            {
                return (bool)this.GetValue(DrawSignFillProperty);
            }
            set
            {
                this.SetValue(DrawSignFillProperty, value);
            }
        }

        public virtual Color SignBorderColor
        {
            get
            {
                return (Color)this.GetValue(SignBorderColorProperty);
            }
            set
            {
                this.SetValue(SignBorderColorProperty, value);
            }
        }

        public virtual Color SignBackColor
        {
            get
            {
                return (Color)this.GetValue(SignBackColorProperty);
            }
            set
            {
                this.SetValue(SignBackColorProperty, value);
            }
        }

        public virtual Color SignBackColor2
        {
            get
            {
                return (Color)this.GetValue(SignBackColor2Property);
            }
            set
            {
                this.SetValue(SignBackColor2Property, value);
            }
        }

        public virtual Color SignBackColor3
        {
            get
            {
                return (Color)this.GetValue(SignBackColor3Property);
            }
            set
            {
                this.SetValue(SignBackColor3Property, value);
            }
        }

        public virtual Color SignBackColor4
        {
            get
            {
                return (Color)this.GetValue(SignBackColor4Property);
            }
            set
            {
                this.SetValue(SignBackColor4Property, value);
            }
        }

        public virtual int SignNumberOfColors
        {
            get
            {
                return (int)this.GetValue(SignNumberOfColorsProperty);
            }
            set
            {
                this.SetValue(SignNumberOfColorsProperty, value);
            }
        }

        public virtual GradientStyles SignGradientStyle
        {
            get
            {
                return (GradientStyles)this.GetValue(SignGradientStyleProperty);
            }
            set
            {
                this.SetValue(SignGradientStyleProperty, value);
            }
        }

        public virtual float SignGradientAngle
        {
            get
            {
                return (float)this.GetValue(SignGradientAngleProperty);
            }
            set
            {
                this.SetValue(SignGradientAngleProperty, value);
            }
        }

        public virtual float SignGradientPercentage
        {
            get
            {
                return (float)this.GetValue(SignGradientPercentageProperty);
            }
            set
            {
                this.SetValue(SignGradientPercentageProperty, value);
            }
        }

        public virtual float SignGradientPercentage2
        {
            get
            {
                return (float)this.GetValue(SignGradientPercentage2Property);
            }
            set
            {
                this.SetValue(SignGradientPercentage2Property, value);
            }
        }

        public virtual SignStyles SignStyle
        {
            get
            {
                return (SignStyles)this.GetValue(SignStyleProperty);
            }
            set
            {
                this.SetValue(SignStyleProperty, value);
            }
        }

        public virtual bool SquareSignSize
        {
            get
            {
                return (bool)this.GetValue(SquareSignSizeProperty);
            }
            set
            {
                this.SetValue(SquareSignSizeProperty, value);
            }
        }

        public virtual Size SignSize
        {
            get
            {
                return (Size)this.GetValue(SignSizeProperty);
            }
            set
            {
                this.SetValue(SignSizeProperty, value);
            }
        }

        public virtual bool Expanded
        {
            get
            {
                return (bool)this.GetValue(ExpandedProperty);
            }
            set
            {
                this.SetValue(ExpandedProperty, value);
            }
        }

        /// <summary>
        /// The getter reads the cached clone while the setter writes the Rad property; the clone is
        /// refreshed in OnPropertyChanged after each set.
        /// </summary>
        public virtual Image SignImage
        {
            get
            {
                return this.cachedSignImage;
            }
            set
            {
                this.SetValue(SignImageProperty, value);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Keeps the image cache in step with SignImageProperty and bubbles Expanded changes, then
        /// lets the base class handle the change.
        /// </summary>
        protected override void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            if (e.Property == SignImageProperty)
            {
                if (e.NewValue != null)
                {
                    // Clones the new image so the cache belongs to this element and can be
                    // disposed independently of the caller's image.
                    this.cachedSignImage = (Image)((Image)e.NewValue).Clone();
                }
                else
                {
                    this.cachedSignImage = null;
                }
            }
            else if(e.Property == ExpandedProperty)
            {
                // Raised from this element so handlers higher in the element tree receive the
                // expand state change.
                this.RaiseBubbleEvent(this, new RoutedEventArgs(EventArgs.Empty, GridExpanderPrimitive.ExpandedChangedEvent));
            }

            base.OnPropertyChanged(e);
        }
        /// <summary>
        /// Returns true for every property, whatever the metadata.
        /// </summary>
        protected internal override bool IsPropertyCancelable(RadPropertyMetadata metadata)
        {
            return true;
        }
        /// <summary>
        /// The base handler runs first, then the state toggles; the resulting property change
        /// raises ExpandedChangedEvent.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Each press inverts the state: collapsed becomes expanded and the other way round.
            this.Expanded = !this.Expanded;
        }
        protected override SizeF MeasureOverride(SizeF availableSize)
        {
            // The base measurement is computed but not used; the size comes only from the sign
            // settings.
            base.MeasureOverride(availableSize);

            // Desired size is SignSize plus SignPadding plus the element Padding, plus border
            // padding and two border widths when the border is drawn. Defaults: 8x8 sign, empty
            // paddings and a 1px border give 10x10.
            SizeF size = this.SignSize;

            size.Width += this.SignPadding.Horizontal + this.Padding.Horizontal;
            size.Height += this.SignPadding.Vertical + this.Padding.Vertical;

            // Border width counts twice, once for each side.
            if (this.DrawSignBorder)
            {
                size.Width += (this.SignBorderPadding.Horizontal + (this.SignBorderWidth * 2));
                size.Height += (this.SignBorderPadding.Vertical + (this.SignBorderWidth * 2));
            }

            return size;
        }

        /// <summary>
        /// Computes the border rectangle centred in the element and the sign rectangle inset by
        /// SignPadding, then paints fill, border and sign in that order so the sign lies on top. A
        /// 20x30 element with an 8x8 SignSize gives border (6,11,8,8); SignPadding of 2 on every
        /// side gives sign (8,13,4,4).
        /// </summary>
        public override void PaintPrimitive(Telerik.WinControls.Paint.IGraphics graphics, float angle, SizeF scale)
        {
            int signBorderWidth;
            int signBorderHeight;

            // An explicit SignSize wins; otherwise the size is square from the smaller element
            // side, or the element size minus SignBorderPadding.
            if (this.SignSize != Size.Empty)
            {
                signBorderWidth = this.SignSize.Width;
                signBorderHeight = this.SignSize.Height;
            }
            else if (this.SquareSignSize)
            {
                // Square sign: a 20x30 element gives a 20x20 border rectangle.
                signBorderWidth = Math.Min(this.Size.Width, this.Size.Height);
                signBorderHeight = signBorderWidth;
            }
            else
            {
                // Non-square fallback: the element size less the left/right and top/bottom border
                // padding.
                signBorderWidth = (this.Size.Width - (this.SignBorderPadding.Left +
                    this.SignBorderPadding.Right));

                signBorderHeight = (this.Size.Height - (this.SignBorderPadding.Top +
                    this.SignBorderPadding.Bottom));
            }

            // Clamped so the sign never exceeds the element, which keeps the centring offsets
            // below non-negative.
            signBorderWidth = Math.Min(signBorderWidth, this.Size.Width);
            signBorderHeight = Math.Min(signBorderHeight, this.Size.Height);

            // Integer halving centres the rectangle; an odd leftover pixel goes to the right or
            // bottom.
            int left = (this.Size.Width - signBorderWidth) / 2;
            int top = (this.Size.Height - signBorderHeight) / 2;

            Rectangle signBorder = new Rectangle(left, top, signBorderWidth, signBorderHeight);

            // The sign itself is the border rectangle shrunk by SignPadding on each side.
            signBorderWidth = signBorder.Width - (this.SignPadding.Left + this.SignPadding.Right);
            signBorderHeight = signBorder.Height - (this.SignPadding.Top + this.SignPadding.Bottom);
            left = signBorder.Left + this.SignPadding.Left;
            top = signBorder.Top + this.SignPadding.Top;
            Rectangle signRect = new Rectangle(left, top, signBorderWidth, signBorderHeight);

            // Fill comes before the border so the border line is drawn over the fill edge.
            if (this.DrawSignFill)
            {
                this.PaintFill(graphics, signBorder);
            }

            if (this.DrawSignBorder)
            {
                this.PaintBorder(graphics, signBorder);
            }

            // Drawn last so it sits above the fill and border.
            this.PaintSign(graphics, signRect);

            // Receives the inner sign rectangle, not the border rectangle; subclasses such as the
            // tree expander measure their lines from it.
            this.PostPaintPrimitive(graphics, signRect);
        }

        /// <summary>
        /// Empty hook called after the sign is painted; GridTreeExpanderPrimitive uses it for link
        /// lines.
        /// </summary>
        protected virtual void PostPaintPrimitive(Telerik.WinControls.Paint.IGraphics graphics, Rectangle signBorder)
        {
        }

        /// <summary>
        /// Fills the sign border rectangle with one of the gradient styles, using up to four
        /// colours and their stop positions.
        /// </summary>
        protected virtual void PaintFill(Telerik.WinControls.Paint.IGraphics g, Rectangle rect)
        {
            // Skips painting when every colour in use is fully transparent; with
            // SignNumberOfColors 2, a transparent SignBackColor and SignBackColor2 return here.
            if (this.SignBackColor.A == 0)
            {
                if (this.SignNumberOfColors <= 1)
                    return;
                if (this.SignBackColor2.A == 0)
                {
                    if (this.SignNumberOfColors <= 2)
                        return;
                    if (this.SignBackColor3.A == 0)
                    {
                        if (this.SignNumberOfColors <= 3)
                            return;
                        if (this.SignBackColor4.A == 0)
                            return;
                    }
                }
            }
            // Nothing is filled for an element with no area.
            if (this.Size.Width <= 0 || this.Size.Height <= 0)
            {
                return;
            }
            // Arrays hold between 1 and 4 entries however SignNumberOfColors is set; a value of 6
            // still gives four colours.
            int maxSignNumberOfColors = 4;
            Color[] backColors = new Color[Math.Min(Math.Max(this.SignNumberOfColors, 1), maxSignNumberOfColors)];
            float[] backPositions = new float[Math.Min(Math.Max(this.SignNumberOfColors, 1), maxSignNumberOfColors)];
            // Stops run 0, percentage, percentage2, 1: two colours give [0, 1], three give [0,
            // 0.5, 1], four give [0, 0.5, 0.666, 1] with the defaults.
            if (this.SignNumberOfColors > 0)
            {
                backColors[0] = this.SignBackColor;
                backPositions[0] = 0f;
            }
            if (this.SignNumberOfColors > 1)
            {
                backColors[1] = this.SignBackColor2;
                // The end stop goes into the last slot of the array, so with three or four colours
                // the middle slots are filled by the steps below.
                backPositions[backColors.Length - 1] = 1f;
            }
            if (this.SignNumberOfColors > 2)
            {
                backColors[2] = this.SignBackColor3;
                // With three or more colours the second stop is SignGradientPercentage, placed
                // between 0 and the end stop.
                backPositions[1] = this.SignGradientPercentage;
            }
            if (this.SignNumberOfColors > 3)
            {
                backColors[3] = this.SignBackColor4;
                backPositions[2] = this.SignGradientPercentage2;
            }
            // Solid, Glass, OfficeGlass, OfficeGlassRect and Vista take the colours directly; Gel
            // and the Linear/Radial gradient use the arrays built above.
            switch (this.SignGradientStyle)
            {
                // Solid ignores every colour but the first.
                case GradientStyles.Solid:
                    g.FillRectangle(rect, this.SignBackColor);
                    break;
                case GradientStyles.Glass:
                    g.FillGlassRectangle(rect, this.SignBackColor, this.SignBackColor2,
                                        this.SignBackColor3, this.SignBackColor4, this.SignGradientPercentage,
                                        this.SignGradientPercentage2);
                    break;
                case GradientStyles.OfficeGlass:
                    g.FillOfficeGlassRectangle(rect, this.SignBackColor, this.SignBackColor2, this.SignBackColor3, this.SignBackColor4, this.SignGradientPercentage, this.SignGradientPercentage2, true);
                    break;
                case GradientStyles.OfficeGlassRect:
                    g.FillOfficeGlassRectangle(rect, this.SignBackColor, this.SignBackColor2, this.SignBackColor3, this.SignBackColor4, this.SignGradientPercentage, this.SignGradientPercentage2, false);
                    break;
                case GradientStyles.Vista:
                    g.FillVistaRectangle(rect, this.SignBackColor, this.SignBackColor2,
                                        this.SignBackColor3, this.SignBackColor4, this.SignGradientPercentage,
                                        this.SignGradientPercentage2);
                    break;
                case GradientStyles.Gel:
                    // Gel receives the clamped colour array together with both percentages.
                    g.FillGellRectangle(rect, backColors,
                                                    this.SignGradientPercentage, this.SignGradientPercentage2);
                    break;
                case GradientStyles.Linear:
                case GradientStyles.Radial:
                    // Fewer than two colours cannot form a gradient, so a plain fill with the
                    // first colour is used instead.
                    if (SignNumberOfColors < 2)
                        g.FillRectangle(rect, SignBackColor);
                    else
                        g.FillGradientRectangle(rect, backColors, backPositions, this.SignGradientStyle,
                                                            this.SignGradientAngle, this.SignGradientPercentage,
                                                            this.SignGradientPercentage2);
                    break;
            }
        }

        /// <summary>
        /// Pen alignment is centred, so half of SignBorderWidth falls outside the rectangle.
        /// </summary>
        protected virtual void PaintBorder(Telerik.WinControls.Paint.IGraphics g, Rectangle signBorder)
        {
            g.DrawRectangle(signBorder, this.SignBorderColor, System.Drawing.Drawing2D.PenAlignment.Center, this.SignBorderWidth);
        }

        /// <summary>
        /// Draws the sign in ForeColor inside signRect, or draws the cached image centred in the
        /// whole element for the Image style.
        /// </summary>
        protected virtual void PaintSign(Telerik.WinControls.Paint.IGraphics g, Rectangle signRect)
        {
            // Image style draws nothing if no image has been set.
            if (this.SignStyle == SignStyles.Image)
            {
                if (this.cachedSignImage != null)
                {
                    // Centred in the element rather than in signRect; an image larger than the
                    // element is placed at 0.
                    int x = Math.Max(0, (this.Size.Width - this.cachedSignImage.Width) / 2);
                    int y = Math.Max(0, (this.Size.Height - this.cachedSignImage.Height) / 2);
                    Point imageLocation = new Point(Math.Max(0, x), Math.Max(0, y));
                    imageLocation.X = Math.Min(imageLocation.X, this.Size.Width);
                    imageLocation.Y = Math.Min(imageLocation.Y, this.Size.Height);
                    // Width and height are clamped to the element, so a 16x16 image in a 10x10
                    // element draws a 10x10 clip of it, unscaled.
                    Size imageSize = new Size(
                        Math.Min(Size.Width, cachedSignImage.Size.Width),
                        Math.Min(Size.Height, cachedSignImage.Size.Height));
                    // Drawing goes straight to the underlying GDI+ Graphics obtained from the
                    // wrapper.
                    Graphics graphics = (Graphics)g.UnderlayGraphics;
                    graphics.DrawImageUnscaledAndClipped(this.cachedSignImage, new Rectangle(imageLocation, imageSize));
                }
            }
            else if (signRect.Width > SignWidth && signRect.Height > SignWidth)
            {
                // Reached only when signRect is wider and taller than the pen width; smaller signs
                // draw no lines.
                using (Pen signPen = new Pen(this.ForeColor, this.SignWidth))
                {
                    signPen.Alignment = System.Drawing.Drawing2D.PenAlignment.Center;
                    Graphics graphics = (Graphics)g.UnderlayGraphics;
                    // Collapsed draws a plus, expanded only the horizontal bar. For sign
                    // (8,13,4,4) the bar runs from (8,15) to (12,15) and the vertical stroke from
                    // (10,13) to (10,17).
                    if(this.SignStyle == SignStyles.PlusMinus)
                    {
                        if (!this.Expanded)
                        {
                            graphics.DrawLine(signPen, signRect.Left, (signRect.Top + signRect.Height / 2), signRect.Right, (signRect.Top + signRect.Height / 2));
                            graphics.DrawLine(signPen, signRect.Left + signRect.Width / 2, signRect.Top, signRect.Left + signRect.Width / 2, signRect.Bottom);
                        }
                        else
                        {
                            graphics.DrawLine(signPen,signRect.Left, (signRect.Top + signRect.Height / 2), signRect.Right, (signRect.Top + signRect.Height / 2));
                        }
                    }
                    else if (this.SignStyle == SignStyles.Arrow)
                    {
                        // Expanded draws a caret pointing up (bottom corners to the top centre);
                        // collapsed draws it pointing down.
                        if (this.Expanded)
                        {
                            graphics.DrawLine(signPen, signRect.Left, signRect.Bottom, signRect.Left + signRect.Width / 2, signRect.Top);
                            graphics.DrawLine(signPen, signRect.Left + signRect.Width / 2, signRect.Top, signRect.Right, signRect.Bottom);
                        }
                        else
                        {
                            graphics.DrawLine(signPen, signRect.Left, signRect.Top, signRect.Left + signRect.Width / 2, signRect.Bottom);
                            graphics.DrawLine(signPen, signRect.Left + signRect.Width / 2, signRect.Bottom, signRect.Right, signRect.Top);
                        }
                    }
                    else if (this.SignStyle == SignStyles.Triangle)
                    {
                        using (SolidBrush signBrush = new SolidBrush(this.ForeColor))
                        {
                            // Expanded fills a triangle with its base on the bottom edge and apex
                            // at top centre; collapsed flips it to point down.
                            if (this.Expanded)
                            {
                                Point p1 = new Point(signRect.X, signRect.Bottom);
                                Point p2 = new Point(signRect.Right, signRect.Bottom);
                                Point p3 = new Point(signRect.X + signRect.Width / 2, signRect.Y);
                                Point[] points = {p1,p2,p3};
                                graphics.FillPolygon(signBrush, points);
                            }
                            else
                            {
                                Point p1 = new Point(signRect.X, signRect.Y);
                                Point p2 = new Point(signRect.X + signRect.Width / 2, signRect.Bottom);
                                Point p3 = new Point(signRect.Right, signRect.Y);
                                Point[] points = {p1,p2,p3};
                                graphics.FillPolygon(signBrush, points);
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Expander for tree-like grids that can also draw dotted connector lines from the sign to
    /// chosen edges of the element.
    /// </summary>
    public class GridTreeExpanderPrimitive : GridExpanderPrimitive
    {
        #region Constructors

        public GridTreeExpanderPrimitive()
        {
        }

        #endregion

        #region RadProperty Children

        /// <summary>
        /// Dash pattern of the link lines; Dot by default.
        /// </summary>
        public static RadProperty LinkLineStyleProperty = RadProperty.Register(
            "LinkLineStyle", typeof(System.Drawing.Drawing2D.DashStyle), typeof(GridTreeExpanderPrimitive),
            new RadElementPropertyMetadata(System.Drawing.Drawing2D.DashStyle.Dot, ElementPropertyOptions.AffectsDisplay));

        /// <summary>
        /// Which edges get a link line; None by default, so lines need both this and DrawLinkLine
        /// set.
        /// </summary>
        public static RadProperty LinkOrientationProperty = RadProperty.Register(
            "LinkOrientation", typeof(LinkLineOrientation), typeof(GridTreeExpanderPrimitive),
            new RadElementPropertyMetadata(LinkLineOrientation.None, ElementPropertyOptions.AffectsDisplay));

        public static RadProperty LinkLineColorProperty = RadProperty.Register(
            "LinkLineColor", typeof(Color), typeof(GridTreeExpanderPrimitive),
            new RadElementPropertyMetadata(Color.Black, ElementPropertyOptions.AffectsDisplay));

        /// <summary>
        /// Master switch, off by default; PostPaintPrimitive returns at once while it is false.
        /// </summary>
        public static RadProperty DrawLinkLineProperty = RadProperty.Register(
            "DrawLinkLine", typeof(bool), typeof(GridTreeExpanderPrimitive),
            new RadElementPropertyMetadata(false, ElementPropertyOptions.AffectsDisplay));

        #endregion

        /// <summary>
        /// Bit flags that combine; All sets all four bits, so every edge gets a line.
        /// </summary>
        [Flags]
        public enum LinkLineOrientation
        {
            None = 0x0,
            Left = 0x1,
            Right = 0x2,
            Bottom = 0x4,
            Top = 0x8,
            All = Left | Right | Bottom | Top
        }

        #region Properties

        public bool DrawLinkLine
        {
            get
            {
                return (bool)this.GetValue(DrawLinkLineProperty);
            }
            set
            {
                this.SetValue(DrawLinkLineProperty, value);
            }
        }

        public LinkLineOrientation LinkOrientation
        {
            get
            {
                return (LinkLineOrientation) this.GetValue(LinkOrientationProperty);
            }
            set
            {
                this.SetValue(LinkOrientationProperty, value);
            }
        }

        public System.Drawing.Drawing2D.DashStyle LinkLineStyle
        {
            get
            {
                return (System.Drawing.Drawing2D.DashStyle)this.GetValue(LinkLineStyleProperty);
            }
            set
            {
                this.SetValue(LinkLineStyleProperty, value);
            }
        }

        public Color LinkLineColor
        {
            get
            {
                return (Color) this.GetValue(LinkLineColorProperty);
            }
            set
            {
                this.SetValue(LinkLineColorProperty, value);
            }
        }

        #endregion

        /// <summary>
        /// Draws a line from just outside the sign to each edge selected in LinkOrientation, for
        /// PlusMinus signs only and only when DrawLinkLine is set.
        /// </summary>
        protected override void PostPaintPrimitive(Telerik.WinControls.Paint.IGraphics g, Rectangle signRect)
        {
            if (!DrawLinkLine)
            {
                return;
            }

            if (this.LinkOrientation != LinkLineOrientation.None && this.SignStyle == SignStyles.PlusMinus)
            {
                // Vertical lines sit at the element centre less half the sign pen width; width 20
                // and SignWidth 1 give x = 9, with the pen width truncated to int.
                int x = (this.Size.Width - (int)this.SignWidth) / 2;
                Point topCenter = new Point(x, 0);
                Point bootmCenter = new Point(x, this.Size.Height);
                Point leftMiddle = new Point(0, this.Size.Height / 2);
                Point rightMiddle = new Point(this.Size.Width, this.Size.Height / 2);
                
                Point p1;
                p1 = Point.Empty;

                // Top line runs from one pixel above the sign up to y = 0.
                if (IsValidOrientation(LinkLineOrientation.Top))
                {
                    p1 = new Point(topCenter.X, signRect.Top - 1);
                    DrawLine(g, p1, topCenter);
                }

                // Bottom line runs from one pixel below the sign down to the element height.
                if (IsValidOrientation(LinkLineOrientation.Bottom))
                {
                    p1 = new Point(bootmCenter.X, signRect.Bottom + 1);
                    DrawLine(g, p1, bootmCenter);
                }

                // Horizontal lines run at half the element height from just beside the sign to the
                // left or right edge.
                if (IsValidOrientation(LinkLineOrientation.Left))
                {
                    p1 = new Point(signRect.Left - 1, leftMiddle.Y);
                    DrawLine(g, p1, leftMiddle);
                }

                if (IsValidOrientation(LinkLineOrientation.Right))
                {
                    p1 = new Point(signRect.Right + 1, rightMiddle.Y);
                    DrawLine(g, p1, rightMiddle);
                }
            }        
        }


        /// <summary>
        /// Draws through the wrapper using the link colour and dash style, so every link line
        /// shares one look.
        /// </summary>
        private void DrawLine(Telerik.WinControls.Paint.IGraphics g, Point start, Point end)
        {
            g.DrawLine(this.LinkLineColor, this.LinkLineStyle, start.X, start.Y, end.X, end.Y);
        }

        /// <summary>
        /// True only when every bit of the given flag is set in LinkOrientation, so a combined flag
        /// needs all its parts set.
        /// </summary>
        private bool IsValidOrientation(LinkLineOrientation lineOrientation)
        {
            return ((this.LinkOrientation & lineOrientation) == lineOrientation);
        }
    }
}
