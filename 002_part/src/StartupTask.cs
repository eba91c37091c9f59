using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Runs once before the dashboard opens: creates the program's database beside it on first start.
/// </summary>
internal sealed class StartupTask
{
    public void Run()
    {
        DataAccessor.CreateDatabase();
    }
}

/// <summary>
/// Fetches the news (RSS) files through the updater program beside this one, and waits for it.
/// </summary>
internal static class Updater
{
    public static void DownloadRssFiles()
    {
        Process updater = Process.Start(new ProcessStartInfo(Path.Combine(Application.StartupPath, "Updater.exe"), "/Rss"));
        updater.WaitForExit();
    }
}
