using System;

namespace Telerik.WinControls.UI.Export.CSV
{
    /// <summary>
    /// Provides access to the CSV element that is built after the grid export is completed
    /// </summary>
    public class CSVTableCreatedEventArgs : EventArgs
    {
        TableElement _csvTableElement;

        /// <summary>
        /// Gets the CSV Export <see cref="TableElement"/> (the CSV table)
        /// </summary>
        public TableElement CSVTableElement
        {
            get { return _csvTableElement; }
        }

        /// <summary>
        /// Initializes a new instance of the Telerik.WinControls.UI.Export.CSV.CSVTableCreatedEventArgs class
        /// </summary>
        /// <param name="csvTableElement">Sets the <see cref="TableElement"/> of the the CSVTableCreatedEventArgs class</param>
        public CSVTableCreatedEventArgs(TableElement csvTableElement)
        {
            // The table element is stored as passed. Handlers reach it only through the getter,
            // since there is no setter.
            _csvTableElement = csvTableElement;
        }
    }
}
