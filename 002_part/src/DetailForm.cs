/*
 * Shows, in a Telerik dialog, the records for one selected key in a read-only grid, with add,
 * edit, delete, a cell-link editor and a report file for the current row. Two static helpers
 * follow: one zips a file or restores a file from an archive, and one sends a templated web
 * request and reads two values from its XML reply. The key and owner name must be set before the
 * dialog is shown, because its Load handler calls LoadRecords, which reads both. Add, edit and a
 * successful delete call LoadRecords again to rebind the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using Telerik.WinControls;
using Telerik.WinControls.UI;

public sealed class DetailForm : RadForm
{
    private IContainer components;
    private RadButton closeButton;
    private RadButton addButton;
    private RadButton editButton;
    private RadButton deleteButton;
    private RadLabel titleLabel;
    private RadButton openEditorButton;
    private RadPanel buttonPanel;
    private RadPanel gridPanel;
    private RadGridView grid;
    private RadButton generateReportButton;
    /// <summary>
    /// Filters the grid query and is passed to RecordEditForm as the user id; it stays null until a
    /// setter runs.
    /// </summary>
    private string selectedKey;
    private string ownerName;
    private SpreadReportBuilder reportBuilder;

    public DetailForm()
    {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out a bottom button bar and a fill-docked grid of seven columns. The two hidden columns
    /// carry the record id and a second value that the row actions read from the current row. Enter
    /// triggers Add and Escape closes the dialog. Delete needs confirmation and a current row, then
    /// runs two statements keyed on the escaped record id. It reports failure only when the second
    /// statement returns -1.
    /// </summary>
    private void InitializeComponent()
    {
        GridViewTextBoxColumn gridViewTextBoxColumn1 = new GridViewTextBoxColumn();
        GridViewTextBoxColumn gridViewTextBoxColumn2 = new GridViewTextBoxColumn();
        GridViewTextBoxColumn gridViewTextBoxColumn3 = new GridViewTextBoxColumn();
        GridViewTextBoxColumn gridViewTextBoxColumn4 = new GridViewTextBoxColumn();
        GridViewTextBoxColumn gridViewTextBoxColumn5 = new GridViewTextBoxColumn();
        GridViewTextBoxColumn gridViewTextBoxColumn6 = new GridViewTextBoxColumn();
        GridViewTextBoxColumn gridViewTextBoxColumn7 = new GridViewTextBoxColumn();
        closeButton = new RadButton();
        addButton = new RadButton();
        editButton = new RadButton();
        deleteButton = new RadButton();
        titleLabel = new RadLabel();
        openEditorButton = new RadButton();
        buttonPanel = new RadPanel();
        generateReportButton = new RadButton();
        gridPanel = new RadPanel();
        grid = new RadGridView();
        ((System.ComponentModel.ISupportInitialize)(closeButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(addButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(editButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(deleteButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(titleLabel)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(openEditorButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(buttonPanel)).BeginInit();
        buttonPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(generateReportButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(gridPanel)).BeginInit();
        gridPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(grid)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(grid.MasterTemplate)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
        SuspendLayout();
        closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        closeButton.Location = new System.Drawing.Point(445, 6);
        closeButton.Name = StringTable.Get(-1167392735);
        closeButton.Size = new System.Drawing.Size(59, 24);
        closeButton.TabIndex = 4;
        closeButton.Text = StringTable.Get(-1167390356);
        closeButton.Click += new EventHandler((sender, args) =>
        {
            this.Close();
        });
        addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        addButton.Location = new System.Drawing.Point(249, 6);
        addButton.Name = StringTable.Get(-1167392706);
        addButton.Size = new System.Drawing.Size(59, 24);
        addButton.TabIndex = 0;
        addButton.Text = StringTable.Get(-1167392768);
        addButton.Click += new EventHandler((sender, args) =>
        {
            RecordEditForm editForm = new RecordEditForm();
            editForm.SetMode(StringTable.Get(-1167392132));
            editForm.SetUserId(this.GetSelectedKey());
            editForm.Text = this.ownerName + StringTable.Get(-1167392191);
            editForm.ShowDialog(this);
            this.LoadRecords();
        });
        editButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        editButton.Location = new System.Drawing.Point(314, 6);
        editButton.Name = StringTable.Get(-1167392745);
        editButton.Size = new System.Drawing.Size(59, 24);
        editButton.TabIndex = 2;
        editButton.Text = StringTable.Get(-1167392666);
        editButton.Click += new EventHandler(this.EditButton_Click);
        deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        deleteButton.Location = new System.Drawing.Point(381, 6);
        deleteButton.Name = StringTable.Get(-1167392662);
        deleteButton.Size = new System.Drawing.Size(59, 24);
        deleteButton.TabIndex = 3;
        deleteButton.Text = StringTable.Get(-1167392645);
        deleteButton.Click += new EventHandler((sender, args) =>
        {
            bool confirmed = MessageService.Confirm(StringTable.Get(-1167391556)) == System.Windows.Forms.DialogResult.Yes && this.grid.CurrentRow != null;
            if (confirmed)
            {
                string recordId = ValueConverter.ToText(this.grid.CurrentRow.Cells[StringTable.Get(-1167391867)].Value);
                DataAccessor db = DatabaseFactory.Create();
                string sql = StringTable.Get(-1167391515) + ValueConverter.EscapeSql(recordId) + StringTable.Get(-1167388884);
                int result = db.ExecuteNonQuery(sql);
                sql = StringTable.Get(-1167391535) + ValueConverter.EscapeSql(recordId) + StringTable.Get(-1167388884);
                result = db.ExecuteNonQuery(sql);
                if (result == -1)
                {
                    System.Windows.Forms.MessageBox.Show(StringTable.Get(-1167390968), StringTable.Get(-1167390867), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    return;
                }
                this.LoadRecords();
            }
        });
        titleLabel.Font = new System.Drawing.Font(StringTable.Get(-1167392691), 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        titleLabel.Location = new System.Drawing.Point(12, 8);
        titleLabel.Name = StringTable.Get(-1167392676);
        titleLabel.Size = new System.Drawing.Size(2, 2);
        titleLabel.TabIndex = 12;
        openEditorButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        openEditorButton.Font = new System.Drawing.Font(StringTable.Get(-1167392691), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        openEditorButton.Location = new System.Drawing.Point(511, 6);
        openEditorButton.Name = StringTable.Get(-1167392599);
        openEditorButton.Size = new System.Drawing.Size(160, 24);
        openEditorButton.TabIndex = 5;
        openEditorButton.Text = StringTable.Get(-1167392634);
        openEditorButton.Click += new EventHandler(OpenEditorButton_Click);
        buttonPanel.Controls.Add(this.generateReportButton);
        buttonPanel.Controls.Add(this.addButton);
        buttonPanel.Controls.Add(this.closeButton);
        buttonPanel.Controls.Add(this.openEditorButton);
        buttonPanel.Controls.Add(this.editButton);
        buttonPanel.Controls.Add(this.deleteButton);
        buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        buttonPanel.Location = new System.Drawing.Point(0, 300);
        buttonPanel.Name = StringTable.Get(-1167390351);
        buttonPanel.Size = new System.Drawing.Size(674, 35);
        buttonPanel.TabIndex = 0;
        generateReportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        generateReportButton.Location = new System.Drawing.Point(7, 6);
        generateReportButton.Name = StringTable.Get(-1167392613);
        generateReportButton.Size = new System.Drawing.Size(152, 24);
        generateReportButton.TabIndex = 1;
        generateReportButton.Text = StringTable.Get(-1167392533);
        generateReportButton.Click += new EventHandler(GenerateReportButton_Click);
        gridPanel.Controls.Add(this.grid);
        gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        gridPanel.Location = new System.Drawing.Point(0, 0);
        gridPanel.Name = StringTable.Get(-1167390430);
        gridPanel.Size = new System.Drawing.Size(674, 300);
        gridPanel.TabIndex = 16;
        grid.BackColor = System.Drawing.Color.FromArgb(255, 191, 219, 255);
        grid.Cursor = System.Windows.Forms.Cursors.Default;
        grid.Dock = System.Windows.Forms.DockStyle.Fill;
        grid.Font = new System.Drawing.Font(StringTable.Get(-1167392691), 8.25F);
        grid.ForeColor = System.Drawing.Color.Black;
        grid.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        grid.Location = new System.Drawing.Point(0, 0);
        grid.MasterTemplate.AllowAddNewRow = false;
        grid.MasterTemplate.AllowColumnChooser = false;
        grid.MasterTemplate.AllowColumnReorder = false;
        grid.MasterTemplate.AllowDeleteRow = false;
        grid.MasterTemplate.AllowDragToGroup = false;
        grid.MasterTemplate.AllowEditRow = false;
        grid.MasterTemplate.AllowRowReorder = true;
        grid.MasterTemplate.AllowRowResize = false;
        grid.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
        gridViewTextBoxColumn1.AllowGroup = false;
        gridViewTextBoxColumn1.EnableExpressionEditor = false;
        gridViewTextBoxColumn1.FieldName = StringTable.Get(-1167392567);
        gridViewTextBoxColumn1.HeaderText = StringTable.Get(-1167391964);
        gridViewTextBoxColumn1.Name = StringTable.Get(-1167392567);
        gridViewTextBoxColumn1.ReadOnly = true;
        gridViewTextBoxColumn1.Width = 225;
        gridViewTextBoxColumn2.AllowGroup = false;
        gridViewTextBoxColumn2.EnableExpressionEditor = false;
        gridViewTextBoxColumn2.FieldName = StringTable.Get(-1167391943);
        gridViewTextBoxColumn2.HeaderText = StringTable.Get(-1167391978);
        gridViewTextBoxColumn2.Name = StringTable.Get(-1167391943);
        gridViewTextBoxColumn2.ReadOnly = true;
        gridViewTextBoxColumn2.Width = 124;
        gridViewTextBoxColumn3.AllowGroup = false;
        gridViewTextBoxColumn3.EnableExpressionEditor = false;
        gridViewTextBoxColumn3.FieldName = StringTable.Get(-1167391899);
        gridViewTextBoxColumn3.HeaderText = StringTable.Get(-1167391887);
        gridViewTextBoxColumn3.Name = StringTable.Get(-1167391899);
        gridViewTextBoxColumn3.ReadOnly = true;
        gridViewTextBoxColumn3.Width = 102;
        gridViewTextBoxColumn4.AllowGroup = false;
        gridViewTextBoxColumn4.EnableExpressionEditor = false;
        gridViewTextBoxColumn4.FieldName = StringTable.Get(-1167391928);
        gridViewTextBoxColumn4.HeaderText = StringTable.Get(-1167391827);
        gridViewTextBoxColumn4.Name = StringTable.Get(-1167391928);
        gridViewTextBoxColumn4.ReadOnly = true;
        gridViewTextBoxColumn4.Width = 100;
        gridViewTextBoxColumn5.AllowGroup = false;
        gridViewTextBoxColumn5.EnableExpressionEditor = false;
        gridViewTextBoxColumn5.FieldName = StringTable.Get(-1167391867);
        gridViewTextBoxColumn5.HeaderText = StringTable.Get(-1167391867);
        gridViewTextBoxColumn5.IsVisible = false;
        gridViewTextBoxColumn5.Name = StringTable.Get(-1167391867);
        gridViewTextBoxColumn5.ReadOnly = true;
        gridViewTextBoxColumn5.Width = 80;
        gridViewTextBoxColumn6.EnableExpressionEditor = false;
        gridViewTextBoxColumn6.FieldName = StringTable.Get(-1167391856);
        gridViewTextBoxColumn6.HeaderText = StringTable.Get(-1167391856);
        gridViewTextBoxColumn6.IsVisible = false;
        gridViewTextBoxColumn6.Name = StringTable.Get(-1167391856);
        gridViewTextBoxColumn6.ReadOnly = true;
        gridViewTextBoxColumn7.EnableExpressionEditor = false;
        gridViewTextBoxColumn7.FieldName = StringTable.Get(-1167391775);
        gridViewTextBoxColumn7.HeaderText = StringTable.Get(-1167391750);
        gridViewTextBoxColumn7.Name = StringTable.Get(-1167391775);
        gridViewTextBoxColumn7.Width = 126;
        grid.MasterTemplate.Columns.AddRange(new GridViewDataColumn[] {
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewTextBoxColumn4,
            gridViewTextBoxColumn5,
            gridViewTextBoxColumn6,
            gridViewTextBoxColumn7});
        grid.MasterTemplate.EnableGrouping = false;
        grid.MasterTemplate.EnableSorting = false;
        grid.MasterTemplate.ShowFilteringRow = false;
        grid.MasterTemplate.ShowRowHeaderColumn = false;
        grid.Name = StringTable.Get(-1167391787);
        grid.RightToLeft = System.Windows.Forms.RightToLeft.No;
        grid.RootElement.ForeColor = System.Drawing.Color.Black;
        grid.ShowGroupPanel = false;
        grid.Size = new System.Drawing.Size(674, 300);
        grid.TabIndex = 0;
        grid.Text = StringTable.Get(-1167392201);
        this.AcceptButton = this.addButton;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.closeButton;
        ClientSize = new System.Drawing.Size(674, 335);
        this.Controls.Add(this.gridPanel);
        this.Controls.Add(this.buttonPanel);
        this.Controls.Add(this.titleLabel);
        Margin = new System.Windows.Forms.Padding(2);
        MinimizeBox = false;
        Name = StringTable.Get(-1167392254);
        this.RootElement.ApplyShapeToControl = true;
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        Text = StringTable.Get(-1167392153);
        this.Load += new EventHandler((sender, args) =>
        {
            this.LoadRecords();
        });
        ((System.ComponentModel.ISupportInitialize)(closeButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(addButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(editButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(deleteButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(titleLabel)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(openEditorButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(buttonPanel)).EndInit();
        buttonPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(generateReportButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(gridPanel)).EndInit();
        gridPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(grid.MasterTemplate)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(grid)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    public string GetSelectedKey()
    {
        return this.selectedKey;
    }

    public void SetSelectedKey(string value)
    {
        this.selectedKey = value;
    }

    public string GetOwnerName()
    {
        return this.ownerName;
    }

    public void SetOwnerName(string value)
    {
        this.ownerName = value;
    }

    public void SetFileName(string value) { SetSelectedKey(value); }
    public void SetUploadFileName(string value) { SetOwnerName(value); }

    /// <summary>
    /// Passes the current row's record id as well as the user id, and uses a different mode string
    /// from Add. ShowDialog blocks until the editor closes, so the reload sees its changes.
    /// </summary>
    private void EditButton_Click(object sender, EventArgs e)
    {
        if (this.grid.CurrentRow != null)
        {
            RecordEditForm editForm = new RecordEditForm();
            editForm.SetMode(StringTable.Get(-1167392089));
            editForm.SetRecordId(ValueConverter.ToText(this.grid.CurrentRow.Cells[StringTable.Get(-1167391867)].Value));
            editForm.SetUserId(this.GetSelectedKey());
            editForm.Text = this.ownerName + StringTable.Get(-1167392191);
            editForm.ShowDialog(this);
            this.LoadRecords();
        }
    }

    /// <summary>
    /// Splices the escaped selected key between two fixed query fragments and binds the returned
    /// DataTable as the grid source, replacing the earlier rows.
    /// </summary>
    private void LoadRecords()
    {
        this.titleLabel.Text = StringTable.Get(-1167392088) + this.GetOwnerName();
        DataAccessor db = DatabaseFactory.Create();
        string sql = StringTable.Get(-1167392124) + ValueConverter.EscapeSql(this.GetSelectedKey()) + StringTable.Get(-1167391663);
        System.Data.DataTable table = db.GetDataTable(sql);
        this.grid.DataSource = table;
    }

    /// <summary>
    /// Only when the new editor reports isInitialized as false is it titled, attached, shown and
    /// this dialog closed. Otherwise only the wait cursor is cleared and this dialog stays open.
    /// </summary>
    private void OpenEditorButton_Click(object sender, EventArgs e)
    {
        if (this.grid.CurrentRow != null)
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            CellLinkEditorForm editor = new CellLinkEditorForm(ValueConverter.ToText(this.grid.CurrentRow.Cells[StringTable.Get(-1167391867)].Value), ValueConverter.ToText(this.grid.CurrentRow.Cells[StringTable.Get(-1167391856)].Value));
            if (!editor.isInitialized)
            {
                // string.Concat treats a null cell value as empty. The title is the owner name, a
                // separator, the seventh-column value, another separator and the first-column
                // text.
                object[] titleParts = new object[5];
                titleParts[0] = this.ownerName;
                titleParts[1] = StringTable.Get(-1167390909);
                titleParts[2] = this.grid.CurrentRow.Cells[StringTable.Get(-1167391775)].Value;
                titleParts[3] = StringTable.Get(-1167388850);
                titleParts[4] = ValueConverter.ToText(this.grid.CurrentRow.Cells[StringTable.Get(-1167392567)].Value);
                editor.Text = string.Concat(titleParts);
                // If no open form has that name, the editor opens as a top-level window.
                foreach (Form openForm in System.Windows.Forms.Application.OpenForms)
                {
                    if (openForm.Name == StringTable.Get(-1167390801))
                    {
                        editor.MdiParent = openForm;
                        break;
                    }
                }
                editor.Show();
                editor.BringToFront();
                editor.Activate();
                this.Cursor = System.Windows.Forms.Cursors.Default;
                this.Close();
            }
            else
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }
    }

    /// <summary>
    /// Cancelling the file dialog does nothing. Otherwise the report is generated from fields of
    /// the current row, and any exception is shown by MessageService rather than propagated. The
    /// cursor is reset afterwards.
    /// </summary>
    private void GenerateReportButton_Click(object sender, EventArgs e)
    {
        System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
        openFileDialog.Title = StringTable.Get(-1167390799);
        openFileDialog.Filter = StringTable.Get(-1167390831);
        openFileDialog.FileName = string.Empty;
        if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            string fileName = openFileDialog.FileName;
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                // LoadRecords binds a DataTable, so the bound item is a DataRowView; one field
                // read here is not bound to any grid column.
                System.Data.DataRowView dataRowView = this.grid.CurrentRow.DataBoundItem as System.Data.DataRowView;
                this.reportBuilder = new SpreadReportBuilder(ValueConverter.ToText(dataRowView[StringTable.Get(-1167391943)]), ValueConverter.ToText(dataRowView[StringTable.Get(-1167390764)]));
                this.reportBuilder.GenerateReport(fileName, ValueConverter.ToText(dataRowView[StringTable.Get(-1167391856)]), ValueConverter.ToText(dataRowView[StringTable.Get(-1167391867)]));
                MessageService.ShowInfo(StringTable.Get(-1167391199));
            }
            catch (Exception exception)
            {
                MessageService.ShowException(exception);
            }
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
    }
}

internal sealed class FileTransfer
{
    public FileTransfer()
    {
    }

    public static void ExportFile(string sourcePath, string archivePath) { CompressFile(sourcePath, archivePath); }
    public static void ImportFile(string archivePath, string targetPath) { RestoreArchive(archivePath, targetPath); }

    /// <summary>
    /// Writes one entry named after the source file without its directory, at the highest
    /// compression level, copying in 4096-byte chunks. The count is checked after writing, so the
    /// last pass writes zero bytes. A 10,000-byte file takes reads of 4096, 4096, 1808 and 0 bytes.
    /// </summary>
    public static void CompressFile(string sourcePath, string archivePath)
    {
        try
        {
            using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream zipOutputStream = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(System.IO.File.Create(archivePath)))
            {
                zipOutputStream.SetLevel(9);
                byte[] buffer = new byte[4096];
                ICSharpCode.SharpZipLib.Zip.ZipEntry entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(System.IO.Path.GetFileName(sourcePath));
                entry.DateTime = System.DateTime.Now;
                zipOutputStream.PutNextEntry(entry);
                using (System.IO.FileStream fileStream = System.IO.File.OpenRead(sourcePath))
                {
                    int count;
                    do
                    {
                        count = fileStream.Read(buffer, 0, buffer.Length);
                        zipOutputStream.Write(buffer, 0, count);
                    }
                    while (count > 0);
                }
                zipOutputStream.Finish();
                zipOutputStream.Close();
            }
            MessageService.ShowInfo(StringTable.Get(-1167391217));
        }
        catch (Exception)
        {
            MessageService.ShowError(StringTable.Get(-1167391124));
        }
    }

    /// <summary>
    /// The backup sits in the target's directory, named from fixed fragments around the target's
    /// name without its extension. The target is copied to the backup and deleted before
    /// extraction. A failure at any later step therefore reaches the catch, which copies the backup
    /// back.
    /// </summary>
    internal static void RestoreArchive(string archivePath, string targetPath)
    {
        string backupPath = System.IO.Path.GetDirectoryName(targetPath) + StringTable.Get(-1167388794) + System.IO.Path.GetFileNameWithoutExtension(targetPath) + StringTable.Get(-1167391154);
        try
        {
            if (System.IO.File.Exists(backupPath))
            {
                System.IO.File.Delete(backupPath);
            }
            System.IO.File.Copy(targetPath, backupPath);
            System.IO.File.Delete(targetPath);
            using (ICSharpCode.SharpZipLib.Zip.ZipInputStream zipInputStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(System.IO.File.OpenRead(archivePath)))
            {
                // Each entry recreates targetPath with File.Create, so with several entries only
                // the last one's bytes remain; entry names are ignored.
                while (zipInputStream.GetNextEntry() != null)
                {
                    using (System.IO.FileStream fileStream = System.IO.File.Create(targetPath))
                    {
                        int count = 2048;
                        byte[] buffer = new byte[2048];
                        while (true)
                        {
                            count = zipInputStream.Read(buffer, 0, buffer.Length);
                            if (count <= 0)
                            {
                                break;
                            }
                            fileStream.Write(buffer, 0, count);
                        }
                    }
                }
            }
            MessageService.ShowInfo(StringTable.Get(-1167391147));
        }
        catch (Exception)
        {
            MessageService.ShowError(StringTable.Get(-1167391056));
            // If this copy also fails, for example because a missing target meant no backup was
            // made, the error is swallowed.
            try
            {
                System.IO.File.Copy(backupPath, targetPath, true);
            }
            catch
            {
            }
        }
    }
}

internal sealed class LookupParser
{
    public LookupParser()
    {
    }

    /// <summary>
    /// Read once when the type is first used; each call substitutes the caller's value for a fixed
    /// placeholder.
    /// </summary>
    private static string requestTemplate = StringTable.Get(-1167342743);

    public static System.Collections.Generic.Dictionary<string, string> retrieveGaapLabel(string value) { return PostAndParseResult(value); }

    /// <summary>
    /// Returns both preset keys, each filled from the first element of its tag in the XML reply,
    /// trimmed and with one fragment replaced. A key is left empty if its tag is absent. Any
    /// exception, including a non-success HTTP status raised by GetResponse, yields null.
    /// </summary>
    public static System.Collections.Generic.Dictionary<string, string> PostAndParseResult(string value)
    {
        try
        {
            // This setting is process-wide on ServicePointManager, so it affects every later
            // request, not only this one.
            System.Net.ServicePointManager.Expect100Continue = false;
            System.Net.HttpWebRequest httpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(StringTable.Get(-1167343442));
            httpWebRequest.Headers.Clear();
            httpWebRequest.Method = StringTable.Get(-1167343377);
            string body = requestTemplate.Replace(StringTable.Get(-1167343374), value);
            // StreamWriter writes UTF-8 without a byte order mark by default, so this count
            // matches the bytes sent. Ten ASCII characters plus one two-byte character give 12.
            httpWebRequest.ContentLength = System.Text.Encoding.UTF8.GetByteCount(body);
            httpWebRequest.Headers.Add(StringTable.Get(-1167343420), string.Empty);
            httpWebRequest.ContentType = StringTable.Get(-1167343403);
            System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(httpWebRequest.GetRequestStream());
            streamWriter.Write(body);
            streamWriter.Close();
            System.Net.HttpWebResponse httpWebResponse = (System.Net.HttpWebResponse)httpWebRequest.GetResponse();
            System.IO.StreamReader streamReader = new System.IO.StreamReader(httpWebResponse.GetResponseStream());
            string responseText = streamReader.ReadToEnd();
            streamReader.Close();
            System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
            // With no resolver, LoadXml fetches no external DTDs or entities named in the reply.
            xmlDocument.XmlResolver = null;
            xmlDocument.LoadXml(responseText);
            System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
            dictionary[StringTable.Get(-1167369834)] = string.Empty;
            dictionary[StringTable.Get(-1167380684)] = string.Empty;
            System.Xml.XmlNodeList xmlNodeList = xmlDocument.GetElementsByTagName(StringTable.Get(-1167342793));
            if (xmlNodeList.Count > 0)
            {
                dictionary[StringTable.Get(-1167369834)] = xmlNodeList[0].InnerText.Trim().Replace(StringTable.Get(-1167388777), StringTable.Get(-1167380018));
            }
            xmlNodeList = xmlDocument.GetElementsByTagName(StringTable.Get(-1167342829));
            if (xmlNodeList.Count > 0)
            {
                dictionary[StringTable.Get(-1167380684)] = xmlNodeList[0].InnerText.Trim().Replace(StringTable.Get(-1167388777), StringTable.Get(-1167380018));
            }
            return dictionary;
        }
        catch (Exception)
        {
        }
        return null;
    }
}
