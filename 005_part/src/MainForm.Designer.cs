using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

    public sealed partial class MainForm
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager((typeof(MainForm)));
            mainMenuStrip = new MenuStrip();
            fileMenu = new ToolStripMenuItem();
            aboutMenuItem = new ToolStripMenuItem();
            professionalSettingsMenuItem = new ToolStripMenuItem();
            exitMenuItem = new ToolStripMenuItem();
            helpMenu = new ToolStripMenuItem();
            helpDocMenuItem = new ToolStripMenuItem();
            externalLicenceHelpMenuItem = new ToolStripMenuItem();
            customerSupportMenuItem = new ToolStripMenuItem();
            this.partnerMenu = new ToolStripMenuItem();
            newCustomerLicenceMenuItem = new ToolStripMenuItem();
            outputGroupBox = new GroupBox();
            browseCsvButton = new Button();
            csvPathTextBox = new TextBox();
            saveInInstallFolderCheckBox = new CheckBox();
            browseTemplateButton = new Button();
            dataStoragePathTextBox = new TextBox();
            outputPathLabel = new Label();
            manualPathCheckBox = new CheckBox();
            automaticPathCheckBox = new CheckBox();
            this.driverLicencePanel = new Panel();
            this.driverLicencePathLabel = new Label();
            this.driverLicencePathTextBox = new TextBox();
            this.browseDriverLicenceButton = new Button();
            licenceGroupBox = new GroupBox();
            driverLicenceCheckBox = new CheckBox();
            defaultLicenceCheckBox = new CheckBox();
            clientLicenceCheckBox = new CheckBox();
            this.defaultLicencePanel = new Panel();
            this.stationerTextBox = new TextBox();
            this.stationerLabel = new Label();
            this.applicatorTextBox = new TextBox();
            this.departmentLabel = new Label();
            this.departmentTextBox = new TextBox();
            this.applicatorLabel = new Label();
            this.clientLicencePanel = new Panel();
            passwordExampleLabel = new Label();
            clientLicenceFileLabel = new Label();
            installationPasswordTextBox = new TextBox();
            clientLicencePathTextBox = new TextBox();
            installationPasswordLabel = new Label();
            browseClientLicenceButton = new Button();
            campGroupBox = new GroupBox();
            verifyLicenceButton = new Button();
            closeButton = new Button();
            saveButton = new Button();
            statusProgressBar = new ProgressBar();
            campaignComboBox = new ComboBox();
            campaignLabel = new Label();
            GraceDaysBox = new TextBox();
            graceDaysLabel = new Label();
            WarningDaysBox = new TextBox();
            warningDaysLabel = new Label();
            bilingualCheckBox = new CheckBox();
            this.DatePicker = new DateTimePicker();
            this.dateLabel = new Label();
            this.testIdTextBox = new TextBox();
            this.testIdLabel = new Label();
            this.childIdsTextBox = new TextBox();
            this.childIdLabel = new Label();
            this.campTypeTextBox = new TextBox();
            this.campTypeLabel = new Label();
            websiteLinkLabel = new LinkLabel();
            statusToolTip = new ToolTip(components);
            renewLinkLabel = new LinkLabel();
            helpMenuItem = new ToolStripMenuItem();
            this.changePasswordMenuItem = new ToolStripMenuItem();
            this.mainMenuStrip.SuspendLayout();
            this.outputGroupBox.SuspendLayout();
            this.driverLicencePanel.SuspendLayout();
            this.licenceGroupBox.SuspendLayout();
            this.defaultLicencePanel.SuspendLayout();
            this.clientLicencePanel.SuspendLayout();
            this.campGroupBox.SuspendLayout();
            SuspendLayout();
            this.mainMenuStrip.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.mainMenuStrip.Items.AddRange(new ToolStripItem[] { this.fileMenu, this.helpMenu, this.partnerMenu });
            this.mainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mainMenuStrip.Name = "menuStrip1";
            this.mainMenuStrip.Size = new System.Drawing.Size(684, 24);
            this.mainMenuStrip.TabIndex = 0;
            this.mainMenuStrip.Text = "menuStrip1";
            mainMenuStrip.ItemClicked += new ToolStripItemClickedEventHandler(OnMenuItemClicked);
            fileMenu.DropDownItems.AddRange(new ToolStripItem[] { aboutMenuItem, professionalSettingsMenuItem, this.changePasswordMenuItem, exitMenuItem });
            this.fileMenu.Name = "cmnFile";
            this.fileMenu.Size = new System.Drawing.Size(61, 20);
            this.fileMenu.Text = "&File";
            aboutMenuItem.Name = "lnkAbout";
            aboutMenuItem.Size = new System.Drawing.Size(184, 22);
            aboutMenuItem.Text = "&About";
            this.aboutMenuItem.Click += new System.EventHandler(OnAboutClick);
            professionalSettingsMenuItem.Name = "lnkProfessionalSettings";
            professionalSettingsMenuItem.Size = new System.Drawing.Size(184, 22);
            professionalSettingsMenuItem.Text = "&Professional Settings";
            this.professionalSettingsMenuItem.Click += new System.EventHandler(OnProfessionalSettingsClick);
            exitMenuItem.Name = "lnkExit";
            exitMenuItem.Size = new System.Drawing.Size(184, 22);
            exitMenuItem.Text = "E&xit";
            this.exitMenuItem.Click += new System.EventHandler(OnExitMenuClick);
            helpMenu.DropDownItems.AddRange(new ToolStripItem[] { helpDocMenuItem, externalLicenceHelpMenuItem, customerSupportMenuItem });
            helpMenu.Name = "cmnHelp";
            helpMenu.Size = new System.Drawing.Size(44, 20);
            helpMenu.Text = "&Help";
            helpDocMenuItem.Name = "lnkHelpDC";
            helpDocMenuItem.Size = new System.Drawing.Size(150, 22);
            helpDocMenuItem.Text = "&Help";
            this.helpDocMenuItem.Click += new System.EventHandler(OnHelpDocClick);
            externalLicenceHelpMenuItem.Name = "lnkHelpExternalLicence";
            externalLicenceHelpMenuItem.Size = new System.Drawing.Size(150, 22);
            externalLicenceHelpMenuItem.Text = "Client Generated Additional License";
            this.externalLicenceHelpMenuItem.Click += new System.EventHandler(OnExternalLicenceHelpClick);
            customerSupportMenuItem.Name = "lnkHelpForm";
            customerSupportMenuItem.Size = new System.Drawing.Size(150, 22);
            customerSupportMenuItem.Text = "Customer Support";
            this.customerSupportMenuItem.Click += new System.EventHandler(OnCustomerSupportClick);
            this.partnerMenu.DropDownItems.AddRange(new ToolStripItem[] { newCustomerLicenceMenuItem });
            this.partnerMenu.Name = "cmnFparner";
            this.partnerMenu.Size = new System.Drawing.Size(77, 20);
            this.partnerMenu.Text = "&Partner";
            newCustomerLicenceMenuItem.Name = "test_license";
            newCustomerLicenceMenuItem.Size = new System.Drawing.Size(213, 22);
            newCustomerLicenceMenuItem.Text = "Get license for a new customer";
            this.newCustomerLicenceMenuItem.Click += new System.EventHandler(OnNewCustomerLicenceClick);
            outputGroupBox.BackColor = System.Drawing.SystemColors.Control;
            this.outputGroupBox.Controls.Add(this.browseCsvButton);
            this.outputGroupBox.Controls.Add(this.csvPathTextBox);
            this.outputGroupBox.Controls.Add(this.saveInInstallFolderCheckBox);
            this.outputGroupBox.Controls.Add(this.browseTemplateButton);
            this.outputGroupBox.Controls.Add(this.dataStoragePathTextBox);
            this.outputGroupBox.Controls.Add(this.outputPathLabel);
            this.outputGroupBox.Controls.Add(this.manualPathCheckBox);
            this.outputGroupBox.Controls.Add(this.automaticPathCheckBox);
            this.outputGroupBox.Location = new System.Drawing.Point(3, 32);
            this.outputGroupBox.Name = "groupBox1";
            this.outputGroupBox.Size = new System.Drawing.Size(670, 127);
            this.outputGroupBox.TabIndex = 1;
            this.outputGroupBox.TabStop = false;
            this.outputGroupBox.Text = "Step 1  Output Parameteres";
            outputGroupBox.Enter += new System.EventHandler(OnOutputGroupEnter);
            this.browseCsvButton.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.browseCsvButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
            this.browseCsvButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
            this.browseCsvButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.browseCsvButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 11f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
            this.browseCsvButton.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.browseCsvButton.Location = new System.Drawing.Point(565, 95);
            this.browseCsvButton.Name = "btnBrowserExternalCSV";
            this.browseCsvButton.Size = new System.Drawing.Size(64, 22);
            this.browseCsvButton.TabIndex = 7;
            this.browseCsvButton.Text = "Browse";
            this.browseCsvButton.UseVisualStyleBackColor = false;
            this.browseCsvButton.Visible = false;
            this.browseCsvButton.Click += new System.EventHandler(OnBrowseCsvClick);
            this.csvPathTextBox.Location = new System.Drawing.Point(235, 95);
            this.csvPathTextBox.Name = "txtSetInCSV";
            this.csvPathTextBox.Size = new System.Drawing.Size(317, 20);
            this.csvPathTextBox.TabIndex = 6;
            this.csvPathTextBox.WordWrap = false;
            this.saveInInstallFolderCheckBox.AutoSize = true;
            this.saveInInstallFolderCheckBox.Checked = true;
            this.saveInInstallFolderCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.saveInInstallFolderCheckBox.Location = new System.Drawing.Point(25, 99);
            this.saveInInstallFolderCheckBox.Name = "radSaveLogInInternalFolder";
            this.saveInInstallFolderCheckBox.Size = new System.Drawing.Size(185, 17);
            this.saveInInstallFolderCheckBox.TabIndex = 5;
            this.saveInInstallFolderCheckBox.Text = "Automatically make folder in installation folder";
            this.saveInInstallFolderCheckBox.UseVisualStyleBackColor = true;
            saveInInstallFolderCheckBox.CheckStateChanged += new EventHandler(OnSaveInInstallFolderCheckStateChanged);
            saveInInstallFolderCheckBox.Click += new System.EventHandler(OnSaveInInstallFolderClick);
            saveInInstallFolderCheckBox.CheckedChanged += new System.EventHandler(OnSaveInInstallFolderCheckedChanged);
            this.browseTemplateButton.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.browseTemplateButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
            this.browseTemplateButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
            this.browseTemplateButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat; 
            this.browseTemplateButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 11f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
            this.browseTemplateButton.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.browseTemplateButton.Location = new System.Drawing.Point(565, 59);
            this.browseTemplateButton.Name = "btnBrowserExterneal";
            this.browseTemplateButton.Size = new System.Drawing.Size(64, 22);
            this.browseTemplateButton.TabIndex = 4;
            this.browseTemplateButton.Text = "Browse";
            this.browseTemplateButton.UseVisualStyleBackColor = false;
            this.browseTemplateButton.Click += new System.EventHandler(OnBrowseTemplateClick);
            this.dataStoragePathTextBox.Location = new System.Drawing.Point(110, 60);
            this.dataStoragePathTextBox.Name = "txtSetInDataStorage";
            this.dataStoragePathTextBox.Size = new System.Drawing.Size(442, 20);
            this.dataStoragePathTextBox.TabIndex = 3;
            this.outputPathLabel.AutoSize = true;
            this.outputPathLabel.Location = new System.Drawing.Point(22, 63);
            this.outputPathLabel.Name = "lblOutPutPath";
            this.outputPathLabel.Size = new System.Drawing.Size(62, 13);
            this.outputPathLabel.TabIndex = 2;
            this.outputPathLabel.Text = "Choose Export Path :";
            this.manualPathCheckBox.AutoSize = true;
            this.manualPathCheckBox.Location = new System.Drawing.Point(201, 33);
            this.manualPathCheckBox.Name = "chkManual";
            this.manualPathCheckBox.Size = new System.Drawing.Size(170, 17);
            this.manualPathCheckBox.TabIndex = 1;
            this.manualPathCheckBox.Text = "Manual Enter Database Path";
            this.manualPathCheckBox.UseVisualStyleBackColor = true;
            manualPathCheckBox.CheckedChanged += new System.EventHandler(OnManualPathCheckedChanged);
            this.automaticPathCheckBox.AutoSize = true;
            this.automaticPathCheckBox.Checked = true;
            this.automaticPathCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.automaticPathCheckBox.Location = new System.Drawing.Point(25, 33);
            this.automaticPathCheckBox.Name = "chkAutomatic";
            this.automaticPathCheckBox.Size = new System.Drawing.Size(115, 17);
            this.automaticPathCheckBox.TabIndex = 0;
            this.automaticPathCheckBox.Text = "Automatic Set Database Path";
            this.automaticPathCheckBox.UseVisualStyleBackColor = true;
            automaticPathCheckBox.CheckStateChanged += new EventHandler(OnAutomaticPathCheckStateChanged);
            automaticPathCheckBox.Click += new System.EventHandler(OnAutomaticPathClick);
            this.driverLicencePanel.Controls.Add(this.driverLicencePathLabel);
            this.driverLicencePanel.Controls.Add(this.driverLicencePathTextBox);
            this.driverLicencePanel.Controls.Add(this.browseDriverLicenceButton);
            this.driverLicencePanel.Location = new System.Drawing.Point(20, 37);
            this.driverLicencePanel.Name = "pnlUsingDriverLicense";
            this.driverLicencePanel.Size = new System.Drawing.Size(646, 102);
            this.driverLicencePanel.TabIndex = 10;
            this.driverLicencePathLabel.AutoSize = true;
            this.driverLicencePathLabel.Location = new System.Drawing.Point(9, 40);
            this.driverLicencePathLabel.Name = "lblDriverLicencePath";
            this.driverLicencePathLabel.Size = new System.Drawing.Size(106, 13);
            this.driverLicencePathLabel.TabIndex = 2;
            this.driverLicencePathLabel.Text = "Driving Licence Path:";
            this.driverLicencePathTextBox.Location = new System.Drawing.Point(121, 36);
            this.driverLicencePathTextBox.Name = "txtDriverLicencePath";
            this.driverLicencePathTextBox.Size = new System.Drawing.Size(406, 20);
            this.driverLicencePathTextBox.TabIndex = 3;
            this.browseDriverLicenceButton.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.browseDriverLicenceButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
            this.browseDriverLicenceButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
            this.browseDriverLicenceButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;             
            this.browseDriverLicenceButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 11f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
            this.browseDriverLicenceButton.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.browseDriverLicenceButton.Location = new System.Drawing.Point(537, 36);
            this.browseDriverLicenceButton.Name = "btnBrowserDriverLicense";
            this.browseDriverLicenceButton.Size = new System.Drawing.Size(64, 22);
            this.browseDriverLicenceButton.TabIndex = 4;
            this.browseDriverLicenceButton.Text = "Browse";
            this.browseDriverLicenceButton.UseVisualStyleBackColor = false;
            this.browseDriverLicenceButton.Click += new System.EventHandler(OnBrowseDriverLicenceClick);
            licenceGroupBox.BackColor = System.Drawing.SystemColors.Control;
            this.licenceGroupBox.Controls.Add(this.driverLicenceCheckBox);
            this.licenceGroupBox.Controls.Add(this.defaultLicenceCheckBox);
            this.licenceGroupBox.Controls.Add(this.clientLicenceCheckBox);
            this.licenceGroupBox.Controls.Add(this.driverLicencePanel);
            this.licenceGroupBox.Controls.Add(this.defaultLicencePanel);
            this.licenceGroupBox.Controls.Add(this.clientLicencePanel);
            this.licenceGroupBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.licenceGroupBox.Location = new System.Drawing.Point(14, 169);
            this.licenceGroupBox.Name = "groupBox2";
            this.licenceGroupBox.Size = new System.Drawing.Size(670, 139);
            this.licenceGroupBox.TabIndex = 2;
            this.licenceGroupBox.TabStop = false;
            this.licenceGroupBox.Text = "Step 2 Licence Setup";
            licenceGroupBox.Enter += new System.EventHandler(OnLicenceGroupEnter);
            this.driverLicenceCheckBox.AutoSize = true;
            this.driverLicenceCheckBox.Location = new System.Drawing.Point(415, 17);
            this.driverLicenceCheckBox.Name = "chkDriverLicense";
            this.driverLicenceCheckBox.Size = new System.Drawing.Size(149, 17);
            this.driverLicenceCheckBox.TabIndex = 10;
            this.driverLicenceCheckBox.Text = "Using Driver Licence";
            this.driverLicenceCheckBox.UseVisualStyleBackColor = true;
            driverLicenceCheckBox.CheckStateChanged += new EventHandler(OnDriverLicenceCheckStateChanged);
            driverLicenceCheckBox.CheckedChanged += new System.EventHandler(OnDriverLicenceCheckedChanged);
            this.defaultLicenceCheckBox.AutoSize = true;
            this.defaultLicenceCheckBox.Location = new System.Drawing.Point(25, 17);
            this.defaultLicenceCheckBox.Name = "chkDefaultLicinse";
            this.defaultLicenceCheckBox.Size = new System.Drawing.Size(137, 17);
            this.defaultLicenceCheckBox.TabIndex = 1;
            this.defaultLicenceCheckBox.Text = "Using Default Licence";
            this.defaultLicenceCheckBox.UseVisualStyleBackColor = true;
            defaultLicenceCheckBox.CheckStateChanged += new EventHandler(OnDefaultLicenceCheckStateChanged);
            defaultLicenceCheckBox.CheckedChanged += new System.EventHandler(OnDefaultLicenceCheckedChanged);
            this.clientLicenceCheckBox.AutoSize = true;
            this.clientLicenceCheckBox.Checked = true;
            this.clientLicenceCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.clientLicenceCheckBox.Location = new System.Drawing.Point(213, 17);
            this.clientLicenceCheckBox.Name = "chkOuterClientLicense";
            this.clientLicenceCheckBox.Size = new System.Drawing.Size(117, 17);
            this.clientLicenceCheckBox.TabIndex = 0;
            this.clientLicenceCheckBox.Text = "Using Client Generated Additional License";
            this.clientLicenceCheckBox.UseVisualStyleBackColor = true;
            clientLicenceCheckBox.CheckStateChanged += new EventHandler(OnClientLicenceCheckStateChanged);
            clientLicenceCheckBox.CheckedChanged += new System.EventHandler(OnClientLicenceCheckedChanged);
            this.defaultLicencePanel.Controls.Add(this.stationerTextBox);
            this.defaultLicencePanel.Controls.Add(this.stationerLabel);
            this.defaultLicencePanel.Controls.Add(this.applicatorTextBox);
            this.defaultLicencePanel.Controls.Add(this.departmentLabel);
            this.defaultLicencePanel.Controls.Add(this.departmentTextBox);
            this.defaultLicencePanel.Controls.Add(this.applicatorLabel);
            this.defaultLicencePanel.Location = new System.Drawing.Point(20, 39);
            this.defaultLicencePanel.Name = "pnlLicenseDefault";
            this.defaultLicencePanel.Size = new System.Drawing.Size(647, 102);
            this.defaultLicencePanel.TabIndex = 9;
            this.stationerTextBox.Location = new System.Drawing.Point(125, 70);
            this.stationerTextBox.Name = "txtDefStatic";
            this.stationerTextBox.PasswordChar = '*';
            this.stationerTextBox.Size = new System.Drawing.Size(185, 20);
            this.stationerTextBox.TabIndex = 8;
            this.stationerLabel.AutoSize = true;
            this.stationerLabel.Location = new System.Drawing.Point(7, 70);
            this.stationerLabel.Name = "lblStatic";
            this.stationerLabel.Size = new System.Drawing.Size(90, 13);
            this.stationerLabel.TabIndex = 7;
            this.stationerLabel.Text = "Personalise Stationer";
            this.applicatorTextBox.Location = new System.Drawing.Point(125, 40);
            this.applicatorTextBox.Name = "txtDefPerson";
            this.applicatorTextBox.Size = new System.Drawing.Size(406, 20);
            this.applicatorTextBox.TabIndex = 6;
            this.departmentLabel.AutoSize = true;
            this.departmentLabel.Location = new System.Drawing.Point(7, 14);
            this.departmentLabel.Name = "lblDefServerSite";
            this.departmentLabel.Size = new System.Drawing.Size(82, 13);
            this.departmentLabel.TabIndex = 2;
            this.departmentLabel.Text = "Department/ Ministry Name";
            this.departmentTextBox.Location = new System.Drawing.Point(126, 7);
            this.departmentTextBox.Name = "txtDefServerSite";
            this.departmentTextBox.Size = new System.Drawing.Size(406, 20);
            this.departmentTextBox.TabIndex = 3;
            this.applicatorLabel.AutoSize = true;
            this.applicatorLabel.Location = new System.Drawing.Point(7, 43);
            this.applicatorLabel.Name = "lblPerson";
            this.applicatorLabel.Size = new System.Drawing.Size(73, 13);
            this.applicatorLabel.TabIndex = 5;
            this.applicatorLabel.Text = "Applicator";
            this.clientLicencePanel.Controls.Add(passwordExampleLabel);
            this.clientLicencePanel.Controls.Add(clientLicenceFileLabel);
            this.clientLicencePanel.Controls.Add(installationPasswordTextBox);
            this.clientLicencePanel.Controls.Add(clientLicencePathTextBox);
            this.clientLicencePanel.Controls.Add(installationPasswordLabel);
            this.clientLicencePanel.Controls.Add(browseClientLicenceButton);
            this.clientLicencePanel.Location = new System.Drawing.Point(24, 44);
            this.clientLicencePanel.Name = "pnlLicinseIner";
            this.clientLicencePanel.Size = new System.Drawing.Size(646, 67);
            this.clientLicencePanel.TabIndex = 8;
            passwordExampleLabel.AutoSize = true;
            passwordExampleLabel.ForeColor = System.Drawing.SystemColors.ControlDark;
            passwordExampleLabel.Location = new System.Drawing.Point(318, 47);
            passwordExampleLabel.Name = "lblExaclePass";
            passwordExampleLabel.Size = new System.Drawing.Size(52, 13);
            passwordExampleLabel.TabIndex = 7;
            passwordExampleLabel.Text = "e.g. ORP*";
            clientLicenceFileLabel.AutoSize = true;
            clientLicenceFileLabel.Location = new System.Drawing.Point(2, 10);
            clientLicenceFileLabel.Name = "btnBrDriLinsense";
            clientLicenceFileLabel.Size = new System.Drawing.Size(98, 13);
            clientLicenceFileLabel.TabIndex = 2;
            clientLicenceFileLabel.Text = "File Location Browse :";
            installationPasswordTextBox.Location = new System.Drawing.Point(124, 44);
            installationPasswordTextBox.Name = "txtPassword";
            installationPasswordTextBox.PasswordChar = '*';
            installationPasswordTextBox.Size = new System.Drawing.Size(185, 20);
            installationPasswordTextBox.TabIndex = 6;
            clientLicencePathTextBox.Location = new System.Drawing.Point(126, 7);
            clientLicencePathTextBox.Name = "txtPathInner";
            clientLicencePathTextBox.Size = new System.Drawing.Size(406, 20);
            clientLicencePathTextBox.TabIndex = 3;
            installationPasswordLabel.AutoSize = true;
            installationPasswordLabel.Location = new System.Drawing.Point(2, 47);
            installationPasswordLabel.Name = "lblInstallationPassword";
            installationPasswordLabel.Size = new System.Drawing.Size(103, 13);
            installationPasswordLabel.TabIndex = 5;
            installationPasswordLabel.Text = "Installation Password  :";
            browseClientLicenceButton.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            browseClientLicenceButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
            browseClientLicenceButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
            browseClientLicenceButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat; 
            browseClientLicenceButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 11f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
            browseClientLicenceButton.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            browseClientLicenceButton.Location = new System.Drawing.Point(545, 7);
            browseClientLicenceButton.Name = "btnBrowseInner";
            browseClientLicenceButton.Size = new System.Drawing.Size(64, 22);
            browseClientLicenceButton.TabIndex = 4;
            browseClientLicenceButton.Text = "Browse";
            browseClientLicenceButton.UseVisualStyleBackColor = false;
            browseClientLicenceButton.Click += new System.EventHandler(OnBrowseClientLicenceClick);
            campGroupBox.BackColor = System.Drawing.SystemColors.Control;
            this.campGroupBox.Controls.Add(this.verifyLicenceButton);
            this.campGroupBox.Controls.Add(this.closeButton);
            this.campGroupBox.Controls.Add(this.saveButton);
            this.campGroupBox.Controls.Add(this.statusProgressBar);
            this.campGroupBox.Controls.Add(this.campaignComboBox);
            this.campGroupBox.Controls.Add(this.campaignLabel);
            this.campGroupBox.Controls.Add(this.GraceDaysBox);
            this.campGroupBox.Controls.Add(this.graceDaysLabel);
            this.campGroupBox.Controls.Add(this.WarningDaysBox);
            this.campGroupBox.Controls.Add(this.warningDaysLabel);
            this.campGroupBox.Controls.Add(this.bilingualCheckBox);
            this.campGroupBox.Controls.Add(this.DatePicker);
            this.campGroupBox.Controls.Add(this.dateLabel);
            this.campGroupBox.Controls.Add(this.testIdTextBox);
            this.campGroupBox.Controls.Add(this.testIdLabel);
            this.campGroupBox.Controls.Add(this.childIdsTextBox);
            this.campGroupBox.Controls.Add(this.childIdLabel);
            this.campGroupBox.Controls.Add(this.campTypeTextBox);
            this.campGroupBox.Controls.Add(this.campTypeLabel);
            this.campGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.campGroupBox.Location = new System.Drawing.Point(14, 311);
            this.campGroupBox.Name = "groupBox3";
            this.campGroupBox.Size = new System.Drawing.Size(670, 217);
            this.campGroupBox.TabIndex = 3;
            this.campGroupBox.TabStop = false;
            this.campGroupBox.Text = "Step 3 Camp Information";
            campGroupBox.Enter += new System.EventHandler(OnCampGroupEnter);
            this.verifyLicenceButton.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.verifyLicenceButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
            this.verifyLicenceButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
            this.verifyLicenceButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat; 
            this.verifyLicenceButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 11f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
            this.verifyLicenceButton.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.verifyLicenceButton.Location = new System.Drawing.Point(449, 101);
            this.verifyLicenceButton.Name = "btnTestLicence";
            this.verifyLicenceButton.Size = new System.Drawing.Size(132, 23);
            this.verifyLicenceButton.TabIndex = 24;
            this.verifyLicenceButton.Text = "Verify Entered Licence";
            this.verifyLicenceButton.UseVisualStyleBackColor = false;
            this.verifyLicenceButton.Click += new System.EventHandler(OnVerifyLicenceClick);
            this.closeButton.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.closeButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
            this.closeButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
            this.closeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat; 
            this.closeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 11f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
            this.closeButton.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.closeButton.Location = new System.Drawing.Point(583, 164);
            this.closeButton.Name = "btnClose";
            this.closeButton.Size = new System.Drawing.Size(75, 30);
            this.closeButton.TabIndex = 17;
            this.closeButton.Text = "Exit";
            this.closeButton.UseVisualStyleBackColor = false;
            this.closeButton.Click += new System.EventHandler(OnCloseClick);
            this.saveButton.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.saveButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
            this.saveButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
            this.saveButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat; 
            this.saveButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 11f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
            this.saveButton.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.saveButton.Location = new System.Drawing.Point(445, 164);
            this.saveButton.Name = "btnSaveLicence";
            this.saveButton.Size = new System.Drawing.Size(124, 30);
            this.saveButton.TabIndex = 16;
            this.saveButton.Text = "Update And &Save";
            this.saveButton.UseVisualStyleBackColor = false;
            this.saveButton.Click += new System.EventHandler(OnSaveClick);
            this.statusProgressBar.Location = new System.Drawing.Point(31, 164);
            this.statusProgressBar.Name = "progressBar1";
            this.statusProgressBar.Size = new System.Drawing.Size(401, 30);
            this.statusProgressBar.TabIndex = 15;
            this.campaignComboBox.FormattingEnabled = true;
            this.campaignComboBox.Location = new System.Drawing.Point(131, 130);
            this.campaignComboBox.Name = "drpSelectCamp";
            this.campaignComboBox.Size = new System.Drawing.Size(165, 21);
            this.campaignComboBox.TabIndex = 14;
            this.campaignLabel.AutoSize = true;
            this.campaignLabel.Location = new System.Drawing.Point(22, 135);
            this.campaignLabel.Name = "lblStatus";
            this.campaignLabel.Size = new System.Drawing.Size(72, 13);
            this.campaignLabel.TabIndex = 13;
            this.campaignLabel.Text = "-- Import From text --";
            this.GraceDaysBox.Location = new System.Drawing.Point(353, 102);
            this.GraceDaysBox.Name = "txtSetSId";
            this.GraceDaysBox.Size = new System.Drawing.Size(67, 20);
            this.GraceDaysBox.TabIndex = 12;
            this.graceDaysLabel.AutoSize = true;
            this.graceDaysLabel.Location = new System.Drawing.Point(272, 103);
            this.graceDaysLabel.Name = "lblSetSId";
            this.graceDaysLabel.Size = new System.Drawing.Size(66, 13);
            this.graceDaysLabel.TabIndex = 11;
            this.graceDaysLabel.Text = "Machine Slots :";
            this.WarningDaysBox.Location = new System.Drawing.Point(131, 99);
            this.WarningDaysBox.Name = "txtSetCTId";
            this.WarningDaysBox.Size = new System.Drawing.Size(67, 20);
            this.WarningDaysBox.TabIndex = 10;
            this.warningDaysLabel.AutoSize = true;
            this.warningDaysLabel.Location = new System.Drawing.Point(22, 101);
            this.warningDaysLabel.Name = "lblSetCTId";
            this.warningDaysLabel.Size = new System.Drawing.Size(65, 13);
            this.warningDaysLabel.TabIndex = 9;
            this.warningDaysLabel.Text = "Number of Slips";
            this.bilingualCheckBox.AutoSize = true;
            this.bilingualCheckBox.Location = new System.Drawing.Point(491, 70);
            this.bilingualCheckBox.Name = "chkIsBilling";
            this.bilingualCheckBox.Size = new System.Drawing.Size(121, 17);
            this.bilingualCheckBox.TabIndex = 8;
            this.bilingualCheckBox.Text = "Is a BIlingual election";
            this.bilingualCheckBox.UseVisualStyleBackColor = true;
            this.DatePicker.Cursor = System.Windows.Forms.Cursors.Default;
            this.DatePicker.CustomFormat = "d MMMM yyyy";
            this.DatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DatePicker.Location = new System.Drawing.Point(308, 68);
            this.DatePicker.MaxDate = new System.DateTime(2999, 3, 31, 0, 0, 0, 0);
            this.DatePicker.MinDate = new System.DateTime(1900, 3, 1, 0, 0, 0, 0);
            this.DatePicker.Name = "dtcPickCampDate";
            this.DatePicker.Size = new System.Drawing.Size(143, 20);
            this.DatePicker.TabIndex = 7;
            this.DatePicker.Value = new System.DateTime(2019, 6, 27, 22, 55, 38, 737);
            this.dateLabel.AutoSize = true;
            this.dateLabel.Location = new System.Drawing.Point(276, 72);
            this.dateLabel.Name = "lblTd";
            this.dateLabel.Size = new System.Drawing.Size(30, 13);
            this.dateLabel.TabIndex = 6;
            this.dateLabel.Text = "Date";
            this.testIdTextBox.Location = new System.Drawing.Point(131, 68);
            this.testIdTextBox.Name = "txtTestID";
            this.testIdTextBox.Size = new System.Drawing.Size(133, 20);
            this.testIdTextBox.TabIndex = 5;
            this.testIdLabel.AutoSize = true;
            this.testIdLabel.Location = new System.Drawing.Point(22, 70);
            this.testIdLabel.Name = "lblTestID";
            this.testIdLabel.Size = new System.Drawing.Size(48, 13);
            this.testIdLabel.TabIndex = 4;
            this.testIdLabel.Text = "Test ID :";
            this.childIdsTextBox.Location = new System.Drawing.Point(581, 35);
            this.childIdsTextBox.Name = "txtChildIds";
            this.childIdsTextBox.Size = new System.Drawing.Size(56, 20);
            this.childIdsTextBox.TabIndex = 3;
            this.childIdsTextBox.Visible = false;
            this.childIdLabel.AutoSize = true;
            this.childIdLabel.Location = new System.Drawing.Point(488, 38);
            this.childIdLabel.Name = "lblSudenrChieldID";
            this.childIdLabel.Size = new System.Drawing.Size(80, 13);
            this.childIdLabel.TabIndex = 2;
            this.childIdLabel.Text = "Slave Machine ID";
            this.childIdLabel.Visible = false;
            this.campTypeTextBox.Location = new System.Drawing.Point(131, 34);
            this.campTypeTextBox.Name = "txtCampType";
            this.campTypeTextBox.Size = new System.Drawing.Size(335, 20);
            this.campTypeTextBox.TabIndex = 1;
            this.campTypeLabel.AutoSize = true;
            this.campTypeLabel.Location = new System.Drawing.Point(22, 38);
            this.campTypeLabel.Name = "lblCampaignTypes";
            this.campTypeLabel.Size = new System.Drawing.Size(100, 13);
            this.campTypeLabel.TabIndex = 0;
            this.campTypeLabel.Text = "Name of Election";
            this.websiteLinkLabel.AutoSize = true;
            this.websiteLinkLabel.Location = new System.Drawing.Point(542, 531);
            this.websiteLinkLabel.Name = "lnkWebsite";
            this.websiteLinkLabel.Size = new System.Drawing.Size(142, 13);
            this.websiteLinkLabel.TabIndex = 4;
            websiteLinkLabel.TabStop = true;
            this.websiteLinkLabel.Text = "www.customer.example";
            websiteLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(OnWebsiteLinkClicked);
            this.renewLinkLabel.AutoSize = true;
            this.renewLinkLabel.Location = new System.Drawing.Point(14, 531);
            this.renewLinkLabel.Name = "lnkRenew";
            this.renewLinkLabel.Size = new System.Drawing.Size(122, 13);
            this.renewLinkLabel.TabIndex = 5;
            renewLinkLabel.TabStop = true;
            this.renewLinkLabel.Text = "Renew Licence";
            renewLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(OnRenewLinkClicked);
            helpMenuItem.Name = "lnkHelp";
            helpMenuItem.Size = new System.Drawing.Size(32, 19);
            this.changePasswordMenuItem.Name = "lnkChangePassword";
            this.changePasswordMenuItem.Size = new System.Drawing.Size(184, 22);
            this.changePasswordMenuItem.Text = "New installation Password";
            this.changePasswordMenuItem.Click += new System.EventHandler(OnChangePasswordClick);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ButtonFace;
            ClientSize = new System.Drawing.Size(684, 555);
            this.Controls.Add(this.campGroupBox);
            this.Controls.Add(this.licenceGroupBox);
            this.Controls.Add(this.outputGroupBox);
            this.Controls.Add(renewLinkLabel);
            this.Controls.Add(websiteLinkLabel);
            this.Controls.Add(this.mainMenuStrip);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            Icon = ((Icon) resources.GetObject("$this.Icon"));
            this.MainMenuStrip = this.mainMenuStrip;
            this.Name = "DataBasedConverter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Lanrarel Storage Drive";
            Load += new System.EventHandler(OnFormLoad);
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.outputGroupBox.ResumeLayout(false);
            this.outputGroupBox.PerformLayout();
            this.driverLicencePanel.ResumeLayout(false);
            this.driverLicencePanel.PerformLayout();
            this.licenceGroupBox.ResumeLayout(false);
            this.licenceGroupBox.PerformLayout();
            this.defaultLicencePanel.ResumeLayout(false);
            this.defaultLicencePanel.PerformLayout();
            this.clientLicencePanel.ResumeLayout(false);
            this.clientLicencePanel.PerformLayout();
            this.campGroupBox.ResumeLayout(false);
            this.campGroupBox.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private IContainer components;

        private MenuStrip mainMenuStrip;

        private ToolStripMenuItem fileMenu;

        private ToolStripMenuItem aboutMenuItem;

        private ToolStripMenuItem professionalSettingsMenuItem;

        private ToolStripMenuItem exitMenuItem;

        private ToolStripMenuItem helpMenu;

        private ToolStripMenuItem helpDocMenuItem;

        private ToolStripMenuItem externalLicenceHelpMenuItem;

        private ToolStripMenuItem customerSupportMenuItem;

        private ToolStripMenuItem newCustomerLicenceMenuItem;

        private GroupBox outputGroupBox;

        private CheckBox automaticPathCheckBox;

        private CheckBox manualPathCheckBox;

        private Label outputPathLabel;

        private TextBox dataStoragePathTextBox;

        private Button browseTemplateButton;

        private CheckBox saveInInstallFolderCheckBox;

        private TextBox csvPathTextBox;

        private Button browseCsvButton;

        private GroupBox licenceGroupBox;

        private CheckBox clientLicenceCheckBox;

        private CheckBox defaultLicenceCheckBox;

        private Label clientLicenceFileLabel;

        private TextBox clientLicencePathTextBox;

        private Button browseClientLicenceButton;

        private Label installationPasswordLabel;

        private TextBox installationPasswordTextBox;

        private Label passwordExampleLabel;

        private GroupBox campGroupBox;

        private Label campTypeLabel;

        private TextBox campTypeTextBox;

        private Label childIdLabel;

        private TextBox childIdsTextBox;

        private Label testIdLabel;

        private TextBox testIdTextBox;

        private Label dateLabel;

        private CheckBox bilingualCheckBox;

        private Label warningDaysLabel;

        public TextBox WarningDaysBox;

        private Label graceDaysLabel;

        public TextBox GraceDaysBox;

        private Label campaignLabel;

        private ComboBox campaignComboBox;

        private ProgressBar statusProgressBar;

        private Button saveButton;

        private Button closeButton;

        private LinkLabel websiteLinkLabel;

        private Button verifyLicenceButton;

        private ToolTip statusToolTip;

        private Panel clientLicencePanel;

        public DateTimePicker DatePicker;

        private Panel defaultLicencePanel;

        private TextBox applicatorTextBox;

        private Label departmentLabel;

        private TextBox departmentTextBox;

        private Label applicatorLabel;

        private TextBox stationerTextBox;

        private Label stationerLabel;

        private LinkLabel renewLinkLabel;

        private CheckBox driverLicenceCheckBox;

        private Panel driverLicencePanel;

        private Label driverLicencePathLabel;

        private TextBox driverLicencePathTextBox;

        private Button browseDriverLicenceButton;

        private ToolStripMenuItem partnerMenu;

        private ToolStripMenuItem helpMenuItem;

        private ToolStripMenuItem changePasswordMenuItem;
    }
