using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

public sealed partial class CellLinkEditorForm : RadForm
{
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.dockManager = new Telerik.WinControls.UI.Docking.RadDock();
        this.documentWindow = new Telerik.WinControls.UI.Docking.DocumentWindow();
        this.toolTabStrip = new Telerik.WinControls.UI.Docking.ToolTabStrip();
        this.toolWindow = new Telerik.WinControls.UI.Docking.ToolWindow();
        this.documentContainer = new Telerik.WinControls.UI.Docking.DocumentContainer();
        this.documentTabStrip = new Telerik.WinControls.UI.Docking.DocumentTabStrip();
        this.spreadSheet = new FarPoint.Win.Spread.FpSpread();
        this.sheetView = new FarPoint.Win.Spread.SheetView();
        this.spreadContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.clearMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.actionContextMenu = new Telerik.WinControls.UI.RadContextMenu(this.components);
        this.insertRowItem = new Telerik.WinControls.UI.RadMenuItem();
        this.mainSplitContainer = new Telerik.WinControls.UI.RadSplitContainer();
        this.leftSplitPanel = new Telerik.WinControls.UI.SplitPanel();
        this.rightSplitPanel = new Telerik.WinControls.UI.SplitPanel();
        this.mainPanel = new Telerik.WinControls.UI.RadPanel();
        this.mainPageView = new Telerik.WinControls.UI.RadPageView();
        this.pageSummary = new Telerik.WinControls.UI.RadPageViewPage();
        this.pageSheet = new Telerik.WinControls.UI.RadPageViewPage();
        this.pageDetails = new Telerik.WinControls.UI.RadPageViewPage();
        this.fieldPropertyGrid = new System.Windows.Forms.PropertyGrid();
        this.searchTextBox = new Telerik.WinControls.UI.RadTextBox();
        this.propertyGrid = new System.Windows.Forms.PropertyGrid();
        this.mainTree = new Telerik.WinControls.UI.RadTreeView();
        this.sheetSplitPanel = new Telerik.WinControls.UI.SplitPanel();
        this.thirdLevelTree = new Telerik.WinControls.UI.RadTreeView();
        this.secondLevelTree = new Telerik.WinControls.UI.RadTreeView();
        this.categoryTree = new Telerik.WinControls.UI.RadTreeView();
        this.menuItemReload = new System.Windows.Forms.ToolStripMenuItem();
        this.documentWindowTables = new Telerik.WinControls.UI.Docking.DocumentWindow();
        this.gridView = new Telerik.WinControls.UI.RadGridView();
        this.gridTemplate = new Telerik.WinControls.UI.GridViewTemplate();
        this.deleteRowItem = new Telerik.WinControls.UI.RadMenuItem();
        this.gridFacts = new Telerik.WinControls.UI.RadGridView();
        this.panelFacts = new Telerik.WinControls.UI.RadPanel();
        this.buttonFactsAdd = new Telerik.WinControls.UI.RadButton();
        this.searchTextBox2 = new Telerik.WinControls.UI.RadTextBox();
        this.gridContexts = new Telerik.WinControls.UI.RadGridView();
        this.addMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
        this.panelFilters = new Telerik.WinControls.UI.RadPanel();
        this.panelOptions = new Telerik.WinControls.UI.RadPanel();
        this.textBoxPath = new Telerik.WinControls.UI.RadTextBox();
        this.buttonBrowse = new Telerik.WinControls.UI.RadButton();
        this.buttonCancel = new Telerik.WinControls.UI.RadButton();
        this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
        this.splitButtonExport = new Telerik.WinControls.UI.RadSplitButton();
        this.menuItemExportCsv = new Telerik.WinControls.UI.RadMenuItem();
        this.menuItemExportXml = new Telerik.WinControls.UI.RadMenuItem();
        this.splitButtonValidate = new Telerik.WinControls.UI.RadSplitButton();
        this.menuItemValidateAll = new Telerik.WinControls.UI.RadMenuItem();
        this.menuItemValidateSelected = new Telerik.WinControls.UI.RadMenuItem();
        this.pageViewDetails = new Telerik.WinControls.UI.RadPageView();
        this.pageDetailsFacts = new Telerik.WinControls.UI.RadPageViewPage();
        this.pageDetailsContexts = new Telerik.WinControls.UI.RadPageViewPage();
        this.pageDetailsUnits = new Telerik.WinControls.UI.RadPageViewPage();
        this.menuItemExpand = new Telerik.WinControls.UI.RadMenuItem();
        this.menuItemCollapse = new Telerik.WinControls.UI.RadMenuItem();
        this.buttonRefresh = new Telerik.WinControls.UI.RadButton();
        this.iconList = new System.Windows.Forms.ImageList(this.components);
        this.panelToolbar = new Telerik.WinControls.UI.RadPanel();
        this.menuItemCopy = new Telerik.WinControls.UI.RadMenuItem();
        this.menuItemPaste = new Telerik.WinControls.UI.RadMenuItem();
        this.menuItemDelete = new Telerik.WinControls.UI.RadMenuItem();
        this.menuItemRename = new Telerik.WinControls.UI.RadMenuItem();
        this.menuItemProperties = new Telerik.WinControls.UI.RadMenuItem();
        this.buttonClose = new Telerik.WinControls.UI.RadButton();
        this.dragLabel = new Telerik.WinControls.UI.RadLabel();
        this.dragTimer = new System.Windows.Forms.Timer(this.components);
        this.roundRectShape = new Telerik.WinControls.RoundRectShape(this.components);
        this.autoSaveTimer = new System.Windows.Forms.Timer(this.components);
        this.lowerSplitContainer = new Telerik.WinControls.UI.RadSplitContainer();
        this.lowerLeftPanel = new Telerik.WinControls.UI.SplitPanel();
        this.lowerRightPanel = new Telerik.WinControls.UI.SplitPanel();
        this.iconList2 = new System.Windows.Forms.ImageList(this.components);
        this.panelLower = new Telerik.WinControls.UI.RadPanel();
        this.dropDownListPeriod = new Telerik.WinControls.UI.RadDropDownList();
        this.previewWindow = new Telerik.WinControls.UI.Docking.ToolWindow();
        this.toolTabStripSide = new Telerik.WinControls.UI.Docking.ToolTabStrip();
        this.sideSplitContainer = new Telerik.WinControls.UI.RadSplitContainer();
        this.flowPanelChecks = new System.Windows.Forms.FlowLayoutPanel();
        this.pickerMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.radContextMenuTree = new Telerik.WinControls.UI.RadContextMenu(this.components);
        this.comboItemLanguage = new Telerik.WinControls.UI.RadMenuComboItem();
        this.comboItemUnit = new Telerik.WinControls.UI.RadMenuComboItem();
        this.separatorItemFirst = new Telerik.WinControls.UI.RadMenuSeparatorItem();
        this.clearItem = new Telerik.WinControls.UI.RadMenuItem();
        this.separatorItemSecond = new Telerik.WinControls.UI.RadMenuSeparatorItem();
        this.menuItemRemoveNode = new Telerik.WinControls.UI.RadMenuItem();
        this.menuItemRenameNode = new Telerik.WinControls.UI.RadMenuItem();
        this.clearPendingItem = new Telerik.WinControls.UI.RadMenuItem();
        this.radContextMenuGrid = new Telerik.WinControls.UI.RadContextMenu(this.components);
        this.menuItemGridCopy = new Telerik.WinControls.UI.RadMenuItem();
        this.menuItemGridPaste = new Telerik.WinControls.UI.RadMenuItem();
        this.buttonApply = new Telerik.WinControls.UI.RadButton();
        this.filterPanel = new Telerik.WinControls.UI.RadPanel();
        this.checkBoxShowAll = new Telerik.WinControls.UI.RadCheckBox();
        this.checkBoxShowEmpty = new Telerik.WinControls.UI.RadCheckBox();
        this.checkBoxShowHidden = new Telerik.WinControls.UI.RadCheckBox();
        this.checkBoxShowErrors = new Telerik.WinControls.UI.RadCheckBox();
        this.backButton = new Telerik.WinControls.UI.RadButton();
        this.buttonClearAll = new Telerik.WinControls.UI.RadButton();
        this.buttonInvert = new Telerik.WinControls.UI.RadButton();
        this.trackBarZoom = new Telerik.WinControls.UI.RadTrackBar();
        this.labelZoom = new Telerik.WinControls.UI.RadLabel();
        this.actionMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.menuItemGlobalOpen = new System.Windows.Forms.ToolStripMenuItem();
        this.menuItemGlobalSave = new System.Windows.Forms.ToolStripMenuItem();
        this.menuItemGlobalExit = new System.Windows.Forms.ToolStripMenuItem();
        this.buttonHelp = new Telerik.WinControls.UI.RadButton();
        this.panelHelp = new Telerik.WinControls.UI.RadPanel();
        this.checkBoxAutoSave = new Telerik.WinControls.UI.RadCheckBox();
        this.SuspendLayout();
        //
        // image lists: blank placeholders for the images the code picks by index
        //
        for (int i = 0; i < 9; i++)
        {
            this.iconList.Images.Add(new Bitmap(16, 16));
            this.imageListIcons.Images.Add(new Bitmap(16, 16));
        }
        this.iconList2.Images.Add(new Bitmap(16, 16));
        this.iconList2.Images.Add(new Bitmap(16, 16));
        //
        // panelToolbar: open, save, export, preview, fact details, zoom, help, about, close
        //
        this.buttonBrowse.Text = "Open workbook...";
        this.buttonBrowse.Location = new Point(4, 4);
        this.buttonBrowse.Size = new Size(110, 24);
        this.buttonBrowse.Click += new EventHandler(this.OnOpenFileClick);
        this.textBoxPath.ReadOnly = true;
        this.textBoxPath.Location = new Point(118, 6);
        this.textBoxPath.Size = new Size(220, 20);
        this.buttonApply.Text = "Save";
        this.buttonApply.Location = new Point(342, 4);
        this.buttonApply.Size = new Size(60, 24);
        this.buttonApply.Click += new EventHandler(this.OnMarkSavedClick);
        this.menuItemExportCsv.Text = "Export balance sheet";
        this.menuItemExportCsv.Click += new EventHandler(this.ExportBalanceSheet);
        this.menuItemExportXml.Text = "Export profit and loss";
        this.menuItemExportXml.Click += new EventHandler(this.ExportProfitLoss);
        this.menuItemCopy.Text = "Facts to Excel";
        this.menuItemCopy.Click += new EventHandler((sender, e) => this.ExportToExcel());
        this.splitButtonExport.Text = "Export";
        this.splitButtonExport.Location = new Point(406, 4);
        this.splitButtonExport.Size = new Size(80, 24);
        this.splitButtonExport.Items.AddRange(new RadItem[] { this.menuItemCopy });
        this.menuItemValidateAll.Text = "Check balance sheet";
        this.menuItemValidateAll.Click += new EventHandler(this.ShowBalanceSheet);
        this.menuItemValidateSelected.Text = "Check profit and loss";
        this.menuItemValidateSelected.Click += new EventHandler(this.ShowProfitLoss);
        this.menuItemExpand.Text = "Preview balance sheet";
        this.menuItemExpand.Click += new EventHandler(this.OpenBalanceSheetPreview);
        this.menuItemCollapse.Text = "Preview profit and loss";
        this.menuItemCollapse.Click += new EventHandler(this.OpenProfitLossPreview);
        this.splitButtonValidate.Text = "Report";
        this.splitButtonValidate.Location = new Point(490, 4);
        this.splitButtonValidate.Size = new Size(150, 24);
        this.splitButtonValidate.Items.AddRange(new RadItem[] { this.menuItemExportCsv, this.menuItemExportXml, this.menuItemExpand, this.menuItemCollapse, this.menuItemValidateAll, this.menuItemValidateSelected });
        this.buttonRefresh.Text = "Fact details";
        this.buttonRefresh.Location = new Point(644, 4);
        this.buttonRefresh.Size = new Size(80, 24);
        this.buttonRefresh.Click += new EventHandler(this.OnOpenFactDetails);
        this.checkBoxAutoSave.Text = "Write file";
        this.checkBoxAutoSave.Location = new Point(728, 6);
        this.checkBoxAutoSave.Size = new Size(80, 20);
        this.labelZoom.Text = "Zoom";
        this.labelZoom.Location = new Point(812, 8);
        this.labelZoom.Size = new Size(36, 18);
        this.zoomFactors = new float[] { 0.5f, 0.75f, 1f, 1.25f, 1.5f, 2f };
        this.trackBarZoom.Minimum = 0;
        this.trackBarZoom.Maximum = this.zoomFactors.Length - 1;
        this.trackBarZoom.Value = 2;
        this.trackBarZoom.Location = new Point(850, 2);
        this.trackBarZoom.Size = new Size(100, 28);
        this.trackBarZoom.ValueChanged += new EventHandler(this.OnZoomChanged);
        this.buttonHelp.Text = "Help";
        this.buttonHelp.Location = new Point(954, 4);
        this.buttonHelp.Size = new Size(50, 24);
        this.buttonHelp.Click += new EventHandler(this.ToggleSidePanel);
        this.buttonCancel.Text = "About";
        this.buttonCancel.Location = new Point(1008, 4);
        this.buttonCancel.Size = new Size(50, 24);
        this.buttonCancel.Click += new EventHandler(this.ShowAbout);
        this.buttonClose.Text = "Close";
        this.buttonClose.Location = new Point(1062, 4);
        this.buttonClose.Size = new Size(50, 24);
        this.buttonClose.Click += new EventHandler(this.OnCloseRequested);
        this.panelToolbar.Dock = DockStyle.Top;
        this.panelToolbar.Height = 32;
        this.panelToolbar.Controls.AddRange(new Control[] { this.buttonBrowse, this.textBoxPath, this.buttonApply, this.splitButtonExport, this.splitButtonValidate, this.buttonRefresh, this.checkBoxAutoSave, this.labelZoom, this.trackBarZoom, this.buttonHelp, this.buttonCancel, this.buttonClose });
        this.panelHelp.Dock = DockStyle.Right;
        this.panelHelp.Width = 200;
        this.panelHelp.Visible = false;
        //
        // left side: search, filter options, results, concept tree
        //
        this.searchTextBox2.Location = new Point(4, 4);
        this.searchTextBox2.Size = new Size(150, 20);
        this.searchTextBox2.KeyDown += new KeyEventHandler(this.OnSearchKeyDown);
        this.searchTextBox2.TextChanging += new TextChangingEventHandler(this.OnSearchTextChanging);
        this.buttonFactsAdd.Text = "Search";
        this.buttonFactsAdd.Location = new Point(158, 2);
        this.buttonFactsAdd.Size = new Size(56, 24);
        this.buttonFactsAdd.Click += new EventHandler(this.RunSearch);
        this.buttonInvert.Text = "...";
        this.buttonInvert.Location = new Point(218, 2);
        this.buttonInvert.Size = new Size(28, 24);
        this.buttonInvert.Click += new EventHandler(this.ToggleSidePanel2);
        this.backButton.Text = "<";
        this.backButton.Tag = StringTable.Get(-1167386252);
        this.backButton.Enabled = false;
        this.backButton.Location = new Point(250, 2);
        this.backButton.Size = new Size(28, 24);
        this.backButton.Click += new EventHandler(this.OnNavigate);
        this.buttonClearAll.Text = ">";
        this.buttonClearAll.Enabled = false;
        this.buttonClearAll.Location = new Point(282, 2);
        this.buttonClearAll.Size = new Size(28, 24);
        this.buttonClearAll.Click += new EventHandler(this.OnNavigate);
        this.panelFilters.Dock = DockStyle.Top;
        this.panelFilters.Height = 28;
        this.panelFilters.Controls.AddRange(new Control[] { this.searchTextBox2, this.buttonFactsAdd, this.buttonInvert, this.backButton, this.buttonClearAll });
        this.checkBoxShowAll.Text = "All";
        this.checkBoxShowEmpty.Text = "Names only";
        this.checkBoxShowHidden.Text = "This table";
        this.checkBoxShowErrors.Text = "Definitions";
        foreach (RadCheckBox option in new[] { this.checkBoxShowAll, this.checkBoxShowEmpty, this.checkBoxShowHidden, this.checkBoxShowErrors })
        {
            option.ToggleStateChanged += new EventHandler<StateChangedEventArgs>(this.OnSearchStateChanged);
        }
        this.filterPanel.Dock = DockStyle.Top;
        this.filterPanel.Height = 24;
        this.filterPanel.Visible = false;
        this.checkBoxShowAll.SetBounds(4, 2, 60, 20);
        this.checkBoxShowEmpty.SetBounds(66, 2, 90, 20);
        this.checkBoxShowHidden.SetBounds(158, 2, 80, 20);
        this.checkBoxShowErrors.SetBounds(240, 2, 80, 20);
        this.filterPanel.Controls.AddRange(new Control[] { this.checkBoxShowAll, this.checkBoxShowEmpty, this.checkBoxShowHidden, this.checkBoxShowErrors });
        this.dropDownListPeriod.Dock = DockStyle.Fill;
        this.dropDownListPeriod.DropDownStyle = RadDropDownStyle.DropDownList;
        this.dropDownListPeriod.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.OnResultPositionChanged);
        this.panelLower.Dock = DockStyle.Top;
        this.panelLower.Height = 24;
        this.panelLower.Controls.Add(this.dropDownListPeriod);
        this.mainTree.Dock = DockStyle.Fill;
        this.mainTree.RadContextMenu = this.actionContextMenu;
        this.mainTree.NodeMousePress += new EventHandler<RadTreeViewMouseEventArgs>(this.OnTreeMouseDown);
        this.mainTree.SelectedNodeChanged += new RadTreeView.RadTreeViewEventHandler(this.OnTreeSelectionChanged);
        this.mainTree.NodeFormatting += new EventHandler<TreeNodeFormattingEventArgs>(this.OnNodeFormatting);
        this.mainTree.ContextMenuOpening += new EventHandler<TreeViewContextMenuOpeningEventArgs>(this.OnTreeContextMenuOpening);
        this.mainTree.AllowDrop = true;
        this.mainTree.DragOver += new DragEventHandler(this.OnTreeDragDenied);
        this.mainPanel.Dock = DockStyle.Fill;
        this.mainPanel.Controls.AddRange(new Control[] { this.mainTree, this.panelLower, this.filterPanel, this.panelFilters });
        this.leftSplitPanel.Dock = DockStyle.Left;
        this.leftSplitPanel.Width = 320;
        this.leftSplitPanel.Controls.Add(this.mainPanel);
        //
        // spreadsheet with its cell menu, and the link and picker menus
        //
        this.addMenuItem.Name = StringTable.Get(-1167387551);
        this.addMenuItem.Text = "Mark cells";
        this.menuItemReload.Name = StringTable.Get(-1167387574);
        this.menuItemReload.Text = "Unmark cells";
        this.clearMenuItem.Name = StringTable.Get(-1167387586);
        this.clearMenuItem.Text = "Clear link";
        this.spreadContextMenuStrip.Items.AddRange(new ToolStripItem[] { this.addMenuItem, this.menuItemReload, this.clearMenuItem });
        this.spreadContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.HandleCellMenuOpening);
        this.spreadContextMenuStrip.ItemClicked += new ToolStripItemClickedEventHandler(this.HandleMenuItemClicked);
        this.menuItemGlobalOpen.Text = "Replace the link";
        this.menuItemGlobalOpen.Tag = StringTable.Get(-1167382258);
        this.menuItemGlobalSave.Text = "Link without a cell";
        this.menuItemGlobalSave.Tag = StringTable.Get(-1167385960);
        this.menuItemGlobalExit.Text = "Cancel";
        this.actionMenu.Items.AddRange(new ToolStripItem[] { this.menuItemGlobalOpen, this.menuItemGlobalSave, this.menuItemGlobalExit });
        this.actionMenu.ItemClicked += new ToolStripItemClickedEventHandler(this.HandleActionItemClicked);
        this.actionMenu.Closing += new ToolStripDropDownClosingEventHandler(this.OnContextMenuClosing);
        this.pickerMenu.ItemClicked += new ToolStripItemClickedEventHandler(this.HandlePickerItemClicked);
        this.spreadSheet.Dock = DockStyle.Fill;
        this.spreadSheet.Sheets.Add(this.sheetView);
        this.spreadSheet.ContextMenuStrip = this.spreadContextMenuStrip;
        this.spreadSheet.AllowDrop = true;
        this.spreadSheet.DragEnter += new DragEventHandler(this.OnTreeDragEnter);
        this.spreadSheet.DragOver += new DragEventHandler(this.OnSpreadDragOver);
        this.spreadSheet.DragDrop += new DragEventHandler(this.OnSpreadDragDrop);
        this.spreadSheet.EnterCell += new FarPoint.Win.Spread.EnterCellEventHandler(this.OnEnterCell);
        this.documentWindow.Text = "Workbook";
        this.documentWindow.Dock = DockStyle.Fill;
        this.documentWindow.Controls.Add(this.spreadSheet);
        //
        // element grid (set up as RecreateGrid sets up its successors) with its menus
        //
        this.insertRowItem.Text = "Add a copy";
        this.insertRowItem.Tag = 1;
        this.insertRowItem.Click += new EventHandler(this.OnAddCopiesClick);
        this.deleteRowItem.Text = "Remove the copy";
        this.deleteRowItem.Click += new EventHandler(this.OnRemoveCopyClick);
        this.menuItemGridCopy.Text = "Codification entries";
        this.menuItemGridCopy.Tag = "FN";
        this.menuItemGridPaste.Text = "Authoritative reference";
        this.menuItemGridPaste.Tag = "L";
        this.actionContextMenu.Items.AddRange(new RadItem[] { this.insertRowItem, this.deleteRowItem, this.menuItemGridCopy, this.menuItemGridPaste });
        this.clearItem.Text = "Clear value";
        this.clearItem.Tag = StringTable.Get(-1167385960);
        this.menuItemRemoveNode.Text = "No value";
        this.menuItemRemoveNode.Tag = StringTable.Get(-1167386993);
        this.menuItemRenameNode.Text = "Fact details";
        this.menuItemRenameNode.Tag = StringTable.Get(-1167387101);
        this.clearPendingItem.Text = "Nil value";
        this.clearPendingItem.Tag = StringTable.Get(-1167386936);
        this.radContextMenuTree.Items.AddRange(new RadItem[] { this.comboItemLanguage, this.comboItemUnit, this.separatorItemFirst, this.clearItem, this.separatorItemSecond, this.menuItemRemoveNode, this.menuItemRenameNode, this.clearPendingItem });
        this.menuItemPaste.Text = "Paste";
        this.menuItemDelete.Text = "Delete";
        this.menuItemRename.Text = "Rename";
        this.menuItemProperties.Text = "Properties";
        this.gridView.BackColor = Color.FromArgb(233, 240, 249);
        this.gridView.Dock = DockStyle.Fill;
        this.gridView.MasterTemplate.AllowAddNewRow = false;
        this.gridView.MasterTemplate.AllowDragToGroup = false;
        this.gridView.MasterTemplate.AllowColumnReorder = false;
        this.gridView.MasterTemplate.EnableFiltering = true;
        this.gridView.MasterTemplate.Templates.AddRange(new GridViewTemplate[] { this.gridTemplate });
        this.gridView.ShowGroupPanel = false;
        this.gridView.ValueChanged += new EventHandler(this.OnCheckBoxValueChanged);
        this.gridView.CellBeginEdit += new GridViewCellCancelEventHandler(this.OnCellEditorActivated);
        this.gridView.CellEndEdit += new GridViewCellEventHandler(this.OnCellValueChanged);
        this.gridView.CellFormatting += new CellFormattingEventHandler(this.FormatCellAppearance);
        this.gridView.EditorRequired += new EditorRequiredEventHandler(this.OnEditorRequired);
        this.gridView.RowFormatting += new RowFormattingEventHandler(this.FormatRowHighlight);
        this.gridView.CellDoubleClick += new GridViewCellEventHandler(this.SyncTreeSelection);
        this.gridView.ViewCellFormatting += new CellFormattingEventHandler(this.ReadCellColumn);
        this.gridView.ContextMenuOpening += new ContextMenuOpeningEventHandler(this.OnContextMenuOpening);
        this.gridView.ToolTipTextNeeded += new ToolTipTextNeededEventHandler(this.ProvideToolTip);
        this.documentWindowTables.Text = "Elements";
        this.documentWindowTables.Dock = DockStyle.Bottom;
        this.documentWindowTables.Height = 220;
        this.documentWindowTables.Controls.Add(this.gridView);
        this.documentTabStrip.Dock = DockStyle.Fill;
        this.documentTabStrip.Controls.AddRange(new Control[] { this.documentWindow, this.documentWindowTables });
        this.documentContainer.Dock = DockStyle.Fill;
        this.documentContainer.Controls.Add(this.documentTabStrip);
        //
        // tool window: the category, type and member trees over the property pages
        //
        this.categoryTree.Dock = DockStyle.Top;
        this.categoryTree.Height = 70;
        this.categoryTree.NodeMousePress += new EventHandler<RadTreeViewMouseEventArgs>(this.HandleLeafNodeClick);
        this.secondLevelTree.Dock = DockStyle.Top;
        this.secondLevelTree.Height = 110;
        this.secondLevelTree.NodeMousePress += new EventHandler<RadTreeViewMouseEventArgs>(this.HandleLeafNodeClick);
        this.thirdLevelTree.Dock = DockStyle.Fill;
        this.thirdLevelTree.NodeMousePress += new EventHandler<RadTreeViewMouseEventArgs>(this.HandleLeafNodeClick);
        this.sheetSplitPanel.Dock = DockStyle.Fill;
        this.sheetSplitPanel.Controls.AddRange(new Control[] { this.thirdLevelTree, this.secondLevelTree, this.categoryTree });
        this.lowerLeftPanel.Dock = DockStyle.Top;
        this.lowerLeftPanel.Height = 260;
        this.lowerLeftPanel.Controls.Add(this.sheetSplitPanel);
        this.searchTextBox.Dock = DockStyle.Top;
        this.searchTextBox.ReadOnly = true;
        this.propertyGrid.Dock = DockStyle.Fill;
        this.propertyGrid.ToolbarVisible = false;
        this.pageSummary.Text = "Element";
        this.pageSummary.Dock = DockStyle.Fill;
        this.pageSummary.Controls.AddRange(new Control[] { this.propertyGrid, this.searchTextBox });
        this.fieldPropertyGrid.Dock = DockStyle.Fill;
        this.fieldPropertyGrid.ToolbarVisible = false;
        this.fieldPropertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(this.OnPropertyValueChanged);
        this.fieldPropertyGrid.SelectedGridItemChanged += new SelectedGridItemChangedEventHandler(this.OnGridItemSelectionChanged);
        this.pageSheet.Text = "Fact";
        this.pageSheet.Dock = DockStyle.Fill;
        this.pageSheet.Controls.Add(this.fieldPropertyGrid);
        this.panelFacts.Dock = DockStyle.Top;
        this.panelFacts.Height = 4;
        this.gridFacts.Dock = DockStyle.Fill;
        this.pageDetailsFacts.Text = "Facts";
        this.pageDetailsFacts.Dock = DockStyle.Fill;
        this.pageDetailsFacts.Controls.AddRange(new Control[] { this.gridFacts, this.panelFacts });
        this.gridContexts.Dock = DockStyle.Fill;
        this.pageDetailsContexts.Text = "Marked cells";
        this.pageDetailsContexts.Dock = DockStyle.Fill;
        this.pageDetailsContexts.Controls.Add(this.gridContexts);
        this.pageDetailsUnits.Text = "Units";
        this.pageDetailsUnits.Dock = DockStyle.Fill;
        this.pageViewDetails.Dock = DockStyle.Fill;
        this.pageViewDetails.Controls.AddRange(new Control[] { this.pageDetailsFacts, this.pageDetailsContexts, this.pageDetailsUnits });
        this.pageViewDetails.SelectedPage = this.pageDetailsContexts;
        this.pageDetails.Text = "Details";
        this.pageDetails.Dock = DockStyle.Fill;
        this.pageDetails.Controls.Add(this.pageViewDetails);
        this.mainPageView.Dock = DockStyle.Fill;
        this.mainPageView.Controls.AddRange(new Control[] { this.pageSummary, this.pageSheet, this.pageDetails });
        this.mainPageView.SelectedPage = this.pageSummary;
        this.lowerRightPanel.Dock = DockStyle.Fill;
        this.lowerRightPanel.Controls.Add(this.mainPageView);
        this.lowerSplitContainer.Dock = DockStyle.Fill;
        this.lowerSplitContainer.Controls.AddRange(new Control[] { this.lowerRightPanel, this.lowerLeftPanel });
        this.toolWindow.Text = "Link";
        this.toolWindow.Dock = DockStyle.Fill;
        this.toolWindow.Controls.Add(this.lowerSplitContainer);
        this.toolTabStrip.Dock = DockStyle.Right;
        this.toolTabStrip.Width = 280;
        this.toolTabStrip.Controls.Add(this.toolWindow);
        //
        // preview window: the embedded preview form
        //
        this.flowPanelChecks.Dock = DockStyle.Fill;
        this.flowPanelChecks.Resize += new EventHandler(this.OnPreviewHostResize);
        this.sideSplitContainer.Dock = DockStyle.Fill;
        this.sideSplitContainer.Controls.Add(this.flowPanelChecks);
        this.previewWindow.Text = "Preview";
        this.previewWindow.Dock = DockStyle.Fill;
        this.previewWindow.Controls.Add(this.sideSplitContainer);
        this.previewWindow.Visible = false;
        this.toolTabStripSide.Dock = DockStyle.Bottom;
        this.toolTabStripSide.AutoSize = true;
        this.toolTabStripSide.Controls.Add(this.previewWindow);
        this.dockManager.Dock = DockStyle.Fill;
        this.dockManager.Controls.AddRange(new Control[] { this.documentContainer, this.toolTabStrip, this.toolTabStripSide });
        this.rightSplitPanel.Dock = DockStyle.Fill;
        this.rightSplitPanel.Controls.Add(this.dockManager);
        this.mainSplitContainer.Dock = DockStyle.Fill;
        this.mainSplitContainer.Controls.AddRange(new Control[] { this.rightSplitPanel, this.leftSplitPanel });
        //
        // drag label and timers
        //
        this.dragLabel.AutoSize = true;
        this.dragLabel.BackColor = Color.LightYellow;
        this.dragLabel.Visible = false;
        foreach (RadTreeView tree in new[] { this.categoryTree, this.secondLevelTree, this.thirdLevelTree })
        {
            tree.AllowDrop = true;
            tree.DragOver += new DragEventHandler(this.HandleDragDenied);
        }
        this.dragTimer.Interval = 100;
        this.dragTimer.Tick += new EventHandler(this.OnDragTick);
        this.autoSaveTimer.Interval = 150;
        this.autoSaveTimer.Tick += new EventHandler(this.OnTreeDragStart);
        this.openFileDialog.Title = "Open workbook";
        //
        // CellLinkEditorForm
        //
        this.AllowDrop = true;
        this.ClientSize = new Size(1180, 720);
        this.Controls.AddRange(new Control[] { this.mainSplitContainer, this.panelHelp, this.panelOptions, this.panelToolbar, this.dragLabel });
        this.panelOptions.Dock = DockStyle.Bottom;
        this.panelOptions.Height = 0;
        this.dragLabel.BringToFront();
        this.Name = "CellLinkEditorForm";
        this.Text = "Cell links";
        this.DragEnter += new DragEventHandler(this.HandleDragOver);
        this.DragOver += new DragEventHandler(this.OnDragOver);
        this.Resize += new EventHandler(this.OnFormResized);
        this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
        this.ResumeLayout(false);
    }

    /// <summary>
    /// The load sequence: the project's tables, their schemas, the taxonomy, the trees, the grids and
    /// the menus. A step that fails (a hidden query, a hidden column) is written to the log and the
    /// next step goes on; tables its query did not give are empty.
    /// </summary>
    private void LoadEditor()
    {
        this.dataLoader = DatabaseFactory.Create();
        this.dataSet = new DataSet();
        this.linksTable = new DataTable();
        this.parentLinks = new Dictionary<string, string>();
        this.nodesByKey = new Dictionary<string, RadTreeNode>();
        this.addedNodesByKey = new Dictionary<string, RadTreeNode>();
        this.navigationHistory = new List<RadTreeNode>();
        this.activeFilter = new Telerik.WinControls.Data.FilterDescriptor();
        this.logBuffer = string.Empty;
        this.currentDisplayText = string.Empty;
        RunStep(this.LoadProject);
        this.instanceTable = this.instanceTable ?? new DataTable();
        this.columnTable = this.columnTable ?? new DataTable();
        this.periodsTable = this.periodsTable ?? new DataTable();
        this.unitTable = this.unitTable ?? new DataTable();
        this.baseTable = this.baseTable ?? new DataTable();
        this.factsTable = this.factsTable ?? new DataTable();
        this.factView = this.factView ?? new DataTable();
        this.contextTable = this.contextTable ?? new DataTable();
        this.labelsTable = this.labelsTable ?? new DataTable();
        this.detailTable = this.detailTable ?? new DataTable();
        RunStep(delegate
        {
            this.dataSource = Granularity.CreateLoader(ValueConverter.ToText(this.dataSourcePath));
            this.dataSource.LoadSchema(this.spreadFilePath);
        });
        RunStep(delegate { this.PopulateTree(this.dataSource.GetRelationsTable()); });
        RunStep(this.LoadElementTree);
        RunStep(this.LoadRoleTree);
        RunStep(this.LoadContextTree);
        RunStep(this.InitializeGrids);
        RunStep(this.ConfigureMenus);
    }

    private static void RunStep(Action step)
    {
        try
        {
            step();
        }
        catch (Exception ex)
        {
            MessageService.debug(ex);
        }
    }
}
