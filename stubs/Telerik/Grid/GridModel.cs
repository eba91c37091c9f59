// Stand-in for the Telerik UI for WinForms library (not served by any registry): the grid's model of templates, columns, rows and cells.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI.Export.ExcelML;

namespace Telerik.WinControls.UI
{
    public enum GridViewAutoSizeColumnsMode { None, Fill }
    public enum BestFitColumnMode { None, DisplayedCells, DisplayedDataCells, HeaderCells, AllCells }
    public enum PinnedRowPosition { Top, Bottom }

    public partial class GridViewTemplate
    {
        private object dataSource;
        private IList list;
        private PropertyDescriptorCollection properties;
        internal readonly List<DataRelation> relations = new List<DataRelation>();

        public GridViewTemplate()
        {
            this.Columns = new GridViewColumnCollection(this);
            this.Templates = new GridViewTemplateCollection();
            this.Rows = new GridViewRowCollection();
            this.DataView = new GridDataView();
            this.SortDescriptors = new SortDescriptorCollection();
            this.ViewInfo = new GridViewInfo(this);
            this.AutoGenerateColumns = true;
            this.ShowColumnHeaders = true;
            this.AllowAddNewRow = true;
            this.EnableSorting = true;
            this.AllowEditRow = true;
            this.AllowDeleteRow = true;
        }

        public GridViewColumnCollection Columns { get; private set; }
        public GridViewTemplateCollection Templates { get; private set; }
        public GridViewRowCollection Rows { get; private set; }
        public GridDataView DataView { get; private set; }
        public SortDescriptorCollection SortDescriptors { get; private set; }
        public GridViewInfo ViewInfo { get; private set; }
        internal RadGridView Owner { get; set; }
        internal DataRelation Relation { get; set; }
        public string DataMember { get; set; }

        public GridViewAutoSizeColumnsMode AutoSizeColumnsMode { get; set; }
        public bool AutoGenerateColumns { get; set; }
        public bool AllowAddNewRow { get; set; }
        public bool AllowDeleteRow { get; set; }
        public bool AllowEditRow { get; set; }
        public bool AllowColumnReorder { get; set; }
        public bool AllowColumnResize { get; set; }
        public bool AllowColumnChooser { get; set; }
        public bool AllowRowReorder { get; set; }
        public bool AllowRowResize { get; set; }
        public bool AllowDragToGroup { get; set; }
        public bool AllowCellContextMenu { get; set; }
        public bool EnableFiltering { get; set; }
        public bool EnableGrouping { get; set; }
        public bool EnableSorting { get; set; }
        public bool EnableAlternatingRowColor { get; set; }
        public bool ShowFilteringRow { get; set; }
        public bool ShowRowHeaderColumn { get; set; }
        public bool ShowGroupedColumns { get; set; }
        public bool ShowColumnHeaders { get; set; }
        public bool ReadOnly { get; set; }
        public bool GridReadOnly { get { return this.Owner != null && this.Owner.ReadOnly; } }

        public object DataSource
        {
            get { return this.dataSource; }
            set { this.dataSource = value; this.Bind(); }
        }

        internal PropertyDescriptor GetProperty(string name)
        {
            return this.properties == null || string.IsNullOrEmpty(name) ? null : this.properties.Find(name, true);
        }

        internal void Bind()
        {
            this.Rows.Clear();
            this.ViewInfo.PinnedRowsTop.Clear();
            this.ViewInfo.PinnedRowsBottom.Clear();
            this.relations.Clear();
            DataSet dataSet = this.dataSource as DataSet;
            string member = string.IsNullOrEmpty(this.DataMember) && dataSet != null && dataSet.Tables.Count > 0 ? dataSet.Tables[0].TableName : this.DataMember;
            this.list = this.dataSource == null ? null : ListBindingHelper.GetList(this.dataSource, member) as IList;
            this.properties = this.list == null ? null : ListBindingHelper.GetListItemProperties(this.list);
            if (this.list == null)
            {
                this.Refresh();
                return;
            }
            if (this.AutoGenerateColumns)
            {
                foreach (PropertyDescriptor property in this.properties)
                {
                    if (this.Columns[property.Name] == null && !typeof(IList).IsAssignableFrom(property.PropertyType))
                    {
                        GridViewDataColumn column = property.PropertyType == typeof(bool) ? (GridViewDataColumn)new GridViewCheckBoxColumn() : new GridViewTextBoxColumn();
                        column.Name = column.FieldName = property.Name;
                        column.HeaderText = property.DisplayName;
                        this.Columns.Add(column);
                    }
                }
            }
            DataView view = this.list as DataView;
            RadGridView grid = this.Owner;
            if (view != null && grid != null && grid.AutoGenerateHierarchy && view.Table.DataSet != null && this.Relation == null)
            {
                this.Templates.Clear();
                foreach (DataRelation relation in view.Table.ChildRelations)
                {
                    this.relations.Add(relation);
                    this.Templates.Add(this.CreateChildTemplate(relation));
                }
            }
            foreach (object item in this.list)
            {
                this.Rows.Add(this.CreateRow(item, null));
            }
            this.Refresh();
        }

