// Stand-in for the FarPoint Spread for WinForms library (not served by any registry): the sheet and cell model that the XBRL program fills and reads, written from its callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win
{
    public interface IBorder
    {
    }

    public class LineBorder : IBorder
    {
        public LineBorder(Color color, int thickness)
        {
            Color = color;
            Thickness = thickness;
        }

        public Color Color { get; private set; }
        public int Thickness { get; private set; }
    }
}

namespace FarPoint.Excel
{
    [Flags]
    public enum ExcelSaveFlags
    {
        NoFlagsSet = 0,
        UseOOXMLFormat = 1
    }
}

namespace FarPoint.Win.Spread.Model
{
    public class CellRange
    {
        public CellRange(int row, int column, int rowCount, int columnCount)
        {
            Row = row;
            Column = column;
            RowCount = rowCount;
            ColumnCount = columnCount;
        }

        public int Row { get; private set; }
        public int Column { get; private set; }
        public int RowCount { get; private set; }
        public int ColumnCount { get; private set; }
    }
}

namespace FarPoint.Win.Spread.CellType
{
    public interface ICellType
    {
    }

    public enum DateTimeFormat
    {
        ShortDate,
        LongDate,
        ShortDateWithTime,
        UserDefined
    }

    public class ComboBoxCellType : ICellType
    {
        public string[] Items { get; set; }
    }

    public class NumberCellType : ICellType
    {
        public int DecimalPlaces { get; set; }
        public double MinimumValue { get; set; }
        public double MaximumValue { get; set; }
    }

    public class DateTimeCellType : ICellType
    {
        public DateTimeFormat DateTimeFormat { get; set; }
        public string UserDefinedFormat { get; set; }
    }
}

namespace FarPoint.Win.Spread
{
    public enum CellHorizontalAlignment
    {
        General,
        Left,
        Center,
        Right
    }

    public enum CellVerticalAlignment
    {
        General,
        Top,
        Center,
        Bottom
    }

    public enum NonEmptyItemFlag
    {
        Data
    }

    public class EnterCellEventArgs : EventArgs
    {
        public EnterCellEventArgs(int row, int column)
        {
            Row = row;
            Column = column;
        }

        public int Row { get; private set; }
        public int Column { get; private set; }
    }

    public delegate void EnterCellEventHandler(object sender, EnterCellEventArgs e);

    public class Cell
    {
        internal Cell(SpreadCells parent, int row, int column)
        {
            Parent = parent;
            Row = parent.Sheet.Rows[row];
            Column = parent.Sheet.Columns[column];
        }

        public SpreadCells Parent { get; private set; }
        public SpreadRow Row { get; private set; }
        public SpreadColumn Column { get; private set; }
        public object Value { get; set; }
        public string Formula { get; set; }
        public string Note { get; set; }
        public object Tag { get; set; }
        public ICellType CellType { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public CellHorizontalAlignment HorizontalAlignment { get; set; }
        public CellVerticalAlignment VerticalAlignment { get; set; }
        public bool Locked { get; set; }
        public IBorder Border { get; set; }
        public int ColumnSpan { get; set; } = 1;

        public string Text
        {
            get { return Value == null ? string.Empty : Convert.ToString(Value); }
            set { Value = value; }
        }

        public void ResetFormula()
        {
            Formula = null;
        }
    }

    public class SpreadCells
    {
        private readonly Dictionary<long, Cell> cells = new Dictionary<long, Cell>();

        internal SpreadCells(SheetView sheet)
        {
            Sheet = sheet;
        }

        internal SheetView Sheet { get; private set; }

        public object Parent
        {
            get { return Sheet; }
        }

        public Cell this[int row, int column]
        {
            get
            {
                Cell cell;
                long key = ((long)row << 32) | (uint)column;
                if (!cells.TryGetValue(key, out cell))
                {
                    cell = new Cell(this, row, column);
                    cells[key] = cell;
                }
                return cell;
            }
        }

        internal Cell Find(int row, int column)
        {
            Cell cell;
            cells.TryGetValue(((long)row << 32) | (uint)column, out cell);
            return cell;
        }

        internal IEnumerable<Cell> All
        {
            get { return cells.Values; }
        }
    }

    public class SpreadRow
    {
        internal SpreadRow(SheetView sheet, int index)
        {
            Sheet = sheet;
            Index = index;
        }

        internal SheetView Sheet { get; private set; }
        public int Index { get; private set; }
        public float Height { get; set; } = 20f;
        public Font Font { get; set; }
        public Color BackColor { get; set; }
        public bool Locked { get; set; }
        public CellVerticalAlignment VerticalAlignment { get; set; }

        public float GetPreferredHeight()
        {
            return (Font ?? Control.DefaultFont).GetHeight() + 6f;
        }
    }

    public class SpreadRows
    {
        private readonly Dictionary<int, SpreadRow> rows = new Dictionary<int, SpreadRow>();
        private readonly SheetView sheet;

