using System.Data;

public sealed partial class CellLinkEditorForm : Telerik.WinControls.UI.RadForm
{
    private System.ComponentModel.IContainer components;
    private Telerik.WinControls.UI.Docking.RadDock dockManager;
    private Telerik.WinControls.UI.Docking.DocumentWindow documentWindow;
    private Telerik.WinControls.UI.Docking.ToolTabStrip toolTabStrip;
    private Telerik.WinControls.UI.Docking.ToolWindow toolWindow;
    private Telerik.WinControls.UI.Docking.DocumentContainer documentContainer;
    private Telerik.WinControls.UI.Docking.DocumentTabStrip documentTabStrip;
    private FarPoint.Win.Spread.FpSpread spreadSheet;
    private FarPoint.Win.Spread.SheetView sheetView;
    private System.Windows.Forms.ContextMenuStrip spreadContextMenuStrip;
    private System.Windows.Forms.ToolStripMenuItem clearMenuItem;
    private Telerik.WinControls.UI.RadContextMenu actionContextMenu;
    private Telerik.WinControls.UI.RadMenuItem insertRowItem;
    private Telerik.WinControls.UI.RadSplitContainer mainSplitContainer;
    private Telerik.WinControls.UI.SplitPanel leftSplitPanel;
    private Telerik.WinControls.UI.SplitPanel rightSplitPanel;
    private Telerik.WinControls.UI.RadPanel mainPanel;
    private Telerik.WinControls.UI.RadPageView mainPageView;
    private Telerik.WinControls.UI.RadPageViewPage pageSummary;
    private Telerik.WinControls.UI.RadPageViewPage pageSheet;
    private Telerik.WinControls.UI.RadPageViewPage pageDetails;
    private System.Windows.Forms.PropertyGrid fieldPropertyGrid;
    private Telerik.WinControls.UI.RadTextBox searchTextBox;
    private System.Windows.Forms.PropertyGrid propertyGrid;
    private Telerik.WinControls.UI.RadTreeView mainTree;
    private Telerik.WinControls.UI.SplitPanel sheetSplitPanel;
    private Telerik.WinControls.UI.RadTreeView thirdLevelTree;
    private Telerik.WinControls.UI.RadTreeView secondLevelTree;
    private Telerik.WinControls.UI.RadTreeView categoryTree;
    private System.Windows.Forms.ToolStripMenuItem menuItemReload;
    private Telerik.WinControls.UI.Docking.DocumentWindow documentWindowTables;
    private Telerik.WinControls.UI.RadGridView gridView;
    private Telerik.WinControls.UI.GridViewTemplate gridTemplate;
    private Telerik.WinControls.UI.RadMenuItem deleteRowItem;
    private Telerik.WinControls.UI.RadGridView gridFacts;
    private Telerik.WinControls.UI.RadPanel panelFacts;
    private Telerik.WinControls.UI.RadButton buttonFactsAdd;
    private Telerik.WinControls.UI.RadTextBox searchTextBox2;
    private Telerik.WinControls.UI.RadGridView gridContexts;
    private System.Windows.Forms.ToolStripMenuItem addMenuItem;
    private System.Windows.Forms.OpenFileDialog openFileDialog;
    private Telerik.WinControls.UI.RadPanel panelFilters;
    private Telerik.WinControls.UI.RadPanel panelOptions;
    private Telerik.WinControls.UI.RadTextBox textBoxPath;
    private Telerik.WinControls.UI.RadButton buttonBrowse;
    private Telerik.WinControls.UI.RadButton buttonCancel;
    private System.Windows.Forms.ImageList imageListIcons;
    private Telerik.WinControls.UI.RadSplitButton splitButtonExport;
    private Telerik.WinControls.UI.RadMenuItem menuItemExportCsv;
    private Telerik.WinControls.UI.RadMenuItem menuItemExportXml;
    private Telerik.WinControls.UI.RadSplitButton splitButtonValidate;
    private Telerik.WinControls.UI.RadMenuItem menuItemValidateAll;
    private Telerik.WinControls.UI.RadMenuItem menuItemValidateSelected;
    private Telerik.WinControls.UI.RadPageView pageViewDetails;
    private Telerik.WinControls.UI.RadPageViewPage pageDetailsFacts;
    private Telerik.WinControls.UI.RadPageViewPage pageDetailsContexts;
    private Telerik.WinControls.UI.RadPageViewPage pageDetailsUnits;
    private Telerik.WinControls.UI.RadMenuItem menuItemExpand;
    private Telerik.WinControls.UI.RadMenuItem menuItemCollapse;
    private Telerik.WinControls.UI.RadButton buttonRefresh;
    private System.Windows.Forms.ImageList iconList;
    private Telerik.WinControls.UI.RadPanel panelToolbar;
    private Telerik.WinControls.UI.RadMenuItem menuItemCopy;
    private Telerik.WinControls.UI.RadMenuItem menuItemPaste;
    private Telerik.WinControls.UI.RadMenuItem menuItemDelete;
    private Telerik.WinControls.UI.RadMenuItem menuItemRename;
    private Telerik.WinControls.UI.RadMenuItem menuItemProperties;
    private Telerik.WinControls.UI.RadButton buttonClose;
    private Telerik.WinControls.UI.RadLabel dragLabel;
    private System.Windows.Forms.Timer dragTimer;
    private Telerik.WinControls.RoundRectShape roundRectShape;
    private System.Windows.Forms.Timer autoSaveTimer;
    private Telerik.WinControls.UI.RadSplitContainer lowerSplitContainer;
    private Telerik.WinControls.UI.SplitPanel lowerLeftPanel;
    private Telerik.WinControls.UI.SplitPanel lowerRightPanel;
    private System.Windows.Forms.ImageList iconList2;
    private Telerik.WinControls.UI.RadPanel panelLower;
    private Telerik.WinControls.UI.RadDropDownList dropDownListPeriod;
    private Telerik.WinControls.UI.Docking.ToolWindow previewWindow;
    private Telerik.WinControls.UI.Docking.ToolTabStrip toolTabStripSide;
    private Telerik.WinControls.UI.RadSplitContainer sideSplitContainer;
    private System.Windows.Forms.FlowLayoutPanel flowPanelChecks;
    private System.Windows.Forms.ContextMenuStrip pickerMenu;
    private Telerik.WinControls.UI.RadContextMenu radContextMenuTree;
    private Telerik.WinControls.UI.RadMenuComboItem comboItemLanguage;
    private Telerik.WinControls.UI.RadMenuComboItem comboItemUnit;
    private Telerik.WinControls.UI.RadMenuSeparatorItem separatorItemFirst;
    private Telerik.WinControls.UI.RadMenuItem clearItem;
    private Telerik.WinControls.UI.RadMenuSeparatorItem separatorItemSecond;
    private Telerik.WinControls.UI.RadMenuItem menuItemRemoveNode;
    private Telerik.WinControls.UI.RadMenuItem menuItemRenameNode;
    private Telerik.WinControls.UI.RadMenuItem clearPendingItem;
    private Telerik.WinControls.UI.RadContextMenu radContextMenuGrid;
    private Telerik.WinControls.UI.RadMenuItem menuItemGridCopy;
    private Telerik.WinControls.UI.RadMenuItem menuItemGridPaste;
    private Telerik.WinControls.UI.RadButton buttonApply;
    private Telerik.WinControls.UI.RadPanel filterPanel;
    private Telerik.WinControls.UI.RadCheckBox checkBoxShowAll;
    private Telerik.WinControls.UI.RadCheckBox checkBoxShowEmpty;
    private Telerik.WinControls.UI.RadCheckBox checkBoxShowHidden;
    private Telerik.WinControls.UI.RadCheckBox checkBoxShowErrors;
    private Telerik.WinControls.UI.RadButton backButton;
    private Telerik.WinControls.UI.RadButton buttonClearAll;
    private Telerik.WinControls.UI.RadButton buttonInvert;
    private Telerik.WinControls.UI.RadTrackBar trackBarZoom;
    private Telerik.WinControls.UI.RadLabel labelZoom;
    private System.Windows.Forms.ContextMenuStrip actionMenu;
    private System.Windows.Forms.ToolStripMenuItem menuItemGlobalOpen;
    private System.Windows.Forms.ToolStripMenuItem menuItemGlobalSave;
    private System.Windows.Forms.ToolStripMenuItem menuItemGlobalExit;
    private Telerik.WinControls.UI.RadButton buttonHelp;
    private Telerik.WinControls.UI.RadPanel panelHelp;
    private Telerik.WinControls.UI.RadCheckBox checkBoxAutoSave;
    private SchemaLoader dataSource;
    private DragSource activeTreeKind;
    public bool isInitialized;
    public bool hasChanges;
    public Granularity.ReportScope reportType;
    public string projectCode;
    public string currentUserName;
    private string spreadFilePath;
    private string defaultUnit;
    private string cachedLabel;
    private string dataSourcePath;
    private string entityName;
    public string currencyCode;
    public string languageCode;
    private int decimalPlaces;
    private string outputPath;
    private DataAccessor dataLoader;
    public DataTable instanceTable;
    private DataTable baseTable;
    private DataTable factsTable;
    private DataTable columnTable;
    private DataTable unitTable;
    private DataTable periodsTable;
    private DataTable labelsTable;
    private DataTable factView;
    private DataTable contextTable;
    private DataTable detailTable;
    private DataTable linksTable;
    private DataSet dataSet;
    private System.Collections.Generic.Dictionary<string, string> parentLinks;
    private System.Collections.Generic.Dictionary<string, Telerik.WinControls.UI.RadTreeNode> nodesByKey;
    private System.Collections.Generic.Dictionary<string, Telerik.WinControls.UI.RadTreeNode> addedNodesByKey;
    private System.Collections.Generic.List<InstantXbrl.IPropertyListItem> propertyItems;
    private System.Collections.Generic.List<InstantXbrl.IPropertyListItem> selectedPropertyItems;
    private System.Collections.Generic.List<InstantXbrl.IPropertyListItem> allPropertyItems;
    private int loadedRowCount;
    private string selectedConcept;
    private string logBuffer;
    private Telerik.WinControls.Data.FilterDescriptor activeFilter;
    private ExportGridForm previewForm;
    private CellFormatter cellFormatter;
    private Telerik.WinControls.UI.RadTreeNode currentNode;
    private System.Collections.Generic.List<Telerik.WinControls.UI.RadTreeNode> navigationHistory;
    private int historyIndex;
    private InstantXbrl.FieldInfo currentField;
    private Telerik.WinControls.UI.GridDataCellElement activeCell;
    private DataRow activeRow;
    private object cellEditorSource;
    private int currentRowIndex;
    private string currentFilterText;
    private string currentDisplayText;
    private bool isDirty;
    private float[] zoomFactors;

