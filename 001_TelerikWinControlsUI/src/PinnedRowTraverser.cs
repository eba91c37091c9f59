/*
 * Walks a list of grid rows and keeps only the rows pinned at one position that are currently
 * shown. Header, new, filtering and detail rows are each judged against the view template's
 * settings. The constructor fixes the row list and the table element, while the pin position and
 * the filtering switch can change later. Turning filtering off hands every decision back to the
 * base traverser.
 */
using System.Collections.Generic;

namespace Telerik.WinControls.UI
{
    public class PinnedRowTraverser : ItemsTraverser<GridViewRowInfo>
    {
        PinnedRowPosition pinPosition;
        GridTableElement tableElement;
        /// <summary>
        /// Starts as true, so a new traverser filters by pin position until told otherwise.
        /// </summary>
        bool filterByPinPosition = true;

        public PinnedRowTraverser(IList<GridViewRowInfo> collection, PinnedRowPosition pinPosition, 
            GridTableElement tableElement)
            :base(collection)
        {
            this.pinPosition = pinPosition;
            this.tableElement = tableElement;
        }

        public PinnedRowPosition PinPosition
        {
            get
            {
                return this.pinPosition;
            }
            set
            {
                this.pinPosition = value;
            }
        }

        public bool FilterByPinPosition
        {
            get
            {
                return this.filterByPinPosition;
            }
            set
            {
                this.filterByPinPosition = value;
            }
        }

        public GridTableElement TableElement
        {
            get
            {
                return this.tableElement;
            }
        }

        /// <summary>
        /// A true result marks the row as one that the traversal skips.
        /// </summary>
        protected override bool OnItemsNavigating(GridViewRowInfo current)
        {
            if (!this.filterByPinPosition)
            {
                return base.OnItemsNavigating(current);
            }
            // A row is skipped if it is hidden, pinned elsewhere, a system row the template
            // switches off, or a detail row under a collapsed owner.
            return !current.IsVisible || current.PinPosition != this.pinPosition || !SystemRowVisible(current) || !DetailRowVisible(current);
        }

        private bool DetailRowVisible(GridViewRowInfo row)
        {
            GridViewDetailsRowInfo info = row as GridViewDetailsRowInfo;
            // Rows that are not detail rows are never hidden by this check.
            if (info == null)
            {
                return true;
            }
            GridViewHierarchyRowInfo owner = info.Owner as GridViewHierarchyRowInfo;
            // A detail row is shown only under an expanded hierarchy row; a missing owner, or an
            // owner of another type, hides it.
            if ((owner != null) && owner.IsExpanded)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The table element is read only for header, new and filtering rows.
        /// </summary>
        private bool SystemRowVisible(GridViewRowInfo row)
        {
            if (row is GridViewTableHeaderRowInfo)
            {
                return this.TableElement.ViewInfo.ViewTemplate.ShowColumnHeaders;
            }
            if (row is GridViewNewRowInfo)
            {
                // The new row appears only if the grid is not read-only, the view template is not
                // read-only, and the template allows adding rows.
                return ((!this.TableElement.GridViewElement.Template.GridReadOnly && !this.TableElement.ViewInfo.ViewTemplate.ReadOnly) && this.TableElement.ViewInfo.ViewTemplate.AllowAddNewRow);
            }
            if (row is GridViewFilteringRowInfo)
            {
                return (this.TableElement.ViewInfo.ViewTemplate.EnableFiltering && this.TableElement.ViewInfo.ViewTemplate.ShowFilteringRow);
            }
            return true;
        }
    }

 }