        internal SpreadRows(SheetView sheet)
        {
            this.sheet = sheet;
        }

        public SpreadRow this[int index]
        {
            get
            {
                SpreadRow row;
                if (!rows.TryGetValue(index, out row)) rows[index] = row = new SpreadRow(sheet, index);
                return row;
            }
        }

        public int Count
        {
            get { return sheet.RowCount; }
        }
    }

    public class SpreadColumn
    {
        internal SpreadColumn(SheetView sheet, int index)
        {
            Sheet = sheet;
            Index = index;
        }

        internal SheetView Sheet { get; private set; }
        public int Index { get; private set; }
        public float Width { get; set; } = 64f;
        public bool Visible { get; set; } = true;

        // The A1-style letters of the column: A ... Z, AA ...
        public string Label
        {
            get
            {
                string label = string.Empty;
                for (int n = Index + 1; n > 0; n = (n - 1) / 26)
                    label = (char)('A' + (n - 1) % 26) + label;
                return label;
            }
        }

        public float GetPreferredWidth()
        {
            float width = 0f;
            foreach (Cell cell in Sheet.Cells.All)
                if (cell.Column == this && cell.ColumnSpan <= 1)
                    width = Math.Max(width, TextRenderer.MeasureText(cell.Text, cell.Font ?? cell.Row.Font ?? Control.DefaultFont).Width + 6f);
            return width;
        }
    }

    public class SpreadColumns
    {
        private readonly Dictionary<int, SpreadColumn> columns = new Dictionary<int, SpreadColumn>();
        private readonly SheetView sheet;

        internal SpreadColumns(SheetView sheet)
        {
            this.sheet = sheet;
        }

        public SpreadColumn this[int index]
        {
            get
            {
                SpreadColumn column;
                if (!columns.TryGetValue(index, out column)) columns[index] = column = new SpreadColumn(sheet, index);
                return column;
            }
        }

        public int Count
        {
            get { return sheet.ColumnCount; }
        }
    }

    public class SheetView
    {
        private int activeRow;
        private int activeColumn;
        internal List<CellRange> Selections = new List<CellRange>();

        public SheetView() : this("Sheet1")
        {
        }

        public SheetView(string sheetName)
        {
            SheetName = sheetName;
            Cells = new SpreadCells(this);
            Rows = new SpreadRows(this);
            Columns = new SpreadColumns(this);
        }

        public string SheetName { get; set; }
        public int RowCount { get; set; } = 500;
        public int ColumnCount { get; set; } = 26;
        public bool Visible { get; set; } = true;
        public bool Protect { get; set; }
        public SpreadCells Cells { get; private set; }
        public SpreadRows Rows { get; private set; }
        public SpreadColumns Columns { get; private set; }
        internal FpSpread Owner { get; set; }

        public Cell ActiveCell
        {
            get { return Cells[activeRow, activeColumn]; }
        }

        public void SetActiveCell(int row, int column, bool clearSelection)
        {
            activeRow = row;
            activeColumn = column;
            if (clearSelection) Selections.Clear();
            if (Owner != null) Owner.ShowActiveCell();
        }

        public CellRange[] GetSelections()
        {
            return Selections.ToArray();
        }

        // The text of a range: cells separated by tabs, rows ended by a line break.
        public string GetClip(int row, int column, int rowCount, int columnCount)
        {
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            for (int r = row; r < row + rowCount; r++)
            {
                for (int c = column; c < column + columnCount; c++)
                {
                    Cell cell = Cells.Find(r, c);
                    if (c > column) text.Append('\t');
                    text.Append(cell == null ? string.Empty : cell.Text);
                }
                text.Append("\r\n");
            }
            return text.ToString();
        }

        public int GetLastNonEmptyRow(NonEmptyItemFlag flag)
        {
            int last = -1;
            foreach (Cell cell in Cells.All)
                if (cell.Value != null || !string.IsNullOrEmpty(cell.Formula))
                    last = Math.Max(last, cell.Row.Index);
            return last;
        }
    }

    public class SheetViewCollection : List<SheetView>
    {
        private readonly FpSpread owner;

        internal SheetViewCollection(FpSpread owner)
        {
            this.owner = owner;
        }

        public SheetView this[string sheetName]
        {
            get { return Find(sheetName); }
        }

        public SheetView Find(string sheetName)
        {
            return Find(sheet => string.Equals(sheet.SheetName, sheetName, StringComparison.OrdinalIgnoreCase));
        }

        public new void Add(SheetView sheet)
        {
            sheet.Owner = owner;
            base.Add(sheet);
            owner.ShowActiveSheet();
        }

        public new bool Remove(SheetView sheet)
        {
            bool removed = base.Remove(sheet);
            owner.ShowActiveSheet();
            return removed;
        }

        public new void Clear()
        {
            base.Clear();
            owner.ShowActiveSheet();
        }
    }
}
