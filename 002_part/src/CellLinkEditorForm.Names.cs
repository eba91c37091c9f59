using System.Collections.Generic;
using System.Data;
using InstantXbrl;
using Telerik.WinControls.UI;

/// <summary>
/// The constructor of the cell-link editor, and the short names that CellLinkEditorForm.cs and
/// CellLinkEditorForm.Designer.cs use for the fields and methods declared in the other halves.
/// </summary>
public sealed partial class CellLinkEditorForm
{
    public CellLinkEditorForm(string userName, string code)
    {
        currentUserName = userName;
        projectCode = code;
        InitializeComponent();
        LoadEditor();
    }

    private SchemaLoader ik { get { return dataSource; } set { dataSource = value; } }
    private RadTreeView ey { get { return mainTree; } set { mainTree = value; } }
    private RadTreeView fa { get { return thirdLevelTree; } set { thirdLevelTree = value; } }
    private RadTreeView fb { get { return secondLevelTree; } set { secondLevelTree = value; } }
    private RadTreeView fc { get { return categoryTree; } set { categoryTree = value; } }
    private RadGridView ff { get { return gridView; } set { gridView = value; } }
    private GridViewTemplate fg { get { return gridTemplate; } set { gridTemplate = value; } }
    private System.Windows.Forms.Control gj { get { return documentWindowTables; } }
    private RadMenuItem em { get { return insertRowItem; } }
    private System.Windows.Forms.ImageList gx { get { return iconList2; } }
    private RadTreeNode kb { get { return currentNode; } set { currentNode = value; } }
    private DataTable jm { get { return detailTable; } set { detailTable = value; } }
    private DataSet jo { get { return dataSet; } set { dataSet = value; } }
    private DataTable je { get { return baseTable; } set { baseTable = value; } }
    private DataTable jf { get { return factView; } set { factView = value; } }
    private DataTable jg { get { return columnTable; } set { columnTable = value; } }
    private DataTable jh { get { return unitTable; } set { unitTable = value; } }
    private DataTable ji { get { return periodsTable; } set { periodsTable = value; } }
    private Dictionary<string, RadTreeNode> jq { get { return nodesByKey; } set { nodesByKey = value; } }
    private List<IPropertyListItem> js { get { return propertyItems; } set { propertyItems = value; } }
    private List<IPropertyListItem> jt { get { return selectedPropertyItems; } set { selectedPropertyItems = value; } }
    private List<IPropertyListItem> ju { get { return allPropertyItems; } set { allPropertyItems = value; } }
    private int jv { get { return loadedRowCount; } set { loadedRowCount = value; } }
    private string jw { get { return cachedLabel; } set { cachedLabel = value; } }
    private string jx { get { return logBuffer; } set { logBuffer = value; } }
    private string iu { get { return defaultUnit; } set { defaultUnit = value; } }
    private int ja { get { return decimalPlaces; } set { decimalPlaces = value; } }
    private RadTreeNode li(string tag, RadTreeNode parentNode) { return InsertNodeCopy(tag, parentNode); }
    private void ky(RadTreeNode parentNode, DataTable sourceTable, string parentStructuredName, string parentPath) { BuildTreeNodes(parentNode, sourceTable, parentStructuredName, parentPath); }
    private void kz() { BuildElementTable(); }
    private void LoadGenerated() { RecreateGrid(); }
    private void iSelectCatalogoByIndex() { RecreateGrid(); }
}
