/*
 * Registration dialog where the user enters an account ID and then activates online, deactivates
 * through a key entry dialog, or continues on a countdown of remaining uses kept under
 * "PenaltyNoDays" in the settings store. On load it reads that counter, writing 20 if the value is
 * missing, and shows the count on the continue button or disables the button at zero. Activate
 * checks the ID with LicenseManager.IsSignatureValid, then opens the registration URL in a new
 * WebBrowser. OnBrowserNavigated reads the returned page text to choose between a ResultForm, an
 * error message or a retry. Closing the form ends the application unless the continue button has
 * set AllowExit.
 */
using System;
using System.ComponentModel;

using System.Windows.Forms;
using System.Drawing;

using PrjEvnolixDSignRegDLL;

public sealed class LicenseForm : System.Windows.Forms.Form
{
	private System.ComponentModel.IContainer components;

	private System.Windows.Forms.TextBox txt_accountID;
	private System.Windows.Forms.Button btn_activate;

	private System.Windows.Forms.Label lbl_activationID;
	private System.Windows.Forms.Button btn_deactivate;

	private System.Windows.Forms.Label lbl_message;
	private System.Windows.Forms.Button btn_cancel;
	private System.Windows.Forms.Panel pnl_splash;

	/// <summary>
	/// Set true only by the continue button once the counter has been written; while it is false,
	/// closing the form calls Application.Exit.
	/// </summary>
	public bool AllowExit;
	/// <summary>
	/// Created again on each successful Activate click; OnBrowserNavigated reads its DocumentText.
	/// </summary>
	private System.Windows.Forms.WebBrowser INETbrws;
	private System.Windows.Forms.PictureBox picbox_evnolix;

	/// <summary>
	/// Holds the remaining-uses counter read from "PenaltyNoDays", not an activation ID; the
	/// continue button decrements it.
	/// </summary>
	private int iLocalActivationID;

	/// <summary>
	/// Runs once, before the first LicenseForm is constructed.
	/// </summary>
	static LicenseForm()
	{
		Telerik.WinControls.RadTypeResolver.Instance.ResolveTypesInCurrentAssembly = true;
	}
	public LicenseForm()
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

	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseForm));
        this.txt_accountID = new System.Windows.Forms.TextBox();
        this.btn_activate = new System.Windows.Forms.Button();
        this.lbl_activationID = new System.Windows.Forms.Label();
        this.btn_deactivate = new System.Windows.Forms.Button();
        this.lbl_message = new System.Windows.Forms.Label();
        this.btn_cancel = new System.Windows.Forms.Button();
        this.pnl_splash = new System.Windows.Forms.Panel();
        this.picbox_evnolix = new System.Windows.Forms.PictureBox();
        this.pnl_splash.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.picbox_evnolix)).BeginInit();
        this.SuspendLayout();
        // 
        // txt_accountID
        // 
        this.txt_accountID.Location = new System.Drawing.Point(279, 114);
        this.txt_accountID.Name = "txt_accountID";
        this.txt_accountID.Size = new System.Drawing.Size(133, 20);
        this.txt_accountID.TabIndex = 0;
        this.txt_accountID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        // 
        // btn_activate
        // 
        this.btn_activate.Location = new System.Drawing.Point(200, 161);
        this.btn_activate.Name = "btn_activate";
        this.btn_activate.Size = new System.Drawing.Size(148, 37);
        this.btn_activate.TabIndex = 3;
        this.btn_activate.Text = "Activate";
        this.btn_activate.UseVisualStyleBackColor = true;
        this.btn_activate.Click += new System.EventHandler(this.btn_activate_Click);
        // 
        // lbl_activationID
        // 
        this.lbl_activationID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lbl_activationID.Location = new System.Drawing.Point(179, 92);
        this.lbl_activationID.Name = "lbl_activationID";
        this.lbl_activationID.Size = new System.Drawing.Size(355, 19);
        this.lbl_activationID.TabIndex = 4;
        this.lbl_activationID.Text = "Account ID";
        this.lbl_activationID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // btn_deactivate
        // 
        this.btn_deactivate.Location = new System.Drawing.Point(364, 161);
        this.btn_deactivate.Name = "btn_deactivate";
        this.btn_deactivate.Size = new System.Drawing.Size(148, 37);
        this.btn_deactivate.TabIndex = 6;
        this.btn_deactivate.Text = "De-Activate";
        this.btn_deactivate.UseVisualStyleBackColor = true;
        this.btn_deactivate.Click += new System.EventHandler(this.btn_deactivate_Click);
        // 
        // lbl_message
        // 
        this.lbl_message.Location = new System.Drawing.Point(175, 24);
        this.lbl_message.Name = "lbl_message";
        this.lbl_message.Size = new System.Drawing.Size(355, 49);
        this.lbl_message.TabIndex = 7;
        this.lbl_message.Text = "Registration is required.  Please enter a valid account ID and click Activate or " +
