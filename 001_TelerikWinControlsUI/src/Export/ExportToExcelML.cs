/*
 * Exports a RadGridView to an Excel XML Spreadsheet file, one sheet after another, splitting rows
 * across sheets once the configured row limit is reached. RunExport picks template cells for
 * styling, writes each sheet's opening markup and header row, then the top summary rows, the data
 * rows and the bottom summary rows, mostly streaming them straight to the file. Each exported cell
 * gets a style that is deduplicated against the workbook's style list. Because the styles are only
 * complete once every row has been written, FinishXMLFile then shifts the file contents forward to
 * insert the XML prolog, workbook tag and styles at the start, and appends the closing tags. The
 * ExcelTableCreated and ExcelCellFormatting events let callers add rows to each new table and
 * change each cell and its style before the style is registered.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Telerik.WinControls.UI.Export.ExcelML;

namespace Telerik.WinControls.UI.Export
{
    public class ExportToExcelML : IExportGridTo
    {
        /// <summary>
        /// Block size for the export file streams and for each chunk that FileTranspose moves when
        /// styles are inserted at the start of the file.
        /// </summary>
        private const int BUFFER_SIZE = 32768;

        /// <summary>
        /// Counter embedded in generated style ids such as "CellStyle3". It is reset to 1 on each
        /// RunExport and advances when a new style is registered or a custom or conditional row
        /// style id is taken.
        /// </summary>
        private int styleIDNum;
        /// <summary>
        /// One detached template cell per column, built by InitializeBaseCellsList, whose colors,
        /// font and alignment are the source of styles for every row except the table header row.
        /// </summary>
        private List<RadElement> baseCellsList;
        private string sheetName;
        private SummariesOption summariesExportOption;
        private bool exportVisualSettings;
        private RadGridView radGridView;
        /// <summary>
        /// When true the whole workbook is kept in memory and rendered in one pass at the end. When
        /// false, its default, each sheet and row is written to the file as soon as it is built.
        /// </summary>
        private bool USE_MEMORY_BUFFER;

        /// <summary>
        /// ExportAsHidden writes invisible columns or rows with ss:Hidden="1", DoNotExport drops
        /// them, and any other value exports them as ordinary visible columns or rows.
        /// </summary>
        private HiddenOption hiddenColumnOption = HiddenOption.ExportAsHidden;
        private HiddenOption hiddenRowOption = HiddenOption.ExportAsHidden;
        private string fileExtension = "xls";

        public string FileExtension
        {
            set
            {
                fileExtension = value;
            }
        }
        

        public HiddenOption HiddenColumnOption
        {
            set
            {
                hiddenColumnOption = value;
            }
        }

        public HiddenOption HiddenRowOption
        {
            set
            {
                hiddenRowOption = value;
            }
        }

        public string SheetName
        {
            set
            {
                sheetName = value;
            }
        }

        public SummariesOption SummariesExportOption
        {
            set
            {
                summariesExportOption = value;
            }
        }

        /// <summary>
        /// true if VisualSettings export is available
        /// false if specifying visual settings is not possible
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool ExportVisualSettings
        {
            set
            {
                exportVisualSettings = value;
            }

        }

        /// <summary>
        /// how many Excel rows can be created on a single sheet (Excel 2002/2003: 65536, Excel 2007: 1048576)
        /// </summary>
        [System.ComponentModel.DefaultValue(ExcelMaxRows._65536)]
        public ExcelMaxRows SheetMaxRows
        {
            set
            {
                ExcelMaxRows excelMaxRows = value;
                // Only the two listed enum values change the limit; any other value leaves the
                // previous limit, 65536 unless set before, in place.
                switch (excelMaxRows)
                {
                    case ExcelMaxRows._65536:
                        this.sheetMaxRowsNumber = 65536;
                        break;
                    case ExcelMaxRows._1048576:
                        this.sheetMaxRowsNumber = 1048576;
                        break;
                }
            }
        }

        /// <summary>
        /// Highest 1-based Excel row number a sheet may hold before RunExport starts a new sheet.
        /// </summary>
        private int sheetMaxRowsNumber = 65536;

        public RadGridView RadGridViewToExport
        {
            set
            {
                radGridView = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of ExportToExcelML class for the provided RadGridView_Instance
        /// </summary>
        /// <param name="radGridView"></param>
        public ExportToExcelML(RadGridView radGridView)
        {
            this.radGridView = radGridView;
        }

        /// <summary>
        /// Initializes a new instance of ExportToExcelML class
        /// </summary>
        [System.Obsolete("Please use ExportToExcelML(RadGridView_Instance) instead")]
        public ExportToExcelML()
        {
        }

        /// <summary>
        /// Raised once for each exported cell after its value, number format and data type are set
        /// but before its style is deduplicated and assigned, so a handler's changes to the style
        /// affect the id it ends up with.
        /// </summary>
        public event ExcelCellFormattingEventHandler ExcelCellFormatting;

        protected virtual void OnExcelCellFormatting(ExcelCellFormattingEventArgs e)
        {
            if (ExcelCellFormatting != null)
            {
                this.ExcelCellFormatting(this, e);
            }
        }

        /// <summary>
        /// Raised once for each new sheet after its columns are added but before its header row, so
        /// rows a handler adds to the table appear above the header.
        /// </summary>
        public event ExcelTableCreatedEventHandler ExcelTableCreated;

        protected virtual void OnExcelTableCreated(ExcelTableCreatedEventArgs e)
        {
            if (this.ExcelTableCreated != null)
            {
                this.ExcelTableCreated(this, e);
            }
        }

        public void RunExport(string fileName)
        {
            // Whatever extension the caller gives is replaced: "out\report.xlsx" with the default
            // extension becomes "out\report.xls".
            fileName = Path.Combine(Path.GetDirectoryName(fileName),
                Path.GetFileNameWithoutExtension(fileName) + "." + fileExtension);

            // Style ids restart at 1 and an empty sheet name falls back to "Sheet", so repeated
            // exports with the same settings produce the same ids and names.
            this.styleIDNum = 1;
            if (sheetName == null ||
                sheetName == string.Empty)
            {
                sheetName = "Sheet";
            }

            // Template cells must exist before any row is created, because CreateStyleElement
            // reads them for every non-header cell.
            InitializeBaseCellsList();

            WorkBookElement workbook;
            workbook = new WorkBookElement();

            // FileMode.Create truncates any existing file. The stream must be closed before
            // FinishXMLFile, whose helpers reopen the file with FileShare.None.
            FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite, BUFFER_SIZE, false);
            using(fileStream)
            {
                int currentSheet = 0;
                int currentRow = 0;
                // Writes the first sheet's opening markup and header row and sets currentRow to
                // the next 1-based Excel row, 2 when only the header is present.
                WorksheetElement excelWorksheetElement = this.AddWorkSheetWithHeaderRow(workbook, fileStream, ref currentSheet, ref currentRow);

                List<GridViewSummaryRowInfo> topSummaries = new List<GridViewSummaryRowInfo>();
                List<GridViewSummaryRowInfo> bottomSummaries = new List<GridViewSummaryRowInfo>();

                //Get all Summary rows
                GridTraverser traverser = new GridTraverser(this.radGridView.MasterView);
                // Summary rows met before the first data row in traversal order count as top
                // summaries, and all later ones as bottom summaries.
                bool topSummaryRows = true;
                foreach (GridViewRowInfo rowInfo in traverser)
                {
                    if (rowInfo is GridViewSummaryRowInfo)
                    {
                        if (topSummaryRows)
                        {
                            topSummaries.Add(rowInfo as GridViewSummaryRowInfo);
                        }
                        else
                        {
                            bottomSummaries.Add(rowInfo as GridViewSummaryRowInfo);
                        }
                    }
                    else if (rowInfo is GridViewDataRowInfo)
                    {
                        topSummaryRows = false;
                    }
                }

                // Top summaries go to the first sheet only, directly below its header row.
                if (this.summariesExportOption == SummariesOption.ExportAll ||
                    this.summariesExportOption == SummariesOption.ExportOnlyTop)
                {
                    this.AddSummaryRows(topSummaries.ToArray(), fileStream, excelWorksheetElement, workbook, ref currentRow);
                }

                // The loop runs one step past the last row index so that the sheet-full check also
                // runs after the final data row; that extra step never exports a row because of
                // the RowCount test below.
                for (int rowIndex = 0; rowIndex <= this.radGridView.RowCount; rowIndex++)
                {
                    // With the 65536 limit, after header plus 65535 data rows currentRow reaches
                    // 65537, which exceeds the limit, so the next row goes to a new sheet named
                    // "Sheet2" whose header resets currentRow to 2.
                    if (currentRow > sheetMaxRowsNumber)
                    {
                        // A new sheet is only started while currentRow is still below RowCount +
                        // 1.
                        if (currentRow < this.radGridView.RowCount + 1)
                        {
                            excelWorksheetElement = this.AddWorkSheetWithHeaderRow(workbook, fileStream, ref currentSheet, ref currentRow);
                        }
                    }
                    // The exact type comparison exports only rows whose runtime type is
                    // GridViewDataRowInfo, not rows of derived types such as summary rows.
                    if ((rowIndex != this.radGridView.RowCount) && (this.radGridView.Rows[rowIndex].GetType() == typeof(GridViewDataRowInfo)))
                    {
                        // Invisible rows are skipped only under DoNotExport; otherwise
                        // CreateRowElement may mark them hidden.
                        if (this.radGridView.Rows[rowIndex].IsVisible || hiddenRowOption != HiddenOption.DoNotExport)
                        {
                            RowElement excelElement = this.CreateRowElement(workbook, this.radGridView.Rows[rowIndex]);
                            if (excelElement != null)
                            {
                                // In streaming mode the row goes to the file right away and is not
                                // kept in the table, which keeps memory use flat for large grids.
                                if (USE_MEMORY_BUFFER)
                                {
                                    excelWorksheetElement.Table.Rows.Add(excelElement);
                                }
                                else
                                {
                                    this.FileWriteElement(fileStream, excelElement, 0);
                                }
                                currentRow++;
                            }
                        }
                    }
                }

                // Bottom summaries land on whatever sheet is current after the data rows, so with
                // several sheets they follow the last one.
                if (this.summariesExportOption == SummariesOption.ExportAll ||
                    this.summariesExportOption == SummariesOption.ExportOnlyBottom)
                {
                    this.AddSummaryRows(bottomSummaries.ToArray(), fileStream, excelWorksheetElement, workbook, ref currentRow);
                }
            }
            // Runs after the using block so the file is closed and its full length is known when
            // the styles are inserted.
            this.FinishXMLFile(fileName, workbook);
        }
        
       ///<summary>
        /// Performs export
        /// </summary>
        /// <param name="radGridView">RadGridView to export</param>
        /// <param name="fileName">file to export to</param>
        /// <param name="excelMaxRows">maximum number of rows for a single sheet. Once exceeded, a new sheet is created</param>
        /// <param name="exportVisualSettings">true if VisualSettings(such colors, styles) should be determined by first row color; false to use the default style; not used if grouping is applied</param>
        [System.Obsolete("Please use RunExport(fileName) instead")]
        public void RunExport(RadGridView radGridView, string fileName, ExcelMaxRows excelMaxRows, bool exportVisualSettings)
        {
            this.radGridView = radGridView;
            this.SheetMaxRows = excelMaxRows;
            this.exportVisualSettings = exportVisualSettings;
            this.RunExport(fileName);
        }

        #region FinishXMLFile

        /// <summary>
        /// Completes the file. In memory mode it renders the whole workbook at once. In streaming
        /// mode the file so far holds only worksheet markup, so the prolog, the Workbook tag and
        /// all collected styles are inserted in front of it and the closing tags for the last
        /// table, worksheet and workbook are appended.
        /// </summary>
        private void FinishXMLFile(string fileName, WorkBookElement workbook)
        {
            // In memory mode nothing has been written to the file yet, so appending the rendered
            // workbook yields the complete document.
            if (USE_MEMORY_BUFFER)
            {
                this.FileWriteElement(fileName, workbook);
                return;
            }

            StringBuilder stringBuilder;
            stringBuilder = new StringBuilder();

            // The declaration says UTF-8, which matches GetBytes, and the mso-application
            // instruction lets Excel recognise the file as a spreadsheet.
            stringBuilder.AppendLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            stringBuilder.AppendLine("<?mso-application progid=\"Excel.Sheet\"?>");
            stringBuilder.AppendLine("<Workbook xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:o=\"urn:schemas-microsoft-com:office:office\" xmlns:x=\"urn:schemas-microsoft-com:office:excel\" xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\">");
            
            // Styles can only be emitted now because every row has already registered the styles
            // it uses in workbook.Styles.
            stringBuilder.Append("<Styles>");
            foreach (SingleStyleElement excelStyleElement in workbook.Styles)
            {
                excelStyleElement.Render(stringBuilder);
            }
            stringBuilder.Append("</Styles>");

            // Inserting costs a full backward copy of the file contents, in BUFFER_SIZE chunks.
            this.FileInsertString(fileName, stringBuilder.ToString());

            // Appended at the current end of file, closing the last sheet that
            // AddWorkSheetWithHeaderRow left open.
            byte[] output = this.GetBytes("</Table></Worksheet></Workbook>");
            long insertationPos = (new FileInfo(fileName)).Length;
            this.FileWriteBytes(fileName, output, insertationPos);

        }

        #endregion

        /// <summary>
        /// Adds the given summary rows after the current rows and advances currentRow for each. The
        /// rows are always added to the table and, in streaming mode, also written to the file.
        /// When the grid is grouped, no summary rows are exported at all.
        /// </summary>
        private void AddSummaryRows(GridViewSummaryRowInfo[] gridSummaryRows, FileStream fileStream, WorksheetElement excelWorksheetElement, WorkBookElement workbook, ref int currentRow)
        {
            //summary rows not applyed with grouping
            if (this.radGridView.Groups.Count > 0)
            {
                return;
            }

            foreach (GridViewSummaryRowInfo gridSummaryRow in gridSummaryRows)
            {
                RowElement excelElement = this.CreateRowElement(workbook, gridSummaryRow);
                excelWorksheetElement.Table.Rows.Add(excelElement);
                currentRow++;
                if (!USE_MEMORY_BUFFER)
                {
                    this.FileWriteElement(fileStream, excelElement, 0);
                }
            }
        }


        /// <summary>
        /// Renders one element and appends it at the stream's current position, first dropping
        /// cutLastSymbols characters from the end of the rendered text so that its closing tags can
        /// be left off.
        /// </summary>
        private void FileWriteElement(FileStream fileStream, ElementBase excelElement, int cutLastSymbols)
        {
            StringBuilder stringBuilder = new StringBuilder();
            excelElement.Render(stringBuilder);

            // The cut is counted in characters before UTF-8 encoding, so multibyte characters in
            // the cut text do not shift it.
            string stringToWrite = stringBuilder.ToString(0, stringBuilder.Length - cutLastSymbols);
            byte[] output = this.GetBytes(stringToWrite);

            fileStream.Write(output, 0, output.Length);
        }

        /// <summary>
        /// Renders an element and appends it at the end of the named file, opening and closing the
        /// file itself.
        /// </summary>
        private void FileWriteElement(string fileName, ElementBase excelElement)
        {
            FileStream file = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None, BUFFER_SIZE, false);

            using (file)
            {
                StringBuilder stringBuilder = new StringBuilder();
                excelElement.Render(stringBuilder);

                byte[] output = this.GetBytes(stringBuilder.ToString());
                // Positioning at the end means existing content is kept and the element is
                // appended rather than overwriting.
                file.Position = file.Length;
                file.Write(output, 0, output.Length);
            }
        }

        /// <summary>
        /// Prepends text to a file: it grows the file by the encoded byte count, moves the original
        /// bytes up by that many, then writes the new bytes at offset 0.
        /// </summary>
        private void FileInsertString(string fileName, string stringToInsert)
        {
            long originalFileSize = (new FileInfo(fileName)).Length;
            byte[] output = this.GetBytes(stringToInsert);

            // The file must be lengthened first so that the moved bytes have room at the end.
            this.FileSetLenght(fileName, originalFileSize + (long)output.Length);
            // Moves the original content from offset 0 to offset output.Length; the length passed
            // is the original size, so the newly added tail bytes are the destination of the move.
            this.FileTranspose(fileName, 0, (long)output.Length, originalFileSize, 32768);
            this.FileWriteBytes(fileName, output, 0);
        }

        /// <summary>
        /// Opens the file, overwrites bytes starting at the given absolute position and closes it
        /// again; bytes past the end extend the file.
        /// </summary>
        private void FileWriteBytes(string fileName, byte[] bytes, long position)
        {
            FileStream file = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None, BUFFER_SIZE, false);
            using (file)
            {
                using (BinaryWriter writer = new BinaryWriter(file))
                {
                    writer.BaseStream.Seek(position, SeekOrigin.Begin);
                    writer.Write(bytes);
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Sets the file's length, growing it when the new length is larger.
        /// </summary>
        private void FileSetLenght(string fileName, long lenght)
        {
            FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None, BUFFER_SIZE, false);
            using (file)
            {
                file.SetLength(lenght);
            }
        }

        /// <summary>
        /// Moves length bytes from sourcePos to the later destPos inside the same file. It copies
        /// bfrSz-byte blocks starting from the end and working backward, so in overlapping ranges
        /// every block is read before the write that overwrites it.
        /// </summary>
        private void FileTranspose(string fileName, long sourcePos, long destPos, long length, int bfrSz)
        {
            // Only forward moves are supported: a destination at or before the source would break
            // the back-to-front copy, so it throws.
            long delta = destPos - sourcePos; if (delta < 1) { throw new ArgumentOutOfRangeException(); }

            // Both pointers start one past the end of their ranges and move down by one block per
            // step.
            long srcPtr = sourcePos + length;
            long dstPtr = destPos + length;

            // For a length of 70000 and blocks of 32768 this gives two full blocks and a remainder
            // of 4464, which is moved last, from the start of the range.
            long count = length / bfrSz;
            byte[] buffer = new byte[bfrSz];
            int remainder = (int)length % bfrSz;

            using (FileStream fs = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read))
            {
                using (FileStream fsCopy = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (StreamReader reader = new StreamReader(fsCopy))
                    {
                        using (BinaryWriter writer = new BinaryWriter(fs))
                        {
                            reader.BaseStream.Seek(srcPtr, SeekOrigin.Begin);
                            writer.BaseStream.Seek(dstPtr, SeekOrigin.Begin);

                            // Two streams on the same file are used, one to read and one to write,
                            // each seeked to an absolute position for every block.
                            for (long i = 0; i < count; i++)
                            {
                                srcPtr -= bfrSz;
                                dstPtr -= bfrSz;

                                // The reader's buffer is cleared so that bytes it read ahead
                                // cannot be mixed with the block read directly from its base
                                // stream.
                                reader.DiscardBufferedData();
                                reader.BaseStream.Seek(srcPtr, SeekOrigin.Begin);
                                reader.BaseStream.Read(buffer, 0, bfrSz);

                                writer.BaseStream.Seek(dstPtr, SeekOrigin.Begin);
                                writer.Write(buffer, 0, bfrSz);
                            }

                            // The remaining bytes at the front of the range are moved last, with
                            // the block size reduced to the remainder.
                            if (remainder > 0)
                            {
                                bfrSz = remainder;
                                srcPtr -= bfrSz;
                                dstPtr -= bfrSz;

                                reader.DiscardBufferedData();
                                reader.BaseStream.Seek(srcPtr, SeekOrigin.Begin);
                                reader.BaseStream.Read(buffer, 0, bfrSz);

                                writer.BaseStream.Seek(dstPtr, SeekOrigin.Begin);
                                writer.Write(buffer, 0, bfrSz);
                            }

                            writer.Close();
                            reader.Close();
                            buffer = null;
                        }
                    }
                }
            }
            GC.Collect();
        }

        #region GridView<=>ExcelML; FormatingAndStylesMethods


        /// <summary>
        /// Encodes text as UTF-8 without a byte order mark, so inserted and appended text joins the
        /// existing bytes without extra marker bytes in the middle of the file.
        /// </summary>
        private byte[] GetBytes(string s)
        {
            byte[] output = Encoding.UTF8.GetBytes(s);
            return output;
        }

        /// <summary>
        /// Called through Form.Invoke, so it runs on the form's UI thread; it finishes
        /// initialization and lays out the element tree so that templated columns have cell
        /// elements to export.
        /// </summary>
        private void PrepareGridView()
        {
            //Workaround: When exporting templated columns(e.g. ComboBoxColumn), the template should be initialized before it's exported.
            this.radGridView.EndInit();
            this.radGridView.RootElement.UpdateLayout();
        }

        /// <summary>
        /// Fills baseCellsList with one template cell per grid column. It prefers the cells of a
        /// realized visual data row that is not odd (any row when the grid has fewer than 3 rows),
        /// not selected, not current and without local color overrides; without such a row it
        /// creates plain cells for each column.
        /// </summary>
        private void InitializeBaseCellsList()
        {
            // Builds the visual element tree and provides a BindingContext so that the grid has
            // data-bound rows and cells to inspect even when it is not shown on a form.
            this.radGridView.LoadElementTree();
            //workaround for extensions. In some cases databinding is no performed before the export
            if (this.radGridView.BindingContext == null)
            {
                this.radGridView.BindingContext = new BindingContext();
            }

            // Preparation only runs when the grid sits on a form, because Invoke needs the form's
            // window handle to marshal to the UI thread.
            System.Windows.Forms.Form form = this.radGridView.FindForm();
            if (form != null)
            {
                form.Invoke(new System.Windows.Forms.MethodInvoker(this.PrepareGridView));
            }
            // Odd rows are skipped so that the alternating row color does not become the base
            // style; selected and current rows are skipped because their highlight colors are not
            // data styles.
            GridRowElement gridRowElementTest = null;
            foreach (RadElement element in this.radGridView.GridElement.VisualRows)
            {
                GridDataRowElement currentRow = element as GridDataRowElement;
                if (currentRow != null)
                {
                    if (!currentRow.IsOdd || this.radGridView.RowCount < 3)
                    {
                        if (!currentRow.IsSelected && !currentRow.IsCurrent && this.CheckSourceOfVisualSettings(element))
                        {
                            gridRowElementTest = element as GridDataRowElement;
                            break;
                        }
                    }
                }
            }

            // Only data cells are kept, so header, indent or other cell types in the chosen row
            // never become templates.
            this.baseCellsList = new List<RadElement>();
            if (gridRowElementTest != null)
            {
                foreach (GridCellElement gridCellElement in gridRowElementTest.VisualCells)
                {
                    if (gridCellElement is GridDataCellElement)
                    {
                        this.baseCellsList.Add(gridCellElement);
                    }
                }
            }
            else // If the grid doesn't have any rows we have to create sample GridDataCellElement for each column
            {
                // Column i in the grid maps to template i here; the visual row above may expose
                // fewer cells, which FindCellElementInBaseList covers with a neighbour.
                for (int i = 0; i < this.radGridView.ColumnCount; i++)
                {
                    this.baseCellsList.Add(new GridDataCellElement(this.radGridView.Columns[i], null));
                }
            }

            // Each template is replaced by a detached copy with a solid single-color fill, so
            // later styling reads fixed values instead of the live row's state.
            for (int n = 0; n < this.baseCellsList.Count; n++)
            {
                this.baseCellsList[n] = this.InitializeNewGridCellElement((GridDataCellElement)this.baseCellsList[n]);
            }

            // A grid with no columns and no usable row leaves the list empty, and export cannot
            // style any cell, so it stops here.
            if (this.baseCellsList.Count == 0)
            {
                throw new Exception("Cannot find any base cell element!");
            }

        }

        /// <summary>
        /// Returns the template whose column is the grid column at columnIndex, or a nearby
        /// template when that column has none.
        /// </summary>
        private GridCellElement FindCellElementInBaseList(int columnIndex)
        {
            RadElement foundElement = this.baseCellsList.Find(
                delegate(RadElement cellElement)
                { return ((GridCellElement)cellElement).ColumnInfo == this.radGridView.Columns[columnIndex]; }
            );

            // The neighbour is searched by position in the template list, not by the grid column
            // at that position.
            if (foundElement == null && this.baseCellsList.Count > 0)
            {
                foundElement = this.SearchForNeighbourElement(this.baseCellsList, columnIndex);
            }

            return foundElement as GridCellElement;
        }

        /// <summary>
        /// Returns a non-null element near index: the only element for a one-element list, the last
        /// element when index is past the end, otherwise the closest non-null entry, trying index-1
        /// before index+1 at each distance. For index 2 in a five-element list whose entry 1 is
        /// null it returns entry 3.
        /// </summary>
        private RadElement SearchForNeighbourElement(List<RadElement> radElementList, int index)
        {
            if (index < 0)
            {
                throw new ArgumentException("Index cannot be negative!");
            }
            RadElement foundElement = null;
            int i = 1;
            // The single-element case returns entry 0 even if it is null, in which case the null
            // check at the end throws.
            if (radElementList.Count == 1)
            {
                foundElement = radElementList[0];
            }
            else if (index >= radElementList.Count)
            {
                foundElement = radElementList[radElementList.Count - 1];
            }
            else
            {
                // The entry at index itself is never examined; the search starts at distance 1.
                while (foundElement == null && i <= radElementList.Count)
                {
                    // Null entries, such as header cells that are not realized, leave foundElement
                    // null so the search widens to the next distance.
                    if ((index - i >= 0) && ((index - i) < radElementList.Count))
                    {
                        foundElement = radElementList[index - i];
                    }
                    if (foundElement == null && (index + i < radElementList.Count))
                    {
                        foundElement = radElementList[index + i];
                    }
                    i++;
                }
            }
            // Reached when every examined entry is null.
            if (foundElement == null)
            {
                throw new InvalidOperationException("Could not find neighbour element!");
            }
            return foundElement;
        }

        /// <summary>
        /// Returns true only when neither BackColor nor ForeColor on the element was set locally,
        /// so that a row colored by code is not used as the template.
        /// </summary>
        private bool CheckSourceOfVisualSettings(RadElement element)
        {
            RadProperty backColorProperty = element.GetRegisteredRadProperty("BackColor");
            RadProperty foreColorProperty = element.GetRegisteredRadProperty("ForeColor");
            if (element.GetValueSource(backColorProperty) != ValueSource.Local && element.GetValueSource(foreColorProperty) != ValueSource.Local)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion
        

        /// <summary>
        /// Adds a new sheet with its column definitions and header row, raises ExcelTableCreated,
        /// and in streaming mode closes the previous sheet and writes the opening of this one.
        /// currentRow comes back as the 1-based Excel row the next added row will take.
        /// </summary>
        private WorksheetElement AddWorkSheetWithHeaderRow(WorkBookElement workbook, FileStream fileStream, ref int currentSheet, ref int currentRow)
        {
            WorksheetElement excelWorksheetElement;
            excelWorksheetElement = new WorksheetElement(sheetName);
            TableElement excelTable = new TableElement(workbook);
            excelWorksheetElement.Table = excelTable;
           
            // The sheet is added to the workbook before the event so the index passed to handlers
            // is its position in workbook.Worksheets.
            workbook.Worksheets.Add(excelWorksheetElement);
            this.AddColumnElements(this.radGridView, excelTable);

            // Handlers see the table after its columns and before its header row, which is where
            // any rows they add will appear.
            ExcelTableCreatedEventArgs e = new ExcelTableCreatedEventArgs(excelTable, workbook.Worksheets.IndexOf(excelWorksheetElement));
            this.OnExcelTableCreated(e);

            // The header row is built from the grid's table header row through the same path as
            // data rows, so it also gets styles and formatting events.
            GridViewRowInfo gridViewRowInfo = this.radGridView.MasterGridViewInfo.TableHeaderRow;
            RowElement excelRow = this.CreateRowElement(workbook, gridViewRowInfo);
            excelTable.Rows.Add(excelRow);

            // The first sheet keeps the plain name; later sheets get the number appended, e.g.
            // "Sheet2", "Sheet3".
            currentSheet++;
            if (currentSheet > 1)
            {
                excelWorksheetElement.Name = excelWorksheetElement.Name + currentSheet;
            }

            if (!USE_MEMORY_BUFFER)
            {
                if (currentSheet < 1)
                {
                    throw new ArgumentOutOfRangeException("Wrong current sheet number");
                }
                // Only later sheets need to close a previous table and worksheet first; the 20
                // characters written here are the same count that the render below leaves off.
                if (currentSheet > 1)
                {
                    byte[] output = this.GetBytes("</Table></Worksheet>");
                    fileStream.Write(output, 0, output.Length);
                }
                // The rendered worksheet, including its column definitions, any handler-added rows
                // and the header row, is written without its last 20 characters, the length of
                // "</Table></Worksheet>", so data rows can follow inside the table.
                this.FileWriteElement(fileStream, excelWorksheetElement, 20);
            }

            // After a header alone Rows.Count is 1, so currentRow becomes 2; each row added by an
            // ExcelTableCreated handler pushes it one further.
            currentRow = excelWorksheetElement.Table.Rows.Count + 1;
            return excelWorksheetElement;
        }

        /// <summary>
        /// Adds one column definition for each grid column that is visible or whose hidden state
        /// still allows export.
        /// </summary>
        private void AddColumnElements(RadGridView grid, TableElement excelTable)
        {
            for (int columnIndex = 0; columnIndex < grid.ColumnCount; columnIndex++)
            {
                // Under DoNotExport an invisible column gets no column element; under
                // ExportAsHidden CreateColumnElement marks it hidden.
                if (grid.Columns[columnIndex].IsVisible || hiddenColumnOption != HiddenOption.DoNotExport)
                {
                    ColumnElement excelColumnElement = this.CreateColumnElement(grid.Columns[columnIndex]);
                    excelTable.Columns.Add(excelColumnElement);
                }
            }
        }

        /// <summary>
        /// Returns the id of an existing workbook style equal to the given one, or registers the
        /// given style and returns its own id, so identical cells share a single style entry.
        /// </summary>
        private string AddStyleElement(WorkBookElement workbook, SingleStyleElement excelStyleElement)
        {
            string newStyleId = string.Empty;
            foreach (SingleStyleElement styleInList in workbook.Styles)
            {
                if (excelStyleElement.Equals(styleInList))
                {
                    newStyleId = styleInList.Id;
                    break;
                }
            }
            // The counter advances only when a new style is stored, so reused styles do not use up
            // ids.
            if (newStyleId == string.Empty)
            {
                workbook.Styles.Add(excelStyleElement);
                newStyleId = excelStyleElement.Id;
                this.styleIDNum++;
            }

            return newStyleId;
        }

        /// <summary>
        /// add row not related with gridview
        /// </summary>
        /// <param name="excelTableElement">the ExcelTableElement where row will be added</param>
        /// <param name="rowHeight">height of added row</param>
        /// <param name="cellValues">values to be added</param>
        /// <returns></returns>
        public SingleStyleElement AddCustomExcelRow(TableElement excelTableElement, int rowHeight, params object[] cellValues)
        {
            // The style is returned so the caller can set its properties. It is added to the
            // workbook without deduplication, and each call uses a new "CustomRow" id.
            string styleID = string.Format("CustomRow{0}", this.styleIDNum);
            SingleStyleElement excelElement = new SingleStyleElement(styleID);

            RowElement excelRow = new RowElement();
            this.SetExcelRowElementHeight(excelRow, rowHeight);

            for (int valuesCounter = 0; valuesCounter < cellValues.Length; valuesCounter++)
            {
                CellElement excelCell = new CellElement();
                if (cellValues[valuesCounter] != null)
                    excelCell.Data.DataItem = cellValues[valuesCounter];

                // The last value's cell spans the rest of the table's columns: with 5 columns and
                // 2 values, MergeAcross on the second cell is 5 - 2 = 3.
                if (valuesCounter == cellValues.Length - 1)
                    excelCell.MergeAcross = excelTableElement.Columns.Count - (valuesCounter + 1);

                excelCell.StyleValue = styleID;
                excelRow.Cells.Add(excelCell);
            }
            excelTableElement.Rows.Add(excelRow);
            // The style is stored in the table's workbook, which in streaming mode is what
            // FinishXMLFile renders into the Styles section.
            excelTableElement.Workbook.Styles.Add(excelElement);
            this.styleIDNum++;

            return excelElement;
        }

        /// <summary>
        /// Builds a column definition whose ss:Width is the grid column's Width, and marks it
        /// hidden when the column is invisible under ExportAsHidden.
        /// </summary>
        private ColumnElement CreateColumnElement(GridViewColumn gridColumn)
        {
            ColumnElement excelElement = new ColumnElement();

            int width;
            width = gridColumn.Width;
            excelElement.Attributes.Add("ss:Width", width.ToString());

            if (!gridColumn.IsVisible && this.hiddenColumnOption == HiddenOption.ExportAsHidden)
            {
                excelElement.Attributes.Add("ss:Hidden", "1");
            }

            return excelElement;
        }

        /// <summary>
        /// Scales a grid row height in pixels by 0.83 and stores it as ss:Height, replacing any
        /// earlier value; heights of 0 or less set nothing. A 30 pixel row becomes 24, since 24.9
        /// is truncated.
        /// </summary>
        private void SetExcelRowElementHeight(RowElement excelRowElement, int height)
        {
            if (height > 0)
            {
                height = (int)(height * 0.83);
                excelRowElement.Attributes.Remove("ss:Height");
                excelRowElement.Attributes.Add("ss:Height", height.ToString());
            }
        }

        /// <summary>
        /// Builds one Excel row for a grid row. For each exported cell it creates the cell value, a
        /// style (from the grid's visuals or a plain default), the column's number format and data
        /// type, raises ExcelCellFormatting and registers the deduplicated style. When a
        /// conditional format applies to the whole row, the remaining cells are restyled with the
        /// row colors afterwards.
        /// </summary>
        private RowElement CreateRowElement(WorkBookElement workbook, GridViewRowInfo gridViewRowInfo)
        {
            RowElement excelRowElement;
            excelRowElement = new RowElement();
            // Row heights come from the grid's row scroller and are only exported together with
            // visual settings.
            if (exportVisualSettings)
            {
                SizeF elementSize = this.radGridView.GridElement.RowScroller.ElementProvider.GetElementSize(gridViewRowInfo);
                int height = (int)elementSize.Height;
                this.SetExcelRowElementHeight(excelRowElement, height);
            }
            //e.g. hide row
            if (!gridViewRowInfo.IsVisible && this.hiddenRowOption == HiddenOption.ExportAsHidden)
            {
                // Rows skipped under DoNotExport never reach this method from RunExport; this
                // handles ExportAsHidden.
                excelRowElement.Attributes.Add("ss:Hidden", "1");
            }

            // These locals collect the row-wide colors and alignment from the last matching
            // whole-row conditional format, and the cell indexes that keep their own style.
            Color rowBackColor = Color.Transparent;
            Color rowForeColor = Color.Transparent;
            ContentAlignment rowTextAlignment = ContentAlignment.MiddleCenter;
            bool changeStyleForWholeRow = false;
            List<int> cellToExcludeList = new List<int>();

            for (int cellIndex = 0; cellIndex < gridViewRowInfo.Cells.Count; cellIndex++)
            {
                // The same hidden-column rule as AddColumnElements keeps the cells aligned with
                // the column definitions.
                if (gridViewRowInfo.Cells[cellIndex].ColumnInfo.IsVisible || hiddenColumnOption != HiddenOption.DoNotExport)
                {
                    CellElement excelCellElement = this.CreateCellElement(gridViewRowInfo.Cells[cellIndex]);

                    SingleStyleElement excelStyle;
                    if (exportVisualSettings)
                    {
                        excelStyle = this.CreateStyleElement(gridViewRowInfo, cellIndex);

                        // The alternating row color is not applied when the grid is grouped.
                        if (radGridView.EnableAlternatingRowColor && gridViewRowInfo.IsOdd && this.radGridView.Groups.Count == 0)
                        {
                            excelStyle.InteriorStyle.Color = this.radGridView.GridElement.AlternatingRowColor;
                        }

                        // Conditional formats run after the alternating color so a matching rule's
                        // back color takes precedence.
                        this.ApplyConditionalFormat(gridViewRowInfo, cellIndex, excelStyle, ref changeStyleForWholeRow,
                            ref rowBackColor, ref rowForeColor, ref rowTextAlignment, ref cellToExcludeList);

                        // Columns are looked up by cell index, which assumes cells and columns
                        // share the same order.
                        excelStyle.AlignmentElement.WrapText = this.radGridView.Columns[cellIndex].WrapText;
                    }
                    else
                    {
                        // Without visual settings every cell gets an empty style that carries only
                        // the number format set below.
                        excelStyle = new SingleStyleElement(string.Format("CellStyle{0}", this.styleIDNum));
                    }

                    // The column's export type and format string override whatever format the
                    // style had so far, in both branches.
                    excelStyle.NumberFormat.FormatType = this.radGridView.Columns[cellIndex].ExcelExportType;
                    excelStyle.NumberFormat.FormatString = this.radGridView.Columns[cellIndex].ExcelExportFormatString;

                    // The data type is only set when the cell text really parses as that type, so
                    // a non-numeric value in a numeric column is still written as its previous or
                    // default type.
                    SetDataTypeForCellElement(excelCellElement, excelStyle.NumberFormat.FormatType);
                    int rowIndex = gridViewRowInfo.Index;
                    ExcelCellFormattingEventArgs e = new ExcelCellFormattingEventArgs(rowIndex, cellIndex, gridViewRowInfo.GetType(), excelCellElement, excelStyle);
                    this.OnExcelCellFormatting(e);
                    // A handler can keep this cell out of the whole-row recolouring that
                    // ReplaceRowVisualSettingToConditionalFormatting applies later.
                    if (e.CancelConditionalFormatting)
                    {
                        cellToExcludeList.Add(cellIndex);
                    }

                    // Registration happens after the event so that handler changes to the style
                    // are part of the comparison with existing styles.
                    string newStyleId = this.AddStyleElement(workbook, excelStyle);

                    excelCellElement.StyleValue = newStyleId;
                    excelCellElement.Attributes.Add("ss:StyleID", newStyleId);
                    excelRowElement.Cells.Add(excelCellElement);
                }
            }
            // Row-wide formatting can only be applied after all cells exist, since a rule matched
            // in a later cell still recolours the earlier ones.
            if (changeStyleForWholeRow)
            {
                this.ReplaceRowVisualSettingToConditionalFormatting(workbook, excelRowElement, cellToExcludeList, rowBackColor, rowForeColor, rowTextAlignment);
            }
            return excelRowElement;
        }

        /// <summary>
        /// Applies every conditional formatting rule of the column whose condition holds for the
        /// cell value, later matches overriding earlier ones. Cell colors win over row colors for
        /// this cell; rules with ApplyToRow also record the row colors and alignment for the rest
        /// of the row and exclude this cell from that pass.
        /// </summary>
        private void ApplyConditionalFormat(GridViewRowInfo gridViewRowInfo, int colIndex, SingleStyleElement excelStyleElement,
            ref bool changeStyleForWholeRow, ref Color rowBackColor, ref Color rowForeColor, ref ContentAlignment rowTextAlignment, ref List<int> cellToExcludeList)
        {
            // Each column keeps its own rule list, so only this column's rules are evaluated for
            // this cell.
            foreach (ConditionalFormattingObject gridConditionalFormattingObject in this.radGridView.Columns[colIndex].ConditionalFormattingObjectList)
            {
                if (gridConditionalFormattingObject.Evaluate(gridViewRowInfo.Cells[colIndex].Value))
                {
                    Color colorTemp = gridConditionalFormattingObject.CellForeColor;
                    if (!colorTemp.IsEmpty && gridConditionalFormattingObject.CellForeColor != Color.Transparent)
                    {
                        excelStyleElement.FontStyle.Color = gridConditionalFormattingObject.CellForeColor;
                    }
                    colorTemp = gridConditionalFormattingObject.CellBackColor;
                    if (!colorTemp.IsEmpty && gridConditionalFormattingObject.CellBackColor != Color.Transparent)
                    {
                        excelStyleElement.InteriorStyle.Color = gridConditionalFormattingObject.CellBackColor;
                    }
                    this.ApplyTextAlignment(excelStyleElement, gridConditionalFormattingObject.TextAlignment);
                    // Row colors are only used for this cell when the rule's cell color is empty
                    // or transparent.
                    if (gridConditionalFormattingObject.ApplyToRow)
                    {
                        changeStyleForWholeRow = true;
                        if (gridConditionalFormattingObject.CellForeColor == Color.Transparent || gridConditionalFormattingObject.CellForeColor.IsEmpty)
                        {
                            if (gridConditionalFormattingObject.RowForeColor != Color.Transparent && !gridConditionalFormattingObject.RowForeColor.IsEmpty)
                            {
                                excelStyleElement.FontStyle.Color = gridConditionalFormattingObject.RowForeColor;
                            }
                        }
                        if (gridConditionalFormattingObject.CellBackColor == Color.Transparent || gridConditionalFormattingObject.CellBackColor.IsEmpty)
                        {
                            if (gridConditionalFormattingObject.RowBackColor != Color.Transparent && !gridConditionalFormattingObject.RowBackColor.IsEmpty)
                            {
                                excelStyleElement.InteriorStyle.Color = gridConditionalFormattingObject.RowBackColor;
                            }
                        }
                        // These are overwritten by each whole-row rule that matches, so the last
                        // matching one determines the row's colors and alignment.
                        rowBackColor = gridConditionalFormattingObject.RowBackColor;
                        rowForeColor = gridConditionalFormattingObject.RowForeColor;
                        rowTextAlignment = gridConditionalFormattingObject.RowTextAlignment;
                        cellToExcludeList.Add(colIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Gives each row cell not in cellToExcludeList a copy of its current style with the row
        /// fore color, back color and alignment applied. A copy equal to an existing style reuses
        /// that style's id; otherwise the copy is registered under a new "ConditionalFormatingRow"
        /// id.
        /// </summary>
        private void ReplaceRowVisualSettingToConditionalFormatting(WorkBookElement workbook, RowElement excelRowElement,
            List<int> cellToExcludeList, Color rowBackColor, Color rowForeColor, ContentAlignment rowTextAlignment)
        {
            for (int i = 0; i < excelRowElement.Cells.Count; i++)
            {
                // Cells that matched a whole-row rule themselves, or whose formatting event
                // cancelled it, keep the style they already have.
                if (!cellToExcludeList.Exists(delegate(int index) { return index == i; }))
                {
                    CellElement cellElement = excelRowElement.Cells[i];
                    // An id is taken for every processed cell, even when an equal existing style
                    // is reused in the end.
                    string newStyleId = string.Format("ConditionalFormatingRow{0}", styleIDNum);
                    this.styleIDNum++;
                    string existingStyleId = string.Empty;
                    foreach (SingleStyleElement styleInList in workbook.Styles)
                    {
                        if (cellElement.StyleValue == styleInList.Id)
                        {
                            // The style is deep-copied so that changing colors here does not alter
                            // the original, which other cells may share.
                            SingleStyleElement conditionalStyleElementTemp = (SingleStyleElement)styleInList.DeepCopy();
                            conditionalStyleElementTemp.Id = newStyleId;
                            if (rowForeColor != Color.Transparent && !rowForeColor.IsEmpty)
                            {
                                conditionalStyleElementTemp.FontStyle.Color = rowForeColor;
                            }
                            if (rowBackColor != Color.Transparent && !rowBackColor.IsEmpty)
                            {
                                conditionalStyleElementTemp.InteriorStyle.Color = rowBackColor;
                            }
                            // Alignment is always replaced by the row alignment, while colors are
                            // only replaced when they are set and not transparent.
                            conditionalStyleElementTemp.AlignmentElement.HorizontalAlignment = Utils.ConvertContentAligmentH(rowTextAlignment);
                            conditionalStyleElementTemp.AlignmentElement.VerticalAlignment = Utils.ConvertContentAligmentV(rowTextAlignment);

                            //looking for already existing style in workdbook
                            foreach (SingleStyleElement styleInListTemp in workbook.Styles)
                            {
                                // The scan does not stop at a match, so the last equal style in
                                // the list supplies the id.
                                if (conditionalStyleElementTemp.Equals(styleInListTemp))
                                {
                                    existingStyleId = styleInListTemp.Id;
                                }
                            }

                            if (existingStyleId == string.Empty)
                            {
                                workbook.Styles.Add(conditionalStyleElementTemp);
                                existingStyleId = conditionalStyleElementTemp.Id;
                            }
                            break;
                        }
                    }
                    // The old id is removed first so the attribute holds only the new style id,
                    // matching StyleValue.
                    cellElement.Attributes.Remove("ss:StyleID");
                    cellElement.Attributes.Add("ss:StyleID", existingStyleId);
                    cellElement.StyleValue = existingStyleId;
                }
            }
        }

        /// <summary>
        /// Chooses the value to export for one grid cell: header text for the header row, the
        /// column's summary for summary rows, the display text for combo box columns with a
        /// DisplayMember, otherwise the raw cell value. A null result is exported as an empty
        /// string.
        /// </summary>
        private CellElement CreateCellElement(GridViewCellInfo gridCell)
        {
            CellElement excelElement = new CellElement();

            object cellValue = null;
            // Header and summary rows take their value from the column or row, not from the cell's
            // own Value.
            if (gridCell.RowInfo is GridViewTableHeaderRowInfo)
            {
                cellValue = gridCell.ColumnInfo.HeaderText; 
            }
            else
            if (gridCell.RowInfo is GridViewSummaryRowInfo)
            {
                cellValue = ((GridViewSummaryRowInfo)gridCell.RowInfo).GetSummary(gridCell.ColumnInfo as GridViewDataColumn);
            }
            else if (gridCell.Value != null)
            {
                // Combo box cells hold a key; exporting the lookup value writes what the user sees
                // rather than the key.
                if (gridCell.ColumnInfo is GridViewComboBoxColumn && ((GridViewComboBoxColumn)gridCell.ColumnInfo).DisplayMember != null)
                {
                    GridViewComboBoxColumn column = gridCell.ColumnInfo as GridViewComboBoxColumn;
                    cellValue = column.GetLookupValue(gridCell.Value);
                }
                else
                {
                    cellValue = gridCell.Value;
                    if (cellValue is DateTime)
                    {
                        // Dates before 1 January 1900 stop the whole export with a FormatException
                        // instead of being written.
                        DateTime dateTimeValue = (DateTime)cellValue;
                        DateTime excelMinDateTime = new DateTime(1900, 1, 1);
                        if (dateTimeValue < excelMinDateTime)
                            throw new FormatException("The DateTime value is not supported in Excel!");
                    }
                }
            }

            // Replacing null with an empty string lets SetDataTypeForCellElement call ToString on
            // every value without a null check.
            if (cellValue == null)
            {
                cellValue = string.Empty;
            }

            excelElement.Data.DataItem = cellValue;

            return excelElement;
        }

        /// <summary>
        /// Turns a visual element's text alignment, fore color, font flags and name, and back color
        /// into a new style with a solid fill, named after the current counter value.
        /// </summary>
        private SingleStyleElement CreateStyleElement(LightVisualElement gridVisualElement)
        {
            string styleID = string.Format("CellStyle{0}", this.styleIDNum);
            SingleStyleElement excelElement = new SingleStyleElement(styleID);

            this.ApplyTextAlignment(excelElement, gridVisualElement.TextAlignment);

            // Font size is not copied; only color, bold, italic, underline and font name reach the
            // style.
            excelElement.FontStyle.Color = gridVisualElement.ForeColor;
            excelElement.FontStyle.Bold = gridVisualElement.Font.Bold;
            excelElement.FontStyle.Italic = gridVisualElement.Font.Italic;
            excelElement.FontStyle.Underline = gridVisualElement.Font.Underline;
            excelElement.FontStyle.FontName = gridVisualElement.Font.Name;

            // The solid pattern is set so that Excel actually shows the interior color.
            excelElement.InteriorStyle.Color = Utils.GetBackColor(gridVisualElement);
            excelElement.InteriorStyle.Pattern = InteriorPatternType.Solid;

            return excelElement;
        }

        /// <summary>
        /// Picks the element that supplies a cell's style. Header cells use the grid's live header
        /// cell for the column, or the nearest realized header cell, and otherwise the grid element
        /// itself. All other rows use the template cell from baseCellsList.
        /// </summary>
        private SingleStyleElement CreateStyleElement(GridViewRowInfo gridViewRowInfo, int cellIndex)
        {
            SingleStyleElement excelElement;
            //if row is header row
            if (gridViewRowInfo is GridViewTableHeaderRowInfo)
            {
                // Header cells are read from the grid because baseCellsList only holds data cell
                // templates.
                GridCellElement currentCellElement = this.radGridView.GridElement.GetCellElement(gridViewRowInfo, this.radGridView.Columns[cellIndex]);
                if (currentCellElement != null)
                {
                    excelElement = CreateStyleElement(currentCellElement);
                }
                else
                {
                    // The header cell for this column is not realized, for example when it is
                    // scrolled out of view, so all header cells are gathered, some possibly null,
                    // for the neighbour search.
                    List<RadElement> cellElementList = new List<RadElement>();
                    for (int colElementIndex = 0; colElementIndex < gridViewRowInfo.Cells.Count; colElementIndex++)
                    {
                        currentCellElement = this.radGridView.GridElement.GetCellElement(gridViewRowInfo, this.radGridView.Columns[colElementIndex]);
                        cellElementList.Add(currentCellElement);
                    }
                    // The neighbour search throws when it finds no non-null cell.
                    GridCellElement neighbourGridCellElement = SearchForNeighbourElement(cellElementList, cellIndex) as GridCellElement;
                    if (neighbourGridCellElement != null)
                    {
                        excelElement = this.CreateStyleElement(neighbourGridCellElement);
                    }
                    else
                    {
                        excelElement = this.CreateStyleElement(this.radGridView.GridElement);
                    }
                }
            }
            //if row is any other or group row
            else
            {
                // Data, summary and group rows all share the template of their column, so their
                // cell styles differ only through conditional formats, alternating color and
                // handler changes.
                GridCellElement gridCellElement = this.FindCellElementInBaseList(cellIndex);
                excelElement = this.CreateStyleElement(gridCellElement);
            }
            return excelElement;

        }

        /// <summary>
        /// Splits a ContentAlignment into its horizontal and vertical parts, e.g. MiddleRight into
        /// a horizontal and a vertical alignment, and stores both on the style.
        /// </summary>
        private void ApplyTextAlignment(SingleStyleElement styleElement, ContentAlignment contentAlignment)
        {
            HorizontalAlignmentType horAlign = Utils.ConvertContentAligmentH(contentAlignment);
            VerticalAlignmentType verAlign = Utils.ConvertContentAligmentV(contentAlignment);

            styleElement.AlignmentElement.HorizontalAlignment = horAlign;
            styleElement.AlignmentElement.VerticalAlignment = verAlign;
        }

        /// <summary>
        /// Makes a detached data cell for the same column with the source's alignment, fore color
        /// and font, and a single solid fill whose color is the source's back color, so gradients
        /// in the live cell reduce to one color Excel can show.
        /// </summary>
        private GridDataCellElement InitializeNewGridCellElement(GridDataCellElement gridDataCellElement)
        {
            GridDataCellElement newGridDataCellElement = new GridDataCellElement(gridDataCellElement.ColumnInfo, null);
            newGridDataCellElement.TextAlignment = gridDataCellElement.TextAlignment;
            newGridDataCellElement.ForeColor = gridDataCellElement.ForeColor;
            newGridDataCellElement.Font = gridDataCellElement.Font;

            // One color with a solid gradient and DrawFill set makes BackColor the only fill
            // color.
            newGridDataCellElement.NumberOfColors = 1;
            newGridDataCellElement.GradientStyle = GradientStyles.Solid;
            newGridDataCellElement.DrawFill = true;            
            newGridDataCellElement.BackColor = Utils.GetBackColor(gridDataCellElement);

            return newGridDataCellElement;
        }

        /// <summary>
        /// Sets the cell's data type only when its value text parses as that type: "12.5" becomes
        /// Number, while "abc" in a numeric column keeps its previous type. Types other than the
        /// four checked ones are assigned without checks.
        /// </summary>
        private void SetDataTypeForCellElement(CellElement cellElement, DataType dataType)
        {
            switch (dataType)
            {
                case DataType.Number:
                    {
                        decimal result;
                        // Parsing uses the current culture, so "1,5" may or may not count as a
                        // number depending on the machine's settings.
                        if (decimal.TryParse(cellElement.Data.DataItem.ToString(), out result))
                        {
                            cellElement.Data.DataType = dataType;
                        }
                        break;
                    }

                case DataType.DateTime:
                    {
                        DateTime dateTimeValue;
                        if (DateTime.TryParse(cellElement.Data.DataItem.ToString(), out dateTimeValue))
                        {
                            cellElement.Data.DataType = dataType;
                        }
                        break;
                    }

                case DataType.Boolean:
                    {
                        bool boolResult;
                        if (bool.TryParse(cellElement.Data.DataItem.ToString(), out boolResult))
                        {
                            cellElement.Data.DataType = dataType;
                        }
                        break;
                    }

                case DataType.Null:
                    {
                        // Null is only used for DBNull values; the empty string that stands for a
                        // C# null does not qualify.
                        if (cellElement.Data.DataItem.GetType().FullName == "System.DBNull")
                        {
                            cellElement.Data.DataType = dataType;
                        }
                        break;
                    }
                // String and any other types are assigned directly, since any text is valid for
                // them.
                default:
                    {
                        cellElement.Data.DataType = dataType;
                        break;
                    }
            }
        }

        /// <summary>
        /// Maps a grid display format to a data type: Text to String, the numeric formats to Number
        /// and the date and time formats to DateTime, each then checked by the overload above. Any
        /// other format leaves the cell's data type unchanged.
        /// </summary>
        private void SetDataTypeForCellElement(CellElement cellElement, DisplayFormatType displayFormatType)
        {
            switch (displayFormatType)
            {
                case DisplayFormatType.Text:
                    {
                        this.SetDataTypeForCellElement(cellElement, DataType.String);
                        break;
                    }
                case DisplayFormatType.Fixed:
                case DisplayFormatType.Standard:
                case DisplayFormatType.Percent:
                case DisplayFormatType.Scientific:
                case DisplayFormatType.Currency:
                    {
                        this.SetDataTypeForCellElement(cellElement, DataType.Number);
                        break;
                    }
                case DisplayFormatType.GeneralDate:
                case DisplayFormatType.ShortDate:
                case DisplayFormatType.MediumDate:
                case DisplayFormatType.LongDate:
                case DisplayFormatType.LongTime:
                case DisplayFormatType.MediumTime:
                case DisplayFormatType.ShortTime:
                    {
                        this.SetDataTypeForCellElement(cellElement, DataType.DateTime);
                        break;
                    }
            }
        }
    }
}
