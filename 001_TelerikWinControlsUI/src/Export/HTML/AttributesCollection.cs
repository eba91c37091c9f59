/*
 * Stores HTML attributes as string keys and values in a private Hashtable, with typed string
 * members and non-generic IDictionary and ICollection members that forward to them. Add and the
 * indexer setter both overwrite an existing key instead of throwing, and reading a missing key
 * gives null. Enumeration follows Hashtable order, which is not the order of insertion.
 */
using System;
using System.Collections;

namespace Telerik.WinControls.UI.Export.HTML
{
    public class AttributesCollection : IAttributesCollection, IDictionary, ICollection, IEnumerable
    {
        private IDictionary table;

        /// <summary>
        /// The Hashtable constructor copies the entries, so later changes to the passed dictionary
        /// do not reach this collection.
        /// </summary>
        public AttributesCollection(IDictionary dictionary)
        {
            this.table = new Hashtable(dictionary);
        }

        public AttributesCollection()
            : this(new Hashtable())
        {
        }

        /// <summary>
        /// Goes through the indexer, so adding an existing key replaces its value instead of
        /// throwing.
        /// </summary>
        public void Add(string key, string value)
        {
            this.table[key] = value;
        }

        public void Clear()
        {
            this.table.Clear();
        }

        public bool Contains(string key)
        {
            return this.table.Contains(key);
        }

        public IDictionaryEnumerator GetEnumerator()
        {
            return this.table.GetEnumerator();
        }

        public bool IsFixedSize { get { return table.IsFixedSize; } }
        public bool IsReadOnly { get { return table.IsReadOnly; } }
        public ICollection Keys { get { return table.Keys; } }

        public void Remove(string key)
        {
            this.table.Remove(key);
        }

        public ICollection Values { get { return table.Values; } }
        public string this[string key] 
        {
            // A missing key, or a value that is not a string, reads as null.
            get { return this.table[key] as string; }
            set { this.table[key] = value; }
        }

        #region System.Collections.IDictionary Imeplementation
        /// <summary>
        /// Both key and value are converted with ToString, so a null key or value throws
        /// NullReferenceException.
        /// </summary>
        void IDictionary.Add(object key, object value) { Add(key.ToString(), value.ToString()); }
        void IDictionary.Clear() { Clear(); }
        /// <summary>
        /// The non-generic members cast keys to string, so a non-string key throws
        /// InvalidCastException.
        /// </summary>
        bool IDictionary.Contains(object key) { return Contains((string)key); }
        IDictionaryEnumerator IDictionary.GetEnumerator() { return GetEnumerator(); }
        bool IDictionary.IsFixedSize { get { return IsFixedSize; } }
        bool IDictionary.IsReadOnly { get { return IsReadOnly; } }
        ICollection IDictionary.Keys { get { return Keys; } }
        void IDictionary.Remove(object key) { Remove((string)key); }
        ICollection IDictionary.Values { get { return Values; } }
        object IDictionary.this[object key] { get { return this[(string)key]; } set { this[(string)key] = (string)value; } }
        #endregion

        #region System.Collections.ICollection Implementation
        public void CopyTo(string[] array, int index) { this.table.CopyTo(array, index); }
        public int Count { get { return this.table.Count; } }
        public bool IsSynchronized { get { return this.table.IsSynchronized; } }
        public object SyncRoot { get { return this.table.SyncRoot; } }
        void ICollection.CopyTo(Array array, int index) { CopyTo((string[])array, index); }
        int ICollection.Count { get { return Count; } }
        bool ICollection.IsSynchronized { get { return IsSynchronized; } }
        object ICollection.SyncRoot { get { return SyncRoot; } }
        #endregion

        #region System.Collections.IEnumerable Imeplementation
        IEnumerator IEnumerable.GetEnumerator() { return this.table.GetEnumerator(); }
        #endregion
    }
}
