/*
 * Lists the PDF files of a chosen folder in a grid, lets the user tick and reorder them, and
 * merges the ticked files into one PDF with iTextSharp. Load Files fills a DataTable bound to the
 * grid and captures the source folder and output file for the merge. The checkbox column, the
 * header tick-all box and the row-drag handlers keep the ticks and the NewRowIndex order column in
 * step. Merge reads the ticked rows, sorts them by NewRowIndex and copies every page into the
 * output. The trailing class records each rendered text chunk with its bounding rectangle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.parser;

public sealed class MainForm3 : Form
{
    private IContainer components;

    private GroupBox gbInfo;
    private Button btnBrowseMaster;
    private Button btnAddItems;
    private TextBox txtMaster;
    private TextBox txtOutputPath;
    private Label lblMaster;
    private Label lblOPath;
    private Button btnOutputDir;
    private Button btnConvert;
    private Button btnClose;
    private DataGridView dgvFileNames;
    private DataGridViewCheckBoxColumn chkSelect;
    private DataGridViewTextBoxColumn txtFilename;
    private Label lblCount;
    /// <summary>
    /// Rows bound to the grid: RowIndex is an auto-numbered id, Filename is the bare file name and
    /// NewRowIndex is the merge order; grid row positions are taken to match this table's row
    /// order.
    /// </summary>
    private DataTable dtInputFiles = new DataTable();
    /// <summary>
    /// Filename-only copy of the ticked rows in merge order, rebuilt by each merge that has ticked
    /// rows.
    /// </summary>
    private DataTable dtConvertFiles = new DataTable();
    private CheckBox chkHeaderAll = new CheckBox();
    /// <summary>
    /// Set from the text boxes when files are loaded, so edits made after loading do not change
    /// what the merge reads or writes.
    /// </summary>
    public string SourceFolder = string.Empty;
    public string OutputFile = string.Empty;
    /// <summary>
    /// Grid row where a drag started, or -1 when no drag is under way.
    /// </summary>
    int introwindex = -1;

    /// <summary>
    /// Label that shows the pressed cell's text and follows the pointer during a row drag.
    /// </summary>
    Label label1 = null;
    private CheckBox chkWithPassword;

    public MainForm3()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm3));
        this.gbInfo = new System.Windows.Forms.GroupBox();
        this.chkWithPassword = new System.Windows.Forms.CheckBox();
        this.btnBrowseMaster = new System.Windows.Forms.Button();
        this.btnOutputDir = new System.Windows.Forms.Button();
        this.btnAddItems = new System.Windows.Forms.Button();
        this.txtMaster = new System.Windows.Forms.TextBox();
        this.txtOutputPath = new System.Windows.Forms.TextBox();
        this.lblMaster = new System.Windows.Forms.Label();
        this.lblOPath = new System.Windows.Forms.Label();
        this.btnConvert = new System.Windows.Forms.Button();
        this.btnClose = new System.Windows.Forms.Button();
        this.dgvFileNames = new System.Windows.Forms.DataGridView();
        this.chkSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        this.txtFilename = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.lblCount = new System.Windows.Forms.Label();
        this.gbInfo.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgvFileNames)).BeginInit();
        this.SuspendLayout();
        // 
        // gbInfo
        // 
        this.gbInfo.Controls.Add(this.btnAddItems);
        this.gbInfo.Controls.Add(this.btnBrowseMaster);
        this.gbInfo.Controls.Add(this.btnOutputDir);
        this.gbInfo.Controls.Add(this.txtMaster);
        this.gbInfo.Controls.Add(this.txtOutputPath);
        this.gbInfo.Controls.Add(this.lblMaster);
        this.gbInfo.Controls.Add(this.lblOPath);
        this.gbInfo.Location = new System.Drawing.Point(14, 19);
        this.gbInfo.Name = "gbInfo";
        this.gbInfo.Size = new System.Drawing.Size(530, 118);
        this.gbInfo.TabIndex = 1;
        this.gbInfo.TabStop = false;
        this.gbInfo.Text = "Input - Output";
        // 
        // chkWithPassword
        // 
        this.chkWithPassword.AutoSize = true;
        this.chkWithPassword.Location = new System.Drawing.Point(31, 362);
        this.chkWithPassword.Name = "chkWithPassword";
        this.chkWithPassword.Size = new System.Drawing.Size(121, 17);
        this.chkWithPassword.TabIndex = 9;
        this.chkWithPassword.Text = "Set PDF file with Evnolix Serial No.";
        this.chkWithPassword.UseVisualStyleBackColor = true;
        // 
        // btnBrowseMaster
        // 
        this.btnBrowseMaster.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
        this.btnBrowseMaster.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.btnBrowseMaster.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.btnBrowseMaster.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnBrowseMaster.Font = new System.Drawing.Font("Calibri", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
        this.btnBrowseMaster.Location = new System.Drawing.Point(458, 52);
        this.btnBrowseMaster.Name = "btnBrowseMaster";
        this.btnBrowseMaster.Size = new System.Drawing.Size(64, 21);
        this.btnBrowseMaster.TabIndex = 7;
        this.btnBrowseMaster.Text = "Browse";
        this.btnBrowseMaster.UseVisualStyleBackColor = false;
        this.btnBrowseMaster.Click += new System.EventHandler(this.btnBrowseMaster_Click);
        // 
        // btnOutputDir
        // 
        this.btnOutputDir.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
        this.btnOutputDir.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.btnOutputDir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.btnOutputDir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnOutputDir.Font = new System.Drawing.Font("Calibri", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
        this.btnOutputDir.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.btnOutputDir.Location = new System.Drawing.Point(458, 19);
        this.btnOutputDir.Name = "btnOutputDir";
        this.btnOutputDir.Size = new System.Drawing.Size(64, 21);
        this.btnOutputDir.TabIndex = 6;
        this.btnOutputDir.Text = "Browse";
        this.btnOutputDir.UseVisualStyleBackColor = false;
        this.btnOutputDir.Click += new System.EventHandler(this.btnOutputDir_Click);
        // 
        // btnAddItems
        // 
        this.btnAddItems.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
        this.btnAddItems.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.btnAddItems.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.btnAddItems.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnAddItems.Font = new System.Drawing.Font("Calibri", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
        this.btnAddItems.Location = new System.Drawing.Point(145, 85);
        this.btnAddItems.Name = "btnAddItems";
        this.btnAddItems.Size = new System.Drawing.Size(75, 23);
        this.btnAddItems.TabIndex = 13;
        this.btnAddItems.Text = "Load Files";
        this.btnAddItems.UseVisualStyleBackColor = false;
        this.btnAddItems.Click += new System.EventHandler(this.btnAddItems_Click);
        // 
        // txtMaster
        // 
        this.txtMaster.Location = new System.Drawing.Point(145, 52);
        this.txtMaster.Name = "txtMaster";
        this.txtMaster.Size = new System.Drawing.Size(301, 20);
        this.txtMaster.TabIndex = 4;
        // 
        // txtOutputPath
        // 
        this.txtOutputPath.Location = new System.Drawing.Point(145, 20);
        this.txtOutputPath.Name = "txtOutputPath";
        this.txtOutputPath.Size = new System.Drawing.Size(301, 20);
        this.txtOutputPath.TabIndex = 3;
        // 
        // lblMaster
        // 
        this.lblMaster.AutoSize = true;
        this.lblMaster.Location = new System.Drawing.Point(14, 55);
        this.lblMaster.Name = "lblMaster";
        this.lblMaster.Size = new System.Drawing.Size(89, 13);
        this.lblMaster.TabIndex = 2;
        this.lblMaster.Text = "Master PDF File Location";
        // 
        // lblOPath
        // 
        this.lblOPath.AutoSize = true;
        this.lblOPath.Location = new System.Drawing.Point(14, 22);
        this.lblOPath.Name = "lblOPath";
        this.lblOPath.Size = new System.Drawing.Size(98, 13);
        this.lblOPath.TabIndex = 0;
        this.lblOPath.Text = "File Input Directory";
        // 
        // btnConvert
        // 
        this.btnConvert.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
        this.btnConvert.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.btnConvert.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.btnConvert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnConvert.Font = new System.Drawing.Font("Calibri", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
        this.btnConvert.Location = new System.Drawing.Point(383, 374);
        this.btnConvert.Name = "btnConvert";
        this.btnConvert.Size = new System.Drawing.Size(75, 23);
        this.btnConvert.TabIndex = 4;
        this.btnConvert.Text = "Merge";
        this.btnConvert.UseVisualStyleBackColor = false;
        this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
        // 
        // btnClose
        // 
        this.btnClose.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
        this.btnClose.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnClose.Font = new System.Drawing.Font("Calibri", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
        this.btnClose.Location = new System.Drawing.Point(467, 374);
        this.btnClose.Name = "btnClose";
        this.btnClose.Size = new System.Drawing.Size(75, 23);
        this.btnClose.TabIndex = 5;
        this.btnClose.Text = "Exit";
        this.btnClose.UseVisualStyleBackColor = false;
        this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
        // 
        // dgvFileNames
        // 
        this.dgvFileNames.AllowDrop = true;
        this.dgvFileNames.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dgvFileNames.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
        this.chkSelect,
        this.txtFilename});
        this.dgvFileNames.Location = new System.Drawing.Point(12, 143);
        this.dgvFileNames.Name = "dgvFileNames";
        this.dgvFileNames.Size = new System.Drawing.Size(530, 209);
        this.dgvFileNames.TabIndex = 6;
        this.dgvFileNames.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFileNames_CellContentClick);
        this.dgvFileNames.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvFileNames_CellMouseDown);
        this.dgvFileNames.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvFileNames_CellValidating);
        this.dgvFileNames.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dgvFileNames_MouseMove);
        this.dgvFileNames.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgvFileNames_MouseUp);
        // 
        // chkSelect
        // 
        this.chkSelect.HeaderText = "";
        this.chkSelect.Name = "chkSelect";
        this.chkSelect.Width = 40;
        // 
        // txtFilename
        // 
        this.txtFilename.HeaderText = "Filename";
        this.txtFilename.Name = "txtFilename";
        this.txtFilename.Width = 67;
        // 
        // lblCount
        // 
        this.lblCount.AutoSize = true;
        this.lblCount.ForeColor = System.Drawing.Color.CornflowerBlue;
        this.lblCount.Location = new System.Drawing.Point(28, 382);
        this.lblCount.Name = "lblCount";
        this.lblCount.Size = new System.Drawing.Size(45, 13);
        this.lblCount.TabIndex = 8;
        this.lblCount.Text = "lblCount";
        // 
        // MPDF
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(559, 406);
        this.Controls.Add(this.chkWithPassword);
        this.Controls.Add(this.lblCount);
        this.Controls.Add(this.dgvFileNames);
        this.Controls.Add(this.btnClose);
        this.Controls.Add(this.btnConvert);
        this.Controls.Add(this.gbInfo);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Name = "MPDF";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "MPDF";
        this.Load += new System.EventHandler(this.MPDF_Load);
        this.gbInfo.ResumeLayout(false);
        this.gbInfo.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgvFileNames)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    #region MPDF FUNCTIONS
    /// <summary>
    /// The table schema is built once here, so repeated loads only clear rows; RowIndex starts at 1
    /// and steps by 1, giving each added row a distinct id for the merge to look up.
    /// </summary>
    private void MPDF_Load(object sender, EventArgs e)
    {
        dtInputFiles.Columns.Add("RowIndex", typeof(int));
        dtInputFiles.Columns.Add("Filename", typeof(string));
        dtInputFiles.Columns.Add("NewRowIndex", typeof(int));
        dtInputFiles.Columns["RowIndex"].AutoIncrement = true;
        dtInputFiles.Columns["RowIndex"].AutoIncrementSeed = 1;
        dtInputFiles.Columns["RowIndex"].AutoIncrementStep = 1;
        if (dgvFileNames.Columns.Contains("RowIndex")) dgvFileNames.Columns["RowIndex"].Visible = false;
        if (dgvFileNames.Columns.Contains("NewRowIndex")) dgvFileNames.Columns["NewRowIndex"].Visible = false;
        btnConvert.Enabled = false;
        lblCount.Visible = false;

        chkWithPassword.Visible = false;
    }
    #region BUTTON_ADD_FILES
    /// <summary>
    /// Validates both text boxes, lists the folder's PDFs into the table, and binds the table with
    /// every row ticked and numbered in listing order; only the folder's existence is checked, and
    /// the output name only has to be non-empty.
    /// </summary>
    private void btnAddItems_Click(object sender, EventArgs e)
    {
        if (txtOutputPath.Text == string.Empty)
        {
            MessageBox.Show("Enter PDF Output Directory.", AppInfo.GetAppName() + " Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        if (txtMaster.Text == string.Empty)
        {
            MessageBox.Show("Enter Master PDF Filename.", AppInfo.GetAppName() + " Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        if (!Directory.Exists(txtOutputPath.Text.Trim()))
        {
            MessageBox.Show("PDF Output Directory not found.", AppInfo.GetAppName() + " Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        dtInputFiles.Rows.Clear();
        lblCount.Text = string.Empty;
        lblCount.Visible = false;
        listFiles(txtOutputPath.Text.Trim(), ref dtInputFiles);
        SourceFolder = txtOutputPath.Text.Trim();
        OutputFile = txtMaster.Text.Trim();

        if (dtInputFiles != null && dtInputFiles.Rows.Count > 0)
        {
            if (dgvFileNames.Columns.Contains("RowIndex")) dgvFileNames.Columns["RowIndex"].Visible = true;
            if (dgvFileNames.Columns.Contains("NewRowIndex")) dgvFileNames.Columns["NewRowIndex"].Visible = true;

            // The header cell of column 0, the checkbox column, is located before binding, and the
            // tick-all box is placed 13 by 2 pixels inside it.
            Point headerCellLocation = dgvFileNames.GetCellDisplayRectangle(0, -1, true).Location;

            chkHeaderAll.Location = new Point(headerCellLocation.X + 13, headerCellLocation.Y + 2);
            chkHeaderAll.BackColor = Color.White;
            chkHeaderAll.Size = new Size(15, 15);
            chkHeaderAll.Checked = true;
            chkHeaderAll.Click += new EventHandler(chkHeaderAll_Click_InvokeAll);
            dgvFileNames.Controls.Add(chkHeaderAll);
            dgvFileNames.DataSource = dtInputFiles;
            dgvFileNames.Columns["NewRowIndex"].DisplayIndex = 3;
            dgvFileNames.Columns["RowIndex"].Visible = false;
            dgvFileNames.Columns["Filename"].Width = 380;
            dgvFileNames.Columns["Filename"].ReadOnly = true;
            dgvFileNames.AllowUserToAddRows = false;
            btnConvert.Enabled = true;

            // Each row starts ticked like the header box and takes its 1-based position as its
            // merge order, so the first row reads 1.
            foreach (DataGridViewRow row in dgvFileNames.Rows)
            {
                DataGridViewCheckBoxCell chkCell = row.Cells["chkSelect"] as DataGridViewCheckBoxCell;
                chkCell.Value = chkHeaderAll.Checked;
                row.Cells["NewRowIndex"].Value = (row.Index + 1).ToString();
            }
        }
    }

    void chkHeaderAll_Click_InvokeAll(object sender, EventArgs e)
    {
        // Committing a checkbox that is still in edit mode first lets that cell take the header's
        // state instead of keeping its pending edit.
        dgvFileNames.EndEdit();
        foreach (DataGridViewRow row in dgvFileNames.Rows)
        {
            DataGridViewCheckBoxCell chkCell = row.Cells["chkSelect"] as DataGridViewCheckBoxCell;
            chkCell.Value = chkHeaderAll.Checked;
        }
    }

    /// <summary>
    /// Only the top folder is searched; the null first value lets RowIndex fill itself, and
    /// NewRowIndex stays empty until the grid loop sets it.
    /// </summary>
    private void listFiles(string path, ref DataTable dt)
    {
        string[] files = System.IO.Directory.GetFiles(path, "*.pdf");
        foreach (string f in files)
        {
            FileInfo fi = new System.IO.FileInfo(f);
            dt.Rows.Add(null, fi.Name);
        }
    }
    #endregion
    #region BUTTON_CLOSE
    private void btnClose_Click(object sender, EventArgs e)
    {
        Close();
    }
    #endregion
    void btnOutputDir_Click(object sender, EventArgs e)
    {
        // An open-file dialog acts as a folder picker: name checks and the file-exists check are
        // off and a fixed name is pre-filled, so accepting inside folder Input returns
        // Input\Folder Selection., of which only Input is kept.
        OpenFileDialog saveFileDialog1 = new OpenFileDialog();
        saveFileDialog1.ValidateNames = false;
        saveFileDialog1.CheckFileExists = false;
        saveFileDialog1.CheckPathExists = true;

        saveFileDialog1.FileName = "Folder Selection.";
        if (saveFileDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK)
        {
            return;
        }

        string strPath = System.IO.Path.GetDirectoryName(saveFileDialog1.FileName);
        txtOutputPath.Text = strPath;

    }

    void btnBrowseMaster_Click(object sender, EventArgs e)
    {
        // A name must be typed first; the save dialog starts from it and, on OK, replaces the box
        // with the full chosen path.
        if (txtMaster.Text == string.Empty)
        {
            MessageBox.Show("Enter Master PDF File Name.", AppInfo.GetAppName() + " Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        SaveFileDialog sfdMaster = new SaveFileDialog();
        sfdMaster.FileName = txtMaster.Text;
        sfdMaster.Filter = "PDF(*.pdf)|*.pdf";
        sfdMaster.Title = AppInfo.GetAppName() + " - Select Merge Output Directory";
        if (sfdMaster.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            txtMaster.Text = sfdMaster.FileName;
        }

    }

    #region BUTTON_CONVERT
    /// <summary>
    /// Builds the merge list from the ticked rows, writes every page of each listed file in order
    /// into OutputFile, and reports the file count; any exception raised during the merge is shown
    /// in a message box.
    /// </summary>
    void btnConvert_Click(object sender, EventArgs e)
    {
        int intSelectedRowIndex = 0, intNewRowIndex = 0;
        DataTable dtSelected = new DataTable();
        dtSelected.Columns.Add("NewRowIndex", typeof(int));
        dtSelected.Columns.Add("Filename", typeof(string));

        if (dgvFileNames != null && dgvFileNames.Rows.Count > 0)
        {
            for (int i = 0; i < dgvFileNames.Rows.Count; i++)
            {
                if (Convert.ToBoolean(dgvFileNames.Rows[i].Cells["chkSelect"].Value) == true)
                {
                    // RowIndex is the row's id for finding its file name in the table; NewRowIndex
                    // is the position the user gave it.
                    intSelectedRowIndex = Convert.ToInt32(dgvFileNames.Rows[i].Cells["RowIndex"].Value);
                    intNewRowIndex = Convert.ToInt32(dgvFileNames.Rows[i].Cells["NewRowIndex"].Value);
                    DataRow[] dr1 = dtInputFiles.Select("RowIndex=" + intSelectedRowIndex);
                    foreach (DataRow row in dr1)
                    {
                        dtSelected.Rows.Add(intNewRowIndex, row[1]);
                    }
                }
            }
        }

        if (dtSelected != null && dtSelected.Rows.Count > 0)
        {
            // The integer column sorts numerically: rows numbered 3, 1 and 2 merge in the order 1,
            // 2, 3, and 10 comes after 9.
            dtSelected.DefaultView.Sort = "NewRowIndex";

            if (dtSelected.DefaultView.Count > 0)
            {
                dtConvertFiles = dtSelected.DefaultView.ToTable();
                dtConvertFiles.Columns.Remove("NewRowIndex");
            }
        }

        // Checking dtSelected as well keeps a list left in the field by an earlier merge from
        // being used when nothing is ticked now.
        if (dtSelected.Rows.Count > 0 && dtConvertFiles != null && dtConvertFiles.Rows.Count > 0)
        {
            int iFileCount = 0;
            string strFileName = string.Empty;

            List<string> sFileToMerge = new List<string>();

            try
            {
                for (int i = 0; i < dtConvertFiles.Rows.Count; i++)
                {
                    // Each path joins the folder captured at load time and the bare file name with
                    // a backslash.
                    string appPath = SourceFolder + @"\" + dtConvertFiles.Rows[i]["Filename"].ToString();
                    sFileToMerge.Add(appPath);
                    iFileCount++;
                }

                if (sFileToMerge.Count > 0)
                {
                    strFileName = OutputFile;
                }

                Document doc = new Document();
                PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(strFileName, FileMode.Create));
                doc.Open();
                // Hold each page
                PdfContentByte cb = writer.DirectContent;

                int intRotation = 0, intNumberOfPages = 0;
                foreach (string pdfFile in sFileToMerge)
                {
                    PdfReader reader = new PdfReader(pdfFile);
                    intNumberOfPages = reader.NumberOfPages;
                    int page = 0;
                    while (page < intNumberOfPages)
                    {
                        page += 1;
                        // Each output page takes the source page's size with rotation applied, so
                        // a page rotated by 90 degrees gets swapped width and height.
                        doc.SetPageSize(reader.GetPageSizeWithRotation(page));
                        doc.NewPage();

                        // The first page of each source file gets a blank chunk carrying a named
                        // local destination equal to that file's path.
                        if (page == 1)
                        {
                            Chunk fileref = new Chunk(" ");
                            fileref.SetLocalDestination(pdfFile);
                            doc.Add(fileref);
                        }

                        PdfImportedPage importedPage = writer.GetImportedPage(reader, page);
                        intRotation = reader.GetPageRotation(page);

                        // Pages rotated by 90 or 270 degrees use the matrix (0,-1,1,0,0,h), which
                        // maps (x,y) to (y,h-x), where h is the rotated page height; all other
                        // rotations, 180 included, use the identity matrix.
                        if (intRotation == 90 || intRotation == 270)
                        {
                            cb.AddTemplate(importedPage, 0, -1f, 1f, 0, 0, reader.GetPageSizeWithRotation(page).Height);
                        }
                        else
                        {
                            cb.AddTemplate(importedPage, 1f, 0, 0, 1f, 0, 0);
                        }
                    }
                    // Freeing the reader from the writer before closing it writes out and releases
                    // that file's imported data one file at a time.
                    writer.FreeReader(reader);
                    reader.Close();
                }
                lblCount.Visible = true;
                lblCount.Text = "Total Merged Files : " + iFileCount;
                doc.Close();

                if (chkWithPassword.Checked.ToString() == "true")
                {
                    string strNewFileName = System.IO.Path.GetFileNameWithoutExtension(OutputFile);
                    string strDirPath = System.IO.Path.GetDirectoryName(OutputFile);

                    string strPassword = string.Empty;
                    // The password is the first ten characters of the output name without its
                    // extension, or the whole name if it is shorter: Quarterly_Summary gives
                    // Quarterly_.
                    if (strNewFileName.Length >= 10)
                    {
                        strPassword = strNewFileName.Substring(0, 10);
                    }
                    else
                    {
                        strPassword = strNewFileName.Substring(0, strNewFileName.Length);
                    }

                    PdfReader reader1 = new PdfReader(OutputFile);

                    // The encrypted copy is written beside the output with (Encrypt) added to its
                    // name, then replaces the original by a delete followed by a move.
                    Stream outStream = new FileStream(strDirPath + "\\" + strNewFileName + "(Encrypt).pdf", FileMode.Create, FileAccess.Write, FileShare.None);

                    // The same string serves as both user and owner password, strong encryption is
                    // requested, and only screen-reader access is permitted.
                    PdfEncryptor.Encrypt(reader1, outStream, true, strPassword, strPassword, PdfWriter.ALLOW_SCREENREADERS);
                    reader1.Dispose();
                    
                    File.Delete(OutputFile);
                    File.Move(strDirPath + "\\" + strNewFileName + "(Encrypt).pdf", OutputFile);

                    FileHelper2.IsFileReady(strDirPath);
                }

                MessageBox.Show("PDF merge is successfully completed.", AppInfo.GetAppName() + " Merge PDF", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, AppInfo.GetAppName() + " Merge PDF", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    } 
    #endregion

    #region dgvFileNames FUNCTIONS
    void dgvFileNames_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
    {
        DataGridViewColumn newColumn = dgvFileNames.Columns[e.ColumnIndex];
        // Only the NewRowIndex column is checked: any non-digit, a minus sign included, cancels
        // the edit, so 12a is rejected and 12 passes, while an empty entry has no characters and
        // passes this loop.
        if (newColumn.Name.ToLower() == "NewRowIndex".ToLower())
        {
            DataGridViewTextBoxCell txtCell = dgvFileNames[e.ColumnIndex, e.RowIndex] as DataGridViewTextBoxCell;
            if (txtCell != null)
            {
                Char[] chVal = e.FormattedValue.ToString().ToCharArray();
                foreach (Char ch in chVal)
                {
                    if (!Char.IsDigit(ch))
                    {
                        MessageBox.Show("Wrong Index.");
                        e.Cancel = true;
                        return;
                    }
                }
            }
        }
    }

    void dgvFileNames_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex >= 0)
        {
            // Clicks in column 0 recompute the header box, which stays ticked only if every row is
            // ticked; EditedFormattedValue is read because the clicked cell's new state is not yet
            // in Value.
            if (e.ColumnIndex == 0)
            {
                bool blnChecked = true;
                foreach (DataGridViewRow row in dgvFileNames.Rows)
                {
                    if (Convert.ToBoolean(row.Cells["chkSelect"].EditedFormattedValue) == false)
                    {
                        blnChecked = false;
                        break;
                    }
                }
                chkHeaderAll.Checked = blnChecked;
            }
        }
    }

    void dgvFileNames_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
    {
        // Header clicks, which have negative indexes, are ignored; otherwise the row becomes the
        // drag source and its cell text is shown at the pointer.
        if (e.ColumnIndex < 0 || e.RowIndex < 0)
        {
            return;
        }
        introwindex = e.RowIndex;
        if (label1 == null)
        {
            label1 = new Label();
        }
        label1.Text = dgvFileNames[e.ColumnIndex, e.RowIndex].Value.ToString();
        label1.Parent = dgvFileNames;
        label1.Location = e.Location;
    }

    void dgvFileNames_MouseMove(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            // The label follows the pointer only while the left button is held, and clearing the
            // selection keeps rows from showing as selected during the drag.
            if (label1 != null)
            {
                label1.Location = e.Location;
                dgvFileNames.ClearSelection();
            }
        }
    }

    /// <summary>
    /// Moves the dragged table row after the row under the pointer, then renumbers the rows and
    /// resyncs the header box; the drag state and label are reset in every case.
    /// </summary>
    void dgvFileNames_MouseUp(object sender, MouseEventArgs e)
    {
        DataGridView.HitTestInfo hit = dgvFileNames.HitTest(e.X, e.Y);
        int rowindex = -1;

        if (hit.Type != DataGridViewHitTestType.None)
        {
            rowindex = hit.RowIndex;
            if (introwindex >= 0)
            {
                // The row lands after the drop target: row 5 dropped on row 2 goes to index 3, and
                // row 1 dropped on row 4 is removed first, so index 4 is again just after the old
                // row 4. A drop on the row itself or on the row just above leaves it in place, and
                // a drop on the column header (row -1) moves the row to the top.
                int newindex = rowindex + ((introwindex > rowindex) ? 1 : 0);
                if (newindex != introwindex)
                {
                    DataRow drOld = dtInputFiles.Rows[introwindex];
                    DataRow newrow = dtInputFiles.NewRow();
                    // Values are copied into a fresh row before the old row is removed; RowIndex
                    // travels with them, so the file keeps its id.
                    newrow.ItemArray = dtInputFiles.Rows[introwindex].ItemArray;
                    dtInputFiles.Rows.Remove(drOld);
                    dtInputFiles.Rows.InsertAt(newrow, newindex);
                    dgvFileNames.Refresh();
                    dgvFileNames.Rows[newindex].Selected = true;
                    dgvFileNames.Rows[introwindex].Selected = false;
                    dgvFileNames.CurrentCell = dgvFileNames[1, newindex];

                    DataGridViewCheckBoxCell chkCell = dgvFileNames.Rows[newindex].Cells["chkSelect"] as DataGridViewCheckBoxCell;

                    // The checkbox column is not a table column, so the moved row's box may be
                    // empty, and an empty box is treated as ticked.
                    if (chkCell.Value == null)
                    {
                        chkCell.Value = true;
                    }

                    bool blnChecked = true;

                    // Rows are renumbered 1 to n in their new order, overwriting any hand-edited
                    // NewRowIndex values.
                    foreach (DataGridViewRow row in dgvFileNames.Rows)
                    {
                        row.Cells["NewRowIndex"].Value = (row.Index + 1).ToString();
                        if (Convert.ToBoolean(row.Cells["chkSelect"].EditedFormattedValue) == false)
                        {
                            blnChecked = false;
                        }
                    }
                    chkHeaderAll.Checked = blnChecked;
                }
            }
        }

        introwindex = -1;
        if (label1 != null)
        {
            label1.Dispose();
            label1 = null;
        }
    }
    #endregion
    #endregion
}

/// <summary>
/// Text extraction strategy that keeps the base class's text collection and also records each
/// rendered chunk's rectangle and text.
/// </summary>
public sealed class PdfTextExtractor : LocationTextExtractionStrategy
{
    public List<PageDescriptor> Segments = new List<PageDescriptor>();

    public override void RenderText(TextRenderInfo renderInfo)
    {
        base.RenderText(renderInfo);

        // The descent line's start gives the bottom-left corner and the ascent line's end the
        // top-right; I1 and I2 are the x and y components.
        var bottomLeft = renderInfo.GetDescentLine().GetStartPoint();
        var topRight = renderInfo.GetAscentLine().GetEndPoint();

        var rect = new iTextSharp.text.Rectangle(bottomLeft[Vector.I1], bottomLeft[Vector.I2], topRight[Vector.I1], topRight[Vector.I2]);
        Segments.Add(new PageDescriptor(rect, renderInfo.GetText()));
    }
}
