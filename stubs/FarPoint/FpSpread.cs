// Stand-in for the FarPoint Spread for WinForms library (not served by any registry): the spreadsheet control, showing its active sheet in a grid, reading and writing .xls/.xlsx files through NPOI.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FarPoint.Win.Spread.Model;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace FarPoint.Win.Spread
{
    public class FpSpread : Control
    {
        private readonly DataGridView grid = new DataGridView();
        private int activeSheetIndex;
        private bool showing;

        public FpSpread()
        {
            Sheets = new SheetViewCollection(this);
            grid.Dock = DockStyle.Fill;
            grid.VirtualMode = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            grid.CellValueNeeded += (s, e) => e.Value = ActiveSheet.Cells[e.RowIndex, e.ColumnIndex].Text;
            grid.CellValuePushed += (s, e) => ActiveSheet.Cells[e.RowIndex, e.ColumnIndex].Value = e.Value;
            grid.CellFormatting += (s, e) => { Color back = ActiveSheet.Cells[e.RowIndex, e.ColumnIndex].BackColor; if (!back.IsEmpty) e.CellStyle.BackColor = back; };
            grid.CurrentCellChanged += OnCurrentCellChanged;
            grid.SelectionChanged += OnSelectionChanged;
            grid.DragOver += (s, e) => OnDragOver(e);
            grid.DragDrop += (s, e) => OnDragDrop(e);
            grid.DragEnter += (s, e) => OnDragEnter(e);
            grid.MouseDown += (s, e) => OnMouseDown(e);
            grid.MouseUp += (s, e) => OnMouseUp(e);
            Controls.Add(grid);
        }

        public event EnterCellEventHandler EnterCell;

        public SheetViewCollection Sheets { get; private set; }

        public int ActiveSheetIndex
        {
            get { return activeSheetIndex; }
            set { activeSheetIndex = value; ShowActiveSheet(); }
        }

        public SheetView ActiveSheet
        {
            get { return Sheets.Count == 0 ? null : Sheets[Math.Min(activeSheetIndex, Sheets.Count - 1)]; }
            set { ActiveSheetIndex = Sheets.IndexOf(value); }
        }

        public float ZoomFactor
        {
            get { return grid.Font.Size / Control.DefaultFont.Size; }
            set { grid.Font = new Font(Control.DefaultFont.FontFamily, Control.DefaultFont.Size * value); }
        }

        // The menu belongs to the cells shown by the hosted grid.
        public override ContextMenuStrip ContextMenuStrip
        {
            get { return base.ContextMenuStrip; }
            set { base.ContextMenuStrip = value; grid.ContextMenuStrip = value; }
        }

        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set { base.AllowDrop = value; grid.AllowDrop = value; }
        }

        // The cell under a point of the control, or (-1, -1) outside the cells.
        public CellRange GetCellFromPixel(int rowViewportIndex, int columnViewportIndex, int x, int y)
        {
            DataGridView.HitTestInfo hit = grid.HitTest(x, y);
            return new CellRange(hit.Type == DataGridViewHitTestType.Cell ? hit.RowIndex : -1, hit.Type == DataGridViewHitTestType.Cell ? hit.ColumnIndex : -1, 1, 1);
        }

        internal void ShowActiveSheet()
        {
            SheetView sheet = ActiveSheet;
            showing = true;
            grid.Rows.Clear();
            grid.Columns.Clear();
            if (sheet != null)
            {
                for (int c = 0; c < sheet.ColumnCount; c++)
                {
                    SpreadColumn column = sheet.Columns[c];
                    int index = grid.Columns.Add(column.Label, column.Label);
                    grid.Columns[index].Width = Math.Max(1, (int)column.Width);
                    grid.Columns[index].Visible = column.Visible;
                    grid.Columns[index].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                if (sheet.ColumnCount > 0) grid.RowCount = sheet.RowCount;
            }
            showing = false;
        }

        internal void ShowActiveCell()
        {
            SheetView sheet = ActiveSheet;
            // A grid not on screen yet has no current cell to move; the sheet keeps its active cell.
            if (sheet == null || !grid.IsHandleCreated || sheet.ActiveCell.Row.Index >= grid.RowCount || sheet.ActiveCell.Column.Index >= grid.ColumnCount) return;
            grid.CurrentCell = grid[sheet.ActiveCell.Column.Index, sheet.ActiveCell.Row.Index];
        }

        private void OnCurrentCellChanged(object sender, EventArgs e)
        {
            if (showing || grid.CurrentCell == null || ActiveSheet == null) return;
            ActiveSheet.SetActiveCell(grid.CurrentCell.RowIndex, grid.CurrentCell.ColumnIndex, false);
            if (EnterCell != null) EnterCell(this, new EnterCellEventArgs(grid.CurrentCell.RowIndex, grid.CurrentCell.ColumnIndex));
        }

        // The selected cells as one range from the top-left to the bottom-right selected cell.
        private void OnSelectionChanged(object sender, EventArgs e)
        {
            if (showing || ActiveSheet == null) return;
            ActiveSheet.Selections.Clear();
            if (grid.SelectedCells.Count == 0) return;
            int top = int.MaxValue, left = int.MaxValue, bottom = -1, right = -1;
            foreach (DataGridViewCell cell in grid.SelectedCells)
            {
                top = Math.Min(top, cell.RowIndex);
                left = Math.Min(left, cell.ColumnIndex);
                bottom = Math.Max(bottom, cell.RowIndex);
                right = Math.Max(right, cell.ColumnIndex);
            }
            ActiveSheet.Selections.Add(new CellRange(top, left, bottom - top + 1, right - left + 1));
        }

        public bool OpenExcel(string fileName)
        {
            IWorkbook workbook;
            using (FileStream stream = File.OpenRead(fileName))
                workbook = WorkbookFactory.Create(stream);
            Sheets.Clear();
            for (int s = 0; s < workbook.NumberOfSheets; s++)
            {
                ISheet source = workbook.GetSheetAt(s);
                SheetView sheet = new SheetView(source.SheetName);
                sheet.RowCount = source.LastRowNum + 1;
                sheet.ColumnCount = 0;
                foreach (IRow row in EnumerateRows(source))
                {
                    sheet.ColumnCount = Math.Max(sheet.ColumnCount, row.LastCellNum);
                    foreach (ICell source2 in row.Cells)
                    {
                        Cell cell = sheet.Cells[source2.RowIndex, source2.ColumnIndex];
                        NPOI.SS.UserModel.CellType type = source2.CellType;
                        if (type == NPOI.SS.UserModel.CellType.Formula)
                        {
                            cell.Formula = source2.CellFormula;
                            type = source2.CachedFormulaResultType;
                        }
                        if (type == NPOI.SS.UserModel.CellType.Numeric)
                            cell.Value = DateUtil.IsCellDateFormatted(source2) ? (object)source2.DateCellValue : source2.NumericCellValue;
                        else if (type == NPOI.SS.UserModel.CellType.Boolean)
                            cell.Value = source2.BooleanCellValue;
                        else if (type == NPOI.SS.UserModel.CellType.String)
                            cell.Value = source2.StringCellValue;
                        if (source2.CellComment != null)
                            cell.Note = source2.CellComment.String.String;
                    }
                }
                for (int c = 0; c < sheet.ColumnCount; c++)
                {
                    sheet.Columns[c].Width = (float)source.GetColumnWidth(c) / 256f * 7f;
                    sheet.Columns[c].Visible = !source.IsColumnHidden(c);
                }
                sheet.Visible = !workbook.IsSheetHidden(s);
                Sheets.Add(sheet);
            }
            ActiveSheetIndex = 0;
            return true;
        }

        private static IEnumerable<IRow> EnumerateRows(ISheet sheet)
        {
            System.Collections.IEnumerator rows = sheet.GetRowEnumerator();
            while (rows.MoveNext())
                yield return (IRow)rows.Current;
        }

        public bool SaveExcel(string fileName)
        {
            return SaveExcel(fileName, FarPoint.Excel.ExcelSaveFlags.NoFlagsSet);
        }

        public bool SaveExcel(string fileName, FarPoint.Excel.ExcelSaveFlags flags)
        {
            IWorkbook workbook = (flags & FarPoint.Excel.ExcelSaveFlags.UseOOXMLFormat) != 0 ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
            foreach (SheetView sheet in Sheets)
            {
                ISheet target = workbook.CreateSheet(sheet.SheetName);
                IDrawing drawing = null;
                foreach (Cell cell in sheet.Cells.All)
                {
                    if (cell.Value == null && string.IsNullOrEmpty(cell.Formula) && string.IsNullOrEmpty(cell.Note) && cell.ColumnSpan <= 1) continue;
                    IRow row = target.GetRow(cell.Row.Index) ?? target.CreateRow(cell.Row.Index);
                    ICell target2 = row.CreateCell(cell.Column.Index);
                    WriteValue(target2, cell);
                    if (!string.IsNullOrEmpty(cell.Note))
                    {
                        drawing = drawing ?? target.CreateDrawingPatriarch();
                        IComment comment = drawing.CreateCellComment(drawing.CreateAnchor(0, 0, 0, 0, cell.Column.Index + 1, cell.Row.Index, cell.Column.Index + 3, cell.Row.Index + 3));
                        comment.String = workbook.GetCreationHelper().CreateRichTextString(cell.Note);
                        target2.CellComment = comment;
                    }
                    if (cell.ColumnSpan > 1)
                        target.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(cell.Row.Index, cell.Row.Index, cell.Column.Index, cell.Column.Index + cell.ColumnSpan - 1));
                }
                for (int c = 0; c < sheet.ColumnCount && c < 256; c++)
                {
                    target.SetColumnWidth(c, Math.Min(255, (int)(sheet.Columns[c].Width / 7f)) * 256);
                    target.SetColumnHidden(c, !sheet.Columns[c].Visible);
                }
                if (sheet.Protect) target.ProtectSheet(string.Empty);
                if (!sheet.Visible) workbook.SetSheetHidden(workbook.GetSheetIndex(target), SheetState.Hidden);
            }
            using (FileStream stream = File.Create(fileName))
                workbook.Write(stream);
            return true;
        }

        // A formula the spreadsheet format cannot parse is kept as the cell's text.
        private static void WriteValue(ICell target, Cell cell)
        {
            if (!string.IsNullOrEmpty(cell.Formula))
            {
                try
                {
                    target.SetCellFormula(cell.Formula.TrimStart('='));
                    return;
                }
                catch (Exception)
                {
                    target.SetCellValue(cell.Formula);
                    return;
                }
            }
            object value = cell.Value;
            if (value is bool) target.SetCellValue((bool)value);
            else if (value is DateTime) target.SetCellValue((DateTime)value);
            else if (value is double || value is int || value is decimal || value is float || value is long) target.SetCellValue(Convert.ToDouble(value));
            else if (value != null) target.SetCellValue(Convert.ToString(value));
        }
    }
}
