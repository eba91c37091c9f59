using System;
using System.Windows.Forms;

// The answer of the online registration: an activation stores the licence, which is then checked again as at start.
public sealed class ResultForm : Form
{
    private readonly string accountId;
    private readonly bool activated;
    private readonly Label lblResult = new Label();
    private readonly Button btnOk = new Button();

    public ResultForm(string sAccountID, bool bActivated)
    {
        accountId = sAccountID;
        activated = bActivated;
        Text = AppInfo.GetProductName();
        ClientSize = new System.Drawing.Size(360, 110);
        StartPosition = FormStartPosition.CenterScreen;
        lblResult.SetBounds(12, 12, 336, 50);
        lblResult.Text = activated ? "Account " + accountId + " is activated." : "Account " + accountId + " could not be activated.";
        btnOk.SetBounds(268, 72, 80, 26);
        btnOk.Text = "OK";
        btnOk.Click += BtnOk_Click;
        Controls.AddRange(new Control[] { lblResult, btnOk });
    }

    private void BtnOk_Click(object sender, EventArgs e)
    {
        if (activated)
        {
            LicenseManager.StoreLicense(accountId, LicenseManager.ComputeHash(accountId));
            LicenseManager.TryLoadLicense();
        }
        Close();
        if (Owner != null)
            Owner.Close();
    }
}
