// Stand-in for the Telerik UI for WinForms library (not served by any registry): the element tree.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Elements;
using Telerik.WinControls.Paint;

namespace Telerik.WinControls
{
    public enum ElementVisibility
    {
        Visible,
        Hidden,
        Collapsed
    }

    public enum ElementState
    {
        Constructed,
        Loaded,
        Unloaded,
        Disposed
    }

    public enum RadAutoSizeMode
    {
        Auto,
        FitToAvailableSize,
        WrapAroundChildren
    }

    public partial class RoutedEvent
    {
        public RoutedEvent(string name, Type ownerType)
        {
            this.EventName = name;
            this.OwnerType = ownerType;
        }

        public string EventName { get; private set; }
        public Type OwnerType { get; private set; }
    }

    public partial class RoutedEventArgs : EventArgs
    {
        public RoutedEventArgs(EventArgs originalEventArgs, RoutedEvent routedEvent)
        {
            this.OriginalEventArgs = originalEventArgs;
            this.RoutedEvent = routedEvent;
        }

        public EventArgs OriginalEventArgs { get; private set; }
        public RoutedEvent RoutedEvent { get; private set; }
        public bool Canceled { get; set; }
    }

    public partial class ComponentThemableElementTree
    {
        public ComponentThemableElementTree(Control control, RootRadElement rootElement)
        {
            this.Control = control;
            this.RootElement = rootElement;
        }

        public Control Control { get; private set; }
        public RootRadElement RootElement { get; private set; }
    }

    public partial class RadElementCollection : Collection<RadElement>
    {
        private readonly RadElement owner;

        public RadElementCollection(RadElement owner)
        {
            this.owner = owner;
        }

        public RadElement Owner
        {
            get { return this.owner; }
        }

        protected override void InsertItem(int index, RadElement item)
        {
            base.InsertItem(index, item);
            item.Parent = this.owner;
            if (this.owner.ElementState == ElementState.Loaded)
            {
                item.Load();
            }
            this.owner.InvalidateMeasure();
        }

        protected override void RemoveItem(int index)
        {
            RadElement item = this[index];
            base.RemoveItem(index);
            item.Parent = null;
            this.owner.InvalidateMeasure();
        }

        protected override void SetItem(int index, RadElement item)
        {
            this[index].Parent = null;
            base.SetItem(index, item);
            item.Parent = this.owner;
        }

        protected override void ClearItems()
        {
            foreach (RadElement item in this)
            {
                item.Parent = null;
            }
            base.ClearItems();
            this.owner.InvalidateMeasure();
        }
    }

    public partial class RadElement : RadObject
    {
        public static RadProperty VisibilityProperty = RadProperty.Register("Visibility", typeof(ElementVisibility), typeof(RadElement),
            new RadElementPropertyMetadata(ElementVisibility.Visible, ElementPropertyOptions.AffectsLayout | ElementPropertyOptions.AffectsDisplay));
        public static RadProperty BackColorProperty = RadProperty.Register("BackColor", typeof(Color), typeof(RadElement),
            new RadElementPropertyMetadata(Color.Empty, ElementPropertyOptions.AffectsDisplay));
        public static RadProperty ForeColorProperty = RadProperty.Register("ForeColor", typeof(Color), typeof(RadElement),
            new RadElementPropertyMetadata(Color.Black, ElementPropertyOptions.AffectsDisplay | ElementPropertyOptions.CanInheritValue));
        public static RadProperty FontProperty = RadProperty.Register("Font", typeof(Font), typeof(RadElement),
            new RadElementPropertyMetadata(Control.DefaultFont, ElementPropertyOptions.AffectsLayout | ElementPropertyOptions.CanInheritValue));
        public static RadProperty AngleTransformProperty = RadProperty.Register("AngleTransform", typeof(float), typeof(RadElement),
            new RadElementPropertyMetadata(0f, ElementPropertyOptions.AffectsDisplay));
        public static RadProperty ScaleTransformProperty = RadProperty.Register("ScaleTransform", typeof(SizeF), typeof(RadElement),
            new RadElementPropertyMetadata(new SizeF(1f, 1f), ElementPropertyOptions.AffectsDisplay));
        public static RadProperty RightToLeftProperty = RadProperty.Register("RightToLeft", typeof(bool), typeof(RadElement),
            new RadElementPropertyMetadata(false, ElementPropertyOptions.CanInheritValue | ElementPropertyOptions.AffectsDisplay));
        public static RadProperty MinSizeProperty = RadProperty.Register("MinSize", typeof(Size), typeof(RadElement),
            new RadElementPropertyMetadata(Size.Empty, ElementPropertyOptions.AffectsLayout));
        public static RadProperty EnabledProperty = RadProperty.Register("Enabled", typeof(bool), typeof(RadElement),
            new RadElementPropertyMetadata(true, ElementPropertyOptions.CanInheritValue | ElementPropertyOptions.AffectsDisplay));

