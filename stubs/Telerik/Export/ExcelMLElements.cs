// Stand-in for the Telerik UI for WinForms library (not served by any registry): the ExcelML (SpreadsheetML 2003 XML) elements that render workbook, sheets, rows, cells and styles.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Security;
using System.Text;

namespace Telerik.WinControls.UI.Export.ExcelML
{
    public delegate void ExcelCellFormattingEventHandler(object sender, ExcelCellFormattingEventArgs e);
    public delegate void ExcelTableCreatedEventHandler(object sender, ExcelTableCreatedEventArgs e);

    public enum DataType { String, Number, DateTime, Boolean, Null }
    public enum DisplayFormatType { None, General, Text, Fixed, Standard, Percent, Scientific, Currency, GeneralDate, ShortDate, MediumDate, LongDate, LongTime, MediumTime, ShortTime }
    public enum HorizontalAlignmentType { Automatic, Left, Center, Right }
    public enum VerticalAlignmentType { Automatic, Top, Center, Bottom }
    public enum InteriorPatternType { None, Solid }

    public abstract class ElementBase
    {
        private readonly Dictionary<string, string> attributes = new Dictionary<string, string>();

        public Dictionary<string, string> Attributes { get { return this.attributes; } }

        protected abstract string TagName { get; }

        public virtual void Render(StringBuilder sb)
        {
            sb.Append('<').Append(this.TagName);
            foreach (KeyValuePair<string, string> attribute in this.attributes)
            {
                sb.Append(' ').Append(attribute.Key).Append("=\"").Append(SecurityElement.Escape(attribute.Value)).Append('"');
            }
            sb.Append('>');
            this.RenderChildElements(sb);
            sb.Append("</").Append(this.TagName).Append('>');
        }

        protected virtual void RenderChildElements(StringBuilder sb)
        {
        }
    }

    public class WorkBookElement : ElementBase
    {
        private readonly List<SingleStyleElement> styles = new List<SingleStyleElement>();
        private readonly List<WorksheetElement> worksheets = new List<WorksheetElement>();

        public List<SingleStyleElement> Styles { get { return this.styles; } }
        public List<WorksheetElement> Worksheets { get { return this.worksheets; } }

        protected override string TagName { get { return "Workbook"; } }

        public override void Render(StringBuilder sb)
        {
            sb.AppendLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            sb.AppendLine("<?mso-application progid=\"Excel.Sheet\"?>");
            this.Attributes["xmlns"] = "urn:schemas-microsoft-com:office:spreadsheet";
            this.Attributes["xmlns:ss"] = "urn:schemas-microsoft-com:office:spreadsheet";
            base.Render(sb);
        }

        protected override void RenderChildElements(StringBuilder sb)
        {
            sb.Append("<Styles>");
            foreach (SingleStyleElement style in this.styles)
            {
                style.Render(sb);
            }
            sb.Append("</Styles>");
            foreach (WorksheetElement worksheet in this.worksheets)
            {
                worksheet.Render(sb);
            }
        }
    }

    public class WorksheetElement : ElementBase
    {
        public WorksheetElement(string name)
        {
            this.Name = name;
        }

        public string Name { get; set; }
        public TableElement Table { get; set; }

        protected override string TagName { get { return "Worksheet"; } }

        public override void Render(StringBuilder sb)
        {
            this.Attributes["ss:Name"] = this.Name;
            base.Render(sb);
        }

        protected override void RenderChildElements(StringBuilder sb)
        {
            this.Table.Render(sb);
        }
    }

    public class TableElement : ElementBase
    {
        private readonly List<ColumnElement> columns = new List<ColumnElement>();
        private readonly List<RowElement> rows = new List<RowElement>();

        public TableElement(WorkBookElement workbook)
        {
            this.Workbook = workbook;
        }

        public WorkBookElement Workbook { get; private set; }
        public List<ColumnElement> Columns { get { return this.columns; } }
        public List<RowElement> Rows { get { return this.rows; } }

