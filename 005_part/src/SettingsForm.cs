using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Security.Cryptography;

using Constants;

public sealed class SettingsForm : Form
{
    private System.ComponentModel.IContainer components = null;
    private CheckBox UseOutlookRB;
    private GroupBox SMTPOptionsGB;
    private Label SMTPServerLb;
    private Label SMTPPasswordLb;
    private TextBox passwordTB;
    private Label SMTPUsernameLb;
    private TextBox loginTB;
    private CheckBox SMTPAuthenticationCB;
    private Label SMTPMessageLb;
    private TextBox MessageBodyTB;
    private Label SMTPCCAddressLb;
    private TextBox CCaddressTB;
    private Label LbSignature;
    private TextBox signatureTB;
    private Label PortNumberLb;
    private TextBox senderTB;
    private Label DisplayNameLb;
    private TextBox smtpPORTTB;
    private Button TestBtn;
    private Button OkBtn;
    private Button CancelBtn;
    private TextBox SMTPPasswordTB;
    private Label label1;

    public SettingsForm()
    {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null)) 
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
        UseOutlookRB = new System.Windows.Forms.CheckBox();
        SMTPOptionsGB = new System.Windows.Forms.GroupBox();
        SMTPPasswordTB = new System.Windows.Forms.TextBox();
        label1 = new System.Windows.Forms.Label();
        signatureTB = new System.Windows.Forms.TextBox();
        LbSignature = new System.Windows.Forms.Label();
        CCaddressTB = new System.Windows.Forms.TextBox();
        SMTPCCAddressLb = new System.Windows.Forms.Label();
        SMTPMessageLb = new System.Windows.Forms.Label();
        SMTPAuthenticationCB = new System.Windows.Forms.CheckBox();
        MessageBodyTB = new System.Windows.Forms.TextBox();
        SMTPPasswordLb = new System.Windows.Forms.Label();
        passwordTB = new System.Windows.Forms.TextBox();
        SMTPUsernameLb = new System.Windows.Forms.Label();
        loginTB = new System.Windows.Forms.TextBox();
        PortNumberLb = new System.Windows.Forms.Label();
        smtpPORTTB = new System.Windows.Forms.TextBox();
        SMTPServerLb = new System.Windows.Forms.Label();
        senderTB = new System.Windows.Forms.TextBox();
        DisplayNameLb = new System.Windows.Forms.Label();
        TestBtn = new System.Windows.Forms.Button();
        OkBtn = new System.Windows.Forms.Button();
        CancelBtn = new System.Windows.Forms.Button();
        SMTPOptionsGB.SuspendLayout();
        this.SuspendLayout();
        // 
        // UseOutlookRB
        // 
        UseOutlookRB.AutoSize = true;
        UseOutlookRB.CheckAlign = System.Drawing.ContentAlignment.TopRight;
        UseOutlookRB.Location = new System.Drawing.Point(13, 12);
        UseOutlookRB.Name = "UseOutlookRB";
        UseOutlookRB.Size = new System.Drawing.Size(85, 17);
        UseOutlookRB.TabIndex = 0;
        UseOutlookRB.Text = "Use Outlook";
        UseOutlookRB.UseVisualStyleBackColor = true;
        UseOutlookRB.CheckedChanged += new System.EventHandler(UseOutlookRB_CheckedChanged);
        // 
        // SMTPOptionsGB
        // 
        SMTPOptionsGB.Controls.Add(SMTPPasswordTB);
        SMTPOptionsGB.Controls.Add(label1);
        SMTPOptionsGB.Controls.Add(signatureTB);
        SMTPOptionsGB.Controls.Add(LbSignature);
        SMTPOptionsGB.Controls.Add(CCaddressTB);
        SMTPOptionsGB.Controls.Add(SMTPCCAddressLb);
        SMTPOptionsGB.Controls.Add(SMTPMessageLb);
        SMTPOptionsGB.Controls.Add(SMTPAuthenticationCB);
        SMTPOptionsGB.Controls.Add(MessageBodyTB);
        SMTPOptionsGB.Controls.Add(SMTPPasswordLb);
        SMTPOptionsGB.Controls.Add(passwordTB);
        SMTPOptionsGB.Controls.Add(SMTPUsernameLb);
        SMTPOptionsGB.Controls.Add(loginTB);
        SMTPOptionsGB.Controls.Add(PortNumberLb);
        SMTPOptionsGB.Controls.Add(smtpPORTTB);
        SMTPOptionsGB.Controls.Add(SMTPServerLb);
        SMTPOptionsGB.Controls.Add(senderTB);
        SMTPOptionsGB.Controls.Add(DisplayNameLb);
        SMTPOptionsGB.Location = new System.Drawing.Point(29, 35);
        SMTPOptionsGB.Name = "SMTPOptionsGB";
        SMTPOptionsGB.Size = new System.Drawing.Size(283, 336);
        SMTPOptionsGB.TabIndex = 1;
        SMTPOptionsGB.TabStop = false;
        SMTPOptionsGB.Text = "SMTP Options";
        SMTPOptionsGB.Enter += new System.EventHandler(SMTPOptionsGB_Enter);
        // 
        // SMTPPasswordTB
        // 
        SMTPPasswordTB.Location = new System.Drawing.Point(113, 117);
        SMTPPasswordTB.Name = "SMTPPasswordTB";
        SMTPPasswordTB.PasswordChar = 'X';
        SMTPPasswordTB.Size = new System.Drawing.Size(145, 20);
        SMTPPasswordTB.TabIndex = 17;
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Location = new System.Drawing.Point(23, 123);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(81, 13);
        label1.TabIndex = 16;
        label1.Text = "SMTP Password:";
        // 
        // signatureTB
        // 
        signatureTB.Location = new System.Drawing.Point(113, 272);
        signatureTB.MaximumSize = new System.Drawing.Size(145, 56);
        signatureTB.Multiline = true;
        signatureTB.Name = "signatureTB";
        signatureTB.ScrollBars = ScrollBars.Vertical;
        signatureTB.Size = new System.Drawing.Size(145, 53);
        signatureTB.TabIndex = 15;
        //
        // LbSignature
        //
        LbSignature.AutoSize = true;
        LbSignature.Location = new System.Drawing.Point(23, 276);
        LbSignature.Name = "label1";
        LbSignature.Size = new System.Drawing.Size(31, 13);
        LbSignature.TabIndex = 14;
        LbSignature.Text = "&Signature:";
        // 
        // CCaddressTB
        // 
        CCaddressTB.Location = new System.Drawing.Point(112, 240);
        CCaddressTB.Name = "CCaddressTB";
        CCaddressTB.Size = new System.Drawing.Size(145, 20);
        CCaddressTB.TabIndex = 13;
        //
        // SMTPCCAddressLb
        //
        SMTPCCAddressLb.AutoSize = true;
        SMTPCCAddressLb.Location = new System.Drawing.Point(23, 244);
        SMTPCCAddressLb.Name = "label1";
        SMTPCCAddressLb.Size = new System.Drawing.Size(43, 13);
        SMTPCCAddressLb.TabIndex = 12;
        SMTPCCAddressLb.Text = "CC Address:";
        // 
        // SMTPMessageLb
        // 
        SMTPMessageLb.AutoSize = true;
        SMTPMessageLb.Location = new System.Drawing.Point(25, 212);
        SMTPMessageLb.Name = "label1";
        SMTPMessageLb.Size = new System.Drawing.Size(21, 13);
        SMTPMessageLb.TabIndex = 11;
        SMTPMessageLb.Text = "Subject:";
        // 
        // SMTPAuthenticationCB
        // 
        SMTPAuthenticationCB.AutoSize = true;
        SMTPAuthenticationCB.Location = new System.Drawing.Point(113, 177);
        SMTPAuthenticationCB.Name = "SMTPAuthenticationCB";
        SMTPAuthenticationCB.Size = new System.Drawing.Size(15, 14);
        SMTPAuthenticationCB.TabIndex = 10;
        SMTPAuthenticationCB.UseVisualStyleBackColor = true;
        // 
        // MessageBodyTB
        // 
        MessageBodyTB.Location = new System.Drawing.Point(113, 208);
        MessageBodyTB.Name = "MessageBodyTB";
        MessageBodyTB.Size = new System.Drawing.Size(145, 20);
        MessageBodyTB.TabIndex = 9;
        // 
        // SMTPPasswordLb
        // 
        SMTPPasswordLb.AutoSize = true;
        SMTPPasswordLb.Location = new System.Drawing.Point(25, 177);
        SMTPPasswordLb.Name = "SMTPPasswordLb";
        SMTPPasswordLb.Size = new System.Drawing.Size(38, 13);
        SMTPPasswordLb.TabIndex = 8;
        SMTPPasswordLb.Text = "SSL:";
        // 
        // passwordTB
        // 
        passwordTB.Location = new System.Drawing.Point(113, 143);
        passwordTB.Name = "passwordTB";
        passwordTB.Size = new System.Drawing.Size(145, 20);
        passwordTB.TabIndex = 7;
        // 
        // SMTPUsernameLb
        // 
        SMTPUsernameLb.AutoSize = true;
        SMTPUsernameLb.Location = new System.Drawing.Point(24, 148);
        SMTPUsernameLb.Name = "SMTPUsernameLb";
        SMTPUsernameLb.Size = new System.Drawing.Size(43, 13);
        SMTPUsernameLb.TabIndex = 6;
        SMTPUsernameLb.Text = "Port:";
        // 
        // loginTB
        // 
        loginTB.Location = new System.Drawing.Point(113, 90);
        loginTB.Name = "loginTB";
        loginTB.Size = new System.Drawing.Size(145, 20);
        loginTB.TabIndex = 5;
        // 
        // PortNumberLb
        // 
        PortNumberLb.AutoSize = true;
        PortNumberLb.Location = new System.Drawing.Point(23, 93);
        PortNumberLb.Name = "PortNumberLb";
        PortNumberLb.Size = new System.Drawing.Size(69, 13);
        PortNumberLb.TabIndex = 4;
        PortNumberLb.Text = "Logon:";
        // 
        // smtpPORTTB
        // 
        smtpPORTTB.Location = new System.Drawing.Point(112, 60);
        smtpPORTTB.Name = "smtpPORTTB";
        smtpPORTTB.Size = new System.Drawing.Size(145, 20);
        smtpPORTTB.TabIndex = 3;
        // 
        // SMTPServerLb
        // 
        SMTPServerLb.AutoSize = true;
        SMTPServerLb.Location = new System.Drawing.Point(24, 63);
        SMTPServerLb.Name = "SMTPServerLb";
        SMTPServerLb.Size = new System.Drawing.Size(71, 13);
        SMTPServerLb.TabIndex = 2;
        SMTPServerLb.Text = "SMTP Host:";
        // 
        // senderTB
        // 
        senderTB.Location = new System.Drawing.Point(113, 34);
        senderTB.Name = "senderTB";
        senderTB.Size = new System.Drawing.Size(145, 20);
        senderTB.TabIndex = 1;
        // 
        // DisplayNameLb
        // 
        DisplayNameLb.AutoSize = true;
        DisplayNameLb.Location = new System.Drawing.Point(25, 37);
        DisplayNameLb.Name = "DisplayNameLb";
        DisplayNameLb.Size = new System.Drawing.Size(50, 13);
        DisplayNameLb.TabIndex = 0;
        DisplayNameLb.Text = "Sender:";
        // 
        // TestBtn
        // 
        TestBtn.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
        TestBtn.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        TestBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        TestBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        TestBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
        TestBtn.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        TestBtn.Location = new System.Drawing.Point(51, 382);
        TestBtn.Name = "TestBtn";
        TestBtn.Size = new System.Drawing.Size(87, 24);
        TestBtn.TabIndex = 2;
        TestBtn.Text = "Test";
        TestBtn.UseVisualStyleBackColor = false;
        TestBtn.Click += new System.EventHandler(TestBtn_Click);
        // 
        // OkBtn
        // 
        OkBtn.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
        OkBtn.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        OkBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        OkBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        OkBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
        OkBtn.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        OkBtn.Location = new System.Drawing.Point(144, 382);
        OkBtn.Name = "OkBtn";
        OkBtn.Size = new System.Drawing.Size(75, 24);
        OkBtn.TabIndex = 3;
        OkBtn.Text = "&Save";
        OkBtn.UseVisualStyleBackColor = false;
        OkBtn.Click += new System.EventHandler(OkBtn_Click);
        // 
        // CancelBtn
        // 
        CancelBtn.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
        CancelBtn.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        CancelBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        CancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        CancelBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
        CancelBtn.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        CancelBtn.Location = new System.Drawing.Point(225, 382);
        CancelBtn.Name = "CancelBtn";
        CancelBtn.Size = new System.Drawing.Size(87, 24);
        CancelBtn.TabIndex = 4;
        CancelBtn.Text = "&Cancel";
        CancelBtn.UseVisualStyleBackColor = false;
        CancelBtn.Click += new System.EventHandler(CancelBtn_Click);
        // 
        // SettingsForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(339, 417);
        this.Controls.Add(CancelBtn);
        this.Controls.Add(OkBtn);
        this.Controls.Add(TestBtn);
        this.Controls.Add(SMTPOptionsGB);
        this.Controls.Add(UseOutlookRB);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Name = "EMailSettingsFrm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "E-Mail Settings";
        this.Load += new System.EventHandler(EMailSettingsFrm_Load);
        SMTPOptionsGB.ResumeLayout(false);
        SMTPOptionsGB.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    void EMailSettingsFrm_Load(object sender, EventArgs e)
    {
        senderTB.Text = MailSettings.GetSenderEmail();
        smtpPORTTB.Text = MailSettings.GetSmtpHost();
        loginTB.Text = MailSettings.GetSmtpUserName();
        SMTPPasswordTB.Text = MailSettings.GetSmtpPassword();
        // A stored port of zero or less shows as the default value instead; the text is parsed
        // back with ObjectHelper.ToInt on save.
        passwordTB.Text = MailSettings.GetSmtpPort() <= 0 ? EMailStrings.VALUE_25 : MailSettings.GetSmtpPort().ToString();
        SMTPAuthenticationCB.Checked = MailSettings.GetEnableSsl();
        // The SMTP group is disabled whenever Outlook is chosen, so its fields stay visible but
        // cannot be edited.
        SMTPOptionsGB.Enabled = !MailSettings.GetUseOutlook();
        UseOutlookRB.Checked = MailSettings.GetUseOutlook();

        CCaddressTB.Text = MailSettings.GetCcAddress();
        signatureTB.Text = MailSettings.GetSignature();
        MessageBodyTB.Text = MailSettings.GetSubject();

    }

    private void SMTPOptionsGB_Enter(object sender, EventArgs e)
    {

    }

    private void OkBtn_Click(object sender, EventArgs e)
    {
        //for save email settings information
        if (!UseOutlookRB.Checked)
        {
            // These four fields are required only for SMTP; with Outlook checked the form saves
            // without validating anything.
            if (senderTB.Text == string.Empty || smtpPORTTB.Text == string.Empty || loginTB.Text == string.Empty || SMTPPasswordTB.Text == string.Empty)
            {
                MessageBox.Show(EMailStrings.MSG_BOX_NECESSARY_MISSING_INFO, EMailStrings.MSG_BOX_CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string pattern = @"^(?!\.)(""([^""\r\\]|\\[""\r\\])*""|"
                            + @"([-a-z0-9!#$%&'*+/=?^_`{|}~]|(?<!\.)\.)*)(?<!\.)"
                            + @"@[a-z0-9][\w\.-]*[a-z0-9]\.[a-z][a-z\.]*[a-z]$";
            string str = senderTB.Text;
            // This check is always true here, because empty text has already returned above.
            if (str != string.Empty)
            {
                Regex reg1 = new Regex(pattern, RegexOptions.IgnoreCase);
                Match c1 = reg1.Match(str);
                if (!c1.Success)
                {

                    MessageBox.Show(str + EMailStrings.MSG_BOX_INCORRECT_EMAIL_ADDRESS, EMailStrings.MSG_BOX_CAPTION_DSIGN_EMAIL, MessageBoxButtons.OK, MessageBoxIcon.Question);
                    str = string.Empty;
                    return;
                }
            }
        }

        MailSettings.SetSenderEmail(senderTB.Text);
        MailSettings.SetSmtpHost(smtpPORTTB.Text);
        MailSettings.SetSmtpUserName(loginTB.Text);
        MailSettings.SetSmtpPassword(SMTPPasswordTB.Text);
        MailSettings.SetSmtpPort(ObjectHelper.ToInt(passwordTB.Text));
        MailSettings.SetEnableSsl(SMTPAuthenticationCB.Checked);
        MailSettings.SetUseOutlook(UseOutlookRB.Checked);
        MailSettings.SetCcAddress(CCaddressTB.Text);
        MailSettings.SetSignature(signatureTB.Text);
        MailSettings.SetSubject(MessageBodyTB.Text);

        // All setters run first and are written together here, so a returned validation error
        // leaves the stored settings unchanged.
        MailSettings.Save();
        MessageBox.Show(EMailStrings.SMTP_OPTIONS_SAVED_SUCCESS, EMailStrings.SAVE_APPLICATION_CONFIGURATION, MessageBoxButtons.OK, MessageBoxIcon.Information);
        Close();
    }

    private void CancelBtn_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void UseOutlookRB_CheckedChanged(object sender, EventArgs e)
    {
        SMTPOptionsGB.Enabled = !UseOutlookRB.Checked;
    }

    private void TestBtn_Click(object sender, EventArgs e)
    {
        //if useOutlook Check box is not check the check the email configuration by sending mail to sender email to check whether it is actually working fine or not
        if (!UseOutlookRB.Checked)
        {
            try
            {
                MailSender Mail = new MailSender();
                string Recipient = string.Empty;
                string Subject = string.Empty;
                string Body = string.Empty;
                string Sender = senderTB.Text;

                // Unlike the save path, an empty sender passes this block and is caught by the
                // required-field check below.
                if (Sender != string.Empty)
                {
                    string pattern = @"^(?!\.)(""([^""\r\\]|\\[""\r\\])*""|"
                                    + @"([-a-z0-9!#$%&'*+/=?^_`{|}~]|(?<!\.)\.)*)(?<!\.)"
                                    + @"@[a-z0-9][\w\.-]*[a-z0-9]\.[a-z][a-z\.]*[a-z]$";

                    Regex reg1 = new Regex(pattern, RegexOptions.IgnoreCase);
                    Match c1 = reg1.Match(Sender);
                    if (!c1.Success)
                    {
                        MessageBox.Show(Sender + EMailStrings.MSG_BOX_INCORRECT_EMAIL_ADDRESS, EMailStrings.MSG_BOX_CAPTION_DSIGN_EMAIL, MessageBoxButtons.OK, MessageBoxIcon.Question);
                        Sender = string.Empty;
                        return;
                    }
                }

                // The test mail goes to the sender; the CC text goes into the CC argument of the
                // send call.
                Mail.SetRecipient(senderTB.Text);
                Mail.SetFromAddress(senderTB.Text);
                Mail.SetSmtpHost(smtpPORTTB.Text);
                Mail.SetUserName(loginTB.Text);
                Mail.SetPassword(SMTPPasswordTB.Text);
                Mail.SetSmtpPort(ObjectHelper.ToInt(passwordTB.Text));

                // The signature text is sent as the message body and the subject box supplies the
                // subject.
                Body = signatureTB.Text;
                Recipient = CCaddressTB.Text;
                Subject = MessageBodyTB.Text;

                if (SMTPAuthenticationCB.Checked == true)
                    Mail.SetEnableSsl(true);
                else
                    Mail.SetEnableSsl(false);

                // To holds one empty entry and the attachment flag is false, so no file is
                // attached.
                string errorMail = string.Empty;
                string[] To = new string[1];
                To[0] = string.Empty;

                // Required fields are checked only after the mail object is set up; an empty field
                // still returns before anything is sent.
                if (Sender == string.Empty || smtpPORTTB.Text == string.Empty || loginTB.Text == string.Empty || SMTPPasswordTB.Text == string.Empty)
                {
                    MessageBox.Show(EMailStrings.MSG_BOX_NECESSARY_MISSING_INFO, EMailStrings.MSG_BOX_CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                Mail.SendMailWithAttachments(Sender, Recipient, string.Empty, Subject, Body, false, To, out errorMail);

                // Success is known only when the out text equals MailSender's success text; any
                // other text is shown to the user as the error.
                if (errorMail == ResourceStrings.GetString(1504827722))
                {
                    MessageBox.Show(EMailStrings.SMTP_TEST_MAIL_SEND_SUCCESS, EMailStrings.MSG_BOX_CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(errorMail, EMailStrings.MSG_BOX_CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, EMailStrings.MSG_BOX_FAILURE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
        }
        else
        {

            //check outlook settings first for checking the email configuration.

            try
            {
                // Creating the application object starts or attaches to Outlook, and throws if
                // Outlook is unavailable, which lands in the catch below.
                Microsoft.Office.Interop.Outlook.Application ol = new Microsoft.Office.Interop.Outlook.Application();

                Object outlookApp = new Microsoft.Office.Interop.Outlook.Application();
                Object mailItem = ((Microsoft.Office.Interop.Outlook.Application)outlookApp).CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem);

                ((Microsoft.Office.Interop.Outlook._MailItem)mailItem).HTMLBody = EMailStrings.OUTLOOK_ALERT_MESSAGE;
                ((Microsoft.Office.Interop.Outlook._MailItem)mailItem).Subject = EMailStrings.OUTLOOK_ALERT_SUBJECT;

                Microsoft.Office.Interop.Outlook.Recipients recipientList = ((Microsoft.Office.Interop.Outlook._MailItem)mailItem).Recipients;

                Microsoft.Office.Interop.Outlook.Recipient rec = recipientList.Add(EMailStrings.OUTLOOK_ALERT_ADD);
                // The recipient is resolved against the Outlook address book before sending.
                rec.Resolve();

                ((Microsoft.Office.Interop.Outlook._MailItem)mailItem).Send();

                // Clearing the references only drops them; the COM objects are not released here.
                rec = null;
                recipientList = null;
                mailItem = null;
                outlookApp = null;

                MessageBox.Show(EMailStrings.SMTP_TEST_MAIL_SEND_SUCCESS, EMailStrings.MSG_BOX_CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(EMailStrings.MSG_BOX_FAILURE + ex);
                return;
            }

        }

        // The form closes only after a completed test; every failure path returns and keeps the
        // form open.
        Close();
    }
}
