using System;
using System.Windows.Forms;

// De-activation: clears the stored licence and shows the de-activation key to give to the vendor.
public sealed class KeyEntryForm : Form
{
    private readonly string accountId;
    private readonly TextBox txtKey = new TextBox();
    private readonly Button btnDeactivate = new Button();
    private readonly Button btnClose = new Button();

    public KeyEntryForm(string sAccountID)
    {
        accountId = sAccountID;
        Text = AppInfo.GetProductName() + " - De-Activate";
        ClientSize = new System.Drawing.Size(360, 100);
        StartPosition = FormStartPosition.CenterScreen;
        txtKey.SetBounds(12, 12, 336, 20);
        txtKey.ReadOnly = true;
        btnDeactivate.SetBounds(176, 60, 90, 26);
        btnDeactivate.Text = "De-Activate";
        btnDeactivate.Click += BtnDeactivate_Click;
        btnClose.SetBounds(272, 60, 76, 26);
        btnClose.Text = "Close";
        btnClose.Click += delegate { Close(); if (Owner != null) Owner.Close(); };
        Controls.AddRange(new Control[] { txtKey, btnDeactivate, btnClose });
    }

    private void BtnDeactivate_Click(object sender, EventArgs e)
    {
        if (LicenseManager.ClearLicense())
        {
            txtKey.Text = LicenseManager.CreateDeactivationKey2(accountId);
        }
    }
}
