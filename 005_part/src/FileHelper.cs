using System;
using System.Diagnostics;
using System.IO;

public static class FileHelper
{
    public static void fe(string path, bool wait)
    {
        if (path.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || path.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
        {
            Process.Start(path);
            return;
        }
        if (File.Exists(path))
        {
            File.Delete(path);
        }
    }
}
