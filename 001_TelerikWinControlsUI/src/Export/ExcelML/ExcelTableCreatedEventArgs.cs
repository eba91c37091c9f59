/*
 * Carries the ExcelML table element and the index of its sheet, both fixed at construction, to
 * handlers of a table-created notification.
 */
using System;

namespace Telerik.WinControls.UI.Export.ExcelML
{
    public class ExcelTableCreatedEventArgs : EventArgs
    {
        private TableElement excelTableElement;
        private int sheetIndex;

        public TableElement ExcelTableElement
        {
            get { return excelTableElement; }
        }

        public int SheetIndex
        {
            get { return sheetIndex; }
        }

        public ExcelTableCreatedEventArgs(TableElement excelTableElement, int sheetIndex)
        {
            this.excelTableElement = excelTableElement;
            this.sheetIndex = sheetIndex;
        }
    }
}
