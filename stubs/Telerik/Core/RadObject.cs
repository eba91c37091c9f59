// Stand-in for the Telerik UI for WinForms library (not served by any registry): the property system of the elements.
using System;
using System.Collections.Generic;

namespace Telerik.WinControls
{
    [Flags]
    public enum ElementPropertyOptions
    {
        None = 0,
        AffectsDisplay = 1,
        AffectsLayout = 2,
        AffectsTheme = 4,
        CanInheritValue = 8,
        InvalidatesLayout = 16
    }

    [Flags]
    public enum ValueResetFlags
    {
        None = 0,
        Local = 1,
        Animation = 2,
        Style = 4,
        All = Local | Animation | Style
    }

    public enum ValueSource
    {
        Unknown,
        DefaultValue,
        Inherited,
        Style,
        Local,
        Animation
    }

    public partial class RadPropertyMetadata
    {
        public RadPropertyMetadata() { }

        public RadPropertyMetadata(object defaultValue)
        {
            this.DefaultValue = defaultValue;
        }

        public object DefaultValue { get; set; }
    }

    public partial class RadElementPropertyMetadata : RadPropertyMetadata
    {
        public RadElementPropertyMetadata(object defaultValue) : base(defaultValue) { }

        public RadElementPropertyMetadata(object defaultValue, ElementPropertyOptions options) : base(defaultValue)
        {
            this.Options = options;
        }

        public ElementPropertyOptions Options { get; set; }

        public bool CanInheritValue
        {
            get { return (this.Options & ElementPropertyOptions.CanInheritValue) != 0; }
        }
    }

    public partial class RadProperty
    {
        private static readonly List<RadProperty> registered = new List<RadProperty>();

        private RadProperty(string name, Type propertyType, Type ownerType, RadPropertyMetadata metadata)
        {
            this.Name = name;
            this.PropertyType = propertyType;
            this.OwnerType = ownerType;
            this.DefaultMetadata = metadata ?? new RadPropertyMetadata(propertyType.IsValueType ? Activator.CreateInstance(propertyType) : null);
        }

        public string Name { get; private set; }
        public Type PropertyType { get; private set; }
        public Type OwnerType { get; private set; }
        public RadPropertyMetadata DefaultMetadata { get; private set; }

        public static RadProperty Register(string name, Type propertyType, Type ownerType, RadPropertyMetadata metadata)
        {
            RadProperty property = new RadProperty(name, propertyType, ownerType, metadata);
            lock (registered)
            {
                registered.Add(property);
            }
            return property;
        }

        public static RadProperty Find(Type ownerType, string name)
        {
            lock (registered)
            {
                for (Type t = ownerType; t != null; t = t.BaseType)
                {
                    RadProperty found = registered.Find(p => p.OwnerType == t && p.Name == name);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        public override string ToString()
        {
            return this.OwnerType.Name + "." + this.Name;
        }
    }

    public partial class RadPropertyChangedEventArgs : EventArgs
    {
        public RadPropertyChangedEventArgs(RadProperty property, object oldValue, object newValue)
        {
            this.Property = property;
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }

        public RadProperty Property { get; private set; }
        public object OldValue { get; private set; }
        public object NewValue { get; private set; }
    }

    public delegate void RadPropertyChangedEventHandler(object sender, RadPropertyChangedEventArgs e);

    [AttributeUsage(AttributeTargets.Property)]
    public partial class RadPropertyDefaultValueAttribute : Attribute
    {
        public RadPropertyDefaultValueAttribute(string propertyName, Type ownerType)
        {
            this.PropertyName = propertyName;
            this.OwnerType = ownerType;
        }

        public string PropertyName { get; private set; }
        public Type OwnerType { get; private set; }
    }

    public partial class RadObject : IDisposable
    {
        private readonly Dictionary<RadProperty, object> localValues = new Dictionary<RadProperty, object>();
        private readonly Dictionary<RadProperty, object> animatedValues = new Dictionary<RadProperty, object>();
        private readonly Dictionary<RadProperty, object> defaultOverrides = new Dictionary<RadProperty, object>();

        public event RadPropertyChangedEventHandler RadPropertyChanged;

        public bool IsDisposed { get; private set; }

        internal virtual RadObject InheritanceParent
        {
            get { return null; }
        }

        public virtual object GetValue(RadProperty property)
        {
            object value;
            if (this.animatedValues.TryGetValue(property, out value) || this.localValues.TryGetValue(property, out value))
            {
                return value;
            }
            RadElementPropertyMetadata metadata = property.DefaultMetadata as RadElementPropertyMetadata;
            if (metadata != null && metadata.CanInheritValue && this.InheritanceParent != null)
            {
                return this.InheritanceParent.GetValue(property);
            }
            if (this.defaultOverrides.TryGetValue(property, out value))
            {
                return value;
            }
            return property.DefaultMetadata.DefaultValue;
        }

        public void SetDefaultValueOverride(RadProperty property, object value)
        {
            object oldValue = this.GetValue(property);
            this.defaultOverrides[property] = value;
            this.NotifyChange(property, oldValue);
        }

        public ValueSource GetValueSource(RadProperty property)
        {
            if (this.animatedValues.ContainsKey(property))
            {
                return ValueSource.Animation;
            }
            if (this.localValues.ContainsKey(property))
            {
                return ValueSource.Local;
            }
            RadElementPropertyMetadata metadata = property.DefaultMetadata as RadElementPropertyMetadata;
            if (metadata != null && metadata.CanInheritValue && this.InheritanceParent != null)
            {
                return ValueSource.Inherited;
            }
            return ValueSource.DefaultValue;
        }

        public void SetValue(RadProperty property, object value)
        {
            object oldValue = this.GetValue(property);
            this.localValues[property] = value;
            this.NotifyChange(property, oldValue);
        }

        public void ResetValue(RadProperty property)
        {
            this.ResetValue(property, ValueResetFlags.All);
        }

        public void ResetValue(RadProperty property, ValueResetFlags flags)
        {
            object oldValue = this.GetValue(property);
            bool removed = false;
            if ((flags & ValueResetFlags.Local) != 0)
            {
                removed |= this.localValues.Remove(property);
            }
            if ((flags & ValueResetFlags.Animation) != 0)
            {
                removed |= this.animatedValues.Remove(property);
            }
            if (removed)
            {
                this.NotifyChange(property, oldValue);
            }
        }

        internal void SetAnimatedValue(RadProperty property, object value)
        {
            object oldValue = this.GetValue(property);
            this.animatedValues[property] = value;
            this.NotifyChange(property, oldValue);
        }

        private void NotifyChange(RadProperty property, object oldValue)
        {
            object newValue = this.GetValue(property);
            if (!object.Equals(oldValue, newValue))
            {
                this.OnPropertyChanged(new RadPropertyChangedEventArgs(property, oldValue, newValue));
            }
        }

        protected virtual void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            RadPropertyChangedEventHandler handler = this.RadPropertyChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected internal virtual bool IsPropertyCancelable(RadPropertyMetadata metadata)
        {
            return false;
        }

        public void Dispose()
        {
            if (this.IsDisposed)
            {
                return;
            }
            this.DisposeManagedResources();
            this.IsDisposed = true;
        }

        protected virtual void DisposeManagedResources()
        {
        }
    }
}
