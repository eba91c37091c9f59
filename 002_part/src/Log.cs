using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// Collects log and debug entries in the log buffers
/// </summary>
public sealed class Log
{
    /// <summary>
    /// Every read and write goes through this field; nothing in this class ever assigns it.
    /// </summary>
    private static LogBuffers _buffers;

    public static bool Enabled;
    public static bool VerboseEnabled;
    /// <summary>
    /// Not read anywhere in this class.
    /// </summary>
    public static int Verbosity;

    static Log()
    {
    }

    /// <summary>
    /// Accession to the log buffers
    /// </summary>
    /// <returns>The current LogBuffers</returns>
    private static LogBuffers GetLogBuffers()
    {
        return _buffers;
    }

    /// <summary>
    /// Detail debugging check
    /// </summary>
    /// <returns>True if detail debugging</returns>
    public static bool IsDetailEnabled()
    {
        // Always false, so the Debug methods never append anything and DebugBuild stays empty.
        return false;
    }

    /// <summary>
    /// Log entry if logging is enabled
    /// </summary>
    /// <param name="entry"></param>
    public static void Write(string entry)
    {
        // Write appends the entry as given, without the "Entry: " prefix that Info adds.
        if (Enabled)
            GetLogBuffers().LogBuild.Append(entry + "\r\n");
    }

    /// <summary>
    /// Info entry if logging is enabled
    /// </summary>
    /// <param name="entry"></param>
    public static void Info(string entry)
    {
        if (Enabled)
            AppendEntry(entry);
    }

    /// <summary>
    /// Info entry if logging or verbose logging is enabled
    /// </summary>
    /// <param name="entry">string</param>
    /// <param name="fullDebug"></param>
    public static void InfoFlagged(string entry, bool fullDebug)
    {
        // The fullDebug argument is not read, so verbose logging alone is enough to record the
        // entry.
        if (Enabled || VerboseEnabled)
            AppendEntry(entry);
    }

    private static void AppendEntry(string entry)
    {
        GetLogBuffers().LogBuild.Append("Entry: " + entry + "\r\n");
    }

    /// <summary>
    /// Warning entry if logging is enabled
    /// </summary>
    /// <param name="entry"></param>
    public static void Warning(string entry)
    {
        if (Enabled)
            AppendWarning(entry);
    }

    /// <summary>
    /// Warning entry if logging or verbose logging is enabled
    /// </summary>
    /// <param name="entry"></param>
    /// <param name="fullDebug"></param>
    public static void WarningFlagged(string entry, bool fullDebug)
    {
        if (Enabled || VerboseEnabled)
            AppendWarning(entry);
    }

    private static void AppendWarning(string entry)
    {
        GetLogBuffers().LogBuild.Append("Warning: " + entry + "\r\n");
    }

    /// <summary>
    /// Trace entry with caller details if logging is enabled
    /// </summary>
    /// <param name="entry"></param>
    public static void Trace(string entry)
    {
        if (Enabled)
            LogShadowAndDebug(entry);
    }

    /// <summary>
    /// Trace entry with caller details if logging or verbose logging is enabled
    /// </summary>
    /// <param name="entry"></param>
    /// <param name="fullDebug"></param>
    public static void TraceFlagged(string entry, bool fullDebug)
    {
        if (Enabled || VerboseEnabled)
            LogShadowAndDebug(entry);
    }

    /// <summary>
    /// Error entry if logging is enabled
    /// </summary>
    /// <param name="entry"></param>
    public static void Error(Exception entry)
    {
        if (Enabled)
            LogShadowAndDebug(entry);
    }

    /// <summary>
    /// Error entry if logging or verbose logging is enabled
    /// </summary>
    /// <param name="entry"></param>
    /// <param name="fullDebug"></param>
    public static void ErrorFlagged(Exception entry, bool fullDebug)
    {
        if (Enabled || VerboseEnabled)
            LogShadowAndDebug(entry);
    }

    /// <summary>
    /// Writes a debug message with its caller if detail debugging is enabled
    /// </summary>
    /// <param name="entry">Text to be debugged</param>
    public static void DebugMessage(string entry)
    {
        if (IsDetailEnabled())
        {
            string trace = string.Empty;
            System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(true);

            // Frame 0 is this method and frame 1 is its public caller, so frame 2 is the code that
            // called the logger; a top-level caller can leave frame 2 null and get only the entry
            // line.
            if (st.GetFrame(2) != null)
            {
                // A lambda's compiler name contains "b__"; the text from just after the last "b"
                // of that marker is kept, so "<Run>b__0" becomes "__0".
                trace = trace + "CLASS - " + st.GetFrame(2).GetMethod().DeclaringType.Name + " : " +
                        (st.GetFrame(2).GetMethod().Name.Contains("b__") ?
                            st.GetFrame(2).GetMethod().Name.Substring(st.GetFrame(2).GetMethod().Name.LastIndexOf("b__") + 1) :
                            st.GetFrame(2).GetMethod().Name) +
                        "   Entry Time: " + DateTime.Now.ToString("hh:mm:ss.ffff") + "\r\n";
            }

            trace = trace + "Entry: " + entry + "\r\n";
            GetLogBuffers().DebugBuild.Append(trace);
        }
    }

