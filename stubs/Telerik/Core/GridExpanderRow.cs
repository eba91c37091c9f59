// Stand-in for the Telerik UI for WinForms library (not served by any registry): a row element follows the expander primitive that it holds.
namespace Telerik.WinControls.UI
{
    public partial class GridRowElement
    {
        protected override void OnBubbleEvent(RadElement sender, RoutedEventArgs args)
        {
            base.OnBubbleEvent(sender, args);
            if (args.RoutedEvent == GridExpanderPrimitive.ExpandedChangedEvent)
            {
                this.RowInfo.IsExpanded = ((GridExpanderPrimitive)sender).Expanded;
            }
        }
    }
}
