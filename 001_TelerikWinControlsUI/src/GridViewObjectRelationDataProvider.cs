/*
 * A hierarchy data provider that only forwards its template to the base class: asking it for a
 * parent row's child rows throws NotSupportedException, and Refresh does nothing.
 */
using System;
using System.Collections.Generic;

namespace Telerik.WinControls.UI
{
    public class GridViewObjectRelationDataProvider : GridViewHierarchyDataProvider
    {
         public GridViewObjectRelationDataProvider(GridViewTemplate template)
            :base(template)
        {
        }

         #region Overrides

         public override IList<GridViewRowInfo> GetChildRows(GridViewRowInfo parentRow)
         {
             throw new NotSupportedException();
         }

         public override void Refresh()
         {

         }

         #endregion
    }
}
