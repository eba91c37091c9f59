/*
 * Loads the Windows7 theme as one packaged resource from this assembly whenever the component is
 * constructed.
 */
using System.Reflection;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Telerik.WinControls.Themes
{
	[Description("Enables the Windows7 theme for the controls in your application.")]
	[ToolboxItem(true)]
	[ToolboxItemFilter("System.Windows.Forms")]
	public class Windows7Theme : RadThemeComponentBase
	{
		#region Public Constructors

		public Windows7Theme()
			: base()
		{
			this.LoadTheme();
		}

		#endregion

		#region Theme Loading method

		private void LoadTheme()
		{
			//this lines are needed, so SetThemeValue method for TabStrip shape can be called
			Telerik.WinControls.UI.TabIEShape shape = new Telerik.WinControls.UI.TabIEShape();

			// typeof keeps the lookup in the assembly that defines this class, whichever assembly
			// creates the component.
			Assembly assembly = typeof(Windows7Theme).Assembly;
			ThemeResolutionService
				.LoadPackageResource(assembly, 
					"Telerik.WinControls.Themes.Windows7.tssp");
		}

		#endregion
	}
}
