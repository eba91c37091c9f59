using System.Windows.Forms;
using Telerik.WinControls.UI;

public sealed partial class CountdownForm
{
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.timer1 = new Timer(this.components);
        this.radGroupBoxResult = new RadGroupBox();
        this.radGridViewResult = new RadGridView();
        this.radLabelCountdown = new RadLabel();
        this.radButtonStart = new RadButton();
        this.SuspendLayout();
        this.timer1.Interval = 1000;
        this.timer1.Tick += new System.EventHandler(this.Timer1_Tick);
        this.radGroupBoxResult.Text = "Result";
        this.radGroupBoxResult.Location = new System.Drawing.Point(12, 12);
        this.radGroupBoxResult.Size = new System.Drawing.Size(460, 200);
        this.radGridViewResult.Dock = DockStyle.Fill;
        this.radGroupBoxResult.Controls.Add(this.radGridViewResult);
        this.radLabelCountdown.Location = new System.Drawing.Point(12, 224);
        this.radLabelCountdown.Size = new System.Drawing.Size(300, 20);
        this.radButtonStart.Text = "Start";
        this.radButtonStart.Location = new System.Drawing.Point(372, 220);
        this.radButtonStart.Size = new System.Drawing.Size(100, 26);
        this.radButtonStart.Click += new System.EventHandler(this.RadButtonStart_Click);
        this.ClientSize = new System.Drawing.Size(484, 258);
        this.Controls.Add(this.radGroupBoxResult);
        this.Controls.Add(this.radLabelCountdown);
        this.Controls.Add(this.radButtonStart);
        this.Name = "CountdownForm";
        this.StartPosition = FormStartPosition.CenterParent;
        this.Load += new System.EventHandler(this.CountdownForm_Load);
        this.ResumeLayout(false);
    }
}
