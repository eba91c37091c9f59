/*
 * Sets up WinForms rendering and Telerik type resolution, then installs a staged file found under
 * the startup folder: the current file is backed up, the staged copy is written over it and then
 * deleted, and the backup is copied back if any step throws. Next it starts an executable from the
 * startup folder twice, with arguments built from the product folder name and from the text of an
 * argument file, ignoring any failure. An unregistered user sees a reminder dialog first. If the
 * dashboard may open, settings load and a startup task runs before MainForm's message loop begins.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Telerik.WinControls;
using System.Diagnostics;

/// <summary>
/// This is the entrance point of program.
/// </summary>
internal static class Program
{
    //---------------------
    // Methods
    //---------------------- 
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    private static void Main()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        RadTypeResolver.Instance.ResolveTypesInCurrentAssembly = true;

        if (File.Exists(Application.StartupPath + StringTable.Get(-1167390115)))
        {
            try
            {
                File.Copy(Application.StartupPath + StringTable.Get(-1167390040), Application.StartupPath + StringTable.Get(-1167390073), true);
                File.Copy(Application.StartupPath + StringTable.Get(-1167390115), Application.StartupPath + StringTable.Get(-1167390040), true);
                File.Delete(Application.StartupPath + StringTable.Get(-1167390115));
            }
            catch
            {
                // The swap failed partway, so the backup made by the first copy is written back
                // over the current file; if this copy also fails, the error is swallowed and
                // startup continues.
                try
                {
                    File.Copy(Application.StartupPath + StringTable.Get(-1167390073), Application.StartupPath + StringTable.Get(-1167390040), true);
                }
                catch
                {
                }
            }
        }
        try
        {
            ProcessStartInfo startInf = new ProcessStartInfo();
            startInf.FileName = Application.StartupPath + StringTable.Get(-1167390062);
            startInf.Arguments = StringTable.Get(-1167389970) + AppState.ProductFolderName + StringTable.Get(-1167389966);
            Process.Start(startInf);
            startInf = new ProcessStartInfo();
            startInf.FileName = Application.StartupPath + StringTable.Get(-1167390062);
            startInf.Arguments = StringTable.Get(-1167389970) + ReadArgumentFile() + StringTable.Get(-1167390010);
            Process.Start(startInf);
        }
        catch
        {
        }
        // ShowDialog blocks until the reminder closes, so the dashboard check below reads state
        // only after the dialog has finished.
        if (LicenseRegistry.CheckStoredRegistration() == false)
        {
            UpdateReminderForm act = new UpdateReminderForm();
            act.ShowDialog();
        }
        // The dashboard opens for a registered user, or for a trial user once the reminder has
        // used one trial start; otherwise Main returns without opening it.
        if (MayOpenDashboard())
        {
            // Settings are loaded before the startup task runs and before the main form is
            // created.
            AppState.LoadSettings();
            StartupTask lvUp = new StartupTask();
            lvUp.Run();
            Application.Run(new MainForm());
        }
    }

    internal static bool MayOpenDashboard()
    {
        return AppState.IsRegistered || (AppState.IsUnlicensed && AppState.Run);
    }

    private static string ReadArgumentFile()
    {
        // The string-table default is returned when the file cannot be read for any reason;
        // otherwise the whole file text is returned unchanged.
        string reto = StringTable.Get(-1167390003);

        try
        {
            reto = File.ReadAllText(Application.StartupPath + StringTable.Get(-1167389995));
        }
        catch
        {
        }

        return reto;
    }
}
