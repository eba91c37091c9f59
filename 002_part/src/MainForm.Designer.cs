using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

public sealed partial class MainForm
{
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.imageListButtons = new ImageList(this.components);
        this.imageListEntity = new ImageList(this.components);
        this.radPanelLeft = new RadPanel();
        this.radPanelCommands = new RadPanel();
        this.radPanelRight = new RadPanel();
        this.radPanelMessage = new RadPanel();
        this.radPanelEntity = new RadPanel();
        this.radPanelAddInit = new RadPanel();
        this.radGroupBoxInstance = new RadGroupBox();
        this.radGroupBoxEntity = new RadGroupBox();
        this.radGroupBoxMessage = new RadGroupBox();
        this.radGridViewInstance = new RadGridView();
        this.radGridViewEntity = new RadGridView();
        this.radButtonAdd = new RadButton();
        this.radButtonImport = new RadButton();
        this.radButtonExport = new RadButton();
        this.radButtonDelete = new RadButton();
        this.radButtonMail = new RadButton();
        this.radButtonView = new RadButton();
        this.radButtonValidate = new RadButton();
        this.radButtonEntityDownload = new RadButton();
        this.radButtonEntityUpdate = new RadButton();
        this.radButtonMenu = new RadButton();
        this.radButtonMessage = new RadButton();
        this.radButtonSample = new RadButton();
        this.radButtonSampleCustom = new RadButton();
        this.radButtonSampleDownload = new RadButton();
        this.radButtonYourSolution = new RadButton();
        this.linkLabelWebsite = new LinkLabel();
        this.linkLabelEmail = new LinkLabel();
        this.linkLabelRead = new LinkLabel();
        this.linkLabelBrochure = new LinkLabel();
        this.linkLabelFinScreener = new LinkLabel();
        this.linkLabelResearch = new LinkLabel();
        this.linkLabelSelect = new LinkLabel();
        this.linkLabelTax = new LinkLabel();
        this.linkLabelEdgar = new LinkLabel();
        this.linkLabelCorporateActions = new LinkLabel();
        this.radLabelUploadHub = new RadLabel();
        this.radLabelUploadFileName = new RadLabel();
        this.radLabelPortalUser = new RadLabel();
        this.radLabelPortalPassword = new RadLabel();
        this.radLabelConfigUser = new RadLabel();
        this.radLabelConfigPassword = new RadLabel();
        this.radLabelSolutionname = new RadLabel();
        this.radLabelTitle = new RadLabel();
        this.flowLayoutPanelImportant = new FlowLayoutPanel();
        this.flowLayoutPanelMessages = new FlowLayoutPanel();
        this.flowLayoutPanelConfig = new FlowLayoutPanel();
        this.flowLayoutPanelSelect = new FlowLayoutPanel();
        this.flowLayoutPanelPortal = new FlowLayoutPanel();
        this.flowLayoutPanelSamples = new FlowLayoutPanel();
        this.panelSamples = new Panel();
        this.SuspendLayout();
        // Image lists: blank placeholders.
        for (int i = 0; i < 4; i++)
        {
            this.imageListButtons.Images.Add(new Bitmap(16, 16));
            this.imageListEntity.Images.Add(new Bitmap(16, 16));
        }
        // Commands on the left: each button runs the handler its name names.
        SetButton(this.radButtonAdd, "Add", this.RadButtonAdd_Click);
        SetButton(this.radButtonImport, "Import", this.RadButtonImport_Click);
        SetButton(this.radButtonExport, "Export", this.RadButtonExport_Click);
        SetButton(this.radButtonView, "History", this.RadButtonHistory_Click);
        SetButton(this.radButtonValidate, "Report", this.RadButtonReport_Click);
        SetButton(this.radButtonMessage, "Notes", this.RadButtonNotes_Click);
        SetButton(this.radButtonMail, "Support", this.RadButtonSupport_Click);
        SetButton(this.radButtonEntityUpdate, "Update", this.RadButtonUpdate_Click);
        SetButton(this.radButtonEntityDownload, "Portal", this.RadButtonPortal_Click);
        SetButton(this.radButtonYourSolution, "Samples", this.RadButtonYourSolution_Click);
        SetButton(this.radButtonDelete, "Delete", null);
        SetButton(this.radButtonMenu, "Menu", null);
        // The menu button opens Settings, Options, About and About details.
        ContextMenuStrip menu = new ContextMenuStrip(this.components);
        menu.Items.Add("Settings", null, this.RadButtonSettings_Click);
        menu.Items.Add("Options", null, this.RadButtonOptions_Click);
        menu.Items.Add("About", null, this.RadButtonAbout_Click);
        menu.Items.Add("About details", null, this.RadButtonAboutDetails_Click);
        this.radButtonMenu.Click += (s, e) => menu.Show(this.radButtonMenu, new Point(0, this.radButtonMenu.Height));
        this.radPanelCommands.Dock = DockStyle.Top;
        this.radPanelCommands.Height = 12 * 30 + 8;
        RadButton[] commands = { this.radButtonAdd, this.radButtonImport, this.radButtonExport, this.radButtonView, this.radButtonValidate, this.radButtonDelete,
            this.radButtonMessage, this.radButtonMail, this.radButtonEntityUpdate, this.radButtonEntityDownload, this.radButtonYourSolution, this.radButtonMenu };
        for (int i = 0; i < commands.Length; i++)
        {
            commands[i].SetBounds(8, 4 + i * 30, 190, 26);
            this.radPanelCommands.Controls.Add(commands[i]);
        }
        // Samples panel, shown by the Samples button.
        SetButton(this.radButtonSample, "Sample instance", null);
        SetButton(this.radButtonSampleCustom, "Custom workbook", this.RadButtonSampleCustom_Click);
        SetButton(this.radButtonSampleDownload, "Download sample", null);
        SetLink(this.linkLabelTax, "Tax", this.LinkLabelTax_LinkClicked);
        SetLink(this.linkLabelEdgar, "Edgar", this.LinkLabelEdgar_LinkClicked);
        SetLink(this.linkLabelCorporateActions, "Corporate actions", this.LinkLabelCorporateActions_LinkClicked);
        this.flowLayoutPanelSamples.Dock = DockStyle.Top;
        this.flowLayoutPanelSamples.AutoSize = true;
        this.flowLayoutPanelSamples.FlowDirection = FlowDirection.TopDown;
        this.flowLayoutPanelSamples.Visible = false;
        this.flowLayoutPanelSamples.Controls.AddRange(new Control[] { this.radButtonSample, this.radButtonSampleCustom, this.radButtonSampleDownload, this.linkLabelTax, this.linkLabelEdgar, this.linkLabelCorporateActions });
        foreach (Control sample in this.flowLayoutPanelSamples.Controls) sample.Width = 190;
        this.panelSamples.Dock = DockStyle.Top;
        this.panelSamples.AutoSize = true;
        this.panelSamples.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this.panelSamples.Controls.Add(this.flowLayoutPanelSamples);
        // Portal and configuration details.
        this.radLabelPortalUser.Text = "Portal user";
        this.radLabelPortalPassword.Text = "Portal password";
        this.flowLayoutPanelPortal.Dock = DockStyle.Top;
        this.flowLayoutPanelPortal.Height = 50;
        this.flowLayoutPanelPortal.Visible = false;
        this.flowLayoutPanelPortal.Controls.AddRange(new Control[] { this.radLabelPortalUser, this.radLabelPortalPassword });
        this.radLabelConfigUser.Text = Application.ProductName;
        this.radLabelConfigPassword.Text = AppState.GetVersionCaption();
        this.radLabelSolutionname.Text = AppState.ProductFolderName;
        this.flowLayoutPanelConfig.Dock = DockStyle.Top;
        this.flowLayoutPanelConfig.Height = 50;
        this.flowLayoutPanelConfig.Controls.AddRange(new Control[] { this.radLabelSolutionname, this.radLabelConfigUser, this.radLabelConfigPassword });
        // Links to the documents in AppData\CommonData named by their tags, and to the vendor.
        SetSolutionLink(this.linkLabelRead, "Read me", "ReadMe.pdf");
        SetSolutionLink(this.linkLabelBrochure, "Brochure", "Brochure.pdf");
        SetSolutionLink(this.linkLabelFinScreener, "Financial screener", "FinScreener.pdf");
        SetSolutionLink(this.linkLabelResearch, "Research", "Research.pdf");
        SetSolutionLink(this.linkLabelSelect, "Selection guide", "Select.pdf");
        this.flowLayoutPanelImportant.Dock = DockStyle.Top;
        this.flowLayoutPanelImportant.Height = 50;
        this.flowLayoutPanelImportant.Controls.AddRange(new Control[] { this.linkLabelRead, this.linkLabelBrochure });
        this.flowLayoutPanelSelect.Dock = DockStyle.Top;
        this.flowLayoutPanelSelect.Height = 26;
        this.flowLayoutPanelSelect.Controls.Add(this.linkLabelSelect);
        this.linkLabelWebsite.Text = "http://www.vendor.example";
        this.linkLabelWebsite.Dock = DockStyle.Bottom;
        this.linkLabelWebsite.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LinkLabelWebsite_LinkClicked);
        this.linkLabelEmail.Text = "support@vendor.example";
        this.linkLabelEmail.Dock = DockStyle.Bottom;
        this.linkLabelEmail.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LinkLabelEmail_LinkClicked);
        this.radPanelLeft.Dock = DockStyle.Left;
        this.radPanelLeft.Width = 210;
        this.radPanelLeft.Controls.AddRange(new Control[] { this.linkLabelWebsite, this.linkLabelEmail, this.flowLayoutPanelSelect, this.flowLayoutPanelImportant, this.flowLayoutPanelConfig, this.flowLayoutPanelPortal, this.panelSamples, this.radPanelCommands });
        // Title, user group and trial message above the instances.
        this.radLabelTitle.Text = "Trial version";
        this.radLabelTitle.ForeColor = Color.DarkRed;
        this.radLabelUploadFileName.Text = "Instances";
        this.radPanelMessage.Dock = DockStyle.Top;
        this.radPanelMessage.Height = 30;
        this.radLabelTitle.SetBounds(8, 6, 200, 18);
        this.radLabelUploadHub.SetBounds(220, 6, 200, 18);
        this.radLabelUploadFileName.SetBounds(430, 6, 200, 18);
        this.radPanelMessage.Controls.AddRange(new Control[] { this.radLabelTitle, this.radLabelUploadHub, this.radLabelUploadFileName });
        // The instance grid shows the instance's name and, from column 1 on, the row commands that
        // CellFormatting styles by name; a click on a row opens it.
        this.radGridViewInstance.Dock = DockStyle.Fill;
        this.radGridViewInstance.Name = "radGridViewInstance";
        this.radGridViewInstance.MasterTemplate.AutoGenerateColumns = false;
        this.radGridViewInstance.MasterTemplate.Columns.Add(new GridViewTextBoxColumn("UploadFileName", "UploadFileName") { HeaderText = "Instance", Width = 400 });
        foreach (string command in new[] { "Validate", "View", "Delete", "Export" })
            this.radGridViewInstance.MasterTemplate.Columns.Add(new GridViewCommandColumn(command) { DefaultText = command, HeaderText = string.Empty, Width = 70 });
        this.radGridViewInstance.CellFormatting += new CellFormattingEventHandler(this.RadGridViewInstance_CellFormatting);
        this.radGridViewInstance.CellClick += new GridViewCellEventHandler(this.RadGridViewInstance_CellClick);
        // The row's Export command runs the dashboard's export.
        this.radGridViewInstance.CommandCellClick += (s, e) => { if (e.Column.Name == "Export") this.RadButtonExport_Click(s, e); };
        this.radGroupBoxInstance.Text = "Instances";
        this.radGroupBoxInstance.Dock = DockStyle.Fill;
        this.radGroupBoxInstance.Controls.Add(this.radGridViewInstance);
        this.radGridViewEntity.Dock = DockStyle.Fill;
        this.radGroupBoxEntity.Text = "Entity";
        this.radGroupBoxEntity.Dock = DockStyle.Fill;
        this.radGroupBoxEntity.Controls.Add(this.radGridViewEntity);
        this.radPanelEntity.Dock = DockStyle.Bottom;
        this.radPanelEntity.Height = 140;
        this.radPanelEntity.Controls.Add(this.radGroupBoxEntity);
        this.flowLayoutPanelMessages.Dock = DockStyle.Fill;
        this.flowLayoutPanelMessages.Controls.AddRange(new Control[] { this.linkLabelFinScreener, this.linkLabelResearch });
        this.radGroupBoxMessage.Text = "Messages";
        this.radGroupBoxMessage.Dock = DockStyle.Fill;
        this.radGroupBoxMessage.Controls.Add(this.flowLayoutPanelMessages);
        this.radPanelAddInit.Dock = DockStyle.Bottom;
        this.radPanelAddInit.Height = 70;
        this.radPanelAddInit.Controls.Add(this.radGroupBoxMessage);
        this.radPanelRight.Dock = DockStyle.Fill;
        this.radPanelRight.Controls.AddRange(new Control[] { this.radGroupBoxInstance, this.radPanelAddInit, this.radPanelEntity, this.radPanelMessage });
        // MainForm
        this.ClientSize = new Size(1000, 720);
        this.Controls.Add(this.radPanelRight);
        this.Controls.Add(this.radPanelLeft);
        this.Name = "MainForm";
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Activated += new System.EventHandler(this.MainForm_Activated);
        this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
        this.GotFocus += new System.EventHandler(this.MainForm_GotFocus);
        this.ResumeLayout(false);
    }

    private static void SetButton(RadButton button, string text, System.EventHandler click)
    {
        button.Text = text;
        button.Name = "radButton" + text.Replace(" ", string.Empty);
        if (click != null) button.Click += click;
    }

    private static void SetLink(LinkLabel link, string text, LinkLabelLinkClickedEventHandler click)
    {
        link.Text = text;
        link.AutoSize = true;
        link.LinkClicked += click;
    }

    private void SetSolutionLink(LinkLabel link, string text, string fileName)
    {
        link.Text = text;
        link.Tag = fileName;
        link.AutoSize = true;
        link.Click += new System.EventHandler(this.LinkLabelSolutionLink_Click);
    }
}
