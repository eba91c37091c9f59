/*
 * Pairs a page size rectangle with a name; both fields stay publicly writable.
 */
using iTextSharp.text;

public sealed class PageDescriptor
{
    public Rectangle PageSize;
    public string Name;
    public PageDescriptor(Rectangle pageSize, string name)
    {
        PageSize = pageSize; Name = name;
    }

}
