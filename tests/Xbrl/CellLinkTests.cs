extern alias xbrl;
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using NPOI.SS.UserModel;
using Telerik.WinControls.UI;
using Xunit;
using Cell = xbrl::FarPoint.Win.Spread.Cell;
using CellLinkEditorForm = xbrl::CellLinkEditorForm;
using FpSpread = xbrl::FarPoint.Win.Spread.FpSpread;
using SheetView = xbrl::FarPoint.Win.Spread.SheetView;
using StringTable = xbrl::StringTable;

namespace Tests.Xbrl
{
    // The cell-link editor's own linking, unlinking and export code, on tables made here in place of
    // the project's (whose queries are hidden strings). Column names are the table's tokens.
    [Collection("Xbrl start")]
    public class CellLinkTests : IDisposable
    {
        private readonly CellLinkEditorForm form = new CellLinkEditorForm("user1", "proj1");
        private readonly SheetView sheet;
        private readonly Cell cell;

        public CellLinkTests()
        {
            sheet = Field<FpSpread>("spreadSheet").ActiveSheet;
            cell = sheet.Cells[1, 1];
            cell.Value = 1200.5;
            cell.BackColor = Color.White;
            sheet.SetActiveCell(1, 1, false);
        }

        public void Dispose()
        {
            form.Dispose();
        }

        private static string T(int id)
        {
            return StringTable.Get(id);
        }

