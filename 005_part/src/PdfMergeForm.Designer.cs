using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public sealed partial class PdfMergeForm
{
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(PdfMergeForm));
		this.groupBox1 = new GroupBox();
		this.button4 = new Button();
		this.txtMailNotificationCC = new TextBox();
		this.label4 = new Label();
		this.btnMailNotificationOutput = new Button();
		this.btnMailNotificationSourceFolder2 = new Button();
		this.btnMailNotificationSourceFolder1 = new Button();
		this.txtMailNotificationOutput = new TextBox();
		this.txtMailNotificationSourceFolder2 = new TextBox();
		this.txtMailNotificationSourceFolder1 = new TextBox();
		this.lblMailNotification3 = new Label();
		this.lblMailNotification4 = new Label();
		this.lblMailNotification2 = new Label();
		this.chkPDFEncryption = new CheckBox();
		this.button2 = new Button();
		this.button3 = new Button();
		this.label5 = new Label();
		this.groupBox1.SuspendLayout();
		base.SuspendLayout();
		this.groupBox1.Controls.Add(this.button4);
		this.groupBox1.Controls.Add(this.txtMailNotificationCC);
		this.groupBox1.Controls.Add(this.label4);
		this.groupBox1.Controls.Add(this.btnMailNotificationOutput);
		this.groupBox1.Controls.Add(this.btnMailNotificationSourceFolder2);
		this.groupBox1.Controls.Add(this.btnMailNotificationSourceFolder1);
		this.groupBox1.Controls.Add(this.txtMailNotificationOutput);
		this.groupBox1.Controls.Add(this.txtMailNotificationSourceFolder2);
		this.groupBox1.Controls.Add(this.txtMailNotificationSourceFolder1);
		this.groupBox1.Controls.Add(this.lblMailNotification3);
		this.groupBox1.Controls.Add(this.lblMailNotification4);
		this.groupBox1.Controls.Add(this.lblMailNotification2);
		this.groupBox1.Location = new System.Drawing.Point(13, 34);
		this.groupBox1.Name = "groupBox1";
		this.groupBox1.Size = new System.Drawing.Size(530, 171);
		this.groupBox1.TabIndex = 0;
		this.groupBox1.TabStop = false;
		this.groupBox1.Text = "Source Folder to Merge Documents";
		this.button4.BackColor = SystemColors.GradientActiveCaption;
		this.button4.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
		this.button4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
		this.button4.FlatStyle = FlatStyle.Flat;
		this.button4.Font = new System.Drawing.Font("Arial", 11f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
		this.button4.Location = new System.Drawing.Point(458, 88);
		this.button4.Name = "button4";
		this.button4.Size = new System.Drawing.Size(64, 21);
		this.button4.TabIndex = 11;
		this.button4.Text = "Browse";
		this.button4.UseVisualStyleBackColor = false;
		this.button4.Click += new EventHandler(this.btnMailNotificationExisting);
		this.txtMailNotificationCC.Location = new System.Drawing.Point(145, 88);
		this.txtMailNotificationCC.Name = "txtMailNotificationCC";
		this.txtMailNotificationCC.Size = new System.Drawing.Size(301, 20);
		this.txtMailNotificationCC.TabIndex = 10;
		this.label4.AutoSize = true;
		this.label4.Location = new System.Drawing.Point(17, 91);
		this.label4.Name = "label4";
		this.label4.Size = new System.Drawing.Size(98, 13);
		this.label4.TabIndex = 9;
		this.label4.Text = "Existing Folder";
		this.btnMailNotificationOutput.BackColor = SystemColors.GradientActiveCaption;
		this.btnMailNotificationOutput.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
		this.btnMailNotificationOutput.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
		this.btnMailNotificationOutput.FlatStyle = FlatStyle.Flat;
		this.btnMailNotificationOutput.Font = new System.Drawing.Font("Arial", 11f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
		this.btnMailNotificationOutput.Location = new System.Drawing.Point(458, 126);
		this.btnMailNotificationOutput.Name = "btnMailNotificationOutput";
		this.btnMailNotificationOutput.Size = new System.Drawing.Size(64, 21);
		this.btnMailNotificationOutput.TabIndex = 8;
		this.btnMailNotificationOutput.Text = "Browse";
		this.btnMailNotificationOutput.UseVisualStyleBackColor = false;
		this.btnMailNotificationOutput.Click += new EventHandler(this.btnMailNotificationOutPutFileName);
		this.btnMailNotificationSourceFolder2.BackColor = SystemColors.GradientActiveCaption;
		this.btnMailNotificationSourceFolder2.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
		this.btnMailNotificationSourceFolder2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
		this.btnMailNotificationSourceFolder2.FlatStyle = FlatStyle.Flat;
		this.btnMailNotificationSourceFolder2.Font = new System.Drawing.Font("Arial", 11f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
		this.btnMailNotificationSourceFolder2.Location = new System.Drawing.Point(458, 52);
		this.btnMailNotificationSourceFolder2.Name = "btnMailNotificationSourceFolder2";
		this.btnMailNotificationSourceFolder2.Size = new System.Drawing.Size(64, 21);
		this.btnMailNotificationSourceFolder2.TabIndex = 7;
		this.btnMailNotificationSourceFolder2.Text = "Browse";
		this.btnMailNotificationSourceFolder2.UseVisualStyleBackColor = false;
		this.btnMailNotificationSourceFolder2.Click += new EventHandler(this.btnSourceFolder2);
		this.btnMailNotificationSourceFolder1.BackColor = SystemColors.GradientActiveCaption;
		this.btnMailNotificationSourceFolder1.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
		this.btnMailNotificationSourceFolder1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
		this.btnMailNotificationSourceFolder1.FlatStyle = FlatStyle.Flat;
		this.btnMailNotificationSourceFolder1.Font = new System.Drawing.Font("Arial", 11f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
		this.btnMailNotificationSourceFolder1.ForeColor = SystemColors.ActiveCaptionText;
		this.btnMailNotificationSourceFolder1.Location = new System.Drawing.Point(458, 19);
		this.btnMailNotificationSourceFolder1.Name = "btnMailNotificationSourceFolder1";
		this.btnMailNotificationSourceFolder1.Size = new System.Drawing.Size(64, 21);
		this.btnMailNotificationSourceFolder1.TabIndex = 6;
		this.btnMailNotificationSourceFolder1.Text = "Browse";
		this.btnMailNotificationSourceFolder1.UseVisualStyleBackColor = false;
		this.btnMailNotificationSourceFolder1.Click += new EventHandler(this.btnSourceFolder1);
		this.txtMailNotificationOutput.Location = new System.Drawing.Point(145, 125);
		this.txtMailNotificationOutput.Name = "txtMailNotificationOutput";
		this.txtMailNotificationOutput.Size = new System.Drawing.Size(301, 20);
		this.txtMailNotificationOutput.TabIndex = 5;
		this.txtMailNotificationSourceFolder2.Location = new System.Drawing.Point(145, 52);
		this.txtMailNotificationSourceFolder2.Name = "txtMailNotificationSourceFolder2";
		this.txtMailNotificationSourceFolder2.Size = new System.Drawing.Size(301, 20);
		this.txtMailNotificationSourceFolder2.TabIndex = 4;
		this.txtMailNotificationSourceFolder1.Location = new System.Drawing.Point(145, 20);
		this.txtMailNotificationSourceFolder1.Name = "txtMailNotificationSourceFolder1";
		this.txtMailNotificationSourceFolder1.Size = new System.Drawing.Size(301, 20);
		this.txtMailNotificationSourceFolder1.TabIndex = 3;
		this.lblMailNotification3.AutoSize = true;
		this.lblMailNotification3.Location = new System.Drawing.Point(16, 129);
		this.lblMailNotification3.Name = "lblMailNotification3";
		this.lblMailNotification3.Size = new System.Drawing.Size(125, 13);
		this.lblMailNotification3.TabIndex = 2;
		this.lblMailNotification3.Text = "Output Folder";
		this.lblMailNotification4.AutoSize = true;
		this.lblMailNotification4.Location = new System.Drawing.Point(17, 55);
		this.lblMailNotification4.Name = "lblMailNotification4";
		this.lblMailNotification4.Size = new System.Drawing.Size(98, 13);
		this.lblMailNotification4.TabIndex = 1;
		this.lblMailNotification4.Text = "Source Folder 2";
		this.lblMailNotification2.AutoSize = true;
		this.lblMailNotification2.Location = new System.Drawing.Point(17, 22);
		this.lblMailNotification2.Name = "lblMailNotification2";
		this.lblMailNotification2.Size = new System.Drawing.Size(98, 13);
		this.lblMailNotification2.TabIndex = 0;
		this.lblMailNotification2.Text = "Source Folder 1";
		this.chkPDFEncryption.AutoSize = true;
		this.chkPDFEncryption.Location = new System.Drawing.Point(32, 211);
		this.chkPDFEncryption.Name = "chkPDFEncryption";
		this.chkPDFEncryption.Size = new System.Drawing.Size(121, 17);
		this.chkPDFEncryption.TabIndex = 1;
		this.chkPDFEncryption.Text = "Encrypt Document";
		this.chkPDFEncryption.UseVisualStyleBackColor = true;
		this.button2.BackColor = SystemColors.GradientActiveCaption;
		this.button2.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
		this.button2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
		this.button2.FlatStyle = FlatStyle.Flat;
		this.button2.Font = new System.Drawing.Font("Arial", 11f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
		this.button2.Location = new System.Drawing.Point(384, 211);
		this.button2.Name = "button2";
		this.button2.Size = new System.Drawing.Size(75, 23);
		this.button2.TabIndex = 2;
		this.button2.Text = "Submit";
		this.button2.UseVisualStyleBackColor = false;
		this.button2.Click += new EventHandler(this.btnMailNotificationSubmit);
		this.button3.BackColor = SystemColors.GradientActiveCaption;
		this.button3.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
		this.button3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
		this.button3.FlatStyle = FlatStyle.Flat;
		this.button3.Font = new System.Drawing.Font("Arial", 11f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
		this.button3.Location = new System.Drawing.Point(468, 211);
		this.button3.Name = "button3";
		this.button3.Size = new System.Drawing.Size(75, 23);
		this.button3.TabIndex = 3;
		this.button3.Text = "Close";
		this.button3.UseVisualStyleBackColor = false;
		this.button3.Click += new EventHandler(this.btnMailNotificationclose);
		this.label5.AutoSize = true;
		this.label5.ForeColor = System.Drawing.Color.CornflowerBlue;
		this.label5.Location = new System.Drawing.Point(30, 238);
		this.label5.Name = "label5";
		this.label5.Size = new System.Drawing.Size(45, 13);
		this.label5.TabIndex = 6;
		this.label5.Text = "label5";
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(559, 260);
		base.Controls.Add(this.label5);
		base.Controls.Add(this.button3);
		base.Controls.Add(this.button2);
		base.Controls.Add(this.chkPDFEncryption);
		base.Controls.Add(this.groupBox1);
		base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
		base.Name = "frmMailNotification";
		base.StartPosition = FormStartPosition.CenterParent;
		this.Text = "nMergePdf";
		base.Load += new EventHandler(this.frmMailNotification_Load);
		this.groupBox1.ResumeLayout(false);
		this.groupBox1.PerformLayout();
		base.ResumeLayout(false);
		base.PerformLayout();
	}

	private void frmMailNotification_Load(object sender, EventArgs e)
	{
		this.label5.Visible = false;
	}

	private void btnMailNotificationSubmit(object sender, EventArgs e)
	{
		int counter = 0;
		try
		{
			if (this.txtMailNotificationSourceFolder1.Text == string.Empty || this.txtMailNotificationSourceFolder2.Text == string.Empty || this.txtMailNotificationOutput.Text == string.Empty)
			{
				MessageBox.Show("Please select The Folder", AppInfo.GetAppTitle() + " - nMergePdf", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			else
			{
				System.Collections.IList FileList = new ArrayList();
				System.Collections.IList NewFileList = new ArrayList();
				string[] IntrestedFiles = System.IO.Directory.GetFiles(this.txtMailNotificationSourceFolder1.Text);
				string[] NotIntrestedFiles = System.IO.Directory.GetFiles(this.txtMailNotificationSourceFolder2.Text);
				for (int i = 0; i < IntrestedFiles.Length; i++)
				{
					string RefNoName = System.IO.Path.GetFileName(IntrestedFiles[i].ToString());
					if (RefNoName.Length < 10)
					{
						continue;
					}
					string RefNo = RefNoName.Substring(0, 10);
					counter++;
					string FileName = System.IO.Path.GetFileNameWithoutExtension(IntrestedFiles[i].ToString());
					string[] NotIntrestedList;
					string[] MailFilter = System.IO.Directory.GetFiles(this.txtMailNotificationSourceFolder2.Text, RefNo + "*.pdf", System.IO.SearchOption.TopDirectoryOnly);
					if (this.txtMailNotificationCC.Text != string.Empty)
					{
						string[] OutLookFilter = System.IO.Directory.GetFiles(this.txtMailNotificationCC.Text, RefNo + "*.pdf", System.IO.SearchOption.TopDirectoryOnly);
						NotIntrestedList = MailFilter.Concat(OutLookFilter).ToArray<string>();
					}
					else
					{
						NotIntrestedList = MailFilter.ToArray<string>();
					}
					if (NotIntrestedList.Length > 0)
					{
						FileName = FileName + "_" + System.IO.Path.GetFileName(NotIntrestedList[0]).Substring(RefNo.Length + 1);
						string[] MyData = new string[1 + NotIntrestedList.Length];
						MyData[0] = IntrestedFiles[i];
						NotIntrestedList.CopyTo(MyData, 1);
						FileList = MyData;
						using (iTextSharp.text.Document OutputDocument = new iTextSharp.text.Document())
						{
							iTextSharp.text.pdf.PdfWriter writer = iTextSharp.text.pdf.PdfWriter.GetInstance(OutputDocument, new System.IO.FileStream(this.txtMailNotificationOutput.Text + "\\" + FileName, System.IO.FileMode.Create));
							OutputDocument.Open();
							iTextSharp.text.pdf.PdfContentByte cb = writer.DirectContent;
							int numberOfPages = 0;
							int page_rotation = 0;
							foreach (string f in FileList)
							{
								iTextSharp.text.pdf.PdfReader reader = new iTextSharp.text.pdf.PdfReader(f);
								numberOfPages = reader.NumberOfPages;
								for (int currentPage = 0; currentPage < numberOfPages; currentPage++)
								{
									OutputDocument.SetPageSize(reader.GetPageSizeWithRotation(currentPage + 1));
									OutputDocument.NewPage();
									if (currentPage == 0)
									{
										iTextSharp.text.Chunk pageloc = new iTextSharp.text.Chunk(" ");
										pageloc.SetLocalDestination(f);
										OutputDocument.Add(pageloc);
									}
									iTextSharp.text.pdf.PdfImportedPage page = writer.GetImportedPage(reader, currentPage + 1);
									page_rotation = reader.GetPageRotation(currentPage + 1);
									if (page_rotation == 90 || page_rotation == 270)
									{
										cb.AddTemplate(page, 0f, -1f, 1f, 0f, 0f, reader.GetPageSizeWithRotation(currentPage + 1).Height);
									}
									else
									{
										cb.AddTemplate(page, 1f, 0f, 0f, 1f, 0f, 0f);
									}
								}
								writer.FreeReader(reader);
								reader.Close();
							}
							this.label5.Visible = true;
							this.label5.Text = "Counter: " + counter;
						}
						if (this.chkPDFEncryption.Checked)
						{
							string AccPassword = FileName.Substring(0, 10);
							iTextSharp.text.pdf.PdfReader PDFdocument = new iTextSharp.text.pdf.PdfReader(this.txtMailNotificationOutput.Text + "\\" + FileName);
							System.IO.Stream MyOutputFileName = new System.IO.FileStream(this.txtMailNotificationOutput.Text + "\\SEC" + FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
							iTextSharp.text.pdf.PdfEncryptor.Encrypt(PDFdocument, MyOutputFileName, true, AccPassword, AccPassword, 512);
							PDFdocument.Dispose();
							System.IO.File.Delete(this.txtMailNotificationOutput.Text + "\\" + FileName);
							System.IO.File.Move(this.txtMailNotificationOutput.Text + "\\SEC" + FileName, this.txtMailNotificationOutput.Text + "\\" + FileName);
							FileHelper2.IsFileReady(this.txtMailNotificationOutput.Text);
						}
					}
				}
				if (this.txtMailNotificationCC.Text != string.Empty)
				{
					for (int i = 0; i < NotIntrestedFiles.Length; i++)
					{
						string RefNoName = System.IO.Path.GetFileName(NotIntrestedFiles[i].ToString());
						if (RefNoName.Length < 10)
						{
							continue;
						}
						string RefNo = RefNoName.Substring(0, 10);
						counter++;
						string FileName = System.IO.Path.GetFileNameWithoutExtension(NotIntrestedFiles[i].ToString());
						string[] OutLookFilter = System.IO.Directory.GetFiles(this.txtMailNotificationCC.Text, RefNo + "*.pdf", System.IO.SearchOption.TopDirectoryOnly);
						string[] WinFilter = System.IO.Directory.GetFiles(this.txtMailNotificationSourceFolder1.Text, RefNo + "*.pdf", System.IO.SearchOption.TopDirectoryOnly);
						if (OutLookFilter.Length > 0 && WinFilter.Length == 0)
						{
							FileName = FileName + "_" + System.IO.Path.GetFileName(OutLookFilter[0]).Substring(RefNo.Length + 1);
							string[] MyData = new string[1 + OutLookFilter.Length];
							MyData[0] = NotIntrestedFiles[i];
							OutLookFilter.CopyTo(MyData, 1);
							NewFileList = MyData;
							using (iTextSharp.text.Document OutputDocument = new iTextSharp.text.Document())
							{
								iTextSharp.text.pdf.PdfWriter writer = iTextSharp.text.pdf.PdfWriter.GetInstance(OutputDocument, new System.IO.FileStream(this.txtMailNotificationOutput.Text + "\\" + FileName, System.IO.FileMode.Create));
								OutputDocument.Open();
								iTextSharp.text.pdf.PdfContentByte cb = writer.DirectContent;
								int numberOfPages = 0;
								int page_rotation = 0;
								foreach (string f in NewFileList)
								{
									iTextSharp.text.pdf.PdfReader reader = new iTextSharp.text.pdf.PdfReader(f);
									numberOfPages = reader.NumberOfPages;
									for (int currentPage = 0; currentPage < numberOfPages; currentPage++)
									{
										OutputDocument.SetPageSize(reader.GetPageSizeWithRotation(currentPage + 1));
										OutputDocument.NewPage();
										if (currentPage == 0)
										{
											iTextSharp.text.Chunk pageloc = new iTextSharp.text.Chunk(" ");
											pageloc.SetLocalDestination(f);
											OutputDocument.Add(pageloc);
										}
										iTextSharp.text.pdf.PdfImportedPage page = writer.GetImportedPage(reader, currentPage + 1);
										page_rotation = reader.GetPageRotation(currentPage + 1);
										if (page_rotation == 90 || page_rotation == 270)
										{
											cb.AddTemplate(page, 0f, -1f, 1f, 0f, 0f, reader.GetPageSizeWithRotation(currentPage + 1).Height);
										}
										else
										{
											cb.AddTemplate(page, 1f, 0f, 0f, 1f, 0f, 0f);
										}
									}
									writer.FreeReader(reader);
									reader.Close();
								}
								this.label5.Visible = true;
								this.label5.Text = "Counter: " + counter;
							}
							if (this.chkPDFEncryption.Checked)
							{
								string AccPassword = FileName.Substring(0, 10);
								iTextSharp.text.pdf.PdfReader PDFdocument = new iTextSharp.text.pdf.PdfReader(this.txtMailNotificationOutput.Text + "\\" + FileName);
								System.IO.Stream MyOutputFileName = new System.IO.FileStream(this.txtMailNotificationOutput.Text + "\\SEC" + FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
								iTextSharp.text.pdf.PdfEncryptor.Encrypt(PDFdocument, MyOutputFileName, true, AccPassword, AccPassword, 512);
								PDFdocument.Dispose();
								System.IO.File.Delete(this.txtMailNotificationOutput.Text + "\\" + FileName);
								System.IO.File.Move(this.txtMailNotificationOutput.Text + "\\SEC" + FileName, this.txtMailNotificationOutput.Text + "\\" + FileName);
								FileHelper2.IsFileReady(this.txtMailNotificationOutput.Text);
							}
						}
					}
				}
				MessageBox.Show("Document Merged Successfully", AppInfo.GetAppTitle() + " - nMergePdf", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message, AppInfo.GetAppTitle() + " - nMergePdf", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
	}

	private void btnSourceFolder1(object sender, EventArgs e)
	{
		FolderBrowserDialog fbd = new FolderBrowserDialog();
		fbd.ShowNewFolderButton = false;
		if (fbd.ShowDialog() == DialogResult.OK)
		{
			this.txtMailNotificationSourceFolder1.Text = fbd.SelectedPath;
		}
	}

	private void btnSourceFolder2(object sender, EventArgs e)
	{
		FolderBrowserDialog fbd = new FolderBrowserDialog();
		fbd.ShowNewFolderButton = false;
		if (fbd.ShowDialog() == DialogResult.OK)
		{
			this.txtMailNotificationSourceFolder2.Text = fbd.SelectedPath;
		}
	}

	private void btnMailNotificationOutPutFileName(object sender, EventArgs e)
	{
		FolderBrowserDialog fbd = new FolderBrowserDialog();
		fbd.ShowNewFolderButton = false;
		if (fbd.ShowDialog() == DialogResult.OK)
		{
			this.txtMailNotificationOutput.Text = fbd.SelectedPath;
		}
	}

	private void btnMailNotificationclose(object sender, EventArgs e)
	{
		this.Close();
	}

	private void btnMailNotificationExisting(object sender, EventArgs e)
	{
		if (this.txtMailNotificationSourceFolder1.Text != string.Empty && this.txtMailNotificationSourceFolder2.Text != string.Empty)
		{
			FolderBrowserDialog fbd = new FolderBrowserDialog();
			fbd.ShowNewFolderButton = false;
			if (fbd.ShowDialog() == DialogResult.OK)
			{
				this.txtMailNotificationCC.Text = fbd.SelectedPath;
			}
		}
		else
		{
			MessageBox.Show("Select Source First", AppInfo.GetAppTitle(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
	}

	private IContainer components;

	private GroupBox groupBox1;

	private Label lblMailNotification2;

	private Label lblMailNotification3;

	private Label lblMailNotification4;

	private TextBox txtMailNotificationOutput;

	private TextBox txtMailNotificationSourceFolder2;

	private TextBox txtMailNotificationSourceFolder1;

	private Button btnMailNotificationSourceFolder1;

	private Button btnMailNotificationSourceFolder2;

	private Button btnMailNotificationOutput;

	private CheckBox chkPDFEncryption;

	private Button button2;

	private Button button3;

	private Button button4;

	private TextBox txtMailNotificationCC;

	private Label label4;

	private Label label5;
}
