using System;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Resources;
using System.IO;
using System.Collections;
using System.ComponentModel;

using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI.TabbedForm;
using Telerik.WinControls.UI.Localization;

using FarPoint.Win.Spread;
using InstantXbrl;

public sealed partial class CellLinkEditorForm : RadForm
{
    #region Subs related to gridview

    private void InitializeGrid()
    {
        this.gridView.Templates.Clear();
        this.gridView.AllowColumnHeaderContextMenu = false;
        this.gridView.AllowCellContextMenu = true;

        this.gridView.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
        this.gridView.MasterTemplate.AllowEditRow = true;
        this.gridView.MasterTemplate.EnableSorting = true;
        this.gridView.AutoGenerateColumns = false;
        this.gridView.MasterTemplate.AllowColumnResize = true;
        this.gridView.MasterTemplate.Columns.Clear();
        this.gridView.MasterTemplate.AllowDeleteRow = false;
        this.gridView.MasterTemplate.AllowCellContextMenu = true;
        this.gridView.MasterTemplate.ShowFilteringRow = false;
        this.gridView.MasterTemplate.AllowColumnReorder = false;
        this.gridView.MasterTemplate.Columns.Add(CellLinkConstants.str_FldID, CellLinkConstants.str_FldID, CellLinkConstants.str_FldID);
        this.gridView.MasterTemplate.Columns.Add(CellLinkConstants.str_NodeID, CellLinkConstants.str_NodeID, CellLinkConstants.str_NodeID);
        this.gridView.MasterTemplate.Columns.Add(CellLinkConstants.str_FldMemberName, CellLinkConstants.str_Fld42, CellLinkConstants.str_FldMemberName);
        this.gridView.MasterTemplate.Columns.Add(CellLinkConstants.str_SortNo, CellLinkConstants.str_SortNo, CellLinkConstants.str_SortNo);
        this.gridView.MasterTemplate.Columns.Add(CellLinkConstants.str_BaseDimTag, CellLinkConstants.str_BaseDimTag, CellLinkConstants.str_BaseDimTag);
        this.gridView.MasterTemplate.Columns.Add(CellLinkConstants.str_LineType, CellLinkConstants.str_LineType, CellLinkConstants.str_LineType);
        this.gridView.MasterTemplate.Columns.Add(CellLinkConstants.str_MemberType, CellLinkConstants.str_MemberType, CellLinkConstants.str_MemberType);
        this.gridView.MasterTemplate.Columns.Add(CellLinkConstants.str_FldNodeType, CellLinkConstants.str_FldNodeType, CellLinkConstants.str_FldNodeType);
        this.gridView.MasterTemplate.Columns.Add(CellLinkConstants.str_IsMultiValues, CellLinkConstants.str_IsMultiValues, CellLinkConstants.str_IsMultiValues);
        this.gridView.MasterTemplate.Columns.Add(CellLinkConstants.str_IsMultiValuesInherit, CellLinkConstants.str_IsMultiValuesInherit, CellLinkConstants.str_IsMultiValuesInherit);

        this.gridView.MasterTemplate.Columns[CellLinkConstants.str_FldID].IsVisible = false;
        this.gridView.MasterTemplate.Columns[CellLinkConstants.str_NodeID].IsVisible = false;
        this.gridView.MasterTemplate.Columns[CellLinkConstants.str_FldMemberName].ReadOnly = true;
        this.gridView.MasterTemplate.Columns[CellLinkConstants.str_FldMemberName].Width = 350;
        this.gridView.MasterTemplate.Columns[CellLinkConstants.str_FldMemberName].AllowFiltering = false;
        this.gridView.MasterTemplate.Columns[CellLinkConstants.str_FldMemberName].AllowSort = false;
        this.gridView.MasterTemplate.Columns[CellLinkConstants.str_SortNo].IsVisible = false;
        this.gridView.MasterTemplate.Columns[CellLinkConstants.str_BaseDimTag].IsVisible = false;
        this.gridView.MasterTemplate.Columns[CellLinkConstants.str_LineType].IsVisible = false;
        this.gridView.MasterTemplate.Columns[CellLinkConstants.str_MemberType].IsVisible = false;
        this.gridView.MasterTemplate.Columns[CellLinkConstants.str_FldNodeType].IsVisible = false;
        this.gridView.MasterTemplate.Columns[CellLinkConstants.str_IsMultiValues].IsVisible = false;
        this.gridView.MasterTemplate.Columns[CellLinkConstants.str_IsMultiValuesInherit].IsVisible = false;

        this.gridView.MasterTemplate.SortDescriptors.Add(CellLinkConstants.str_BaseDimTag, System.ComponentModel.ListSortDirection.Ascending);
        this.gridView.MasterTemplate.SortDescriptors.Add(CellLinkConstants.str_LineType, System.ComponentModel.ListSortDirection.Ascending);

        for (int i = 0; i < this.columnTable.Rows.Count; i++)
        {
            DataRow row = this.columnTable.Rows[i];

            GridViewTextBoxColumn colDynamic1 = new GridViewTextBoxColumn(CellLinkConstants.str_IDFixedText + ValueConverter.ExpToStr(row[CellLinkConstants.str_FldElementName]), CellLinkConstants.str_IDFixedText + ValueConverter.ExpToStr(row[CellLinkConstants.str_FldElementName]));
            colDynamic1.HeaderText = ValueConverter.ExpToStr(row[CellLinkConstants.str_FldElementName + CellLinkConstants.str_LabelText]);
            colDynamic1.Width = 70;
            colDynamic1.TextAlignment = ContentAlignment.MiddleRight;
            colDynamic1.AllowResize = true;
            colDynamic1.AutoSizeMode = BestFitColumnMode.DisplayedCells;
            colDynamic1.AllowSort = false;
            colDynamic1.ReadOnly = false;
            this.gridView.MasterTemplate.Columns.Add(colDynamic1);

            GridViewTextBoxColumn colDynamic2 = new GridViewTextBoxColumn(CellLinkConstants.str_IDFixedKeyIDText + ValueConverter.ExpToStr(row[CellLinkConstants.str_FldElementName]), CellLinkConstants.str_IDFixedKeyIDText + ValueConverter.ExpToStr(row[CellLinkConstants.str_FldElementName]));
            colDynamic2.IsVisible = false;
            this.gridView.MasterTemplate.Columns.Add(colDynamic2);

            GridViewTextBoxColumn colDynamic3 = new GridViewTextBoxColumn(CellLinkConstants.str_DTText + ValueConverter.ExpToStr(row[CellLinkConstants.str_FldElementName]), CellLinkConstants.str_DTText + ValueConverter.ExpToStr(row[CellLinkConstants.str_FldElementName]));
            colDynamic3.IsVisible = false;
            this.gridView.MasterTemplate.Columns.Add(colDynamic3);
        }

        this.gridView.DataSource = this.dataSet;
        this.gridView.DataMember = CellLinkConstants.str_InputTag;

        this.gridView.AutoGenerateHierarchy = true;
        this.gridView.TableElement.ShowSelfReferenceLines = true;

        this.activeFilter.Operator = FilterOperator.IsEqualTo;
        this.activeFilter.IsFilterEditor = true;
        this.gridView.Columns[CellLinkConstants.str_SortNo].FilterDescriptor = this.activeFilter;

        string str_NameFilter = string.Empty;
        if (this.mainTree.SelectedNode.Parent == null) //ルート
        {
            str_NameFilter = GetThirdSegment(this.mainTree.SelectedNode.Name);
        }
        else
        {
            str_NameFilter = GetThirdSegment(this.mainTree.SelectedNode.RootNode.Name);
        }
        this.activeFilter.Value = str_NameFilter;

        if (this.gridView.MasterTemplate.DataView.Count > 0)
        {
            this.gridView.MasterTemplate.DataView[0].IsExpanded = true;
            for (int i = 0; i < this.gridView.MasterTemplate.DataView[0].ChildRows.Count; i++)
            {
                this.gridView.MasterTemplate.DataView[0].ChildRows[i].IsExpanded = true;
            }
        }
    }

