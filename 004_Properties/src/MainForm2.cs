/*
 * Lists the PDF files of a chosen folder in a grid and lets the user tick, renumber or drag rows
 * to set an order. It then merges the ticked files into one PDF with iTextSharp, optionally
 * re-saving it encrypted. The form loads in a hidden state. List validates the inputs, fills
 * tableFiles, binds the grid and records sourceFolder and outputPath. Merge reads the ticked rows,
 * sorts them by their order numbers and writes the output. MouseDragHelper wires a separate
 * DragState's mouse handlers to a control, and PositionedTextStrategy records where each piece of
 * text sits on a page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.parser;

public sealed partial class MouseDragHelper
{
    public MouseDragHelper() { }

    /// <summary>
    /// Shortest overload: uses Sender mode and makes the control its own target.
    /// </summary>
    public static void EnableDrag(Control control) { EnableDrag(control, DragMode.Sender); }

    public static void EnableDrag(Control control, DragMode mode) { EnableDrag(control, control, mode); }

    /// <summary>
    /// Builds a new DragState for each call, so every registration keeps its own drag flag and
    /// start point; registering the same control twice attaches two independent handler sets.
    /// </summary>
    public static void EnableDrag(Control control, Control target, DragMode mode)
    {
        var state = new DragState();

        state.sourceControl = control;
        state.targetControl = target;
        state.mode = mode;
        state.isDragging = false;
        state.startPoint = System.Drawing.Point.Empty;

        // The handlers are instance methods of the DragState, so the control's event subscriptions
        // are what keep that state reachable.
        state.sourceControl.MouseDown += state.OnMouseDown;
        state.sourceControl.MouseUp += state.OnMouseUp;
        state.sourceControl.MouseMove += state.OnMouseMove;
    }

    private sealed partial class DragState
    {
        /// <summary>
        /// Registration resets these to false and Point.Empty before any mouse event arrives.
        /// </summary>
        public bool isDragging;
        public System.Drawing.Point startPoint;
        public System.Windows.Forms.Control sourceControl;
        public System.Windows.Forms.Control targetControl;
        public MouseDragHelper.DragMode mode;
    }
}


public sealed class MainForm2 : System.Windows.Forms.Form
{

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.GroupBox groupInput;
    private System.Windows.Forms.Button btnSave;
    private System.Windows.Forms.Button btnBrowse;
    private System.Windows.Forms.TextBox txtOutput;
    private System.Windows.Forms.TextBox txtFolder;
    private System.Windows.Forms.Label lblOutput;
    private System.Windows.Forms.Label lblFolder;
    private System.Windows.Forms.Button btnList;
    private System.Windows.Forms.Button btnExit;
    private System.Windows.Forms.Button btnMerge;
    private System.Windows.Forms.DataGridView dgList;
    private System.Windows.Forms.DataGridViewCheckBoxColumn colSelect;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSequence;
    private System.Windows.Forms.Label lblProcess;
    private System.Windows.Forms.CheckBox chkEncrypt;
    private System.Windows.Forms.Label lblDrag;
    /// <summary>
    /// One row per listed PDF with an auto-increment Sequence key and the bare file name; the grid
    /// binds to it and drag-and-drop reorders its rows directly.
    /// </summary>
    private System.Data.DataTable tableFiles = new System.Data.DataTable();
    /// <summary>
    /// Rebuilt on each merge to hold the ticked file names in the user's order.
    /// </summary>
    private System.Data.DataTable tableSelected = new System.Data.DataTable();


    /// <summary>
    /// Laid over the header of the checkbox column once a listing has files, to tick or untick
    /// every row.
    /// </summary>
    System.Windows.Forms.CheckBox chkSelectAll = new System.Windows.Forms.CheckBox();


    /// <summary>
    /// Captured when List is clicked; merge uses these values, not whatever the text boxes hold at
    /// merge time.
    /// </summary>
    public string sourceFolder = string.Empty;
    public string outputPath = string.Empty;
    /// <summary>
    /// -1 means no row drag is in progress; set on cell mouse down and reset on every mouse up.
    /// </summary>
    private int dragRowIndex = -1;

    public MainForm2() { InitializeComponent(); } 

    protected override void Dispose(bool disposing) { if (disposing && components != null) { components.Dispose(); }  base.Dispose(disposing); }

    /// <summary>
    /// cbx1 (checkbox) and cbx2 (order text) are unbound columns added before any data binding, so
    /// the bound Sequence and FileName columns come after them.
    /// </summary>
    private void InitializeComponent()
    {

        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm2));
        this.groupInput = new System.Windows.Forms.GroupBox();
        this.btnList = new System.Windows.Forms.Button();
        this.btnSave = new System.Windows.Forms.Button();
        this.btnBrowse = new System.Windows.Forms.Button();
        this.txtOutput = new System.Windows.Forms.TextBox();
        this.txtFolder = new System.Windows.Forms.TextBox();
        this.lblOutput = new System.Windows.Forms.Label();
        this.lblFolder = new System.Windows.Forms.Label();
        this.btnExit = new System.Windows.Forms.Button();
        this.btnMerge = new System.Windows.Forms.Button();
        this.dgList = new System.Windows.Forms.DataGridView();
        this.colSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        this.colSequence = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.lblProcess = new System.Windows.Forms.Label();
        this.chkEncrypt = new System.Windows.Forms.CheckBox();
        this.groupInput.SuspendLayout();

        ((System.ComponentModel.ISupportInitialize)(this.dgList)).BeginInit();
        this.SuspendLayout();

        this.groupInput.Controls.Add(this.btnList);
        this.groupInput.Controls.Add(this.btnSave);
        this.groupInput.Controls.Add(this.btnBrowse);
        this.groupInput.Controls.Add(this.txtOutput);
        this.groupInput.Controls.Add(this.txtFolder);
        this.groupInput.Controls.Add(this.lblOutput);
        this.groupInput.Controls.Add(this.lblFolder);
        this.groupInput.Location = new System.Drawing.Point(14, 19);
        this.groupInput.Name = "bx";
        this.groupInput.Size = new System.Drawing.Size(530, 118);
        this.groupInput.TabIndex = 1;
        this.groupInput.TabStop = false;
        this.groupInput.Text = "Input Data To Merge";

        this.btnList.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
        this.btnList.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.btnList.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.btnList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnList.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
        this.btnList.Location = new System.Drawing.Point(145, 85);
        this.btnList.Name = "btnList";
        this.btnList.Size = new System.Drawing.Size(75, 23);
        this.btnList.TabIndex = 13;
        this.btnList.Text = "List File";
        this.btnList.UseVisualStyleBackColor = false;
        this.btnList.Click += new System.EventHandler(this.BtnList_Click);

        this.btnSave.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
        this.btnSave.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.btnSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnSave.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
        this.btnSave.Location = new System.Drawing.Point(458, 52);
        this.btnSave.Name = "btnSave";
        this.btnSave.Size = new System.Drawing.Size(64, 21);
        this.btnSave.TabIndex = 7;
        this.btnSave.Text = "Open";
        this.btnSave.UseVisualStyleBackColor = false;
        this.btnSave.Click += new System.EventHandler(this.BtnSave_Click);

        this.btnBrowse.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
        this.btnBrowse.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.btnBrowse.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnBrowse.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
        this.btnBrowse.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.btnBrowse.Location = new System.Drawing.Point(458, 19);
        this.btnBrowse.Name = "btnOutput";
        this.btnBrowse.Size = new System.Drawing.Size(64, 21);
        this.btnBrowse.TabIndex = 6;
        this.btnBrowse.Text = "Browse";
        this.btnBrowse.UseVisualStyleBackColor = false;
        this.btnBrowse.Click += new System.EventHandler(this.BtnBrowse_Click);
        this.txtOutput.Location = new System.Drawing.Point(145, 52);
        this.txtOutput.Name = "txtOutput";
        this.txtOutput.Size = new System.Drawing.Size(301, 20);
        this.txtOutput.TabIndex = 4;
        this.txtFolder.Location = new System.Drawing.Point(145, 20);
        this.txtFolder.Name = "txtFolder";
        this.txtFolder.Size = new System.Drawing.Size(301, 20);
        this.txtFolder.TabIndex = 3;
        this.lblOutput.AutoSize = true;
        this.lblOutput.Location = new System.Drawing.Point(14, 55);
        this.lblOutput.Name = "lblOutput";
        this.lblOutput.Size = new System.Drawing.Size(89, 13);
        this.lblOutput.TabIndex = 2;
        this.lblOutput.Text = "Output FileName";
        this.lblFolder.AutoSize = true;
        this.lblFolder.Location = new System.Drawing.Point(14, 22);
        this.lblFolder.Name = "bx0";
        this.lblFolder.Size = new System.Drawing.Size(98, 13);
        this.lblFolder.TabIndex = 0;
        this.lblFolder.Text = "Input Folder Source";

        this.btnExit.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
        this.btnExit.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.btnExit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnExit.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
        this.btnExit.Location = new System.Drawing.Point(467, 374);
        this.btnExit.Name = "btnExit";
        this.btnExit.Size = new System.Drawing.Size(75, 23);
        this.btnExit.TabIndex = 5;
        this.btnExit.Text = "Exit";
        this.btnExit.UseVisualStyleBackColor = false;
        this.btnExit.Click += new System.EventHandler(this.BtnExit_Click);
        this.btnMerge.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
        this.btnMerge.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.btnMerge.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.btnMerge.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnMerge.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
        this.btnMerge.Location = new System.Drawing.Point(383, 374);
        this.btnMerge.Name = "btnOk";
        this.btnMerge.Size = new System.Drawing.Size(75, 23);
        this.btnMerge.TabIndex = 4;
        this.btnMerge.Text = "Merge and Cetak";
        this.btnMerge.UseVisualStyleBackColor = false;
        this.btnMerge.Click += new System.EventHandler(this.BtnMerge_Click);
        this.dgList.AllowDrop = true;
        this.dgList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dgList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colSelect, this.colSequence });
        this.dgList.Location = new System.Drawing.Point(12, 143);
        this.dgList.Name = "dgList";
        this.dgList.Size = new System.Drawing.Size(530, 209);
        this.dgList.TabIndex = 6;
        this.dgList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DgList_MouseMove);
        this.dgList.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DgList_CellMouseDown);
        this.dgList.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.DgList_CellValidating);
        this.dgList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DgList_MouseUp);
        this.dgList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgList_CellContentClick);

        this.colSelect.HeaderText = "";
        this.colSelect.Name = "cbx1";
        this.colSelect.Width = 40;
        this.colSequence.HeaderText = "Sequence";
        this.colSequence.Name = "cbx2";
        this.colSequence.Width = 67;

        this.lblProcess.AutoSize = true;
        this.lblProcess.ForeColor = System.Drawing.Color.CornflowerBlue;
        this.lblProcess.Location = new System.Drawing.Point(28, 382);
        this.lblProcess.Name = "Process";
        this.lblProcess.Size = new System.Drawing.Size(45, 13);
        this.lblProcess.TabIndex = 8;
        this.lblProcess.Text = "Process";

        this.chkEncrypt.AutoSize = true;
        this.chkEncrypt.Location = new System.Drawing.Point(31, 362);
        this.chkEncrypt.Name = "cbxDoc";
        this.chkEncrypt.Size = new System.Drawing.Size(121, 17);
        this.chkEncrypt.TabIndex = 9;
        this.chkEncrypt.Text = "Encrypt Document Pdf";
        this.chkEncrypt.UseVisualStyleBackColor = true;

        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(559, 406);
        this.Controls.Add(this.chkEncrypt);
        this.Controls.Add(this.lblProcess);
        this.Controls.Add(this.dgList);
        this.Controls.Add(this.btnExit);
        this.Controls.Add(this.btnMerge);
        this.Controls.Add(this.groupInput);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Name = "MergeMembiru";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Merge File Document";
        this.Load += new System.EventHandler(this.MainForm2_Load);
        this.groupInput.ResumeLayout(false);
        this.groupInput.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgList)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    private void MainForm2_Load(object sender, System.EventArgs e)
    {
        // Rows are added with a null Sequence so the table numbers them 1, 2, 3 and so on;
        // clearing rows does not reset this counter, so a second listing keeps counting, which is
        // harmless because merge looks rows up by value.
        tableFiles.Columns.Add("Sequence", typeof(int));
        tableFiles.Columns.Add("FileName", typeof(string));
        tableFiles.Columns["Sequence"].AutoIncrement = true;
        tableFiles.Columns["Sequence"].AutoIncrementSeed = 1;
        tableFiles.Columns["Sequence"].AutoIncrementStep = 1;
        // Grid columns, merge button, status label and encrypt option stay hidden or disabled
        // until a listing finds files.
        dgList.Columns["cbx1"].Visible = false;
        dgList.Columns["cbx2"].Visible = false;
        btnMerge.Enabled = false;
        lblProcess.Visible = false;
        chkEncrypt.Visible = false;
    }

    private void BtnList_Click(object sender, System.EventArgs e)
    {
        // The output name is required here even though it is only used at merge, because this
        // click records both paths.
        if (txtFolder.Text == string.Empty)
        {
            MessageBox.Show("Please select folder source !", AppInfo.GetTitleApp() + " -- Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        if (txtOutput.Text == string.Empty)
        {
            MessageBox.Show("Please input output filename !", AppInfo.GetTitleApp() + " -- Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        if (!Directory.Exists(txtFolder.Text.Trim()))
        {
            MessageBox.Show("Folder source not found !", AppInfo.GetTitleApp() + " -- Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        // Clears the previous listing so repeated clicks don't append duplicates.
        tableFiles.Rows.Clear();
        lblProcess.Text = string.Empty;
        lblProcess.Visible = false;
        ReadDirectory(txtFolder.Text.Trim(), ref tableFiles);

        sourceFolder = txtFolder.Text.Trim();
        outputPath = txtOutput.Text.Trim();

        if (tableFiles != null && tableFiles.Rows.Count > 0)
        {
            //added checkbox column into datagridview
            dgList.Columns["cbx1"].Visible = true;

            //added new check box for select all files
            dgList.Columns["cbx2"].Visible = true;
            // Row -1 is the header row; the +13/+2 offset places the 15x15 box inside the 40-pixel
            // checkbox header.
            Point location = dgList.GetCellDisplayRectangle(0, -1, true).Location;
            chkSelectAll.Location = new Point(location.X + 13, location.Y + 2);
            chkSelectAll.BackColor = Color.White;
            chkSelectAll.Size = new Size(15, 15);
            chkSelectAll.Checked = true;
            chkSelectAll.Click += new System.EventHandler(this.ChkSelectAll_Click);
            dgList.Controls.Add(chkSelectAll);
            
            // With cbx1 and cbx2 at indexes 0 and 1 and the bound columns after them, DisplayIndex
            // 3 moves the order column to the far right, after FileName.
            dgList.DataSource = tableFiles;
            dgList.Columns["cbx2"].DisplayIndex = 3;
            dgList.Columns["Sequence"].Visible = false;
            dgList.Columns["FileName"].Width = 380;
            dgList.Columns["FileName"].ReadOnly = true;
            dgList.AllowUserToAddRows = false;
            btnMerge.Enabled = true;
           
            // Every row starts ticked and numbered by its position, for example the third row gets
            // "3".
            foreach (DataGridViewRow row in dgList.Rows)
            {
                //added values for select all checkbox
                DataGridViewCheckBoxCell cellSelect = row.Cells["cbx1"] as DataGridViewCheckBoxCell;
                cellSelect.Value = chkSelectAll.Checked;
                row.Cells["cbx2"].Value = (row.Index + 1).ToString();
            }
        }
    }

    void ChkSelectAll_Click(object sender, EventArgs e)
    {
        // Commits any checkbox edit still in progress so it doesn't override the values set below.
        dgList.EndEdit();
        foreach (DataGridViewRow row in dgList.Rows)
        {
            DataGridViewCheckBoxCell cellSelect = row.Cells["cbx1"] as DataGridViewCheckBoxCell;
            cellSelect.Value = chkSelectAll.Checked;
        }
    }

    private void ReadDirectory(string folder, ref System.Data.DataTable table)
    {
        // Only files directly in the folder are read, in the order GetFiles returns them.
        string[] files = Directory.GetFiles(folder, "*.pdf");
        foreach (string file in files)
        {
            FileInfo fileInfo = new FileInfo(file);
            // Keeps just the name; merge rejoins it with sourceFolder.
            table.Rows.Add(new object[] { null, fileInfo.Name });
        }
    }

    private void BtnExit_Click(object sender, System.EventArgs e)
    {
        Close();
    }

    private void BtnBrowse_Click(object sender, System.EventArgs e)
    {
        // A file dialog is used to pick a folder: with name and existence checks off, the user can
        // confirm the placeholder name, and only the directory part of the returned path is kept.
        OpenFileDialog dialog = new OpenFileDialog();
        dialog.ValidateNames = false;
        dialog.CheckFileExists = false;
        dialog.CheckPathExists = true;
        dialog.FileName = "Folder Selection.";
        if (dialog.ShowDialog() != DialogResult.OK)
        { return; }
        string folderPath = System.IO.Path.GetDirectoryName(dialog.FileName);
        txtFolder.Text = folderPath;
    }

    private void BtnSave_Click(object sender, System.EventArgs e)
    {
        // The dialog is prefilled with the typed name and replaces it with the full chosen path.
        if (txtOutput.Text == string.Empty)
        {
            MessageBox.Show("Please input destination filename !", AppInfo.GetTitleApp() + " -- Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        SaveFileDialog dialog = new SaveFileDialog();
        dialog.FileName = txtOutput.Text;
        dialog.Filter = "Pdf Docs (*.pdf)|*.pdf";
        dialog.Title = AppInfo.GetTitleApp() + " -- Save Pdf Files";
        if (dialog.ShowDialog() != DialogResult.OK)
        { return; }
        txtOutput.Text = dialog.FileName;
    }

    private void BtnMerge_Click(object sender, System.EventArgs e)
    {
        int currentSequence = 0;
        int order = 0;
        //temporarily save the list of file according to sequence
        System.Data.DataTable orderTable = new System.Data.DataTable();
        orderTable.Columns.Add("cbx2", typeof(int));
        orderTable.Columns.Add("FileName", typeof(string));
        
        if (dgList != null && dgList.Rows.Count > 0)
        {
            for (int i = 0; i < dgList.Rows.Count; i++)
            {
                // Only ticked rows are taken; the hidden Sequence value finds the row in
                // tableFiles and cbx2 supplies the user's position.
                if (Convert.ToBoolean(dgList.Rows[i].Cells["cbx1"].Value))
                {
                    currentSequence = Convert.ToInt32(dgList.Rows[i].Cells["Sequence"].Value);
                    order = Convert.ToInt32(dgList.Rows[i].Cells["cbx2"].Value);
                    // Sequence values come from the auto-increment column, so each lookup matches
                    // the single row for that file.
                    DataRow[] rows = tableFiles.Select("Sequence=" + currentSequence);
                    foreach (DataRow row in rows)
                    {
                        orderTable.Rows.Add(order, row[1]);
                    }
                }
            }
        }

        if (orderTable != null && orderTable.Rows.Count > 0)
        {
            // Sorts on the integer column, so "10" comes after "2"; rows numbered 3, 1, 2 come out
            // in the order 1, 2, 3.
            orderTable.DefaultView.Sort = "cbx2";
            if (orderTable.DefaultView.Count > 0)
            {
                tableSelected = orderTable.DefaultView.ToTable();
                // Only FileName remains, already in merge order.
                tableSelected.Columns.Remove("cbx2");
            }
        }
        // When nothing is ticked, both tables are empty and the click does nothing.
        if (orderTable.Rows.Count > 0 && tableSelected != null && tableSelected.Rows.Count > 0)
        {
            int count = 0;
            string outputFile = string.Empty;
            List<string> files = new List<string>();
            try
            {
                for (int j = 0; j < tableSelected.Rows.Count; j++)
                {
                    string fileName = sourceFolder + @"\" + tableSelected.Rows[j]["FileName"].ToString();                        
                    files.Add(fileName);                        
                    count++;
                }
                if (files.Count > 0)
                {
                    outputFile = outputPath;
                }
                Document document = new Document();
                // FileMode.Create overwrites an existing file at the output path.
                PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(outputFile, FileMode.Create));
                document.Open();
                PdfContentByte content = writer.DirectContent;

                int pageCount = 0;
                int rotation = 0;
                foreach (string file in files)
                {
                    PdfReader reader = new PdfReader(file);
                    pageCount = reader.NumberOfPages;
                    int pageIndex = 0;
                    while (pageIndex < pageCount)
                    {
                        // iText page numbers start at 1, so the index is raised before use and the
                        // loop covers 1 to pageCount.
                        pageIndex++;
                        // Each page takes its own rotated size, so documents with mixed page
                        // sizes keep each page's size.
                        document.SetPageSize(reader.GetPageSizeWithRotation(pageIndex));
                        // The size must be set before NewPage, because the new page takes the size
                        // current at that moment.
                        document.NewPage();
                        // On each file's first page a blank chunk is added as a named destination
                        // keyed by that file's full path.
                        if (pageIndex == 1) {
                            Chunk anchor = new Chunk(" ");
                            anchor.SetLocalDestination(file);
                            document.Add(anchor);
                        }                            
                        PdfImportedPage page = writer.GetImportedPage(reader, pageIndex);
                        rotation = reader.GetPageRotation(pageIndex);
                        // The matrix (0,-1,1,0,0,h) maps (x,y) to (y,h-x). For a 612x792 page with
                        // /Rotate 90 the rotated size is 792x612, so h=612 and the content fills
                        // 0..792 by 0..612.
                        if (rotation == 90 || rotation == 270)
                        {
                            content.AddTemplate(page, 0F, -1F, 1F, 0F, 0F, reader.GetPageSizeWithRotation(pageIndex).Height);
                        }
                        else
                        {
                            content.AddTemplate(page, 1F, 0F, 0F, 1F, 0F, 0F);
                        }
                    }
                    // Writes out what was imported from this reader before it is closed.
                    writer.FreeReader(reader);
                    reader.Close();
                }
                // The count is the number of files merged, not pages.
                lblProcess.Visible = true;
                lblProcess.Text = "total count merged files " + count;
                // Closing finishes and writes the merged file, which the encryption step below
                // reads back.
                document.Close();

                if (chkEncrypt.Checked)
                {                        
                    //---------------- if checked encrypt pdf
                    string filename = System.IO.Path.GetFileNameWithoutExtension(outputPath);
                    string dir = System.IO.Path.GetDirectoryName(outputPath);
                    string filepass = string.Empty;
                    // The password is the first ten characters of the output name without
                    // extension, or all of it if shorter: "QuarterlyReportA.pdf" gives
                    // "QuarterlyR". It serves as both user and owner password.
                    if (filename.Length >= 10)
                    {
                        filepass = filename.Substring(0, 10);
                    }
                    else
                    {
                        filepass = filename.Substring(0, filename.Length);
                    }                        
                    
                    PdfReader pdfReader = new PdfReader(outputPath);
                    System.IO.Stream pdfEncyrptedOutput = new System.IO.FileStream(dir + @"/" + filename + "__encrypt.pdf", System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);                        
                    // The true flag selects 128-bit encryption; the only permission granted is
                    // screen-reader access.
                    PdfEncryptor.Encrypt(pdfReader, pdfEncyrptedOutput, true, filepass, filepass, PdfWriter.ALLOW_SCREENREADERS);
                    pdfReader.Dispose();
                    // Deleting the plain file and moving the encrypted copy in lets the encrypted
                    // version take the output name.
                    File.Delete(outputPath);
                    File.Move(dir + @"/" + filename + "__encrypt.pdf", outputPath);
                    FileHelper2.IsFileReady(dir);
                }

                MessageBox.Show("Merge File Process Has Finished...", AppInfo.GetTitleApp() + " -- Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                    
            }
            catch (Exception ex)
            {
                // Any failure in reading, writing or encrypting is shown as a message instead of
                // being thrown.
                MessageBox.Show(ex.Message, AppInfo.GetTitleApp() + " -- Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }
        }            
    }

    private void DgList_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
    {
        var column = dgList.Columns[e.ColumnIndex];
        // Only the order column is checked; each typed character must be a digit, and Cancel keeps
        // focus in the cell. Empty text has no characters and passes.
        if (column.Name.ToLower() == "cbx2")
        {
            DataGridViewTextBoxCell cell = dgList[e.ColumnIndex, e.RowIndex] as DataGridViewTextBoxCell;
            if (cell != null)
            {
                char[] input = e.FormattedValue.ToString().ToCharArray();
                foreach (var item in input)
                {
                    if (!Char.IsDigit(item))
                    {
                        MessageBox.Show("Please input numeric value onlly !");
                        e.Cancel = true;
                        return;
                    }
                }
            }
        }
        return;
    }

    void DgList_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
        // Column 0 is the checkbox column. EditedFormattedValue is read because the clicked box's
        // new state is not yet committed to Value.
        if (e.RowIndex >= 0 && e.ColumnIndex == 0)
        {
            bool allChecked = true;
            foreach (DataGridViewRow row in dgList.Rows)
            {
                if (!Convert.ToBoolean(row.Cells["cbx1"].EditedFormattedValue))
                {
                    allChecked = false;
                    break;
                }
            }
            chkSelectAll.Checked = allChecked;
        }
    }

    void DgList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
    {
        // Clicks on headers are ignored. A label showing the clicked cell's text is placed in the
        // grid at the mouse position to act as the drag marker.
        if (e.ColumnIndex < 0 || e.RowIndex < 0)
            return;
        dragRowIndex = e.RowIndex;
        if (lblDrag == null)
            lblDrag = new Label();
        lblDrag.Text = dgList[e.ColumnIndex, e.RowIndex].Value.ToString();
        lblDrag.Parent = dgList;
        lblDrag.Location = e.Location;
    }

    void DgList_MouseMove(object sender, MouseEventArgs e)
    {
        // While the left button is held, the marker follows the mouse and the grid selection is
        // cleared.
        if (e.Button == MouseButtons.Left && lblDrag != null)
        {
            lblDrag.Location = e.Location;
            dgList.ClearSelection();
        }
    }

    void DgList_MouseUp(object sender, MouseEventArgs e)
    {
        var hitInfo = dgList.HitTest(e.X, e.Y);
        int targetRowIndex = -1;
        if (hitInfo.Type != DataGridViewHitTestType.None)
        {
            targetRowIndex = hitInfo.RowIndex;
            if (dragRowIndex >= 0)
            {
                // The moved row always ends up just after the target. Dragging row 4 onto row 1
                // gives 2. Dragging row 1 onto row 4 gives 4, which after the removal is again
                // just past the target. Dropping on itself or on the row just above gives
                // dragRowIndex, so nothing moves.
                var newIndex = targetRowIndex + (dragRowIndex > targetRowIndex ? 1 : 0);
                if (newIndex != dragRowIndex)
                {
                    // Copying ItemArray keeps the original Sequence value, so merge lookups still
                    // find the file after the move.
                    System.Data.DataRow oldRow = tableFiles.Rows[dragRowIndex];
                    System.Data.DataRow newRow = tableFiles.NewRow();
                    newRow.ItemArray = tableFiles.Rows[dragRowIndex].ItemArray;
                    tableFiles.Rows.Remove(oldRow);
                    tableFiles.Rows.InsertAt(newRow, newIndex);

                    dgList.Refresh();
                    dgList.Rows[newIndex].Selected = true;
                    dgList.Rows[dragRowIndex].Selected = false;
                    dgList.CurrentCell = dgList[1, newIndex];

                    // If the moved row's checkbox lost its value during the move, it is ticked
                    // again.
                    DataGridViewCheckBoxCell cellSelect = dgList.Rows[newIndex].Cells["cbx1"] as DataGridViewCheckBoxCell;
                    if (cellSelect.Value == null)
                    {
                        cellSelect.Value = true;
                    }

                    // Every row is renumbered by its new position, so the order column follows the
                    // drag and select-all reflects the current ticks.
                    bool allChecked = true;

                    //added values for select all checkbox
                    foreach (DataGridViewRow row in dgList.Rows)
                    {
                        row.Cells["cbx2"].Value = (row.Index + 1).ToString();
                        if (!Convert.ToBoolean(row.Cells["cbx1"].EditedFormattedValue))
                        {
                            allChecked = false;
                        }
                    }
                    chkSelectAll.Checked = allChecked;
                }
            }
        }
        // The marker is removed and the drag reset on every mouse up, even when the drop lands
        // outside the rows.
        if (lblDrag != null)
        {
            lblDrag.Dispose();
            lblDrag = null;
        }
        dragRowIndex = -1;
    }

}


public sealed class PositionedTextStrategy : iTextSharp.text.pdf.parser.LocationTextExtractionStrategy
{
    /// <summary>
    /// One entry per text chunk rendered, accumulated across everything this strategy processes.
    /// </summary>
    public List<PageLayout> fragments = new List<PageLayout>();
    public override void RenderText(TextRenderInfo renderInfo)
    {
        // Calling the base keeps normal location-based extraction working. The rectangle runs from
        // the descent line's start (bottom-left) to the ascent line's end (top-right) in page
        // coordinates.
        base.RenderText(renderInfo);
        var bottomLeft = renderInfo.GetDescentLine().GetStartPoint();
        var topRight = renderInfo.GetAscentLine().GetEndPoint();

        iTextSharp.text.Rectangle rect = new iTextSharp.text.Rectangle(bottomLeft[Vector.I1], bottomLeft[Vector.I2], topRight[Vector.I1], topRight[Vector.I2]);

        fragments.Add(new PageLayout(rect, renderInfo.GetText()));
    }
}
