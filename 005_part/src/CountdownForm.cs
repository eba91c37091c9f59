using System;
using System.Data;
using System.Windows.Forms;

// Shows the licence report rows and the days left before the licences run out.
public sealed class CountdownForm : Form
{
    public int Minutes;
    public DataTable Records;
    private readonly Label lblDays = new Label();
    private readonly DataGridView grid = new DataGridView();
    private readonly Button btnOk = new Button();

    public CountdownForm()
    {
        Text = AppInfo.GetAppTitle();
        ClientSize = new System.Drawing.Size(480, 300);
        StartPosition = FormStartPosition.CenterParent;
        lblDays.SetBounds(12, 12, 456, 20);
        grid.SetBounds(12, 40, 456, 210);
        grid.ReadOnly = true;
        grid.AllowUserToAddRows = false;
        btnOk.SetBounds(388, 262, 80, 26);
        btnOk.Text = "OK";
        btnOk.DialogResult = DialogResult.OK;
        Controls.AddRange(new Control[] { lblDays, grid, btnOk });
        AcceptButton = btnOk;
        Load += CountdownForm_Load;
    }

    private void CountdownForm_Load(object sender, EventArgs e)
    {
        lblDays.Text = Minutes + " day(s) left on your licence.";
        grid.DataSource = Records;
    }
}
