using System;
using System.Data;
using System.IO;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Export;
using Xunit;

namespace Tests.Telerik
{
    public class ExportToCSVTests
    {
        internal static RadGridView CreateGrid()
        {
            DataTable table = new DataTable("People");
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("City", typeof(string));
            table.Columns.Add("Age", typeof(int));
            table.Rows.Add("Smith, John", "Oslo", 41);
            table.Rows.Add("Ann \"Nan\" Lee", "Bergen", 35);
            table.Rows.Add("Bo", "Trondheim", 29);
            RadGridView grid = new RadGridView();
            grid.DataSource = table;
            return grid;
        }

        internal static string TempFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), "grid-export-" + Guid.NewGuid().ToString("N") + "." + extension);
        }

        [Fact]
        public void ExportsHeaderAndValuesQuotingTheDelimiter()
        {
            RadGridView grid = CreateGrid();
            string file = TempFile("csv");
            new ExportToCSV(grid).RunExport(file);

            string[] lines = File.ReadAllLines(file);
            File.Delete(file);
            Assert.Equal(new[]
            {
                "\"Name\",\"City\",\"Age\"",
                "\"Smith, John\",\"Oslo\",\"41\"",
                "\"Ann \"\"Nan\"\" Lee\",\"Bergen\",\"35\"",
                "\"Bo\",\"Trondheim\",\"29\""
            }, lines);
        }

        [Fact]
        public void LeavesOutHiddenColumnsAndRowsAndLetsTheEventChangeACell()
        {
            RadGridView grid = CreateGrid();
            grid.Columns["City"].IsVisible = false;
            grid.Rows[2].IsVisible = false;
            ExportToCSV exporter = new ExportToCSV(grid);
            exporter.CSVCellFormatting += (s, e) =>
            {
                if (e.GridRowInfoType == typeof(GridViewDataRowInfo) && e.GridColumnIndex == 2 && (int)e.InnerCellValue > 40)
                {
                    e.CSVCellElement.Value = "over 40";
                }
            };
            string file = TempFile("txt");
            exporter.RunExport(file);

            string csv = Path.ChangeExtension(file, "csv");
            string[] lines = File.ReadAllLines(csv);
            File.Delete(csv);
            Assert.Equal(new[] { "\"Name\",\"Age\"", "\"Smith, John\",\"over 40\"", "\"Ann \"\"Nan\"\" Lee\",\"35\"" }, lines);
        }
    }
}
