extern alias xbrl;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Xunit;
using DataAccessor = xbrl::DataAccessor;
using DatabaseFactory = xbrl::DatabaseFactory;

namespace Tests.Xbrl
{
    // The dashboard's row commands: shown on the hovered row, and a click on one opens the instance
    // through the countdown gate.
    [Collection("Xbrl start")]
    public class DashboardTests
    {
        private static void Raise(DataGridView view, string method, int column, int row)
        {
            typeof(DataGridView).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(DataGridViewCellEventArgs) }, null)
                .Invoke(view, new object[] { new DataGridViewCellEventArgs(column, row) });
        }

        // Shows the dashboard on a database holding two instances and hands over its grid.
        private static void WithDashboard(Action<xbrl::MainForm, DataGridView> test)
        {
            string dbPath = DataAccessor.DatabasePath;
            DataAccessor.DatabasePath = Path.Combine(Path.GetTempPath(), "xbrl-" + Guid.NewGuid().ToString("N") + ".db");
            File.Copy(Path.ChangeExtension(dbPath, ".sql"), Path.ChangeExtension(DataAccessor.DatabasePath, ".sql"));
            xbrl::MainForm dashboard = new xbrl::MainForm();
            try
            {
                DataAccessor db = DatabaseFactory.Create();
                db.ExecuteNonQuery("INSERT INTO EvnolixXDocument VALUES ('a-1', 'Alpha 2024.xbrl', '2024-05-01')");
                db.ExecuteNonQuery("INSERT INTO EvnolixXDocument VALUES ('b-2', 'Beta 2024.xbrl', '2024-06-01')");
                dashboard.Show();
                dashboard.ReloadData();
                RadGridView grid = (RadGridView)typeof(xbrl::MainForm).GetField("radGridViewInstance", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dashboard);
                test(dashboard, grid.Controls.OfType<DataGridView>().Single());
            }
            finally
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f is xbrl::DetailForm).ToArray()) form.Close();
                dashboard.Close();
                File.Delete(DataAccessor.DatabasePath);
                File.Delete(Path.ChangeExtension(DataAccessor.DatabasePath, ".sql"));
                DataAccessor.DatabasePath = dbPath;
            }
        }

        [Fact]
        public void RowCommandsShowOnTheHoveredRowAndOpenTheInstance()
        {
            WithDashboard((dashboard, view) =>
            {
                // Formats each cell of the row as painting does and gives the text of its command cells.
                Func<int, string[]> commands = row => Enumerable.Range(0, 5).Select(c => Convert.ToString(view.Rows[row].Cells[c].FormattedValue)).ToArray().Skip(1).ToArray();

                Assert.Equal(new[] { "", "", "", "" }, commands(0));
                Assert.Equal(new[] { "", "", "", "" }, commands(1));
                Raise(view, "OnCellMouseEnter", 0, 1);
                // Validate stays hidden for a row that has its FileName.
                Assert.Equal(new[] { "", "View", "Delete", "Export" }, commands(1));
                Assert.Equal(new[] { "", "", "", "" }, commands(0));

                view.CurrentCell = view[2, 1];
                Raise(view, "OnCellClick", 2, 1);
                Assert.Equal("Beta 2024.xbrl - Details", Application.OpenForms.OfType<xbrl::DetailForm>().Single().Text);
            });
        }

        [Fact]
        public void WebCheckRowsWithDaysToGoShowTheCountdownInsteadOfTheDetails()
        {
            WithDashboard((dashboard, view) =>
            {
                // Uploaded on the 5th for a period that ended on the 1st, processed on the 10th: 9 days to go, no overlap.
                dashboard.ImportRows("<MSResultSet><Row>ProcessDate=2020-01-10|UploadDateTime=2020-01-05|PeriodEndDateTime=2020-01-01</Row></MSResultSet>");
                Assert.Equal(9, dashboard.MaxDays);
                string countdown = null;
                Timer close = new Timer { Interval = 200 };
                close.Tick += (s, e) =>
                {
                    Form shown = Application.OpenForms.OfType<xbrl::CountdownForm>().FirstOrDefault();
                    if (shown == null) return;
                    close.Stop();
                    countdown = shown.Text;
                    shown.Close();
                };
                close.Start();
                view.CurrentCell = view[2, 0];
                Raise(view, "OnCellClick", 2, 0);
                close.Dispose();

                Assert.StartsWith("Registration", countdown);
                Assert.Empty(Application.OpenForms.OfType<xbrl::DetailForm>());
                Assert.False(dashboard.CountdownDone);
            });
        }
    }
}
