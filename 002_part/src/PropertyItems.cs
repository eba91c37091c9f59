using System.Collections.Generic;

namespace InstantXbrl
{
    /// <summary>
    /// One choice of a property list: shown by its text, stored by its value.
    /// </summary>
    public interface IPropertyListItem
    {
        string Text { get; }
        object Value { get; }
    }

    public class PropertyItem : IPropertyListItem
    {
        public PropertyItem(string text, string value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; set; }
        public object Value { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>
    /// The fact of a linked cell as the fact property grid shows it.
    /// </summary>
    public class FieldInfo
    {
        public string ID { get; set; }
        public string ElementName { get; set; }
        public string Location { get; set; }
        public string DisplayName { get; set; }
        public PropertyItem Period { get; set; }
        public PropertyItem Unit { get; set; }
        public PropertyItem Precision { get; set; }
        public List<IPropertyListItem> PeriodList { get; set; }
        public List<IPropertyListItem> UnitList { get; set; }
        public List<IPropertyListItem> PrecisionList { get; set; }
        public List<IPropertyListItem> CurrentList { get; set; }
        public ElementDefinition ElementDetails { get; set; }
    }

    /// <summary>
    /// The taxonomy element of a fact as the element property grid shows it.
    /// </summary>
    public class ElementDefinition
    {
        public string Abstract { get; set; }
        public string Balance { get; set; }
        public string DataType { get; set; }
        public string ElementID { get; set; }
        public string ElementName { get; set; }
        public string ElemType { get; set; }
        public string Nillable { get; set; }
        public string ParentTuple { get; set; }
        public string PeriodType { get; set; }
        public string TupleChild { get; set; }
        public string DisplayName { get; set; }
    }
}
