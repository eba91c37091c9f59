using System;
using System.Data;
using System.IO;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Export;
using Telerik.WinControls.UI.Export.ExcelML;

// Fills a grid from a DataTable, pins a row to the top and exports the grid to CSV, HTML and ExcelML.
internal static class Program
{
    private static void Main(string[] args)
    {
        string folder = args.Length > 0 ? args[0] : Directory.GetCurrentDirectory();
        Directory.CreateDirectory(folder);

        DataTable table = new DataTable("Orders");
        table.Columns.Add("Order", typeof(int));
        table.Columns.Add("Customer", typeof(string));
        table.Columns.Add("Amount", typeof(decimal));
        table.Rows.Add(1001, "Northwind, Ltd.", 250.5m);
        table.Rows.Add(1002, "Contoso", 99m);
        table.Rows.Add(1003, "Fabrikam", 1200m);

        RadGridView grid = new RadGridView();
        grid.DataSource = table;
        grid.Columns["Amount"].ExcelExportType = DisplayFormatType.Fixed;
        grid.Rows[2].PinPosition = PinnedRowPosition.Top;
        grid.Rows[2].IsPinned = true;
        foreach (GridViewRowInfo row in new PinnedRowTraverser(new GridViewPinnedRowsCollection(grid.MasterView), PinnedRowPosition.Top, grid.TableElement))
        {
            Console.WriteLine("Pinned to the top: order " + row.Cells["Order"].Value);
        }

        new ExportToCSV(grid).RunExport(Path.Combine(folder, "orders.csv"));
        new ExportToHTML(grid).RunExport(Path.Combine(folder, "orders.htm"));
        new ExportToExcelML(grid).RunExport(Path.Combine(folder, "orders.xls"));
        foreach (string name in new[] { "orders.csv", "orders.htm", "orders.xls" })
        {
            Console.WriteLine("Wrote " + Path.Combine(folder, name));
        }
    }
}
