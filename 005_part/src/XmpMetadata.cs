/*
 * Collects named string entries in one dictionary and serializes them as an XMP packet through
 * iTextSharp's XmpWriter.
 */
using System.IO;
using System.Collections.Generic;
using iTextSharp.text.xml.xmp;

internal sealed class XmpMetadata
{
    private Dictionary<string, string> entries = new Dictionary<string, string>();
    public XmpMetadata()
    { }
    public Dictionary<string, string> Entries()
    {
        return entries;
    }
    public void Entries(Dictionary<string, string> value)
    {
        // Replaces the map by reference, so the caller's dictionary is what later getters, setters
        // and ToXmpBytes use.
        entries = value;
    }
    public string FirstEntry()
    {
        // Each getter indexes the dictionary directly, so reading a key that was never set throws
        // KeyNotFoundException.
        return entries["Template"];
    }
    public void FirstEntry(string value)
    {
        // Each setter uses Add, so setting the same key twice on one dictionary throws
        // ArgumentException instead of overwriting.
        entries.Add("Template", value);
    }
    public string SecondEntry()
    {
        return entries["Industry"];
    }
    public void SecondEntry(string value)
    {
        entries.Add("Industry", value);
    }
    public string ThirdEntry()
    {
        return entries["Application"];
    }
    public void ThirdEntry(string value)
    {
        entries.Add("Application", value);
    }
    public string FourthEntry()
    {
        return entries["ApplicationVersion"];
    }
    public void FourthEntry(string value)
    {
        entries.Add("ApplicationVersion", value);
    }
    public string FifthEntry()
    {
        return entries["SerialNo"];
    }
    public void FifthEntry(string value)
    {
        entries.Add("SerialNo", value);
    }
    public string SixthEntry()
    {
        return entries["SCO"];
    }
    public void SixthEntry(string value)
    {
        entries.Add("SCO", value);
    }
    public Dictionary<string, string> EntryMap()
    {
        return entries;
    }
    public byte[] ToXmpBytes()
    {

        MemoryStream es = new MemoryStream();
        // Write the stored entries as XMP into the memory stream
        XmpWriter xmp = new XmpWriter(es, new System.util.NullValueDictionary<string, string>(entries));
        // The bytes are read only after Close, and MemoryStream.ToArray still works on a closed
        // stream.
        xmp.Close();
        return es.ToArray();
    }
}
