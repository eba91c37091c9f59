using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Export;
using Telerik.WinControls.UI.Export.ExcelML;
using Xunit;

namespace Tests.Telerik
{
    public class GridExportTests
    {
        [Fact]
        public void HtmlExportWritesATableWithoutHiddenColumnsAndWithTheEventsChange()
        {
            RadGridView grid = ExportToCSVTests.CreateGrid();
            grid.Columns["City"].IsVisible = false;
            ExportToHTML exporter = new ExportToHTML(grid);
            exporter.TableCaption = "People";
            exporter.HTMLCellFormatting += (s, e) =>
            {
                if (e.GridColumnIndex == 0 && "Bo".Equals(e.InnerCellValue))
                {
                    e.HTMLCellElement.Value = "Bob";
                }
            };
            string file = ExportToCSVTests.TempFile("htm");
            exporter.RunExport(file);

            string html = File.ReadAllText(file);
            File.Delete(file);
            XmlDocument document = new XmlDocument();
            document.LoadXml(html);
            Assert.Equal("People", document.SelectSingleNode("/html/body/table/caption").InnerText);
            string[] rows = document.SelectNodes("//tr").Cast<XmlNode>().Select(r => string.Join("|", r.ChildNodes.Cast<XmlNode>().Select(c => c.InnerText))).ToArray();
            Assert.Equal(new[] { "Name|Age", "Smith, John|41", "Ann \"Nan\" Lee|35", "Bob|29" }, rows);
            Assert.DoesNotContain("Oslo", html);
        }

        [Fact]
        public void ExcelMLExportWritesAWorkbookWithTypedCellsAndHiddenColumn()
        {
            RadGridView grid = ExportToCSVTests.CreateGrid();
            grid.Columns["Age"].ExcelExportType = DisplayFormatType.Fixed;
            grid.Columns["City"].IsVisible = false;
            ExportToExcelML exporter = new ExportToExcelML(grid);
            exporter.ExportVisualSettings = true;
            exporter.ExcelCellFormatting += (s, e) =>
            {
                if (e.GridRowInfoType == typeof(GridViewDataRowInfo) && e.GridColumnIndex == 2 && (int)e.ExcelCellElement.Data.DataItem > 40)
                {
                    e.ExcelStyleElement.InteriorStyle.Color = Color.Red;
                }
            };
            string file = ExportToCSVTests.TempFile("xml");
            exporter.RunExport(file);

            string xls = Path.ChangeExtension(file, "xls");
            XmlDocument document = new XmlDocument();
            document.Load(xls);
            File.Delete(xls);
            XmlNamespaceManager ns = new XmlNamespaceManager(document.NameTable);
            ns.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
            XmlNodeList rows = document.SelectNodes("/ss:Workbook/ss:Worksheet/ss:Table/ss:Row", ns);
            Assert.Equal(4, rows.Count);
            Assert.Equal("1", document.SelectNodes("//ss:Column", ns)[1].Attributes["ss:Hidden"].Value);
            XmlNode age = rows[1].SelectNodes("ss:Cell", ns)[2];
            Assert.Equal("Number", age.SelectSingleNode("ss:Data", ns).Attributes["ss:Type"].Value);
            Assert.Equal("41", age.InnerText);
            XmlNode style = document.SelectSingleNode("//ss:Style[@ss:ID='" + age.Attributes["ss:StyleID"].Value + "']/ss:Interior", ns);
            Assert.Equal("#FF0000", style.Attributes["ss:Color"].Value);
            Assert.Null(document.SelectSingleNode("//ss:Style[@ss:ID='" + rows[2].SelectNodes("ss:Cell", ns)[2].Attributes["ss:StyleID"].Value + "']/ss:Interior[@ss:Color='#FF0000']", ns));
        }

        [Fact]
        public void PinnedRowsMoveToTopAndBottomAndTheTraverserYieldsThem()
        {
            RadGridView grid = ExportToCSVTests.CreateGrid();
            grid.Rows[2].PinPosition = PinnedRowPosition.Top;
            grid.Rows[2].IsPinned = true;
            grid.Rows[0].PinPosition = PinnedRowPosition.Bottom;
            grid.Rows[0].IsPinned = true;

            string[] shown = grid.GridElement.VisualRows.Skip(1).Select(r => (string)r.RowInfo.Cells["Name"].Value).ToArray();
            Assert.Equal(new[] { "Bo", "Ann \"Nan\" Lee", "Smith, John" }, shown);
            GridViewPinnedRowsCollection pinned = new GridViewPinnedRowsCollection(grid.MasterView);
            Assert.Equal(new[] { grid.Rows[2] }, new PinnedRowTraverser(pinned, PinnedRowPosition.Top, grid.TableElement).ToArray());
            Assert.Equal(new[] { grid.Rows[0] }, new PinnedRowTraverser(pinned, PinnedRowPosition.Bottom, grid.TableElement).ToArray());
            grid.Rows[2].IsPinned = false;
            Assert.Empty(new PinnedRowTraverser(pinned, PinnedRowPosition.Top, grid.TableElement));
        }

        [Fact]
        public void ExportersWriteAPlainFileNameIntoTheWorkingFolder()
        {
            RadGridView grid = ExportToCSVTests.CreateGrid();
            string name = "grid-export-" + Guid.NewGuid().ToString("N");
            new ExportToCSV(grid).RunExport(name);
            new ExportToHTML(grid).RunExport(name);
            new ExportToExcelML(grid).RunExport(name);

            foreach (string extension in new[] { ".csv", ".htm", ".xls" })
            {
                Assert.True(File.Exists(name + extension), extension);
                File.Delete(name + extension);
            }
        }

        [Fact]
        public void HtmlFontSizesKeepADecimalPointUnderADecimalCommaCulture()
        {
            RadGridView grid = ExportToCSVTests.CreateGrid();
            grid.Font = new Font(FontFamily.GenericSansSerif, 8.25f);
            ExportToHTML exporter = new ExportToHTML(grid);
            exporter.ExportVisualSettings = true;
            string file = ExportToCSVTests.TempFile("htm");
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                exporter.RunExport(file);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            string html = File.ReadAllText(file);
            File.Delete(file);
            Assert.Contains("font-size:8.25pt", html.Replace(" ", string.Empty));
        }
    }
}
