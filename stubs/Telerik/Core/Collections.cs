// Stand-in for the Telerik UI for WinForms library (not served by any registry): collection change notification and item collections.
using System;
using System.Collections.ObjectModel;

namespace Telerik.WinControls
{
    public enum ItemsChangeOperation
    {
        Inserted,
        Removed,
        Set,
        Cleared
    }

    public partial class CollectionChangedEventArgs : EventArgs
    {
        public CollectionChangedEventArgs(object target, int index, ItemsChangeOperation operation)
        {
            this.Target = target;
            this.Index = index;
            this.Operation = operation;
        }

        public object Target { get; private set; }
        public int Index { get; private set; }
        public ItemsChangeOperation Operation { get; private set; }
    }

    public delegate void CollectionChangedHandler(object sender, CollectionChangedEventArgs e);

    public partial class RadItemCollection : Collection<RadItem>
    {
        public void AddRange(RadItem[] items)
        {
            foreach (RadItem item in items)
            {
                this.Add(item);
            }
        }
    }

    public partial class RadItemOwnerCollection : RadItemCollection
    {
        public RadItemOwnerCollection()
        {
        }

        public RadItemOwnerCollection(RadElement owner)
        {
            this.Owner = owner;
        }

        public RadElement Owner { get; set; }

        protected override void InsertItem(int index, RadItem item)
        {
            base.InsertItem(index, item);
            if (this.Owner != null)
            {
                this.Owner.Children.Add(item);
            }
        }

        protected override void RemoveItem(int index)
        {
            RadItem item = this[index];
            base.RemoveItem(index);
            if (this.Owner != null)
            {
                this.Owner.Children.Remove(item);
            }
        }

        protected override void ClearItems()
        {
            if (this.Owner != null)
            {
                foreach (RadItem item in this)
                {
                    this.Owner.Children.Remove(item);
                }
            }
            base.ClearItems();
        }
    }
}
