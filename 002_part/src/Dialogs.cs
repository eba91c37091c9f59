using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Telerik.WinControls.UI;

/// <summary>
/// The plain dialogs the dashboard, the trial reminder and the cell-link editor open: each lays
/// out its few controls in code and closes with its OK or Close button.
/// </summary>
public class PlainDialog : RadForm
{
    protected readonly TableLayoutPanel layout = new TableLayoutPanel();
    protected readonly FlowLayoutPanel buttons = new FlowLayoutPanel();

    public PlainDialog(string title)
    {
        Text = title;
        StartPosition = FormStartPosition.CenterParent;
        ClientSize = new System.Drawing.Size(480, 300);
        layout.Dock = DockStyle.Top;
        layout.ColumnCount = 2;
        layout.AutoSize = true;
        buttons.Dock = DockStyle.Bottom;
        buttons.FlowDirection = FlowDirection.RightToLeft;
        buttons.Height = 36;
        Controls.Add(layout);
        Controls.Add(buttons);
    }

    protected Button AddButton(string text, DialogResult result)
    {
        Button button = new Button { Text = text, DialogResult = result };
        buttons.Controls.Add(button);
        if (result == DialogResult.OK) AcceptButton = button;
        if (result == DialogResult.Cancel) CancelButton = button;
        return button;
    }

    protected T AddRow<T>(string label, T control) where T : Control
    {
        layout.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
        control.Dock = DockStyle.Fill;
        layout.Controls.Add(control);
        return control;
    }

    protected T AddFull<T>(T control) where T : Control
    {
        control.Dock = DockStyle.Fill;
        layout.Controls.Add(control);
        layout.SetColumnSpan(control, 2);
        return control;
    }
}

public class AboutForm : PlainDialog
{
    public AboutForm() : base("About " + Application.ProductName)
    {
        AddRow("Product", new Label { Text = Application.ProductName });
        AddRow("Version", new Label { Text = AppState.GetVersionCaption() });
        AddRow("Company", new Label { Text = Application.CompanyName });
        AddButton("OK", DialogResult.OK);
    }
}

public class AboutForm2 : PlainDialog
{
    public AboutForm2() : base(Application.ProductName + " - Details")
    {
        AddRow("Version", new Label { Text = AppState.GetVersionCaption() });
        AddRow("Registered", new Label { Text = AppState.IsRegistered ? AppState.RegisteredUser : "Trial version" });
        AddRow("Computer", new Label { Text = AppState.GetComputerName() });
        AddRow("Platform", new Label { Text = AppState.GetPlatformName() });
        AddRow("Program folder", new Label { Text = Application.StartupPath, AutoSize = true });
        AddButton("Close", DialogResult.Cancel).Click += (s, e) => Close();
    }
}

/// <summary>
/// The folder and report settings that AppState loads from the configuration, saved back there.
/// </summary>
public class SettingsForm : PlainDialog
{
    public SettingsForm() : base("Settings")
    {
        TextBox extracts = AddRow("Solution extracts path", new TextBox { Text = AppState.GetConfigPath() });
        TextBox audit = AddRow("Audit reports", new TextBox { Text = AppState.GetServerAddress() });
        TextBox reports = AddRow("Reports", new TextBox { Text = AppState.GetConnectionLabel() });
        AddButton("Cancel", DialogResult.Cancel);
        AddButton("Save", DialogResult.OK).Click += (s, e) =>
        {
            AppState.SetConfigPath(extracts.Text);
            AppState.SetServerAddress(audit.Text);
            AppState.SetConnectionLabel(reports.Text);
            AppState.SaveSettings();
        };
    }
}

public class OptionsForm : PlainDialog
{
    public OptionsForm() : base("Options")
    {
        CheckBox autoSave = AddFull(new CheckBox { Text = "Save reports automatically", Checked = AppState.GetAutoSaveFlag() });
        AddButton("Cancel", DialogResult.Cancel);
        AddButton("Save", DialogResult.OK).Click += (s, e) =>
        {
            AppState.SetAutoSaveFlag(autoSave.Checked);
            AppState.SaveSettings();
        };
    }
}

/// <summary>
/// The user's notes, kept in Notes.txt beside the program.
/// </summary>
public class NotesForm : PlainDialog
{
    public static string NotesPath = Path.Combine(Application.StartupPath, "Notes.txt");

