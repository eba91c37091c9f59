/*
 * Collects XMP metadata as string key-value pairs in one dictionary and serializes them with
 * iTextSharp's XmpWriter. Each setter adds one fixed key and the matching getter reads it back by
 * indexer. SetEntries replaces the whole dictionary, and Entries and EntryMap both return that
 * same live instance, so changes through them show up in ToXmpBytes.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml.xmp;
using System;
using System.IO;
using System.Collections.Generic;

using System.Windows.Forms;

sealed class XmpMetadata
{
    private Dictionary<String, String> metadana = new Dictionary<String, String>();

    public XmpMetadata() { }

    public System.Collections.Generic.Dictionary<String, String> Entries()
    {
        return metadana;
    }

    public void SetEntries(System.Collections.Generic.Dictionary<String, String> value)
    {
        metadana = value;
    }

    public String FirstValue()
    {
        return metadana["AuthoringTool"];
    }

    public void SetFirstValue(String value)
    {
        // Dictionary.Add throws ArgumentException when the key is already present, so each setter
        // succeeds only once per dictionary. The getters throw KeyNotFoundException for a key
        // never set.
        metadana.Add("AuthoringTool", value);
    }

    public String SecondValue()
    {
        return metadana["Title"];
    }

    public void SetSecondValue(String value)
    {
        metadana.Add("Title", value);
    }

    public String ThirdValue()
    {
        return metadana["Subject"];
    }

    public void SetThirdValue(String value)
    {
        metadana.Add("Subject", value);
    }

    public String FourthValue()
    {
        return metadana["CreateDate"];
    }

    public void SetFourthValue(String value)
    {
        metadana.Add("CreateDate", value);
    }

    public String FifthValue()
    {
        return metadana["CreateTime"];
    }

    public void SetFifthValue(String value)
    {
        metadana.Add("CreateTime", value);
    }

    public String SixthValue()
    {
        return metadana["ModifyDate"];
    }

    public void SetSixthValue(String value)
    {
        metadana.Add("ModifyDate", value);
    }

    public Dictionary<String, String> EntryMap()
    {
        return metadana;
    }

    public byte[] ToXmpBytes()
    {

        MemoryStream baos = new MemoryStream();
        XmpWriter xmp = new XmpWriter(baos, metadana);
        // Closing the writer writes the end of the XMP packet into the stream, so ToArray must
        // come after Close to return a complete packet.
        xmp.Close();
        return baos.ToArray();

    }

}
