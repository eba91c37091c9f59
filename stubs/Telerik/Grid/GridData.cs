// Stand-in for the Telerik UI for WinForms library (not served by any registry): sort and filter descriptors of the grid.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Telerik.WinControls.Data
{
    public enum FilterOperator
    {
        None,
        IsEqualTo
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
        private FilterOperator filterOperator;
        private object value;

        internal event EventHandler Changed;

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
            return this.Operator != FilterOperator.IsEqualTo || Convert.ToString(value) == Convert.ToString(this.Value);
        }
    }
}