    protected override void Dispose(bool disposing) { if (disposing && components != null) {components.Dispose();} base.Dispose(disposing); }

    public void LoadProject()
    {
        string _s = StringTable.Get(-1167382119) + projectCode + StringTable.Get(-1167382360);
        instanceTable = dataLoader.GetDataTable(_s);
        _s = StringTable.Get(-1167382351) + currentUserName + StringTable.Get(-1167381752);
        columnTable = dataLoader.GetDataTable(_s);
        _s = StringTable.Get(-1167381655);
        periodsTable = dataLoader.GetDataTable(_s);

        DataRow _r = periodsTable.NewRow();
        _r[StringTable.Get(-1167381608)] = StringTable.Get(-1167381516);
        _r[StringTable.Get(-1167381562)] = 0;
        periodsTable.Rows.InsertAt(_r, 0);
        _r = periodsTable.NewRow();
        _r[StringTable.Get(-1167381608)] = StringTable.Get(-1167381549);
        _r[StringTable.Get(-1167381562)] = 100;
        periodsTable.Rows.InsertAt(_r, 1);

        _s = StringTable.Get(-1167381977);
        unitTable = dataLoader.GetDataTable(_s);
        _s = StringTable.Get(-1167381950) + currentUserName + StringTable.Get(-1167388884);
        baseTable = dataLoader.GetDataTable(_s);
        _s = StringTable.Get(-1167381206) + currentUserName + StringTable.Get(-1167388884);
        factsTable = dataLoader.GetDataTable(_s);
        _s = StringTable.Get(-1167381149) + currentUserName + StringTable.Get(-1167381158);
        factView = dataLoader.GetDataTable(_s);
        _s = StringTable.Get(-1167381149) + currentUserName + StringTable.Get(-1167381107);
        contextTable = dataLoader.GetDataTable(_s);
        _s = StringTable.Get(-1167380996);
        labelsTable = dataLoader.GetDataTable(_s);

        DataRow _base = baseTable.Rows.Count > 0 ? baseTable.Rows[0] : baseTable.NewRow();
        defaultUnit = ValueConverter.ToText(_base[StringTable.Get(-1167381460)]);
        decimalPlaces = ValueConverter.ToInt32(_base[StringTable.Get(-1167381498)]);
        spreadFilePath = ValueConverter.ToText(_base[StringTable.Get(-1167390764)]);
        if (!spreadFilePath.Contains(StringTable.Get(-1167381487)))
        {
            spreadFilePath = System.Windows.Forms.Application.StartupPath + StringTable.Get(-1167388794) + spreadFilePath;
        }
        currencyCode = ValueConverter.ToText(_base[StringTable.Get(-1167381402)]);
        languageCode = ValueConverter.ToText(_base[StringTable.Get(-1167381387)]);
        dataSourcePath = ValueConverter.ToText(_base[StringTable.Get(-1167391943)]);
        entityName = ValueConverter.ToText(instanceTable.Rows[0][StringTable.Get(-1167381440)]);
        reportType = (Granularity.ReportScope)(ValueConverter.ToText(_base[StringTable.Get(-1167391775)]).ToLower() == StringTable.Get(-1167381418) ? 1 : 0);
        BuildTableSchemas();
    }

