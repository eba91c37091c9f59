/*
 * Shows a filtered set of message rows as a self-referencing tree in a Telerik grid. The
 * constructor stores its inputs and clones the message table's schema. Load then picks rows by
 * file name, query id or owner type, adds one parent row per distinct msgid and links children to
 * it through ParentId. The context menu on a msgitem cell opens another instance of this form, and
 * a double-click selects the matching node in the shared link editor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

public sealed class HierarchyGridForm : Telerik.WinControls.UI.RadForm
{
    string fileName = String.Empty;
    string viewMode = String.Empty;
    DataTable messageTable = null;
    DataTable resultTable = null;
    DataTable columnTable = null;
    int selectedMessageId = 0;
    int ownerType = 0;
    int queryId = 0;
    CellLinkEditorForm linkEditor = null;
    Telerik.WinControls.UI.GridDataCellElement contextCell = null;
    private System.ComponentModel.IContainer components;
    private Telerik.WinControls.UI.RadGridView gridView;
    private Telerik.WinControls.UI.RadContextMenu contextMenu;
    private Telerik.WinControls.UI.RadMenuItem codificationMenuItem;
    private Telerik.WinControls.UI.RadMenuItem referenceMenuItem;
    private Telerik.WinControls.UI.RadPanel bottomPanel;
    private Telerik.WinControls.UI.RadLabel statusLabel;
    private Telerik.WinControls.UI.RadButton closeButton;
    public HierarchyGridForm(CellLinkEditorForm editor, string fileName, string viewMode, DataTable messages, DataTable columns, int messageId, int ownerType, int queryId)
    {
        this.linkEditor = editor;
        this.fileName = fileName;
        this.viewMode = viewMode;
        this.messageTable = messages;
        this.columnTable = columns;
        this.selectedMessageId = messageId;
        this.ownerType = ownerType;
        this.queryId = queryId;
        // Clone copies only the schema. MsgLogID is added as the last column, and the copy loops
        // in Load stop one column short, so it is never filled from source rows.
        this.resultTable = messages.Clone();

        this.resultTable.Columns.Add("MsgLogID");


        InitializeComponent();
    }

    private void OnGridContextMenuOpening(object sender, Telerik.WinControls.UI.ContextMenuOpeningEventArgs e)
    {
        // Cleared first so that, when this opening is cancelled, OnMenuItemClick never acts on a
        // cell left over from an earlier opening.
        this.contextCell = null;

        Telerik.WinControls.UI.GridDataCellElement cell =
          e.ContextMenuProvider as Telerik.WinControls.UI.GridDataCellElement;
        if (cell == null)
        {
            e.Cancel = true;
            return;
        }

        if (cell.ColumnInfo.Name == "msgitem")
        {
            DataRowView rowView = cell.RowInfo.DataBoundItem as DataRowView;
            if (rowView == null || Convert.ToInt32(rowView["CodePriority"]) == 0)
            {
                e.Cancel = true;
                return;
            }

            e.ContextMenu = this.contextMenu.DropDown;
            this.contextCell = cell;

            // Codification stays disabled while already in FN mode.
            this.codificationMenuItem.Enabled = (this.viewMode != "FN") ? true : false;
            this.referenceMenuItem.Enabled = Convert.IsDBNull(rowView["Ready"]) == false && Convert.ToBoolean(rowView["Ready"]);
            return;
        }

        e.Cancel = true;
    }

    private void OnGridToolTipTextNeeded(object sender, Telerik.WinControls.ToolTipTextNeededEventArgs e)
    {
        Telerik.WinControls.UI.GridDataCellElement cell = sender as Telerik.WinControls.UI.GridDataCellElement;
        if (cell != null)
        {
            e.ToolTipText = (cell.Text);
        }
    }

    private void OnMenuItemClick(object sender, System.EventArgs e)
    {
        Telerik.WinControls.UI.RadMenuItem menuItem = sender as Telerik.WinControls.UI.RadMenuItem;
        if (menuItem != null && this.contextCell != null)
        {
            string mode = menuItem.Tag.ToString();
            DataRowView rowView = this.contextCell.RowInfo.DataBoundItem as DataRowView;
            if (rowView == null)
            {
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            // The new form shares this form's tables and link editor. The row's CodeMsgID becomes
            // its selected id, Invalidate its owner type, Qid its query id, and the menu item's
            // Tag ("FN" or "L") its mode.
            HierarchyGridForm form = new HierarchyGridForm(this.linkEditor, rowView["fname"].ToString(), mode, this.messageTable, this.columnTable, Convert.ToInt32(rowView["CodeMsgID"]), Convert.ToInt32(rowView["Invalidate"]), Convert.ToInt32(rowView["Qid"]));
            form.Show(this.Owner);

            this.Cursor = Cursors.Default;
            return;
        }
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// In Load, each parent row is copied from the first W row whose msgitem equals the child's
    /// msgid and whose msgref is CalculationLink. parentIds makes sure each msgid gets only one
    /// parent row. In L mode, the selected row gets CodePriority 100 and sets the title. Other rows
    /// get msgpriority8 set to +low for -1, +high for 1, or otherwise the number itself.
    /// </summary>
    void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.gridView = new Telerik.WinControls.UI.RadGridView();
        this.contextMenu = new Telerik.WinControls.UI.RadContextMenu(this.components);
        this.codificationMenuItem = new Telerik.WinControls.UI.RadMenuItem();
        this.referenceMenuItem = new Telerik.WinControls.UI.RadMenuItem();
        this.bottomPanel = new Telerik.WinControls.UI.RadPanel();
        this.statusLabel = new Telerik.WinControls.UI.RadLabel();
        this.closeButton = new Telerik.WinControls.UI.RadButton();
        ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridView.MasterTemplate)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
        this.bottomPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.statusLabel)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
        this.SuspendLayout();
        //
        // RadGridView
        //
        this.gridView.Dock = System.Windows.Forms.DockStyle.Fill;
        this.gridView.Location = new System.Drawing.Point(0, 0);
        this.gridView.Name = "RadGridView";
        this.gridView.ShowGroupPanel = false;
        this.gridView.Size = new System.Drawing.Size(427, 216);
        this.gridView.TabIndex = 0;
        this.gridView.Text = "radGridView1";

        //
        // RadContextMenu
        //
        this.contextMenu.Items.AddRange(new Telerik.WinControls.RadItem[] {
        this.codificationMenuItem,
        this.referenceMenuItem});

        //
        // RadMenuItem
        //
        this.codificationMenuItem.AccessibleDescription = "View codification entries";
        this.codificationMenuItem.AccessibleName = "View codification entries";
        this.codificationMenuItem.Name = "RadMenuItem";
        this.codificationMenuItem.Tag = "FN";
        this.codificationMenuItem.Text = "View codification entries";
        this.codificationMenuItem.Visibility = Telerik.WinControls.ElementVisibility.Visible;
        //
        // RadMenuItem1
        //
        this.referenceMenuItem.AccessibleDescription = "View authoritative reference";
        this.referenceMenuItem.AccessibleName = "View authoritative reference";
        this.referenceMenuItem.Name = "RadMenuItem1";
        this.referenceMenuItem.Tag = "L";
        this.referenceMenuItem.Text = "View authoritative reference";
        this.referenceMenuItem.Visibility = Telerik.WinControls.ElementVisibility.Visible;
        //
        // RadPanel
        //
        this.bottomPanel.Controls.Add(this.statusLabel);
        this.bottomPanel.Controls.Add(this.closeButton);
        this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.bottomPanel.Location = new System.Drawing.Point(0, 216);
        this.bottomPanel.Margin = new System.Windows.Forms.Padding(0);
        this.bottomPanel.Name = "RadPanel";
        this.bottomPanel.Size = new System.Drawing.Size(427, 20);
        this.bottomPanel.TabIndex = 1;
        ((Telerik.WinControls.UI.RadPanelElement)(this.bottomPanel.GetChildAt(0))).GetChildAt(1).Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
        //
        // RadLabel
        //
        this.statusLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.
          AnchorStyles.Left;
        this.statusLabel.Location = new System.Drawing.Point(-2, 3);
        this.statusLabel.Name = "RadLabel";
        this.statusLabel.Size = new System.Drawing.Size(315, 18);
        this.statusLabel.TabIndex = 1;
        this.statusLabel.Text = "radLabel1";
        //
        // RadButton
        //
        this.closeButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.closeButton.Location = new System.Drawing.Point(377, 2);
        this.closeButton.Name = "RadButton";
        this.closeButton.Size = new System.Drawing.Size(50, 18);
        this.closeButton.TabIndex = 0;
        this.closeButton.Text = "Close";
        this.closeButton.Click += new System.EventHandler((object sender, System.EventArgs e) =>
        {
            this.Close();
            return;
        });
        //
        // QpackResult
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.closeButton;
        this.ClientSize = new System.Drawing.Size(427, 236);
        this.Controls.Add(this.gridView);
        this.Controls.Add(this.bottomPanel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
        this.Name = "QpackResult";
        this.RootElement.ApplyShapeToControl = true;
        this.ShowInTaskbar = false;
        this.Text = "Qpack result";
        this.ThemeName = "Material";
        this.Load += new System.EventHandler((object sender, System.EventArgs e) =>
        {
            this.resultTable.BeginLoadData();

            DataRow[] sourceRows = null;
            Dictionary<string, int> parentIds = new Dictionary<string, int>();
            if (this.viewMode == "FN")
            {
                sourceRows = this.messageTable.Select("fname = '" + (this.fileName ?? string.Empty).Replace("'", "''") + "' and msgcat in ('A','T')");
            }
            else if (this.queryId > 0)
            {
                sourceRows = this.messageTable.Select("qid = " + this.queryId + " and msgcat in ('A','T')");
            }
            else
            {
                sourceRows = this.messageTable.Select("ownrtype = " + this.ownerType + " and msgcat in ('A','T') and invalidate <> " + this.selectedMessageId);
            }

            for (int i = 0; i < sourceRows.Length; i++)
            {
                DataRow sourceRow = sourceRows[i];
                DataRow newRow = this.resultTable.NewRow();
                for (int c = 0; c < this.resultTable.Columns.Count - 1; c++)
                {
                    newRow[c] = sourceRow[c];
                }
                this.resultTable.Rows.Add(newRow);

                if (parentIds.ContainsKey(Convert.ToString(sourceRow["msgid"])))
                {
                    newRow["ParentId"] = parentIds[Convert.ToString(sourceRow["msgid"])];
                }
                else
                {
                    DataRow parentRow = this.resultTable.NewRow();
                    DataRow templateRow = this.messageTable.Select("msgcat = 'W' and msgitem = " + newRow["msgid"] + " and msgref = 'CalculationLink'")[0];
                    for (int k = 0; k < this.resultTable.Columns.Count - 1; k++)
                    {
                        parentRow[k] = templateRow[k];
                    }
                    this.resultTable.Rows.Add(parentRow);

                    newRow["ParentId"] = parentRow["CodeMsgID"];
                    parentIds[Convert.ToString(sourceRow["msgid"])] = Convert.ToInt32(parentRow["CodeMsgID"]);
                }

                if (this.viewMode == "L")
                {
                    if (Convert.ToInt32(newRow["CodeMsgID"]) == this.selectedMessageId)
                    {
                        newRow["CodePriority"] = 100;
                        this.Text = "Instance severity = " + newRow["msgitem"].ToString();
                    }
                    else if (Convert.ToDouble(newRow["msgpriority"]) == -1d)
                    {
                        newRow["msgpriority8"] = "+low";
                    }
                    else if (Convert.ToDouble(newRow["msgpriority"]) == 1d)
                    {
                        newRow["msgpriority8"] = "+high";
                    }
                    else
                    {
                        newRow["msgpriority8"] = Convert.ToDouble(newRow["msgpriority"]).ToString();
                    }
                }
                else
                {
                    if (Convert.ToInt32(newRow["CodeMsgID"]) == this.selectedMessageId)
                    {
                        this.Text = "QPack = " + newRow["msgitem"].ToString();
                    }
                }
            }

            this.resultTable.EndLoadData();

            DataSet dataSet = new DataSet();
            dataSet.Tables.Add(this.resultTable);
            dataSet.Relations.Add(new DataRelation("Children",
            this.resultTable.Columns["CodeMsgID"],
            this.resultTable.Columns["ParentId"]));

            this.codificationMenuItem.Click += new System.EventHandler(this.OnMenuItemClick);
            this.referenceMenuItem.Click += new System.EventHandler(this.OnMenuItemClick);

            this.gridView.MasterTemplate.AllowAddNewRow = false;
            this.gridView.MasterTemplate.AllowDragToGroup = false;
            this.gridView.MasterTemplate.EnableFiltering = false;

            this.gridView.ContextMenuOpening += new Telerik.WinControls.UI.ContextMenuOpeningEventHandler(this.OnGridContextMenuOpening);
            this.gridView.RowFormatting += new Telerik.WinControls.UI.RowFormattingEventHandler((object formatSender, Telerik.WinControls.UI.RowFormattingEventArgs args) =>
            {
                if (Convert.ToInt32(args.RowElement.RowInfo.Cells["CodeMsgID"].Value) == this.selectedMessageId)
                {
                    args.RowElement.ForeColor = System.Drawing.Color.Purple;
                }
                else
                {
                    args.RowElement.ForeColor = System.Drawing.Color.Black;
                }

                if (args.RowElement.RowVisualState == Telerik.WinControls.UI.GridRowElement.RowVisualStates.Selected ||
                    args.RowElement.RowVisualState == Telerik.WinControls.UI.GridRowElement.RowVisualStates.Current ||
                    args.RowElement.RowVisualState == Telerik.WinControls.UI.GridRowElement.RowVisualStates.FocusedSelected)
                {
                    args.RowElement.ResetValue(LightVisualElement.DrawFillProperty, ValueResetFlags.Local);
                    args.RowElement.ResetValue(LightVisualElement.NumberOfColorsProperty, ValueResetFlags.Local);
                    args.RowElement.ResetValue(LightVisualElement.BackColorProperty, ValueResetFlags.Local);
                }
                else
                {
                    if (Convert.ToInt32(args.RowElement.RowInfo.Cells["msgcat8"].Value) == 1 ||
                        Convert.ToInt32(args.RowElement.RowInfo.Cells["Success"].Value) == 1)
                    {
                        args.RowElement.DrawFill = true;
                        args.RowElement.NumberOfColors = 1;
                        args.RowElement.BackColor = Color.FromArgb(242, 242, 242);
                    }
                    else if (Convert.ToInt32(args.RowElement.RowInfo.Cells["CodeMessage"].Value) == 1)
                    {
                        args.RowElement.DrawFill = true;
                        args.RowElement.NumberOfColors = 1;
                        args.RowElement.BackColor = Color.FromArgb(254, 236, 244);
                    }
                    else if (Convert.IsDBNull(args.RowElement.RowInfo.Cells["Ready"].Value) == false && Convert.ToInt32(args.RowElement.RowInfo.Cells["Ready"].Value) == 1)
                    {
                        args.RowElement.DrawFill = true;
                        args.RowElement.NumberOfColors = 1;
                        args.RowElement.BackColor = Color.LightCyan;
                    }
                    else
                    {
                        args.RowElement.ResetValue(LightVisualElement.DrawFillProperty, ValueResetFlags.Local);
                        args.RowElement.ResetValue(LightVisualElement.NumberOfColorsProperty, ValueResetFlags.Local);
                        args.RowElement.ResetValue(LightVisualElement.BackColorProperty, ValueResetFlags.Local);
                    }
                }
            });

            this.gridView.ToolTipTextNeeded += new
                Telerik.WinControls.ToolTipTextNeededEventHandler(this.OnGridToolTipTextNeeded);

            this.gridView.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler((object clickSender, Telerik.WinControls.UI.GridViewCellEventArgs args) =>
            {
                if (args.Column.Name == "msgitem" || args.Column.Name.StartsWith("M_"))
                {
                    DataRowView rowView = args.Row.DataBoundItem as DataRowView;
                    if (rowView != null)
                    {
                        Telerik.WinControls.UI.RadTreeNode node = this.linkEditor.FindNodeByPath(rowView["tagkey"].ToString());


                        if (node == null)
                        {
                            return;
                        }

                        this.linkEditor.SelectNode(node);
                    }
                }
            });

            this.gridView.MasterTemplate.Columns.Add("CodeMsgID", "CodeMsgID", "CodeMsgID");
            this.gridView.MasterTemplate.Columns.Add("ParentId", "ParentId", "ParentId");
            this.gridView.MasterTemplate.Columns.Add("msgitem", "messages", "msgitem");
            this.gridView.MasterTemplate.Columns.Add("msgid", "msgid", "msgid");
            this.gridView.MasterTemplate.Columns.Add("CodePriority", "CodePriority", "CodePriority");
            this.gridView.MasterTemplate.Columns.Add("msgcat", "msgcat", "msgcat");

            this.gridView.MasterTemplate.Columns.Add("msgcat8", "msgcat8", "msgcat8");

            this.gridView.MasterTemplate.Columns.Add("Success", "Success", "Success");
            this.gridView.MasterTemplate.Columns.Add("Ready", "Ready", "Ready");
            this.gridView.MasterTemplate.Columns.Add("CodeMessage", "CodeMessage", "CodeMessage");

            this.gridView.MasterTemplate.Columns["CodeMsgID"].IsVisible = false;
            this.gridView.MasterTemplate.Columns["ParentId"].IsVisible = false;

            this.gridView.MasterTemplate.Columns["msgitem"].ReadOnly = true;
            this.gridView.MasterTemplate.Columns["msgitem"].Width = 250;
            this.gridView.MasterTemplate.Columns["msgitem"].AllowFiltering = false;
            this.gridView.MasterTemplate.Columns["msgitem"].AllowSort = false;

            this.gridView.MasterTemplate.Columns["msgid"].IsVisible = false;
            this.gridView.MasterTemplate.Columns["CodePriority"].IsVisible = false;
            this.gridView.MasterTemplate.Columns["msgcat"].IsVisible = false;
            this.gridView.MasterTemplate.Columns["msgcat8"].IsVisible = false;
            this.gridView.MasterTemplate.Columns["Success"].IsVisible = false;
            this.gridView.MasterTemplate.Columns["Ready"].IsVisible = false;
            this.gridView.MasterTemplate.Columns["CodeMessage"].IsVisible = false;

            this.gridView.MasterTemplate.SortDescriptors.Add("CodePriority", System.ComponentModel.
             ListSortDirection.Ascending);

            this.gridView.MasterTemplate.SortDescriptors.Add("msgcat", System.ComponentModel.
             ListSortDirection.Ascending);

            if (this.viewMode == "L")
            {
                this.gridView.MasterTemplate.Columns.Add("MsgLogID", string.Empty, "MsgLogID");
                this.gridView.MasterTemplate.Columns["MsgLogID"].MaxWidth = 15;
                this.gridView.MasterTemplate.Columns["MsgLogID"].Width = 15;
                this.gridView.MasterTemplate.Columns["MsgLogID"].TextAlignment = ContentAlignment.MiddleCenter;
            }


            for (int columnIndex = 0; columnIndex < this.columnTable.Rows.Count; columnIndex++)
            {
                DataRow columnRow = this.columnTable.Rows[columnIndex];
                Telerik.WinControls.UI.GridViewTextBoxColumn column = new Telerik.WinControls.UI.GridViewTextBoxColumn("M_" + columnRow["msgref"].ToString(), "M_" + columnRow["msgref"].ToString());
                column.HeaderText = columnRow["headertext"].ToString();

                column.Width = 50;
                column.TextAlignment = ContentAlignment.MiddleRight;
                column.AllowResize = true;
                column.AutoSizeMode = BestFitColumnMode.DisplayedDataCells;

                column.AllowSort = false;
                column.ReadOnly = true;

                this.gridView.MasterTemplate.Columns.Add(column);

                column = new Telerik.WinControls.UI.GridViewTextBoxColumn("T_" + columnRow["msgref"].ToString(), "T_" + columnRow["msgref"].ToString());
                column.IsVisible = false;

                this.gridView.MasterTemplate.Columns.Add(column);

                column = new Telerik.WinControls.UI.GridViewTextBoxColumn("S_" + columnRow["msgref"].ToString(), "S_" + columnRow["msgref"].ToString());
                column.IsVisible = false;

                this.gridView.MasterTemplate.Columns.Add(column);
            }

            this.gridView.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            this.gridView.DataSource = dataSet;
            this.gridView.DataMember = "CodeMessage";
            this.gridView.AutoGenerateHierarchy = true;
            this.gridView.TableElement.ShowSelfReferenceLines = true;

            this.gridView.MasterTemplate.ExpandAll();
        });
        ((System.ComponentModel.ISupportInitialize)(this.gridView.MasterTemplate)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
        this.bottomPanel.ResumeLayout(false);
        this.bottomPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.statusLabel)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        this.ResumeLayout(false);
    }
}
