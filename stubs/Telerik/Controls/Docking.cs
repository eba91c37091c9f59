// Stand-in for the Telerik UI for WinForms library (not served by any registry): the docking windows, as panels.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Telerik.WinControls.UI.Docking
{
    public partial class RadDock : Panel, ISupportInitialize
    {
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public partial class DockWindow : Panel
    {
    }

    public partial class ToolWindow : DockWindow
    {
    }

    public partial class DocumentWindow : DockWindow
    {
    }

    public partial class ToolTabStrip : Panel, ISupportInitialize
    {
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public partial class DocumentTabStrip : Panel, ISupportInitialize
    {
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public partial class DocumentContainer : Panel, ISupportInitialize
    {
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public partial class DockWindowEventArgs : EventArgs
    {
        public DockWindowEventArgs(DockWindow dockWindow)
        {
            this.DockWindow = dockWindow;
        }

        public DockWindow DockWindow { get; private set; }
    }

    public partial class SelectedTabChangedEventArgs : EventArgs
    {
    }

    public partial class ContextMenuDisplayingEventArgs : CancelEventArgs
    {
    }
}
