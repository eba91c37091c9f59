/*
 * Shows a bookmark table in a read-only grid and can export it to an Excel workbook, with most
 * actions passed to an owning CellLinkEditorForm. The constructor stores the table and flags, and
 * Load binds the grid to _bkData. Load also reveals the extra buttons and the double-click handler
 * when the header flag is set. Export fills one sheet, asks the user where to save it and writes
 * it with SaveExcel. ReportParameters is a plain holder of report settings.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using Telerik.WinControls;
using Telerik.WinControls.UI;

public sealed class ExportGridForm : RadForm
{
    private const string DateFormat = @"yyyy-MM-dd hh-mm-ss";
    private const string ReportDateFormat = @"MM/dd/yyyy";
    private const string DateLabelFormat = @"dddd, MMMM d, yyyy";
    private const string ReportTitleText = @"Report Title: ";
    private const string UserNameText = @"User Name: ";
    private const string ReportTimeText = @"Report Time: ";
    private const string TableNameHeader = @"Table Name";
    private const string LabelHeader = @"Label";
    private const string HyperlinkHeader = @"Hyperlink";
    /// <summary>
    /// The suggested file name always ends with this extension, whatever the dialog filter shows.
    /// </summary>
    private const string FileExtension = @".BluePrint";
    private const string ConsolidatedText = @"Consolidated";
    private const string SeparateText = @"Separate";
    private const string ExcelFilter = @"XL files|*.xlsx";
    /// <summary>
    /// The suggested name joins these parts: prefix, cleaned language code, "_", Consolidated or
    /// Separate, generation mode, "_", timestamp and extension. For example, a language code
    /// "A_B(C)" is cleaned to "ABC".
    /// </summary>
    private const string FilePrefix = @"'s BookMarks Business ";
    private const string ExportSuccessMessage = @"Bookmarks exported successfully";

    /// <summary>
    /// Read only in the Load handler. When true, it shows the date label and the embed and
    /// reconcile buttons, and it hooks the grid's double-click handler.
    /// </summary>
    private Boolean _allowTableHeader;
    private CellLinkEditorForm owner;
    private Granularity.GenerationMode _generationMode;
    /// <summary>
    /// The grid binds to this table at Load, and export reads its LineCount, TableName and Label
    /// columns. SetGridData replaces it.
    /// </summary>
    private DataTable _bkData = new DataTable();
    private FpSpread _spread = new FpSpread();
    /// <summary>
    /// Sheet row cursor for export. It is reset to 5 because rows 0–2 hold title, user and time,
    /// row 3 is blank and row 4 holds headers. Three data rows therefore fill rows 5–7.
    /// </summary>
    private int _totalrows;
    private SaveFileDialog _saveFileDialog = new SaveFileDialog();

    public ExportGridForm(DataTable dt, Boolean allow, System.Windows.Forms.Form pObjMemberInsertLookup, Granularity.GenerationMode pMode)
    {
        InitializeComponent();

        _bkData = dt;
        _allowTableHeader = allow;
        // The cast gives null for any other form type. The handlers that use owner then return
        // without acting, and Close only closes this form.
        owner = pObjMemberInsertLookup as CellLinkEditorForm;
        _generationMode = pMode;

        bmEmbedButton.ToolTipTextNeeded += new ToolTipTextNeededEventHandler(RadButton3_ToolTipTextNeeded);
    }

    void RadButton3_ToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e)
    {
        e.ToolTipText = "Click for save bookmarks to excel";
    }

    private void BkGridView_CellDoubleClick(object sender, GridViewCellEventArgs e)
    {
        if (owner != null)
        {
            // Only a top-level form is minimized; otherwise the window state is left unchanged.
            if (this.TopLevel)
            {
                this.WindowState = FormWindowState.Minimized;
            }
            // Every "AFRS:" in the tag becomes "FRS:" before lookup. For example, "AFRS:X1"
            // becomes "FRS:X1".
            owner.SelectByCode(ValueConverter.ToText(e.Row.Cells["TableName"].Value).Replace("AFRS:", "FRS:"));
        }
    }

    private void BmEmbedButton_Click(object sender, EventArgs e)
    {
        if (owner != null)
        {
            // The button is hidden before the form is handed to the owner, so it cannot trigger a
            // second embed.
            bmEmbedButton.Visible = false;
            owner.EmbedForm(this);
        }
    }

    private void BmBookmarksTable_ToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e)
    {
        GridDataCellElement gridDataCell = sender as GridDataCellElement;
        if (gridDataCell != null)
        {
            // Only data cells get a tooltip, and it shows their full text, which a narrow column
            // may cut off.
            e.ToolTipText = gridDataCell.Text;
        }
    }

    internal void SetGridData(DataTable bkDataTable)
    {
        // The grid is rebound here, and the Excel export reads the same table through _bkData.
        _bkData = bkDataTable;
        bmBookmarksTable.DataSource = bkDataTable;
    }

    #region Component Designer generated code

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        GridViewTextBoxColumn gvtbcLineCount = new GridViewTextBoxColumn();
        GridViewTextBoxColumn gvtbcTableName = new GridViewTextBoxColumn();
        GridViewTextBoxColumn gvtbc = new GridViewTextBoxColumn();
        this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
        this.bmBookmarksTable = new Telerik.WinControls.UI.RadGridView();
        this.radPanel2 = new Telerik.WinControls.UI.RadPanel();
        this.bmExportToExcelButton = new Telerik.WinControls.UI.RadButton();
        this.bmReconcileReportButton = new Telerik.WinControls.UI.RadButton();
        this.bmEmbedButton = new Telerik.WinControls.UI.RadButton();
        this.bmDateLabel = new Telerik.WinControls.UI.RadLabel();
        this.bmCancelButton = new Telerik.WinControls.UI.RadButton();
        ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).BeginInit();
        this.radPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.bmBookmarksTable)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.bmBookmarksTable.MasterTemplate)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.radPanel2)).BeginInit();
        this.radPanel2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.bmExportToExcelButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.bmReconcileReportButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.bmEmbedButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.bmDateLabel)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.bmCancelButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
        this.SuspendLayout();
        this.radPanel1.Controls.Add(this.bmBookmarksTable);
        this.radPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.radPanel1.Location = new System.Drawing.Point(0, 0);
        this.radPanel1.Name = "radPanel1";
        this.radPanel1.Size = new System.Drawing.Size(637, 397);
        this.radPanel1.TabIndex = 0;
        this.radPanel1.Text = "radPanel1";
        this.bmBookmarksTable.AutoSizeRows = true;
        this.bmBookmarksTable.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
        this.bmBookmarksTable.Cursor = System.Windows.Forms.Cursors.Default;
        this.bmBookmarksTable.Dock = System.Windows.Forms.DockStyle.Fill;
        this.bmBookmarksTable.Font = new System.Drawing.Font("Verdana", 8F);
        this.bmBookmarksTable.ForeColor = System.Drawing.Color.Black;
        this.bmBookmarksTable.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.bmBookmarksTable.Location = new System.Drawing.Point(0, 0);
        this.bmBookmarksTable.MasterTemplate.AllowAddNewRow = false;
        this.bmBookmarksTable.MasterTemplate.AllowCellContextMenu = false;
        this.bmBookmarksTable.MasterTemplate.AllowDeleteRow = false;
        this.bmBookmarksTable.MasterTemplate.AllowEditRow = false;
        this.bmBookmarksTable.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
        gvtbcLineCount.EnableExpressionEditor = false;
        gvtbcLineCount.FieldName = "LineCount";
        gvtbcLineCount.FormatString = "";
        gvtbcLineCount.HeaderText = "Sno";
        gvtbcLineCount.MaxWidth = 35;
        gvtbcLineCount.MinWidth = 35;
        gvtbcLineCount.Name = "LineCount";
        gvtbcLineCount.Width = 35;
        gvtbcTableName.EnableExpressionEditor = false;
        gvtbcTableName.FieldName = "TableName";
        gvtbcTableName.FormatString = "";
        gvtbcTableName.HeaderText = "Tag Name";
        gvtbcTableName.Name = "TableName";
        gvtbcTableName.Width = 190;
        gvtbc.EnableExpressionEditor = false;
        gvtbc.FieldName = "Label";
        gvtbc.FormatString = "";
        gvtbc.HeaderText = "Description";
        gvtbc.Multiline = true;
        gvtbc.Name = "Label";
        gvtbc.Width = 394;
        gvtbc.WrapText = true;
        this.bmBookmarksTable.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
        gvtbcLineCount,
        gvtbcTableName,
        gvtbc});
        this.bmBookmarksTable.MasterTemplate.EnableAlternatingRowColor = true;
        this.bmBookmarksTable.MasterTemplate.EnableFiltering = true;
        this.bmBookmarksTable.Name = "bmBookmarksTable";
        this.bmBookmarksTable.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.bmBookmarksTable.RootElement.ForeColor = System.Drawing.Color.Black;
        this.bmBookmarksTable.Size = new System.Drawing.Size(637, 397);
        this.bmBookmarksTable.TabIndex = 0;
        this.bmBookmarksTable.Text = "Bookmarks";
        this.bmBookmarksTable.ToolTipTextNeeded += new Telerik.WinControls.ToolTipTextNeededEventHandler(this.BmBookmarksTable_ToolTipTextNeeded);
        this.bmBookmarksTable.ViewRowFormatting += new Telerik.WinControls.UI.RowFormattingEventHandler((sender, e) =>
        {
            e.RowElement.Padding = new Padding(1, 2, 1, 2);
            if (e.RowElement.Children.Count > 2)
            {
                (e.RowElement.Children[2]).Padding = new Padding(1, Convert.ToInt32(5), 1, 5);
            }
        });
        this.bmBookmarksTable.RowFormatting += new RowFormattingEventHandler((sender, e) =>
        {
            e.RowElement.Padding = new Padding(1, 2, 1, 2);
        });

        this.radPanel2.Controls.Add(this.bmExportToExcelButton);
        this.radPanel2.Controls.Add(this.bmReconcileReportButton);
        this.radPanel2.Controls.Add(this.bmEmbedButton);
        this.radPanel2.Controls.Add(this.bmDateLabel);
        this.radPanel2.Controls.Add(this.bmCancelButton);
        this.radPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.radPanel2.Location = new System.Drawing.Point(0, 397);
        this.radPanel2.Name = "radPanel2";
        this.radPanel2.Size = new System.Drawing.Size(637, 30);
        this.radPanel2.TabIndex = 1;
        this.bmExportToExcelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.bmExportToExcelButton.Location = new System.Drawing.Point(405, 3);
        this.bmExportToExcelButton.Name = "bmExportToExcelButton";
        this.bmExportToExcelButton.Size = new System.Drawing.Size(85, 24);
        this.bmExportToExcelButton.TabIndex = 4;
        this.bmExportToExcelButton.Text = "Export-Excel";
        this.bmExportToExcelButton.Click += new System.EventHandler((sender, e) =>
        {
            if (owner == null)
            {
                return;
            }
            _totalrows = 5;
            _spread.Sheets.Clear();
            SheetView sheetview = new SheetView(ReportTitleText);
            _spread.Sheets.Add(sheetview);
            sheetview.Cells[0, 0].Value = ReportTitleText;
            sheetview.Cells[0, 0].HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            sheetview.Cells[0, 0].ColumnSpan = 3;
            sheetview.Rows[0].Font = new Font(FontFamily.GenericSansSerif, 11, FontStyle.Bold);
            sheetview.Cells[1, 0].HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Left;
            sheetview.Cells[1, 0].Value = UserNameText;
            sheetview.Cells[1, 1].HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Left;
            sheetview.Cells[1, 1].Value = owner.instanceTable.Rows[0]["EntryPoint"];
            sheetview.Rows[1].Font = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Bold);
            sheetview.Cells[2, 0].HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Left;
            sheetview.Cells[2, 0].Value = ReportTimeText;
            sheetview.Cells[2, 1].HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Left;
            sheetview.Cells[2, 1].Value = ValueConverter.ToDateTime(DateTime.Now).ToString(ReportDateFormat);
            sheetview.Rows[2].Font = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Bold);
            sheetview.Cells[4, 0].HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Right;
            sheetview.Cells[4, 0].Value = TableNameHeader;
            sheetview.Cells[4, 1].Value = LabelHeader;
            sheetview.Cells[4, 2].Value = HyperlinkHeader;
            sheetview.Rows[4].Font = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Bold);
            for (int i = 0; i < _bkData.Rows.Count; i++)
            {
                sheetview.Cells[_totalrows, 0].HorizontalAlignment = CellHorizontalAlignment.Right;
                sheetview.Cells[_totalrows, 0].Value = ValueConverter.ToText(_bkData.Rows[i][gvtbcLineCount.FieldName]);
                sheetview.Cells[_totalrows, 1].Value = ValueConverter.ToText(_bkData.Rows[i][gvtbcTableName.FieldName]);
                sheetview.Cells[_totalrows, 2].Value = ValueConverter.ToText(_bkData.Rows[i][gvtbc.FieldName]);
                _totalrows++;
            }
            sheetview.Columns[0].Width = 100;
            sheetview.Columns[1].Width = sheetview.Columns[1].GetPreferredWidth();
            sheetview.Columns[1].Width = sheetview.Columns[1].Width < 350 ? 350 : sheetview.Columns[1].Width;
            sheetview.Columns[2].Width = sheetview.Columns[2].GetPreferredWidth();
            sheetview.Columns[2].Width = sheetview.Columns[2].Width < 350 ? 350 : 500;

            try
            {
                if (Directory.Exists(owner.currencyCode))
                {
                    _saveFileDialog.InitialDirectory = owner.currencyCode;
                }
                else
                {
                    _saveFileDialog.InitialDirectory = Environment.SpecialFolder.Personal.ToString();
                }

                string compname = owner.languageCode.Replace("_", string.Empty).Replace("'", string.Empty).Replace("*", string.Empty).Replace("(", string.Empty).Replace(")", string.Empty).Replace(";", string.Empty).Replace("%", string.Empty).Replace("&", string.Empty);
                _saveFileDialog.FileName = string.Concat(FilePrefix, compname,
                    "_", (owner.reportType == Granularity.ReportScope.Consolidated) ? ConsolidatedText : SeparateText,
                    _generationMode.ToString(), "_", DateTime.Now.ToString(DateFormat), FileExtension);
                _saveFileDialog.Filter = ExcelFilter;
                if (_saveFileDialog.ShowDialog() == DialogResult.OK && _saveFileDialog.FileName != string.Empty)
                {
                    _spread.SaveExcel(_saveFileDialog.FileName);
                    MessageService.ShowInfo(ExportSuccessMessage);
                }
            }
            catch (Exception ex)
            {
                MessageService.ShowException(ex);
            }
        });

        this.bmReconcileReportButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.bmReconcileReportButton.Location = new System.Drawing.Point(496, 3);
        this.bmReconcileReportButton.Name = "bmReconcileReportButton";
        this.bmReconcileReportButton.Size = new System.Drawing.Size(73, 24);
        this.bmReconcileReportButton.TabIndex = 3;
        this.bmReconcileReportButton.Text = "Reconcile";
        this.bmReconcileReportButton.Visible = false;
        this.bmReconcileReportButton.Click += new System.EventHandler((sender, e) =>
        {
            if (owner != null)
            {
                owner.ShowReport(_generationMode);
            }
        });
        this.bmEmbedButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.bmEmbedButton.Location = new System.Drawing.Point(326, 3);
        this.bmEmbedButton.Name = "bmCancelButton";
        this.bmEmbedButton.Size = new System.Drawing.Size(73, 24);
        this.bmEmbedButton.TabIndex = 2;
        this.bmEmbedButton.Text = "Cancel";
        this.bmEmbedButton.Visible = false;
        this.bmEmbedButton.Click += new System.EventHandler(this.BmEmbedButton_Click);
        this.bmDateLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.bmDateLabel.Location = new System.Drawing.Point(2, 6);
        this.bmDateLabel.Name = "bmDateLabel";
        this.bmDateLabel.Size = new System.Drawing.Size(255, 18);
        this.bmDateLabel.TabIndex = 1;
        this.bmDateLabel.Text = DateTime.Now.ToString(DateLabelFormat);
        this.bmDateLabel.Visible = false;
        this.bmCancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.bmCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.bmCancelButton.Location = new System.Drawing.Point(573, 3);
        this.bmCancelButton.Name = "bmCancelButton";
        this.bmCancelButton.Size = new System.Drawing.Size(61, 24);
        this.bmCancelButton.TabIndex = 0;
        this.bmCancelButton.Text = "&Close";
        this.bmCancelButton.Click += new System.EventHandler((sender, e) =>
        {
            this.Close();
            if (owner != null)
            {
                owner.CloseDocPreview();
            }
        });
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.bmCancelButton;
        this.ClientSize = new System.Drawing.Size(637, 427);
        this.Controls.Add(this.radPanel1);
        this.Controls.Add(this.radPanel2);
        this.Name = "BookmarksViewer";
        this.RootElement.ApplyShapeToControl = true;
        this.ShowIcon = false;
        this.Text = "Bookmarks";
        this.ThemeName = "ControlDefault";
        this.Load += new System.EventHandler((sender, e) =>
        {
            this.bmBookmarksTable.DataSource = _bkData;
            if (_allowTableHeader == true)
            {
                this.bmDateLabel.Visible = true;
                this.bmEmbedButton.Visible = true;
                this.bmReconcileReportButton.Visible = true;
                this.bmBookmarksTable.CellDoubleClick += new GridViewCellEventHandler(BkGridView_CellDoubleClick);
            }
        });
        ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).EndInit();
        this.radPanel1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.bmBookmarksTable.MasterTemplate)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.bmBookmarksTable)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.radPanel2)).EndInit();
        this.radPanel2.ResumeLayout(false);
        this.radPanel2.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.bmExportToExcelButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.bmReconcileReportButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.bmEmbedButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.bmDateLabel)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.bmCancelButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        this.ResumeLayout(false);
    }
    #endregion

    private Telerik.WinControls.UI.RadPanel radPanel1;
    private Telerik.WinControls.UI.RadGridView bmBookmarksTable;
    private Telerik.WinControls.UI.RadPanel radPanel2;
    private Telerik.WinControls.UI.RadLabel bmDateLabel;
    private Telerik.WinControls.UI.RadButton bmCancelButton;
    private Telerik.WinControls.UI.RadButton bmEmbedButton;
    private Telerik.WinControls.UI.RadButton bmReconcileReportButton;
    private Telerik.WinControls.UI.RadButton bmExportToExcelButton;
    #endregion
}

/// <summary>
/// Holds report settings through get/set method pairs with no checks. The title stays null and the
/// dates stay DateTime.MinValue until set.
/// </summary>
public sealed class ReportParameters
{
    private string _title;
    private Granularity.ReportType _reportType;
    private DateTime _startDate;
    private DateTime _endDate;
    private DateTime _generatedOn;

    public ReportParameters()
    {
    }

    public string GetTitle()
    {
        return _title;
    }

    public void SetTitle(string title)
    {
        _title = title;
    }

    public Granularity.ReportType GetReportType()
    {
        return _reportType;
    }

    public void SetReportType(Granularity.ReportType reportType)
    {
        _reportType = reportType;
    }

    public DateTime GetStartDate()
    {
        return _startDate;
    }

    public void SetStartDate(DateTime startDate)
    {
        _startDate = startDate;
    }

    public DateTime GetEndDate()
    {
        return _endDate;
    }

    public void SetEndDate(DateTime endDate)
    {
        _endDate = endDate;
    }

    public DateTime GetGeneratedOn()
    {
        return _generatedOn;
    }

    public void SetGeneratedOn(DateTime generatedOn)
    {
        _generatedOn = generatedOn;
    }
}
