/*
 * Support dialog that shows version, platform and trial state, opens two links through the shell,
 * and runs an activation request through a WebBrowser created on demand. On load, the trial
 * message and update button are shown only when AppState.aqg is set. A confirmed update click
 * checks LicenseRegistry.aqa, builds a request URL from AppState and LicenseRegistry values, and
 * navigates. OnReportNavigated then reads the response text and either clears the trial state and
 * closes the dialog, or calls LicenseRegistry.apz and shows one of two messages.
 */
using System;
using System.Windows.Forms;

public sealed partial class SupportForm : Telerik.WinControls.UI.RadForm
{
    private System.ComponentModel.IContainer components;
    private Telerik.WinControls.UI.RadPanel pnlMain;
    private Telerik.WinControls.UI.RadGroupBox grpInfo;
    private Telerik.WinControls.UI.RadButton btnUpdate;
    private System.Windows.Forms.Label lblTrialMessage;
    private Telerik.WinControls.UI.RadButton btnClose;
    private System.Windows.Forms.LinkLabel lnkWebsite;
    private System.Windows.Forms.LinkLabel lnkSupport;
    private System.Windows.Forms.Label lblProductName;
    private System.Windows.Forms.Label lblDescription;
    private System.Windows.Forms.Label lblNotice;
    private System.Windows.Forms.Label lblVersion;
    private System.Windows.Forms.Panel pnlHeader;
    private System.Windows.Forms.PictureBox picLogo;
    private System.Windows.Forms.Label lblPlatform;
    private Telerik.WinControls.UI.RadLabel lblCaption;
    /// <summary>
    /// A new browser is created on every confirmed update click, and OnReportNavigated reads its
    /// DocumentText.
    /// </summary>
    private System.Windows.Forms.WebBrowser webActivation;

    /// <summary>
    /// Initializes a new instance of the <see cref="SupportForm"/> class.
    /// </summary>
    public SupportForm()
    {
        this.InitializeComponent();
    }
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // components is only non-null when designer components were added, hence the null check
        // before disposing.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }


    private void SupportForm_Load(object sender, EventArgs e)
    {
        lblVersion.Text = StringTable.ahj(-1167340838) + AppState.GetVersionCaption();
        lblPlatform.Text = AppState.GetPlatformName();
        // The trial label and update button are only ever made visible here, never hidden.
        if ((AppState.aqg))
        {
            lblTrialMessage.Visible = true;
            lblTrialMessage.Text = AppState.aqh;
            btnUpdate.Visible = true;
        }

        // Follows AppState.aqf, which OnReportNavigated sets to true after a successful response.
        lblCaption.Visible = AppState.aqf;
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    private void lnkWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // Any exception from starting the shell process is swallowed, so a failure to open the
        // link does nothing visible.
        try
        {
            System.Diagnostics.Process.Start(StringTable.ahj(-1167359240));
        }
        catch
        {
        }
    }

    private void lnkSupport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        try
        {
            System.Diagnostics.Process.Start(StringTable.ahj(-1167340246));
        }
        catch
        {
        }
    }

    private void btnUpdate_Click(object sender, EventArgs e)
    {
        var result = MessageService.aof(StringTable.ahj(-1167340280));
        if (result == DialogResult.Yes)
        {
            if (LicenseRegistry.aqa())
            {
                webActivation = new WebBrowser();
                webActivation.Navigated += OnReportNavigated;
                // Navigation is asynchronous. The request URL embeds the current time in a fixed
                // format, aqe, aqh, aqs() and apw(aqh), and the result is handled in
                // OnReportNavigated.
                webActivation.Navigate(StringTable.ahj(-1167392289) + AppState.aqe + StringTable.ahj(-1167340047) + System.DateTime.Now.ToString(StringTable.ahj(-1167378116)) + StringTable.ahj(-1167340066) + AppState.aqh + StringTable.ahj(-1167373569) + AppState.aqs() + StringTable.ahj(-1167373617) + LicenseRegistry.apw(AppState.aqh) + StringTable.ahj(-1167340497));
            }
            else
            {
                MessageService.aoc(StringTable.ahj(-1167340540));
            }
        }
    }
    protected void OnReportNavigated(object sender, WebBrowserNavigatedEventArgs e)
    {
        string documentText = webActivation.DocumentText;
        // Success requires the marker at the very start of the lowercased text. A marker found
        // further in falls to the failure branch.
        if (documentText.ToLower().IndexOf(StringTable.ahj(-1167372433)) == 0)
        {
            AppState.aqf = true;
            AppState.aqg = false;
            AppState.aqh = string.Empty;
            AppState.aqj = string.Empty;
            MessageService.aod(StringTable.ahj(-1167340426));
            this.Close();
        }
        else
        {
            // Called with the current aqh and aqj before either failure message is shown.
            LicenseRegistry.apz(AppState.aqh, AppState.aqj);
            if (documentText.ToLower().IndexOf(StringTable.ahj(-1167372476)) > -1)
            {
                this.Cursor = Cursors.Default;
                MessageService.aoc(StringTable.ahj(-1167372451));
            }
            else
            {
                this.Cursor = Cursors.Default;
                MessageService.aoc(StringTable.ahj(-1167340456));
            }
        }
        // Resets the cursor after either branch, including the success path that has already
        // closed the form.
        this.Cursor = Cursors.Default;
    }
}
