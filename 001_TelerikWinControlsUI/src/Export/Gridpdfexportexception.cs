using System;

namespace Telerik.WinControls.UI.Export
{
#if !NET1x && !MOBILE && !CF
    /// <summary>
    /// Represents the exception raised in case the grid cannot be exported to pdf
    /// </summary>
    public class GridPdfExportException : System.ApplicationException
    {
        /// <summary>
        /// Initializes an instance of the GridPdfExportException class.
        /// </summary>
        /// <param name="message">The error message.</param>
        public GridPdfExportException(string message)
            : base(message)
        {
        }
    }
#endif
}
