/*
 * Shows a startup reminder that lets the user enter a key or continue with a limited number of
 * launches kept in the registry. On load it reads and decrypts the remaining count, or seeds it at
 * 20 when the count is absent, and sets the launch button's state and text from that count. Both
 * key buttons first check the key; one opens an activation form, and the other loads a
 * verification page in a browser and chooses a verification form or an error from the page text.
 * Launching spends one count, saves it and marks the run accepted. Closing the form any other way
 * exits the application.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

public sealed class UpdateReminderForm : Telerik.WinControls.UI.RadForm
{
    /// <summary>
    /// Set only by a successful launch; the closing handler reads it to decide whether to exit the
    /// application.
    /// </summary>
    public bool UpdateAccepted;
    /// <summary>
    /// Remaining launch count, loaded in ulcLoad, then decremented and saved in btnLaunch_Click.
    /// </summary>
    private int TotalTransactions;
    private System.ComponentModel.IContainer components;
    private Telerik.WinControls.UI.RadPanel radPanel1;
    private Telerik.WinControls.UI.RadButton btnHost;
    private Telerik.WinControls.UI.RadButton btnTest;
    private System.Windows.Forms.Panel panelLogo;
    private System.Windows.Forms.PictureBox pictureLogo;
    private System.Windows.Forms.Label lblInfo;
    private System.Windows.Forms.Label lblKey;
    private Telerik.WinControls.UI.RadTextBox tbxKey;
    private Telerik.WinControls.UI.RadButton btnLaunch;
    private System.Windows.Forms.LinkLabel linkLabel1;
    /// <summary>
    /// Never added to the form's controls; it is used only to fetch the verification page text.
    /// </summary>
    private System.Windows.Forms.WebBrowser Browser = new System.Windows.Forms.WebBrowser();

    public UpdateReminderForm()
    {
        InitializeComponent();
    }

    #region "Screen Controls & State Events"

    private void ulcLoad(object sender, EventArgs e)
    {
        //Check if key is found in Registry and get the value stored. if key not found then key is created for the first time
        try
        {
            Microsoft.Win32.RegistryKey rk = LicenseRegistry.OpenInstantKey();
            // A missing subkey or value makes OpenSubKey or GetValue return null, so the chained
            // call throws NullReferenceException and control passes to the seeding branch.
            TotalTransactions = Convert.ToInt32(ValueConverter.Decrypt(rk.OpenSubKey(LicenseRegistry.GetTransactionsKeyName()).GetValue(StringTable.Get(-1167372187)).ToString()));
        }
        catch (System.NullReferenceException)
        {
            Microsoft.Win32.RegistryKey rk = LicenseRegistry.OpenInstantKey();
            // On first run the count starts at 20 and is stored encrypted under the same value
            // name, so the next load reads it back.
            TotalTransactions = 20;
            rk.CreateSubKey(LicenseRegistry.GetTransactionsKeyName()).SetValue(StringTable.Get(-1167372187), ValueConverter.Encrypt(TotalTransactions.ToString()));
        }

        // At zero, launching is blocked; otherwise the text embeds the count, so 20 gives the
        // prefix, then "20", then the suffix.
        if (TotalTransactions == 0)
        {
            this.btnLaunch.Enabled = false;
            this.btnLaunch.Text = StringTable.Get(-1167372175);
        }
        else
        {
            this.btnLaunch.Enabled = true;
            this.btnLaunch.Text = StringTable.Get(-1167372114) + TotalTransactions.ToString() + StringTable.Get(-1167372160);
        }
    }

    private void btnTestClick(object sender, EventArgs e)
    {
        if (!LicenseRegistry.IsLicenseKeyValid(tbxKey.Text))
        {
            MessageService.Error(StringTable.Get(-1167372135));
            return;
        }
        // The wait cursor stays until OnVerificationNavigated resets it.
        this.Cursor = Cursors.WaitCursor;
        NavigateToVerification(tbxKey.Text, AppState.GetComputerName());
    }

    public void NavigateToVerification(string Key, string CompName)
    {
        string navURL = StringTable.Get(-1167392289) + AppState.MainUrl + StringTable.Get(-1167372034) + Key + StringTable.Get(-1167373569) + CompName;
        Browser.Navigate(navURL);
        Browser.ProgressChanged += new WebBrowserProgressChangedEventHandler((object Sender, WebBrowserProgressChangedEventArgs pgcea) => { });
        // Removing before adding keeps a single Navigated subscription however often this runs, so
        // each result is handled once.
        Browser.Navigated -= new WebBrowserNavigatedEventHandler(OnVerificationNavigated);
        Browser.Navigated += new WebBrowserNavigatedEventHandler(OnVerificationNavigated);
    }

    protected void OnVerificationNavigated(object sender, WebBrowserNavigatedEventArgs e)
    {
        string res = Browser.DocumentText;
        this.Cursor = Cursors.Default;
        // Order matters: a reply starting with the first marker wins before the two
        // contains-tests, and a reply matching none still opens VerificationForm, but with false.
        if (res.ToLower().IndexOf(StringTable.Get(-1167371480)) == 0)
        {
            // The form is hidden, not closed, so the closing handler does not run while the dialog
            // is open.
            this.Hide();
            VerificationForm bt = new VerificationForm(tbxKey.Text, true);
            bt.ShowDialog(this);
        }
        else if (res.ToLower().IndexOf(StringTable.Get(-1167372476)) > -1)
        {
            MessageService.Error(StringTable.Get(-1167372451));
            this.Visible = true;
            return;
        }
        else if (res.ToLower().IndexOf(StringTable.Get(-1167371464)) > -1)
        {
            MessageService.Error(StringTable.Get(-1167371508));
            return;
        }
        else
        {
            this.Hide();
            VerificationForm bm = new VerificationForm(tbxKey.Text, false);
            bm.ShowDialog(this);
        }
    }

    private void hostBrowser(object sender, EventArgs e)
    {
        if (!LicenseRegistry.IsLicenseKeyValid(tbxKey.Text))
        {
            MessageService.Error(StringTable.Get(-1167372135));
            return;
        }
        this.Hide();
        ActivationForm lb = new ActivationForm(tbxKey.Text);
        lb.ShowDialog(this);
    }

    private void btnLaunch_Click(object sender, EventArgs e)
    {
        try
        {
            // The count drops before the write; if the write throws, the empty catch skips both
            // flags, so closing then exits the application.
            TotalTransactions--;
            Microsoft.Win32.RegistryKey rk = LicenseRegistry.OpenInstantKey();
            rk.CreateSubKey(LicenseRegistry.GetTransactionsKeyName()).SetValue(StringTable.Get(-1167372187), ValueConverter.Encrypt(TotalTransactions.ToString()));
            AppState.Run = true;
            UpdateAccepted = true;
        }
        catch { }
        this.Close();
    }

    private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        try
        {
            // Starts a path under the application folder; any failure goes to
            // MessageService.debug.
            System.Diagnostics.Process.Start(System.Windows.Forms.Application.StartupPath + StringTable.Get(-1167371397));
        }
        catch (Exception ex)
        {
            MessageService.debug(ex);
        }

    }
    #endregion

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// ulcLoad is wired here and runs only after construction, so btnLaunch exists when ulcLoad
    /// sets its state.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateReminderForm));
        this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
        this.tbxKey = new Telerik.WinControls.UI.RadTextBox();
        this.btnLaunch = new Telerik.WinControls.UI.RadButton();
        this.btnHost = new Telerik.WinControls.UI.RadButton();
        this.btnTest = new Telerik.WinControls.UI.RadButton();
        this.panelLogo = new System.Windows.Forms.Panel();
        this.pictureLogo = new System.Windows.Forms.PictureBox();
        this.lblInfo = new System.Windows.Forms.Label();
        this.lblKey = new System.Windows.Forms.Label();
        this.linkLabel1 = new System.Windows.Forms.LinkLabel();
        ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).BeginInit();
        this.radPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tbxKey)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnLaunch)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnHost)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnTest)).BeginInit();
        this.panelLogo.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
        this.SuspendLayout();
        // 
        // radPanel1
        // 
        this.radPanel1.Controls.Add(this.linkLabel1);
        this.radPanel1.Controls.Add(this.tbxKey);
        this.radPanel1.Controls.Add(this.btnLaunch);
        this.radPanel1.Controls.Add(this.btnHost);
        this.radPanel1.Controls.Add(this.btnTest);
        this.radPanel1.Controls.Add(this.panelLogo);
        this.radPanel1.Controls.Add(this.lblInfo);
        this.radPanel1.Controls.Add(this.lblKey);
        this.radPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.radPanel1.Location = new System.Drawing.Point(0, 0);
        this.radPanel1.Name = StringTable.Get(-1167390430);
        this.radPanel1.Size = new System.Drawing.Size(560, 234);
        this.radPanel1.TabIndex = 0;
        // 
        // tbxKey
        // 
        this.tbxKey.Location = new System.Drawing.Point(311, 95);
        this.tbxKey.MaxLength = 9;
        this.tbxKey.Name = StringTable.Get(-1167371352);
        this.tbxKey.Size = new System.Drawing.Size(85, 20);
        this.tbxKey.TabIndex = 0;
        this.tbxKey.TabStop = false;
        this.tbxKey.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        // 
        // btnLaunch
        // 
        this.btnLaunch.Anchor = System.Windows.Forms.AnchorStyles.Top;
        this.btnLaunch.Location = new System.Drawing.Point(220, 172);
        this.btnLaunch.Name = StringTable.Get(-1167371336);
        this.btnLaunch.Size = new System.Drawing.Size(273, 32);
        this.btnLaunch.TabIndex = 3;
        this.btnLaunch.Text = StringTable.Get(-1167371382);
        this.btnLaunch.Click += new System.EventHandler(this.btnLaunch_Click);
        // 
        // btnHost
        // 
        this.btnHost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnHost.Location = new System.Drawing.Point(363, 132);
        this.btnHost.Name = StringTable.Get(-1167371281);
        this.btnHost.Size = new System.Drawing.Size(130, 37);
        this.btnHost.TabIndex = 2;
        this.btnHost.Text = StringTable.Get(-1167371270);
        this.btnHost.Click += new System.EventHandler(this.hostBrowser);
        // 
        // btnTest
        // 
        this.btnTest.Location = new System.Drawing.Point(220, 132);
        this.btnTest.Name = StringTable.Get(-1167371311);
        this.btnTest.Size = new System.Drawing.Size(130, 37);
        this.btnTest.TabIndex = 1;
        this.btnTest.Text = StringTable.Get(-1167371730);
        this.btnTest.Click += new System.EventHandler(this.btnTestClick);
        // 
        // panelLogo
        // 
        this.panelLogo.BackColor = System.Drawing.Color.White;
        this.panelLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.panelLogo.Controls.Add(this.pictureLogo);
        this.panelLogo.Dock = System.Windows.Forms.DockStyle.Left;
        this.panelLogo.Location = new System.Drawing.Point(0, 0);
        this.panelLogo.Margin = new System.Windows.Forms.Padding(0);
        this.panelLogo.Name = StringTable.Get(-1167371776);
        this.panelLogo.Size = new System.Drawing.Size(142, 234);
        this.panelLogo.TabIndex = 16;
        // 
        // pictureLogo
        // 
        this.pictureLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
        this.pictureLogo.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(-1167371755))));
        this.pictureLogo.Location = new System.Drawing.Point(3, 150);
        this.pictureLogo.Name = StringTable.Get(-1167371667);
        this.pictureLogo.Size = new System.Drawing.Size(167, 84);
        this.pictureLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.pictureLogo.TabIndex = 0;
        this.pictureLogo.TabStop = false;
        // 
        // lblInfo
        // 
        this.lblInfo.Location = new System.Drawing.Point(188, 24);
        this.lblInfo.Name = StringTable.Get(-1167371653);
        this.lblInfo.Size = new System.Drawing.Size(355, 49);
        this.lblInfo.TabIndex = 14;
        this.lblInfo.Text = StringTable.Get(-1167371700);
        this.lblInfo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        // lblKey
        // 
        this.lblKey.Font = new System.Drawing.Font(StringTable.Get(-1167392436), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblKey.Location = new System.Drawing.Point(192, 74);
        this.lblKey.Name = StringTable.Get(-1167370989);
        this.lblKey.Size = new System.Drawing.Size(355, 19);
        this.lblKey.TabIndex = 12;
        this.lblKey.Text = StringTable.Get(-1167370908);
        this.lblKey.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // linkLabel1
        // 
        this.linkLabel1.AutoSize = true;
        this.linkLabel1.Location = new System.Drawing.Point(442, 216);
        this.linkLabel1.Name = StringTable.Get(-1167370934);
        this.linkLabel1.Size = new System.Drawing.Size(116, 13);
        this.linkLabel1.TabIndex = 17;
        this.linkLabel1.TabStop = true;
        this.linkLabel1.Text = StringTable.Get(-1167370917);
        this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
        // 
        // UpdateReminderForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(560, 234);
        this.Controls.Add(this.radPanel1);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.Get(-1167370818))));
        this.Name = StringTable.Get(-1167370865);
        this.RootElement.ApplyShapeToControl = true;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = StringTable.Get(-1167370853);
        this.ThemeName = StringTable.Get(-1167389890);
        this.Load += new System.EventHandler(this.ulcLoad);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler((object sender, System.Windows.Forms.FormClosingEventArgs e) =>
        {
            // Application.Exit closes this form once more; that closing does not exit again.
            if (!UpdateAccepted && e.CloseReason != System.Windows.Forms.CloseReason.ApplicationExitCall)
            {
                AppState.Run = false;
                System.Windows.Forms.Application.Exit();
            }
        });
        ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).EndInit();
        this.radPanel1.ResumeLayout(false);
        this.radPanel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tbxKey)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnLaunch)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnHost)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnTest)).EndInit();
        this.panelLogo.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        this.ResumeLayout(false);
    }
}
