using System;
using System.Windows.Forms;

/// <summary>
/// Message boxes of the program under the names its forms call them by, all titled with the
/// product name. Exceptions passed to the log methods are written to the error output only.
/// </summary>
internal static class MessageService
{
    // The message box every method shows; tests put a recorder in its place.
    internal static Func<string, string, MessageBoxButtons, MessageBoxIcon, DialogResult> Box = MessageBox.Show;

    public static void ShowInfo(string message)
    {
        Box(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    public static void ShowWarning(string message)
    {
        Box(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    public static void ShowError(string message)
    {
        Box(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    public static void ShowException(Exception ex)
    {
        ShowError(ex.Message);
    }

    public static DialogResult AskYesNo(string message)
    {
        return Box(message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
    }

    public static DialogResult PromptQuestion(string message)
    {
        return Box(message, Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
    }

    public static void WriteDetailsLog(Exception ex)
    {
        Console.Error.WriteLine(ex);
    }

    public static void ShowMessage(string message) { ShowInfo(message); }
    public static void ShowInformation(string message) { ShowInfo(message); }
    public static void Info(string message) { ShowInfo(message); }
    public static void aod(string message) { ShowInfo(message); }
    public static void IsMessageValidationShow(string message) { ShowInfo(message); }
    public static void Error(string message) { ShowError(message); }
    public static void aoc(string message) { ShowError(message); }
    public static void ConfirmDialog(string message) { ShowError(message); }
    public static void PromptError(Exception ex) { ShowException(ex); }
    public static void debug(Exception ex) { WriteDetailsLog(ex); }
    public static DialogResult Confirm(string message) { return AskYesNo(message); }
    public static DialogResult aof(string message) { return AskYesNo(message); }
}
