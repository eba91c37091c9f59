extern alias xbrl;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Xunit;
using DataAccessor = xbrl::DataAccessor;
using DatabaseFactory = xbrl::DatabaseFactory;
using StringTable = xbrl::StringTable;

using static Tests.Reflect;

namespace Tests.Xbrl
{
    // The dashboard's Add dialog (RecordEditForm2) and the details window's delete, on a fresh database.
    [Collection("Xbrl start")]
    public class RecordEditTests : IDisposable
    {
        private readonly string dbPath = DataAccessor.DatabasePath;

        public RecordEditTests()
        {
            DataAccessor.DatabasePath = Path.Combine(Path.GetTempPath(), "xbrl-" + Guid.NewGuid().ToString("N") + ".db");
            File.Copy(Path.ChangeExtension(dbPath, ".sql"), Path.ChangeExtension(DataAccessor.DatabasePath, ".sql"));
        }

        public void Dispose()
        {
            File.Delete(DataAccessor.DatabasePath);
            File.Delete(Path.ChangeExtension(DataAccessor.DatabasePath, ".sql"));
            DataAccessor.DatabasePath = dbPath;
        }


        // Runs the action while a timer answers each message box it shows with the next answer
        // (clicking that button) and hands each other dialog it opens to onDialog.
        // Returns the texts of the message boxes.
        private static List<string> Drive(Action action, Action<Form> onDialog, params string[] answers)
        {
            List<string> shown = new List<string>();
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            int ticks = 0;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault();
                if (top != null && ++ticks > 100) top.Close(); // a dialog left open fails the test instead of hanging the run
                if (top == null || !top.Visible || !seen.Add(top)) return;
                if (top.GetType().Name == "MessageBoxForm")
                {
                    shown.Add((string)top.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(top));
                    string answer = answers[Math.Min(shown.Count, answers.Length) - 1];
                    top.Controls.OfType<Button>().First(b => b.Text == answer).PerformClick();
                }
                else if (onDialog != null)
                    top.BeginInvoke(onDialog, top);
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
            }
            return shown;
        }

        private static void Enter(Form dialog, string label, string displayName)
        {
            Field<RadTextBox>(dialog, "txtLabel").Text = label;
            Field<RadTextBox>(dialog, "txtDisplayName").Text = displayName;
            Field<RadButton>(dialog, "btnOkay").PerformClick();
        }

        [Fact]
        public void AddOnTheDashboardSavesADefinitionThatTheNextOpeningLists()
        {
            xbrl::MainForm dashboard = new xbrl::MainForm();
            dashboard.Show();
            dashboard.ReloadData();
            RadButton add = Field<RadButton>(dashboard, "radButtonAdd");
            List<string> shown = Drive(add.PerformClick, d => Enter(d, "Revenues", "us-gaap:Revenues"), "OK");

            DataTable saved = DatabaseFactory.Create().GetDataTable("select FilingDataLabel, FilingDataElement, FilingDataPeriodType, ValueId, FilingDataDecimals from FilingData");
            Assert.Empty(shown);
            Assert.Equal(new object[] { "Revenues", "us-gaap:Revenues", "duration", 1L, "(None)" }, saved.Rows.Cast<DataRow>().Single().ItemArray);

            DataTable listed = null;
            Drive(add.PerformClick, d => { listed = ((xbrl::RecordEditForm2)d).GetRecords(); d.Close(); });
            Assert.Equal("Revenues", listed.Rows.Cast<DataRow>().Single()["FilingDataLabel"]);
            dashboard.Close();
        }

        [Fact]
        public void AnEmptyLabelIsRefusedWithTheFormsMessage()
        {
            xbrl::RecordEditForm2 dialog = new xbrl::RecordEditForm2();
            dialog.SetMode("AD");
            dialog.SetRecords(DatabaseFactory.Create().GetDataTable("select FilingDataId, FilingDataLabel, FilingDataDisplayId from FilingData"));
            dialog.Show();
            List<string> shown = Drive(() => Enter(dialog, "", "us-gaap:Revenues"), null, "OK");

            Assert.Equal(new[] { "All facts should have a label" }, shown);
            Assert.Empty(dialog.GetRecords().Rows);
            Assert.Empty(DatabaseFactory.Create().GetDataTable("select * from FilingData").Rows);
            dialog.Close();
        }

        // Edit mode: the record id is the record's own FilingDataId.
        [Fact]
        public void EditKeepsTheStoredDisplaySettingAndTakesAWebReference()
        {
            DataAccessor db = DatabaseFactory.Create();
            db.ePCExecute("insert into FilingDataDisplay values ('d-1', 'Table', 'filer-1'), ('d-2', 'Text', 'filer-1')");
            db.ePCExecute("insert into FilingData (FilingDataId, FilingDataLabel, FilingDataDisplayId, ValueId, FilingDataElement, FilingDataPeriodType) values ('f-1', 'Revenues', 'd-2', 1, 'us-gaap:Revenues', 'instant')");
            DataTable records = db.GetDataTable("select FilingDataId, FilingDataLabel, FilingDataDisplayId from FilingData");
            records.PrimaryKey = new[] { records.Columns[0] };
            xbrl::RecordEditForm2 dialog = new xbrl::RecordEditForm2();
            dialog.SetMode("EF");
            dialog.SetRecordId("f-1");
            dialog.SetRecords(records);
            dialog.Show();
            Field<RadTextBox>(dialog, "txtReferenceUrl").Text = "https://example.org/revenues";
            List<string> shown = Drive(Field<RadButton>(dialog, "btnOkay").PerformClick, null, "OK");

            Assert.Empty(shown);
            Assert.Equal(new object[] { "d-2", "https://example.org/revenues" }, db.GetDataTable("select FilingDataDisplayId, FilingDataReference from FilingData").Rows[0].ItemArray);
        }

        private static xbrl::DetailForm ShowDetails()
        {
            xbrl::DetailForm details = new xbrl::DetailForm();
            details.SetFileName("a-1");
            details.SetUploadFileName("Alpha 2024.xbrl");
            details.Show();
            return details;
        }

        [Fact]
        public void DetailsAddOpensTheRecordDialogAfterTheAccessorsMessage()
        {
            xbrl::DetailForm details = ShowDetails();
            Form opened = null;
            List<string> shown = Drive(Field<RadButton>(details, "addButton").PerformClick, d => { opened = d; d.Close(); }, "OK");
            Assert.IsType<xbrl::RecordEditForm>(opened);
            Assert.Contains("syntax error", shown.Single());
            details.Close();
        }

        // The details window lists its records through hidden SQL, so the test puts one row in its grid.
        private static List<string> DeleteAnswering(string answer)
        {
            xbrl::DetailForm details = ShowDetails();
            DataTable records = new DataTable();
            records.Columns.Add(StringTable.Get(-1167391867));
            records.Rows.Add("r-1");
            RadGridView grid = Field<RadGridView>(details, "grid");
            grid.DataSource = records;
            List<string> shown = Drive(Field<RadButton>(details, "deleteButton").PerformClick, null, answer, "OK");
            details.Close();
            return shown;
        }

        [Fact]
        public void DeleteAnsweredNoDeletesNothing()
        {
            Assert.Equal(new[] { StringTable.Get(-1167391556) }, DeleteAnswering("No"));
        }

        [Fact]
        public void DeleteAnsweredYesReportsTheAccessorsFailure()
        {
            Assert.Equal(new[] { StringTable.Get(-1167391556), StringTable.Get(-1167390968) }, DeleteAnswering("Yes"));
        }
    }
}