    private void ConfigureSecondaryGrid()
    {
        this.gridContexts.AutoGenerateColumns = false;
        this.gridContexts.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
        this.gridContexts.DataSource = this.contextTable;
    }
    #endregion

    #region "Events related to Form"

    private void ToggleSidePanel(object sender, EventArgs e)
    {
        this.panelHelp.Visible = !this.panelHelp.Visible;
    }

    private void OnOpenFileClick(object sender, EventArgs e)
    {
        this.openFileDialog.Filter = CellLinkConstants.Excel_File_Filter;
        this.openFileDialog.FileName = string.Empty;
        if (this.openFileDialog.ShowDialog() == DialogResult.OK)
        {
            this.textBoxPath.Text = this.openFileDialog.FileName;
            this.outputPath = this.openFileDialog.FileName;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                this.spreadSheet.OpenExcel(this.outputPath);
            }
            catch (Exception ex)
            {
                MessageService.PromptError(ex);
            }
            this.Cursor = Cursors.Default;
            this.spreadSheet.AllowDrop = true;
        }
    }

    private void OnMarkSavedClick(object sender, EventArgs e)
    {
        this.Cursor = Cursors.WaitCursor;
        SaveData(false);
        hasChanges = false;
        this.Cursor = Cursors.Default;
    }

    private void OnCloseRequested(object sender, EventArgs e)
    {
        if (hasChanges)
        {
            DialogResult dlgRes = MessageService.PromptQuestion(CellLinkConstants.Message_SaveData);
            if (dlgRes == DialogResult.Yes)
            {
                SaveData(true);
                this.Close();
                return;
            }
            else if (dlgRes == DialogResult.No)
            {
                hasChanges = false;
                this.Close();
                return;
            }
        }
        else
        {
            this.Close();
        }
    }

    private void ShowBalanceSheet(object sender, EventArgs e)
    {
        CloseDocPreview();
        this.Cursor = Cursors.WaitCursor;
        ShowReport(Granularity.GenerationMode.BalanceSheet);
    }

    private void ShowProfitLoss(object sender, EventArgs e)
    {
        CloseDocPreview();
        this.Cursor = Cursors.WaitCursor;
        ShowReport(Granularity.GenerationMode.PL);
    }

    public void ShowReport(Granularity.GenerationMode RepType)
    {
        string tmpPath = System.IO.Path.GetTempPath() + "\\Preview" + System.DateTime.Now.ToString("yymmssff") + ".xls";
        if (ExportReport(RepType, tmpPath))
        {
            this.Cursor = Cursors.WaitCursor;
            DataTable dtbPreview = BuildDistinctTable();
            if (dtbPreview.Rows.Count <= 0)
            {
                ReportBase FinFunc = Granularity.GetFinancialReportFunction(dataSourcePath, spreadFilePath, tmpPath, ValueConverter.ExpToInt(baseTable.Rows[0]["FldStartYear"]), ValueConverter.ExpToInt(baseTable.Rows[0]["FldEndYear"]));
                dtbPreview = FinFunc.Validate();
            }
            if (dtbPreview != null && dtbPreview.Rows.Count > 0)
            {
                if (this.previewForm == null)
                {
                    this.previewForm = new ExportGridForm(dtbPreview, true, this, RepType);
                    this.previewForm.Show(this.Owner);
                }
                else
                {
                    this.previewForm.SetGridData(dtbPreview);
                    this.previewForm.Activate();
                    this.previewForm.BringToFront();
                }
                this.Cursor = Cursors.Default;
            }
            else
            {
                if (this.previewForm != null)
                {
                    this.CloseDocPreview();
                }
                this.Cursor = Cursors.Default;
                MessageBox.Show("Did not generate any preview data.", "Preview", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        this.Cursor = Cursors.Default;

    }

    private void UpdateDefaultItem(RadMenuItem menuItem)
    {
        this.splitButtonValidate.DefaultItem = menuItem;
        this.splitButtonValidate.Text = menuItem.Text;
        if (ValueConverter.ExpToStr(menuItem.Tag) == StringTable.Get(-1167385318))
        {
            this.splitButtonValidate.ImageIndex = 5;
        }
        else
        {
            this.splitButtonValidate.ImageIndex = 2;
        }
    }

    private void OpenProfitLossPreview(object sender, EventArgs e)
    {
        UpdateDefaultItem(this.menuItemCollapse);

        //FOR CREATE AND OPEN EXCEL PREVIEW
        string tmpPath = System.IO.Path.GetTempPath() + "\\Preview" + System.DateTime.Now.ToString("yymmssff") + ".xls";
        if (tmpPath == string.Empty)
        {
            return;
        }
        if (ExportReport(Granularity.GenerationMode.PL, tmpPath))
        {
            System.Diagnostics.Process.Start(tmpPath);

        }
        this.Cursor = Cursors.Default;
    }

    private void OpenBalanceSheetPreview(object sender, EventArgs e)
    {
        UpdateDefaultItem(this.menuItemExpand);
        //FOR CREATE AND OPEN EXCEL PREVIEW
        string tmpPath = System.IO.Path.GetTempPath() + "\\Preview" + System.DateTime.Now.ToString("yymmssff") + ".xls";
        if (tmpPath == string.Empty)
        {
            return;
        }
        if (ExportReport(Granularity.GenerationMode.BalanceSheet, tmpPath))
        {
            System.Diagnostics.Process.Start(tmpPath);
        }
        this.Cursor = Cursors.Default;
    }

    private void ExportBalanceSheet(object sender, EventArgs e)
    {
        UpdateDefaultItem(this.menuItemExportCsv);
        string str_Path = BuildExportPath(Granularity.GenerationMode.BalanceSheet);
        if (str_Path == string.Empty)
        {
            return;
        }
        this.Cursor = Cursors.WaitCursor;
        if (ExportReport(Granularity.GenerationMode.BalanceSheet, str_Path))
        {
            System.Diagnostics.Process.Start(str_Path);
        }
        this.Cursor = Cursors.Default;
    }

    private void ExportProfitLoss(object sender, EventArgs e)
    {
        UpdateDefaultItem(this.menuItemExportXml);
        string str_Path = BuildExportPath(Granularity.GenerationMode.PL);
        if (str_Path == string.Empty)
        {
            return;
        }
        this.Cursor = Cursors.WaitCursor;
        if (ExportReport(Granularity.GenerationMode.PL, str_Path))
        {
            System.Diagnostics.Process.Start(str_Path);
        }
        this.Cursor = Cursors.Default;
    }

    private void ShowAbout(object sender, EventArgs e)
    {
        AboutForm2 frmAbout = new AboutForm2();
        frmAbout.Show(this);
    }

    #endregion

    #region "Private fuctions within Form"

    string BuildExportPath(Granularity.GenerationMode RepType)
    {
        string str_DefaultFileName = this.languageCode.Replace(CellLinkConstants.str_Excel, string.Empty).Replace(CellLinkConstants.str_Excelx, string.Empty).Replace(CellLinkConstants.str_Excelm, string.Empty).Replace(CellLinkConstants.str_ExportFileNameMap, string.Empty).Replace(CellLinkConstants.str_ExportFileNameMapLower, string.Empty).Replace(CellLinkConstants.str_ExportFileNameMapUpper, string.Empty).Replace(CellLinkConstants.str_Xbrl, string.Empty).Replace(CellLinkConstants.str_ExportFileNamePreview, string.Empty);
        SaveFileDialog sfdMain = new SaveFileDialog();
        sfdMain.Title = CellLinkConstants.Message_SelectFileSavePath;
        if (Directory.Exists(this.currencyCode))
        {
            sfdMain.InitialDirectory = this.currencyCode;
        }
        else
        {
            sfdMain.InitialDirectory = CellLinkConstants.Excel_InitialDirectory;
        }

        sfdMain.FileName = str_DefaultFileName + CellLinkConstants.str_ExportFileNameMapLower + (reportType == Granularity.ReportScope.Consolidated ? CellLinkConstants.str_ExportFileNameFinalCons : CellLinkConstants.str_ExportFileNameFinalNonCons) + RepType.ToString() + CellLinkConstants.str_ExportFileNameMapLower + System.DateTime.Now.ToString(CellLinkConstants.str_ReportDateFormat) + CellLinkConstants.str_Excel;
        sfdMain.Filter = CellLinkConstants.Excel_File_Filter;
        sfdMain.FilterIndex = 2;
        sfdMain.RestoreDirectory = true;

        if (sfdMain.ShowDialog() == DialogResult.OK)
        {
            return sfdMain.FileName;
        }
        else
        {
            return string.Empty;
        }
    }

    bool ExportReport(Granularity.GenerationMode RepType, string SavePath)
    {
        this.Cursor = Cursors.WaitCursor;
        string strRes = string.Empty;
        this.contextTable.AcceptChanges();
        this.factView.AcceptChanges();
        this.baseTable.AcceptChanges();

        this.dataSource.GenerateCodeFile(this.detailTable, this.columnTable, this.unitTable, this.factView,
            this.dataSourcePath, this.entityName, RepType, this.checkBoxAutoSave.Checked, SavePath, out strRes);
        this.columnTable.DefaultView.RowFilter = string.Empty;
        this.unitTable.DefaultView.RowFilter = string.Empty;
        this.periodsTable.DefaultView.RowFilter = string.Empty;
        this.factsTable.DefaultView.RowFilter = string.Empty;
        this.factView.DefaultView.RowFilter = string.Empty;
        this.contextTable.DefaultView.RowFilter = string.Empty;

        if (strRes != string.Empty)
        {
            this.Cursor = Cursors.Default;
            MessageService.ConfirmDialog(strRes);
            this.Cursor = Cursors.WaitCursor;
            return false;
        }
        else
        {
            return true;
        }
    }

    private void OnSpreadDragOver(object sender, DragEventArgs e)
    {
        UpdateDragLabel();
        e.Effect = DragDropEffects.Move;
        Cell cell = GetCellUnderCursor();
        if (cell != null)
        {
            spreadSheet.ActiveSheet.SetActiveCell(cell.Row.Index, cell.Column.Index, false);
        }
    }

    private void OnSpreadDragDrop(object sender, DragEventArgs e)
    {
        if (currentDisplayText == string.Empty)
        {
            hasChanges = true;
            ApplyTreeSelection();
        }
    }

    private void OnEnterCell(object sender, EnterCellEventArgs e)
    {
        UpdateFactDetails();
    }

    private void UpdateFactDetails()
    {
        Cell cell = spreadSheet.ActiveSheet.ActiveCell;
        if (cell == null)
        {
            return;
        }
        Hashtable hashtable = cell.Tag as Hashtable;
        currentField = new FieldInfo();
        if (hashtable != null)
        {
            DataRow dataRow = this.dataSource.GetRelationsTable().Rows.Find(ValueConverter.ExpToDec(hashtable[CellLinkConstants.str_FldPropertyNodeID]));
            if (dataRow != null)
            {
                currentField.ID = ValueConverter.ExpToStr(hashtable[CellLinkConstants.str_FldFactTaggingID]);
                currentField.ElementName = ValueConverter.ExpToStr(dataRow[CellLinkConstants.str_FldElementName]);
                currentField.Location = BuildCellKey(cell, spreadSheet.ActiveSheet.SheetName);
                currentField.DisplayName = ValueConverter.ExpToStr(dataRow[CellLinkConstants.str_FldPropertyName]);

                DataRow drPeriod = this.columnTable.Rows.Find(ValueConverter.ExpToStr(hashtable[CellLinkConstants.str_FldElementPeriod]));
                if (drPeriod != null)
                    currentField.Period = new PropertyItem(ValueConverter.ExpToStr(drPeriod[CellLinkConstants.str_FldPropertyName]), ValueConverter.ExpToStr(hashtable[CellLinkConstants.str_FldElementPeriod]));
                else
                    currentField.Period = new PropertyItem(string.Empty, string.Empty);

                DataRow drUnit = this.unitTable.Rows.Find(ValueConverter.ExpToStr(hashtable[CellLinkConstants.str_FldElementUnit]));
                if (drUnit != null)
                    currentField.Unit = new PropertyItem(ValueConverter.ExpToStr(drUnit[CellLinkConstants.str_FldMemberID]), ValueConverter.ExpToStr(hashtable[CellLinkConstants.str_FldElementUnit]));
                else
                    currentField.Unit = new PropertyItem(string.Empty, string.Empty);

                DataRow drPre = this.periodsTable.Rows.Find(ValueConverter.ExpToDec(hashtable[CellLinkConstants.str_FldPrecision]));
                if (drPre != null)
                    currentField.Precision = new PropertyItem(ValueConverter.ExpToStr(drPre[CellLinkConstants.str_FldOptionText]), ValueConverter.ExpToStr(hashtable[CellLinkConstants.str_FldPrecision]));
                else
                    currentField.Precision = new PropertyItem(string.Empty, string.Empty);

                currentField.PeriodList = this.propertyItems;
                currentField.UnitList = this.selectedPropertyItems;
                currentField.PrecisionList = this.allPropertyItems;
                currentField.ElementDetails = BuildElementDefinition(dataRow);
            }
        }
        fieldPropertyGrid.SelectedObject = currentField;
    }

    public ElementDefinition BuildElementDefinition(DataRow drElementRow)
    {
        ElementDefinition objElementDetails = new ElementDefinition();
        if (drElementRow != null)
        {
            objElementDetails.Abstract = ValueConverter.ExpToBool(drElementRow["fld_is_abstract"]).ToString().ToLower();
            objElementDetails.Balance = ValueConverter.ExpToStr(drElementRow["fld_balance_type"]);
            objElementDetails.DataType = ValueConverter.ExpToStr(drElementRow["fld_value_type"]);
            objElementDetails.ElementID = ValueConverter.ExpToStr(drElementRow["fld_property_name"]);
            objElementDetails.ElementName = ValueConverter.ExpToStr(drElementRow["fld_element_name"]);
            objElementDetails.ElemType = ValueConverter.ExpToStr(drElementRow["fld_element_type"]);
            objElementDetails.Nillable = ValueConverter.ExpToBool(drElementRow["fld_is_nillable"]).ToString().ToLower();
            objElementDetails.ParentTuple = ValueConverter.ExpToStr(drElementRow["fld_parent_tuple"]);
            objElementDetails.PeriodType = ValueConverter.ExpToStr(drElementRow["fld_period_type"]);
            objElementDetails.TupleChild = ValueConverter.ExpToBool(drElementRow["fld_is_tuple_child"]).ToString().ToLower();
            objElementDetails.DisplayName = ValueConverter.ExpToStr(drElementRow["fld_display_name"]);
            this.searchTextBox.Text = ValueConverter.ExpToStr(drElementRow["fld_full_element_name"]);
        }
        return objElementDetails;
    }

    #endregion // "Private fuctions within Form"

    #region "Events related to treeview"

    private void SetNodeHighlightByName(string name, bool IsActive)
    {
        RadTreeNode mapNode = FindNodeByPath(name);
        if (mapNode != null)
        {
            if (IsActive)
            {
                mapNode.ForeColor = Color.FromArgb(0, 0, 150);
                mapNode.ToolTipText = CellLinkConstants.str_BaseDimensionNodeActiveText;
            }
            else
            {
                mapNode.ForeColor = Color.Black;
                mapNode.ToolTipText = CellLinkConstants.str_BaseDimensionNodeNonActiveText;
            }
        }
    }

    private void SetNodeHighlight(RadTreeNode tn, bool IsActive)
    {
        if (IsActive)
        {
            tn.ForeColor = Color.FromArgb(0, 0, 150);
            tn.ToolTipText = CellLinkConstants.str_BaseDimensionNodeActiveText;
        }
        else
        {
            tn.ForeColor = Color.Black;
            tn.ToolTipText = CellLinkConstants.str_BaseDimensionNodeNonActiveText;
        }
    }

    private void OnNodeFormatting(object sender, TreeNodeFormattingEventArgs e)
    {
        if (ValueConverter.ExpToStr(e.Node.Tag).Trim() != string.Empty)
        {
            string savedLocation = ExtractTagValue(ValueConverter.ExpToStr(e.Node.Tag), GetFirstSegment(e.Node.Name));
            if (savedLocation != string.Empty)
            {
                if (savedLocation == CellLinkConstants.Excel_Column_MaxIndex)
                {
                    savedLocation = CellLinkConstants.Excel_Column_MaxText;
                }
                e.NodeElement.ContentElement.Text = CellLinkConstants.str_StarText + savedLocation + CellLinkConstants.str_StarHyphenText + e.Node.Text;
            }
        }
    }

    private string ExtractTagValue(string Tag, string key)
    {
        Tag = Tag.Trim();
        char[] splitHint = { '>' };
        string[] strArray = Tag.Split(splitHint);
        string Location = strArray[strArray.Length - 1];
        if (Location.Contains(CellLinkConstants.ColonText + key))
        {
            Location = Location.Replace(CellLinkConstants.ColonText + key, string.Empty);
        }
        else
        {
            Location = string.Empty;
        }
        return Location;
    }

    private void OnTreeDragEnter(object sender, DragEventArgs e)
    {
        e.Effect = DragDropEffects.Move;
        UpdateDragLabel();
    }

    private void OnTreeDragDenied(object sender, DragEventArgs e)
    {
        e.Effect = DragDropEffects.None;
    }

    private void OnTreeContextMenuOpening(object sender, TreeViewContextMenuOpeningEventArgs e)
    {
        if (e.Node == null || e.Node.Level == 0)
        {
            e.Cancel = true;
            return;
        }

        this.currentNode = e.Node;
        this.insertRowItem.Visibility = ElementVisibility.Visible;
        this.deleteRowItem.Visibility = ElementVisibility.Visible;
        this.deleteRowItem.Enabled = false;
        this.insertRowItem.Enabled = false;
        string savedLocation = ExtractTagValue(ValueConverter.ExpToStr(this.currentNode.Tag), GetFirstSegment(this.currentNode.Name));
        if (savedLocation != string.Empty)
        {
            this.insertRowItem.Enabled = true;
            if (savedLocation != CellLinkConstants.Excel_Column_MaxIndex)
            {
                this.deleteRowItem.Enabled = true;
            }
        }
        this.menuItemGridPaste.Enabled = ValueConverter.ExpToBool(GetNinthSegmentValue(e.Node.Name));
        DataRow dr = FindFirstRow(this.detailTable, CellLinkConstants.str_NodeIDFilter + GetNodePath(e.Node) + CellLinkConstants.str_Quote);
        this.activeRow = dr;
    }

    private void OnContextMenuClosing(object sender, CancelEventArgs e)
    {
    }

    private void OnTreeMouseDown(object sender, RadTreeViewMouseEventArgs e)
    {
        if (Control.MouseButtons == MouseButtons.Left)
        {
            if (spreadSheet.Visible)
            {
                this.currentDisplayText = string.Empty;
                this.activeTreeKind = DragSource.MainTree;
                ValidateNode(e.Node);
                StartHoverTimer();
            }
        }
        else if (Control.MouseButtons == MouseButtons.Right)
        {
            this.currentNode = e.Node;
        }
    }

    private void OnTreeSelectionChanged(object sender, RadTreeViewEventArgs e)
    {
        this.Cursor = Cursors.WaitCursor;
        if (spreadSheet.Visible && sheetSplitPanel.Collapsed)
        {
            sheetSplitPanel.Collapsed = false;
            pageSheet.Item.Visibility = ElementVisibility.Visible;
        }
        else if (!spreadSheet.Visible)
        {
            sheetSplitPanel.Collapsed = true;
            pageSheet.Item.Visibility = ElementVisibility.Collapsed;
        }
        if (mainTree.SelectedNode != null)
        {
            if (!isDirty)
            {
                PushHistory(mainTree.SelectedNode);
            }
            isDirty = false;
            DataRow row = this.dataSource.GetRelationsTable().Rows.Find(GetSixthSegmentValue(mainTree.SelectedNode.Name));
            propertyGrid.SelectedObject = BuildElementDefinition(row);
            if (this.gridView.Visible && this.gridView.DataSource != null)
            {
                //Show Dimension Member Listing for Selected Node (based on Base parent)
                string str_FilterByBaseDim = string.Empty;
                if (mainTree.SelectedNode.Parent == null)
                {
                    str_FilterByBaseDim = GetThirdSegment(mainTree.SelectedNode.Name);
                }
                else
                {
                    str_FilterByBaseDim = GetThirdSegment(mainTree.SelectedNode.RootNode.Name);
                }
                if (ValueConverter.ExpToStr(this.activeFilter.Value) != str_FilterByBaseDim)
                {
                    try
                    {

                        this.activeFilter.Value = str_FilterByBaseDim;
                        if (this.gridView.MasterTemplate.DataView.Count > 0)
                        {
                            this.gridView.MasterTemplate.DataView[0].IsSelected = true;
                            this.gridView.MasterTemplate.DataView[0].IsExpanded = true;
                            for (int i = 0; i < this.gridView.MasterTemplate.DataView[0].ChildRows.Count; i++)
                            {
                                this.gridView.MasterTemplate.DataView[0].ChildRows[i].IsExpanded = true;
                            }
                        }
                        SelectNodeInGrid();
                    }
                    catch (Exception)
                    {
                        RecreateGrid();
                        SelectNodeInGrid();
                    }
                }
                else
                {
                    if (mainTree.SelectedNode.Parent != null && Control.MouseButtons != MouseButtons.Right)
                    {
                        SelectNodeInGrid();
                    }
                }
            }
        }
        this.Cursor = Cursors.Default;
    }

    #endregion
}
