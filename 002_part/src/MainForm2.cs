/*
 * Builds a small Telerik window with three buttons: one builds a workbook through
 * SpreadReportBuilder, one calls Updater.DownloadRssFiles, and one constructs a MessageWindow.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using Telerik.WinControls;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.UI;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI.Data;

public sealed class MainForm2 : RadForm
{
    private System.ComponentModel.IContainer components;

    public MainForm2()
    {
        InitializeComponent();
    }

    private void btnShadow_Click(object sender, EventArgs e)
    {
        Updater.DownloadRssFiles();
    }

    private void btnDebug_Click(object sender, EventArgs e)
    {
        new MessageWindow(string.Empty, string.Empty);
    }

    protected override void Dispose(bool disposing)
    {
        // The null check is needed because InitializeComponent never creates a components
        // container.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region | Designer Generated Code - DO NOT MODIFY |
    /// <summary>
    /// Layout stays suspended and each control stays between BeginInit and EndInit while its
    /// properties are set, so the form lays out once at ResumeLayout.
    /// </summary>
    private void InitializeComponent()
    {
        this.btnAgendas = new Telerik.WinControls.UI.RadButton();
        this.btnShadow = new Telerik.WinControls.UI.RadButton();
        this.btnDebug = new Telerik.WinControls.UI.RadButton();
        ((System.ComponentModel.ISupportInitialize)(this.btnAgendas)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnShadow)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnDebug)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
        this.SuspendLayout();
        // 
        // btnAgendas
        // 
        this.btnAgendas.Location = new System.Drawing.Point(76, 29);
        this.btnAgendas.Name = "btnAgendas";
        this.btnAgendas.Size = new System.Drawing.Size(130, 24);
        this.btnAgendas.TabIndex = 0;
        this.btnAgendas.Text = "Market Agendas";
        this.btnAgendas.Click += delegate(object sender, EventArgs e) { SpreadReportBuilder reportBuilder = new SpreadReportBuilder(string.Empty, string.Empty); reportBuilder.BuildWorkbook(); };
        // 
        // btnShadow
        // 
        this.btnShadow.Location = new System.Drawing.Point(76, 78);
        this.btnShadow.Name = "btnShadow";
        this.btnShadow.Size = new System.Drawing.Size(130, 24);
        this.btnShadow.TabIndex = 1;
        this.btnShadow.Text = "Last Shadow";
        this.btnShadow.Click += new EventHandler(btnShadow_Click);
        // 
        // btnDebug
        // 
        this.btnDebug.Location = new System.Drawing.Point(76, 131);
        this.btnDebug.Name = "btnDebug";
        this.btnDebug.Size = new System.Drawing.Size(130, 24);
        this.btnDebug.TabIndex = 2;
        this.btnDebug.Text = "Last Debug";
        this.btnDebug.Click += new EventHandler(btnDebug_Click);
        // 
        // MainForm2
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(298, 279);
        this.Controls.Add(this.btnDebug);
        this.Controls.Add(this.btnShadow);
        this.Controls.Add(this.btnAgendas);
        this.Name = "XbrlInterfaceForm";
        this.RootElement.ApplyShapeToControl = true;
        this.Text = "XbrlInterfaceForm";
        this.ThemeName = "ControlDefault";
        ((System.ComponentModel.ISupportInitialize)(this.btnAgendas)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnShadow)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnDebug)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        this.ResumeLayout(false);
    }
    #endregion
    
    private Telerik.WinControls.UI.RadButton btnAgendas;
    private Telerik.WinControls.UI.RadButton btnShadow;
    private Telerik.WinControls.UI.RadButton btnDebug;
}
