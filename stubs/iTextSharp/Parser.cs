// Stand-in for iTextSharp 5's text extraction (iTextSharp.text.pdf.parser, absent from the LGPL port): PdfPig reads the page; each text-showing run is handed to the strategy with its text and its ascent and descent lines.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UglyToad.PdfPig.Content;

namespace iTextSharp.text.pdf.parser
{
    public interface ITextExtractionStrategy
    {
        void RenderText(TextRenderInfo renderInfo);
        string GetResultantText();
    }

    public class Vector
    {
        public const int I1 = 0, I2 = 1, I3 = 2;
        private readonly float[] vals;
        public Vector(float x, float y, float z) { vals = new[] { x, y, z }; }
        public float this[int index] { get { return vals[index]; } }
    }

    public class LineSegment
    {
        private readonly Vector start, end;
        public LineSegment(Vector start, Vector end) { this.start = start; this.end = end; }
        public Vector GetStartPoint() { return start; }
        public Vector GetEndPoint() { return end; }
    }

    public class TextRenderInfo
    {
        private readonly string text;
        private readonly LineSegment ascent, descent;
        public TextRenderInfo(string text, LineSegment ascent, LineSegment descent) { this.text = text; this.ascent = ascent; this.descent = descent; }
        public string GetText() { return text; }
        public LineSegment GetAscentLine() { return ascent; }
        public LineSegment GetDescentLine() { return descent; }
    }

    public class SimpleTextExtractionStrategy : ITextExtractionStrategy
    {
        private readonly StringBuilder result = new StringBuilder();
        private float? lastY;
        public virtual void RenderText(TextRenderInfo renderInfo)
        {
            float y = renderInfo.GetDescentLine().GetStartPoint()[Vector.I2];
            if (lastY.HasValue && System.Math.Abs(lastY.Value - y) > 1) result.Append('\n');
            result.Append(renderInfo.GetText());
            lastY = y;
        }
        public virtual string GetResultantText() { return result.ToString(); }
    }

    public class LocationTextExtractionStrategy : SimpleTextExtractionStrategy { }

    public static class PdfTextExtractor
    {
        public static string GetTextFromPage(PdfReader reader, int pageNumber, ITextExtractionStrategy strategy)
        {
            RandomAccessFileOrArray file = reader.SafeFile;
            file.ReOpen();
            file.Seek(0);
            byte[] data = new byte[file.Length];
            file.ReadFully(data);
            file.Close();
            using (UglyToad.PdfPig.PdfDocument document = UglyToad.PdfPig.PdfDocument.Open(data))
            {
                foreach (var run in document.GetPage(pageNumber).Letters.GroupBy(l => l.TextSequence))
                {
                    List<Letter> letters = run.ToList();
                    float left = (float)letters.Min(l => l.GlyphRectangle.Left), right = (float)letters.Max(l => l.GlyphRectangle.Right);
                    float bottom = (float)letters.Min(l => l.GlyphRectangle.Bottom), top = (float)letters.Max(l => l.GlyphRectangle.Top);
                    strategy.RenderText(new TextRenderInfo(string.Concat(letters.Select(l => l.Value)),
                        new LineSegment(new Vector(left, top, 1), new Vector(right, top, 1)),
                        new LineSegment(new Vector(left, bottom, 1), new Vector(right, bottom, 1))));
                }
            }
            return strategy.GetResultantText();
        }
    }
}