    public void BuildTableSchemas()
    {
        columnTable.Columns.Add(StringTable.Get(-1167381339));
        columnTable.Columns.Add(StringTable.Get(-1167381325));
        columnTable.Columns.Add(StringTable.Get(-1167381375), typeof(int));
        columnTable.Columns.Add(StringTable.Get(-1167381350), typeof(int));
        columnTable.PrimaryKey = new DataColumn[] { columnTable.Columns[StringTable.Get(-1167381257)] };

        unitTable.Columns.Add(StringTable.Get(-1167381307));
        unitTable.PrimaryKey = new DataColumn[] { unitTable.Columns[StringTable.Get(-1167381304)] };

        periodsTable.PrimaryKey = new DataColumn[] { periodsTable.Columns[StringTable.Get(-1167381285)] };

        linksTable.Columns.Add(StringTable.Get(-1167380684));
        linksTable.Columns.Add(StringTable.Get(-1167380677));
        linksTable.Columns.Add(StringTable.Get(-1167386398), typeof(int));
        linksTable.Columns.Add(StringTable.Get(-1167380726), typeof(int));
        linksTable.Columns.Add(StringTable.Get(-1167380706), typeof(int));
        linksTable.Columns.Add(StringTable.Get(-1167380638), typeof(int));
        linksTable.Columns.Add(StringTable.Get(-1167380622), typeof(decimal));
        linksTable.Columns.Add(StringTable.Get(-1167380670), typeof(System.Drawing.Color));
        linksTable.DefaultView.Sort = StringTable.Get(-1167380642);

        detailTable = new DataTable(StringTable.Get(-1167380566));
        detailTable.Columns.Add(StringTable.Get(-1167380602), typeof(int));
        detailTable.Columns.Add(StringTable.Get(-1167380597), typeof(int));
        detailTable.Columns.Add(StringTable.Get(-1167385722));
        detailTable.Columns.Add(StringTable.Get(-1167380582));
        detailTable.Columns.Add(StringTable.Get(-1167386448));
        detailTable.Columns.Add(StringTable.Get(-1167386431));
        detailTable.Columns.Add(StringTable.Get(-1167380502));
        detailTable.Columns.Add(StringTable.Get(-1167380486));
        detailTable.Columns.Add(StringTable.Get(-1167380534), typeof(int));
        detailTable.Columns.Add(StringTable.Get(-1167380515), typeof(int));
        detailTable.Columns.Add(StringTable.Get(-1167380945));
        detailTable.Columns.Add(StringTable.Get(-1167380933));
        detailTable.Columns.Add(StringTable.Get(-1167385745));
        detailTable.Columns.Add(StringTable.Get(-1167385788));
        detailTable.Columns.Add(StringTable.Get(-1167380982), typeof(int));
        detailTable.Columns.Add(StringTable.Get(-1167380966), typeof(int));
        detailTable.Columns.Add(StringTable.Get(-1167380886));
        detailTable.Columns.Add(StringTable.Get(-1167380867), typeof(int));
        detailTable.Columns.Add(StringTable.Get(-1167380927));
        detailTable.Columns.Add(StringTable.Get(-1167380907));
        detailTable.Columns.Add(StringTable.Get(-1167380829));
        detailTable.Columns.Add(StringTable.Get(-1167380811), typeof(double));
        detailTable.Columns.Add(StringTable.Get(-1167380858), typeof(int));
        detailTable.Columns.Add(StringTable.Get(-1167380844), typeof(int));
        detailTable.Columns.Add(StringTable.Get(-1167380767), typeof(int));

        foreach (DataRow _col in columnTable.Rows)
        {
            string _key = ValueConverter.ToText(_col[StringTable.Get(-1167380793)]);
            detailTable.Columns.Add(StringTable.Get(-1167380750) + _key);
            detailTable.Columns.Add(StringTable.Get(-1167380779) + _key);
            detailTable.Columns.Add(StringTable.Get(-1167384283) + _key, typeof(bool));
            detailTable.Columns.Add(StringTable.Get(-1167384265) + _key);
            detailTable.Columns.Add(StringTable.Get(-1167384318) + _key, typeof(int));
            detailTable.Columns.Add(StringTable.Get(-1167384311) + _key, typeof(int));
        }
        detailTable.PrimaryKey = new DataColumn[] { detailTable.Columns[StringTable.Get(-1167380602)] };
        dataSet.Tables.Add(detailTable);
        dataSet.Relations.Add(new DataRelation(StringTable.Get(-1167384293), detailTable.Columns[StringTable.Get(-1167380602)], detailTable.Columns[StringTable.Get(-1167380597)]));

        foreach (DataRow _col in columnTable.Rows)
        {
            _col[StringTable.Get(-1167381339)] = ValueConverter.ToDateTime(_col[StringTable.Get(-1167384211)]).ToString(StringTable.Get(-1167384195)) + StringTable.Get(-1167384246) + ValueConverter.ToDateTime(_col[StringTable.Get(-1167384239)]).ToString(StringTable.Get(-1167384195));
            _col[StringTable.Get(-1167381325)] = ValueConverter.ToDateTime(_col[StringTable.Get(-1167384211)]).ToString(StringTable.Get(-1167384157)) + StringTable.Get(-1167384139) + ValueConverter.ToDateTime(_col[StringTable.Get(-1167384239)]).ToString(StringTable.Get(-1167384157));
        }

        foreach (DataRow _fact in factsTable.Rows)
        {
            if (!ValueConverter.IsEmpty(_fact[StringTable.Get(-1167380945)]) && !ValueConverter.IsEmpty(_fact[StringTable.Get(-1167380486)]) && !ValueConverter.ToText(_fact[StringTable.Get(-1167380486)]).EndsWith(StringTable.Get(-1167384131) + ValueConverter.ToText(_fact[StringTable.Get(-1167380945)])))
            {
                parentLinks[ValueConverter.ToText(_fact[StringTable.Get(-1167380486)])] = ValueConverter.ToText(_fact[StringTable.Get(-1167380502)]) + StringTable.Get(-1167388858) + ValueConverter.ToText(_fact[StringTable.Get(-1167380945)]);
            }
        }

        if (baseTable.Rows.Count <= 0)
        {
            DataRow _newRow = baseTable.NewRow();
            currentUserName = System.Guid.NewGuid().ToString();
            _newRow[StringTable.Get(-1167391867)] = currentUserName;
            _newRow[StringTable.Get(-1167391856)] = projectCode;
            _newRow[StringTable.Get(-1167384180)] = StringTable.Get(-1167384165) + System.DateTime.Now.ToString(StringTable.Get(-1167384087)) + StringTable.Get(-1167384113);
            _newRow[StringTable.Get(-1167384105)] = System.DBNull.Value;
            baseTable.Rows.Add(_newRow);
        }
    }

