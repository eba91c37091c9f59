/*
 * Turns a rendered XHTML table into a PDF written to the caller's stream. PdfExportRender renders
 * the table to a string and escapes stray ampersands. It wraps the result in an XHTML document
 * whose prolog is DTD text read from an embedded resource, then parses it; a parse failure becomes
 * a GridPdfExportException that quotes the offending line. The parsed document goes through an
 * embedded XHTML-to-XSL-FO stylesheet, with page size and margins passed as stylesheet parameters.
 * The resulting FO text is rendered to PDF by an Apoc driver whose options come from the same PDF
 * settings.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Xsl;
using Telerik.Apoc;
using Telerik.Apoc.Render.Pdf;
using Telerik.WinControls.Export;
using Telerik.WinControls.UI.Export.HTML;

namespace Telerik.WinControls.UI.Export
{
    internal class TableViewExporter
    {
        /// <summary>
        /// Copies the font type, the four permission flags and any non-empty metadata strings from
        /// the settings onto the renderer options, creating the options if they are null. A null
        /// settings object leaves the options untouched, and empty or null metadata strings are
        /// skipped, so those options keep whatever value they already had.
        /// </summary>
        private void ConfigurePdfOptions(ExportSettings.PDF pdfExportSettings,
            ref PdfRendererOptions pdfRendererOptions)
        {
            if (pdfExportSettings == null)
            {
                return;
            }
            if (pdfRendererOptions == null)
            {
                pdfRendererOptions = new PdfRendererOptions();
            }

            pdfRendererOptions.FontType = pdfExportSettings.FontType;
            pdfRendererOptions.EnableAdd = pdfExportSettings.EnableAdd;
            pdfRendererOptions.EnableCopy = pdfExportSettings.EnableCopy;
            pdfRendererOptions.EnableModify = pdfExportSettings.EnableModify;
            pdfRendererOptions.EnablePrinting = pdfExportSettings.EnablePrinting;

            if (!string.IsNullOrEmpty(pdfExportSettings.Author))
                pdfRendererOptions.Author = pdfExportSettings.Author;

            if (!string.IsNullOrEmpty(pdfExportSettings.Title))
                pdfRendererOptions.Title = pdfExportSettings.Title;

            if (!string.IsNullOrEmpty(pdfExportSettings.Subject))
                pdfRendererOptions.Subject = pdfExportSettings.Subject;

            if (!string.IsNullOrEmpty(pdfExportSettings.Creator))
                pdfRendererOptions.Creator = pdfExportSettings.Creator;

            if (!string.IsNullOrEmpty(pdfExportSettings.Producer))
                pdfRendererOptions.Producer = pdfExportSettings.Producer;

            // The Keywords collection is enumerated without a null check, so the settings must
            // supply a collection, even an empty one.
            foreach (string s in pdfExportSettings.Keywords)
            {
                pdfRendererOptions.AddKeyword(s);
            }
        }

        /// <summary>
        /// Adds a stylesheet parameter, in the empty namespace, only for each page dimension
        /// greater than zero, formatted in millimetres: PageWidth 210 becomes page-width = "210mm".
        /// Zero or negative values add no parameter at all. Null settings add nothing, and a null
        /// list is replaced by a new one.
        /// </summary>
        private void AddXhtmlToXslFoTransformParameters(ExportSettings.PDF pdfExportSettings,
            ref XsltArgumentList xsltArgs)
        {
            if (pdfExportSettings == null)
            {
                return;
            }
            if (xsltArgs == null)
            {
                xsltArgs = new XsltArgumentList();
            }

            if (pdfExportSettings.PageWidth > 0)
                xsltArgs.AddParam("page-width", "", string.Format("{0}mm", pdfExportSettings.PageWidth));

            if (pdfExportSettings.PageHeight > 0)
                xsltArgs.AddParam("page-height", "", string.Format("{0}mm", pdfExportSettings.PageHeight));

            if (pdfExportSettings.PageTopMargin > 0)
                xsltArgs.AddParam("page-margin-top", "", string.Format("{0}mm", pdfExportSettings.PageTopMargin));

            if (pdfExportSettings.PageBottomMargin > 0)
                xsltArgs.AddParam("page-margin-bottom", "", string.Format("{0}mm", pdfExportSettings.PageBottomMargin));

            if (pdfExportSettings.PageLeftMargin > 0)
                xsltArgs.AddParam("page-margin-left", "", string.Format("{0}mm", pdfExportSettings.PageLeftMargin));

            if (pdfExportSettings.PageRightMargin > 0)
                xsltArgs.AddParam("page-margin-right", "", string.Format("{0}mm", pdfExportSettings.PageRightMargin));

            if (pdfExportSettings.PageHeaderMargin > 0)
                xsltArgs.AddParam("page-header-margin", "", string.Format("{0}mm", pdfExportSettings.PageHeaderMargin));

            if (pdfExportSettings.PageFooterMargin > 0)
                xsltArgs.AddParam("page-footer-margin", "", string.Format("{0}mm", pdfExportSettings.PageFooterMargin));
        }

        /// <summary>
        /// Returns the embedded DTD as text, which PdfExportRender puts in front of the html
        /// element. If the resource is missing, GetManifestResourceStream returns null and the
        /// StreamReader constructor throws ArgumentNullException.
        /// </summary>
        private string GetXhtmlEntitiesDtd()
        {
            Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
            using (Stream dtdStream = thisExe.GetManifestResourceStream("Telerik.WinControls.UI.Code.Export.PDF.XSLTransform.XhtmlEntities.dtd"))
            using (TextReader reader = new StreamReader(dtdStream))
            {
                return reader.ReadToEnd();
            }
        }

        internal static string EscapeAmpersands(string input)
        {
            // The lookahead keeps any '&' that is followed by one or more letters, digits or '#'
            // and then ';'. So "a & b" becomes "a &amp; b", while "&nbsp;" and "&#160;" are left
            // as they are.
            return Regex.Replace(input, "&(?![#0-9a-zA-Z]+;)", "&amp;");
        }

        /// <summary>
        /// Renders XHTML (table) to PDF file
        /// </summary>
        /// <param name="pageTitle">Tittle of the exported pdf</param>
        /// <param name="htmlTableElement">The table element which represents the RadGridView in XHTML</param>
        /// <param name="outputStream">The output stream of the file</param>
        /// <param name="pdfExportSettings">The specified pdf export settings</param>
        public void PdfExportRender(string pageTitle, TableElement htmlTableElement, Stream outputStream, ExportSettings.PDF pdfExportSettings)
        {
            XmlDocument goXml = new XmlDocument();
            // With no resolver, the parser fetches no external resources while loading.
            goXml.XmlResolver = null;
            StringBuilder buffer = new StringBuilder();
            htmlTableElement.Render(buffer);
            string xhtmlString = buffer.ToString();

            // escape '&' as '&amp;'
            xhtmlString = EscapeAmpersands(xhtmlString);

            string xhtmlEntitiesDtd = GetXhtmlEntitiesDtd();

            // {0} is the DTD text, {1} is the escaped table markup and {2} is the title. The title
            // goes through SecurityElement.Escape ("A&B" becomes "A&amp;B") because it is inserted
            // after EscapeAmpersands has already run.
            xhtmlString = string.Format(
                (@"<?xml version=""1.0"" encoding=""utf-8""?>
                {0}
                    <html xmlns=""http://www.w3.org/1999/xhtml"" 
                      xmlns:fo=""http://www.w3.org/1999/XSL/Format"">
                <head>
                    <title>{2}</title>
                </head>
                    <body>{1}</body>
                </html>"),
                xhtmlEntitiesDtd,
                xhtmlString,
                System.Security.SecurityElement.Escape(pageTitle));

            try
            {
                goXml.LoadXml(xhtmlString);
            }
            catch (XmlException ex)
            {
                // XmlException.LineNumber is 1-based, hence the index minus one. The matching line
                // is trimmed and quoted in the exception message.
                string[] lines = Regex.Split(xhtmlString, Environment.NewLine);
                string parseLine = lines[ex.LineNumber - 1];
                const string messageFormat = "Invalid XHTML. RadGrid has to render correct XHTML in order to export to PDF. Parse error: {0} at line: {1}";
                string message = string.Format(messageFormat, ex.Message, parseLine.Trim());
                throw new GridPdfExportException(message);
            }

            // Passing false disables debug information. The stylesheet is loaded into an
            // XmlDocument from the embedded resource and compiled from that document.
            XslCompiledTransform gXslFo = new XslCompiledTransform(false);
            Assembly TheExe = System.Reflection.Assembly.GetExecutingAssembly();
            using (Stream stylesheet = TheExe.GetManifestResourceStream("Telerik.WinControls.UI.Code.Export.PDF.XSLTransform.xhtml2fo.xsl"))
            {
                System.Xml.XmlDocument xsltDocument = new XmlDocument();
                xsltDocument.Load(stylesheet);
                gXslFo.Load(xsltDocument);
            }

            System.IO.StringWriter gsFoResult = new StringWriter();
            {
                var xsltArgs = new XsltArgumentList();
                AddXhtmlToXslFoTransformParameters(pdfExportSettings, ref xsltArgs);

                //transform to FO
                gXslFo.Transform(goXml, xsltArgs, gsFoResult);

                // Collapses doubled units in the FO output, so "12pxpx" becomes "12px" before the
                // renderer reads it.
                string result = gsFoResult.ToString().Replace("pxpx", "px");
                using (System.IO.StringReader gsFo = new System.IO.StringReader(result))
                {
                    // The driver reads the FO text from the reader and writes the PDF into
                    // outputStream. This method never disposes outputStream, so it stays with the
                    // caller.
                    ApocDriver driver = ApocDriver.Make();
                    PdfRendererOptions pdfRendererOptions = new PdfRendererOptions();
                    ConfigurePdfOptions(pdfExportSettings, ref pdfRendererOptions);
                    driver.Options = pdfRendererOptions;
                    driver.Render(gsFo, outputStream);
                }
            }
        }
    }
}