        private readonly RadElementCollection children;
        private ComponentThemableElementTree elementTree;
        private Rectangle bounds;

        public RadElement()
        {
            this.children = new RadElementCollection(this);
            this.AutoSize = true;
            this.StretchHorizontally = true;
            this.StretchVertically = true;
            this.ShouldPaint = true;
            this.Name = string.Empty;
            this.Class = string.Empty;
            this.InitializeFields();
            this.CreateChildElements();
        }

        protected virtual void InitializeFields()
        {
        }

        protected virtual void CreateChildElements()
        {
        }

        public RadElementCollection Children
        {
            get { return this.children; }
        }

        public RadElement Parent { get; internal set; }

        internal override RadObject InheritanceParent
        {
            get { return this.Parent; }
        }

        public ComponentThemableElementTree ElementTree
        {
            get { return this.elementTree ?? (this.Parent != null ? this.Parent.ElementTree : null); }
            internal set { this.elementTree = value; }
        }

        public ElementState ElementState { get; private set; }

        internal void Load()
        {
            this.ElementState = ElementState.Loaded;
            foreach (RadElement child in this.children)
            {
                child.Load();
            }
        }

        public IEnumerable<RadElement> ChildrenHierarchy
        {
            get
            {
                foreach (RadElement child in this.children)
                {
                    yield return child;
                    foreach (RadElement descendant in child.ChildrenHierarchy)
                    {
                        yield return descendant;
                    }
                }
            }
        }

        public RadElement GetChildAt(int index)
        {
            return this.children[index];
        }

        public string Name { get; set; }
        public string Class { get; set; }
        public object Tag { get; set; }
        public ISite Site { get; set; }
        public string ToolTipText { get; set; }
        public bool AutoSize { get; set; }
        public RadAutoSizeMode AutoSizeMode { get; set; }
        public bool StretchHorizontally { get; set; }
        public bool StretchVertically { get; set; }
        public bool BypassLayoutPolicies { get; set; }
        public bool ShouldHandleMouseInput { get; set; }
        public bool ShouldPaint { get; set; }
        public bool CausesValidation { get; set; }
        public int ZIndex { get; set; }
        public Padding Padding { get; set; }
        public Padding Margin { get; set; }
        public Size MaxSize { get; set; }
        public bool IsMouseOver { get; private set; }
        public bool IsMouseDown { get; private set; }

        public ElementVisibility Visibility
        {
            get { return (ElementVisibility)this.GetValue(VisibilityProperty); }
            set { this.SetValue(VisibilityProperty, value); }
        }

        public virtual Color BackColor
        {
            get { return (Color)this.GetValue(BackColorProperty); }
            set { this.SetValue(BackColorProperty, value); }
        }

        public virtual Color ForeColor
        {
            get { return (Color)this.GetValue(ForeColorProperty); }
            set { this.SetValue(ForeColorProperty, value); }
        }

        public virtual Font Font
        {
            get { return (Font)this.GetValue(FontProperty); }
            set { this.SetValue(FontProperty, value); }
        }

        public bool Enabled
        {
            get { return (bool)this.GetValue(EnabledProperty); }
            set { this.SetValue(EnabledProperty, value); }
        }

        public float AngleTransform
        {
            get { return (float)this.GetValue(AngleTransformProperty); }
            set { this.SetValue(AngleTransformProperty, value); }
        }

        public SizeF ScaleTransform
        {
            get { return (SizeF)this.GetValue(ScaleTransformProperty); }
            set { this.SetValue(ScaleTransformProperty, value); }
        }

        public bool RightToLeft
        {
            get { return (bool)this.GetValue(RightToLeftProperty); }
            set { this.SetValue(RightToLeftProperty, value); }
        }

        public Size MinSize
        {
            get { return (Size)this.GetValue(MinSizeProperty); }
            set { this.SetValue(MinSizeProperty, value); }
        }

        public Rectangle Bounds
        {
            get { return this.bounds; }
            set
            {
                this.bounds = value;
                this.Invalidate();
            }
        }

        public Size Size
        {
            get { return this.bounds.Size; }
            set { this.Bounds = new Rectangle(this.bounds.Location, value); }
        }

