/*
 * Renders one CSV record: the row's cells in order, separated by commas and ended by a line break.
 * For example, cells a and b produce "a","b" followed by a newline.
 */
namespace Telerik.WinControls.UI.Export.CSV
{
    using System;
    using System.Text;
    
    #region RowElement class

    public class RowElement : ElementBase
    {
        // Fields
        private CellsCollection _cells;

        // Properties
        public CellsCollection Cells
        {
            get
            {
                if (this._cells == null)
                {
                    this._cells = new CellsCollection();
                }
                return this._cells;
            }
        }

        public override IElementsCollection InnerElements
        {
            // A new empty collection is returned on every read, so anything added to it is not
            // kept by the row.
            get { return new ElementsCollection(); }
        }

        protected override void RenderChildElements(StringBuilder sb)
        {
            // A row with no cells, or whose cell list was never created, writes nothing, not even
            // a line break.
            if (this._cells != null && this._cells.Count > 0)
            {
                foreach (CellElement csvCellElement in this._cells)
                {
                    csvCellElement.Render(sb);

                    if (this._cells.IndexOf(csvCellElement) < this._cells.Count - 1)
                    {
                        sb.Append(",");
                    }
                }
                sb.AppendLine();
            }
            base.RenderChildElements(sb);
        }
    }
    #endregion
}
