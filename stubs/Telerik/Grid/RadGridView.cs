// Stand-in for the Telerik UI for WinForms library (not served by any registry): RadGridView, a control that shows its model rows through a hosted DataGridView.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public delegate void GridViewCellEventHandler(object sender, GridViewCellEventArgs e);
    public delegate void GridViewCellCancelEventHandler(object sender, GridViewCellCancelEventArgs e);
    public delegate void CellFormattingEventHandler(object sender, CellFormattingEventArgs e);
    public delegate void RowFormattingEventHandler(object sender, RowFormattingEventArgs e);
    public delegate void CurrentRowChangedEventHandler(object sender, CurrentRowChangedEventArgs e);
    public delegate void EditorRequiredEventHandler(object sender, EditorRequiredEventArgs e);
    public delegate void ContextMenuOpeningEventHandler(object sender, ContextMenuOpeningEventArgs e);

    public partial class GridViewCellEventArgs : EventArgs
    {
        public GridViewCellEventArgs(GridViewRowInfo row, GridViewColumn column, object value)
        {
            this.Row = row;
            this.Column = column;
            this.Value = value;
        }

        public GridViewRowInfo Row { get; private set; }
        public GridViewColumn Column { get; private set; }
        public object Value { get; private set; }
    }

    public partial class GridViewCellCancelEventArgs : CancelEventArgs
    {
        public GridViewCellCancelEventArgs(GridViewRowInfo row, GridViewColumn column)
        {
            this.Row = row;
            this.Column = column;
        }

        public GridViewRowInfo Row { get; private set; }
        public GridViewColumn Column { get; private set; }
    }

    public partial class GridViewRowEventArgs : EventArgs
    {
        public GridViewRowEventArgs(GridViewRowInfo row)
        {
            this.Row = row;
        }

        public GridViewRowInfo Row { get; private set; }
    }

    public partial class CellFormattingEventArgs : EventArgs
    {
        public CellFormattingEventArgs(GridCellElement cellElement)
        {
            this.CellElement = cellElement;
        }

        public GridCellElement CellElement { get; private set; }
        public GridViewRowInfo Row { get { return this.CellElement.RowInfo; } }
        public GridViewColumn Column { get { return this.CellElement.ColumnInfo; } }
        public int ColumnIndex { get { return this.Column.Index; } }
    }

    public partial class RowFormattingEventArgs : EventArgs
    {
        public RowFormattingEventArgs(GridRowElement rowElement)
        {
            this.RowElement = rowElement;
        }

        public GridRowElement RowElement { get; private set; }
    }

    public partial class CurrentRowChangedEventArgs : EventArgs
    {
        public CurrentRowChangedEventArgs(GridViewRowInfo oldRow, GridViewRowInfo currentRow)
        {
            this.OldRow = oldRow;
            this.CurrentRow = currentRow;
        }

        public GridViewRowInfo OldRow { get; private set; }
        public GridViewRowInfo CurrentRow { get; private set; }
    }

    public partial class EditorRequiredEventArgs : EventArgs
    {
        public EditorRequiredEventArgs(Type editorType)
        {
            this.EditorType = editorType;
        }

        public IInputEditor Editor { get; set; }
        public Type EditorType { get; set; }
    }

    public partial class ContextMenuOpeningEventArgs : CancelEventArgs
    {
        public ContextMenuOpeningEventArgs(object provider, RadDropDownMenu contextMenu)
        {
            this.ContextMenuProvider = provider;
            this.ContextMenu = contextMenu;
        }

        public object ContextMenuProvider { get; private set; }
        public RadDropDownMenu ContextMenu { get; set; }
    }

    public partial class RadGridView : RadControl
    {
        private readonly DataGridView view;
        private readonly List<GridViewRowInfo> displayRows = new List<GridViewRowInfo>();
        private readonly List<GridViewColumn> displayColumns = new List<GridViewColumn>();
        private GridViewRowInfo currentRow;
        private bool autoGenerateHierarchy;
        private int deferLevel;

        public RadGridView()
        {
            this.MasterTemplate = new MasterGridViewTemplate();
            this.MasterTemplate.Owner = this;
            this.GridElement = new GridTableElement(this);
            this.GridBehavior = new BaseGridBehavior(this);
            this.GridNavigator = new GridNavigator(this);
            this.Groups = new List<object>();
            this.view = new DataGridView();
            this.view.Dock = DockStyle.Fill;
            this.view.VirtualMode = true;
            this.view.AllowUserToAddRows = false;
            this.view.AllowUserToDeleteRows = false;
            this.view.RowHeadersVisible = false;
            this.view.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.view.BackgroundColor = Color.White;
            this.view.CellValueNeeded += this.OnViewCellValueNeeded;
            this.view.CellValuePushed += this.OnViewCellValuePushed;
            this.view.CellFormatting += this.OnViewCellFormatting;
            this.view.CellClick += (s, e) =>
            {
                this.CommandButtonAt(e.RowIndex, e.ColumnIndex, b => this.RaiseCellEvent(this.CommandCellClick, e.RowIndex, e.ColumnIndex));
                this.RaiseCellEvent(this.CellClick, e.RowIndex, e.ColumnIndex);
            };
            this.view.CellDoubleClick += this.OnViewCellDoubleClick;
            this.view.CellEndEdit += (s, e) => this.RaiseCellEvent(this.CellEndEdit, e.RowIndex, e.ColumnIndex);
            this.view.CellBeginEdit += this.OnViewCellBeginEdit;
            this.view.CurrentCellChanged += this.OnViewCurrentCellChanged;
            this.view.CellToolTipTextNeeded += this.OnViewCellToolTipTextNeeded;
            this.view.CellMouseUp += this.OnViewCellMouseUp;
            this.view.CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (this.view.CurrentCell is DataGridViewCheckBoxCell)
                {
                    this.view.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            };
            this.view.CellMouseEnter += (s, e) =>
            {
                GridViewCellInfo cell = this.GetCell(e.RowIndex, e.ColumnIndex);
                if (cell != null)
                {
                    this.GridElement.GetCellElement(cell.RowInfo, cell.ColumnInfo).CallMouseEnter(e);
                    this.CommandButtonAt(e.RowIndex, e.ColumnIndex, b => b.CallMouseEnter(e));
                    this.view.Invalidate();
                }
            };
            this.view.CellMouseLeave += (s, e) => this.CommandButtonAt(e.RowIndex, e.ColumnIndex, b => b.CallMouseLeave(e));
            this.Controls.Add(this.view);
        }

        public event GridViewCellEventHandler CellClick;
        public event GridViewCellEventHandler CommandCellClick;
        public event GridViewCellEventHandler CellDoubleClick;
        public event GridViewCellEventHandler CellEndEdit;
        public event GridViewCellCancelEventHandler CellBeginEdit;
        public event CellFormattingEventHandler CellFormatting;
        public event CellFormattingEventHandler ViewCellFormatting;
        public event RowFormattingEventHandler RowFormatting;
        public event RowFormattingEventHandler ViewRowFormatting;
        public event CurrentRowChangedEventHandler CurrentRowChanged;
        public event EditorRequiredEventHandler EditorRequired;
        public event ContextMenuOpeningEventHandler ContextMenuOpening;
        public event ToolTipTextNeededEventHandler ToolTipTextNeeded;
        public event EventHandler ValueChanged;
        public event ValueChangingEventHandler ValueChanging;

        public MasterGridViewTemplate MasterTemplate { get; private set; }
        public GridTableElement GridElement { get; private set; }
        public GridTableElement TableElement { get { return this.GridElement; } }
        public GridViewInfo MasterView { get { return this.MasterTemplate.ViewInfo; } }
        public GridViewInfo MasterGridViewInfo { get { return this.MasterTemplate.ViewInfo; } }
        public GridViewColumnCollection Columns { get { return this.MasterTemplate.Columns; } }
        public GridViewRowCollection Rows { get { return this.MasterTemplate.Rows; } }
        public GridViewTemplateCollection Templates { get { return this.MasterTemplate.Templates; } }
        public int RowCount { get { return this.Rows.Count; } }
        public int ColumnCount { get { return this.Columns.Count; } }
        public List<object> Groups { get; private set; }
        public BaseGridBehavior GridBehavior { get; private set; }
        public GridNavigator GridNavigator { get; private set; }
        public BaseGridEditor ActiveEditor { get; private set; }
        public bool ReadOnly { get; set; }
        public bool ShowGroupPanel { get; set; }
        public bool AutoSizeRows { get; set; }
        public bool AllowCellContextMenu { get; set; }
        public bool AllowColumnHeaderContextMenu { get; set; }
        internal List<GridViewRowInfo> DisplayRows { get { return this.displayRows; } }

        public bool AutoGenerateColumns
        {
            get { return this.MasterTemplate.AutoGenerateColumns; }
            set { this.MasterTemplate.AutoGenerateColumns = value; }
        }

        public bool EnableAlternatingRowColor
        {
            get { return this.MasterTemplate.EnableAlternatingRowColor; }
            set { this.MasterTemplate.EnableAlternatingRowColor = value; }
        }

        public object DataSource
        {
            get { return this.MasterTemplate.DataSource; }
            set { this.MasterTemplate.DataSource = value; }
        }

        public string DataMember
        {
            get { return this.MasterTemplate.DataMember; }
            set { this.MasterTemplate.DataMember = value; this.Rebind(); }
        }

        public bool AutoGenerateHierarchy
        {
            get { return this.autoGenerateHierarchy; }
            set { this.autoGenerateHierarchy = value; this.Rebind(); }
        }

        public GridViewRowInfo CurrentRow
        {
            get { return this.currentRow; }
            set
            {
                int index = this.displayRows.IndexOf(value);
                if (index >= 0 && this.view.ColumnCount > 0)
                {
                    this.view.CurrentCell = this.view[Math.Max(0, this.view.CurrentCellAddress.X), index];
                }
                this.SetCurrentRow(value);
            }
        }

        public GridViewColumn CurrentColumn
        {
            get { return this.view.CurrentCell == null ? null : this.displayColumns[this.view.CurrentCell.ColumnIndex]; }
        }

        public IDisposable DeferRefresh()
        {
            this.deferLevel++;
            return new RefreshDeferrer(this);
        }

        public override void EndInit()
        {
            base.EndInit();
            this.RefreshView();
        }

        private void Rebind()
        {
            if (this.MasterTemplate.DataSource != null)
            {
                this.MasterTemplate.Bind();
            }
        }

        internal void RefreshView()
        {
            if (this.deferLevel > 0)
            {
                return;
            }
            this.displayRows.Clear();
            this.displayRows.AddRange(this.MasterView.PinnedRowsTop);
            foreach (GridViewRowInfo row in this.MasterTemplate.DataView)
            {
                if (!row.IsPinned)
                {
                    this.AddDisplayRow(row);
                }
            }
            this.displayRows.AddRange(this.MasterView.PinnedRowsBottom);
            this.GridElement.ClearRows();
            List<GridViewColumn> columns = this.Columns.FindAll(c => c.IsVisible);
            if (!columns.SequenceEqual(this.displayColumns))
            {
                this.view.RowCount = 0;
                this.displayColumns.Clear();
                this.displayColumns.AddRange(columns);
                this.view.Columns.Clear();
                foreach (GridViewColumn column in this.displayColumns)
                {
                    this.view.Columns.Add(column is GridViewCheckBoxColumn ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn());
                }
            }
            for (int i = 0; i < this.displayColumns.Count; i++)
            {
                GridViewColumn column = this.displayColumns[i];
                DataGridViewColumn viewColumn = this.view.Columns[i];
                viewColumn.HeaderText = column.HeaderText;
                viewColumn.AutoSizeMode = this.MasterTemplate.AutoSizeColumnsMode == GridViewAutoSizeColumnsMode.Fill ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.NotSet;
                viewColumn.FillWeight = column.Width;
                viewColumn.Width = column.Width;
                viewColumn.ReadOnly = column.ReadOnly || this.ReadOnly || this.MasterTemplate.ReadOnly;
            }
            this.view.RowCount = this.displayColumns.Count == 0 ? 0 : this.displayRows.Count;
            if (!this.displayRows.Contains(this.currentRow))
            {
                this.SetCurrentRow(this.displayRows.Count > 0 ? this.displayRows[0] : null);
            }
            this.view.Invalidate();
        }

        private void AddDisplayRow(GridViewRowInfo row)
        {
            if (!row.IsVisible)
            {
                return;
            }
            this.displayRows.Add(row);
            if (row.IsExpanded)
            {
                foreach (GridViewRowInfo child in row.ChildRows)
                {
                    this.AddDisplayRow(child);
                }
            }
        }

        internal void InvalidateRow(GridViewRowInfo row)
        {
            int index = this.displayRows.IndexOf(row);
            if (index >= 0 && index < this.view.RowCount)
            {
                this.view.InvalidateRow(index);
            }
        }

        internal void ScrollToRow(GridViewRowInfo row)
        {
            int index = this.displayRows.IndexOf(row);
            if (index >= 0)
            {
                this.view.FirstDisplayedScrollingRowIndex = index;
            }
        }

        private void SetCurrentRow(GridViewRowInfo row)
        {
            if (row == this.currentRow)
            {
                return;
            }
            GridViewRowInfo old = this.currentRow;
            this.currentRow = row;
            if (this.CurrentRowChanged != null)
            {
                this.CurrentRowChanged(this, new CurrentRowChangedEventArgs(old, row));
            }
        }

        private GridViewCellInfo GetCell(int rowIndex, int columnIndex)
        {
            if (rowIndex < 0 || rowIndex >= this.displayRows.Count || columnIndex < 0 || columnIndex >= this.displayColumns.Count)
            {
                return null;
            }
            GridViewRowInfo row = this.displayRows[rowIndex];
            GridViewColumn column = row.ViewTemplate.Columns[this.displayColumns[columnIndex].Name];
            return column == null ? null : row.Cells[column.Name];
        }

        private void CommandButtonAt(int rowIndex, int columnIndex, Action<RadButtonElement> action)
        {
            GridViewCellInfo cell = this.GetCell(rowIndex, columnIndex);
            GridCommandCellElement command = cell == null ? null : this.GridElement.GetCellElement(cell.RowInfo, cell.ColumnInfo) as GridCommandCellElement;
            if (command != null && command.CommandButton.Visibility == ElementVisibility.Visible)
            {
                action(command.CommandButton);
            }
        }

        private void OnViewCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            GridViewCellInfo cell = this.GetCell(e.RowIndex, e.ColumnIndex);
            if (cell == null)
            {
                return;
            }
            object value = cell.Value;
            GridViewComboBoxColumn combo = cell.ColumnInfo as GridViewComboBoxColumn;
            if (combo != null && combo.DisplayMember != null && value != null)
            {
                value = combo.GetLookupValue(value);
            }
            if (e.ColumnIndex == 0 && cell.RowInfo.ViewTemplate != this.MasterTemplate)
            {
                int depth = 0;
                for (GridViewRowInfo parent = cell.RowInfo.Parent; parent != null; parent = parent.Parent)
                {
                    depth++;
                }
                value = new string(' ', depth * 4) + value;
            }
            e.Value = value;
        }

        private void OnViewCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            GridViewCellInfo cell = this.GetCell(e.RowIndex, e.ColumnIndex);
            if (cell == null)
            {
                return;
            }
            cell.Value = e.Value;
            if (this.ActiveEditor != null)
            {
                this.ActiveEditor.Value = e.Value;
            }
            this.RaiseValueChanged((object)this.ActiveEditor ?? this);
        }

        internal void RaiseValueChanged(object sender)
        {
            if (this.ValueChanged != null)
            {
                this.ValueChanged(sender, EventArgs.Empty);
            }
        }

        internal void RaiseValueChanging(object sender, ValueChangingEventArgs e)
        {
            if (this.ValueChanging != null)
            {
                this.ValueChanging(sender, e);
            }
        }

        private void OnViewCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            GridViewCellInfo cell = this.GetCell(e.RowIndex, e.ColumnIndex);
            if (cell == null)
            {
                return;
            }
            GridCellElement element = this.GridElement.GetCellElement(cell.RowInfo, cell.ColumnInfo);
            GridRowElement rowElement = element.RowElement;
            if (e.ColumnIndex == 0)
            {
                RowFormattingEventArgs rowArgs = new RowFormattingEventArgs(rowElement);
                if (this.RowFormatting != null) this.RowFormatting(this, rowArgs);
                if (this.ViewRowFormatting != null) this.ViewRowFormatting(this, rowArgs);
            }
            CellFormattingEventArgs args = new CellFormattingEventArgs(element);
            if (this.CellFormatting != null) this.CellFormatting(this, args);
            if (this.ViewCellFormatting != null) this.ViewCellFormatting(this, args);
            LightVisualElement colors = element.GetValueSource(RadElement.BackColorProperty) == ValueSource.Local ? (LightVisualElement)element : rowElement;
            if (colors.DrawFill && colors.GetValueSource(RadElement.BackColorProperty) == ValueSource.Local)
            {
                e.CellStyle.BackColor = colors.BackColor;
            }
            colors = element.GetValueSource(RadElement.ForeColorProperty) == ValueSource.Local ? (LightVisualElement)element : rowElement;
            if (colors.GetValueSource(RadElement.ForeColorProperty) == ValueSource.Local)
            {
                e.CellStyle.ForeColor = colors.ForeColor;
            }
            if (element.GetValueSource(RadElement.FontProperty) == ValueSource.Local)
            {
                e.CellStyle.Font = element.Font;
            }
            if (element.GetValueSource(RadItem.TextProperty) == ValueSource.Local && !(e.Value is bool))
            {
                e.Value = element.Text;
                e.FormattingApplied = true;
            }
            GridCommandCellElement command = element as GridCommandCellElement;
            if (command != null)
            {
                e.Value = command.CommandButton.Visibility == ElementVisibility.Visible ? command.CommandButton.Text : string.Empty;
                e.FormattingApplied = true;
            }
        }

        private void RaiseCellEvent(GridViewCellEventHandler handler, int rowIndex, int columnIndex)
        {
            GridViewCellInfo cell = this.GetCell(rowIndex, columnIndex);
            if (handler != null && cell != null)
            {
                handler(this, new GridViewCellEventArgs(cell.RowInfo, cell.ColumnInfo, cell.Value));
            }
        }

        private void OnViewCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            GridViewRowInfo row = e.RowIndex >= 0 && e.RowIndex < this.displayRows.Count ? this.displayRows[e.RowIndex] : null;
            if (row != null && row.ChildRows.Count > 0)
            {
                row.IsExpanded = !row.IsExpanded;
            }
            this.RaiseCellEvent(this.CellDoubleClick, e.RowIndex, e.ColumnIndex);
        }

        private void OnViewCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            GridViewCellInfo cell = this.GetCell(e.RowIndex, e.ColumnIndex);
            if (cell == null)
            {
                return;
            }
            EditorRequiredEventArgs required = new EditorRequiredEventArgs(null);
            if (this.EditorRequired != null)
            {
                this.EditorRequired(this, required);
            }
            this.ActiveEditor = required.Editor as BaseGridEditor;
            if (this.ActiveEditor == null && cell.ColumnInfo is GridViewCheckBoxColumn)
            {
                this.ActiveEditor = new RadCheckBoxEditor();
            }
            if (this.ActiveEditor != null)
            {
                this.ActiveEditor.Initialize(this, cell.Value);
            }
            GridViewCellCancelEventArgs args = new GridViewCellCancelEventArgs(cell.RowInfo, cell.ColumnInfo);
            if (this.CellBeginEdit != null)
            {
                this.CellBeginEdit(this, args);
            }
            e.Cancel = args.Cancel;
            if (this.ActiveEditor != null && !e.Cancel)
            {
                this.ActiveEditor.BeginEdit();
                Control host = this.ActiveEditor.CreateHostControl();
                if (host != null)
                {
                    e.Cancel = true;
                    this.ShowHostedEditor(host, cell, e.RowIndex, e.ColumnIndex);
                }
            }
        }

        private void ShowHostedEditor(Control host, GridViewCellInfo cell, int rowIndex, int columnIndex)
        {
            BaseGridEditor editor = this.ActiveEditor;
            bool closed = false;
            Action<bool> close = delegate(bool commit)
            {
                if (closed)
                {
                    return;
                }
                closed = true;
                if (commit)
                {
                    editor.ReadHostControl(host);
                    cell.Value = editor.Value;
                    this.RaiseValueChanged(editor);
                }
                editor.EndEdit();
                this.ActiveEditor = null;
                this.view.Controls.Remove(host);
                if (commit)
                {
                    this.RaiseCellEvent(this.CellEndEdit, rowIndex, columnIndex);
                }
                this.view.Focus();
            };
            host.Leave += (s, a) => close(true);
            host.KeyDown += (s, a) =>
            {
                if (a.KeyCode == Keys.Return || a.KeyCode == Keys.Escape)
                {
                    close(a.KeyCode == Keys.Return);
                }
            };
            host.Bounds = this.view.GetCellDisplayRectangle(columnIndex, rowIndex, false);
            this.view.Controls.Add(host);
            host.Focus();
        }

        private void OnViewCurrentCellChanged(object sender, EventArgs e)
        {
            if (this.ActiveEditor != null)
            {
                this.ActiveEditor.EndEdit();
                this.ActiveEditor = null;
            }
            int index = this.view.CurrentCellAddress.Y;
            if (index >= 0 && index < this.displayRows.Count)
            {
                foreach (GridViewRowInfo row in this.displayRows)
                {
                    row.IsSelected = false;
                }
                this.displayRows[index].IsSelected = true;
                this.SetCurrentRow(this.displayRows[index]);
            }
        }

        private void OnViewCellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            this.CommandButtonAt(e.RowIndex, e.ColumnIndex, b => e.ToolTipText = b.ToolTipText);
            GridViewCellInfo cell = this.GetCell(e.RowIndex, e.ColumnIndex);
            if (cell == null || this.ToolTipTextNeeded == null)
            {
                return;
            }
            ToolTipTextNeededEventArgs args = new ToolTipTextNeededEventArgs(e.ToolTipText);
            this.ToolTipTextNeeded(this.GridElement.GetCellElement(cell.RowInfo, cell.ColumnInfo), args);
            e.ToolTipText = args.ToolTipText;
        }

        private void OnViewCellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            GridViewCellInfo cell = this.GetCell(e.RowIndex, e.ColumnIndex);
            if (e.Button != MouseButtons.Right || cell == null)
            {
                return;
            }
            ContextMenuOpeningEventArgs args = new ContextMenuOpeningEventArgs(this.GridElement.GetCellElement(cell.RowInfo, cell.ColumnInfo), null);
            if (this.ContextMenuOpening != null)
            {
                this.ContextMenuOpening(this, args);
            }
            if (!args.Cancel && args.ContextMenu != null)
            {
                args.ContextMenu.Show(this.view, this.view.PointToClient(Control.MousePosition));
            }
        }

        private sealed class RefreshDeferrer : IDisposable
        {
            private RadGridView grid;

            public RefreshDeferrer(RadGridView grid)
            {
                this.grid = grid;
            }

            public void Dispose()
            {
                if (this.grid != null)
                {
                    this.grid.deferLevel--;
                    this.grid.RefreshView();
                    this.grid = null;
                }
            }
        }
    }

    public partial class BaseGridBehavior
    {
        private readonly RadGridView grid;

        public BaseGridBehavior(RadGridView grid)
        {
            this.grid = grid;
        }

        public bool ProcessKeyDown(KeyEventArgs keys)
        {
            DataGridView view = this.grid.Controls.Count > 0 ? this.grid.Controls[0] as DataGridView : null;
            if (view == null)
            {
                return false;
            }
            switch (keys.KeyCode)
            {
                case Keys.Return: return view.EndEdit();
                case Keys.Escape: return view.CancelEdit();
                case Keys.Up:
                case Keys.Down:
                    int row = view.CurrentCellAddress.Y + (keys.KeyCode == Keys.Up ? -1 : 1);
                    if (row < 0 || row >= view.RowCount || !view.EndEdit())
                    {
                        return false;
                    }
                    view.CurrentCell = view[view.CurrentCellAddress.X, row];
                    return true;
            }
            return false;
        }
    }

    public partial class GridNavigator
    {
        private readonly RadGridView grid;

        public GridNavigator(RadGridView grid)
        {
            this.grid = grid;
        }

        public bool SelectRow(GridViewRowInfo row)
        {
            row.EnsureVisible();
            this.grid.CurrentRow = row;
            return this.grid.CurrentRow == row;
        }
    }
}
