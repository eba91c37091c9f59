/*
 * Lists the executables in the program's startup folder that match the year table, lets the user
 * pick one, and starts it. Load scans the years from newest to oldest, so the latest year appears
 * first and is preselected. Each item stores its executable's file name as a second subitem, which
 * Continue reads back to build the path. Continue exits the application after trying to start the
 * program, while Cancel only closes the form.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

namespace Launcher
{
    public partial class Initializer : Form
    {
        /// <summary>
        /// Stays true until Load finishes, so the selection change raised by preselecting the first
        /// item is ignored by the SelectedIndexChanged handler.
        /// </summary>
        private bool FirstTime = true;
        /// <summary>
        /// Years checked on load; an executable for a year outside this range is never listed.
        /// </summary>
        int[] Year = new int[17] { 2014, 2015, 2016, 2017, 2018, 2019, 2020, 2021, 2022, 2023, 2024, 2025, 2026, 2027, 2028, 2029, 2030 };

        public Initializer()
        {
            InitializeComponent();
        }

        private void Initializer_Load(object sender, EventArgs e)
        {
            DirectoryInfo di = new DirectoryInfo(Application.StartupPath);

            for (int i = (Year.Length - 1); i >= 0; i--)
            {
                if (File.Exists(di.FullName + "\\" + "Evnolix DSign " + Year[i] + ".exe"))
                {
                    // For 2019 the caption reads "Evnolix DSign (FY 2019-2020)".
                    ListViewItem lvw=new ListViewItem("Evnolix DSign (FY " + Year[i] + "-"+(Year[i]+1)+")");
                    lvw.SubItems.Add("Evnolix DSign " + Year[i] + ".exe");

                    LvwAssesseeYear.Items.Add(lvw);
                }
            }

            if (LvwAssesseeYear.Items.Count > 0)
                LvwAssesseeYear.Items[0].Selected = true;

            FirstTime = false;
        }

        private void BtnContinue_Click(object sender, EventArgs e)
        {
            // Nothing happens unless exactly one item is selected. A file deleted since Load also
            // leaves the form open.
            if (LvwAssesseeYear.SelectedItems.Count == 1)
            {
                FileInfo fi = new FileInfo(Application.StartupPath + "\\" + LvwAssesseeYear.SelectedItems[0].SubItems[1].Text);



                if (fi.Exists)
                {
                    try
                    {
                        ProcessStartInfo psi = new ProcessStartInfo();
                        psi.FileName = Application.StartupPath + "\\" + LvwAssesseeYear.SelectedItems[0].SubItems[1].Text;
                        Process.Start(psi);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show((ex.InnerException ?? ex).Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    // Reached whether or not the start succeeded.
                    Application.Exit();
                }
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Initializer_Paint(object sender, PaintEventArgs e)
        {
            // The gradient runs left to right across the full form width.
            LinearGradientBrush br1 = new LinearGradientBrush(new Point(0, 0), new Point(this.Width, 0),Color.FromArgb(214,211,194), Color.FromArgb(239,239,231));
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);

            e.Graphics.FillRectangle(br1, rect);
        }

        private void LvwAssesseeYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FirstTime)
                return;

            if (LvwAssesseeYear.Items.Count <= 0)
                return;
            
            // Skipped when there is only one item; otherwise focus returns to the list and the
            // first item's colours are reset.
            if(LvwAssesseeYear.Items.Count>1)
            {
                LvwAssesseeYear.Focus();
                LvwAssesseeYear.Items[0].BackColor = Color.White;
                LvwAssesseeYear.Items[0].ForeColor = Color.Black;
            }
        }
    }
}
