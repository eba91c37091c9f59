extern alias xbrl;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Xunit;
using AppState = xbrl::AppState;
using DataAccessor = xbrl::DataAccessor;
using DatabaseFactory = xbrl::DatabaseFactory;
using LicenseRegistry = xbrl::LicenseRegistry;
using StringTable = xbrl::StringTable;
using UpdateReminderForm = xbrl::UpdateReminderForm;
using ValueConverter = xbrl::ValueConverter;

using static Tests.Reflect;

namespace Tests.Xbrl
{
    // The trial reminder that Program.Main shows before the dashboard, and the dashboard's list.
    [Collection("Xbrl start")]
    public class StartGateTests : IDisposable
    {
        // The trial counter is the machine's own: each test puts back what was there.
        private readonly object savedStarts = LicenseRegistry.OpenInstantKey().CreateSubKey(LicenseRegistry.GetTransactionsKeyName()).GetValue(StringTable.Get(-1167372187));

        public void Dispose()
        {
            Microsoft.Win32.RegistryKey key = LicenseRegistry.OpenInstantKey().CreateSubKey(LicenseRegistry.GetTransactionsKeyName());
            if (savedStarts == null) key.DeleteValue(StringTable.Get(-1167372187), false);
            else key.SetValue(StringTable.Get(-1167372187), savedStarts);
        }


        private static void SetTrialStarts(int count)
        {
            LicenseRegistry.OpenInstantKey().CreateSubKey(LicenseRegistry.GetTransactionsKeyName()).SetValue(StringTable.Get(-1167372187), ValueConverter.Encrypt(count.ToString()));
        }

        private static int TrialStarts()
        {
            return Convert.ToInt32(ValueConverter.Decrypt(LicenseRegistry.OpenInstantKey().OpenSubKey(LicenseRegistry.GetTransactionsKeyName()).GetValue(StringTable.Get(-1167372187)).ToString()));
        }

        // Shows the reminder as Main does, clicks Launch when asked, closes it, and tells whether
        // Main would open the dashboard.
        private static bool RunReminder(bool launch)
        {
            Assert.False(LicenseRegistry.CheckStoredRegistration());
            AppState.Run = false;
            UpdateReminderForm reminder = new UpdateReminderForm();
            reminder.Show();
            Application.DoEvents();
            if (launch) Field<RadButton>(reminder, "btnLaunch").PerformClick();
            reminder.Close();
            // Closing without launch calls Application.Exit, which leaves a quit message queued;
            // handling it here keeps it from ending the next test's message loop.
            Application.DoEvents();
            return xbrl::Program.MayOpenDashboard();
        }

        [Fact]
        public void LaunchUsesOneTrialStartAndOpensTheDashboard()
        {
            SetTrialStarts(3);
            Assert.True(RunReminder(true));
            Assert.Equal(2, TrialStarts());
        }

        [Fact]
        public void ClosingWithoutLaunchKeepsTheDashboardClosed()
        {
            SetTrialStarts(3);
            Assert.False(RunReminder(false));
            Assert.Equal(3, TrialStarts());
        }

        [Fact]
        public void NoTrialStartLeftKeepsTheDashboardClosed()
        {
            SetTrialStarts(0);
            Assert.False(RunReminder(true));
            Assert.Equal(0, TrialStarts());
        }

        [Fact]
        public void DashboardListsTheInstancesOfTheDatabase()
        {
            string dbPath = DataAccessor.DatabasePath;
            DataAccessor.DatabasePath = Path.Combine(Path.GetTempPath(), "xbrl-" + Guid.NewGuid().ToString("N") + ".db");
            File.Copy(Path.ChangeExtension(dbPath, ".sql"), Path.ChangeExtension(DataAccessor.DatabasePath, ".sql"));
            try
            {
                DataAccessor db = DatabaseFactory.Create();
                Assert.Equal(1, db.ExecuteNonQuery("INSERT INTO EvnolixXDocument VALUES ('a-1', 'Alpha 2024.xbrl', '2024-05-01')"));
                Assert.Equal(1, db.ExecuteNonQuery("INSERT INTO EvnolixXDocument VALUES ('b-2', 'Beta 2024.xbrl', '2024-06-01')"));
                xbrl::MainForm dashboard = new xbrl::MainForm();
                dashboard.Show();
                dashboard.ReloadData();
                RadGridView grid = Field<RadGridView>(dashboard, "radGridViewInstance");
                Assert.Equal(new[] { "Alpha 2024.xbrl", "Beta 2024.xbrl" }, grid.Rows.Select(r => r.Cells["UploadFileName"].Value.ToString()).ToArray());
                dashboard.Close();
            }
            finally
            {
                File.Delete(DataAccessor.DatabasePath);
                File.Delete(Path.ChangeExtension(DataAccessor.DatabasePath, ".sql"));
                DataAccessor.DatabasePath = dbPath;
            }
        }
    }
}