        private T Field<T>(string name)
        {
            return (T)typeof(CellLinkEditorForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        private void SetField(string name, object value)
        {
            typeof(CellLinkEditorForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(form, value);
        }

        private object Call(string name, params object[] args)
        {
            try
            {
                return typeof(CellLinkEditorForm).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        private static DataTable Table(params string[] columns)
        {
            DataTable table = new DataTable();
            foreach (string column in columns)
                table.Columns.Add(column);
            return table;
        }

        // The element table as BuildTableSchemas lays it out (it stops here at a hidden sort
        // expression): an id and, for the period "C1", the id, value, flag, address, row and column.
        private DataRow LinkableElementRow()
        {
            DataTable detail = new DataTable(T(-1167380566));
            detail.Columns.Add(T(-1167380602), typeof(int));
            foreach (int id in new[] { -1167385745, -1167385788, -1167380907, -1167380927 })
                detail.Columns.Add(T(id));
            detail.Columns.Add(T(-1167380750) + "C1");
            detail.Columns.Add(T(-1167380779) + "C1");
            detail.Columns.Add(T(-1167384283) + "C1", typeof(bool));
            detail.Columns.Add(T(-1167384265) + "C1");
            detail.Columns.Add(T(-1167384318) + "C1", typeof(int));
            detail.Columns.Add(T(-1167384311) + "C1", typeof(int));
            detail.PrimaryKey = new[] { detail.Columns[0] };
            SetField("detailTable", detail);
            DataRow row = detail.NewRow();
            row[T(-1167380602)] = 1;
            row[T(-1167380779) + "C1"] = "fact-1";
            detail.Rows.Add(row);
            return row;
        }

        private RadTreeNode SelectedConcept()
        {
            string separator = T(-1167383428);
            RadTreeNode node = new RadTreeNode("Cash");
            node.Name = string.Join(separator, new[] { "cash", "ns", "BS", string.Empty, "text", "7", "0", "0", "0", "0", "0" });
            node.Tag = string.Empty;
            RadTreeView tree = Field<RadTreeView>("mainTree");
            tree.Nodes.Add(node);
            tree.SelectedNode = node;
            return node;
        }

        [Fact]
        public void LinkingACellWritesItsAddressAndValueToTheElementRow()
        {
            DataRow row = LinkableElementRow();
            RadTreeNode node = SelectedConcept();

            Call("LinkCellToNode", row, cell, "C1", false);

            string address = "Sheet1" + T(-1167377536) + "2" + T(-1167385960) + "2";
            Assert.Equal(address, row[T(-1167384265) + "C1"]);
            Assert.Equal(2, row[T(-1167384318) + "C1"]);
            Assert.Equal(2, row[T(-1167384311) + "C1"]);
            Assert.Equal(true, row[T(-1167384283) + "C1"]);
            Assert.Equal(1200.5.ToString(), row[T(-1167380750) + "C1"]);
            Hashtable status = (Hashtable)cell.Tag;
            Assert.Equal(T(-1167386482), status[T(-1167384434)]);
            Assert.Equal("fact-1", status[T(-1167377986)]);
            Assert.Equal(Color.FromArgb(244, 163, 51), cell.BackColor);
            Assert.Equal(Color.FromArgb(0, 0, 150), node.ForeColor);
        }

        [Fact]
        public void ClearingALinkedFactCellRestoresIt()
        {
            DataTable facts = Table(T(-1167384503), T(-1167384409), T(-1167384403), T(-1167385722));
            facts.Rows.Add("Sheet1" + T(-1167377527) + "B2", "2", "2", "cash");
            SetField("factsTable", facts);
            Call("HighlightCells");
            Assert.Equal(Color.FromArgb(244, 163, 51), cell.BackColor);
            Assert.Equal("cash", ((Hashtable)cell.Tag)[T(-1167385722)]);

            Call("ClearCells");

            Assert.Null(cell.Tag);
            Assert.Equal(Color.White, cell.BackColor);
        }

        [Fact]
        public void HighlightingTwiceStillRestoresTheCellsOwnFormat()
        {
            DataTable facts = Table(T(-1167384503), T(-1167384409), T(-1167384403), T(-1167385722));
            facts.Rows.Add("Sheet1" + T(-1167377527) + "B2", "2", "2", "cash");
            SetField("factsTable", facts);
            Call("HighlightCells");
            Call("HighlightCells");

            Call("ClearCells");

            Assert.Equal(Color.White, cell.BackColor);
        }

        [Fact]
        public void UnmarkingASelectionLeavesItsLinkedCellsLinked()
        {
            DataRow row = LinkableElementRow();
            SelectedConcept();
            Call("LinkCellToNode", row, cell, "C1", false);
            SetField("contextTable", new DataTable());

            // the clipboard rows are then deleted through a hidden filter, where the run stops
            Assert.ThrowsAny<Exception>(() => Call("UnmarkCells", cell));

            Assert.Equal(T(-1167386482), ((Hashtable)cell.Tag)[T(-1167384434)]);
            Assert.Equal(Color.FromArgb(244, 163, 51), cell.BackColor);
        }

        [Fact]
        public void MarkingCellsAddsOneClipboardRowForTheNewlyMarkedCells()
        {
            sheet.Cells[1, 2].Value = "x";
            sheet.Selections.Add(new xbrl::FarPoint.Win.Spread.Model.CellRange(1, 1, 1, 2));
            DataTable marks = Table(T(-1167377591), T(-1167377498), T(-1167384503), T(-1167377483), T(-1167385604));
            SetField("contextTable", marks);

            Call("MarkCellsForLink", cell);
            Call("MarkCellsForLink", cell);

            Assert.Equal(1, marks.Rows.Count);
            Assert.Equal("1200.5\tx\r\n", marks.Rows[0][T(-1167385604)]);
            Assert.Equal("user1", marks.Rows[0][T(-1167377483)]);
            Assert.Equal(Color.FromArgb(255, 255, 128), sheet.Cells[1, 2].BackColor);
            Assert.Equal(marks.Rows[0][T(-1167377498)], ((Hashtable)cell.Tag)[T(-1167377646)]);
        }

        [Fact]
        public void ReportPreviewWithItsTableHeaderShowsTodaysDate()
        {
            xbrl::ExportGridForm preview = new xbrl::ExportGridForm(new DataTable(), true, form, xbrl::Granularity.GenerationMode.PL);
            preview.Show();
            RadLabel date = Reflect.Field<RadLabel>(preview, "bmDateLabel");
            Assert.True(date.Visible);
            Assert.Equal(DateTime.Today, DateTime.Parse(date.Text));
            preview.Dispose();
        }

        [Fact]
        public void ExportToExcelWritesTheSheetsAndTheFacts()
        {
            DataRow row = LinkableElementRow();
            SelectedConcept();
            Call("LinkCellToNode", row, cell, "C1", false);
            DataTable facts = Table("Format", "Name", "Value");
            facts.Rows.Add("String", "Cash", "1200.5");
            facts.Rows.Add("Other", "Hidden", "1");
            SetField("factsTable", facts);
            DataTable view = Table("Name", "Value");
            view.Rows.Add("Receivables", "800");
            SetField("factView", view);
            string path = Path.Combine(Path.GetTempPath(), "celllink-" + Guid.NewGuid().ToString("N") + ".xls");
            SetField("outputPath", path);
            try
            {
                form.ExportToExcel();

                IWorkbook book;
                using (FileStream stream = File.OpenRead(path))
                    book = WorkbookFactory.Create(stream);
                Assert.Equal(1200.5, book.GetSheet("Sheet1").GetRow(1).GetCell(1).NumericCellValue);
                ISheet active = book.GetSheet("FactsActive");
                Assert.Equal("Cash", active.GetRow(0).GetCell(1).StringCellValue);
                Assert.Equal("1200.5", active.GetRow(0).GetCell(2).StringCellValue);
                Assert.Null(active.GetRow(1));
                Assert.Equal("800", book.GetSheet("FactsAll").GetRow(0).GetCell(1).StringCellValue);
                Assert.NotNull(book.GetSheet("CurrencyCodes"));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
