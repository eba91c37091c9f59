using System;
using System.Collections;
using System.ComponentModel;
using Telerik.WinControls;
using Telerik.WinControls.Design;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Represents a collection of RadListViewItem objects.
    /// </summary>
    [Editor("Telerik.WinControls.UI.Design.RadListViewItemCollectionEditor, Telerik.WinControls.UI.Design, Version=2010.2.10.0610, Culture=neutral, PublicKeyToken=5bb2a467cbec794e",
        typeof(System.Drawing.Design.UITypeEditor))]
    [System.Serializable()]
    public class RadListViewItemCollection : System.Collections.CollectionBase
    {
        public event CollectionChangedHandler CollectionChanged;

        /// <summary>
        /// Null when the parameterless constructor or one of the copying constructors is used.
        /// </summary>
        private RadElement owner;

        /// <summary>
        /// Gets or sets the owner.
        /// </summary>
        /// <value>The owner.</value>
        public RadElement Owner
        {
            get
            {
                return this.owner;
            }
            set
            {
                this.owner = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RadListViewItemCollection"/> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        public RadListViewItemCollection(RadElement owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Initializes a new empty instance of the RadListViewItemCollection class.
        /// </summary>
        public RadListViewItemCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the RadListViewItemCollection class, containing
        /// elements copied from another instance of RadListViewItemCollection.
        /// </summary>
        public RadListViewItemCollection(RadListViewItemCollection value)
        {
            // No handler can be attached yet, so copying raises no CollectionChanged events. A
            // null argument throws NullReferenceException.
            this.AddRange(value);
        }

        /// <summary>
        /// Initializes a new instance of the RadListViewItemCollection class, containing
        /// elements copied from an array.
        /// </summary>
        public RadListViewItemCollection(RadListViewItem[] value)
        {
            this.AddRange(value);
        }

        /// <summary>
        /// Represents the entry at the specified index of the RadListViewItemCollection.
        /// </summary>
        public RadListViewItem this[int index]
        {
            get
            {
                return ((RadListViewItem)(this.List[index]));
            }
            set
            {
                // Replacing an entry goes through OnSet, not insert or remove, so
                // CollectionChanged is not raised.
                this.List[index] = value;
            }
        }

        /// <summary>
        /// Adds a RadListViewItem with the specified value to the 
        /// RadListViewItemCollection.
        /// </summary>
        public int Add(RadListViewItem value)
        {
            // Returns the zero-based index of the new item. Duplicates are accepted, and null
            // throws ArgumentNullException from the base validation.
            return this.List.Add(value);
        }

        /// <summary>
        /// Copies the elements of an array to the end of the RadListViewItemCollection.
        /// </summary>
        public void AddRange(RadListViewItem[] value)
        {
            // Adds items one at a time, so CollectionChanged fires once per item with that item's
            // index. If an Add throws, the items added before it stay in the collection.
            for (int i = 0; i < value.Length; i++)
            {
                this.Add(value[i]);
            }
        }

        /// <summary>
        /// Adds the contents of another RadListViewItemCollection to the end of the collection.
        /// </summary>
        public void AddRange(RadListViewItemCollection value)
        {
            for (int i = 0; i < value.Count; i++)
            {
                this.Add(value[i]);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the 
        /// RadListViewItemCollection contains the specified RadListViewItem.
        /// </summary>
        public bool Contains(RadListViewItem value)
        {
            return this.List.Contains(value);
        }

        /// <summary>
        /// Copies the RadListViewItemCollection values to a one-dimensional Array instance at the 
        /// specified index.
        /// </summary>
        public void CopyTo(RadListViewItem[] array, int index)
        {
            // The array must have room for Count items starting at index.
            this.List.CopyTo(array, index);
        }

        /// <summary>
        /// Returns the index of a specified RadListViewItem object in the RadListViewItemCollection.
        /// </summary>
        public int IndexOf(RadListViewItem value)
        {
            // Matching uses Equals, so with duplicates the first match is returned. Returns -1
            // when the item is absent.
            return this.List.IndexOf(value);
        }

        /// <summary>
        /// Inserts a RadListViewItem into the RadListViewItemCollection at the specified index.
        /// </summary>
        public void Insert(int index, RadListViewItem value)
        {
            // index must be from 0 to Count inclusive. Entries at and after index shift up by one.
            this.List.Insert(index, value);
        }

        /// <summary>
        /// Returns an enumerator that can iterate through the RadListViewItemCollection.
        /// </summary>
        public new RadListViewItemCollectionEnumerator GetEnumerator()
        {
            // Hides the CollectionBase enumerator so that a typed Current is returned.
            return new RadListViewItemCollectionEnumerator(this);
        }

        /// <summary>
        /// Removes a specific RadListViewItem object from the RadListViewItemCollection.
        /// </summary>
        public void Remove(RadListViewItem value)
        {
            // Removes only the first matching entry. An item not in the collection throws
            // ArgumentException.
            this.List.Remove(value);
        }

        /// <summary>
        /// Performs additional custom processes after inserting a new element into the
        /// <see cref="T:System.Collections.CollectionBase">CollectionBase</see> instance.
        /// </summary>
        /// <param name="index">The zero-based index at which to insert value.</param>
        /// <param name="value">The new value of the element at index.</param>
        protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete(index, value);

            // Raised after the item is stored, so handlers already see it at index. Nothing
            // happens when there are no subscribers.
            if (this.CollectionChanged != null)
            {
                this.CollectionChanged(this, new CollectionChangedEventArgs(value, index, ItemsChangeOperation.Inserted));
            }
        }

        /// <summary>
        /// Performs additional custom processes when removing an element from the 
        /// <see cref="T:System.Collections.CollectionBase">CollectionBase</see> instance.
        /// </summary>
        /// <param name="index">The zero-based index at which value can be found.</param>
        /// <param name="value">The value of the element to remove from index.</param>
        protected override void OnRemoveComplete(int index, object value)
        {
            // Reached through Remove and RemoveAt only. Clear goes through OnClear and raises no
            // CollectionChanged.
            base.OnRemoveComplete(index, value);

            if (this.CollectionChanged != null)
            {
                this.CollectionChanged(this, new CollectionChangedEventArgs(value, index, ItemsChangeOperation.Removed));
            }
        }
    }

    /// <summary>
    /// Enumerates the elements of a RadListViewItemCollection by implementing the IEnumerator interface.
    /// </summary>
    public class RadListViewItemCollectionEnumerator : IEnumerator
    {
        private IEnumerator baseEnumerator;

        private IEnumerable temp;

        /// <summary>
        /// Initializes a new instance of the RadListViewItemCollectionEnumerator class.
        /// </summary>
        public RadListViewItemCollectionEnumerator(RadListViewItemCollection mappings)
        {
            this.temp = (IEnumerable)(mappings);
            // Wraps the underlying list enumerator, which throws on MoveNext if the collection
            // changes during enumeration.
            this.baseEnumerator = temp.GetEnumerator();
        }

        /// <summary>
        /// Gets the current element from the RadListViewItemCollection.
        /// </summary>
        public RadListViewItem Current
        {
            get
            {
                // The cast throws InvalidCastException if an object other than a RadListViewItem
                // was stored through the untyped IList.
                return ((RadListViewItem)(baseEnumerator.Current));
            }
        }

        /// <summary>
        /// Gets the current element from the RadListViewItemCollection.
        /// </summary>
        object IEnumerator.Current
        {
            get
            {
                return baseEnumerator.Current;
            }
        }

        /// <summary>
        /// Advances the enumerator to the next element of the RadListViewItemCollection.
        /// </summary>
        public bool MoveNext()
        {
            return baseEnumerator.MoveNext();
        }

        bool IEnumerator.MoveNext()
        {
            return baseEnumerator.MoveNext();
        }

        /// <summary>
        /// Sets the enumerator to its initial position, which is before the first element in the RadListViewItemCollection.
        /// </summary>
        void IEnumerator.Reset()
        {
            baseEnumerator.Reset();
        }
    }
}
