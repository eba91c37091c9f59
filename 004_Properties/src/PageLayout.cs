/*
 * Holds a page rectangle and a text label, both set by the constructor into public fields.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.factories;

public sealed class PageLayout
{
    public PageLayout(iTextSharp.text.Rectangle size, string label)
    {
        Size = size;
        Label = label;
    }

    public iTextSharp.text.Rectangle Size;
    public string Label;
}
