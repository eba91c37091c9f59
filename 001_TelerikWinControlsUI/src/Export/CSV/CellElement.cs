/*
 * Renders a single CSV field: the value goes between double quotes and each quote inside it is
 * doubled, so the text 5"x is written as "5""x". Anything the base class renders follows the
 * closing quote.
 */
namespace Telerik.WinControls.UI.Export.CSV
{
    using System.Text;
    
	public class CellElement : ElementBase
	{
		// Fields
		private string _value;

		// Properties
        public string Value
        {
            get { return this._value; }
            set { this._value = value; }
        }

        protected override void RenderChildElements(StringBuilder sb)
        {
            sb.Append('"');
            sb.Append(this.EscapeQuotesInValue());
            sb.Append('"');

            base.RenderChildElements(sb);
        }

        private string EscapeQuotesInValue()
        {
            StringBuilder outString = new StringBuilder();
            // A null value becomes an empty string, so the field renders as two quotes.
            string value_ = this._value ?? string.Empty;
            for (int i = 0; i < value_.Length; i++)
            {
                char currentChar = value_[i];
                if (currentChar == '"')
                {
                    outString.Append('"');
                }
                outString.Append(currentChar);
            }
            return outString.ToString();
        }
	}
}