    public void ImportSpreadsheetRows()
    {
        FarPoint.Win.Spread.SheetView _factsSheet = spreadSheet.Sheets.Find(StringTable.Get(-1167384520));
        FarPoint.Win.Spread.SheetView _viewSheet = spreadSheet.Sheets.Find(StringTable.Get(-1167384545));
        int _lastRow = 0;
        if (_factsSheet != null)
        {
            _lastRow = _factsSheet.GetLastNonEmptyRow(FarPoint.Win.Spread.NonEmptyItemFlag.Data);
            for (int _row = 0; _row <= _lastRow; _row++)
            {
                DataRow _r = factsTable.NewRow();
                for (int _col = 0; _col < factsTable.Columns.Count; _col++)
                {
                    _r[_col] = ValueConverter.ToText(_factsSheet.Cells[_row, _col].Value);
                }
                factsTable.Rows.Add(_r);
            }
        }
        if (_viewSheet != null)
        {
            _lastRow = _viewSheet.GetLastNonEmptyRow(FarPoint.Win.Spread.NonEmptyItemFlag.Data);
            for (int _row = 0; _row <= _lastRow; _row++)
            {
                DataRow _r = factView.NewRow();
                for (int _col = 0; _col < factView.Columns.Count; _col++)
                {
                    _r[_col] = ValueConverter.ToText(_viewSheet.Cells[_row, _col].Value);
                }
                factView.Rows.Add(_r);
            }
        }
        HighlightCells();
    }

