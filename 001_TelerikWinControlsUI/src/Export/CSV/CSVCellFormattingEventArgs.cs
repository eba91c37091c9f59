using System;

namespace Telerik.WinControls.UI.Export.CSV
{
    /// <summary>
    /// Provides access to the RadGrid data row and cell objects that are used when a CSV cell is created
    /// </summary>
    public class CSVCellFormattingEventArgs : EventArgs
    {
        #region Fields

        int _gridColumnIndex;

        int _gridRowIndex;

        Type _gridRowInfoType;

        CellElement _csvCellElement;

        object _innerCellValue;
        #endregion

        #region Properties

        /// <summary>
        /// Gets the index of the GridView column element in the GridView column collection
        /// </summary>
        public int GridColumnIndex
        {
            get
            {
                return _gridColumnIndex;
            }
        }

        /// <summary>
        /// Gets the index of the GridView row element in the GridView row collection
        /// </summary>
        public int GridRowIndex
        {
            get
            {
                return _gridRowIndex;
            }
        }

        /// <summary>
        /// Gets the data type of the RadGridView row element
        /// [possible values: {GridViewTableHeaderRowInfo},{GridViewTableFooterRowInfo},{GridViewDataRowInfo},{GridViewGroupRowInfo},{GridViewSummaryRowInfo},{GridViewFilterRowInfo}]
        /// </summary>
        public Type GridRowInfoType
        {
            get
            {
                return _gridRowInfoType;
            }
        }

        /// <summary>
        /// Gets the CSV <see cref="CellElement"/> being drawn.
        /// </summary>
        public CellElement CSVCellElement
        {
            get
            {
                return _csvCellElement;
            }
        }

        /// <summary>
        /// Gets the value that is displayed by the CSV <see cref="CellElement"/> being drawn. 
        /// </summary>
        public object InnerCellValue
        {
            get
            {
                return _innerCellValue;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Row index comes before column index, and both are int, so swapping them compiles
        /// silently. Every value is fixed here because the properties have only getters.
        /// </summary>
        public CSVCellFormattingEventArgs(int gridRowIndex, int gridColumnIndex, Type gridRowInfoType, CellElement csvCellElement, object innerCellValue)
        {
            _gridRowIndex = gridRowIndex;
            _gridColumnIndex = gridColumnIndex;
            _gridRowInfoType = gridRowInfoType;
            _csvCellElement = csvCellElement;
            _innerCellValue = innerCellValue;
        }

        #endregion
    }
}
