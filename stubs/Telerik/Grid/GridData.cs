// Stand-in for the Telerik UI for WinForms library (not served by any registry): sort and filter descriptors of the grid.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Telerik.WinControls.Data
{
    public enum FilterOperator
    {
        None,
        IsEqualTo,
        IsNotEqualTo,
        IsLike,
        Contains
    }

    public partial class SortDescriptor
    {
        public SortDescriptor() { }

        public SortDescriptor(string propertyName, ListSortDirection direction)
        {
            this.PropertyName = propertyName;
            this.Direction = direction;
        }

        public string PropertyName { get; set; }
        public ListSortDirection Direction { get; set; }
    }

    public partial class SortDescriptorCollection : List<SortDescriptor>
    {
        public void Add(string propertyName, ListSortDirection direction)
        {
            this.Add(new SortDescriptor(propertyName, direction));
        }
    }

    public partial class FilterDescriptor
    {
        public FilterDescriptor() { }

        public FilterDescriptor(string propertyName, FilterOperator filterOperator, object value)
        {
            this.PropertyName = propertyName;
            this.Operator = filterOperator;
            this.Value = value;
        }

        private FilterOperator filterOperator;
        private object value;

        internal event EventHandler Changed;

        public string PropertyName { get; set; }
        public bool IsFilterEditor { get; set; }

        public FilterOperator Operator
        {
            get { return this.filterOperator; }
            set { this.filterOperator = value; this.OnChanged(); }
        }

        public object Value
        {
            get { return this.value; }
            set { this.value = value; this.OnChanged(); }
        }

        private void OnChanged()
        {
            if (this.Changed != null)
            {
                this.Changed(this, EventArgs.Empty);
            }
        }

        public bool Matches(object value)
        {
            string text = Convert.ToString(value);
            string wanted = Convert.ToString(this.Value);
            switch (this.Operator)
            {
                case FilterOperator.IsEqualTo: return text == wanted;
                case FilterOperator.IsNotEqualTo: return text != wanted;
                case FilterOperator.IsLike:
                case FilterOperator.Contains: return text.IndexOf(wanted, StringComparison.OrdinalIgnoreCase) >= 0;
                default: return true;
            }
        }
    }
}
