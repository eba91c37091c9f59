using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using Telerik.WinControls;
using Telerik.WinControls.UI;

/// <summary>
/// Dashboard Form
/// </summary>
public sealed partial class MainForm : RadForm
{
    private Font _boldFont;
    private bool _isCellEntered;
    private GridVirtualizedCellElement _lastCell;
    public bool CountdownDone;
    public bool HasOverlap;
    public int MaxDays;
    private IContainer components;
    private RadPanel radPanelLeft;
    private RadPanel radPanelRight;
    private RadPanel radPanelMessage;
    private RadPanel radPanelEntity;
    private RadGroupBox radGroupBoxInstance;
    private RadPanel radPanelCommands;
    private RadGroupBox radGroupBoxEntity;
    private RadGroupBox radGroupBoxMessage;
    private RadGridView radGridViewInstance;
    private ImageList imageListButtons;
    private RadGridView radGridViewEntity;
    private RadButton radButtonDelete;
    private ImageList imageListEntity;
    private RadButton radButtonMail;
    private RadButton radButtonView;
    private RadButton radButtonExport;
    private RadButton radButtonAdd;
    private RadPanel radPanelAddInit;
    private RadButton radButtonImport;
    private RadButton radButtonEntityDownload;
    private RadButton radButtonValidate;
    private RadButton radButtonEntityUpdate;
    private RadButton radButtonMenu;
    private LinkLabel linkLabelWebsite;
    private LinkLabel linkLabelEmail;
    private RadLabel radLabelUploadHub;
    private RadLabel radLabelUploadFileName;
    private RadLabel radLabelPortalUser;
    private RadLabel radLabelPortalPassword;
    private RadLabel radLabelConfigUser;
    private RadLabel radLabelConfigPassword;
    private RadLabel radLabelSolutionname;
    private RadLabel radLabelTitle;
    private RadButton radButtonMessage;
    private FlowLayoutPanel flowLayoutPanelImportant;
    private FlowLayoutPanel flowLayoutPanelMessages;
    private FlowLayoutPanel flowLayoutPanelConfig;
    private FlowLayoutPanel flowLayoutPanelSelect;
    private FlowLayoutPanel flowLayoutPanelPortal;
    private LinkLabel linkLabelRead;
    private LinkLabel linkLabelBrochure;
    private LinkLabel linkLabelFinScreener;
    private LinkLabel linkLabelResearch;
    private System.Windows.Forms.Panel panelSamples;
    private RadButton radButtonSample;
    private RadButton radButtonSampleCustom;
    private RadButton radButtonSampleDownload;
    private LinkLabel linkLabelSelect;
    private RadButton radButtonYourSolution;
    private FlowLayoutPanel flowLayoutPanelSamples;
    private LinkLabel linkLabelTax;
    private LinkLabel linkLabelEdgar;
    private LinkLabel linkLabelCorporateActions;

    private DataSet _EntitySet = new DataSet();
    private DataAccessor _ClsSoftTemplClass = DatabaseFactory.GetDataAccessor();
    public DataTable ResultTable = new DataTable();
    private System.Net.WebClient WebClientObj = new System.Net.WebClient();

    public MainForm()
    {
        if (AppState.IsFormCallService)
            StartWebCheck();

        InitializeComponent();
    }

    /// <summary>
    /// call every time when ever we came to this form
    /// </summary>
    private void MainForm_Activated(object sender, EventArgs e)
    {
        // Runs on every activation, so the grid is requeried each time the user returns from a
        // child form and picks up records added or changed there.
        Text = AppState.GetAboutCaption();
        ReloadData();
        radLabelTitle.Visible = AppState.IsMessagePanelVisible;
        radLabelUploadHub.Text = AppState.UsrGroupValue;
    }