        public Point Location
        {
            get { return this.bounds.Location; }
            set { this.Bounds = new Rectangle(value, this.bounds.Size); }
        }

        public RadProperty GetRegisteredRadProperty(string propertyName)
        {
            return RadProperty.Find(this.GetType(), propertyName);
        }

        public static RoutedEvent RegisterRoutedEvent(string eventName, Type ownerType)
        {
            return new RoutedEvent(eventName, ownerType);
        }

        public void RaiseBubbleEvent(RadElement sender, RoutedEventArgs args)
        {
            for (RadElement e = this.Parent; e != null && !args.Canceled; e = e.Parent)
            {
                e.OnBubbleEvent(sender, args);
            }
        }

        protected virtual void OnBubbleEvent(RadElement sender, RoutedEventArgs args)
        {
        }

        #region Layout

        public SizeF DesiredSize { get; protected set; }

        public void Measure(SizeF availableSize)
        {
            this.DesiredSize = this.Visibility == ElementVisibility.Collapsed ? SizeF.Empty : this.MeasureOverride(availableSize);
        }

        protected virtual SizeF MeasureOverride(SizeF availableSize)
        {
            SizeF inner = new SizeF(availableSize.Width - this.Padding.Horizontal, availableSize.Height - this.Padding.Vertical);
            SizeF result = SizeF.Empty;
            foreach (RadElement child in this.children)
            {
                child.Measure(inner);
                result.Width = Math.Max(result.Width, child.DesiredSize.Width);
                result.Height = Math.Max(result.Height, child.DesiredSize.Height);
            }
            result.Width = Math.Max(result.Width + this.Padding.Horizontal, this.MinSize.Width);
            result.Height = Math.Max(result.Height + this.Padding.Vertical, this.MinSize.Height);
            return result;
        }

        public void Arrange(RectangleF finalRect)
        {
            this.bounds = Rectangle.Round(finalRect);
            this.ArrangeOverride(finalRect.Size);
        }

        protected virtual SizeF ArrangeOverride(SizeF finalSize)
        {
            foreach (RadElement child in this.children)
            {
                float width = child.StretchHorizontally ? finalSize.Width - this.Padding.Horizontal : child.DesiredSize.Width;
                float height = child.StretchVertically ? finalSize.Height - this.Padding.Vertical : child.DesiredSize.Height;
                child.Arrange(new RectangleF(this.Padding.Left, this.Padding.Top, width, height));
            }
            return finalSize;
        }

        public virtual Size GetPreferredSizeCore(Size proposedSize)
        {
            this.Measure(proposedSize);
            return Size.Ceiling(this.DesiredSize);
        }

        public Size GetPreferredSize(Size proposedSize)
        {
            return this.GetPreferredSizeCore(proposedSize);
        }

        public void UpdateLayout()
        {
            this.Measure(this.bounds.Size);
            this.Arrange(this.bounds);
        }

        public void InvalidateMeasure()
        {
            ComponentThemableElementTree tree = this.ElementTree;
            if (tree != null && tree.Control != null)
            {
                tree.Control.PerformLayout();
            }
        }

        public void InvalidateArrange()
        {
            this.InvalidateMeasure();
        }

        public void Invalidate()
        {
            ComponentThemableElementTree tree = this.ElementTree;
            if (tree != null && tree.Control != null)
            {
                tree.Control.Invalidate();
            }
        }

        public void ReApplyStyle()
        {
            this.Invalidate();
        }

        protected virtual bool PerformLayoutTransformation(ref RadMatrix matrix)
        {
            return false;
        }

        #endregion

        #region Painting

        public void Paint(IGraphics graphics)
        {
            if (this.Visibility != ElementVisibility.Visible)
            {
                return;
            }
            graphics.TranslateTransform(this.bounds.X, this.bounds.Y);
            if (this.ShouldPaint)
            {
                this.PaintElement(graphics, this.AngleTransform, this.ScaleTransform);
            }
            foreach (RadElement child in this.children)
            {
                child.Paint(graphics);
            }
            graphics.TranslateTransform(-this.bounds.X, -this.bounds.Y);
        }

        protected virtual void PaintElement(IGraphics graphics, float angle, SizeF scale)
        {
        }

        public Bitmap GetAsBitmap(Brush background, float totalAngle, SizeF totalScale)
        {
            Bitmap bitmap = new Bitmap(Math.Max(1, this.bounds.Width), Math.Max(1, this.bounds.Height));
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.FillRectangle(background, 0, 0, bitmap.Width, bitmap.Height);
                RadGdiGraphics graphics = new RadGdiGraphics(g);
                graphics.TranslateTransform(-this.bounds.X, -this.bounds.Y);
                this.Paint(graphics);
            }
            return bitmap;
        }

