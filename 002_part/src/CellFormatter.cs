/// <summary>
/// handles a class to store color cell's information.
/// </summary>
public sealed class CellFormatter
{
    //---------------------
    // Properties
    //---------------------- 
    private FarPoint.Win.IBorder border;
    /// <summary>
    /// Holds the border and back colour captured from a cell. A formatter that was never captured
    /// keeps gray.
    /// </summary>
    private System.Drawing.Color backColor = System.Drawing.Color.Gray;
    //---------------------
    // Methods
    //---------------------- 
    public CellFormatter()
    {
    }

    public static CellFormatter uc(FarPoint.Win.Spread.Cell cell) { return Capture(cell); }

    /// <summary>
    /// Cloning the cell
    /// </summary>
    /// <param name="cell">The cell</param>
    /// <returns>CellFormatter</returns>
    public static CellFormatter Capture(FarPoint.Win.Spread.Cell cell)
    {
        CellFormatter eks = new CellFormatter();
        eks.border = cell.Border;
        eks.backColor = cell.BackColor;
        return eks;
    }

    /// <summary>
    /// Restore the clone back to cell
    /// </summary>
    /// <param name="cell">The cell</param>
    /// <param name="eks">CellFormatter</param>
    public static void Restore(FarPoint.Win.Spread.Cell cell, CellFormatter eks)
    {
        // A null formatter leaves the cell unchanged.
        if (eks != null)
        {
            cell.Border = eks.border;
            cell.BackColor = eks.backColor;
        }
    }
}
