using System.Windows.Forms;
using Telerik.WinControls.UI;

public sealed partial class SupportForm
{
    private void InitializeComponent()
    {
        this.pnlMain = new RadPanel();
        this.pnlHeader = new Panel();
        this.picLogo = new PictureBox();
        this.lblProductName = new Label();
        this.lblCaption = new RadLabel();
        this.grpInfo = new RadGroupBox();
        this.lblDescription = new Label();
        this.lblVersion = new Label();
        this.lblPlatform = new Label();
        this.lblNotice = new Label();
        this.lblTrialMessage = new Label();
        this.lnkWebsite = new LinkLabel();
        this.lnkSupport = new LinkLabel();
        this.btnUpdate = new RadButton();
        this.btnClose = new RadButton();
        this.SuspendLayout();
        this.pnlHeader.Dock = DockStyle.Top;
        this.pnlHeader.Height = 56;
        this.picLogo.Location = new System.Drawing.Point(8, 4);
        this.picLogo.Size = new System.Drawing.Size(48, 48);
        this.lblProductName.Text = Application.ProductName;
        this.lblProductName.Location = new System.Drawing.Point(64, 8);
        this.lblProductName.AutoSize = true;
        this.lblCaption.Text = "Registered version";
        this.lblCaption.Location = new System.Drawing.Point(64, 30);
        this.pnlHeader.Controls.Add(this.picLogo);
        this.pnlHeader.Controls.Add(this.lblProductName);
        this.pnlHeader.Controls.Add(this.lblCaption);
        this.grpInfo.Text = "Information";
        this.grpInfo.Location = new System.Drawing.Point(8, 64);
        this.grpInfo.Size = new System.Drawing.Size(424, 170);
        this.lblDescription.Text = "XBRL reporting";
        this.lblDescription.SetBounds(12, 24, 400, 18);
        this.lblVersion.SetBounds(12, 44, 400, 18);
        this.lblPlatform.SetBounds(12, 64, 400, 18);
        this.lblNotice.SetBounds(12, 84, 400, 18);
        this.lblTrialMessage.SetBounds(12, 104, 400, 18);
        this.lblTrialMessage.Visible = false;
        this.lnkWebsite.Text = "Website";
        this.lnkWebsite.SetBounds(12, 130, 120, 18);
        this.lnkWebsite.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkWebsite_LinkClicked);
        this.lnkSupport.Text = "Support";
        this.lnkSupport.SetBounds(140, 130, 120, 18);
        this.lnkSupport.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkSupport_LinkClicked);
        this.grpInfo.Controls.AddRange(new Control[] { this.lblDescription, this.lblVersion, this.lblPlatform, this.lblNotice, this.lblTrialMessage, this.lnkWebsite, this.lnkSupport });
        this.btnUpdate.Text = "Activate";
        this.btnUpdate.SetBounds(228, 242, 100, 26);
        this.btnUpdate.Visible = false;
        this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
        this.btnClose.Text = "Close";
        this.btnClose.SetBounds(332, 242, 100, 26);
        this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
        this.pnlMain.Dock = DockStyle.Fill;
        this.pnlMain.Controls.Add(this.grpInfo);
        this.pnlMain.Controls.Add(this.btnUpdate);
        this.pnlMain.Controls.Add(this.btnClose);
        this.pnlMain.Controls.Add(this.pnlHeader);
        this.ClientSize = new System.Drawing.Size(440, 276);
        this.Controls.Add(this.pnlMain);
        this.Name = "SupportForm";
        this.Text = "Support";
        this.StartPosition = FormStartPosition.CenterParent;
        this.Load += new System.EventHandler(this.SupportForm_Load);
        this.ResumeLayout(false);
    }
}
