using System;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

public sealed partial class MainForm : Form
{
    private const string LicenceCipherKey = "LICENCE_CIPHER_KEY_PLACEHOLDER";

    private WebClient webClient = new WebClient();

    public bool IsReportSuppressed;

    public bool IsLicenseValid;

    public int MaxDaysLeft;

    public DataTable ResultTable = new DataTable();

    private void OnFormLoad(object sender, EventArgs e)
    {
        customerSupportMenuItem.Visible = false;
        MailSettings.Load();
        bool isFirstLoad = ObjectHelper.ToBool(MailSettings.GetFirstLoad());
        bool useDefaultLicence = false;
        saveInInstallFolderCheckBox.Checked = true;
        driverLicenceCheckBox.Visible = MailSettings.GetDriverLicence();
        campTypeTextBox.Text = MailSettings.GetCampTypes();
        testIdTextBox.Text = MailSettings.GetTestId();
        if (isFirstLoad)
        {
            automaticPathCheckBox.Checked = MailSettings.GetAutomatic();
            manualPathCheckBox.Checked = MailSettings.GetManual();
            saveInInstallFolderCheckBox.Checked = MailSettings.GetSaveLogInInternalFolder();
            csvPathTextBox.Visible = false;
            browseCsvButton.Visible = false;
            if (MailSettings.GetSetInDataStorage() != string.Empty)
            {
                dataStoragePathTextBox.Text = MailSettings.GetSetInDataStorage();
            }

            if (!MailSettings.GetSaveLogInInternalFolder())
            {
                csvPathTextBox.Text = MailSettings.GetSetInCsv();
            }
        }

        defaultLicenceCheckBox.Checked = MailSettings.GetDefaultLicence();
        useDefaultLicence = ObjectHelper.ToBool(defaultLicenceCheckBox.Checked);
        if (useDefaultLicence)
        {
            defaultLicenceCheckBox.Checked = MailSettings.GetDefaultLicence();
            departmentTextBox.Text = MailSettings.GetDepartment();
            applicatorTextBox.Text = MailSettings.GetApplicator();
            stationerTextBox.Text = MailSettings.GetStationer();
        }

        defaultLicencePanel.Enabled = defaultLicenceCheckBox.Checked;
        GraceDaysBox.Text = MailSettings.GetSignatureY().ToString();
        WarningDaysBox.Text = MailSettings.GetSignatureX().ToString();
        if (MailSettings.GetCampaigns().Count > 0)
        {
            campaignComboBox.Items.Add("-- Please Select The Campaign Name --");
            foreach (string key in MailSettings.GetCampaigns().Keys)
            {
                campaignComboBox.Items.Add(MailSettings.GetCampaigns()[key]);
            }

            campaignComboBox.SelectedIndex = 0;
        }
        else
        {
            campaignLabel.Visible = false;
            campaignComboBox.Visible = false;
        }

        if (saveInInstallFolderCheckBox.Checked)
        {
            csvPathTextBox.Visible = false;
            browseCsvButton.Visible = false;
        }
        else
        {
            csvPathTextBox.Visible = true;
            browseCsvButton.Visible = true;
        }

        ProcessCommandLine();
        DatePicker.MaxDate = AppInfo.ew();
        DatePicker.Value = DateTime.Now > AppInfo.ew() ? AppInfo.ew() : DateTime.Now;
        if (AppInfo.ev)
        {
            websiteLinkLabel.Visible = false;
        }

        departmentTextBox.Visible = MailSettings.GetDepartmentVisible();
        stationerTextBox.Visible = MailSettings.GetStationerVisible();
        applicatorTextBox.Visible = MailSettings.GetApplicatorVisible();
        departmentLabel.Visible = MailSettings.GetDepartmentVisible();
        stationerLabel.Visible = MailSettings.GetStationerVisible();
        applicatorLabel.Visible = MailSettings.GetApplicatorVisible();
        OnDefaultLicenceCheckStateChanged(null, null);
        if (AppInfo.ev)
        {
            clientLicenceCheckBox.Checked = false;
            defaultLicenceCheckBox.Checked = true;
            driverLicenceCheckBox.Checked = false;
            OnDefaultLicenceCheckedChanged(null, null);
            driverLicenceCheckBox.Visible = false;
            clientLicenceCheckBox.Visible = false;
            defaultLicenceCheckBox.Enabled = false;
        }

        changePasswordMenuItem.Visible = false;
        if (MailSettings.GetMergeMenuVisible())
        {
            changePasswordMenuItem.Visible = true;
        }
    }

