// Stand-in for the Telerik UI for WinForms library (not served by any registry): RadTypeResolver.
namespace Telerik.WinControls
{
    public sealed class RadTypeResolver
    {
        public static readonly RadTypeResolver Instance = new RadTypeResolver();

        public bool ResolveTypesInCurrentAssembly { get; set; }
    }
}
