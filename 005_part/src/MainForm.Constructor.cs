using System.Windows.Forms;

public sealed partial class MainForm
{
    public MainForm()
    {
        if (AppInfo.em)
        {
            this.FetchRemoteConfig();
        }

        this.InitializeComponent();
        this.Text = AppInfo.GetProductName() + " - " + AppInfo.ei;
    }
}
