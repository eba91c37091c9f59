/*
 * Renders a whole CSV document by rendering each row in collection order, with every non-empty row
 * ending in its own line break, then whatever the base class renders.
 */
namespace Telerik.WinControls.UI.Export.CSV
{
    using System.Text;
    
    public class TableElement : ElementBase
    {
        // Fields
        private RowsCollection _rows;

        // Properties
        public RowsCollection Rows
        {
            // Created on first read, so callers can add rows without setting up the collection.
            get
            {
                if (this._rows == null)
                {
                    this._rows = new RowsCollection();
                }
                return this._rows;
            }
        }

        public override IElementsCollection InnerElements
        {
            get
            {
                return new ElementsCollection();
            }
        }

        protected override void RenderChildElements(StringBuilder sb)
        {
            foreach (RowElement csvRow in this._rows)
            {
                csvRow.Render(sb);
            }
            base.RenderChildElements(sb);
        }
    }
}