    private void ShowStatus(string message)
    {
        statusProgressBar.Refresh();
        statusProgressBar.CreateGraphics().DrawString(message, new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular), Brushes.Black,
            new PointF((float)(statusProgressBar.Width / 3 - 10), (float)(statusProgressBar.Height / 2 - 7)));
        statusToolTip.SetToolTip(statusProgressBar, message);
        Application.DoEvents();
    }

    private void OnSaveClick(object sender, EventArgs e)
    {
        DatePicker.MaxDate = AppInfo.ew();
        var previousDate = DatePicker.Value;
        DatePicker.Value = DateTime.Now > AppInfo.ew() ? AppInfo.ew() : DateTime.Now;
        DatePicker.Value = previousDate.ToString("MM/dd/yyyy") == DatePicker.Value.ToString("MM/dd/yyyy") ? DatePicker.Value : previousDate;
        if (MailSettings.GetDriverLicencePath() != string.Empty && MailSettings.GetDriverLicencePath() != null && driverLicenceCheckBox.Checked)
        {
            File.Delete(Application.StartupPath + "\\Driver Licence\\Licence.dll");
            File.Copy(this.driverLicencePathTextBox.Text, Application.StartupPath + "\\Driver Licence\\Licence.dll");
        }

        bool isFirstLoad = false;
        isFirstLoad = ObjectHelper.ToBool(MailSettings.GetFirstLoad());
        if (defaultLicenceCheckBox.Checked)
        {
            MailSettings.SetDefaultLicence(ObjectHelper.ToBool(defaultLicenceCheckBox.Checked));
            MailSettings.SetDepartment(ObjectHelper.ToSafeString(departmentTextBox.Text));
            MailSettings.SetStationer(ObjectHelper.ToSafeString(stationerTextBox.Text));
            MailSettings.SetApplicator(ObjectHelper.ToSafeString(applicatorTextBox.Text));
        }
        else
        {
            MailSettings.SetDefaultLicence(false);
            MailSettings.SetDepartment(string.Empty);
            MailSettings.SetStationer(string.Empty);
            MailSettings.SetApplicator(string.Empty);
        }

        MailSettings.SetCampTypes(ObjectHelper.ToSafeString(campTypeTextBox.Text));
        MailSettings.SetTestId(ObjectHelper.ToSafeString(testIdTextBox.Text));
        departmentTextBox.Visible = MailSettings.GetDepartmentVisible();
        stationerTextBox.Visible = MailSettings.GetStationerVisible();
        applicatorTextBox.Visible = MailSettings.GetApplicatorVisible();
        departmentLabel.Visible = MailSettings.GetDepartmentVisible();
        stationerLabel.Visible = MailSettings.GetStationerVisible();
        applicatorLabel.Visible = MailSettings.GetApplicatorVisible();
        MailSettings.Save();
        CountdownForm countdown;
        if (AppInfo.aeu())
        {
            ShowStatus("License Number Does not Found Check Your License .");
        }
        else if (ResultTable.Rows.Count > 0 && !IsReportSuppressed && MaxDaysLeft > 0 && !IsLicenseValid)
        {
            countdown = new CountdownForm();
            countdown.Minutes = MaxDaysLeft;
            countdown.Records = ResultTable;
            countdown.ShowDialog(this);
        }
        else
        {
            RunProcessing();
        }

        Configuration config;
        if (isFirstLoad)
        {
            try
            {
                config = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
                config.AppSettings.Settings.Remove("chkAutomatic");
                config.AppSettings.Settings.Remove("chkManual");
                config.AppSettings.Settings.Remove("radSaveLogInInternalFolder");
                config.AppSettings.Settings.Remove("txtSetInDataStorage");
                config.AppSettings.Settings.Remove("txtSetInCSV");
                config.AppSettings.Settings.Remove("txtCampTypes");
                config.AppSettings.Settings.Remove("txtTestID");
                config.AppSettings.Settings.Add("chkAutomatic", ObjectHelper.ToSafeString(ObjectHelper.ToInt(automaticPathCheckBox.Checked)));
                config.AppSettings.Settings.Add("chkManual", ObjectHelper.ToSafeString(ObjectHelper.ToInt(manualPathCheckBox.Checked)));
                config.AppSettings.Settings.Add("radSaveLogInInternalFolder", ObjectHelper.ToSafeString(ObjectHelper.ToInt(saveInInstallFolderCheckBox.Checked)));
                config.AppSettings.Settings.Add("txtSetInDataStorage", ObjectHelper.ToSafeString(dataStoragePathTextBox.Text));
                config.AppSettings.Settings.Add("txtSetInCSV", ObjectHelper.ToSafeString(csvPathTextBox.Text));
                config.AppSettings.Settings.Add("txtCampTypes", ObjectHelper.ToSafeString(campTypeTextBox.Text));
                config.AppSettings.Settings.Add("txtTestID", ObjectHelper.ToSafeString(testIdTextBox.Text));
                config.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("appSettings");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }

    private void OnCloseClick(object sender, EventArgs e)
    {
        Application.Exit();
    }

    private void OnWebsiteLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        try
        {
            Process.Start("http://" + AppInfo.WebSite);
        }
        catch
        {
        }
    }

    private void ProcessCommandLine()
    {
        var args = Environment.GetCommandLineArgs();
        string errors = string.Empty;
        var isCampaignSetup = false;
        if (args.Length > 1)
        {
            try
            {
                for (var index = 1; index < args.Length; index++)
                {
                    var argument = args[index].Trim();
                    if (argument.ToLower().StartsWith("/dtp"))
                    {
                        manualPathCheckBox.Checked = false;
                        automaticPathCheckBox.Checked = true;
                        dataStoragePathTextBox.Text = ObjectHelper.ReplaceText(argument, "/dtp", string.Empty, StringComparison.OrdinalIgnoreCase).Trim();
                        if (!File.Exists(dataStoragePathTextBox.Text))
                        {
                            errors += "Path set in DTP is not exists.\r\n";
                            dataStoragePathTextBox.Text = string.Empty;
                        }
                    }
                    else if (argument.ToLower().StartsWith("/dsp"))
                    {
                        manualPathCheckBox.Checked = true;
                        automaticPathCheckBox.Checked = false;
                        dataStoragePathTextBox.Text = ObjectHelper.ReplaceText(argument, "/dsp", string.Empty, StringComparison.OrdinalIgnoreCase).Trim();
                        if (!Directory.Exists(dataStoragePathTextBox.Text))
                        {
                            errors += "Path set in DSP is not exists.\r\n";
                            dataStoragePathTextBox.Text = string.Empty;
                        }
                    }
                    else if (argument.ToLower().StartsWith("/cbp"))
                    {
                        csvPathTextBox.Text = ObjectHelper.ReplaceText(argument, "/cbp", string.Empty, StringComparison.OrdinalIgnoreCase).Trim();
                        string directory = csvPathTextBox.Text;
                        if (Path.GetExtension(directory) == string.Empty)
                        {
                            directory = csvPathTextBox.Text;
                        }
                        else
                        {
                            directory = Path.GetDirectoryName(csvPathTextBox.Text);
                        }

                        if (!Directory.Exists(directory))
                        {
                            saveInInstallFolderCheckBox.Checked = true;
                            csvPathTextBox.Text = string.Empty;
                        }
                        else
                        {
                            saveInInstallFolderCheckBox.Checked = false;
                        }
                    }
                    else if (argument.ToLower().StartsWith("/crp"))
                    {
                        clientLicencePathTextBox.Text = ObjectHelper.ReplaceText(argument, "/crp", string.Empty, StringComparison.OrdinalIgnoreCase).Trim();
                        if (!File.Exists(clientLicencePathTextBox.Text))
                        {
                            errors += "Path set in CRP is not exists.\r\n";
                        }
                    }
                    else if (argument.ToLower().StartsWith("/dpw"))
                    {
                        installationPasswordTextBox.Text = ObjectHelper.ReplaceText(argument, "/dpw", string.Empty, StringComparison.OrdinalIgnoreCase).Trim();
                    }
                    else if (argument.ToLower().StartsWith("/ctid"))
                    {
                        WarningDaysBox.Text = ObjectHelper.ToDouble(ObjectHelper.ReplaceText(argument, "/ctid", string.Empty, StringComparison.OrdinalIgnoreCase).Trim())
                            .ToString();
                    }
                    else if (argument.ToLower().StartsWith("/sid"))
                    {
                        GraceDaysBox.Text = ObjectHelper.ToDouble(ObjectHelper.ReplaceText(argument, "/sid", string.Empty, StringComparison.OrdinalIgnoreCase).Trim())
                            .ToString();
                    }
                    else if (argument.ToLower().StartsWith("/cps"))
                    {
                        isCampaignSetup = true;
                    }
                }

                if (manualPathCheckBox.Checked && Path.GetExtension(csvPathTextBox.Text) != string.Empty)
                {
                    csvPathTextBox.Text = string.Empty;
                    saveInInstallFolderCheckBox.Checked = true;
                }
                else if (automaticPathCheckBox.Checked && Path.GetExtension(csvPathTextBox.Text) == string.Empty)
                {
                    csvPathTextBox.Text = string.Empty;
                    saveInInstallFolderCheckBox.Checked = true;
                }

                if (!isCampaignSetup && errors != string.Empty)
                {
                    MessageBox.Show(errors, AppInfo.GetProductName() + " - Error Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                if (errors == string.Empty && RunProcessing() && !isCampaignSetup)
                {
                    MessageBox.Show("End process successfully.", AppInfo.GetProductName() + " - Success Message",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception)
            {
            }

            Application.Exit();
        }
    }

    private void OnBrowseTemplateClick(object sender, EventArgs e)
    {
        if (automaticPathCheckBox.Checked)
        {
            var openDialog = new OpenFileDialog();
            openDialog.Filter = "Data Template File (*.xml)|*.xml";
            openDialog.Title = AppInfo.GetProductName() + " - Data Template Path :";
            if (openDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            dataStoragePathTextBox.Text = openDialog.FileName;
            return;
        }

        if (manualPathCheckBox.Checked)
        {
            var folderDialog = new FolderBrowserDialog();
            folderDialog.ShowNewFolderButton = false;
            if (folderDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            dataStoragePathTextBox.Text = folderDialog.SelectedPath;
        }
    }

    private void OnBrowseCsvClick(object sender, EventArgs e)
    {
        if (automaticPathCheckBox.Checked)
        {
            var saveDialog = new SaveFileDialog();
            saveDialog.Filter = "CSV File (*.csv)|*.csv";
            saveDialog.Title = AppInfo.GetProductName() + " - Save CSV File As :";
            if (saveDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            csvPathTextBox.Text = saveDialog.FileName;
            return;
        }

        if (manualPathCheckBox.Checked)
        {
            var folderDialog = new FolderBrowserDialog();
            if (folderDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            csvPathTextBox.Text = folderDialog.SelectedPath;
        }
    }

    private void OnBrowseClientLicenceClick(object sender, EventArgs e)
    {
        var openDialog = new OpenFileDialog();
        openDialog.Filter = "Driver Licence File (*.dll)|*.dll";
        openDialog.Title = AppInfo.GetProductName() + " - Change Driving Licence Path :";
        if (openDialog.ShowDialog() != DialogResult.OK)
        {
            return;
        }

        clientLicencePathTextBox.Text = openDialog.FileName;
    }

    public bool RunProcessing()
    {
        string operation = automaticPathCheckBox.Checked ? "CSV Create Start" : "Database Update Start";
        ShowStatus("Export Process Start.");
        if (dataStoragePathTextBox.Text == string.Empty)
        {
            ShowStatus("Please Set Location of Template.");
            return false;
        }

        if (!saveInInstallFolderCheckBox.Checked)
        {
            if (csvPathTextBox.Text == string.Empty)
            {
                ShowStatus("Pleas Set Location of CSV file.");
                return false;
            }

            if (dataStoragePathTextBox.Text == csvPathTextBox.Text)
            {
                ShowStatus("Sorry, You Can Not Use CSV File Name As Same As Template Name.");
                return false;
            }
        }

        CertificateBundle bundle = null;
        if (!defaultLicenceCheckBox.Checked)
        {
            if (driverLicenceCheckBox.Checked)
            {
                ShowStatus("Will be Use Licences from Driver Licence.");
                if (driverLicencePathTextBox.Text == string.Empty)
                {
                    ShowStatus(
                        "Driver Licence Not Found.\r\nPlease Select Driver Licence Path as Follow : Setting >> Driver Licence >> Change Driver Licence.");
                    return false;
                }

                try
                {
                    ShowStatus("Driver Licence Found Successfully.");
                }
                catch (Exception)
                {
                    ShowStatus(
                        "Driver Licence is Currupted.\r\nPlease Select Driver Licence Path as Follow : Setting >> Driver Licence >> Change Driver Licence.");
                    return false;
                }
            }
            else
            {
                ShowStatus("Will be Use Licences from Outer Licence File.");
                if (clientLicencePathTextBox.Text == string.Empty)
                {
                    ShowStatus("Client Generated Additional License Not Set.");
                    return false;
                }

                try
                {
                    if (installationPasswordTextBox.Text == string.Empty)
                    {
                        bundle = new CertificateBundle(clientLicencePathTextBox.Text);
                    }
                    else
                    {
                        bundle = new CertificateBundle(clientLicencePathTextBox.Text, this.installationPasswordTextBox.Text);
                    }

                    ShowStatus("Driver Licence Found Successfully.");
                }
                catch (Exception)
                {
                    ShowStatus(
                        "Client Generated Additional License is Currupted.\r\nPlease Select Client Generated Additional License Path as Follow : Setting >> Client Generated Additional License >> Change Additional License.");
                    return false;
                }
            }
        }
        else
        {
            try
            {
                bundle = new CertificateBundle(true);
            }
            catch (Exception)
            {
                ShowStatus("Default Licence is Currupted.\r\nPlease Install Software Again.");
                return false;
            }
        }

        ShowStatus(operation + " Start.");
        if (operation == "CSV Create Start")
        {
            ShowStatus("CSV Save Location is : " + dataStoragePathTextBox.Text);
        }
        else
        {
            ShowStatus("Database File Location is : " + dataStoragePathTextBox.Text);
        }

        MailSettings.SetSignatureX(Convert.ToSingle(ObjectHelper.ToNumberText(WarningDaysBox.Text)));
        MailSettings.SetSignatureY(Convert.ToSingle(ObjectHelper.ToNumberText(GraceDaysBox.Text)));
        if (MailSettings.GetCampaigns().Count > 0)
        {
            MailSettings.SetCampaign(campaignComboBox.SelectedItem.ToString().ToLower() == "import"
                ? string.Empty : campaignComboBox.SelectedItem.ToString());
        }
        else
        {
            MailSettings.SetCampaign(string.Empty);
        }

        PdfSigner driverSigner, bundleSigner;
        string pendingOutput;
        if (driverLicenceCheckBox.Checked)
        {
            driverSigner = new PdfSigner(dataStoragePathTextBox.Text, csvPathTextBox.Text);
            try
            {
                driverSigner.QueueSigning(campTypeTextBox.Text, childIdsTextBox.Text, testIdTextBox.Text, DatePicker.Value, saveInInstallFolderCheckBox.Checked, operation, defaultLicenceCheckBox.Checked, bilingualCheckBox.Checked);
            }
            catch (Exception ex)
            {
                ShowStatus(ex.Message);
                return false;
            }
        }
        else
        {
            bundleSigner = new PdfSigner(dataStoragePathTextBox.Text, csvPathTextBox.Text, bundle);
            try
            {
                bundleSigner.QueueSigning(campTypeTextBox.Text, childIdsTextBox.Text, testIdTextBox.Text, DatePicker.Value, saveInInstallFolderCheckBox.Checked, operation, defaultLicenceCheckBox.Checked, bilingualCheckBox.Checked);
            }
            catch (Exception ex)
            {
                pendingOutput = PdfSigner.PendingOutputPath;
                if (pendingOutput != string.Empty)
                    File.Delete(pendingOutput);
                PdfSigner.PendingSourcePath = string.Empty;
                PdfSigner.PendingOutputPath = string.Empty;
                ShowStatus(ex.Message);
                return false;
            }
        }

        ShowStatus("Process Ended Successfully.");
        return true;
    }

    private void OnAboutClick(object sender, EventArgs e)
    {
        var mailerForm = new AttachmentMailerForm();
        mailerForm.ShowDialog();
    }

    private void OnExitMenuClick(object sender, EventArgs e)
    {
        Environment.Exit(0);
    }

    private void OnVerifyLicenceClick(object sender, EventArgs e)
    {
        if (driverLicenceCheckBox.Checked && driverLicencePathTextBox.Text != string.Empty)
        {
            var driverLayout = new PageLayoutForm();
            driverLayout.ShowDialog(this);
            return;
        }

        if (clientLicenceCheckBox.Checked && driverLicencePathTextBox.Text == string.Empty)
        {
            var clientLayout = new PageLayoutForm();
            clientLayout.ShowDialog(this);
            return;
        }

        if (defaultLicenceCheckBox.Checked && driverLicencePathTextBox.Text == string.Empty)
        {
            var defaultLayout = new PageLayoutForm();
            defaultLayout.ShowDialog(this);
            return;
        }

        ShowStatus("Enter licence is Currupted.\r\nPlease Install Software Again.");
    }

    public void FetchRemoteConfig()
    {
        try
        {
            webClient.OpenReadCompleted += OnOpenReadCompleted;
            webClient.UploadStringCompleted += OnUploadCompleted;
            webClient.OpenReadAsync(
                new Uri("http://plugins.vendor.example/getlicenceinfo.php?Checker=" + AppInfo.en + "&ttv="
                        + AppInfo.ew(AppInfo.en)), "ConfigFile");
        }
        catch
        {
        }
    }

    private void OnUploadCompleted(object sender, UploadStringCompletedEventArgs e)
    {
        try
        {
            string response = e.Result;
            string key = LicenceCipherKey;
            var registration = new PrjEvnolixGarriLinRegDLL.ClsEvnolixRegClass();
            response = response.Substring(0, response.IndexOf(">")).Trim();
            response = ObjectHelper.aeq(registration.NetDataDecrypt1(ref response, ref key));
            Marshal.ReleaseComObject(registration);
            LoadReportRows(response);
        }
        catch
        {
        }
    }

    public void LoadReportRows(string xml)
    {
        if (!xml.Contains("<camp_dt>"))
        {
            return;
        }

        try
        {
            var document = new XmlDocument();
            document.XmlResolver = null;
            document.InnerXml = xml;
            for (var nodeIndex = 0; nodeIndex < document.ChildNodes[0].ChildNodes.Count; nodeIndex++)
            {
                string innerText = document.ChildNodes[0].ChildNodes[nodeIndex].InnerText;
                string[] pairs;
                char[] pairSeparator = new char[1] { '|' };
                pairs = innerText.Split(pairSeparator);
                int pairIndex;
                DataRow row;
                if (nodeIndex == 0)
                {
                    for (pairIndex = 0; pairIndex < pairs.Length; pairIndex++)
                    {
                        string pair = pairs[pairIndex];
                        char[] valueSeparator = new char[1] { '=' };
                        ResultTable.Columns.Add(pair.Split(valueSeparator)[0].Trim());
                    }

                    ResultTable.Columns.Add("Days Left", typeof(int));
                    ResultTable.Columns.Add("Actual Days", typeof(int));
                }

                row = ResultTable.NewRow();
                for (int column = 0; column < ResultTable.Columns.Count; column++)
                {
                    if (ResultTable.Columns[column].ColumnName == "Days Left")
                    {
                        row[column] = ObjectHelper.aer(row["camp_given_dt"]).Subtract(ObjectHelper.aer(row["camp_curr_dt"])).Days;
                    }
                    else if (ResultTable.Columns[column].ColumnName == "Actual Days")
                    {
                        row[column] = ObjectHelper.aer(row["camp_given_dt"]).Subtract(ObjectHelper.aer(row["camp_start_dt"])).Days;
                        if (MaxDaysLeft < ObjectHelper.aeo(row[column]))
                        {
                            MaxDaysLeft = ObjectHelper.aeo(row[column]);
                        }
                    }
                    else
                    {
                        DataRow targetRow = row;
                        int targetIndex = column;
                        string pair = pairs[column];
                        char[] valueSeparator = new char[1] { '=' };
                        targetRow[targetIndex] = pair.Split(valueSeparator)[1].Trim();
                    }
                }

                ResultTable.Rows.Add(row);
                if (!ObjectHelper.bg(row["camp_start_dt"]) && !ObjectHelper.bg(row["camp_end_dt"]) &&
                    ObjectHelper.aer(row["camp_start_dt"]) <= ObjectHelper.aer(row["camp_given_dt"]) &&
                    ObjectHelper.aer(row["camp_end_dt"]) >= ObjectHelper.aer(row["camp_given_dt"]))
                {
                    IsLicenseValid = true;
                }
            }
        }
        catch
        {
        }
    }

    private void OnOpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
    {
        try
        {
            StreamReader reader;
            string content;
            if (ObjectHelper.aeq(e.UserState) == "ConfigFile")
            {
                reader = new StreamReader(e.Result);
                content = reader.ReadToEnd();
                AppInfo.ew(content.Contains("This Date is Used For Configfile"));
                this.webClient.OpenReadAsync(
                    new Uri("http://plugins.vendor.example/allocation.php?gk=" + AppInfo.en + "&ttv=" +
                            AppInfo.ew(AppInfo.en) + "&isChkKey=/w/w&ifWn=" + DateTime.Now.ToString("dd/MM/yyyy") + ""),
                    "DataFile");
            }
            else if (ObjectHelper.aeq(e.UserState) == "DataFile")
            {
                var registration = new PrjEvnolixGarriLinRegDLL.ClsEvnolixRegClass();
                var payload = ">" + AppInfo.en + "</Checker><Licence>";
                string key = LicenceCipherKey;
                webClient.UploadStringAsync(new Uri("http://plugins.vendor.example/CR200_licence-data.php"),
                    null, ObjectHelper.aeq(registration.NetDataEncrypt1(ref payload, ref key)), "SaveGeneratedLicence");
            }
        }
        catch (Exception)
        {
        }
    }

    private void OnExternalLicenceHelpClick(object sender, EventArgs e)
    {
        var aboutDialog = new AboutDialog();
        aboutDialog.ShowDialog();
    }

    private void OnHelpDocClick(object sender, EventArgs e)
    {
        try
        {
            Process.Start("http://plugins.vendor.example/support/");
        }
        catch
        {
        }
    }

    private void OnCustomerSupportClick(object sender, EventArgs e)
    {
        var helpDialog = new HelpDialog();
        helpDialog.ShowDialog();
    }

    private void OnNewCustomerLicenceClick(object sender, EventArgs e)
    {
        try
        {
            Process.Start("plugins.vendor.example/support/storage-drive/");
        }
        catch
        {
        }
    }

    private void OnProfessionalSettingsClick(object sender, EventArgs e)
    {
        var mergeForm = new PdfMergeForm();
        mergeForm.ShowDialog(this);
    }

    private void OnLicenceGroupEnter(object sender, EventArgs e)
    {
    }

    private void OnCampGroupEnter(object sender, EventArgs e)
    {
    }

    private void OnOutputGroupEnter(object sender, EventArgs e)
    {
    }

    private void OnClientLicenceCheckedChanged(object sender, EventArgs e)
    {
        if (clientLicenceCheckBox.Checked)
        {
            clientLicencePanel.Enabled = clientLicenceCheckBox.Checked;
            MailSettings.SetDriverLicence(false);
            MailSettings.SetDriverLicenceImage(false);
            driverLicencePathTextBox.Text = string.Empty;
        }
    }

    private void OnClientLicenceCheckStateChanged(object sender, EventArgs e)
    {
        if (driverLicenceCheckBox.Checked)
        {
            driverLicenceCheckBox.Checked = !clientLicenceCheckBox.Checked;
            return;
        }

        defaultLicenceCheckBox.Checked = !clientLicenceCheckBox.Checked;
        MailSettings.SetDriverLicence(false);
        MailSettings.SetDriverLicenceImage(false);
        driverLicencePathTextBox.Text = string.Empty;
    }

    private void OnAutomaticPathCheckStateChanged(object sender, EventArgs e)
    {
        manualPathCheckBox.Checked = !automaticPathCheckBox.Checked;
        if (manualPathCheckBox.Checked)
        {
            outputPathLabel.Text = "Enter Manual Path :";
            return;
        }

        outputPathLabel.Text = "Choose Export Path :";
        dataStoragePathTextBox.Text = string.Empty;
    }

    private void OnSaveInInstallFolderCheckStateChanged(object sender, EventArgs e)
    {
        csvPathTextBox.Visible = !saveInInstallFolderCheckBox.Checked;
        browseCsvButton.Visible = !saveInInstallFolderCheckBox.Checked;
    }

    private void OnDefaultLicenceCheckedChanged(object sender, EventArgs e)
    {
        if (defaultLicenceCheckBox.Checked)
        {
            departmentTextBox.Text = MailSettings.GetDepartment();
            applicatorTextBox.Text = MailSettings.GetApplicator();
            stationerTextBox.Text = MailSettings.GetStationer();
        }

        if (!driverLicenceCheckBox.Checked)
        {
            clientLicenceCheckBox.Checked = !defaultLicenceCheckBox.Checked;
            driverLicencePathTextBox.Text = string.Empty;
        }

        clientLicencePanel.Enabled = !defaultLicenceCheckBox.Checked;
        defaultLicencePanel.Enabled = defaultLicenceCheckBox.Checked;
        if (defaultLicenceCheckBox.Checked || clientLicenceCheckBox.Checked)
        {
            driverLicencePanel.Enabled = false;
            driverLicenceCheckBox.Checked = false;
            driverLicencePanel.Enabled = false;
            driverLicencePathLabel.Enabled = false;
            driverLicencePathTextBox.Enabled = false;
            browseDriverLicenceButton.Enabled = false;
            MailSettings.SetDriverLicence(false);
            MailSettings.SetDriverLicenceImage(false);
        }

        if (clientLicenceCheckBox.Checked)
        {
            clientLicencePanel.Enabled = true;
            clientLicencePanel.Visible = true;
            defaultLicencePanel.Enabled = false;
            defaultLicencePanel.Visible = false;
            driverLicencePanel.Enabled = false;
            driverLicencePanel.Visible = false;
            return;
        }

        if (defaultLicenceCheckBox.Checked)
        {
            defaultLicencePanel.Enabled = true;
            defaultLicencePanel.Visible = true;
            departmentTextBox.Visible = true;
            stationerTextBox.Visible = true;
            applicatorTextBox.Visible = true;
            departmentLabel.Visible = true;
            stationerLabel.Visible = true;
            applicatorLabel.Visible = true;
            clientLicencePanel.Enabled = false;
            clientLicencePanel.Visible = false;
            driverLicencePanel.Enabled = false;
            driverLicencePanel.Visible = false;
            return;
        }

        if (driverLicenceCheckBox.Checked)
        {
            defaultLicencePanel.Enabled = false;
            defaultLicencePanel.Visible = false;
            clientLicencePanel.Enabled = false;
            clientLicencePanel.Visible = false;
            driverLicencePanel.Enabled = true;
            driverLicencePanel.Visible = true;
        }
    }

    private void OnDefaultLicenceCheckStateChanged(object sender, EventArgs e)
    {
        if (!driverLicenceCheckBox.Checked)
        {
            clientLicenceCheckBox.Checked = !defaultLicenceCheckBox.Checked;
            driverLicencePathTextBox.Text = string.Empty;
        }

        clientLicenceFileLabel.Enabled = !defaultLicenceCheckBox.Checked;
        clientLicencePathTextBox.Enabled = !defaultLicenceCheckBox.Checked;
        browseClientLicenceButton.Enabled = !defaultLicenceCheckBox.Checked;
        defaultLicencePanel.Enabled = defaultLicenceCheckBox.Checked;
        if (defaultLicenceCheckBox.Checked || clientLicenceCheckBox.Checked)
        {
            driverLicenceCheckBox.Checked = false;
            driverLicencePanel.Enabled = false;
            driverLicencePathLabel.Enabled = false;
            driverLicencePathTextBox.Enabled = false;
            browseDriverLicenceButton.Enabled = false;
            MailSettings.SetDriverLicence(false);
            MailSettings.SetDriverLicenceImage(false);
        }

        if (clientLicenceCheckBox.Checked)
        {
            clientLicencePanel.Enabled = true;
            clientLicencePanel.Visible = true;
            defaultLicencePanel.Enabled = false;
            defaultLicencePanel.Visible = false;
            driverLicencePanel.Enabled = false;
            driverLicencePanel.Visible = false;
            return;
        }

        if (defaultLicenceCheckBox.Checked)
        {
            defaultLicencePanel.Enabled = true;
            defaultLicencePanel.Visible = true;
            departmentTextBox.Visible = true;
            stationerTextBox.Visible = true;
            applicatorTextBox.Visible = true;
            departmentLabel.Visible = true;
            stationerLabel.Visible = true;
            applicatorLabel.Visible = true;
            clientLicencePanel.Enabled = false;
            clientLicencePanel.Visible = false;
            driverLicencePanel.Enabled = false;
            driverLicencePanel.Visible = false;
            return;
        }

        if (driverLicenceCheckBox.Checked)
        {
            defaultLicencePanel.Enabled = false;
            defaultLicencePanel.Visible = false;
            clientLicencePanel.Enabled = false;
            clientLicencePanel.Visible = false;
            driverLicencePanel.Enabled = true;
            driverLicencePanel.Visible = true;
        }
    }

    private void OnMenuItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
    }

    private void OnSaveInInstallFolderCheckedChanged(object sender, EventArgs e)
    {
    }

    private void OnManualPathCheckedChanged(object sender, EventArgs e)
    {
        automaticPathCheckBox.Checked = !manualPathCheckBox.Checked;
    }

    private void OnRenewLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        string checker = AppInfo.en;
        string token = ObjectHelper.bg(ObjectHelper.aeq(AppInfo.et), "99", "42");
        checker = ObjectHelper.bg(checker, "99", "42");
        checker = Uri.EscapeUriString(checker);
        FileHelper.fe("http://renew.vendor-test.example/form_6/renew_test/renew_process.php?ChKuE=" + checker +
                      "&lu_cd=PARTNER_CODE_PLACEHOLDER&fyu9i30=" + token, false);
    }

    private void OnDriverLicenceCheckedChanged(object sender, EventArgs e)
    {
        if (driverLicenceCheckBox.Checked)
        {
            clientLicencePanel.Enabled = false;
            defaultLicencePanel.Enabled = false;
            driverLicencePanel.Visible = driverLicenceCheckBox.Checked;
            driverLicencePanel.Enabled = driverLicenceCheckBox.Checked;
            driverLicencePathTextBox.Enabled = driverLicenceCheckBox.Checked;
            browseDriverLicenceButton.Enabled = driverLicenceCheckBox.Checked;
            driverLicencePathLabel.Enabled = driverLicenceCheckBox.Checked;
            MailSettings.SetDriverLicence(driverLicenceCheckBox.Checked);
            MailSettings.SetDriverLicenceImage(true);
        }
    }

    private void OnDriverLicenceCheckStateChanged(object sender, EventArgs e)
    {
        clientLicenceCheckBox.Checked = !driverLicenceCheckBox.Checked;
        defaultLicenceCheckBox.Checked = !driverLicenceCheckBox.Checked;
        clientLicencePanel.Enabled = !driverLicenceCheckBox.Checked;
        defaultLicencePanel.Enabled = !driverLicenceCheckBox.Checked;
    }

    private void OnBrowseDriverLicenceClick(object sender, EventArgs e)
    {
        var openDialog = new OpenFileDialog();
        openDialog.Filter = "Driver Licence File (*.dll)|*.dll";
        openDialog.Title = AppInfo.GetProductName() + " - Change Driving Licence Path :";
        if (openDialog.ShowDialog() != DialogResult.OK)
        {
            return;
        }

        driverLicencePathTextBox.Text = openDialog.FileName;
        MailSettings.SetDriverLicencePath(openDialog.FileName);
    }

    private void OnChangePasswordClick(object sender, EventArgs e)
    {
        var passwordForm = new MainForm2();
        passwordForm.ShowDialog(this);
    }

    private void OnSaveInInstallFolderClick(object sender, EventArgs e)
    {
    }

    private void OnAutomaticPathClick(object sender, EventArgs e)
    {
    }
}