        #endregion

        #region Mouse

        internal RadElement HitTest(Point point)
        {
            if (this.Visibility != ElementVisibility.Visible || !this.bounds.Contains(point))
            {
                return null;
            }
            Point local = new Point(point.X - this.bounds.X, point.Y - this.bounds.Y);
            for (int i = this.children.Count - 1; i >= 0; i--)
            {
                RadElement hit = this.children[i].HitTest(local);
                if (hit != null)
                {
                    return hit;
                }
            }
            return this;
        }

        internal void CallMouseDown(MouseEventArgs e)
        {
            this.IsMouseDown = true;
            this.OnMouseDown(e);
        }

        internal void CallMouseUp(MouseEventArgs e)
        {
            this.IsMouseDown = false;
            this.OnMouseUp(e);
        }

        internal void CallMouseMove(MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }

        internal void CallMouseEnter(EventArgs e)
        {
            this.IsMouseOver = true;
            this.OnMouseEnter(e);
        }

        internal void CallMouseLeave(EventArgs e)
        {
            this.IsMouseOver = false;
            this.IsMouseDown = false;
            this.OnMouseLeave(e);
        }

        internal void CallMouseHover(EventArgs e)
        {
            this.OnMouseHover(e);
        }

        protected virtual void OnMouseDown(MouseEventArgs e) { }
        protected virtual void OnMouseUp(MouseEventArgs e) { }
        protected virtual void OnMouseMove(MouseEventArgs e) { }
        protected virtual void OnMouseEnter(EventArgs e) { }
        protected virtual void OnMouseLeave(EventArgs e) { }
        protected virtual void OnMouseHover(EventArgs e) { }

        #endregion

        protected override void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            RadElementPropertyMetadata metadata = e.Property.DefaultMetadata as RadElementPropertyMetadata;
            if (metadata != null && (metadata.Options & (ElementPropertyOptions.AffectsDisplay | ElementPropertyOptions.AffectsLayout | ElementPropertyOptions.InvalidatesLayout)) != 0)
            {
                this.Invalidate();
            }
        }

        public void DisposeChildren()
        {
            while (this.children.Count > 0)
            {
                this.children[0].Dispose();
            }
        }

        protected override void DisposeManagedResources()
        {
            this.DisposeChildren();
            if (this.Parent != null)
            {
                this.Parent.Children.Remove(this);
            }
            this.ElementState = ElementState.Disposed;
            base.DisposeManagedResources();
        }
    }

    public partial struct RadMatrix
    {
        public float DX;
        public float DY;

        public void Translate(float offsetX, float offsetY, System.Drawing.Drawing2D.MatrixOrder order)
        {
            this.DX += offsetX;
            this.DY += offsetY;
        }
    }

    public partial class VisualElement : RadElement
    {
        public static RadProperty OpacityProperty = RadProperty.Register("Opacity", typeof(double), typeof(VisualElement),
            new RadElementPropertyMetadata(1d, ElementPropertyOptions.AffectsDisplay));

        public double Opacity
        {
            get { return (double)this.GetValue(OpacityProperty); }
            set { this.SetValue(OpacityProperty, value); }
        }
    }

    public partial class RadItem : VisualElement
    {
        public static RadProperty TextProperty = RadProperty.Register("Text", typeof(string), typeof(RadItem),
            new RadElementPropertyMetadata(string.Empty, ElementPropertyOptions.AffectsLayout | ElementPropertyOptions.AffectsDisplay));

        public virtual string Text
        {
            get { return (string)this.GetValue(TextProperty); }
            set { this.SetValue(TextProperty, value); }
        }

        protected virtual Type ThemeEffectiveType
        {
            get { return this.GetType(); }
        }

        public bool Focus()
        {
            ComponentThemableElementTree tree = this.ElementTree;
            return tree != null && tree.Control != null && tree.Control.Focus();
        }
    }

    public partial class RootRadElement : RadElement
    {
        public bool ApplyShapeToControl { get; set; }
        public ElementShape Shape { get; set; }
    }

    public partial class RoundRectShape : ElementShape
    {
        public RoundRectShape() { }

        public RoundRectShape(IContainer container)
        {
            container.Add(this);
        }

        public int Radius { get; set; }
    }
}

namespace Telerik.WinControls.Elements
{
    public partial class ElementShape : Component
    {
    }
}