"De-Activate below.";
        this.lbl_message.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        // btn_cancel
        // 
        this.btn_cancel.Location = new System.Drawing.Point(200, 204);
        this.btn_cancel.Name = "btn_cancel";
        this.btn_cancel.Size = new System.Drawing.Size(312, 28);
        this.btn_cancel.TabIndex = 8;
        this.btn_cancel.Text = "Not Yet Available";
        this.btn_cancel.UseVisualStyleBackColor = true;
        this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
        // 
        // pnl_splash
        // 
        this.pnl_splash.BackColor = System.Drawing.Color.White;
        this.pnl_splash.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.pnl_splash.Controls.Add(this.picbox_evnolix);
        this.pnl_splash.Dock = System.Windows.Forms.DockStyle.Left;
        this.pnl_splash.Location = new System.Drawing.Point(0, 0);
        this.pnl_splash.Margin = new System.Windows.Forms.Padding(0);
        this.pnl_splash.Name = "pnl_splash";
        this.pnl_splash.Size = new System.Drawing.Size(142, 244);
        this.pnl_splash.TabIndex = 9;
        // 
        // picbox_evnolix
        // 
        this.picbox_evnolix.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
        this.picbox_evnolix.Image = ((System.Drawing.Image)(resources.GetObject("picbox_evnolix.Image")));
        this.picbox_evnolix.Location = new System.Drawing.Point(3, 150);
        this.picbox_evnolix.Name = "picbox_evnolix";
        this.picbox_evnolix.Size = new System.Drawing.Size(167, 84);
        this.picbox_evnolix.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.picbox_evnolix.TabIndex = 0;
        this.picbox_evnolix.TabStop = false;
        // 
        // LicenseForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(546, 244);
        this.Controls.Add(this.pnl_splash);
        this.Controls.Add(this.btn_cancel);
        this.Controls.Add(this.lbl_message);
        this.Controls.Add(this.btn_deactivate);
        this.Controls.Add(this.lbl_activationID);
        this.Controls.Add(this.btn_activate);
        this.Controls.Add(this.txt_accountID);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MinimizeBox = false;
        this.Name = "Account";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Software Registration";
        this.Load += new System.EventHandler(this.Account_Load);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Account_FormClosing);
        this.pnl_splash.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.picbox_evnolix)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

	}



	private void Account_Load(object sender, EventArgs e)
	{
		try
		{
            SettingsStore regkey = LicenseManager.OpenRegistryKey();
            // If the section or value is absent, ToString on the null result throws
            // NullReferenceException, which the handler below treats as a first run; other
            // exceptions, such as a non-numeric value, leave the Load handler.
            iLocalActivationID = Convert.ToInt32(ObjectHelper.EscapeSQLValue(regkey.CreateSection(LicenseManager.GetRegistryPath()).GetValue2("PenaltyNoDays").ToString()));
		}
		catch (NullReferenceException)
		{
			SettingsStore regkey = LicenseManager.OpenRegistryKey();
			// Seeds the counter so the next load reads 20; the value is quoted with AddSQLQuotes
			// like every other write of this key.
			regkey.OpenSection(LicenseManager.GetRegistryPath()).SetValue2("PenaltyNoDays", ObjectHelper.AddSQLQuotes("20"));
			iLocalActivationID = 20;
		}


        // A stored 3 shows "Not Yet Available (3 Remaining)"; at 0 the button is disabled, so the
        // counter cannot be decremented below zero from this form.
        if (iLocalActivationID == 0)
        {
            btn_cancel.Enabled = false;
            btn_cancel.Text = "Service Expired"; 
        }
        else
        {
            btn_cancel.Enabled = true;
            btn_cancel.Text = "Not Yet Available (" + iLocalActivationID.ToString() + " Remaining)"; 
        }
	}

	private void btn_activate_Click(object sender, System.EventArgs e)
	{
		// The ID is checked locally first, so no browser is created for a rejected ID.
		if (!LicenseManager.IsSignatureValid(txt_accountID.Text))
		{
            System.Windows.Forms.MessageBox.Show("Account ID is incorrect.  Please enter again.", AppInfo.GetProductName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
			return;
		}

		INETbrws = new WebBrowser();

		// The account ID goes in as computerpath and the AppInfo.Check result as computerid.
		NavigateToUrl((txt_accountID.Text), AppInfo.Check(txt_accountID.Text));
		
	}

	public void NavigateToUrl(string sAccountID, string sActivationID)
	{
		string sURL;
		// The account ID is concatenated into the query string as typed.
		sURL = "https://registration.example/register.aspx?productid=" + AppInfo.sProductID + "&computerpath=" + sAccountID + "&computerid=" + sActivationID;
		INETbrws.Navigate(sURL);

		// The handlers are attached to the new browser created for this click.
		INETbrws.ProgressChanged += new WebBrowserProgressChangedEventHandler(OnBrowserProgressChanged);
		INETbrws.Navigated += new WebBrowserNavigatedEventHandler(OnBrowserNavigated);
	}

	protected void OnBrowserProgressChanged(object sender, WebBrowserProgressChangedEventArgs e)
	{
		int iMaxMinutesToWait = Convert.ToInt32(e.CurrentProgress);
	}
	protected void OnBrowserNavigated(object sender, WebBrowserNavigatedEventArgs e)
	{
		// The branches are tested in order and the first match wins; a page with "false" in it
		// keeps the form open for another try, and any page matching none of the tests is handled
		// as a deactivation result.
		string sOutput = INETbrws.DocumentText;
		ResultForm dlg;
		
		if (sOutput.ToLower().IndexOf("T") == 0)
		{				
			// The form hides while the modal ResultForm is shown with this form as its owner.
			this.Hide();
			dlg = new ResultForm(txt_accountID.Text, true);
			dlg.ShowDialog(this);
		}
		else if (sOutput.ToLower().IndexOf("Unable to") > -1)
		{
			System.Windows.Forms.MessageBox.Show("Unable to connect to online license registration service. Please contact Evnolix Customer Service at 555-0100 or email support@vendor.example for immediate assistance.", AppInfo.GetProductName(), MessageBoxButtons.OK, MessageBoxIcon.Error);

			this.Visible = true;
		
		}
		else if (sOutput.ToLower().IndexOf("false") > -1)
		{
			System.Windows.Forms.MessageBox.Show("Duplicate account ID found or account ID is inactive.  Please enter again.", AppInfo.GetProductName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
			return;
		}
		else
		{
			this.Hide();
			ResultForm dlg_deactivated = new ResultForm(txt_accountID.Text, false);
			dlg_deactivated.ShowDialog(this);
		}
	}
	private void Account_FormClosing(object sender, FormClosingEventArgs e)
	{
		if (!AllowExit)
		{
			// Clearing bWizard marks that the user left without choosing to continue.
			AppInfo.bWizard = false;
			// Application.Exit closes this form again; only the user's close calls it.
			if (e.CloseReason != CloseReason.ApplicationExitCall)
				Application.Exit();
		}
	}
	private void btn_cancel_Click(object sender, System.EventArgs e)
	{
		//countdown
		try
		{
            // For example, 5 becomes 4 and is written back; going from 1 to 0 makes the next load
            // disable this button.
            iLocalActivationID -= 1;
			SettingsStore regkey = LicenseManager.OpenRegistryKey();
            regkey.OpenSection(LicenseManager.GetRegistryPath()).SetValue2("PenaltyNoDays", ObjectHelper.AddSQLQuotes(iLocalActivationID.ToString()));
			
			// These flags are set only if the write succeeds; after a failure, Close raises
			// FormClosing with AllowExit still false and the application exits.
			AppInfo.bWizard = true;
			AllowExit = true;
		}
		catch
		{

		}

		Close();
	}
	private void btn_deactivate_Click(object sender, System.EventArgs e)
	{
		if (!LicenseManager.IsSignatureValid(txt_accountID.Text))
        {
            System.Windows.Forms.MessageBox.Show("Account ID is incorrect.  Please enter again.", AppInfo.GetProductName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
			return;
		}

		// The deactivation key is entered in a modal KeyEntryForm owned by this form.
		this.Hide();
		KeyEntryForm dlg = new KeyEntryForm(txt_accountID.Text);
		dlg.ShowDialog(this);
	}
}
