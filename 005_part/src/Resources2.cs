/*
 * Gives lazy access to the embedded resource set and to one bitmap stored in it, with an optional
 * culture override used for lookups.
 */
using System.Diagnostics;
using System.CodeDom.Compiler;

[DebuggerNonUserCodeAttribute(), GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
internal sealed class Resources2
{
    private static global::System.Resources.ResourceManager resourceMan;
    private static global::System.Globalization.CultureInfo resourceCulture;
    internal Resources2()
    {
    }
    internal static global::System.Resources.ResourceManager ResourceManager()
    {
        // Created on the first call and reused by every later call.
        if (object.ReferenceEquals(resourceMan, null))
        {
            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Evnolix.DSign.Registration.Resources", typeof(Resources2).Assembly);
            resourceMan = temp;
        }
        return resourceMan;
    }
    internal static global::System.Globalization.CultureInfo ResourceCulture()
    {
        return resourceCulture;
    }
    /// <summary>
    /// This overload stores the culture that Logo passes to GetObject; ResourceCulture reads it
    /// back.
    /// </summary>
    internal static void ResourceManager(global::System.Globalization.CultureInfo value)
    {
        resourceCulture = value;
    }
    internal static global::System.Drawing.Bitmap Logo()
    {
        // With no culture set, GetObject uses the current UI culture; a missing entry yields null,
        // and a non-bitmap entry makes the cast throw.
        object obj = ResourceManager().GetObject("_5280bd42cba44c5d817710022f7d5dda", resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
}
