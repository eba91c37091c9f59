// Stand-in for the Telerik UI for WinForms library (not served by any registry): the HTML export elements that render the document, table, rows and columns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace Telerik.WinControls.UI.Export.HTML
{
    public delegate void HTMLCellFormattingEventHandler(object sender, HTMLCellFormattingEventArgs e);
    public delegate void HTMLTableCaptionFormattingEventHandler(object sender, HTMLTableCaptionFormattingEventArgs e);

    public class HTMLCellFormattingEventArgs : EventArgs
    {
        public HTMLCellFormattingEventArgs(int gridRowIndex, int gridColumnIndex, Type gridRowInfoType, CellElement htmlCellElement, object innerCellValue)
        {
            this.GridRowIndex = gridRowIndex;
            this.GridColumnIndex = gridColumnIndex;
            this.GridRowInfoType = gridRowInfoType;
            this.HTMLCellElement = htmlCellElement;
            this.InnerCellValue = innerCellValue;
        }

        public int GridRowIndex { get; private set; }
        public int GridColumnIndex { get; private set; }
        public Type GridRowInfoType { get; private set; }
        public CellElement HTMLCellElement { get; private set; }
        public object InnerCellValue { get; private set; }
    }

    public class HTMLTableCaptionFormattingEventArgs : EventArgs
    {
        public HTMLTableCaptionFormattingEventArgs(CaptionElement captionElement)
        {
            this.TableCaptionElement = captionElement;
        }

        public CaptionElement TableCaptionElement { get; private set; }
    }

    public interface IAttributesCollection : IDictionary
    {
        void Add(string key, string value);
        void Remove(string key);
    }

    public interface IElement
    {
        void Render(StringBuilder sb);
        void SetStyles(StyleValuesCollection styles);
    }

    public class StyleValuesCollection : IEnumerable
    {
        private readonly List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();

        public int Count { get { return this.values.Count; } }

        public void Add(string key, string value)
        {
            this.values.RemoveAll(v => v.Key == key);
            this.values.Add(new KeyValuePair<string, string>(key, value));
        }

        public IEnumerator GetEnumerator()
        {
            return this.values.GetEnumerator();
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> value in this.values)
            {
                sb.Append(value.Key).Append(':').Append(value.Value).Append(';');
            }
            return sb.ToString();
        }
    }

    public abstract class ElementBase : IElement
    {
        private readonly AttributesCollection attributes = new AttributesCollection();
        private StyleValuesCollection styles = new StyleValuesCollection();

        public AttributesCollection Attributes { get { return this.attributes; } }
        public StyleValuesCollection Styles { get { return this.styles; } }

        protected abstract string StartTag { get; }
        protected abstract string EndTag { get; }

        public void SetStyles(StyleValuesCollection styles)
        {
            this.styles = styles;
        }

        public virtual void Render(StringBuilder sb)
        {
            StringBuilder attributeText = new StringBuilder();
            this.AppendAttributes(attributeText);
            sb.Append(string.Format(this.StartTag, attributeText));
            this.RenderChildElements(sb);
            sb.Append(this.EndTag);
        }

        protected virtual void AppendAttributes(StringBuilder sb)
        {
            List<string> keys = new List<string>();
            foreach (string key in this.attributes.Keys)
            {
                keys.Add(key);
            }
            keys.Sort(StringComparer.Ordinal);
            foreach (string key in keys)
            {
                sb.Append(' ').Append(key).Append("=\"").Append(this.attributes[key]).Append('"');
            }
            if (this.styles.Count > 0)
            {
                sb.Append(" style=\"").Append(this.styles).Append('"');
            }
        }

        protected virtual void RenderChildElements(StringBuilder sb)
        {
        }
    }

    public class ColumnElement : ElementBase
    {
        public ColumnElement(int width)
        {
            this.Attributes.Add("width", width.ToString());
        }

        protected override string StartTag { get { return "<col{0}>"; } }
        protected override string EndTag { get { return "</col>"; } }
    }

    public class RowElement : ElementBase
    {
        private readonly List<CellElement> cells = new List<CellElement>();
        private ContentAlignment align = ContentAlignment.MiddleLeft;

        public List<CellElement> Cells { get { return this.cells; } }
        public bool AlwaysApplyAlign { get; set; }

        public ContentAlignment Alignment
        {
            get { return this.align; }
            set { this.align = value; }
        }

        protected override string StartTag { get { return "<tr{0}>"; } }
        protected override string EndTag { get { return "</tr>"; } }

        protected override void AppendAttributes(StringBuilder sb)
        {
            if (this.AlwaysApplyAlign || this.align != ContentAlignment.MiddleLeft)
            {
                this.Attributes.Add("align", Utils.GetHorizontalAligment(this.align));
                this.Attributes.Add("valign", Utils.GetVerticalAlignment(this.align));
            }
            base.AppendAttributes(sb);
        }

        protected override void RenderChildElements(StringBuilder sb)
        {
            foreach (CellElement cell in this.cells)
            {
                cell.Render(sb);
            }
        }
    }

    public class TableElement : ElementBase
    {
        private readonly List<ColumnElement> columns = new List<ColumnElement>();
        private readonly List<RowElement> rows = new List<RowElement>();

        public TableElement(string caption)
        {
            this.Caption = new CaptionElement(caption);
        }

        public CaptionElement Caption { get; private set; }
        public List<ColumnElement> Columns { get { return this.columns; } }
        public List<RowElement> Rows { get { return this.rows; } }
        public int BorderThickness { get; set; }

        protected override string StartTag { get { return "<table{0}>"; } }
        protected override string EndTag { get { return "</table>"; } }

        protected override void AppendAttributes(StringBuilder sb)
        {
            this.Attributes.Add("border", this.BorderThickness.ToString());
            base.AppendAttributes(sb);
        }

        protected override void RenderChildElements(StringBuilder sb)
        {
            if (!string.IsNullOrEmpty(this.Caption.Text))
            {
                this.Caption.Render(sb);
            }
            foreach (ColumnElement column in this.columns)
            {
                column.Render(sb);
            }
            foreach (RowElement row in this.rows)
            {
                row.Render(sb);
            }
        }
    }

    public class BaseStylesElement
    {
        private readonly List<KeyValuePair<string, StyleValuesCollection>> styleValues = new List<KeyValuePair<string, StyleValuesCollection>>();

        public BaseStylesCollection StyleValues { get { return new BaseStylesCollection(this.styleValues); } }

        public void Render(StringBuilder sb)
        {
            sb.Append("<style type=\"text/css\">");
            foreach (KeyValuePair<string, StyleValuesCollection> style in this.styleValues)
            {
                sb.Append(style.Key).Append('{').Append(style.Value).Append('}');
            }
            sb.Append("</style>");
        }
    }

    public class BaseStylesCollection
    {
        private readonly List<KeyValuePair<string, StyleValuesCollection>> list;

        internal BaseStylesCollection(List<KeyValuePair<string, StyleValuesCollection>> list)
        {
            this.list = list;
        }

        public void Add(string selector, StyleValuesCollection styles)
        {
            this.list.Add(new KeyValuePair<string, StyleValuesCollection>(selector, styles));
        }
    }

    public class HtmlExportElement : ElementBase
    {
        public HtmlExportElement(string caption)
        {
            this.Table = new TableElement(caption);
            this.BaseStyles = new BaseStylesElement();
        }

        public TableElement Table { get; private set; }
        public BaseStylesElement BaseStyles { get; private set; }

        protected override string StartTag { get { return "<html{0}>"; } }
        protected override string EndTag { get { return "\r\n</html>"; } }

        protected override void RenderChildElements(StringBuilder sb)
        {
            sb.Append("<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />");
            this.BaseStyles.Render(sb);
            sb.Append("</head><body>");
            this.Table.Render(sb);
            sb.Append("\r\n</body>");
        }
    }
}