        internal GridViewTemplate CreateChildTemplate(DataRelation relation)
        {
            GridViewTemplate child = new GridViewTemplate();
            child.Owner = this.Owner;
            child.Relation = relation;
            child.properties = ListBindingHelper.GetListItemProperties(relation.ChildTable.DefaultView);
            foreach (PropertyDescriptor property in child.properties)
            {
                if (!typeof(IList).IsAssignableFrom(property.PropertyType))
                {
                    child.Columns.Add(property.Name, property.DisplayName, property.Name);
                }
            }
            foreach (DataRelation nested in relation.ChildTable.ChildRelations)
            {
                child.relations.Add(nested);
            }
            return child;
        }

        internal GridViewRowInfo CreateRow(object item, GridViewRowInfo parent)
        {
            GridViewRowInfo row = this.relations.Count > 0 ? new GridViewHierarchyRowInfo(this) : new GridViewDataRowInfo(this);
            row.DataBoundItem = item;
            row.Parent = parent;
            return row;
        }

        public virtual void Refresh()
        {
            List<GridViewRowInfo> rows = new List<GridViewRowInfo>(this.Rows);
            this.SortRows(rows);
            this.DataView.Clear();
            foreach (GridViewRowInfo row in rows)
            {
                if (this.PassesFilter(row))
                {
                    this.DataView.Add(row);
                }
            }
            for (int i = 0; i < this.Rows.Count; i++)
            {
                this.Rows[i].Index = i;
            }
            if (this.Owner != null && this.Owner.MasterTemplate == this)
            {
                this.Owner.RefreshView();
            }
        }

        internal void SortRows(List<GridViewRowInfo> rows)
        {
            if (this.SortDescriptors.Count == 0)
            {
                return;
            }
            List<GridViewRowInfo> order = new List<GridViewRowInfo>(rows);
            rows.Sort(delegate(GridViewRowInfo a, GridViewRowInfo b)
            {
                foreach (SortDescriptor sort in this.SortDescriptors)
                {
                    int result = Comparer.Default.Compare(Normalize(a.Cells[sort.PropertyName].Value), Normalize(b.Cells[sort.PropertyName].Value));
                    if (result != 0)
                    {
                        return sort.Direction == ListSortDirection.Ascending ? result : -result;
                    }
                }
                return order.IndexOf(a) - order.IndexOf(b);
            });
        }

        private static object Normalize(object value)
        {
            return value == DBNull.Value ? null : value;
        }

        internal bool PassesFilter(GridViewRowInfo row)
        {
            foreach (GridViewColumn column in this.Columns)
            {
                if (column.FilterDescriptor != null && !column.FilterDescriptor.Matches(row.Cells[column.Name].Value))
                {
                    return false;
                }
            }
            return true;
        }

        public void ExpandAll()
        {
            foreach (GridViewRowInfo row in this.Rows)
            {
                row.ExpandAll();
            }
            if (this.Owner != null)
            {
                this.Owner.RefreshView();
            }
        }
    }

