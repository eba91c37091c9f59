/*
 * Presents the pinned rows of a GridViewInfo as one read-only list, with the top-pinned rows first
 * and then the bottom-pinned rows. Every call reads viewInfo's PinnedRowsTop and PinnedRowsBottom
 * lists again, so nothing is cached and the combined view follows those lists as they change.
 * Indexing, IndexOf, Contains and Count map between one combined index and the two source lists.
 * Every mutating member throws NotSupportedException. The nested enumerator steps a position
 * through the combined indexer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Telerik.WinControls.UI
{
    public class GridViewPinnedRowsCollection : IList<GridViewRowInfo>
    {
        #region Nested Types

        public class GridViewPinnedRowsCollectionEnumerator : IEnumerator<GridViewRowInfo>
        {
            GridViewPinnedRowsCollection collection;
            /// <summary>
            /// Starts before the first row. Reading Current before the first MoveNext asks the
            /// indexer for -1, and the indexer returns null for that.
            /// </summary>
            int position = -1;

            public GridViewPinnedRowsCollectionEnumerator(GridViewPinnedRowsCollection collection)
            {
                this.collection = collection;
            }

            #region IEnumerator<Telerik.WinControls.UI.GridViewRowInfo> Members

            public GridViewRowInfo Current
            {
                get { return collection[position]; }
            }

            #endregion

            #region IDisposable Members

            public void Dispose()
            {
                this.collection = null;
            }

            #endregion

            #region IEnumerator Members

            object System.Collections.IEnumerator.Current
            {
                get { return collection[position]; }
            }

            public bool MoveNext()
            {
                // Count is read again on every step. Rows pinned or unpinned during enumeration
                // therefore change where the walk stops; no change check is made.
                if (position < collection.Count - 1)
                {
                    position++;
                    return true;
                }
                else
                {
                    return false;
                }
            }

            public void Reset()
            {
                this.position = -1;
            } 

            #endregion
        }
        #endregion

        GridViewInfo viewInfo;

        public GridViewPinnedRowsCollection(GridViewInfo viewInfo)
        {
            this.viewInfo = viewInfo;
        }

        #region IList<GridViewRowInfo> Members

        public int IndexOf(GridViewRowInfo item)
        {
            int index = this.viewInfo.PinnedRowsTop.IndexOf(item);
            // A row found in the top list keeps its own index. Only rows missing from the top list
            // are looked up in the bottom list.
            if (index == -1)
            {
                index = this.viewInfo.PinnedRowsBottom.IndexOf(item);
                if (index != -1)
                {
                    // The offset turns a bottom-list index into a combined index. With 3 top rows,
                    // bottom index 1 becomes 4. A row in neither list keeps -1.
                    index += this.viewInfo.PinnedRowsTop.Count;
                }
            }
            return index;
        }

        public void Insert( int index, GridViewRowInfo item )
        {
            throw new NotSupportedException();
        }

        public void RemoveAt( int index )
        {
            throw new NotSupportedException();
        }

        public GridViewRowInfo this[ int index ]
        {
            get
            {
                // Out-of-range indexes do not throw: a negative index here, or one past the end of
                // both lists further down, yields null.
                if (index < 0)
                    return null;

                if (index < this.viewInfo.PinnedRowsTop.Count)
                {
                    return this.viewInfo.PinnedRowsTop[index];
                }

                // Shifts the index into the bottom list's range. With 3 top rows, combined index 4
                // becomes bottom index 1.
                index -= this.viewInfo.PinnedRowsTop.Count;

                if (index < this.viewInfo.PinnedRowsBottom.Count)
                {
                    return this.viewInfo.PinnedRowsBottom[index];
                }

                return null;
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        #endregion

        #region ICollection<GridViewRowInfo> Members

        public void Add( GridViewRowInfo item )
        {
            throw new NotSupportedException();
        }

        public void Clear()
        {
            throw new NotSupportedException();
        }

        public bool Contains( GridViewRowInfo item )
        {
            // The top list is searched first; the bottom list is searched only if the row is not
            // found there.
            if (this.viewInfo.PinnedRowsTop.Contains(item))
            {
                return true;
            }
            return this.viewInfo.PinnedRowsBottom.Contains(item);
        }

        public void CopyTo( GridViewRowInfo[] array, int arrayIndex )
        {
            throw new NotSupportedException();
        }

        public int Count
        {
            get
            {
                // The length of the combined view, matching the indexer's range of 0 to Count - 1.
                return this.viewInfo.PinnedRowsTop.Count + this.viewInfo.PinnedRowsBottom.Count;
            }
        }

        public bool IsReadOnly
        {
            // Reports the list as read-only, matching the mutating members, which all throw.
            get { return true; }
        }

        public bool Remove( GridViewRowInfo item )
        {
            throw new NotSupportedException();
        }

        #endregion

        #region IEnumerable<GridViewRowInfo> Members

        public IEnumerator<GridViewRowInfo> GetEnumerator()
        {
            return new GridViewPinnedRowsCollectionEnumerator(this);
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new GridViewPinnedRowsCollectionEnumerator(this);
        }

        #endregion
    }
}
