/*
 * Renders one table cell as td, or as th with scope="col" when built as a header cell, with Value
 * appended without encoding. Colspan and rowspan attributes appear only when above zero. The align
 * and valign attributes appear only when AlwaysApplyAlign was set or the alignment differs from
 * the MiddleLeft default.
 */
using System.Drawing;
using System.Text;

namespace Telerik.WinControls.UI.Export.HTML
{
    public class CellElement : ElementBase
    {
        private bool _isHeaderCellElement;
        private string _value;
        private int _colspan;
        private int _rowspan;
        private bool _alwaysApplyAlign;
        /// <summary>
        /// MiddleLeft is the default, and it alone produces no alignment attributes unless
        /// AlwaysApplyAlign is set.
        /// </summary>
        private ContentAlignment _align = ContentAlignment.MiddleLeft;

        #region Public Properties
        public string Value
        {
            get
            {
                return _value;

            }
            set
            {
                _value = value;
            }
        }

        public int Colspan
        {
            get
            {
                return _colspan;
            }
            set
            {
                _colspan = value;
            }
        }

        public int Rowspan
        {
            get
            {
                return _rowspan;
            }
            set
            {
                _rowspan = value;
            }
        }

        public bool AlwaysApplyAlign
        {
            set
            {
                _alwaysApplyAlign = value;
            }
        }

        public ContentAlignment Alignment
        {
            get { return _align; }
            set { _align = value; }
        }
        #endregion

        #region Constructors
        public CellElement(bool isHeaderCell)
        {
            _isHeaderCellElement = isHeaderCell;
        }

        public CellElement() : this(false)
        {
        }
        #endregion

        /// <summary>
        /// Attributes are added to the shared collection before the base call. Because adding a key
        /// replaces it, rendering the same cell twice gives one entry per key.
        /// </summary>
        protected override void AppendAttributes(StringBuilder sb)
        {
            if (_isHeaderCellElement)
            {
                Attributes.Add("scope", "col");
            }
            if (_colspan > 0)
            {
                Attributes.Add("colspan", _colspan.ToString());
            }
            if (_rowspan > 0)
            {
                Attributes.Add("rowspan", _rowspan.ToString());
            }
            // Both attribute values are derived from the same ContentAlignment, so any non-default
            // alignment sets them together.
            if (_alwaysApplyAlign || _align != ContentAlignment.MiddleLeft)
            {
                Attributes.Add("align", Utils.GetHorizontalAligment(_align));
                Attributes.Add("valign", Utils.GetVerticalAlignment(_align));
            }
            base.AppendAttributes(sb);
        }

        protected override void RenderChildElements(StringBuilder sb)
        {
            // Value is written raw, so callers encode it first, as ExportToHTML does with
            // HtmlEncode.
            sb.Append(_value);
            base.RenderChildElements(sb);
        }

        protected override string StartTag
        {
            get
            {
                return _isHeaderCellElement ? "<th{0}>" : "<td{0}>";
            }
        }

        protected override string EndTag
        {
            get
            {
                return _isHeaderCellElement ? "</th>" : "</td>";
            }
        }
    }
}
