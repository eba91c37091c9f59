/*
 * Typed list of CSV rows for a table, backed by an ArrayList that every member forwards to. The
 * explicit IList members cast object arguments and call the RowElement-typed methods.
 * IRowsCollection.CopyTo reaches the typed CopyTo.
 */
using System;
using System.Collections;

namespace Telerik.WinControls.UI.Export.CSV
{
	public class RowsCollection : IRowsCollection, IList, ICollection, IEnumerable
	{	
		// Methods
		public RowsCollection()
		{
			this._list = new ArrayList();
		}

		public int Add(RowElement value)
		{
			// Returns the index of the appended row, which is its position in the rendered output.
			return  this._list.Add(value);
		}

		public bool Contains(RowElement value)
		{
			return  this._list.Contains(value);
		}

		public int IndexOf(RowElement value)
		{
			return  this._list.IndexOf(value);
		}

		public void Insert(int index, RowElement value)
		{
			this._list.Insert(index, value);
		}

		public void Remove(RowElement value)
		{
			// Only the first occurrence is removed; removing an absent row does nothing.
			this._list.Remove(value);
		}

		public RowElement this[int index] 
		{
			get
			{
                if (index > this._list.Count)
                {
                    throw new IndexOutOfRangeException();
                }
                return this._list[index] as RowElement;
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


		public void CopyTo(RowElement[] array, int index)
		{
			// Throws when the array cannot hold all rows from index onward.
			this._list.CopyTo(array, index);
		}

		int IList.Add(object value)
		{
			// Objects that are not RowElement throw InvalidCastException before reaching the list.
			return  this.Add((RowElement)value);
		}

		public void Clear()
		{
			this._list.Clear();
		}

		bool IList.Contains(object value)
		{
			return  this.Contains((RowElement)value);
		}

		int IList.IndexOf(object value)
		{
			return  this.IndexOf((RowElement)value);
		}

		void IList.Insert(int index, object value)
		{
			this.Insert(index, (RowElement)value);
		}

		public bool IsFixedSize
		{
			get
			{
				return  this._list.IsFixedSize;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return  this._list.IsReadOnly;
			}
		}

		void IList.Remove(object value)
		{
			this.Remove((RowElement)value);
		}

		public void RemoveAt(int index)
		{
			this._list.RemoveAt(index);
		}

		object IList.this[int index]
		{
			get
			{
				return  this[index];
			}
			set
			{
				this[index] = (RowElement)value;
			}
		}


		// Implementation of ICollection
		public void CopyTo(Array array, int index)
		{
			this._list.CopyTo(array, index);
		}

		public int Count
		{

			get
			{
				return  this._list.Count;
			}
		}

		public bool IsSynchronized
		{
			get
			{
				return  this._list.IsSynchronized;
			}
		}

		public object SyncRoot
		{
			get
			{
				return  this._list.SyncRoot;
			}
		}


		// Implementation of IEnumerable
		public IEnumerator GetEnumerator()
		{
			// Enumeration follows insertion order; changing the list mid-enumeration makes the
			// enumerator throw.
			return this._list.GetEnumerator();
		}

		/// <summary>
		/// Created in the constructor and never replaced, so every member sees the same store.
		/// </summary>
		private IList _list;
	
		void IRowsCollection.CopyTo(RowElement[] array, int index)
		{
			this.CopyTo(array, index);
		}
	}
}