    /// <summary>
    /// Writes a debug value if detail debugging is enabled
    /// </summary>
    /// <param name="entry"></param>
    public static void DebugValue(int entry)
    {
        if (IsDetailEnabled())
        {
            string debug = string.Empty;

            // The value -99 is printed as "NULL", so a real -99 cannot be told apart from an
            // absent value.
            debug = debug + "Value: " + (entry.Equals(-99) ? "NULL" : entry.ToString()) + "\r\n";
            debug = debug + "End of entry" + "\r\n";

            GetLogBuffers().DebugBuild.Append(debug);
        }
    }

    /// <summary>
    /// Writes a debug error if detail debugging is enabled
    /// </summary>
    /// <param name="entry"></param>
    public static void DebugException(Exception entry)
    {
        if (IsDetailEnabled())
        {
            string debug = string.Empty;

            // Only one level of inner exception is written; deeper inner messages are dropped.
            debug = debug + "Error: " + entry.Message + (entry.InnerException != null ? "\r\n" + entry.InnerException.Message : string.Empty) + "\r\n";
            debug = debug + "End of error" + "\r\n";

            GetLogBuffers().DebugBuild.Append(debug);
        }
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="entry"></param>
    private static void LogShadowAndDebug(string entry)
    {
        string debug = string.Empty;

        System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(true);

        // Frame 2 is the code that called Trace or TraceFlagged, one level above this helper.
        // Without debug symbols the file name is null and the line is 0.
        debug = debug + "FILE: " + System.IO.Path.GetFileName(st.GetFrame(2).GetFileName()) + "\r\n";
        debug = debug + "METHOD: " + st.GetFrame(2).GetMethod().Name + "\r\n";
        debug = debug + "LINE: " + st.GetFrame(2).GetFileLineNumber().ToString() + "\r\n";
        debug = debug + "Entry: " + entry + "\r\n";
        debug = debug + "Entry Time: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ffff") + "\r\n";
        debug = debug + "End of entry" + "\r\n";

        GetLogBuffers().LogBuild.Append(debug);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="entry"></param>
    private static void LogShadowAndDebug(Exception entry)
    {
        string debug = string.Empty;

        // Built from the exception, so frame 0 is where it was thrown rather than where it is
        // logged. An exception that was never thrown has no frames, and GetFrame(0) then returns
        // null.
        System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(entry, true);

        if (st.GetFrame(0) != null)
        {
            debug = debug + "FILE: " + System.IO.Path.GetFileName(st.GetFrame(0).GetFileName()) + "\r\n";
            debug = debug + "METHOD: " + st.GetFrame(0).GetMethod().Name + "\r\n";
            debug = debug + "LINE: " + st.GetFrame(0).GetFileLineNumber().ToString() + "\r\n";
        }
        debug = debug + "Error: " + entry.Message + (entry.InnerException != null ? "\r\n" + entry.InnerException.Message : string.Empty) + "\r\n";
        debug = debug + "Entry Time: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ffff") + "\r\n";
        debug = debug + "End of error" + "\r\n";

        GetLogBuffers().LogBuild.Append(debug);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <returns></returns>
    public static string GetLog()
    {
        // Returns a snapshot; entries added later do not show up in the returned string.
        return GetLogBuffers().LogBuild.ToString();
    }

    /// <summary>
    /// 
    /// </summary>
    /// <returns></returns>
    public static string GetDebugLog()
    {
        return GetLogBuffers().DebugBuild.ToString();
    }

    /// <summary>
    /// 
    /// </summary>
    public static void ClearDebugLog()
    {
        // Swaps in a new builder instead of clearing the old one, so any string already returned
        // by GetDebugLog is left unchanged.
        GetLogBuffers().DebugBuild = new StringBuilder();
    }

    /// <summary>
    /// 
    /// </summary>
    public static void ClearLog()
    {
        // Only the log buffer is reset; the debug buffer is kept.
        GetLogBuffers().LogBuild = new StringBuilder();
    }
}
