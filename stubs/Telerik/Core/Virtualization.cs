// Stand-in for the Telerik UI for WinForms library (not served by any registry): elements bound to data items, their provider, and the filter action.
using System;

namespace Telerik.WinControls.UI
{
    public partial interface IVirtualizedElement<T>
    {
        T Data { get; }
        void Attach(T data, object context);
        void Detach();
        void Synchronize();
    }

    public partial interface IVirtualizedElementProvider<T>
    {
        IVirtualizedElement<T> GetElement(T data, object context);
        bool ShouldUpdate(IVirtualizedElement<T> element, T data, object context);
    }

    public enum FilterAction
    {
        None
    }

    public partial class RadDropDownButtonElement : RadItem
    {
        public DropDownButtonArrowPosition ArrowPosition { get; set; }
    }

    public enum DropDownButtonArrowPosition
    {
        Left,
        Right,
        Top,
        Bottom
    }

    public partial class RadDropDownButton : RadControl
    {
        public RadDropDownButtonElement DropDownButtonElement { get; private set; }

        protected override void CreateChildItems(RadElement parent)
        {
            this.DropDownButtonElement = new RadDropDownButtonElement();
            parent.Children.Add(this.DropDownButtonElement);
        }

        public override string Text
        {
            get { return this.DropDownButtonElement.Text; }
            set { this.DropDownButtonElement.Text = value; }
        }
    }
}
