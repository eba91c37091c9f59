// Stand-in for the Telerik UI for WinForms library (not served by any registry): the grid's visual elements, built from its model rows and columns.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public partial class RadGridViewElement : LightVisualElement
    {
        public RadGridViewElement(GridViewTemplate template)
        {
            this.Template = template;
        }

        public GridViewTemplate Template { get; private set; }
    }

    public partial class GridTableElement : LightVisualElement
    {
        private readonly RadGridView grid;
        private readonly Dictionary<GridViewRowInfo, GridRowElement> rows = new Dictionary<GridViewRowInfo, GridRowElement>();

        public GridTableElement(RadGridView grid)
        {
            this.grid = grid;
            this.GridViewElement = new RadGridViewElement(grid.MasterTemplate);
            this.RowScroller = new GridRowScroller();
            this.AlternatingRowColor = Color.FromArgb(240, 240, 240);
            this.BackColor = Color.White;
            this.DrawFill = true;
            this.NumberOfColors = 1;
        }

        public GridViewInfo ViewInfo { get { return this.grid.MasterTemplate.ViewInfo; } }
        public RadGridViewElement GridViewElement { get; private set; }
        public GridRowScroller RowScroller { get; private set; }
        public Color AlternatingRowColor { get; set; }
        public bool ShowSelfReferenceLines { get; set; }

        public IEnumerable<GridRowElement> VisualRows
        {
            get
            {
                yield return this.GetRowElement(this.ViewInfo.TableHeaderRow);
                foreach (GridViewRowInfo row in this.grid.DisplayRows)
                {
                    yield return this.GetRowElement(row);
                }
            }
        }

        public GridRowElement GetRowElement(GridViewRowInfo row)
        {
            GridRowElement element;
            if (!this.rows.TryGetValue(row, out element))
            {
                element = row is GridViewTableHeaderRowInfo ? new GridTableHeaderRowElement(row) : (GridRowElement)new GridDataRowElement(row);
                this.Children.Add(element);
                foreach (GridViewColumn column in row.ViewTemplate.Columns)
                {
                    element.Children.Add(row is GridViewTableHeaderRowInfo ? new GridHeaderCellElement(column, element) : column is GridViewCommandColumn ? new GridCommandCellElement(column, element) : (GridCellElement)new GridDataCellElement(column, element));
                }
                this.rows.Add(row, element);
            }
            return element;
        }

        public GridCellElement GetCellElement(GridViewRowInfo row, GridViewColumn column)
        {
            foreach (GridCellElement cell in this.GetRowElement(row).VisualCells)
            {
                if (cell.ColumnInfo == column)
                {
                    return cell;
                }
            }
            return null;
        }

        internal void ClearRows()
        {
            this.rows.Clear();
            this.Children.Clear();
        }

        public void ScrollToRow(GridViewRowInfo row)
        {
            this.grid.ScrollToRow(row);
        }
    }

    public partial class GridRowScroller
    {
        public GridRowScroller()
        {
            this.ElementProvider = new GridRowElementProvider();
        }

        public GridRowElementProvider ElementProvider { get; private set; }
    }

    public partial class GridRowElementProvider
    {
        public int RowHeight = 24;

        public SizeF GetElementSize(GridViewRowInfo row)
        {
            return row.IsVisible ? new SizeF(0, this.RowHeight) : SizeF.Empty;
        }
    }

    public partial class GridRowElement : LightVisualElement
    {
        public enum RowVisualStates { None, Selected, Current, FocusedSelected, HotTracking }

        public GridRowElement(GridViewRowInfo row)
        {
            this.RowInfo = row;
        }

        public GridViewRowInfo RowInfo { get; private set; }

        public RowVisualStates RowVisualState
        {
            get { return this.RowInfo.IsCurrent ? RowVisualStates.Current : this.RowInfo.IsSelected ? RowVisualStates.Selected : RowVisualStates.None; }
        }

        public IEnumerable<GridCellElement> VisualCells
        {
            get
            {
                foreach (RadElement child in this.Children)
                {
                    if (child is GridCellElement)
                    {
                        yield return (GridCellElement)child;
                    }
                }
            }
        }
    }

    public partial class GridDataRowElement : GridRowElement
    {
        public GridDataRowElement(GridViewRowInfo row) : base(row) { }

        public bool IsOdd { get { return this.RowInfo.IsOdd; } }
        public bool IsSelected { get { return this.RowInfo.IsSelected; } }
        public bool IsCurrent { get { return this.RowInfo.IsCurrent; } }
    }

    public partial class GridTableHeaderRowElement : GridRowElement
    {
        public GridTableHeaderRowElement(GridViewRowInfo row) : base(row) { }
    }

    public partial class GridVirtualizedCellElement : LightVisualElement
    {
        public event EventHandler MouseEnter;

        public GridRowElement RowElement { get { return this.Parent as GridRowElement; } }

        protected override void OnMouseEnter(EventArgs e)
        {
            if (this.MouseEnter != null)
            {
                this.MouseEnter(this, e);
            }
        }
    }

    public partial class GridCellElement : GridVirtualizedCellElement
    {
        public GridCellElement(GridViewColumn column, GridRowElement row)
        {
            this.ColumnInfo = column;
            if (row != null)
            {
                this.RowInfo = row.RowInfo;
            }
        }

        public GridViewColumn ColumnInfo { get; private set; }
        public GridViewRowInfo RowInfo { get; private set; }
        public bool DisableHTMLRendering { get; set; }

        public GridTableElement TableElement
        {
            get { return this.RowElement == null ? null : this.RowElement.Parent as GridTableElement; }
        }

        public override string Text
        {
            get
            {
                if (this.GetValueSource(TextProperty) == ValueSource.Local || this.RowInfo == null)
                {
                    return base.Text;
                }
                object value = this.RowInfo.Cells[this.ColumnInfo.Name].Value;
                return value == null ? string.Empty : value.ToString();
            }
            set { base.Text = value; }
        }
    }

    public partial class GridDataCellElement : GridCellElement
    {
        public GridDataCellElement(GridViewColumn column, GridRowElement row) : base(column, row)
        {
            this.TextAlignment = column.TextAlignment;
        }
    }

    public partial class GridHeaderCellElement : GridCellElement
    {
        public GridHeaderCellElement(GridViewColumn column, GridRowElement row) : base(column, row)
        {
            this.Font = new Font(Control.DefaultFont, FontStyle.Bold);
        }
    }

    public partial class GridCommandCellElement : GridDataCellElement
    {
        public GridCommandCellElement(GridViewColumn column, GridRowElement row) : base(column, row)
        {
            this.CommandButton = new RadButtonElement(((GridViewCommandColumn)column).DefaultText);
            this.Children.Add(this.CommandButton);
        }

        public RadButtonElement CommandButton { get; private set; }
    }
}
