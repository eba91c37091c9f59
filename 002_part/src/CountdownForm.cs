using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

/// <summary>
/// Countdown Form
/// </summary>
public sealed partial class CountdownForm : RadForm
{
    private IContainer components;
    private Timer timer1;
    private RadButton radButtonStart;
    private RadGroupBox radGroupBoxResult;
    private MasterGridViewTemplate masterGridViewTemplate;
    private RadLabel radLabelCountdown;
    private RootRadElement rootRadElement;
    private RadGridView radGridViewResult;
    public int Threshold;
    private int _remaining;
    public DataTable SourceTable = new DataTable();

    public CountdownForm()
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

    /// <summary>
    /// Default Call
    /// </summary>
    private void CountdownForm_Load(object sender, EventArgs e)
    {
        // Loading does not start the countdown. It waits for the Start button.
        Text = "Registration (" + AppState.GetVersionCaption() + ")";
        BindGrid();
        // The countdown lasts five ticks per day of Threshold. For example, a Threshold of 9 gives
        // 45 ticks, shown as seconds.
        _remaining = Threshold * 5;
        radLabelCountdown.Text = string.Empty;
    }

    /// <summary>
    /// show the result rows
    /// </summary>
    public void BindGrid()
    {
        radGridViewResult.DataSource = SourceTable;
    }

    /// <summary>
    /// count down and close the form at the end
    /// </summary>
    private void Timer1_Tick(object sender, EventArgs e)
    {
        // The owner must be the MainForm, as set by ShowDialog(this). Otherwise the cast throws
        // when the countdown ends.
        if (_remaining <= 0)
        {
            timer1.Stop();
            ((MainForm)Owner).CountdownDone = true;
            Close();
        }
        else
        {
            radLabelCountdown.Text = "Please wait " + _remaining + " seconds";
        }
        // Lets the label repaint between ticks. The decrement after Close has no effect once the
        // timer has stopped.
        Application.DoEvents();
        _remaining--;
    }

    /// <summary>
    /// start the countdown
    /// </summary>
    private void RadButtonStart_Click(object sender, EventArgs e)
    {
        // Disabled so that a second click cannot restart the timer.
        radButtonStart.Enabled = false;
        timer1.Start();
    }
}
