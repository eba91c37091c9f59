/// <summary>
/// The constructor of the cell-link editor.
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
}
