/// <summary>
/// Column names, texts and file-name parts of the cell-link editor.
/// </summary>
internal static class CellLinkConstants
{
    public const string ColonText = ":";
    public const string Excel_Column_MaxIndex = "16384";
    public const string Excel_Column_MaxText = "Max";
    public const string Excel_File_Filter = "Excel 97-2003 (*.xls)|*.xls|Excel Workbook (*.xlsx)|*.xlsx|Excel Macro-Enabled (*.xlsm)|*.xlsm";
    public const string Excel_InitialDirectory = "C:\\";
    public const string Message_SaveData = "Do you want to save the changes?";
    public const string Message_SelectFileSavePath = "Select the path to save the file";
    public const string str_BaseDimTag = "BaseDimTag";
    public const string str_BaseDimensionNodeActiveText = "Linked to the spreadsheet";
    public const string str_BaseDimensionNodeNonActiveText = "Not linked to the spreadsheet";
    public const string str_DTText = "DT_";
    public const string str_Excel = ".xls";
    public const string str_Excelm = ".xlsm";
    public const string str_Excelx = ".xlsx";
    public const string str_ExportFileNameFinalCons = "Consolidated_";
    public const string str_ExportFileNameFinalNonCons = "Standalone_";
    public const string str_ExportFileNameMap = "Map";
    public const string str_ExportFileNameMapLower = "_";
    public const string str_ExportFileNameMapUpper = "-";
    public const string str_ExportFileNamePreview = "Preview";
    public const string str_Fld42 = "Member";
    public const string str_FldElementName = "fld_element_name";
    public const string str_FldElementPeriod = "fld_element_period";
    public const string str_FldElementUnit = "fld_element_unit";
    public const string str_FldFactTaggingID = "fld_fact_tagging_id";
    public const string str_FldID = "fld_id";
    public const string str_FldMemberID = "fld_member_id";
    public const string str_FldMemberName = "fld_member_name";
    public const string str_FldNodeType = "fld_node_type";
    public const string str_FldOptionText = "fld_option_text";
    public const string str_FldPrecision = "fld_precision";
    public const string str_FldPropertyName = "fld_property_name";
    public const string str_FldPropertyNodeID = "fld_property_node_id";
    public const string str_IDFixedKeyIDText = "KeyID_";
    public const string str_IDFixedText = "ID_";
    public const string str_InputTag = "Input";
    public const string str_IsMultiValues = "IsMultiValues";
    public const string str_IsMultiValuesInherit = "IsMultiValuesInherit";
    public const string str_LabelText = "_label";
    public const string str_LineType = "LineType";
    public const string str_MemberType = "MemberType";
    public const string str_NodeID = "NodeID";
    public const string str_NodeIDFilter = "NodeID = '";
    public const string str_Quote = "'";
    public const string str_ReportDateFormat = "yyyyMMddHHmmss";
    public const string str_SortNo = "SortNo";
    public const string str_StarText = "*";
    public const string str_StarHyphenText = "* - ";
    public const string str_Xbrl = ".xbrl";
}

/// <summary>
/// The tree a drag in the cell-link editor started from.
/// </summary>
internal enum DragSource
{
    MainTree,
    CategoryTree,
    SecondLevelTree,
    ThirdLevelTree,
    WantToRelocate
}

/// <summary>
/// The two text buffers the Log class writes to.
/// </summary>
public sealed class LogBuffers
{
    public System.Text.StringBuilder LogBuild { get; set; } = new System.Text.StringBuilder();
    public System.Text.StringBuilder DebugBuild { get; set; } = new System.Text.StringBuilder();
}
