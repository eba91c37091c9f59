/*
 * Lets a user add or edit one FilingData row in a dialog whose behaviour depends on a mode code
 * the caller sets through SetMode. On load, the drop-down lists are filled from lookup queries and
 * fixed items, and in mode "EF" the row named by the record id is read into the controls. OK
 * validates the inputs and builds an insert (for a mode starting with "AD") or an update from the
 * control values. It runs that SQL through the form's data accessor, and on success copies the id,
 * label and display id into the caller's DataTable from SetRecords before closing. Any error text
 * from the accessor keeps the form open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Data;

public sealed class RecordEditForm2 : Telerik.WinControls.UI.RadForm
{
    /// <summary>
    /// Container for designer components; nothing assigns it here, so Dispose only disposes it when
    /// something else has set it.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private Telerik.WinControls.UI.RadLabel lblLabel;
    private Telerik.WinControls.UI.RadLabel lblDisplayName;
    private Telerik.WinControls.UI.RadLabel lbldisplaySetting;
    private Telerik.WinControls.UI.RadTextBox txtLabel;
    private Telerik.WinControls.UI.RadButton btnCancel;
    private Telerik.WinControls.UI.RadButton btnOkay;
    private Telerik.WinControls.UI.RadDropDownList cboDataType;
    private Telerik.WinControls.UI.RadPanel pnlButtons;
    private Telerik.WinControls.UI.RadGroupBox grpGeneral;
    private Telerik.WinControls.UI.RadTextBox txtDisplayName;
    private Telerik.WinControls.UI.RadDropDownList cboPeriodType;
    private Telerik.WinControls.UI.RadLabel lblPeriodType;
    private Telerik.WinControls.UI.RadLabel lblDefinition;
    private Telerik.WinControls.UI.RadTextBox txtDefinition;
    private Telerik.WinControls.UI.RadLabel lblListId;
    private Telerik.WinControls.UI.RadTextBox txtListId;
    private Telerik.WinControls.UI.RadGroupBox grpSettings;
    private Telerik.WinControls.UI.RadLabel lblDecimals;
    private Telerik.WinControls.UI.RadDropDownList cboBalance;
    private Telerik.WinControls.UI.RadLabel lblBalance;
    private Telerik.WinControls.UI.RadDropDownList cboSignage;
    private Telerik.WinControls.UI.RadLabel lblSignage;
    private Telerik.WinControls.UI.RadDropDownList cboDecimals;
    private Telerik.WinControls.UI.RadTextBox txtReferenceUrl;
    private Telerik.WinControls.UI.RadLabel lblReferenceUrl;
    private Telerik.WinControls.UI.RadButton btnBrowse;
    private Telerik.WinControls.UI.RadButton btnSearch;
    private Telerik.WinControls.UI.RadButton btnInfo;

    public RecordEditForm2()
    {
        InitializeComponent();
    }
    /// <summary>
    /// Mode code: a value starting with "AD" means add, "EF" loads an existing row, and any other
    /// value not starting with "AD" still saves as an update.
    /// </summary>
    private string m_formType;
    public string GetMode() { return m_formType; }
    public void SetMode(string value) { m_formType = value; }
    private string m_initialSelection;
    private DataTable m_fData;
    private string m_mainFilerId = String.Empty;
    /// <summary>
    /// One accessor per form serves every query and command; btnOkay reads its error messages right
    /// after executing to decide whether the save succeeded.
    /// </summary>
    private DataAccessor objInvar = DatabaseFactory.Create();
    /// <summary>
    /// Strips quotes through RemoveQuote and trims, so callers may pass a quoted id; the stored
    /// field keeps the raw value.
    /// </summary>
    public string GetRecordId() { return ValueConverter.RemoveQuote(m_mainFilerId).Trim(); }
    public void SetRecordId(string value) { m_mainFilerId = value; }
    public string GetInitialSelection() { return m_initialSelection; }
    public void SetInitialSelection(string value) { m_initialSelection = value; }
    public DataTable GetRecords() { return m_fData; }
    /// <summary>
    /// The caller's table receives the saved row; in edit mode it needs a primary key on the id
    /// column, because btnOkay looks the row up with Rows.Find.
    /// </summary>
    public void SetRecords(DataTable value) { m_fData = value; }
    private void faData_Load(object sender, EventArgs e)
    {
        // The title follows the "AD" prefix, while the hiding below needs the exact code "AD", so
        // a longer add code keeps the display setting visible.
        this.Text = GetMode().StartsWith("AD") ? " Add new Instant " : " Edit Instant ";
        // load data for drop down lists
        LoadDropDownList();
        // The default reference is filled before LoadData, so an edit overwrites it with the
        // stored reference.
        txtReferenceUrl.Text = AppState.GetDefaultReference();
        // hide the display setting if it is an add new form
        if (GetMode() == "AD")
        {
            cboDataType.Visible = false;
            lbldisplaySetting.Visible = false;
        }
        // load data if it is an edit form
        if (GetMode() == "EF")
            LoadData();
    }
    /// <summary>
    /// Binds the five lists. The data type list must be bound before InitialSelection or LoadData
    /// can select a value in it.
    /// </summary>
    private void LoadDropDownList()
    {
        // load selection list for display setting
        string strSql = "select FilingDataDisplayId, FilingDataDisplayDesc from FilingDataDisplay";
        // The display list is filtered only when a record id is set outside edit mode, where the
        // id is the record's own FilingDataId. Otherwise every display row is listed.
        if (GetRecordId() != String.Empty && GetMode() != "EF")
            strSql += " where MainFilerId = '" + GetRecordId().Replace("'", "''") + "'";
        DataTable daDataType = objInvar.GetDataTable(strSql);
        // A placeholder row with an empty id is inserted at the top so "(Select an Option)" shows
        // first; btnOkay turns that empty value into SQL NULL.
        DataRow drNew = daDataType.NewRow();
        drNew["FilingDataDisplayDesc"] = "(Select an Option)";
        drNew["FilingDataDisplayId"] = String.Empty;
        daDataType.Rows.InsertAt(drNew, 0);
        cboDataType.DisplayMember = "FilingDataDisplayDesc";
        cboDataType.ValueMember="FilingDataDisplayId";
        cboDataType.DataSource = daDataType;
        // Applies the caller's preset display id once the list is bound.
        if (GetInitialSelection() != String.Empty)
            cboDataType.SelectedValue = GetInitialSelection();
        // load a selection list for period type
        cboPeriodType.Items.Add("duration");
        cboPeriodType.Items.Add("instant");
        cboPeriodType.Items.Add("durationFlow");
        cboPeriodType.Items.Add("durationStock");
        cboPeriodType.Items.Add("forever");
        // Index 0 makes "duration" the default period type until LoadData replaces it.
        cboPeriodType.SelectedIndex = 0;
        // load a selection list for balance
        strSql = "select avc.ValueId, ValueDesc from AccountValueCode avc " +
            " inner join Period p on avc.ValueId = p.ValueId " +
            " where p.PeriodCode ='EOT'";
        // Balance choices are the value codes linked to period rows with code 'EOT'; ValueId is
        // what gets saved.
        DataTable daBalance = objInvar.GetDataTable(strSql);
        cboBalance.DisplayMember = "ValueDesc";
        cboBalance.ValueMember = "ValueId";
        cboBalance.DataSource = daBalance;
        // load data into a selection list for signage
        strSql = "select ValueDesc, ValueId from AccountValueCode where TypeId=1";
        // Signage choices are value codes of type 1; btnOkay writes the selected ValueId into the
        // SQL as it stands, without quotes.
        DataTable daSignage = objInvar.GetDataTable(strSql);
        cboSignage.DisplayMember = "ValueDesc";
        cboSignage.ValueMember = "ValueId";
        cboSignage.DataSource = daSignage;
        // load data into a selection list for decimals
        strSql = "select top 2 * from ( " +
            " select 'INF' as decimalsValue, 1 as groupNum " +
            " union all " +
            " select '0' as decimalsValue, 2 as groupNum " +
            " ) as t order by groupNum asc";
        // The query yields two rows in groupNum order, 'INF' then '0'; the two inserts below push
        // them down, giving the order (None), (Percent), INF, 0.
        DataTable daDecimals = objInvar.GetDataTable(strSql);
        DataRow drDecimals = daDecimals.NewRow();
        drDecimals["decimalsValue"] = "(None)";
        drDecimals["groupNum"] = 0;
        daDecimals.Rows.InsertAt(drDecimals, 0);
        drDecimals = daDecimals.NewRow();
        drDecimals["decimalsValue"] = "(Percent)";
        drDecimals["groupNum"] = 100;
        daDecimals.Rows.InsertAt(drDecimals, 1);
        cboDecimals.DisplayMember = "decimalsValue";
        // Display and value use the same column, so the selected value is the shown text itself,
        // such as "INF" or "(None)", which btnOkay passes to FormatNumber.
        cboDecimals.ValueMember = "decimalsValue";
        cboDecimals.DataSource = daDecimals;
    }
    private void LoadData()
    {
        // Doubling single quotes keeps an id containing an apostrophe inside the SQL literal; for
        // example, O'B becomes 'O''B'.
        string strSql = "select * from FilingData where FilingDataId = '" + GetRecordId().Replace("'", "''") + "'";
        DataTable daData = objInvar.GetDataTable(strSql);
        // Expects the id to match a row; with an empty result, Rows[0] throws.
        DataRow drData = daData.Rows[0];
        // Each column goes through RemoveQuote before it reaches a control, the same way
        // GetRecordId treats the id.
        txtLabel.Text = ValueConverter.RemoveQuote(drData["FilingDataLabel"]);
        cboDataType.SelectedValue = ValueConverter.RemoveQuote(drData["FilingDataDisplayId"]);
        txtDisplayName.Text = ValueConverter.RemoveQuote(drData["FilingDataElement"]);
        txtListId.Text = ValueConverter.RemoveQuote(drData["FilingDataListId"]);
        cboPeriodType.SelectedValue = ValueConverter.RemoveQuote(drData["FilingDataPeriodType"]);
        txtDefinition.Text = ValueConverter.RemoveQuote(drData["FilingDataDefinition"]);
        cboBalance.SelectedValue = ValueConverter.RemoveQuote(drData["FilingDataBalance"]);
        cboSignage.SelectedValue = ValueConverter.RemoveQuote(drData["ValueId"]);
        cboDecimals.SelectedValue = ValueConverter.RemoveQuote(drData["FilingDataDecimals"]);
        txtReferenceUrl.Text = ValueConverter.RemoveQuote(drData["FilingDataReference"]);
    }
    /// <summary>
    /// Closes without saving; nothing is written to the database or to the caller's table.
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e)
    {
        this.Close();
    }
    private void btnOkay_Click(object sender, EventArgs e)
    {
        string strSql = String.Empty;
        // Computed before validation. An empty selection, such as the placeholder, becomes the
        // bare keyword NULL; otherwise the id is wrapped in quotes, so abc becomes 'abc'.
        string cboDataTypeString = ValueConverter.IsEmpty(cboDataType.SelectedValue) ? "NULL" : "'" + cboDataType.SelectedValue + "'";
        if (txtLabel.Text == String.Empty)
        {
            MessageService.ShowWarning("All facts should have a label");
            return;
        }
        if (txtDisplayName.Text == String.Empty)
        {
            MessageService.ShowWarning("All facts should have a display name");
            return;
        }
        // Label and display name are checked first. A blank or whitespace-only reference skips the
        // check below entirely.
        if (txtReferenceUrl.Text.Trim() != String.Empty)
        {
            // Text containing "http" must be a well-formed web address. Any other text is
            // resolved against the application's startup folder.
            if (txtReferenceUrl.Text.Contains("http"))
            {
                // Text with "http" anywhere must parse as an absolute URI; whether the address can
                // be reached is not tested.
                if (!Uri.IsWellFormedUriString(txtReferenceUrl.Text, UriKind.Absolute))
                {
                    MessageService.ShowWarning("Provided URL does not exist");
                    return;
                }
            }
            else
            {
                // Other text is joined to the startup folder with a backslash, so a relative name
                // such as docs\ref.txt is looked up under the program's folder.
                if (!File.Exists(Application.StartupPath + @"\" + txtReferenceUrl.Text))
                {
                    MessageService.ShowWarning("Provided URL does not exist");
                    return;
                }
            }
        }
        if (GetMode().StartsWith("AD"))
        {
            // The new GUID becomes the record id before the SQL is built, so the same id lands in
            // the database row and in the local row.
            Guid newId = System.Guid.NewGuid();
            SetRecordId(newId.ToString());
            strSql = "insert into FilingData (FilingDataId, FilingDataLabel, FilingDataDisplayId, ValueId, " +
                " FilingDataDecimals, FilingDataReference, FilingDataElement, FilingDataListId, " +
                " FilingDataDefinition, FilingDataPeriodType, FilingDataBalance) values (" +
                "'" + GetRecordId() + "', " +
                ValueConverter.BoundQuote(txtLabel.Text) + ", " +
                cboDataTypeString + ", " +
                cboSignage.SelectedValue + ", " +
                ValueConverter.FormatNumber(cboDecimals.SelectedValue) + ", " +
                ValueConverter.BoundQuote(txtReferenceUrl.Text) + ", " +
                ValueConverter.BoundQuote(txtDisplayName.Text) + ", " +
                ValueConverter.BoundQuote(txtListId.Text) + ", " +
                ValueConverter.BoundQuote(txtDefinition.Text) + ", " +
                (cboPeriodType.SelectedIndex >= 0 ? ValueConverter.BoundQuote(cboPeriodType.SelectedItem.Text) : string.Empty) + ", " +
                ValueConverter.FormatValue(cboBalance.SelectedValue) + ")";
            // Success is judged only by the accessor's error messages being empty after the call.
            objInvar.ePCExecute(strSql);
            if (objInvar.GetErrorMessages() == String.Empty)
            {
                // Only id, label and display id are copied into the caller's table; the new row's
                // other columns keep their column defaults.
                DataRow dr = GetRecords().NewRow();
                dr["FilingDataId"] = GetRecordId();
                dr["FilingDataLabel"] = txtLabel.Text;
                // Trim strips the quotes added earlier, turning 'abc' back into abc, while the
                // NULL marker becomes DBNull.
                if (cboDataTypeString == "NULL")
                    dr["FilingDataDisplayId"] = DBNull.Value;
                else
                    dr["FilingDataDisplayId"] = cboDataTypeString.Trim('\'');
                GetRecords().Rows.Add(dr);
            }
        }
        else
        {
            // Updates every editable column of the row whose id matches, with the same value
            // formatting as the insert.
            strSql = "update FilingData set FilingDataLabel = " + ValueConverter.BoundQuote(txtLabel.Text) + ", " +
                " FilingDataDisplayId = " + cboDataTypeString + ", " +
                " ValueId = " + cboSignage.SelectedValue + ", " +
                " FilingDataDecimals = " + ValueConverter.FormatNumber(cboDecimals.SelectedValue) + ", " +
                " FilingDataReference = " + ValueConverter.BoundQuote(txtReferenceUrl.Text) + ", " +
                " FilingDataElement = " + ValueConverter.BoundQuote(txtDisplayName.Text) + ", " +
                " FilingDataListId = " + ValueConverter.BoundQuote(txtListId.Text) + ", " +
                " FilingDataDefinition = " + ValueConverter.BoundQuote(txtDefinition.Text) + ", " +
                " FilingDataPeriodType = " + (cboPeriodType.SelectedIndex >= 0 ? ValueConverter.BoundQuote(cboPeriodType.SelectedItem.Text) : string.Empty) + ", " +
                " FilingDataBalance = " + ValueConverter.FormatValue(cboBalance.SelectedValue) + " " +
                " where FilingDataId = '" + GetRecordId().Replace("'", "''") + "'";
            objInvar.ePCExecute(strSql);
            if (objInvar.GetErrorMessages() == String.Empty)
            {
                // Rows.Find searches by the table's primary key. When the row is not in the
                // caller's table, the database is updated but nothing local changes.
                DataRow dr = GetRecords().Rows.Find(GetRecordId());
                if (dr != null)
                {
                    dr["FilingDataLabel"] = txtLabel.Text;
                    if (cboDataTypeString == "NULL")
                        dr["FilingDataDisplayId"] = DBNull.Value;
                    else
                        dr["FilingDataDisplayId"] = cboDataTypeString.Trim('\'');
                }
            }
        }
        // Shared by both branches: an error leaves the form open with its values intact so the
        // user can retry.
        if (objInvar.GetErrorMessages() != String.Empty)
        {
            MessageService.ShowError(objInvar.GetErrorMessages());
            return;
        }
        else
        {
            this.Close();
        }
    }
    private void btnSearch_Click(object sender, EventArgs e)
    {
        // The wait cursor covers the lookup by the element text and is restored before the result
        // is examined.
        this.Cursor = Cursors.WaitCursor;
        Dictionary<string, string> GaapLabels = LookupParser.retrieveGaapLabel(txtDisplayName.Text);
        this.Cursor = Cursors.Default;
        // The two fields are overwritten from the returned dictionary before the emptiness check,
        // so a miss clears them and then warns; a null result leaves them untouched and only
        // warns.
        if (GaapLabels != null)
        {
            txtLabel.Text = GaapLabels[StringTable.Get(-1167369834)];
            txtDefinition.Text = GaapLabels[StringTable.Get(-1167380684)];
            if (txtLabel.Text == String.Empty && txtDefinition.Text == String.Empty)
            {
                MessageService.ShowWarning("Can't find any matched gaap element");
                return;
            }
        }
        else
            MessageService.ShowWarning("Can't find any matched gaap element");
    }
    private void btnBrowse_Click(object sender, EventArgs e)
    {
        OpenFileDialog dlgOpen = new OpenFileDialog();
        dlgOpen.Title = "Select a reference file";
        dlgOpen.InitialDirectory = Application.StartupPath;
        dlgOpen.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
        // FilterIndex is one-based, so 2 preselects "All files".
        dlgOpen.FilterIndex = 2;
        dlgOpen.RestoreDirectory = true;
        if (dlgOpen.ShowDialog() == DialogResult.OK)
            txtReferenceUrl.Text = dlgOpen.FileName;
        // Brings the form back to the front after the dialog closes; the chosen full path replaces
        // the reference text only on OK.
        this.BringToFront();
        this.Activate();
    }
    private void btnInfo_ScreenTipNeeded(object sender, ScreenTipNeededEventArgs e)
    {
        // Builds a fresh screen tip each time the info button asks for one, with a delay of 100,
        // the caption "Search" and no body text.
        e.Delay = 100;
        //Create ScreenTip element
        Telerik.WinControls.UI.RadOffice2007ScreenTipElement element = new Telerik.WinControls.UI.RadOffice2007ScreenTipElement();
        element.CaptionLabel.Margin = new Padding(3);
        element.MainTextLabel.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        element.MainTextLabel.Margin = new Padding(1, 0, 1, 0);
        element.MainTextLabel.Padding = new Padding(0, 0, 0, 3);
        string searchLabel = "Search";
        element.CaptionLabel.Text = searchLabel;
        element.MainTextLabel.Text = String.Empty;
        element.EnableCustomSize = false;
        e.Item.ScreenTip = element;
    }
    private void btnSearch_ScreenTipNeeded(object sender, ScreenTipNeededEventArgs e)
    {
        // Same layout as the info tip, but this caption also gets a regular-weight copy of the
        // element's font.
        e.Delay = 100;
        //Create ScreenTip element
        Telerik.WinControls.UI.RadOffice2007ScreenTipElement element = new Telerik.WinControls.UI.RadOffice2007ScreenTipElement();
        element.CaptionLabel.Margin = new Padding(3);
        element.MainTextLabel.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        element.MainTextLabel.Margin = new Padding(1, 0, 1, 0);
        element.MainTextLabel.Padding = new Padding(0, 0, 0, 3);
        element.CaptionLabel.Text = "COMPANY NAME";
        element.MainTextLabel.Text = String.Empty;
        element.EnableCustomSize = false;
        element.CaptionLabel.Font = new System.Drawing.Font(element.Font, System.Drawing.FontStyle.Regular);
        e.Item.ScreenTip = element;
    }
    /// <summary>
    /// Releases the designer container when disposing, then lets the base form dispose its
    /// controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// Builds the layout: two group boxes sit above a docked button panel. AcceptButton and
    /// CancelButton tie OK and Cancel to Enter and Escape, and faData_Load is attached to Load,
    /// which starts the data flow.
    /// </summary>
    private void InitializeComponent()
    {
        this.lblLabel = new Telerik.WinControls.UI.RadLabel();
        this.lblDisplayName = new Telerik.WinControls.UI.RadLabel();
        this.lbldisplaySetting = new Telerik.WinControls.UI.RadLabel();
        this.txtLabel = new Telerik.WinControls.UI.RadTextBox();
        this.btnCancel = new Telerik.WinControls.UI.RadButton();
        this.btnOkay = new Telerik.WinControls.UI.RadButton();
        this.cboDataType = new Telerik.WinControls.UI.RadDropDownList();
        this.pnlButtons = new Telerik.WinControls.UI.RadPanel();
        this.grpGeneral = new Telerik.WinControls.UI.RadGroupBox();
        this.cboPeriodType = new Telerik.WinControls.UI.RadDropDownList();
        this.btnSearch = new Telerik.WinControls.UI.RadButton();
        this.lblPeriodType = new Telerik.WinControls.UI.RadLabel();
        this.lblDefinition = new Telerik.WinControls.UI.RadLabel();
        this.txtDefinition = new Telerik.WinControls.UI.RadTextBox();
        this.lblListId = new Telerik.WinControls.UI.RadLabel();
        this.txtListId = new Telerik.WinControls.UI.RadTextBox();
        this.txtDisplayName = new Telerik.WinControls.UI.RadTextBox();
        this.grpSettings = new Telerik.WinControls.UI.RadGroupBox();
        this.btnInfo = new Telerik.WinControls.UI.RadButton();
        this.btnBrowse = new Telerik.WinControls.UI.RadButton();
        this.lblReferenceUrl = new Telerik.WinControls.UI.RadLabel();
        this.txtReferenceUrl = new Telerik.WinControls.UI.RadTextBox();
        this.lblDecimals = new Telerik.WinControls.UI.RadLabel();
        this.cboBalance = new Telerik.WinControls.UI.RadDropDownList();
        this.lblBalance = new Telerik.WinControls.UI.RadLabel();
        this.cboSignage = new Telerik.WinControls.UI.RadDropDownList();
        this.lblSignage = new Telerik.WinControls.UI.RadLabel();
        this.cboDecimals = new Telerik.WinControls.UI.RadDropDownList();
        ((System.ComponentModel.ISupportInitialize)(this.lblLabel)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lblDisplayName)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lbldisplaySetting)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtLabel)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnOkay)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cboDataType)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
        this.pnlButtons.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.grpGeneral)).BeginInit();
        this.grpGeneral.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.cboPeriodType)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lblPeriodType)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lblDefinition)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtDefinition)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lblListId)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtListId)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtDisplayName)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.grpSettings)).BeginInit();
        this.grpSettings.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.btnInfo)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnBrowse)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lblReferenceUrl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtReferenceUrl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lblDecimals)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cboBalance)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lblBalance)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cboSignage)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lblSignage)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cboDecimals)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
        this.SuspendLayout();
        // 
        // lblLabel
        // 
        this.lblLabel.Location = new System.Drawing.Point(22, 70);
        this.lblLabel.Name = "lblLabel";
        this.lblLabel.Size = new System.Drawing.Size(87, 18);
        this.lblLabel.TabIndex = 0;
        this.lblLabel.Text = "Label:";
        // 
        // lblDisplayName
        // 
        this.lblDisplayName.Location = new System.Drawing.Point(22, 45);
        this.lblDisplayName.Name = "lblDisplayName";
        this.lblDisplayName.Size = new System.Drawing.Size(69, 18);
        this.lblDisplayName.TabIndex = 2;
        this.lblDisplayName.Text = "Element:";
        // 
        // lbldisplaySetting
        // 
        this.lbldisplaySetting.Location = new System.Drawing.Point(22, 20);
        this.lbldisplaySetting.Name = "lbldisplaySetting";
        this.lbldisplaySetting.Size = new System.Drawing.Size(73, 18);
        this.lbldisplaySetting.TabIndex = 4;
        this.lbldisplaySetting.Text = "Display Setting:";
        // 
        // txtLabel
        // 
        this.txtLabel.Location = new System.Drawing.Point(175, 68);
        this.txtLabel.Name = "txtLabel";
        this.txtLabel.Size = new System.Drawing.Size(231, 20);
        this.txtLabel.TabIndex = 3;
        this.txtLabel.TabStop = false;
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(500, 5);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(52, 24);
        this.btnCancel.TabIndex = 1;
        this.btnCancel.Text = "Cancel";
        this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        // 
        // btnOkay
        // 
        this.btnOkay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnOkay.Location = new System.Drawing.Point(442, 5);
        this.btnOkay.Name = "btnOkay";
        this.btnOkay.Size = new System.Drawing.Size(52, 24);
        this.btnOkay.TabIndex = 0;
        this.btnOkay.Text = "OK";
        this.btnOkay.Click += new System.EventHandler(this.btnOkay_Click);
        // 
        // cboDataType
        // 
        this.cboDataType.DropDownAnimationEnabled = true;
        this.cboDataType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
        this.cboDataType.Location = new System.Drawing.Point(175, 18);
        this.cboDataType.Name = "cboDataType";
        this.cboDataType.ShowImageInEditorArea = true;
        this.cboDataType.Size = new System.Drawing.Size(231, 20);
        this.cboDataType.TabIndex = 0;
        // 
        // pnlButtons
        // 
        this.pnlButtons.Controls.Add(this.btnOkay);
        this.pnlButtons.Controls.Add(this.btnCancel);
        this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.pnlButtons.Location = new System.Drawing.Point(0, 417);
        this.pnlButtons.Name = "pnlButtons";
        this.pnlButtons.Size = new System.Drawing.Size(555, 35);
        this.pnlButtons.TabIndex = 2;
        // 
        // grpGeneral
        // 
        this.grpGeneral.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
        this.grpGeneral.Controls.Add(this.cboPeriodType);
        this.grpGeneral.Controls.Add(this.btnSearch);
        this.grpGeneral.Controls.Add(this.lblPeriodType);
        this.grpGeneral.Controls.Add(this.lbldisplaySetting);
        this.grpGeneral.Controls.Add(this.lblDefinition);
        this.grpGeneral.Controls.Add(this.lblLabel);
        this.grpGeneral.Controls.Add(this.txtDefinition);
        this.grpGeneral.Controls.Add(this.cboDataType);
        this.grpGeneral.Controls.Add(this.lblListId);
        this.grpGeneral.Controls.Add(this.txtListId);
        this.grpGeneral.Controls.Add(this.lblDisplayName);
        this.grpGeneral.Controls.Add(this.txtLabel);
        this.grpGeneral.Controls.Add(this.txtDisplayName);
        this.grpGeneral.FooterImageIndex = -1;
        this.grpGeneral.FooterImageKey = "";
        this.grpGeneral.HeaderImageIndex = -1;
        this.grpGeneral.HeaderImageKey = "";
        this.grpGeneral.HeaderMargin = new System.Windows.Forms.Padding(0);
        this.grpGeneral.HeaderText = "General";
        this.grpGeneral.Location = new System.Drawing.Point(7, 12);
        this.grpGeneral.Name = "grpGeneral";
        this.grpGeneral.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
        this.grpGeneral.RootElement.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
        this.grpGeneral.Size = new System.Drawing.Size(542, 230);
        this.grpGeneral.TabIndex = 0;
        this.grpGeneral.Text = "General";
        // 
        // cboPeriodType
        // 
        this.cboPeriodType.DropDownAnimationEnabled = true;
        this.cboPeriodType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
        this.cboPeriodType.Location = new System.Drawing.Point(175, 117);
        this.cboPeriodType.Name = "cboPeriodType";
        this.cboPeriodType.ShowImageInEditorArea = true;
        this.cboPeriodType.Size = new System.Drawing.Size(231, 20);
        this.cboPeriodType.TabIndex = 5;
        // 
        // btnSearch
        // 
        this.btnSearch.Location = new System.Drawing.Point(408, 43);
        this.btnSearch.Name = "btnSearch";
        this.btnSearch.Size = new System.Drawing.Size(52, 20);
        this.btnSearch.TabIndex = 2;
        this.btnSearch.Text = "Search";
        this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
        this.btnSearch.ScreenTipNeeded += new Telerik.WinControls.ScreenTipNeededEventHandler(this.btnSearch_ScreenTipNeeded);
        // 
        // lblPeriodType
        // 
        this.lblPeriodType.Location = new System.Drawing.Point(22, 119);
        this.lblPeriodType.Name = "lblPeriodType";
        this.lblPeriodType.Size = new System.Drawing.Size(89, 18);
        this.lblPeriodType.TabIndex = 8;
        this.lblPeriodType.Text = "Period Type:";
        // 
        // lblDefinition
        // 
        this.lblDefinition.Location = new System.Drawing.Point(22, 142);
        this.lblDefinition.Name = "lblDefinition";
        this.lblDefinition.Size = new System.Drawing.Size(46, 18);
        this.lblDefinition.TabIndex = 6;
        this.lblDefinition.Text = "Definition";
        // 
        // txtDefinition
        // 
        this.txtDefinition.AcceptsReturn = true;
        this.txtDefinition.AcceptsTab = true;
        this.txtDefinition.Location = new System.Drawing.Point(175, 142);
        this.txtDefinition.Multiline = true;
        this.txtDefinition.Name = "txtDefinition";
        this.txtDefinition.RootElement.StretchVertically = true;
        this.txtDefinition.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.txtDefinition.Size = new System.Drawing.Size(352, 79);
        this.txtDefinition.TabIndex = 6;
        this.txtDefinition.TabStop = false;
        // 
        // lblListId
        // 
        this.lblListId.Location = new System.Drawing.Point(22, 94);
        this.lblListId.Name = "lblListId";
        this.lblListId.Size = new System.Drawing.Size(73, 18);
        this.lblListId.TabIndex = 4;
        this.lblListId.Text = "List Id:";
        // 
        // txtListId
        // 
        this.txtListId.Location = new System.Drawing.Point(175, 92);
        this.txtListId.Name = "txtListId";
        this.txtListId.Size = new System.Drawing.Size(231, 20);
        this.txtListId.TabIndex = 4;
        this.txtListId.TabStop = false;
        // 
        // txtDisplayName
        // 
        this.txtDisplayName.Location = new System.Drawing.Point(175, 43);
        this.txtDisplayName.Name = "txtDisplayName";
        this.txtDisplayName.Size = new System.Drawing.Size(231, 20);
        this.txtDisplayName.TabIndex = 1;
        this.txtDisplayName.TabStop = false;
        // 
        // grpSettings
        // 
        this.grpSettings.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
        this.grpSettings.Controls.Add(this.btnInfo);
        this.grpSettings.Controls.Add(this.btnBrowse);
        this.grpSettings.Controls.Add(this.lblReferenceUrl);
        this.grpSettings.Controls.Add(this.txtReferenceUrl);
        this.grpSettings.Controls.Add(this.lblDecimals);
        this.grpSettings.Controls.Add(this.cboBalance);
        this.grpSettings.Controls.Add(this.lblBalance);
        this.grpSettings.Controls.Add(this.cboSignage);
        this.grpSettings.Controls.Add(this.lblSignage);
        this.grpSettings.Controls.Add(this.cboDecimals);
        this.grpSettings.FooterImageIndex = -1;
        this.grpSettings.FooterImageKey = "";
        this.grpSettings.HeaderImageIndex = -1;
        this.grpSettings.HeaderImageKey = "";
        this.grpSettings.HeaderMargin = new System.Windows.Forms.Padding(0);
        this.grpSettings.HeaderText = "Settings";
        this.grpSettings.Location = new System.Drawing.Point(7, 248);
        this.grpSettings.Name = "grpSettings";
        this.grpSettings.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
        this.grpSettings.RootElement.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
        this.grpSettings.Size = new System.Drawing.Size(542, 166);
        this.grpSettings.TabIndex = 1;
        this.grpSettings.Text = "Settings";
        // 
        // btnInfo
        // 
        this.btnInfo.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
        this.btnInfo.Location = new System.Drawing.Point(407, 78);
        this.btnInfo.Name = "btnInfo";
        this.btnInfo.Size = new System.Drawing.Size(24, 20);
        this.btnInfo.TabIndex = 17;
        this.btnInfo.Text = "?";
        this.btnInfo.ScreenTipNeeded += new Telerik.WinControls.ScreenTipNeededEventHandler(this.btnInfo_ScreenTipNeeded);
        // 
        // btnBrowse
        // 
        this.btnBrowse.Location = new System.Drawing.Point(464, 130);
        this.btnBrowse.Name = "btnBrowse";
        this.btnBrowse.Size = new System.Drawing.Size(73, 24);
        this.btnBrowse.TabIndex = 4;
        this.btnBrowse.Text = "Browse...";
        this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
        // 
        // lblReferenceUrl
        // 
        this.lblReferenceUrl.Location = new System.Drawing.Point(22, 105);
        this.lblReferenceUrl.Name = "lblReferenceUrl";
        this.lblReferenceUrl.Size = new System.Drawing.Size(91, 18);
        this.lblReferenceUrl.TabIndex = 16;
        this.lblReferenceUrl.Text = "Reference URL:";
        this.lblReferenceUrl.ThemeName = "ControlDefault";
        // 
        // txtReferenceUrl
        // 
        this.txtReferenceUrl.Location = new System.Drawing.Point(175, 105);
        this.txtReferenceUrl.Multiline = true;
        this.txtReferenceUrl.Name = "txtReferenceUrl";
        this.txtReferenceUrl.RootElement.StretchVertically = true;
        this.txtReferenceUrl.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.txtReferenceUrl.Size = new System.Drawing.Size(290, 49);
        this.txtReferenceUrl.TabIndex = 3;
        this.txtReferenceUrl.TabStop = false;
        // 
        // lblDecimals
        // 
        this.lblDecimals.Location = new System.Drawing.Point(22, 80);
        this.lblDecimals.Name = "lblDecimals";
        this.lblDecimals.Size = new System.Drawing.Size(90, 18);
        this.lblDecimals.TabIndex = 14;
        this.lblDecimals.Text = "Decimals:";
        this.lblDecimals.ThemeName = "ControlDefault";
        // 
        // cboBalance
        // 
        this.cboBalance.DropDownAnimationEnabled = true;
        this.cboBalance.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
        this.cboBalance.Location = new System.Drawing.Point(175, 24);
        this.cboBalance.Name = "cboBalance";
        this.cboBalance.ShowImageInEditorArea = true;
        this.cboBalance.Size = new System.Drawing.Size(290, 20);
        this.cboBalance.TabIndex = 0;
        // 
        // lblBalance
        // 
        this.lblBalance.Location = new System.Drawing.Point(22, 26);
        this.lblBalance.Name = "lblBalance";
        this.lblBalance.Size = new System.Drawing.Size(96, 18);
        this.lblBalance.TabIndex = 11;
        this.lblBalance.Text = "Balance:";
        this.lblBalance.ThemeName = "ControlDefault";
        // 
        // cboSignage
        // 
        this.cboSignage.DropDownAnimationEnabled = true;
        this.cboSignage.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
        this.cboSignage.Location = new System.Drawing.Point(175, 50);
        this.cboSignage.Name = "cboSignage";
        this.cboSignage.ShowImageInEditorArea = true;
        this.cboSignage.Size = new System.Drawing.Size(231, 20);
        this.cboSignage.TabIndex = 1;
        // 
        // lblSignage
        // 
        this.lblSignage.Location = new System.Drawing.Point(22, 52);
        this.lblSignage.Name = "lblSignage";
        this.lblSignage.Size = new System.Drawing.Size(90, 18);
        this.lblSignage.TabIndex = 13;
        this.lblSignage.Text = "Signage:";
        this.lblSignage.ThemeName = "ControlDefault";
        // 
        // cboDecimals
        // 
        this.cboDecimals.DropDownAnimationEnabled = true;
        this.cboDecimals.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
        this.cboDecimals.Location = new System.Drawing.Point(175, 78);
        this.cboDecimals.Name = "cboDecimals";
        this.cboDecimals.ShowImageInEditorArea = true;
        this.cboDecimals.Size = new System.Drawing.Size(231, 20);
        this.cboDecimals.TabIndex = 2;
        // 
        // RecordEditForm2
        // 
        this.AcceptButton = this.btnOkay;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(555, 452);
        this.Controls.Add(this.grpSettings);
        this.Controls.Add(this.grpGeneral);
        this.Controls.Add(this.pnlButtons);
        this.Margin = new System.Windows.Forms.Padding(2);
        this.MinimizeBox = false;
        this.Name = "RecordEditForm2";
        this.RootElement.ApplyShapeToControl = true;
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Instant";
        this.Load += new System.EventHandler(this.faData_Load);
        ((System.ComponentModel.ISupportInitialize)(this.lblLabel)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lblDisplayName)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lbldisplaySetting)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtLabel)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnOkay)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cboDataType)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
        this.pnlButtons.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.grpGeneral)).EndInit();
        this.grpGeneral.ResumeLayout(false);
        this.grpGeneral.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.cboPeriodType)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lblPeriodType)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lblDefinition)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtDefinition)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lblListId)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtListId)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtDisplayName)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.grpSettings)).EndInit();
        this.grpSettings.ResumeLayout(false);
        this.grpSettings.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.btnInfo)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnBrowse)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lblReferenceUrl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtReferenceUrl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lblDecimals)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cboBalance)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lblBalance)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cboSignage)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lblSignage)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cboDecimals)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        this.ResumeLayout(false);
    }
}
