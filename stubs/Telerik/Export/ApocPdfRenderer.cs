// Stand-in for the Telerik UI for WinForms library (not served by any registry): a plain replacement for the Apoc XSL-FO to PDF renderer, which is not rebuilt.
// It writes the text of the XSL-FO blocks, one line each, into a simple PDF; layout, fonts and permissions of the original are not rendered.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace Telerik.WinControls.Export
{
    public partial class ExportSettings
    {
        public partial class PDF
        {
            public PDF()
            {
                this.Keywords = new List<string>();
            }

            public Telerik.Apoc.Render.Pdf.FontType FontType { get; set; }
            public bool EnableAdd { get; set; }
            public bool EnableCopy { get; set; }
            public bool EnableModify { get; set; }
            public bool EnablePrinting { get; set; }
            public string Author { get; set; }
            public string Title { get; set; }
            public string Subject { get; set; }
            public string Creator { get; set; }
            public string Producer { get; set; }
            public List<string> Keywords { get; private set; }
            public float PageWidth { get; set; }
            public float PageHeight { get; set; }
            public float PageTopMargin { get; set; }
            public float PageBottomMargin { get; set; }
            public float PageLeftMargin { get; set; }
            public float PageRightMargin { get; set; }
            public float PageHeaderMargin { get; set; }
            public float PageFooterMargin { get; set; }
        }
    }
}

namespace Telerik.Apoc.Render.Pdf
{
    public enum FontType { Link, Embed, Subset }

    public partial class PdfRendererOptions
    {
        private readonly List<string> keywords = new List<string>();

        public FontType FontType { get; set; }
        public bool EnableAdd { get; set; }
        public bool EnableCopy { get; set; }
        public bool EnableModify { get; set; }
        public bool EnablePrinting { get; set; }
        public string Author { get; set; }
        public string Title { get; set; }
        public string Subject { get; set; }
        public string Creator { get; set; }
        public string Producer { get; set; }
        public IList<string> Keywords { get { return this.keywords; } }

        public void AddKeyword(string keyword)
        {
            this.keywords.Add(keyword);
        }
    }
}

namespace Telerik.Apoc
{
    using Telerik.Apoc.Render.Pdf;

    public partial class ApocDriver
    {
        public PdfRendererOptions Options { get; set; }

        public static ApocDriver Make()
        {
            return new ApocDriver();
        }

        public void Render(TextReader foReader, Stream output)
        {
            XmlDocument fo = new XmlDocument();
            fo.Load(foReader);
            List<string> lines = new List<string>();
            foreach (XmlNode row in fo.SelectNodes("//*[local-name()='table-row' or (local-name()='block' and not(ancestor::*[local-name()='table-row']))]"))
            {
                List<string> cells = new List<string>();
                foreach (XmlNode cell in row.SelectNodes("*[local-name()='table-cell']"))
                {
                    cells.Add(cell.InnerText.Trim());
                }
                lines.Add(cells.Count > 0 ? string.Join(" | ", cells) : row.InnerText.Trim());
            }
            this.WritePdf(lines, output);
        }

        private void WritePdf(List<string> lines, Stream output)
        {
            StringBuilder content = new StringBuilder("BT /F1 9 Tf 36 806 Td 11 TL\n");
            foreach (string line in lines)
            {
                content.Append('(').Append(line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") '\n");
            }
            content.Append("ET");
            string title = this.Options == null || this.Options.Title == null ? string.Empty : this.Options.Title.Replace("(", "\\(").Replace(")", "\\)");
            string[] objects =
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
                "<< /Length " + Encoding.GetEncoding(1252).GetByteCount(content.ToString()) + " >>\nstream\n" + content + "\nendstream",
                "<< /Title (" + title + ") >>"
            };
            Encoding encoding = Encoding.GetEncoding(1252);
            MemoryStream pdf = new MemoryStream();
            List<long> offsets = new List<long>();
            Action<string> write = text => { byte[] bytes = encoding.GetBytes(text); pdf.Write(bytes, 0, bytes.Length); };
            write("%PDF-1.4\n");
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Position);
                write((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
            }
            long xref = pdf.Position;
            write("xref\n0 " + (objects.Length + 1) + "\n0000000000 65535 f \n");
            foreach (long offset in offsets)
            {
                write(offset.ToString("0000000000") + " 00000 n \n");
            }
            write("trailer\n<< /Size " + (objects.Length + 1) + " /Root 1 0 R /Info 6 0 R >>\nstartxref\n" + xref + "\n%%EOF");
            pdf.WriteTo(output);
        }
    }
}
