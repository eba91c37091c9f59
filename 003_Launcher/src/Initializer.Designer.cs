namespace Launcher
{
	public partial class Initializer : global::System.Windows.Forms.Form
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
			global::System.ComponentModel.ComponentResourceManager componentResourceManager = new global::System.ComponentModel.ComponentResourceManager(typeof(global::Launcher.Initializer));
			this.LvwAssesseeYear = new global::System.Windows.Forms.ListView();
			this.ColAssesseeYear = new global::System.Windows.Forms.ColumnHeader();
			this.BtnCancel = new global::System.Windows.Forms.Button();
			this.BtnContinue = new global::System.Windows.Forms.Button();
			this.SuspendLayout();
			global::System.Windows.Forms.ListView.ColumnHeaderCollection columns = this.LvwAssesseeYear.Columns;
			global::System.Windows.Forms.ColumnHeader[] array = new global::System.Windows.Forms.ColumnHeader[1];
			array[0] = this.ColAssesseeYear;
			columns.AddRange(array);
			this.LvwAssesseeYear.FullRowSelect = true;
			this.LvwAssesseeYear.GridLines = true;
			this.LvwAssesseeYear.HideSelection = false;
			this.LvwAssesseeYear.Location = new global::System.Drawing.Point(5, 6);
			this.LvwAssesseeYear.MultiSelect = false;
			this.LvwAssesseeYear.Name = "LvwAssesseeYear";
			this.LvwAssesseeYear.Scrollable = false;
			this.LvwAssesseeYear.Size = new global::System.Drawing.Size(355, 163);
			this.LvwAssesseeYear.TabIndex = 0;
			this.LvwAssesseeYear.UseCompatibleStateImageBehavior = false;
			this.LvwAssesseeYear.View = global::System.Windows.Forms.View.Details;
			this.LvwAssesseeYear.SelectedIndexChanged += new global::System.EventHandler(this.LvwAssesseeYear_SelectedIndexChanged);
			this.ColAssesseeYear.Text = "Choose a version";
			this.ColAssesseeYear.Width = 350;
			this.BtnCancel.BackColor = global::System.Drawing.Color.FromArgb(231, 219, 206);
			this.BtnCancel.Cursor = global::System.Windows.Forms.Cursors.Hand;
			this.BtnCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
			this.BtnCancel.FlatAppearance.MouseDownBackColor = global::System.Drawing.Color.FromArgb(195, 197, 211);
			this.BtnCancel.FlatAppearance.MouseOverBackColor = global::System.Drawing.Color.FromArgb(195, 197, 211);
			this.BtnCancel.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
			this.BtnCancel.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 0);
			this.BtnCancel.Location = new global::System.Drawing.Point(282, 175);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.Size = new global::System.Drawing.Size(75, 23);
			this.BtnCancel.TabIndex = 9;
			this.BtnCancel.Text = "C&ancel";
			this.BtnCancel.UseVisualStyleBackColor = false;
			this.BtnCancel.Click += new global::System.EventHandler(this.BtnCancel_Click);
			this.BtnContinue.BackColor = global::System.Drawing.Color.FromArgb(231, 219, 206);
			this.BtnContinue.Cursor = global::System.Windows.Forms.Cursors.Hand;
			this.BtnContinue.FlatAppearance.MouseDownBackColor = global::System.Drawing.Color.FromArgb(195, 197, 211);
			this.BtnContinue.FlatAppearance.MouseOverBackColor = global::System.Drawing.Color.FromArgb(195, 197, 211);
			this.BtnContinue.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
			this.BtnContinue.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 0);
			this.BtnContinue.Location = new global::System.Drawing.Point(200, 175);
			this.BtnContinue.Name = "BtnContinue";
			this.BtnContinue.Size = new global::System.Drawing.Size(75, 23);
			this.BtnContinue.TabIndex = 8;
			this.BtnContinue.Text = "&Continue";
			this.BtnContinue.UseVisualStyleBackColor = false;
			this.BtnContinue.Click += new global::System.EventHandler(this.BtnContinue_Click);
			base.AcceptButton = this.BtnContinue;
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			base.CancelButton = this.BtnCancel;
			base.ClientSize = new global::System.Drawing.Size(365, 202);
			base.Controls.Add(this.LvwAssesseeYear);
			base.Controls.Add(this.BtnCancel);
			base.Controls.Add(this.BtnContinue);
			base.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.Icon = (global::System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.Name = "Initializer";
			base.ShowIcon = false;
			base.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Evnolix DSign";
			base.Load += new global::System.EventHandler(this.Initializer_Load);
			base.Paint += new global::System.Windows.Forms.PaintEventHandler(this.Initializer_Paint);
			this.ResumeLayout(false);
		}

		private global::System.ComponentModel.IContainer components;

		private global::System.Windows.Forms.ListView LvwAssesseeYear;

		private global::System.Windows.Forms.ColumnHeader ColAssesseeYear;

		private global::System.Windows.Forms.Button BtnCancel;

		private global::System.Windows.Forms.Button BtnContinue;
	}
}