    public partial class MasterGridViewTemplate : GridViewTemplate, ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }
    }

    public partial class GridViewTemplateCollection : List<GridViewTemplate> { }

    public partial class GridViewRowCollection : List<GridViewRowInfo> { }

    public partial class GridDataView : List<GridViewRowInfo> { }

    public partial class GridViewChildRowCollection : List<GridViewRowInfo> { }

    public partial class GridViewInfo
    {
        public GridViewInfo(GridViewTemplate template)
        {
            this.ViewTemplate = template;
            this.TableHeaderRow = new GridViewTableHeaderRowInfo(template);
            this.PinnedRowsTop = new List<GridViewRowInfo>();
            this.PinnedRowsBottom = new List<GridViewRowInfo>();
        }

        public GridViewTemplate ViewTemplate { get; private set; }
        public GridViewTableHeaderRowInfo TableHeaderRow { get; private set; }
        public List<GridViewRowInfo> PinnedRowsTop { get; private set; }
        public List<GridViewRowInfo> PinnedRowsBottom { get; private set; }
    }

    public partial class GridViewColumnCollection : List<GridViewColumn>
    {
        private readonly GridViewTemplate owner;

        public GridViewColumnCollection(GridViewTemplate owner)
        {
            this.owner = owner;
        }

        public GridViewColumn this[string name]
        {
            get { return this.Find(c => c.Name == name); }
        }

        public GridViewDataColumn Add(string name, string headerText, string fieldName)
        {
            GridViewTextBoxColumn column = new GridViewTextBoxColumn(name, fieldName);
            column.HeaderText = headerText;
            this.Add(column);
            return column;
        }

        public new void Add(GridViewColumn column)
        {
            column.OwnerTemplate = this.owner;
            base.Add(column);
            this.Changed();
        }

        public new void AddRange(IEnumerable<GridViewColumn> columns)
        {
            foreach (GridViewColumn column in columns)
            {
                this.Add(column);
            }
        }

        public void AddRange(params GridViewDataColumn[] columns)
        {
            this.AddRange((IEnumerable<GridViewColumn>)columns);
        }

        public new void Clear()
        {
            base.Clear();
            this.Changed();
        }

        private void Changed()
        {
            if (this.owner != null && this.owner.Owner != null && this.owner.Owner.MasterTemplate == this.owner)
            {
                this.owner.Owner.RefreshView();
            }
        }
    }

    public partial class GridViewColumn
    {
        private string headerText;
        private FilterDescriptor filterDescriptor;

        public GridViewColumn()
        {
            this.Width = 100;
            this.IsVisible = true;
            this.TextAlignment = ContentAlignment.MiddleLeft;
            this.ConditionalFormattingObjectList = new List<ConditionalFormattingObject>();
            this.ExcelExportType = DisplayFormatType.General;
        }

        public string Name { get; set; }
        public string FieldName { get; set; }
        public string HeaderText { get { return this.headerText ?? this.Name; } set { this.headerText = value; } }
        public int Width { get; set; }
        public int MinWidth { get; set; }
        public int MaxWidth { get; set; }
        public bool IsVisible { get; set; }
        public bool ReadOnly { get; set; }
        public bool AllowFiltering { get; set; }
        public bool AllowSort { get; set; }
        public bool AllowGroup { get; set; }
        public bool AllowHide { get; set; }
        public bool AllowResize { get; set; }
        public bool WrapText { get; set; }
        public string FormatString { get; set; }
        public string Expression { get; set; }
        public bool EnableExpressionEditor { get; set; }
        public BestFitColumnMode AutoSizeMode { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        public FilterDescriptor FilterDescriptor
        {
            get { return this.filterDescriptor; }
            set
            {
                if (this.filterDescriptor != null) this.filterDescriptor.Changed -= this.OnFilterChanged;
                this.filterDescriptor = value;
                if (value != null) value.Changed += this.OnFilterChanged;
                this.OnFilterChanged(this, EventArgs.Empty);
            }
        }

        private void OnFilterChanged(object sender, EventArgs e)
        {
            if (this.OwnerTemplate != null)
            {
                this.OwnerTemplate.Refresh();
            }
        }
        public List<ConditionalFormattingObject> ConditionalFormattingObjectList { get; private set; }
        public DisplayFormatType ExcelExportType { get; set; }
        public string ExcelExportFormatString { get; set; }
        public GridViewTemplate OwnerTemplate { get; internal set; }

        public int Index
        {
            get { return this.OwnerTemplate == null ? -1 : this.OwnerTemplate.Columns.IndexOf(this); }
        }
    }

    public partial class GridViewDataColumn : GridViewColumn
    {
        public GridViewDataColumn() { }

        public GridViewDataColumn(string name, string fieldName)
        {
            this.Name = name;
            this.FieldName = fieldName;
        }
    }

    public partial class GridViewTextBoxColumn : GridViewDataColumn
    {
        public GridViewTextBoxColumn() { }

        public GridViewTextBoxColumn(string name, string fieldName) : base(name, fieldName) { }

        public bool Multiline { get; set; }
        public bool AcceptsReturn { get; set; }
        public bool AcceptsTab { get; set; }
    }

    public partial class GridViewCheckBoxColumn : GridViewDataColumn { }

    public partial class GridViewCommandColumn : GridViewDataColumn
    {
        public GridViewCommandColumn(string name)
        {
            this.Name = name;
            this.ReadOnly = true;
        }

        public string DefaultText { get; set; }
    }

    public partial class GridViewComboBoxColumn : GridViewDataColumn
    {
        public object DataSource { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }

        public object GetLookupValue(object value)
        {
            IList items = this.DataSource == null ? null : ListBindingHelper.GetList(this.DataSource) as IList;
            if (items == null)
            {
                return value;
            }
            foreach (object item in items)
            {
                object key = string.IsNullOrEmpty(this.ValueMember) ? item : ListBindingHelper.GetListItemProperties(items).Find(this.ValueMember, true).GetValue(item);
                if (object.Equals(key, value))
                {
                    return ListBindingHelper.GetListItemProperties(items).Find(this.DisplayMember, true).GetValue(item);
                }
            }
            return value;
        }
    }

    public enum ConditionTypes { Equal, NotEqual, Greater, Less, Contains }

    public partial class ConditionalFormattingObject
    {
        public ConditionalFormattingObject(string name, ConditionTypes type, string value1, bool applyToRow)
        {
            this.Name = name;
            this.ConditionType = type;
            this.Value1 = value1;
            this.ApplyToRow = applyToRow;
            this.TextAlignment = this.RowTextAlignment = ContentAlignment.MiddleLeft;
        }

        public string Name { get; set; }
        public ConditionTypes ConditionType { get; set; }
        public string Value1 { get; set; }
        public bool ApplyToRow { get; set; }
        public Color CellBackColor { get; set; }
        public Color CellForeColor { get; set; }
        public Color RowBackColor { get; set; }
        public Color RowForeColor { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        public ContentAlignment RowTextAlignment { get; set; }

        public bool Evaluate(object value)
        {
            string text = Convert.ToString(value);
            decimal number, wanted;
            bool numeric = decimal.TryParse(text, out number) & decimal.TryParse(this.Value1, out wanted);
            switch (this.ConditionType)
            {
                case ConditionTypes.Equal: return numeric ? number == wanted : text == this.Value1;
                case ConditionTypes.NotEqual: return numeric ? number != wanted : text != this.Value1;
                case ConditionTypes.Greater: return numeric && number > wanted;
                case ConditionTypes.Less: return numeric && number < wanted;
                default: return text.Contains(this.Value1 ?? string.Empty);
            }
        }
    }

    public partial class GridViewRowInfo
    {
        private GridViewCellInfoCollection cells;
        private bool isVisible = true;
        private bool isExpanded;
        private PinnedRowPosition pinPosition = PinnedRowPosition.Top;
        private bool isPinned;

        public GridViewRowInfo(GridViewTemplate template)
        {
            this.ViewTemplate = template;
        }

        public GridViewTemplate ViewTemplate { get; private set; }
        public GridViewInfo ViewInfo { get { return this.ViewTemplate.ViewInfo; } }
        public object DataBoundItem { get; internal set; }
        public GridViewRowInfo Parent { get; internal set; }
        public int Index { get; internal set; }
        public bool IsOdd { get { return this.Index % 2 == 1; } }
        public bool IsSelected { get; set; }
        public bool IsCurrent { get { return this.ViewTemplate.Owner != null && this.ViewTemplate.Owner.CurrentRow == this; } }

        public bool IsVisible
        {
            get { return this.isVisible; }
            set { this.isVisible = value; this.Changed(); }
        }

        public bool IsExpanded
        {
            get { return this.isExpanded; }
            set { this.isExpanded = value; this.Changed(); }
        }

        public GridViewCellInfoCollection Cells
        {
            get
            {
                if (this.cells == null)
                {
                    this.cells = new GridViewCellInfoCollection(this);
                }
                return this.cells;
            }
        }

        public virtual GridViewChildRowCollection ChildRows
        {
            get { return new GridViewChildRowCollection(); }
        }

        public bool IsPinned
        {
            get { return this.isPinned; }
            set { this.Pin(value, this.pinPosition); }
        }

        public PinnedRowPosition PinPosition
        {
            get { return this.pinPosition; }
            set { this.Pin(this.isPinned, value); }
        }

        private void Pin(bool pinned, PinnedRowPosition position)
        {
            this.ViewInfo.PinnedRowsTop.Remove(this);
            this.ViewInfo.PinnedRowsBottom.Remove(this);
            this.isPinned = pinned;
            this.pinPosition = position;
            if (pinned)
            {
                (position == PinnedRowPosition.Top ? this.ViewInfo.PinnedRowsTop : this.ViewInfo.PinnedRowsBottom).Add(this);
            }
            this.Changed();
        }

        internal void ExpandAll()
        {
            if (this.ChildRows.Count > 0)
            {
                this.isExpanded = true;
                foreach (GridViewRowInfo child in this.ChildRows)
                {
                    child.ExpandAll();
                }
            }
        }

        public void EnsureVisible()
        {
            for (GridViewRowInfo parent = this.Parent; parent != null; parent = parent.Parent)
            {
                parent.isExpanded = true;
            }
            this.Changed();
        }

        private void Changed()
        {
            if (this.ViewTemplate.Owner != null)
            {
                this.ViewTemplate.Owner.RefreshView();
            }
        }
    }

    public partial class GridViewDataRowInfo : GridViewRowInfo
    {
        public GridViewDataRowInfo(GridViewTemplate template) : base(template) { }
    }

    public partial class GridViewHierarchyRowInfo : GridViewDataRowInfo
    {
        private GridViewChildRowCollection childRows;

        public GridViewHierarchyRowInfo(GridViewTemplate template) : base(template) { }

        public override GridViewChildRowCollection ChildRows
        {
            get
            {
                if (this.childRows == null)
                {
                    this.childRows = new GridViewChildRowCollection();
                    DataRowView view = this.DataBoundItem as DataRowView;
                    if (view != null)
                    {
                        foreach (DataRelation relation in this.ViewTemplate.relations)
                        {
                            GridViewTemplate child = this.ViewTemplate.Templates.Find(t => t.Relation == relation);
                            if (child == null)
                            {
                                child = this.ViewTemplate.CreateChildTemplate(relation);
                                this.ViewTemplate.Templates.Add(child);
                            }
                            List<GridViewRowInfo> rows = new List<GridViewRowInfo>();
                            foreach (DataRowView item in view.CreateChildView(relation))
                            {
                                GridViewRowInfo row = child.CreateRow(item, this);
                                row.Index = rows.Count;
                                rows.Add(row);
                            }
                            child.SortRows(rows);
                            this.childRows.AddRange(rows.FindAll(child.PassesFilter));
                        }
                    }
                }
                return this.childRows;
            }
        }
    }

    public partial class GridViewTableHeaderRowInfo : GridViewRowInfo
    {
        public GridViewTableHeaderRowInfo(GridViewTemplate template) : base(template) { }
    }

    public partial class GridViewNewRowInfo : GridViewRowInfo
    {
        public GridViewNewRowInfo(GridViewTemplate template) : base(template) { }
    }

    public partial class GridViewFilteringRowInfo : GridViewRowInfo
    {
        public GridViewFilteringRowInfo(GridViewTemplate template) : base(template) { }
    }

    public partial class GridViewDetailsRowInfo : GridViewRowInfo
    {
        public GridViewDetailsRowInfo(GridViewHierarchyRowInfo owner) : base(owner.ViewTemplate)
        {
            this.Owner = owner;
        }

        public GridViewRowInfo Owner { get; private set; }
    }

    public partial class GridViewSummaryRowInfo : GridViewRowInfo
    {
        public GridViewSummaryRowInfo(GridViewTemplate template) : base(template)
        {
            this.Summaries = new Dictionary<string, Func<IEnumerable<object>, object>>();
        }

        public Dictionary<string, Func<IEnumerable<object>, object>> Summaries { get; private set; }

        public object GetSummary(GridViewDataColumn column)
        {
            Func<IEnumerable<object>, object> summary;
            if (column == null || !this.Summaries.TryGetValue(column.Name, out summary))
            {
                return null;
            }
            List<object> values = new List<object>();
            foreach (GridViewRowInfo row in this.ViewTemplate.DataView)
            {
                values.Add(row.Cells[column.Name].Value);
            }
            return summary(values);
        }
    }

    public partial class GridViewCellInfoCollection : IEnumerable<GridViewCellInfo>
    {
        private readonly GridViewRowInfo row;
        private readonly Dictionary<GridViewColumn, GridViewCellInfo> cells = new Dictionary<GridViewColumn, GridViewCellInfo>();

        public GridViewCellInfoCollection(GridViewRowInfo row)
        {
            this.row = row;
        }

        public int Count { get { return this.row.ViewTemplate.Columns.Count; } }

        public GridViewCellInfo this[int index]
        {
            get { return this.Get(this.row.ViewTemplate.Columns[index]); }
        }

        public GridViewCellInfo this[string name]
        {
            get
            {
                GridViewColumn column = this.row.ViewTemplate.Columns[name];
                if (column == null)
                {
                    throw new ArgumentException("No column named " + name);
                }
                return this.Get(column);
            }
        }

        private GridViewCellInfo Get(GridViewColumn column)
        {
            GridViewCellInfo cell;
            if (!this.cells.TryGetValue(column, out cell))
            {
                cell = new GridViewCellInfo(this.row, column);
                this.cells.Add(column, cell);
            }
            return cell;
        }

        public IEnumerator<GridViewCellInfo> GetEnumerator()
        {
            for (int i = 0; i < this.Count; i++)
            {
                yield return this[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    public partial class GridViewCellInfo
    {
        private object value;

        public GridViewCellInfo(GridViewRowInfo row, GridViewColumn column)
        {
            this.RowInfo = row;
            this.ColumnInfo = column;
        }

        public GridViewRowInfo RowInfo { get; private set; }
        public GridViewColumn ColumnInfo { get; private set; }

        public object Value
        {
            get
            {
                if (this.RowInfo is GridViewTableHeaderRowInfo)
                {
                    return this.ColumnInfo.HeaderText;
                }
                PropertyDescriptor property = this.Property;
                return property != null ? property.GetValue(this.RowInfo.DataBoundItem) : this.value;
            }
            set
            {
                PropertyDescriptor property = this.Property;
                if (property != null)
                {
                    property.SetValue(this.RowInfo.DataBoundItem, value ?? DBNull.Value);
                }
                else
                {
                    this.value = value;
                }
                RadGridView grid = this.RowInfo.ViewTemplate.Owner;
                if (grid != null)
                {
                    grid.InvalidateRow(this.RowInfo);
                }
            }
        }

        private PropertyDescriptor Property
        {
            get { return this.RowInfo.DataBoundItem == null ? null : this.RowInfo.ViewTemplate.GetProperty(this.ColumnInfo.FieldName); }
        }
    }

    public partial class ItemsTraverser<T> : IEnumerable<T>
    {
        private readonly IList<T> collection;

        public ItemsTraverser(IList<T> collection)
        {
            this.collection = collection;
        }

        protected virtual bool OnItemsNavigating(T current)
        {
            return false;
        }

        public IEnumerator<T> GetEnumerator()
        {
            foreach (T item in this.collection)
            {
                if (!this.OnItemsNavigating(item))
                {
                    yield return item;
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    public partial class GridTraverser : IEnumerable<GridViewRowInfo>
    {
        private readonly GridViewInfo viewInfo;

        public GridTraverser(GridViewInfo viewInfo)
        {
            this.viewInfo = viewInfo;
        }

        public IEnumerator<GridViewRowInfo> GetEnumerator()
        {
            List<GridViewRowInfo> rows = new List<GridViewRowInfo>();
            rows.AddRange(this.viewInfo.ViewTemplate.SummaryRowsTop);
            rows.AddRange(this.viewInfo.ViewTemplate.DataView);
            rows.AddRange(this.viewInfo.ViewTemplate.SummaryRowsBottom);
            return rows.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    public partial class GridViewTemplate
    {
        private readonly List<GridViewSummaryRowInfo> summaryRowsTop = new List<GridViewSummaryRowInfo>();
        private readonly List<GridViewSummaryRowInfo> summaryRowsBottom = new List<GridViewSummaryRowInfo>();

        public List<GridViewSummaryRowInfo> SummaryRowsTop { get { return this.summaryRowsTop; } }
        public List<GridViewSummaryRowInfo> SummaryRowsBottom { get { return this.summaryRowsBottom; } }
    }
}

namespace Telerik.WinControls.UI
{
    public partial class GridViewHierarchyDataProvider
    {
        public GridViewHierarchyDataProvider(GridViewTemplate template)
        {
            this.Template = template;
        }

        public GridViewTemplate Template { get; private set; }

        public virtual IList<GridViewRowInfo> GetChildRows(GridViewRowInfo parentRow)
        {
            return parentRow.ChildRows;
        }

        public virtual void Refresh()
        {
            this.Template.Refresh();
        }
    }
}