    public void HighlightCells()
    {
        foreach (DataRow _r in factsTable.Rows)
        {
            FarPoint.Win.Spread.SheetView _sheet = spreadSheet.Sheets.Find(ExtractSheetName(ValueConverter.ToText(_r[StringTable.Get(-1167384503)])));
            int _row = ValueConverter.ToInt32(_r[StringTable.Get(-1167384409)]) - 1;
            int _col = ValueConverter.ToInt32(_r[StringTable.Get(-1167384403)]) - 1;
            if (_row >= 0 && _col >= 0)
            {
                FarPoint.Win.Spread.Cell _cell = _sheet.Cells[_row, _col];
                System.Collections.Hashtable _tag = _cell.Tag as System.Collections.Hashtable ?? new System.Collections.Hashtable();
                if (_tag[StringTable.Get(-1167384386)] == null)
                {
                    _tag[StringTable.Get(-1167384386)] = CellFormatter.Capture(_cell);
                }
                _tag[StringTable.Get(-1167385722)] = ValueConverter.ToText(_r[StringTable.Get(-1167385722)]);
                _tag[StringTable.Get(-1167384434)] = StringTable.Get(-1167386482);
                _cell.Tag = _tag;
                _cell.BackColor = System.Drawing.Color.FromArgb(244, 163, 51);
            }
        }
        foreach (DataRow _r in factView.Rows)
        {
            FarPoint.Win.Spread.SheetView _sheet = spreadSheet.Sheets.Find(ExtractSheetName(ValueConverter.ToText(_r[StringTable.Get(-1167384503)])));
            int _row = ValueConverter.ToInt32(_r[StringTable.Get(-1167384409)]) - 1;
            int _col = ValueConverter.ToInt32(_r[StringTable.Get(-1167384403)]) - 1;
            if (_row >= 0 && _col >= 0)
            {
                FarPoint.Win.Spread.Cell _cell = _sheet.Cells[_row, _col];
                System.Collections.Hashtable _tag = _cell.Tag as System.Collections.Hashtable ?? new System.Collections.Hashtable();
                if (_tag[StringTable.Get(-1167384386)] == null)
                {
                    _tag[StringTable.Get(-1167384386)] = CellFormatter.Capture(_cell);
                }
                _tag[StringTable.Get(-1167385722)] = ValueConverter.ToText(_r[StringTable.Get(-1167385722)]);
                _tag[StringTable.Get(-1167384434)] = StringTable.Get(-1167385604);
                _cell.Tag = _tag;
                _cell.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            }
        }
    }

