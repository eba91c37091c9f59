/*
 * Carries the data for one ExcelML cell-formatting notification. It holds the grid row and column
 * indexes and the row type the cell came from, the ExcelML cell and style elements, and a flag a
 * handler may set. Every value except the flag is fixed by the constructor.
 */
using System;

namespace Telerik.WinControls.UI.Export.ExcelML
{
    public class ExcelCellFormattingEventArgs : EventArgs
    {
        private int gridColumnIndex;
        private int gridRowIndex;
        private Type gridRowInfoType;
        private CellElement excelCellElement;
        private SingleStyleElement excelStyleElement;
        private bool cancelConditionalFormatting;

        public int GridColumnIndex
        {
            get { return gridColumnIndex; }
        }
        public int GridRowIndex
        {
            get { return gridRowIndex; }
        }
        public Type GridRowInfoType
        {
            get { return gridRowInfoType; }
        }
        public CellElement ExcelCellElement
        {
            get { return excelCellElement; }
        }
        public SingleStyleElement ExcelStyleElement
        {
            get { return excelStyleElement; }
        }

        /// <summary>
        /// The attribute only records the default for designers; the field itself starts as false.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool CancelConditionalFormatting
        {
            get { return cancelConditionalFormatting; }
            set { cancelConditionalFormatting = value; }
        }

        /// <summary>
        /// The row index comes before the column index here, the reverse of the property order.
        /// </summary>
        public ExcelCellFormattingEventArgs(int gridRowIndex, int gridColumnIndex, Type gridRowInfoType, CellElement excelCellElement, SingleStyleElement excelStyleElement)
        {
            this.gridRowIndex = gridRowIndex;
            this.gridColumnIndex = gridColumnIndex;
            this.excelCellElement = excelCellElement;
            this.excelStyleElement = excelStyleElement;
            this.gridRowInfoType = gridRowInfoType;
        }
    }
}
