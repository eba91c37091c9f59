/*
 * Writes a RadGridView out as an HTML table, either streaming each piece to the file as it is
 * built or building the whole document in memory and rendering it once at the end. RunExport fixes
 * the file name, lets handlers format the caption, and picks a base cell whose colors and font
 * become the default row style. CreateHtmlTableElement then emits columns, the header row, top
 * summaries, data rows and bottom summaries, in that order. Each row passes through
 * CreateRowElement and CreateCellElement, where visual settings, conditional formats, hidden-item
 * rules and the HTMLCellFormatting event shape the output. In streaming mode the document shell is
 * written first with its tail cut off, and FinishHTMLFile writes the closing tags last.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Telerik.WinControls.UI.Export.HTML;
using System.IO;
using Telerik.WinControls.Elements;
using Telerik.WinControls.UI;

namespace Telerik.WinControls.UI.Export
{
    /// <summary>
    /// Options are set through write-only properties. The base cell chosen on first use is cached
    /// in the instance, so later exports from the same object reuse it.
    /// </summary>
    public class ExportToHTML : IExportGridTo
    {
        /// <summary>
        /// Source of the default tr style. InitializeBaseCell fills it once and returns early on
        /// later calls while it is non-null.
        /// </summary>
        private GridCellElement _baseCellElement = null;
        /// <summary>
        /// Compared against ExportAll, ExportOnlyTop and ExportOnlyBottom to decide which summary
        /// groups are exported.
        /// </summary>
        private SummariesOption _summariesExportOption;
        private RadGridView _radGridView;
        private string _tableCaption;
        private bool _exportVisualSettings;
        /// <summary>
        /// Both hidden options default to DoNotExport, which drops hidden columns or rows. Any
        /// other value keeps them, and ExportAsHidden also adds a visibility: collapse style.
        /// </summary>
        private HiddenOption _hiddenColumnOption = HiddenOption.DoNotExport;
        private HiddenOption _hiddenRowOption = HiddenOption.DoNotExport;
        private int _borderThickness;
        private string _fileExtension = "htm";
        /// <summary>
        /// Multiplies column widths, row heights and font sizes. Widths and heights are scaled only
        /// when it is above zero, but font sizes are always multiplied by it.
        /// </summary>
        private float _scale = 1.0f;
        /// <summary>
        /// When false, pieces go to the file as they are built. When true, everything is added to
        /// the in-memory document, and FinishHTMLFile renders it in one write.
        /// </summary>
        private bool _useMemoryBuffer;
        #region Public Properties
        public SummariesOption SummariesExportOption
        {
            set { _summariesExportOption = value; }
        }
        public HiddenOption HiddenColumnOption
        {
            set { _hiddenColumnOption = value; }
        }
        public HiddenOption HiddenRowOption
        {
            set { _hiddenRowOption = value; }
        }
        /// <summary>
        /// Replaces the grid given to the constructor. A base cell already cached from an earlier
        /// export stays in place.
        /// </summary>
        public RadGridView RadGridViewToExport
        {
            set { _radGridView = value; }
        }
        /// <summary>
        /// Give the extension without the dot. RunExport adds the dot and replaces whatever
        /// extension the given file name had.
        /// </summary>
        public string FileExtension
        {
            set { _fileExtension = value; }
        }
        public string TableCaption
        {
            set { _tableCaption = value; }
        }

        /// <summary>
        /// When true, rows get scaled heights and alternating colors, cells get conditional-format
        /// styles, and header cells copy styles from the grid's visual header cells.
        /// </summary>
        [DefaultValue(false)]
        public bool ExportVisualSettings
        {
            set { _exportVisualSettings = value; }
        }

        public int TableBorderThickness
        {
            set { _borderThickness = value; }
        }

        public float Scale
        {
            set { _scale = value; }
        }
        #endregion
        /// <summary>
        /// Only the grid is required. All other options keep their field defaults until they are
        /// set.
        /// </summary>
        public ExportToHTML(RadGridView gridToExport)
        {
            _radGridView = gridToExport;
        }

        /// <summary>
        /// Raised once for each exported cell, after all built-in styles and visibility are
        /// applied, so handlers can change the final CellElement before it joins the row.
        /// </summary>
        public event HTMLCellFormattingEventHandler HTMLCellFormatting;
        protected virtual void OnHTMLCellFormatting(HTMLCellFormattingEventArgs e)
        {
            if (HTMLCellFormatting != null)
            {
                HTMLCellFormatting(this, e);
            }
        }
        /// <summary>
        /// Raised once per RunExport with the table's caption element, before the output file is
        /// opened.
        /// </summary>
        public event HTMLTableCaptionFormattingEventHandler HTMLTableCaptionFormatting;
        protected virtual void OnHTMLTableCaptionFormatting(HTMLTableCaptionFormattingEventArgs e)
        {
            if (HTMLTableCaptionFormatting != null)
            {
                HTMLTableCaptionFormatting(this, e);
            }
        }

        /// <summary>
        /// FileMode.Create overwrites an existing file. Example: "out/report.txt" with extension
        /// "htm" becomes "out/report.htm", and a name with no directory part gets an empty
        /// directory.
        /// </summary>
        public void RunExport(string fileName)
        {
            //Change file extension if needed.
            fileName = Path.Combine(Path.GetDirectoryName(fileName) ?? string.Empty, Path.GetFileNameWithoutExtension(fileName) + "." + _fileExtension);
            // The shell holds the caption and an empty table that columns and rows are added to.
            HtmlExportElement htmlDocument = new HtmlExportElement(_tableCaption);
            htmlDocument.Table.BorderThickness = this._borderThickness;
            HTMLTableCaptionFormattingEventArgs captionFormattingEventArgs = new HTMLTableCaptionFormattingEventArgs(htmlDocument.Table.Caption);
            // Because this runs before the FileStream is created, an exception from a handler
            // leaves no file behind.
            OnHTMLTableCaptionFormatting(captionFormattingEventArgs);
            // Uses a 32 KB buffer and synchronous I/O. FileShare.ReadWrite lets other processes
            // open the file while it is being written.
            FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite, 32 * 1024, false);
            using (fileStream)
            {
                // Must run before AddBaseStylesToHtmlDocument, which reads _baseCellElement. If no
                // base cell is found this throws after the file was created, leaving it empty.
                InitializeBaseCell();
                AddBaseStylesToHtmlDocument(htmlDocument);
                if (!_useMemoryBuffer)
                {
                    // Renders the shell, which holds the caption and base styles but no columns or
                    // rows yet. The last 26 characters are dropped so FinishHTMLFile can write the
                    // closing tags after all rows.
                    FileWriteElement(fileStream, htmlDocument, 26);//"</table></body></html>"
                }
                CreateHtmlTableElement(htmlDocument.Table, fileStream);
                FinishHTMLFile(fileStream, htmlDocument);
            }
        }

        /// <summary>
        /// With a null fileStream or the memory buffer on, every row ends up in tableElement. When
        /// streaming, data rows go only to the file, while column, header and summary elements are
        /// both added to the table and written.
        /// </summary>
        private void CreateHtmlTableElement(TableElement tableElement, FileStream fileStream)
        {
            // RunExport has already set the base cell, so this branch serves the internal overload
            // when no base cell exists yet. It also copies the base cell's alignment and styles
            // onto the table element.
            if (_baseCellElement == null)
            {
                InitializeBaseCell();
                AddStylesToHtmlElement(_baseCellElement, tableElement);
            }
            // Every grid column gets a col entry, hidden or not. Example: width 100 at Scale 1.5
            // gives 150, and the cast truncates, so 101 × 0.75 = 75.75 becomes 75.
            foreach (GridViewDataColumn gridColumn in _radGridView.Columns)
            {
                int colWidth = gridColumn.Width;
                if (_scale > 0)
                {
                    colWidth = (int)(colWidth * _scale);
                }
                ColumnElement colElement = new ColumnElement(colWidth);
                tableElement.Columns.Add(colElement);
                if (fileStream != null && !_useMemoryBuffer)
                {
                    FileWriteElement(fileStream, colElement, 0);//"</col>"
                }
            }
            if (fileStream != null && !_useMemoryBuffer)
            {
                AddHeaderRow(tableElement, fileStream);
            }
            else
            {
                AddHeaderRow(tableElement);
            }
            List<GridViewSummaryRowInfo> topSummaryRows, bottomSummaryRows;
            // Both lists are filled from one traversal, before any data rows are added.
            FindSummaryRows(out topSummaryRows, out bottomSummaryRows);
            if (_summariesExportOption == SummariesOption.ExportAll || _summariesExportOption == SummariesOption.ExportOnlyTop)
            {
                AddSummaryRows(topSummaryRows.ToArray(), fileStream, tableElement);
            }

            // The GetType comparison admits only rows whose exact type is GridViewDataRowInfo.
            // Hidden rows pass unless HiddenRowOption is DoNotExport.
            for (int rowIndex = 0; rowIndex < _radGridView.RowCount; rowIndex++)
            {
                if (_radGridView.Rows[rowIndex].GetType() == typeof(GridViewDataRowInfo))
                {
                    if (_radGridView.Rows[rowIndex].IsVisible || _hiddenRowOption != HiddenOption.DoNotExport)
                    {
                        RowElement rowElement = CreateRowElement(_radGridView.Rows[rowIndex]);
                        if (rowElement != null)
                        {
                            if (fileStream != null && !_useMemoryBuffer)
                            {
                                FileWriteElement(fileStream, rowElement, 0);//"</tr>"
                            }
                            else
                            {
                                tableElement.Rows.Add(rowElement);
                            }
                        }
                    }
                }
            }

            if (_summariesExportOption == SummariesOption.ExportAll || _summariesExportOption == SummariesOption.ExportOnlyBottom)
            {
                AddSummaryRows(bottomSummaryRows.ToArray(), fileStream, tableElement);
            }
        }

        /// <summary>
        /// Builds the whole table in memory, leaving rendering to the caller.
        /// </summary>
        internal void CreateHtmlTableElement(TableElement tableElement)
        {
            CreateHtmlTableElement(tableElement, null);
        }

        /// <summary>
        /// Runs once. It loads the element tree, supplies a BindingContext if one is missing, and
        /// lays the grid out on its form's thread. It then takes the first visual data row that is
        /// even (or any row when the grid has fewer than 3 rows), neither selected nor current, and
        /// free of local colors, and copies its first qualifying cell. Detached per-column cells
        /// are tried only when no row qualifies. A qualifying row with no qualifying cell, or no
        /// candidate at all, ends in the exception.
        /// </summary>
        private void InitializeBaseCell()
        {
            if (_baseCellElement != null)
            {
                return;
            }
            //Lazy load the tree to set saved values.
            _radGridView.LoadElementTree();
            //Check if this property is set.
            if (_radGridView.BindingContext == null)
            {
                // Assigned only when missing, so a context the grid already has is kept.
                _radGridView.BindingContext = new BindingContext();
            }
            //If grid view has been added to a form, then call EndInit method on the UI thread.
            Form form = _radGridView.FindForm();
            if (form != null)
            {
                // Invoke blocks until PrepareGridView has run on the thread that owns the form, so
                // layout is finished before VisualRows is read below. A grid with no form gets no
                // EndInit or layout pass here.
                form.Invoke(new MethodInvoker(PrepareGridView));
            }
            GridRowElement rowElementToClone = null;
            foreach (RadElement gridVisualRow in _radGridView.GridElement.VisualRows)
            {
                GridDataRowElement row = gridVisualRow as GridDataRowElement;
                if (row != null)
                {
                    // Odd rows can carry the alternating color, so they are passed over unless the
                    // grid has fewer than 3 rows.
                    if (row.IsOdd == false || _radGridView.RowCount < 3)
                    {
                        if (row.IsSelected == false && row.IsCurrent == false)
                        {
                            if (CheckSourceOfVisualSettings(gridVisualRow))
                            {
                                rowElementToClone = gridVisualRow as GridDataRowElement;
                                break;
                            }
                        }
                    }
                }
            }
            if (rowElementToClone != null)
            {
                foreach (RadElement gridVisualCell in rowElementToClone.VisualCells)
                {
                    GridDataCellElement cell = gridVisualCell as GridDataCellElement;
                    if (cell != null && CheckSourceOfVisualSettings(cell))
                    {
                        _baseCellElement = cell;
                        break;
                    }
                }
            }
            //last chance to find base cell element:
            else
            {
                for (int index = 0; index < _radGridView.ColumnCount; index++)
                {
                    // A detached cell with no row, created per column until one has no local
                    // colors.
                    GridDataCellElement element = new GridDataCellElement(_radGridView.Columns[index], null);
                    if (CheckSourceOfVisualSettings(element))
                    {
                        _baseCellElement = element;
                        break;
                    }
                }
            }
            if (_baseCellElement != null)
            {
                // Swapped for a fresh copy with a single solid fill, so later style reads take the
                // copied colors and font rather than the live visual cell.
                _baseCellElement = InitializeNewGridCellElement((GridDataCellElement)_baseCellElement);
                return;
            }
            throw new Exception("Cannot find any base cell element!");
        }

        private void PrepareGridView()
        {
            _radGridView.EndInit();
            _radGridView.RootElement.UpdateLayout();
        }

        /// <summary>
        /// Returns true only when neither BackColor nor ForeColor comes from a local value. A cell
        /// with a locally set BackColor fails even if its ForeColor comes from the theme.
        /// </summary>
        private bool CheckSourceOfVisualSettings(RadElement element)
        {
            RadProperty backColorProperty = element.GetRegisteredRadProperty("BackColor");
            RadProperty foreColorProperty = element.GetRegisteredRadProperty("ForeColor");

            if (element.GetValueSource(backColorProperty) != ValueSource.Local && element.GetValueSource(foreColorProperty) != ValueSource.Local)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Summary rows met before the first data row count as top; all later ones count as bottom.
        /// Example: summary, data, summary, data, summary gives 1 top and 2 bottom.
        /// </summary>
        private void FindSummaryRows(out List<GridViewSummaryRowInfo> topSummaryList, out List<GridViewSummaryRowInfo> bottomSummaryList)
        {
            topSummaryList = new List<GridViewSummaryRowInfo>();
            bottomSummaryList = new List<GridViewSummaryRowInfo>();

            GridTraverser traverser = new GridTraverser(_radGridView.MasterView);

            bool searchTopSummary = true;
            foreach (GridViewRowInfo row in traverser)
            {
                if (row is GridViewSummaryRowInfo)
                {
                    if (searchTopSummary)
                    {
                        topSummaryList.Add(row as GridViewSummaryRowInfo);
                    }
                    else
                    {
                        bottomSummaryList.Add(row as GridViewSummaryRowInfo);
                    }
                }
                else if (row is GridViewDataRowInfo)
                {
                    searchTopSummary = false;
                }
            }
        }

        /// <summary>
        /// Copies only alignment, fore color, font and back color into a detached cell of the same
        /// column. The fill is forced to one solid color.
        /// </summary>
        private GridDataCellElement InitializeNewGridCellElement(GridDataCellElement gridDataCellElement)
        {
            GridDataCellElement newCellElement = new GridDataCellElement(gridDataCellElement.ColumnInfo, null);
            newCellElement.TextAlignment = gridDataCellElement.TextAlignment;
            newCellElement.ForeColor = gridDataCellElement.ForeColor;
            newCellElement.Font = gridDataCellElement.Font;
            newCellElement.NumberOfColors = 1;
            newCellElement.GradientStyle = GradientStyles.Solid;
            newCellElement.DrawFill = true;
            newCellElement.BackColor = Utils.GetBackColor(gridDataCellElement);
            return newCellElement;
        }

        /// <summary>
        /// Streaming variant: the header row is added to the table and also written to the file
        /// with nothing cut.
        /// </summary>
        private void AddHeaderRow(TableElement htmlTableElement, FileStream fileStream)
        {
            RowElement headerRow = AddHeaderRow(htmlTableElement);
            FileWriteElement(fileStream, headerRow, 0);//"</tr>"
        }

        /// <summary>
        /// Uses the master view's table header row, so its cells carry column header texts rather
        /// than data values.
        /// </summary>
        private RowElement AddHeaderRow(TableElement htmlTableElement)
        {
            GridViewRowInfo headerRow = _radGridView.MasterGridViewInfo.TableHeaderRow;
            RowElement htmlHeaderRow = CreateRowElement(headerRow);
            htmlTableElement.Rows.Add(htmlHeaderRow);
            return htmlHeaderRow;
        }

        /// <summary>
        /// Applies row styles first, then builds each cell in order, applying conditional formats,
        /// header styles, hidden-column styling and finally the formatting event. Cells of hidden
        /// columns are skipped under DoNotExport, so a row can have fewer cells than the grid has
        /// columns.
        /// </summary>
        private RowElement CreateRowElement(GridViewRowInfo gridViewRowInfo)
        {
            RowElement htmlRowElement = new RowElement();
            if (_exportVisualSettings)
            {
                SizeF rowSize = _radGridView.GridElement.RowScroller.ElementProvider.GetElementSize(gridViewRowInfo);
                int htmlRowHeight = (int)rowSize.Height;
                SetHtmlRowElementHeight(htmlRowElement, htmlRowHeight);
                // The alternating color applies only to odd rows, with the option on and the grid
                // ungrouped. It is written as a hex background-color on the row.
                if (_radGridView.EnableAlternatingRowColor && gridViewRowInfo.IsOdd && _radGridView.Groups.Count == 0)
                {
                    Color rowBackColor = _radGridView.GridElement.AlternatingRowColor;
                    string alternatingRowColor = Utils.ColorToHex(rowBackColor);
                    htmlRowElement.Styles.Add("background-color", alternatingRowColor);
                }
            }

            if (!gridViewRowInfo.IsVisible && _hiddenRowOption == HiddenOption.ExportAsHidden)
            {
                htmlRowElement.Styles.Add("visibility", "collapse");
            }

            for (int cellIndex = 0; cellIndex < gridViewRowInfo.Cells.Count; cellIndex++)
            {
                if (gridViewRowInfo.Cells[cellIndex].ColumnInfo.IsVisible || _hiddenColumnOption != HiddenOption.DoNotExport)
                {
                    CellElement htmlCellElement = CreateCellElement(gridViewRowInfo.Cells[cellIndex]);

                    if (_exportVisualSettings)
                    {
                        // Passes the cell index as a grid column index, so cells and columns are
                        // matched by position.
                        ApplyConditionalFormat(gridViewRowInfo, cellIndex, ref htmlRowElement, ref htmlCellElement);
                        if (gridViewRowInfo is GridViewTableHeaderRowInfo)
                        {
                            // Header cells additionally take color, font and background from the
                            // grid's visual header cells.
                            AddStylesToHtmlHeaderElement((GridViewTableHeaderRowInfo)gridViewRowInfo, cellIndex, htmlCellElement);
                        }
                    }

                    if (!gridViewRowInfo.Cells[cellIndex].ColumnInfo.IsVisible && _hiddenColumnOption == HiddenOption.ExportAsHidden)
                    {
                        htmlCellElement.Styles.Add("visibility", "collapse");
                    }

                    int rowIndex = gridViewRowInfo.Index;

                    // The event carries the row type and raw cell value so handlers can tell
                    // header, summary and data cells apart.
                    HTMLCellFormattingEventArgs cellFormattingEventArgs = new HTMLCellFormattingEventArgs(rowIndex, cellIndex, gridViewRowInfo.GetType(), htmlCellElement, gridViewRowInfo.Cells[cellIndex].Value);
                    OnHTMLCellFormatting(cellFormattingEventArgs);

                    htmlRowElement.Cells.Add(htmlCellElement);
                }
            }
            return htmlRowElement;
        }

        /// <summary>
        /// Example: height 20 at Scale 1.5 gives "30px". A zero height or a non-positive scale adds
        /// no height style at all.
        /// </summary>
        private void SetHtmlRowElementHeight(RowElement htmlRowElement, int height)
        {
            if (height > 0 && _scale > 0)
            {
                htmlRowElement.Styles.Add("height", string.Format("{0}px", (int)(height * _scale)));
            }
        }

        /// <summary>
        /// Header cells show the column's HeaderText. Summary cells show GetSummary for the column.
        /// Combo-box cells with a DisplayMember show the looked-up display value. Other data cells
        /// show their raw value.
        /// </summary>
        private CellElement CreateCellElement(GridViewCellInfo gridCell)
        {
            object cellValue = null;
            CellElement htmlCellElement;

            if (gridCell.RowInfo is GridViewTableHeaderRowInfo)
            {
                htmlCellElement = new CellElement();
                cellValue = gridCell.ColumnInfo.HeaderText;
            }
            else
            {
                htmlCellElement = new CellElement();
            }

            if (gridCell.RowInfo is GridViewSummaryRowInfo)
            {
                // A summary row takes its text from GetSummary even when the cell's Value is set.
                cellValue = (gridCell.RowInfo as GridViewSummaryRowInfo).GetSummary(gridCell.ColumnInfo as GridViewDataColumn);
            }
            else if (gridCell.Value != null)
            {
                //If is combobox column then display the display value.
                if (gridCell.ColumnInfo is GridViewComboBoxColumn && (gridCell.ColumnInfo as GridViewComboBoxColumn).DisplayMember != null)
                {
                    cellValue = (gridCell.ColumnInfo as GridViewComboBoxColumn).GetLookupValue(gridCell.Value);
                }
                else if (!(gridCell.RowInfo is GridViewTableHeaderRowInfo))
                {
                    // Header rows are excluded here, so a header cell with a non-null Value keeps
                    // its HeaderText.
                    cellValue = gridCell.Value;
                }
            }
            // A null value, or a header with a null HeaderText, renders as an empty cell.
            if (cellValue == null)
            {
                cellValue = string.Empty;
            }
            // HtmlEncode escapes markup characters, for example "a<b" becomes "a&lt;b", so values
            // cannot inject tags into the table.
            htmlCellElement.Value = System.Net.WebUtility.HtmlEncode(cellValue.ToString());
            return htmlCellElement;
        }

        /// <summary>
        /// Every formatting object of the column that matches the cell value is applied in list
        /// order, so several matches each add their styles. Empty or transparent colors are
        /// skipped. A match always writes its alignment because AlwaysApplyAlign is set. Returns
        /// whether any object matched.
        /// </summary>
        private bool ApplyConditionalFormat(GridViewRowInfo gridViewRowInfo, int colIndex, ref RowElement htmlRowElement, ref CellElement htmlCellElement)
        {
            bool retVal = false;
            foreach (ConditionalFormattingObject condObj in _radGridView.Columns[colIndex].ConditionalFormattingObjectList)
            {
                if (condObj.Evaluate(gridViewRowInfo.Cells[colIndex].Value))
                {
                    if (!condObj.CellForeColor.IsEmpty && condObj.CellForeColor != Color.Transparent)
                    {
                        htmlCellElement.Styles.Add("color", Utils.ColorToHex(condObj.CellForeColor));
                    }
                    if(!condObj.CellBackColor.IsEmpty && condObj.CellBackColor!=Color.Transparent)
                    {
                        htmlCellElement.Styles.Add("background-color", Utils.ColorToHex(condObj.CellBackColor));
                    }
                    htmlCellElement.AlwaysApplyAlign = true;
                    htmlCellElement.Alignment = condObj.TextAlignment;
                    // Row-level colors and alignment go on the whole tr, but only when the
                    // matching object is set to apply to the row.
                    if (condObj.ApplyToRow)
                    {
                        if (condObj.RowForeColor != Color.Transparent)
                        {
                            if (!condObj.RowForeColor.IsEmpty)
                            {
                                htmlRowElement.Styles.Add("color", Utils.ColorToHex(condObj.RowForeColor));
                            }
                        }
                        if (condObj.RowBackColor != Color.Transparent)
                        {
                            if (!condObj.RowBackColor.IsEmpty)
                            {
                                htmlRowElement.Styles.Add("background-color", Utils.ColorToHex(condObj.RowBackColor));
                            }
                        }
                        htmlRowElement.AlwaysApplyAlign = true;
                        htmlRowElement.Alignment = condObj.RowTextAlignment;
                    }
                    retVal = true;
                }
            }
            return retVal;
        }

        /// <summary>
        /// When the grid is grouped, summary rows are left out entirely. Otherwise each row is
        /// added to the table and, when streaming, also written to the file.
        /// </summary>
        private void AddSummaryRows(GridViewSummaryRowInfo[] gridSummaryRows, FileStream fileStream, TableElement htmlTableElement)
        {
            if (_radGridView.Groups.Count > 0)
            {
                return;
            }
            foreach (GridViewSummaryRowInfo gridSummaryRow in gridSummaryRows)
            {
                RowElement htmlSummaryRowElement = CreateRowElement(gridSummaryRow);
                htmlTableElement.Rows.Add(htmlSummaryRowElement);
                if (!_useMemoryBuffer && fileStream != null)
                {
                    FileWriteElement(fileStream, htmlSummaryRowElement, 0);//end tag
                }
            }
        }

        /// <summary>
        /// Alignment is set only for cell and row elements. Every element gets the color, font and
        /// background styles.
        /// </summary>
        private void AddStylesToHtmlElement(LightVisualElement gridVisualElement, IElement htmlElement)
        {
            if (htmlElement is CellElement)
            {
                ((CellElement)htmlElement).Alignment = gridVisualElement.TextAlignment;
            }
            else if (htmlElement is RowElement)
            {
                ((RowElement)htmlElement).Alignment = gridVisualElement.TextAlignment;
            }

            StyleValuesCollection stylesCollection = CreateStyleValuesCollection(gridVisualElement);
            htmlElement.SetStyles(stylesCollection);
        }

        /// <summary>
        /// Prefers the visual header cell of this column. When GetCellElement returns null, it uses
        /// the nearest non-null header cell of another column. When none exists, it falls back to
        /// the grid element's own styles.
        /// </summary>
        private void AddStylesToHtmlHeaderElement(GridViewTableHeaderRowInfo gridViewRowInfo, int cellIndex, IElement htmlElement)
        {
            GridCellElement headerCellElement = _radGridView.GridElement.GetCellElement(gridViewRowInfo, _radGridView.Columns[cellIndex]);
            if (headerCellElement != null)
            {
                AddStylesToHtmlElement(headerCellElement, htmlElement);
            }
            else
            {
                List<RadElement> headerCellList = new List<RadElement>();
                for (int i = 0; i < gridViewRowInfo.Cells.Count; i++)
                {
                    headerCellElement = _radGridView.GridElement.GetCellElement(gridViewRowInfo, _radGridView.Columns[i]);
                    headerCellList.Add(headerCellElement);
                }
                // SearchForNeighbourElement is called only when at least one header cell exists,
                // so its not-found exception is not reached from here.
                GridCellElement neighbourCell = headerCellList.Exists(e => e != null) ? SearchForNeighbourElement(headerCellList, cellIndex) as GridCellElement : null;
                if (neighbourCell != null)
                {
                    AddStylesToHtmlElement(neighbourCell, htmlElement);
                }
                else
                {
                    AddStylesToHtmlElement(_radGridView.GridElement, htmlElement);
                }
            }
        }

        /// <summary>
        /// Example: a bold 9 pt font at Scale 1.5 yields "font-size: 13.5pt" and "font-weight:
        /// bold". The invariant culture keeps the decimal point a dot on every system locale.
        /// </summary>
        private StyleValuesCollection CreateStyleValuesCollection(LightVisualElement gridVisualElement)
        {
            StyleValuesCollection newStylesCollection = new StyleValuesCollection();
            newStylesCollection.Add("color", Utils.ColorToHex(gridVisualElement.ForeColor));
            float fontSize = gridVisualElement.Font.Size;
            newStylesCollection.Add("font-size", string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}pt", fontSize * _scale));
            if (gridVisualElement.Font.Bold)
            {
                newStylesCollection.Add("font-weight", "bold");
            }
            if (gridVisualElement.Font.Italic)
            {
                newStylesCollection.Add("font-style", "italic");
            }
            newStylesCollection.Add("font-family", gridVisualElement.Font.Name);
            newStylesCollection.Add("background-color", Utils.ColorToHex(Utils.GetBackColor(gridVisualElement)));
            return newStylesCollection;
        }

        /// <summary>
        /// The base cell's styles go under the tr selector, giving every row the base cell's colors
        /// and font unless a row or cell overrides them.
        /// </summary>
        private void AddBaseStylesToHtmlDocument(HtmlExportElement htmlDocument)
        {
            StyleValuesCollection styles = CreateStyleValuesCollection(_baseCellElement);
            htmlDocument.BaseStyles.StyleValues.Add("tr", styles);
        }

        /// <summary>
        /// Searches outward from index, checking the lower neighbor before the upper one at each
        /// distance. Example: [null, null, X] with index 0 checks 1, then finds X at 2. An index
        /// past the end returns the last item, and a one-item list returns that item; a null result
        /// in either case still throws below.
        /// </summary>
        private RadElement SearchForNeighbourElement(List<RadElement> radElementList, int index)
        {
            if (index < 0)
            {
                throw new ArgumentException("Index cannot be negative!");
            }
            RadElement foundRadElement = null;
            int indexInterval = 1;
            if (radElementList.Count == 1)
            {
                foundRadElement = radElementList[0];
            }
            else
                if (index >= radElementList.Count)
                {
                    foundRadElement = radElementList[radElementList.Count - 1];
                }
                else
                {
                    while (foundRadElement == null && indexInterval <= radElementList.Count)
                    {

                        if (index - indexInterval >= 0 && index - indexInterval < radElementList.Count)
                        {
                            foundRadElement = radElementList[index - indexInterval];
                        }
                        if (foundRadElement == null && index + indexInterval < radElementList.Count)
                        {
                            foundRadElement = radElementList[index + indexInterval];
                        }
                        indexInterval++;
                    }
                }
            if (foundRadElement == null)
            {
                throw new InvalidOperationException("Could not find neighbour element!");
            }
            return foundRadElement;
        }

        /// <summary>
        /// Renders the element, drops its last cutLastSymbols characters, and writes the rest as
        /// UTF-8. A cut larger than the rendered length makes ToString throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void FileWriteElement(FileStream fileStream, ElementBase htmlElement, int cutLastSymbols)
        {
            StringBuilder sb = new StringBuilder();
            htmlElement.Render(sb);
            string elementData = sb.ToString(0, sb.Length - cutLastSymbols);
            byte[] data = GetBytes(elementData);
            fileStream.Write(data, 0, data.Length);
        }

        /// <summary>
        /// In memory-buffer mode the whole document is rendered here in a single write. When
        /// streaming, only the closing tags cut from the shell earlier are appended.
        /// </summary>
        private void FinishHTMLFile(FileStream fileStream, HtmlExportElement htmlElement)
        {
            // if we use a memory buffer we need to write it in the end
            if (_useMemoryBuffer)
            {
                FileWriteElement(fileStream, htmlElement, 0);
                return;
            }
            byte[] data = GetBytes("</table></body></html>");
            fileStream.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Encoding.UTF8.GetBytes emits no byte-order mark, so the separate writes join into one
        /// continuous UTF-8 stream.
        /// </summary>
        private byte[] GetBytes(string s)
        {
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(s);
            return bytes;
        }


    }
}