    private void UpdateRowKeys()
    {
        foreach (DataRow _r in factsTable.Rows)
        {
            _r[StringTable.Get(-1167385693)] = ReadCellText(ValueConverter.ToText(_r[StringTable.Get(-1167384503)]), ValueConverter.ToInt32(_r[StringTable.Get(-1167384409)]), ValueConverter.ToInt32(_r[StringTable.Get(-1167384403)]));
        }
        foreach (DataRow _r in factView.Rows)
        {
            _r[StringTable.Get(-1167385693)] = ReadCellText(ValueConverter.ToText(_r[StringTable.Get(-1167384503)]), ValueConverter.ToInt32(_r[StringTable.Get(-1167384409)]), ValueConverter.ToInt32(_r[StringTable.Get(-1167384403)]));
        }
    }

    private void OnFormResized(object sender, System.EventArgs e) { if (base.Top < -500) { base.Top = 0; } if (base.WindowState == System.Windows.Forms.FormWindowState.Minimized) { this.Focus(); } }

    private void OnFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
        if (hasChanges) { System.Windows.Forms.DialogResult m_choice = MessageService.PromptQuestion(StringTable.Get(-1167383803)); if (m_choice == System.Windows.Forms.DialogResult.Yes) { SaveData(true); } else if (m_choice == System.Windows.Forms.DialogResult.Cancel) { e.Cancel = true; } else { return; } }
    }

    private void OnDockContextMenuDisplaying(object sender, Telerik.WinControls.UI.Docking.ContextMenuDisplayingEventArgs e) { e.Cancel = true; }

    private void ToggleSheetPanel()
    {
        if (spreadSheet.Visible == true)
        {
            sheetSplitPanel.Collapsed = false;
            pageSheet.Item.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            mainPageView.SelectedPage = pageSheet;
            UpdateFactDetails();
        }
        else
        {
            sheetSplitPanel.Collapsed = true;
            pageSheet.Item.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            mainPageView.SelectedPage = pageSummary;
        }
    }

    private void PopulateTree(DataTable configTable)
    {
        DataRow _r = baseTable.Rows[0];
        foreach (DataRow _r1 in configTable.Select(StringTable.Get(-1167383696)))
        {
            string _eleType = ValueConverter.ToText(_r1[StringTable.Get(-1167383717)]);
            if (_eleType.ToLower() == StringTable.Get(-1167383634).ToLower())
            {
                if (ValueConverter.ToText(_r[StringTable.Get(-1167383553)]).ToLower() == StringTable.Get(-1167383602).ToLower()) { continue; }
            }
            else if (_eleType.ToLower() == StringTable.Get(-1167384007).ToLower())
            {
                if (ValueConverter.ToText(_r[StringTable.Get(-1167383553)]).ToLower() == StringTable.Get(-1167383988).ToLower()) { continue; }
            }
            else if (_eleType.ToLower() == StringTable.Get(-1167383931).ToLower())
            {
                if (ValueConverter.ToText(_r[StringTable.Get(-1167383859)]).ToLower() == StringTable.Get(-1167383844).ToLower()) { continue; }
            }
            else if (_eleType.ToLower() == StringTable.Get(-1167383254).ToLower())
            {
                if (ValueConverter.ToText(_r[StringTable.Get(-1167383859)]).ToLower() == StringTable.Get(-1167383171).ToLower()) { continue; }
            }
            else if (_eleType.ToLower() == StringTable.Get(-1167383232).ToLower())
            {
                if (ValueConverter.ToText(_r[StringTable.Get(-1167383141)]).ToLower() == StringTable.Get(-1167383062).ToLower()) { continue; }
            }
            else if (_eleType.ToLower() == StringTable.Get(-1167383098).ToLower())
            {
                if (ValueConverter.ToText(_r[StringTable.Get(-1167383141)]).ToLower() == StringTable.Get(-1167383533).ToLower()) { continue; }
            }

            Telerik.WinControls.UI.RadTreeNode _nroot = new Telerik.WinControls.UI.RadTreeNode(ValueConverter.ToText(_r1[StringTable.Get(-1167386448)]));
            int _index = 0;
            int _treeIndex = 0;
            int _levelIndex = 0;
            if (ValueConverter.ToBoolean(_r1[StringTable.Get(-1167383443)])) { _nroot.ForeColor = System.Drawing.Color.FromArgb(55, 55, 55); }
            string _separator = StringTable.Get(-1167383428);
            _nroot.Name = ValueConverter.ToText(_r1[StringTable.Get(-1167386398)]) + _separator
                + ValueConverter.ToText(_r1[StringTable.Get(-1167386431)]) + _separator
                + ValueConverter.ToText(_r1[StringTable.Get(-1167383717)]) + _separator
                + ValueConverter.ToText(_r1[StringTable.Get(-1167380945)]) + _separator
                + ValueConverter.ToText(_r1[StringTable.Get(-1167380933)]) + _separator
                + ValueConverter.ToInt32(_r1[StringTable.Get(-1167383486)]) + _separator
                + ValueConverter.ToInt32(_r1[StringTable.Get(-1167383443)]) + _separator
                + ValueConverter.ToInt32(_r1[StringTable.Get(-1167380515)]) + _separator
                + _index + _separator
                + _treeIndex + _separator
                + _levelIndex;
            _nroot.ImageIndex = 3;
            BuildTreeNodes(_nroot, configTable, ValueConverter.ToText(_r1[StringTable.Get(-1167383480)]), string.Empty);
            if (!ValueConverter.ToBoolean(_r1[StringTable.Get(-1167383443)]) || _nroot.Nodes.Count > 0)
            {
                mainTree.Nodes.Add(_nroot);
            }
        }
        configTable.EndLoadData();

        string _keySeparator = StringTable.Get(-1167383463);
        bool _addFlag = false;
        while (!_addFlag)
        {
            _addFlag = true;
            bool _progress = false;
            foreach (string _s in parentLinks.Keys)
            {
                if (addedNodesByKey.ContainsKey(_s)) { continue; }
                if (nodesByKey.ContainsKey(parentLinks[_s]))
                {
                    Telerik.WinControls.UI.RadTreeNode _child = nodesByKey[parentLinks[_s]];
                    if (_child != null)
                    {
                        string parenttContext = _s;
                        bool _parentcontinue = false;
                        while (parenttContext.Contains(_keySeparator))
                        {
                            parenttContext = parenttContext.Substring(0, parenttContext.LastIndexOf(_keySeparator));
                            string parentStructCode = parenttContext;
                            if (parentStructCode.Contains(_keySeparator))
                            {
                                parentStructCode = parentStructCode.Substring(parentStructCode.LastIndexOf(_keySeparator) + 1);
                            }
                            parentStructCode = parentStructCode.Substring(0, parentStructCode.IndexOf(StringTable.Get(-1167388842)));
                            if (parentStructCode != StringTable.Get(-1167383391) && parentStructCode != string.Empty && !addedNodesByKey.ContainsKey(parenttContext))
                            {
                                _addFlag = false;
                                _parentcontinue = true;
                                break;
                            }
                        }
                        if (!_parentcontinue)
                        {
                            Telerik.WinControls.UI.RadTreeNode _nparent = null;
                            if (_s.Contains(_keySeparator))
                            {
                                string pcontext = _s.Substring(0, _s.LastIndexOf(_keySeparator));
                                if (addedNodesByKey.ContainsKey(pcontext))
                                {
                                    _nparent = addedNodesByKey[pcontext];
                                }
                            }
                            this.logBuffer = this.logBuffer + StringTable.Get(-1167388928) + ExtractTagValue(_s, GetFirstSegment(_child.Name)) + StringTable.Get(-1167388928);
                            this.currentNode = _child;
                            this.addedNodesByKey[_s] = InsertNodeCopy(_s, _nparent);
                            _progress = true;
                        }
                    }
                }
            }
            if (!_progress) { _addFlag = true; }
        }
        BuildElementTable();
        if (mainTree.Nodes.Count > 0) { mainTree.Nodes[0].Selected = true; }
    }
}