    public NotesForm() : base("Notes")
    {
        TextBox notes = AddFull(new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Height = 220 });
        if (File.Exists(NotesPath)) notes.Text = File.ReadAllText(NotesPath);
        AddButton("Close", DialogResult.Cancel).Click += (s, e) => Close();
        AddButton("Save", DialogResult.None).Click += (s, e) => File.WriteAllText(NotesPath, notes.Text);
    }
}

/// <summary>
/// The kinds of report the program generates.
/// </summary>
public class ReportForm : PlainDialog
{
    public ReportForm() : base("Reports")
    {
        ListBox list = AddFull(new ListBox { Height = 220 });
        foreach (object report in ColumnCatalog.GetAllowedList()) list.Items.Add(report);
        AddButton("Close", DialogResult.Cancel).Click += (s, e) => Close();
    }
}

/// <summary>
/// The instances in the database, latest upload first.
/// </summary>
public class HistoryForm : PlainDialog
{
    public HistoryForm() : base("History")
    {
        DataGridView grid = AddFull(new DataGridView { ReadOnly = true, Height = 220, AllowUserToAddRows = false });
        grid.DataSource = DatabaseFactory.Create().GetDataTable("SELECT * FROM EvnolixXDocument ORDER BY UploadDateTime DESC");
        AddButton("Close", DialogResult.Cancel).Click += (s, e) => Close();
    }
}

/// <summary>
/// Tells the result of the online key verification; it registers nothing.
/// </summary>
public class VerificationForm : PlainDialog
{
    public VerificationForm(string key, bool verified) : base("Key verification")
    {
        AddRow("Key", new Label { Text = key, AutoSize = true });
        AddFull(new Label { AutoSize = true, Text = verified ? "The key was accepted by the verification service." : "The verification service did not confirm the key." });
        AddButton("Close", DialogResult.Cancel).Click += (s, e) => Close();
    }
}

public class ActivationForm : PlainDialog
{
    public ActivationForm(string key) : base("Activation")
    {
        AddRow("Key", new Label { Text = key, AutoSize = true });
        AddFull(new Label { AutoSize = true, Text = "The key is activated through the vendor's activation service." });
        AddButton("Close", DialogResult.Cancel).Click += (s, e) => Close();
    }
}

/// <summary>
/// The facts of one element with their contexts.
/// </summary>
public class FactDetailsDialog : PlainDialog
{
    private readonly Label userLabel, elementIdLabel, elementNameLabel;
    private readonly DataGridView factsGrid, contextsGrid;

    public FactDetailsDialog() : base("Fact details")
    {
        ClientSize = new System.Drawing.Size(640, 480);
        userLabel = AddRow("User", new Label());
        elementIdLabel = AddRow("Element ID", new Label());
        elementNameLabel = AddRow("Element", new Label());
        factsGrid = AddFull(new DataGridView { Height = 180, AllowUserToAddRows = false });
        contextsGrid = AddFull(new DataGridView { Height = 160, ReadOnly = true, AllowUserToAddRows = false });
        AddButton("Close", DialogResult.Cancel).Click += (s, e) => Close();
    }

    public void SetUserName(string value) { userLabel.Text = value; }
    public void SetElementId(string value) { elementIdLabel.Text = value; }
    public void SetElementName(string value) { elementNameLabel.Text = value; }
    public void SetContextTable(DataTable value) { contextsGrid.DataSource = value; }
    public void SetFactView(DataView value) { factsGrid.DataSource = value; }
}

/// <summary>
/// Edits the value of one period column of a row: the row's "Value" column of that id, and its
/// "Has" flag, which tells whether a value is set.
/// </summary>
public class EditRecordForm : PlainDialog
{
    public EditRecordForm(DataRow row, string columnId) : base("Edit")
    {
        TextBox value = AddRow("Value", new TextBox { Text = ValueConverter.ToText(row["Value" + columnId]) });
        AddButton("Cancel", DialogResult.Cancel);
        AddButton("OK", DialogResult.OK).Click += (s, e) =>
        {
            row["Value" + columnId] = value.Text.Trim() == string.Empty ? (object)DBNull.Value : value.Text;
            row["Has" + columnId] = value.Text.Trim() != string.Empty;
        };
    }
}

/// <summary>
/// A window showing one message under its caption.
/// </summary>
public class MessageWindow : PlainDialog
{
    public MessageWindow(string caption, string message) : base(caption)
    {
        AddFull(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Height = 220, Text = message });
        AddButton("Close", DialogResult.Cancel).Click += (s, e) => Close();
    }
}
