/*
 * Registers the Aqua theme's per-control XML definitions with the theme service as soon as the
 * component is constructed, one resource name for each control family. Nothing else happens after
 * construction, so creating the component, whether on a form or in code, is what makes the styles
 * available. The toolbox attributes offer the component in the Windows Forms designer, and the
 * Description text is shown there.
 */
using System.ComponentModel;

namespace Telerik.WinControls.Themes
{
    [Description("Enables Aqua theme for the controls in your application")]
    [ToolboxItem(true)]
    [ToolboxItemFilter("System.Windows.Forms")]
    public class AquaTheme : RadThemeComponentBase
    {
        /// <summary>
        /// Every new instance repeats the whole set of registrations in the order listed. Each call
        /// stands alone, taking the storage type and one resource name.
        /// </summary>
        public AquaTheme()
            : base()
        {
            // Register each theme XML file from this assembly 
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.SizablePopup.xml"); 
            // Each name is a full manifest resource name with its namespace prefix, passed exactly
            // as written. A file left off this list is not registered by this component.
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.ApplicationMenu.xml"); 
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.Button.xml"); 
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.ButtToolStripon.xml"); 
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.Calendar.xml"); 
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.CheckBox.xml"); 
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.ComboBox.xml"); 
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.DateTimePicker.xml"); 
            // Docking is split across four separate resources, while most controls use a single
            // file.
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.Docking_Guides.xml"); 
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.DockingDocumentSelector.xml"); 
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.Docking_PresenterControl.xml"); 
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.DockingSelector.xml"); 
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.DropDownButton.xml"); 
            // Grid styling is registered from its own resource, just like the smaller controls.
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.Grid.xml"); 
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.GroupBox.xml"); 
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.ListBox.xml"); 
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.Menu.xml"); 
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.PanelBar.xml"); 
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.ProgressBar.xml"); 
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.RadioButton.xml"); 
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.RepeatButton.xml"); 
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.RibbonBar.xml"); 
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.RibbonForm.xml"); 
            // The scheduler and its navigator are registered as two separate resources.
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.Scheduler.xml"); 
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.SchedulerNavigator.xml"); 
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.ScrollBar.xml"); 
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.SpinEditor.xml"); 
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.SplitButton.xml"); 
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.StatusStrip.xml"); 
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.TabStrip.xml"); 
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.TextBox.xml"); 
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.Titlebar.xml"); 
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.ToggleButton.xml"); 
            // ToolStrip appears here as its own entry, apart from the button and status strip
            // resources above.
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.ToolStrip.xml"); 
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.TrackBar.xml"); 
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.TreeView.xml"); 
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.Form.xml"); 
            // This is the last registration. Styling another control family means adding one more
            // call with its resource name to this list.
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes.WaitingBar.xml"); 
        } 
    }
}
