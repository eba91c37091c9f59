// Stand-in for the Telerik UI for WinForms library (not served by any registry): the export options and the CSV element interfaces the exporters use.
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Telerik.WinControls.UI.Export
{
    public interface IExportGridTo
    {
        void RunExport(string fileName);
    }

    public enum HiddenOption
    {
        DoNotExport,
        ExportAlways,
        ExportAsHidden
    }

    public enum SummariesOption
    {
        ExportAll,
        ExportOnlyTop,
        ExportOnlyBottom,
        DoNotExport
    }

    public enum ExcelMaxRows
    {
        _65536,
        _1048576
    }
}

namespace Telerik.WinControls.UI.Export.CSV
{
    public delegate void CSVCellFormattingEventHandler(object sender, CSVCellFormattingEventArgs e);
    public delegate void CSVTableCreatedEventHandler(object sender, CSVTableCreatedEventArgs e);

    public interface IElement
    {
        IElementsCollection InnerElements { get; }
        void Render(StringBuilder sb);
    }

    public interface IElementsCollection : IEnumerable
    {
        void Add(IElement element);
        int Count { get; }
    }

    public class ElementsCollection : IElementsCollection
    {
        private readonly List<IElement> elements = new List<IElement>();

        public void Add(IElement element)
        {
            this.elements.Add(element);
        }

        public int Count
        {
            get { return this.elements.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return this.elements.GetEnumerator();
        }
    }

    public interface IRowsCollection
    {
        void CopyTo(RowElement[] array, int index);
    }
}
