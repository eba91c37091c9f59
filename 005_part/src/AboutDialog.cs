using System.Windows.Forms;

public sealed class AboutDialog : Form
{
    public AboutDialog()
    {
        Text = "About " + AppInfo.GetProductName();
        ClientSize = new System.Drawing.Size(320, 110);
        StartPosition = FormStartPosition.CenterParent;
        Label info = new Label();
        info.SetBounds(12, 12, 296, 50);
        info.Text = AppInfo.GetProductName() + " " + AppInfo.es + "\r\nVersion " + Application.ProductVersion;
        Button ok = new Button();
        ok.SetBounds(228, 72, 80, 26);
        ok.Text = "OK";
        ok.DialogResult = DialogResult.OK;
        Controls.AddRange(new Control[] { info, ok });
        AcceptButton = ok;
    }
}
