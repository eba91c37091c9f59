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

    /// <summary>
    /// Cloning the cell
    /// </summary>
    /// <param name="cell">The cell</param>
    /// <returns>CellFormatter</returns>
    public static CellFormatter Capture(FarPoint.Win.Spread.Cell cell)
    {
        CellFormatter formatter = new CellFormatter();
        formatter.border = cell.Border;
        formatter.backColor = cell.BackColor;
        return formatter;
    }

    /// <summary>
    /// Restore the clone back to cell
    /// </summary>
    /// <param name="cell">The cell</param>
    /// <param name="formatter">CellFormatter</param>
    public static void Restore(FarPoint.Win.Spread.Cell cell, CellFormatter formatter)
    {
        // A null formatter leaves the cell unchanged.
        if (formatter != null)
        {
            cell.Border = formatter.border;
            cell.BackColor = formatter.backColor;
        }
    }
}