    /// <summary>
    /// replace the updater on Form Closing
    /// </summary>
    private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        //rename the updater and run later status
        if (File.Exists(Application.StartupPath + @"\Updater.exe2"))
        {
            // Updater.exe2 is the staged new updater and Updater.exe1 the backup of the current
            // one. The current file is copied to the backup before it is deleted, so a failure at
            // any later step still leaves a copy to restore.
            try
            {
                // Copying onto an existing file throws, so any old backup is removed first.
                if (File.Exists(Application.StartupPath + @"\Updater.exe1"))
                    File.Delete(Application.StartupPath + @"\Updater.exe1");

                File.Copy(Application.StartupPath + @"\Updater.exe", Application.StartupPath + @"\Updater.exe1");
                File.Delete(Application.StartupPath + @"\Updater.exe");
                File.Copy(Application.StartupPath + @"\Updater.exe2", Application.StartupPath + @"\Updater.exe");
                File.Delete(Application.StartupPath + @"\Updater.exe2");
            }
            catch
            {
                // Best effort only. If the backup copy also fails, closing goes ahead without an
                // updater in place.
                try
                {
                    //restore the old version
                    File.Copy(Application.StartupPath + @"\Updater.exe1", Application.StartupPath + @"\Updater.exe");
                }
                catch
                {
                }
            }
        }
    }

    /// <summary>
    /// Set Focus on All Multiple Instance Windows before Main Window
    /// </summary>
    private void MainForm_GotFocus(object sender, EventArgs e)
    {
        foreach (Form frmforeach in Application.OpenForms)
        {
            // Brings any open windows with this form name to the front whenever the main window
            // gets focus.
            if (frmforeach.Name == "Frm_xbrList")
                frmforeach.Focus();
        }
    }

    /// <summary>
    /// load list of instances
    /// </summary>
    public void ReloadData()
    {
        // A fresh accessor is taken on each reload rather than reusing the one from field
        // initialisation.
        _ClsSoftTemplClass = DatabaseFactory.GetDataAccessor();

        // After the first load the table, its primary key and its relation already exist. Only the
        // rows are replaced, so the grid keeps its hierarchy set-up.
        if (_EntitySet.Tables.Count > 0)
        {
            // The grid is detached before the rows are cleared, so it does not react to each
            // removed row.
            radGridViewInstance.DataSource = null;
            // Constraints are off while the table is empty and being refilled, then switched back
            // on, which checks the merged rows against the FileName key.
            _EntitySet.EnforceConstraints = false;
            _EntitySet.Tables[0].Clear();
            string sqry = "SELECT * FROM EvnolixXDocument;";
            DataTable temptable = _ClsSoftTemplClass.RecordSet_Data(sqry);

            // A null result leaves the table empty rather than failing.
            if (temptable != null)
                _EntitySet.Tables[0].Merge(temptable);

            _EntitySet.EnforceConstraints = true;
        }
        else
        {
            string sqry = "SELECT * FROM EvnolixXDocument;";

            DataTable dt = _ClsSoftTemplClass.RecordSet_Data(sqry);
            DataTable tt_dt = dt;
            // FileName is the primary key, so each FileName may appear only once, and later merges
            // match rows on it.
            tt_dt.PrimaryKey = new[] { dt.Columns["FileName"] };
            dt.TableName = "EvnolixXDocument";
            _EntitySet.Tables.Add(dt);
        }
        Load_DataSourceDisplay();
    }

    /// <summary>
    /// display it
    /// </summary>
    private void Load_DataSourceDisplay()
    {
        // Reset so that CellFormatting hides the command buttons again until the mouse enters a
        // row.
        _isCellEntered = false;
        // Setting DataSource to null first forces a full rebind even when the same DataSet is
        // assigned again.
        radGridViewInstance.DataSource = null;
        radGridViewInstance.DataSource = _EntitySet;
        radGridViewInstance.DataMember = "EvnolixXDocument";
        radGridViewInstance.AutoGenerateHierarchy = true;
        radGridViewInstance.TableElement.ShowSelfReferenceLines = true;
        radGridViewInstance.MasterTemplate.Refresh();
        // Expands every level of the self-referencing hierarchy after the refresh.
        radGridViewInstance.MasterTemplate.ExpandAll();
    }

    /// <summary>
    /// to style the grid
    /// </summary>
    private void RadGridViewInstance_CellFormatting(object sender, CellFormattingEventArgs e)
    {
        // Cell elements are reused as the grid scrolls, so the handler is removed before it is
        // added. This keeps at most one subscription per element.
        e.CellElement.MouseEnter -= RadGridViewInstance_MouseEnter;
        e.CellElement.MouseEnter += RadGridViewInstance_MouseEnter;
        // One bold font is created on first use and shared by all cells, instead of a new Font on
        // each formatting pass.
        if (_boldFont == null)
            _boldFont = new Font(e.CellElement.RowElement.Font.FontFamily, e.CellElement.RowElement.Font.Size,
                FontStyle.Bold);
        e.CellElement.TableElement.BackColor = Color.Transparent;
        e.CellElement.TableElement.ForeColor = Color.FromArgb(21, 66, 139);
        e.CellElement.Font = _boldFont;
        e.CellElement.DrawBorder = false;

        // Column 0 and any column when the image list is empty get only the basic styling. Every
        // column from index 1 on is cast to a command cell below.
        if (e.ColumnIndex < 1 || imageListButtons.Images.Count <= 0) return;

        RadButtonElement tempButtonElement = ((GridCommandCellElement)e.CellElement).CommandButton;
        tempButtonElement.DisplayStyle = DisplayStyle.Text;
        tempButtonElement.ImageAlignment = ContentAlignment.MiddleCenter;
        tempButtonElement.BorderElement.Visibility = ElementVisibility.Hidden;
        // Until the mouse has entered a row, command buttons start collapsed and get the
        // hover-cursor handlers. The remove-then-add pairs stop handlers from stacking on reused
        // elements.
        if (!_isCellEntered)
        {
            tempButtonElement.MouseEnter -= RadGridView_MouseEnter;
            tempButtonElement.MouseLeave -= RadGridView_MouseLeave;

            tempButtonElement.MouseEnter += RadGridView_MouseEnter;
            tempButtonElement.MouseLeave += RadGridView_MouseLeave;

            tempButtonElement.Visibility = ElementVisibility.Collapsed;
        }

        if (e.Column.Name == "Validate")
        {
            tempButtonElement.Image = imageListButtons.Images[0];
            tempButtonElement.ToolTipText = "Validate the iXBRL Instance";

            DataRowView drv = e.Row.DataBoundItem as DataRowView;
            try
            {
                // Rows that already have a FileName keep the Validate button hidden. The "Tag1"
                // marker tells the mouse-enter handler not to reveal it.
                if (drv != null && (!ValueConverter.IsNull(drv["FileName"])))
                {
                    tempButtonElement.Visibility = ElementVisibility.Hidden;
                    tempButtonElement.Tag = "Tag1";
                }
            }
            catch
            {
            }
        }
        else if (e.Column.Name == "View")
        {
            tempButtonElement.Image = imageListButtons.Images[1];
            tempButtonElement.ToolTipText = "View";
        }
        else if (e.Column.Name == "Delete")
        {
            tempButtonElement.Image = imageListButtons.Images[2];
            tempButtonElement.ToolTipText = "Delete";
        }
        else if (e.Column.Name == "Export")
        {
            tempButtonElement.Image = imageListButtons.Images[3];
            tempButtonElement.ToolTipText = "Export to Local Disc";
        }
    }


    /// <summary>
    /// Grid cell entering details
    /// </summary>
    private void RadGridViewInstance_MouseEnter(object sender, EventArgs e)
    {
        // Set on the first hover, so later formatting passes stop collapsing the buttons.
        _isCellEntered = true;
        GridVirtualizedCellElement cell = (GridVirtualizedCellElement)sender;
        // Work happens only when the pointer moves to a different row, not between cells of the
        // same row.
        if (_lastCell == null || cell.RowElement != _lastCell.RowElement)
        {
            // Children 1 to 4 of the row element hold the row's command buttons. Their first child
            // is the button that is shown or hidden.
            if (cell.Parent != null && cell.Parent.Children.Count > 3)
            {
                cell.Parent.Children[4].Children[0].Visibility = ElementVisibility.Visible;
                cell.Parent.Children[3].Children[0].Visibility = ElementVisibility.Visible;
                cell.Parent.Children[2].Children[0].Visibility = ElementVisibility.Visible;

                // A Validate button tagged "Tag1" stays hidden even on hover.
                if (ValueConverter.ConvertToStr(cell.Parent.Children[1].Children[0].Tag) != "Tag1")
                {
                    cell.Parent.Children[1].Children[0].Visibility = ElementVisibility.Visible;
                }
            }

            // The buttons of the previously hovered row are collapsed, so only one row shows its
            // commands at a time.
            if (_lastCell != null && _lastCell.Parent != null && _lastCell.Parent.Children.Count > 3)
            {
                _lastCell.Parent.Children[4].Children[0].Visibility = ElementVisibility.Collapsed;
                _lastCell.Parent.Children[3].Children[0].Visibility = ElementVisibility.Collapsed;
                _lastCell.Parent.Children[2].Children[0].Visibility = ElementVisibility.Collapsed;
                _lastCell.Parent.Children[1].Children[0].Visibility = ElementVisibility.Collapsed;
            }

            _lastCell = cell;
        }
    }

    /// <summary>
    /// open the selected instance
    /// </summary>
    private void RadGridViewInstance_CellClick(object sender, GridViewCellEventArgs e)
    {
        // Any click in a row, not only on a command button, goes through the licence and countdown
        // checks before details open.
        if (radGridViewInstance.CurrentRow != null)
        {
            DataRowView drv = radGridViewInstance.CurrentRow.DataBoundItem as DataRowView;
            XbrlValidation(ValueConverter.ConvertToStr(drv["FileName"]), ValueConverter.ConvertToStr(drv["UploadFileName"]));
        }
    }

    private void RadGridView_MouseEnter(object sender, EventArgs e)
    {
        radGridViewInstance.Cursor = Cursors.Hand;
    }

    private void RadGridView_MouseLeave(object sender, EventArgs e)
    {
        radGridViewInstance.Cursor = Cursors.Default;
    }

    /// <summary>
    /// show the countdown or the details of the instance
    /// </summary>
    private void XbrlValidation(string fileName, string uploadFileName)
    {
        // An expired licence blocks both the countdown and the details view.
        if (AppState.IsLicenceExpired())
        {
            MessageService.ShowMessage("The licence period has expired.");
            return;
        }

        // The countdown is shown only when the web check returned result rows, the countdown has
        // not yet finished, some row gave a positive DaysToGo, and no row overlaps the process
        // date. It returns without opening details. After CountdownForm sets CountdownDone, later
        // calls go straight to the details.
        if (ResultTable.Rows.Count > 0 && !CountdownDone && MaxDays > 0 && !HasOverlap)
        {
            CountdownForm countdown = new CountdownForm();
            countdown.Threshold = MaxDays;
            countdown.SourceTable = ResultTable;
            countdown.ShowDialog(this);
            return;
        }

        DetailForm frm = new DetailForm();
        frm.SetFileName(fileName);
        frm.SetUploadFileName(uploadFileName);
        frm.Text = uploadFileName + " - Details";
        frm.Show(this);
    }

    /// <summary>
    /// start the registration check at the web service
    /// </summary>
    public void StartWebCheck()
    {
        try
        {
            // First step of a chain of calls. RegTime is read, then RegCheck, then the encrypted
            // data is uploaded, and the upload reply feeds ImportRows. The UserState string tells
            // the read handler which step has completed.
            WebClientObj.OpenReadCompleted += WebClientObj_ReadCompleted;
            WebClientObj.UploadStringCompleted += WebClientObj_UploadValueCompleted;
            // Called from the constructor before InitializeComponent. This works because
            // WebClientObj is created by its field initialiser, and the results arrive
            // asynchronously later.
            WebClientObj.OpenReadAsync(
                new Uri("https://registry.example/RegTime/" + AppState.UsrHubID + "/" + AppState.GetHubSessionGuid()),
                "RegistrycheckTimeCheck");
        }
        catch
        {
        }
    }

    /// <summary>
    /// on upload string complete
    /// </summary>
    private void WebClientObj_UploadValueCompleted(object sender, UploadStringCompletedEventArgs e)
    {
        try
        {
            string uploadResult = e.Result;

            string regNetKey = "REG_NET_KEY_PLACEHOLDER";
            PrjEvnolixIXBRLRegDLL.ClsEvnolixRegClass clsReg = new PrjEvnolixIXBRLRegDLL.ClsEvnolixRegClass();
            // Only the text before the first '&' is decrypted. Without an '&', IndexOf returns -1,
            // Substring throws, and the catch drops the whole reply.
            uploadResult = uploadResult.Substring(0, uploadResult.IndexOf("&", 0)).Trim();
            uploadResult = ValueConverter.ConvertToStr(clsReg.NetDataDecrypt1(ref uploadResult, ref regNetKey));
            // The COM object is released right after use, not left for the finaliser. An exception
            // before this line skips the release.
            System.Runtime.InteropServices.Marshal.ReleaseComObject(clsReg);
            ImportRows(uploadResult);
        }
        catch
        {
        }
    }

    /// <summary>
    /// load the validation result
    /// </summary>
    /// <param name="uploadResult"></param>
    public void ImportRows(string uploadResult)
    {
        // Replies without this marker are ignored, which leaves ResultTable, MaxDays and
        // HasOverlap unchanged.
        if (!uploadResult.Contains("<MSResultSet>")) return;

        try
        {
            // A null XmlResolver stops the parser from fetching external resources referenced by
            // the reply.
            XmlDocument doc = new XmlDocument { XmlResolver = null, InnerXml = uploadResult };
            for (int i = 0; i < doc.ChildNodes[0].ChildNodes.Count; i++)
            {
                string strInner = doc.ChildNodes[0].ChildNodes[i].InnerText;
                // Each child of the root is one record of "name=value" pairs separated by '|', for
                // example
                // "ProcessDate=2020-01-10|UploadDateTime=2020-01-05|PeriodEndDateTime=2020-01-01".
                string[] msResult = strInner.Split('|');

                //Create Columns for data table
                if (i == 0)
                {
                    for (int k = 0; k < msResult.Length; k++)
                        ResultTable.Columns.Add(msResult[k].Split('=')[0].Trim());

                    // The two computed columns are added after the parsed ones. This keeps column
                    // index k aligned with msResult[k] and means ProcessDate and the other dates
                    // are already filled when these columns are reached.
                    ResultTable.Columns.Add("UploadAgeDiff", typeof(int));
                    ResultTable.Columns.Add("DaysToGo", typeof(int));
                }

                //Fill Values for data table
                DataRow newRow = ResultTable.NewRow();
                for (int k = 0; k < ResultTable.Columns.Count; k++)
                {
                    // Whole days from upload to process date. With the example above this is 10 -
                    // 5 = 5.
                    if (ResultTable.Columns[k].ColumnName == "UploadAgeDiff")
                        newRow[k] =
                            ValueConverter.DateConvert(newRow["ProcessDate"])
                                .Subtract(ValueConverter.DateConvert(newRow["UploadDateTime"]))
                                .Days;

                    else if (ResultTable.Columns[k].ColumnName == "DaysToGo")
                    {
                        // Whole days from period end to process date. With the example above this
                        // is 10 - 1 = 9. A period end after the process date gives a negative
                        // value.
                        newRow[k] =
                            ValueConverter.DateConvert(newRow["ProcessDate"])
                                .Subtract(
                                    ValueConverter.DateConvert(newRow["PeriodEndDateTime"]))
                                .Days;
                        // MaxDays keeps the largest DaysToGo over all records. It later sets the
                        // countdown length.
                        if (MaxDays < ValueConverter.ConvertToInt(newRow[k]))
                            MaxDays = ValueConverter.ConvertToInt(newRow[k]);
                    }
                    else
                        newRow[k] = msResult[k].Split('=')[1].Trim();
                }

                ResultTable.Rows.Add(newRow);

                // Overlap means the process date lies between the upload date and the period end,
                // inclusive. One such record is enough to skip the countdown.
                if ((!ValueConverter.IsNull(newRow["UploadDateTime"])) && (!ValueConverter.IsNull(newRow["PeriodEndDateTime"])) &&
                    (ValueConverter.DateConvert(newRow["UploadDateTime"]) <= ValueConverter.DateConvert(newRow["ProcessDate"]) &&
                     ValueConverter.DateConvert(newRow["PeriodEndDateTime"]) >= ValueConverter.DateConvert(newRow["ProcessDate"])))
                    HasOverlap = true;
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// read xml in stream
    /// </summary>
    private void WebClientObj_ReadCompleted(object sender, OpenReadCompletedEventArgs e)
    {
        try
        {
            // Reads are told apart by the UserState passed to OpenReadAsync. Any other state is
            // ignored.
            if (ValueConverter.ConvertToStr(e.UserState) == "RegistrycheckTimeCheck")
            {
                StreamReader sr = new StreamReader(e.Result);
                string r = sr.ReadToEnd();

                // The RegTime reply sets the web-time flag only through the presence of
                // "Timer_True".
                AppState.RegWebTime(r.Contains("Timer_True"));

                // The millisecond timestamp makes each RegCheck address unique.
                WebClientObj.OpenReadAsync(new Uri("https://registry.example/RegCheck/" +
                                                   AppState.UsrHubID + "/" +
                                                   AppState.GetHubSessionGuid() + "/" +
                                                   DateTime.Now.ToString("yyyyMMddHHmmssfff")),
                    "RegistrycheckValidation");
            }
            else if (ValueConverter.ConvertToStr(e.UserState) == "RegistrycheckValidation")
            {
                PrjEvnolixIXBRLRegDLL.ClsEvnolixRegClass clsReg = new PrjEvnolixIXBRLRegDLL.ClsEvnolixRegClass();

                string regUri = "https://registry.example/RegData/" + AppState.UsrHubID + "/";

                string regNetKey = "REG_NET_KEY_PLACEHOLDER";

                string regData = ValueConverter.ConvertToStr(
                    clsReg.NetDataEncrypt1(
                        ref regUri, ref regNetKey));

                // The upload result is delivered to WebClientObj_UploadValueCompleted, which was
                // subscribed in StartWebCheck.
                WebClientObj.UploadStringAsync(
                    new Uri("https://registry.example/RegUploadTrans/"),
                    null,
                    regData,
                    "Registry_RegistrycheckValidation");
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Settings Call
    /// </summary>
    private void RadButtonSettings_Click(object sender, EventArgs e)
    {
        SettingsForm frm = new SettingsForm();
        frm.ShowDialog();
    }

    /// <summary>
    /// Options Call
    /// </summary>
    private void RadButtonOptions_Click(object sender, EventArgs e)
    {
        OptionsForm frm = new OptionsForm();
        frm.ShowDialog();
    }

    /// <summary>
    /// About Call
    /// </summary>
    private void RadButtonAbout_Click(object sender, EventArgs e)
    {
        AboutForm frm = new AboutForm();
        frm.ShowDialog();
    }

    /// <summary>
    /// About details Call
    /// </summary>
    private void RadButtonAboutDetails_Click(object sender, EventArgs e)
    {
        AboutForm2 frm = new AboutForm2();
        frm.Show(this);
    }

    /// <summary>
    /// Add instance info
    /// </summary>
    private void RadButtonAdd_Click(object sender, EventArgs e)
    {
        // With the message panel shown, one grid row is the limit. The add dialog opens only while
        // the grid is empty.
        if (AppState.IsMessagePanelVisible && radGridViewInstance.Rows.Count >= 1)
        {
            //show it as warning on user selction base
            MessageService.IsMessageValidationShow("You can upload only 1 instance in trial version. To upload more, you can subscribe web service of this software. For more details please send email.");
        }
        else
        {
            RecordEditForm2 frminfo = new RecordEditForm2();
            frminfo.SetMode("AD");
            frminfo.SetRecords(_ClsSoftTemplClass.GetDataTable("select FilingDataId, FilingDataLabel, FilingDataDisplayId from FilingData"));
            frminfo.ShowDialog();

            // The dialog adds its saved row to the FilingData rows handed to it.
            Load_DataSourceDisplay();
        }
    }

    /// <summary>
    /// Notes Call
    /// </summary>
    private void RadButtonNotes_Click(object sender, EventArgs e)
    {
        NotesForm frm = new NotesForm();
        frm.Show();
    }

    /// <summary>
    /// Mail to vendor
    /// </summary>
    private void LinkLabelEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        try
        {
            Process.Start(@"mailto:" + linkLabelEmail.Text);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Visit Corporate Website
    /// </summary>
    private void LinkLabelWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        try
        {
            Process.Start(linkLabelWebsite.Text);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Support Call
    /// </summary>
    private void RadButtonSupport_Click(object sender, EventArgs e)
    {
        SupportForm frm = new SupportForm();
        frm.ShowDialog();
    }

    /// <summary>
    /// run the updater
    /// </summary>
    private void RadButtonUpdate_Click(object sender, EventArgs e)
    {
        try
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = Application.StartupPath + @"\Updater.exe";
            // The current user group is passed to the updater on its command line.
            startInfo.Arguments = "/UserGroup=" + AppState.UsrGroupValue;
            Process.Start(startInfo);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Report Call
    /// </summary>
    private void RadButtonReport_Click(object sender, EventArgs e)
    {
        ReportForm frm = new ReportForm();
        frm.ShowDialog(this);
    }

    /// <summary>
    /// portal panel open or close
    /// </summary>
    private void RadButtonPortal_Click(object sender, EventArgs e)
    {
        flowLayoutPanelPortal.Visible = !flowLayoutPanelPortal.Visible;
    }

    /// <summary>
    /// open the file named in the link tag
    /// </summary>
    private void LinkLabelSolutionLink_Click(object sender, EventArgs e)
    {
        LinkLabel linkLabel = sender as LinkLabel;
        if (linkLabel != null)
        {
            try
            {
                // The link's Tag holds a file name relative to AppData\CommonData, which is opened
                // with its associated program.
                Process.Start(Application.StartupPath + @"\AppData\CommonData\" + ValueConverter.ConvertToStr(linkLabel.Tag));
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// call export option
    /// </summary>
    private void RadButtonExport_Click(object sender, EventArgs e)
    {
        SaveFileDialog saveFileDialog1 = new SaveFileDialog();
        saveFileDialog1.Title = "Export Your Instance";
        saveFileDialog1.DefaultExt = "xbrl";
        saveFileDialog1.Filter = "All files (*.*)|*.*";
        saveFileDialog1.FileName = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) +
                                   @"\ixbrl_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".xbrl";
        DialogResult dr = saveFileDialog1.ShowDialog();
        if (dr == DialogResult.OK)
        {
            // Export always copies the fixed sample instance to the chosen path, whatever row is
            // selected. The default name carries a millisecond timestamp.
            FileTransfer.ExportFile(Application.StartupPath + @"\Samples\EvnolixApple.xbrl", saveFileDialog1.FileName);
        }
    }

    /// <summary>
    /// Import instance from local disc
    /// </summary>
    private void RadButtonImport_Click(object sender, EventArgs e)
    {
        OpenFileDialog openFileDialog1 = new OpenFileDialog();
        openFileDialog1.Title = "Import Your Instance";
        openFileDialog1.DefaultExt = "xbrl";
        openFileDialog1.Filter = "XBRL instance (*.xbrl,*.xml,*.htm,*.html)|*.xbrl;*.xml;*.htm;*.html";
        openFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        DialogResult dr = openFileDialog1.ShowDialog();
        if (dr == DialogResult.OK)
        {
            // Import copies the chosen file over the same fixed sample instance path that export
            // reads from.
            FileTransfer.ImportFile(openFileDialog1.FileName, Application.StartupPath + @"\Samples\EvnolixApple.xbrl");
        }
    }

    /// <summary>
    /// History Call
    /// </summary>
    private void RadButtonHistory_Click(object sender, EventArgs e)
    {
        HistoryForm frm = new HistoryForm();
        frm.Show(this);
    }

    /// <summary>
    /// custom workbook call
    /// </summary>
    private void RadButtonSampleCustom_Click(object sender, EventArgs e)
    {
        try
        {
            Process.Start(Application.StartupPath + @"\AppData\CommonData\custom.xlsm");
        }
        catch (Exception ex)
        {
            MessageService.WriteDetailsLog(ex);
        }
    }

    /// <summary>
    /// samples panel open or close
    /// </summary>
    private void RadButtonYourSolution_Click(object sender, EventArgs e)
    {
        flowLayoutPanelSamples.Visible = !flowLayoutPanelSamples.Visible;
    }

    /// <summary>
    /// Tax document link
    /// </summary>
    private void LinkLabelTax_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        try
        {
            Process.Start(Application.StartupPath + @"\AppData\CommonData\Tax.pdf");
        }
        catch (Exception ex)
        {
            MessageService.WriteDetailsLog(ex);
        }
    }

    /// <summary>
    /// Edgar document link
    /// </summary>
    private void LinkLabelEdgar_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        try
        {
            Process.Start(Application.StartupPath + @"\AppData\CommonData\Edgar.pdf");
        }
        catch (Exception ex)
        {
            MessageService.WriteDetailsLog(ex);
        }
    }

    /// <summary>
    /// Corporate actions document link
    /// </summary>
    private void LinkLabelCorporateActions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        try
        {
            Process.Start(Application.StartupPath + @"\AppData\CommonData\CorporateActions.pdf");
        }
        catch (Exception ex)
        {
            MessageService.WriteDetailsLog(ex);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
