/*
 * Typed list of CSV cells that a row renders in order, backed by an ArrayList to which every
 * member forwards. The public surface is the CellElement-typed methods. The explicit IList members
 * cast their object argument and call those methods, so both paths share one store.
 */
namespace Telerik.WinControls.UI.Export.CSV
{
    using System;
    using System.Collections;

    public class CellsCollection : IList, ICollection, IEnumerable
    {
        // Fields
        private IList _list;

        public CellsCollection()
        {
            // ArrayList is growable and writable, so IsFixedSize and IsReadOnly report false.
            this._list = new ArrayList();
        }

        public int Add(CellElement value)
        {
            // Returns the zero-based position of the new cell, which is also its place in the
            // rendered line.
            return this._list.Add(value);
        }

        public bool Contains(CellElement value)
        {
            return this._list.Contains(value);
        }

        public int IndexOf(CellElement value)
        {
            return this._list.IndexOf(value);
        }

        public void Insert(int index, CellElement value)
        {
            this._list.Insert(index, value);
        }

        public void Remove(CellElement value)
        {
            // Removes only the first matching cell and does nothing when the cell is absent.
            this._list.Remove(value);
        }

        // Properties
        public CellElement this[int index]
        {
            get
            {
                if (index > this._list.Count)
                {
                    throw new IndexOutOfRangeException();
                }
                // The as cast yields null for a stored null, since Add accepts null references.
                return this._list[index] as CellElement;
            }
            set
            {
                if (index > this._list.Count)
                {
                    throw new IndexOutOfRangeException();
                }
                this._list[index] = value;
            }
        }

        // Implementation of IList
        int IList.Add(object value)
        {
            // A non-CellElement argument throws InvalidCastException here, before the list is
            // touched.
            return this.Add((CellElement)value);
        }

        public void Clear()
        {
            this._list.Clear();
        }

        bool IList.Contains(object value)
        {
            return this.Contains((CellElement)value);
        }

        int IList.IndexOf(object value)
        {
            return this.IndexOf((CellElement)value);
        }

        void IList.Insert(int index, object value)
        {
            this.Insert(index, (CellElement)value);
        }

        public bool IsFixedSize
        {
            get
            {
                return this._list.IsFixedSize;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return this._list.IsReadOnly;
            }
        }

        void IList.Remove(object value)
        {
            this.Remove((CellElement)value);
        }

        public void RemoveAt(int index)
        {
            this._list.RemoveAt(index);
        }

        object IList.this[int index]
        {
            get
            {
                return this[index];
            }
            set
            {
                this[index] = (CellElement)value;
            }
        }

        // Implementation of ICollection
        public void CopyTo(Array array, int index)
        {
            // Copies the stored references in list order, starting at index of the target array.
            this._list.CopyTo(array, index);
        }
        public int Count
        {
            get
            {
                return this._list.Count;
            }
        }

        public bool IsSynchronized
        {
            get
            {
                return this._list.IsSynchronized;
            }
        }

        public object SyncRoot
        {
            get
            {
                return this._list.SyncRoot;
            }
        }

        // Implementation of IEnumerable
        public IEnumerator GetEnumerator()
        {
            // Changing the collection while an enumeration is in progress makes the ArrayList
            // enumerator throw on its next step.
            return this._list.GetEnumerator();
        }
    }
}
