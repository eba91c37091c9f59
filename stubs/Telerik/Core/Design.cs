// Stand-in for the Telerik UI for WinForms library (not served by any registry): design-time categories, theme registration and the Theme Builder data types.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace Telerik.WinControls.Design
{
    public static class RadDesignCategory
    {
        public const string AppearanceCategory = "Appearance";
        public const string BehaviorCategory = "Behavior";
    }
}

namespace Telerik.WinControls
{
    public enum ThemeStorageType
    {
        File,
        Resource
    }

    public static partial class ThemeResolutionService
    {
        private static readonly List<string> registeredThemes = new List<string>();

        public static IList<string> RegisteredThemes
        {
            get { return registeredThemes.AsReadOnly(); }
        }

        public static void RegisterThemeFromStorage(ThemeStorageType storageType, string location)
        {
            registeredThemes.Add(location);
        }

        public static bool LoadPackageResource(Assembly assembly, string resourceName)
        {
            registeredThemes.Add(resourceName);
            return assembly.GetManifestResourceInfo(resourceName) != null;
        }
    }

    public partial class RadThemeComponentBase : Component
    {
    }
}

namespace Telerik.WinControls.UI.Design
{
    public enum PreviewControlPlacemenet
    {
        MiddleCenter,
        TopCenter,
        BottomCenter
    }
}

namespace Telerik.WinControls.Themes.Design
{
    using Telerik.WinControls.UI.Design;

    public partial class StylesheetRelation
    {
        public string ControlType { get; set; }
        public string ElementType { get; set; }
    }

    public partial class StyleRegistration
    {
        public StyleRegistration()
        {
            this.StylesheetRelations = new List<StylesheetRelation>();
        }

        public List<StylesheetRelation> StylesheetRelations { get; private set; }
    }

    public partial class ControlStyleBuilderInfo
    {
        public ControlStyleBuilderInfo(Control previewControl, RadElement designedElement)
        {
            this.PreviewControl = previewControl;
            this.DesignedElement = designedElement;
            this.Registration = new StyleRegistration();
            this.Registration.StylesheetRelations.Add(new StylesheetRelation
            {
                ControlType = previewControl.GetType().FullName,
                ElementType = designedElement.GetType().FullName
            });
        }

        public Control PreviewControl { get; private set; }
        public RadElement DesignedElement { get; private set; }
        public string MainElementClassName { get; set; }
        public PreviewControlPlacemenet Placemenet { get; set; }
        public StyleRegistration Registration { get; private set; }
    }

    public partial class ControlStyleBuilderInfoList : List<ControlStyleBuilderInfo>
    {
    }

    public abstract partial class RadControlDesignTimeData
    {
        public abstract ControlStyleBuilderInfoList GetThemeDesignedControls(Control previewSurface);
    }

    public partial class BaseDropDownButtonDesignTimeData : RadControlDesignTimeData
    {
        public Telerik.WinControls.UI.RadDropDownButton DropDownButtonPreview { get; set; }
        public Telerik.WinControls.UI.RadDropDownButton DropDownButtonStructure { get; set; }

        public override ControlStyleBuilderInfoList GetThemeDesignedControls(Control previewSurface)
        {
            ControlStyleBuilderInfo info = new ControlStyleBuilderInfo(this.DropDownButtonPreview, this.DropDownButtonStructure.RootElement);
            info.MainElementClassName = typeof(Telerik.WinControls.UI.RadDropDownButtonElement).FullName;
            return new ControlStyleBuilderInfoList { info };
        }
    }
}