        protected override string TagName { get { return "Table"; } }

        protected override void RenderChildElements(StringBuilder sb)
        {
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

    public class ColumnElement : ElementBase
    {
        protected override string TagName { get { return "Column"; } }
    }

    public class RowElement : ElementBase
    {
        private readonly List<CellElement> cells = new List<CellElement>();

        public List<CellElement> Cells { get { return this.cells; } }

        protected override string TagName { get { return "Row"; } }

        protected override void RenderChildElements(StringBuilder sb)
        {
            foreach (CellElement cell in this.cells)
            {
                cell.Render(sb);
            }
        }
    }

    public class DataElement
    {
        public object DataItem { get; set; }
        public DataType DataType { get; set; }
    }

    public class CellElement : ElementBase
    {
        public CellElement()
        {
            this.Data = new DataElement();
        }

        public DataElement Data { get; private set; }
        public string StyleValue { get; set; }
        public int MergeAcross { get; set; }

        protected override string TagName { get { return "Cell"; } }

        public override void Render(StringBuilder sb)
        {
            if (!this.Attributes.ContainsKey("ss:StyleID") && !string.IsNullOrEmpty(this.StyleValue))
            {
                this.Attributes["ss:StyleID"] = this.StyleValue;
            }
            if (this.MergeAcross > 0)
            {
                this.Attributes["ss:MergeAcross"] = this.MergeAcross.ToString(CultureInfo.InvariantCulture);
            }
            base.Render(sb);
        }

        protected override void RenderChildElements(StringBuilder sb)
        {
            object item = this.Data.DataItem;
            if (item == null || this.Data.DataType == DataType.Null)
            {
                return;
            }
            string text;
            switch (this.Data.DataType)
            {
                case DataType.Number:
                    text = Convert.ToDecimal(item, CultureInfo.CurrentCulture).ToString(CultureInfo.InvariantCulture);
                    break;
                case DataType.DateTime:
                    text = Convert.ToDateTime(item, CultureInfo.CurrentCulture).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
                    break;
                case DataType.Boolean:
                    text = Convert.ToBoolean(item, CultureInfo.CurrentCulture) ? "1" : "0";
                    break;
                default:
                    text = Convert.ToString(item, CultureInfo.CurrentCulture);
                    break;
            }
            sb.Append("<Data ss:Type=\"").Append(this.Data.DataType).Append("\">").Append(SecurityElement.Escape(text)).Append("</Data>");
        }
    }

    public class AlignmentStyleElement
    {
        public HorizontalAlignmentType HorizontalAlignment { get; set; }
        public VerticalAlignmentType VerticalAlignment { get; set; }
        public bool WrapText { get; set; }
    }

    public class FontStyleElement
    {
        public Color Color { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Underline { get; set; }
        public string FontName { get; set; }
    }

    public class InteriorStyleElement
    {
        public Color Color { get; set; }
        public InteriorPatternType Pattern { get; set; }
    }

    public class NumberFormatElement
    {
        public DisplayFormatType FormatType { get; set; }
        public string FormatString { get; set; }

        internal string Format
        {
            get
            {
                if (!string.IsNullOrEmpty(this.FormatString))
                {
                    return this.FormatString;
                }
                switch (this.FormatType)
                {
                    case DisplayFormatType.None:
                    case DisplayFormatType.General: return null;
                    case DisplayFormatType.Text: return "@";
                    case DisplayFormatType.GeneralDate: return "General Date";
                    case DisplayFormatType.ShortDate: return "Short Date";
                    case DisplayFormatType.MediumDate: return "Medium Date";
                    case DisplayFormatType.LongDate: return "Long Date";
                    case DisplayFormatType.LongTime: return "Long Time";
                    case DisplayFormatType.MediumTime: return "Medium Time";
                    case DisplayFormatType.ShortTime: return "Short Time";
                    default: return this.FormatType.ToString();
                }
            }
        }
    }

    public class SingleStyleElement : ElementBase
    {
        public SingleStyleElement(string id)
        {
            this.Id = id;
            this.FontStyle = new FontStyleElement();
            this.InteriorStyle = new InteriorStyleElement();
            this.AlignmentElement = new AlignmentStyleElement();
            this.NumberFormat = new NumberFormatElement();
        }

        public string Id { get; set; }
        public FontStyleElement FontStyle { get; private set; }
        public InteriorStyleElement InteriorStyle { get; private set; }
        public AlignmentStyleElement AlignmentElement { get; private set; }
        public NumberFormatElement NumberFormat { get; private set; }

        protected override string TagName { get { return "Style"; } }

        public SingleStyleElement DeepCopy()
        {
            SingleStyleElement copy = new SingleStyleElement(this.Id);
            copy.FontStyle = new FontStyleElement { Color = this.FontStyle.Color, Bold = this.FontStyle.Bold, Italic = this.FontStyle.Italic, Underline = this.FontStyle.Underline, FontName = this.FontStyle.FontName };
            copy.InteriorStyle = new InteriorStyleElement { Color = this.InteriorStyle.Color, Pattern = this.InteriorStyle.Pattern };
            copy.AlignmentElement = new AlignmentStyleElement { HorizontalAlignment = this.AlignmentElement.HorizontalAlignment, VerticalAlignment = this.AlignmentElement.VerticalAlignment, WrapText = this.AlignmentElement.WrapText };
            copy.NumberFormat = new NumberFormatElement { FormatType = this.NumberFormat.FormatType, FormatString = this.NumberFormat.FormatString };
            return copy;
        }

        private string Body
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("<Alignment ss:Horizontal=\"").Append(this.AlignmentElement.HorizontalAlignment)
                  .Append("\" ss:Vertical=\"").Append(this.AlignmentElement.VerticalAlignment)
                  .Append("\" ss:WrapText=\"").Append(this.AlignmentElement.WrapText ? 1 : 0).Append("\"/>");
                sb.Append("<Font");
                if (!string.IsNullOrEmpty(this.FontStyle.FontName)) sb.Append(" ss:FontName=\"").Append(SecurityElement.Escape(this.FontStyle.FontName)).Append('"');
                if (!this.FontStyle.Color.IsEmpty) sb.Append(" ss:Color=\"").Append(Utils.ColorToHex(this.FontStyle.Color)).Append('"');
                if (this.FontStyle.Bold) sb.Append(" ss:Bold=\"1\"");
                if (this.FontStyle.Italic) sb.Append(" ss:Italic=\"1\"");
                if (this.FontStyle.Underline) sb.Append(" ss:Underline=\"Single\"");
                sb.Append("/>");
                if (!this.InteriorStyle.Color.IsEmpty && this.InteriorStyle.Pattern == InteriorPatternType.Solid)
                {
                    sb.Append("<Interior ss:Color=\"").Append(Utils.ColorToHex(this.InteriorStyle.Color)).Append("\" ss:Pattern=\"Solid\"/>");
                }
                if (this.NumberFormat.Format != null)
                {
                    sb.Append("<NumberFormat ss:Format=\"").Append(SecurityElement.Escape(this.NumberFormat.Format)).Append("\"/>");
                }
                return sb.ToString();
            }
        }

        public override void Render(StringBuilder sb)
        {
            this.Attributes["ss:ID"] = this.Id;
            base.Render(sb);
        }

        protected override void RenderChildElements(StringBuilder sb)
        {
            sb.Append(this.Body);
        }

        public override bool Equals(object obj)
        {
            SingleStyleElement other = obj as SingleStyleElement;
            return other != null && other.Body == this.Body;
        }

        public override int GetHashCode()
        {
            return this.Body.GetHashCode();
        }
    }
}
