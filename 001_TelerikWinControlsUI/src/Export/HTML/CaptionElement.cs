/*
 * Renders an HTML caption whose content is the text, appended as is without encoding and followed
 * by the base class's child rendering. A null or empty text adds no content but still emits the
 * caption tags.
 */
using System;
using System.Text;

namespace Telerik.WinControls.UI.Export.HTML
{
    public class CaptionElement : ElementBase
    {
        private string _text;

        #region Public Properties
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
            }
        }
        #endregion

        #region Constructors
        public CaptionElement()
        {

        }

        public CaptionElement(string text)
        {
            _text = text;
        }
        #endregion

        protected override void RenderChildElements(StringBuilder sb)
        {
            if (!String.IsNullOrEmpty(_text))
            {
                sb.Append(_text);
            }
            base.RenderChildElements(sb);
        }

        protected override string StartTag
        {
            get { return "<caption{0}>"; }
        }

        protected override string EndTag
        {
            get { return "</caption>"; }
        }

    }
}
