/*
 * Writes a RadGridView to a UTF-8 CSV file in this order: header row, top summary rows, data rows,
 * then bottom summary rows, each built as a RowElement. Every row is also appended to a
 * TableElement. By default each row is written as soon as it is built; in buffered mode the whole
 * table is written once at the end. CSVTableCreated fires before any output and CSVCellFormatting
 * fires for each exported cell, so handlers can add rows or change values.
 */
namespace Telerik.WinControls.UI.Export
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.IO;
    using Telerik.WinControls.UI.Export.CSV;

    public class ExportToCSV : IExportGridTo
    {
        #region Fields

        private RadGridView _radGridView;
        private SummariesOption _summariesExportOption;
        /// <summary>
        /// Hidden columns and hidden rows are skipped unless these fields are set to another
        /// option.
        /// </summary>
        private HiddenOption _hiddenColumnOption = HiddenOption.DoNotExport;
        private HiddenOption _hiddenRowOption = HiddenOption.DoNotExport;
        /// <summary>
        /// Given without a dot; RunExport adds the dot when it rebuilds the file name.
        /// </summary>
        private string _fileExtension = "csv";

        /// <summary>
        /// When false, each row is written as soon as it is built. When true, rows only collect in
        /// the table and are written together at the end.
        /// </summary>
        private bool _useMemoryBuffer;

        #endregion

        #region Properties

        public HiddenOption HiddenColumnOption
        {
            set { this._hiddenColumnOption = value; }
        }

        public HiddenOption HiddenRowOption
        {
            set { this._hiddenRowOption = value; }
        }

        public SummariesOption SummariesExportOption
        {
            set { this._summariesExportOption = value; }
        }

        public string FileExtension
        {
            set { this._fileExtension = value; }
        }

        public RadGridView RadGridViewToExport
        {
            set { this._radGridView = value; }
        }

        #endregion

        #region Constructor

        public ExportToCSV(RadGridView radGridView)
        {
            this._radGridView = radGridView;
        }

        #endregion

        #region Events

        public event CSVCellFormattingEventHandler CSVCellFormatting;

        /// <summary>
        /// Raised after a cell's text is built and before the cell joins its row, so a handler can
        /// still change CellElement.Value.
        /// </summary>
        protected virtual void OnCSVCellFormatting(CSVCellFormattingEventArgs e)
        {
            if (this.CSVCellFormatting != null)
                this.CSVCellFormatting(this, e);
        }

        public event CSVTableCreatedEventHandler CSVTableCreated;

        /// <summary>
        /// Raised before anything is written, so rows a handler adds to the table end up at the top
        /// of the file.
        /// </summary>
        protected virtual void OnCSVTableCreated(CSVTableCreatedEventArgs e)
        {
            if (this.CSVTableCreated != null)
                this.CSVTableCreated(this, e);
        }
        #endregion

        public void RunExport(string fileName)
        {
            // Keeps the folder and base name but swaps the extension, so reports/grid.txt becomes
            // reports/grid.csv with the default setting.
            fileName = Path.Combine(Path.GetDirectoryName(fileName) ?? string.Empty, Path.GetFileNameWithoutExtension(fileName) + "." + this._fileExtension);
            // FileMode.Create replaces an existing file; writes go through a 32 KB buffer.
            FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Write, 32 * 1024, false);
            TableElement csvTableElement = new TableElement();

            CSVTableCreatedEventArgs csvTableCreatedEventArgs = new CSVTableCreatedEventArgs((csvTableElement));
            this.OnCSVTableCreated(csvTableCreatedEventArgs);
            using (fileStream)
            {

                // Rows added by a CSVTableCreated handler are written here in one piece, ahead of
                // the header.
                if (csvTableElement.Rows.Count > 0 && !this._useMemoryBuffer)
                {
                    this.FileWriteElement(fileStream, csvTableElement, 0);
                }

                GridTraverser gridTraverser = new GridTraverser(this._radGridView.MasterView);

                // The header row gives one cell per exported column, holding the column header
                // text.
                GridViewRowInfo row = this._radGridView.MasterGridViewInfo.TableHeaderRow;
                this.AddCSVRow(row, fileStream, csvTableElement);

                List<GridViewSummaryRowInfo> gridSummaryRowsTop = new List<GridViewSummaryRowInfo>();
                List<GridViewSummaryRowInfo> gridSummaryRowsBottom = new List<GridViewSummaryRowInfo>();

                // Summary rows met before the first data row count as top rows, and every later
                // one counts as bottom. This pass only sorts summaries and writes nothing.
                bool topRow = true;
                foreach (GridViewRowInfo gridRow in gridTraverser)
                {
                    if (gridRow is GridViewSummaryRowInfo)
                    {
                        if (topRow)
                        {
                            gridSummaryRowsTop.Add(gridRow as GridViewSummaryRowInfo);
                        }
                        else
                        {
                            gridSummaryRowsBottom.Add(gridRow as GridViewSummaryRowInfo);
                        }
                    }
                    else if (gridRow is GridViewDataRowInfo)
                    {
                        topRow = false;
                    }
                }
                if (this._summariesExportOption == SummariesOption.ExportAll ||
                    this._summariesExportOption == SummariesOption.ExportOnlyTop)
                {
                    this.AddSummaryRows(gridSummaryRowsTop.ToArray(), fileStream, csvTableElement);
                }

                for (int i = 0; i < this._radGridView.RowCount; i++)
                {
                    // This is an exact type comparison, so only rows whose runtime type is
                    // GridViewDataRowInfo itself are exported here.
                    if (this._radGridView.Rows[i].GetType() == typeof(GridViewDataRowInfo))
                    {
                        if (this._radGridView.Rows[i].IsVisible || this._hiddenRowOption != HiddenOption.DoNotExport)
                            this.AddCSVRow(this._radGridView.Rows[i], fileStream, csvTableElement);
                    }
                }

                if (this._summariesExportOption == SummariesOption.ExportAll ||
                     this._summariesExportOption == SummariesOption.ExportOnlyBottom)
                {
                    this.AddSummaryRows(gridSummaryRowsBottom.ToArray(), fileStream, csvTableElement);
                }

                // In buffered mode the whole table, including rows from event handlers, is written
                // in one pass.
                if (this._useMemoryBuffer)
                {
                    this.FileWriteElement(fileStream, csvTableElement, 0);
                }
            }

        }

        private RowElement CreateRowElement(GridViewRowInfo gridViewRowInfo)
        {
            RowElement csvRowElement = new RowElement();

            // The same column filter is used for header, data and summary rows, so their fields
            // line up.
            for (int i = 0; i < gridViewRowInfo.Cells.Count; i++)
            {
                if (gridViewRowInfo.Cells[i].ColumnInfo.IsVisible || this._hiddenColumnOption != HiddenOption.DoNotExport)
                {
                    CellElement csvCellElement = this.CreateCellElement(gridViewRowInfo.Cells[i]);

                    int rowIndex = gridViewRowInfo.Index;
                    // The column index passed is i, the cell's position in the grid row counting
                    // hidden columns, not its position in the CSV line.
                    CSV.CSVCellFormattingEventArgs args = new CSVCellFormattingEventArgs(rowIndex, i, gridViewRowInfo.GetType(), csvCellElement, gridViewRowInfo.Cells[i].Value);
                    this.OnCSVCellFormatting(args);

                    csvRowElement.Cells.Add(csvCellElement);
                }
            }
            return csvRowElement;
        }

        private CellElement CreateCellElement(GridViewCellInfo gridCell)
        {
            CellElement csvCellElement = new CellElement();

            object cellValue = null;
            // Header cells take the column header text and summary cells the summary for their
            // column. Combo box cells with a DisplayMember take the looked-up display value, and
            // other cells their raw value.
            if (gridCell.RowInfo is GridViewTableHeaderRowInfo)
            {
                cellValue = gridCell.ColumnInfo.HeaderText;
            }
            else if (gridCell.RowInfo is GridViewSummaryRowInfo)
            {
                cellValue = ((GridViewSummaryRowInfo)gridCell.RowInfo).GetSummary(gridCell.ColumnInfo as GridViewDataColumn);
            }
            else if (gridCell.Value != null)
            {
                if (gridCell.ColumnInfo is GridViewComboBoxColumn && ((GridViewComboBoxColumn)gridCell.ColumnInfo).DisplayMember != null)
                    cellValue = ((GridViewComboBoxColumn)gridCell.ColumnInfo).GetLookupValue(gridCell.Value);
                else
                    cellValue = gridCell.Value;
            }

            // Any null result becomes an empty string, which renders as two quotes.
            if (cellValue == null)
                cellValue = string.Empty;

            csvCellElement.Value = cellValue.ToString();
            return csvCellElement;
        }

        private void FileWriteElement(FileStream fileStream, ElementBase csvElement, int cutLastSymbols)
        {
            StringBuilder sb = new StringBuilder();
            csvElement.Render(sb);

            // cutLastSymbols drops that many characters from the end of the rendered text; every
            // call here passes 0.
            string renderedXml = sb.ToString(0, sb.Length - cutLastSymbols);
            byte[] byteXmlValue = this.GetBytes(renderedXml);
            fileStream.Write(byteXmlValue, 0, byteXmlValue.Length);
        }
        #region Utility methods

        private byte[] GetBytes(string s)
        {
            // Encoding.UTF8.GetBytes emits no byte order mark, so the file gets none from this
            // path.
            byte[] retVal = System.Text.Encoding.UTF8.GetBytes(s);
            return retVal;
        }

        #endregion

        private void AddCSVRow(GridViewRowInfo gridRowInfo, FileStream fileStream, TableElement csvTableElement)
        {
            // The row joins the table in both modes but is written now only when not buffering.
            RowElement csvRow = this.CreateRowElement(gridRowInfo);
            csvTableElement.Rows.Add(csvRow);

            if (!this._useMemoryBuffer)
            {
                this.FileWriteElement(fileStream, csvRow, 0);
            }
        }

        private void AddSummaryRows(GridViewSummaryRowInfo[] gridSummaryRows, FileStream fileStream, TableElement csvTableElement)
        {
            foreach (GridViewSummaryRowInfo gridRow in gridSummaryRows)
            {
                RowElement csvRow = this.CreateRowElement(gridRow);
                csvTableElement.Rows.Add(csvRow);

                if (!this._useMemoryBuffer)
                {
                    this.FileWriteElement(fileStream, csvRow, 0);
                }
            }
        }

        public void AddCustomCSVRow(TableElement csvTableElement, params string[] cellValues)
        {
            // Builds a row from plain strings. A null or empty value leaves Value null, which
            // still renders as an empty quoted field.
            RowElement row = new RowElement();

            for (int i = 0; i < cellValues.Length; i++)
            {
                CellElement csvCellElement = new CellElement();
                if (!string.IsNullOrEmpty(cellValues[i]))
                {
                    csvCellElement.Value = cellValues[i];
                }
                row.Cells.Add(csvCellElement);
            }

            // The row is only appended to the table. It reaches the file if added during
            // CSVTableCreated, or when buffered mode writes the whole table.
            csvTableElement.Rows.Add(row);

        }
    }
}
