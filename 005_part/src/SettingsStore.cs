/*
 * Stores named settings either as registry values, when the OS major version is below 9, or
 * otherwise in one encrypted XML file under the startup folder. In file mode the default
 * constructor decrypts and parses the file into a dictionary, GetValue2 reads that dictionary, and
 * SetValue2 updates it and rewrites the whole file. In registry mode values go to a root key that
 * GetRootKey chooses once and caches, and OpenSection or CreateSection return new instances bound
 * to a subkey. The encryption key and salt also depend on the same OS check.
 */
using System;
using System.Collections.Generic;
using System.Data;

using System.Windows.Forms;
using System.IO;


#region Using directives

using System.Runtime.CompilerServices;


using System.Xml;
#endregion


internal sealed class SettingsStore
{
    #region Fields
    /// <summary>
    /// When true, GetRootKey goes straight to CurrentUser without probing LocalMachine.
    /// </summary>
    private bool require_user_here;

    /// <summary>
    /// Cached root or section key; once set, GetRootKey returns it unchanged.
    /// </summary>
    private Microsoft.Win32.RegistryKey registry_lm;

    private XmlDocument registry_settings = new XmlDocument();

    private string registry_path = Application.StartupPath + ResourceStrings.Get(1504834510) + AppInfo.ProductName + ResourceStrings.Get(1504816662);

    /// <summary>
    /// Maps setting name to text, filled by the default constructor and by WriteFileValue; the
    /// whole file is rebuilt from it on every write.
    /// </summary>
    private Dictionary<string, string> dict = new Dictionary<string, string>();
    #endregion

    #region Constructors/Destructors

    public SettingsStore()
    {
        // Registry mode leaves the dictionary empty and never reads the file.
        if (IsLegacyOs())
           return;
        registry_settings = new XmlDocument();
        string text = string.Empty;
        if (System.IO.File.Exists(Application.StartupPath + ResourceStrings.Get(1504834510) + AppInfo.ProductName + ResourceStrings.Get(1504816662)))
        {
            text = ObjectHelper.Decrypt(System.IO.File.ReadAllText(this.registry_path), GetKey(), GetSalt());
        }
        // A missing file leaves text empty, so LoadXml is skipped and the document has no child
        // nodes.
        if (text != string.Empty)
        {
            this.registry_settings.LoadXml(text);
        }
        if (this.registry_settings.ChildNodes.Count > 0)
        {
            // Only children of the first top-level node are read; each one carrying the name
            // attribute becomes an entry, and a repeated name keeps the last node's text.
            for (int i = 0; i < this.registry_settings.ChildNodes[0].ChildNodes.Count; i++)
            {
                XmlNode xmlNode = this.registry_settings.ChildNodes[0].ChildNodes[i];
                if (xmlNode.Attributes[ResourceStrings.Get(1504816665)] != null)
                {
                    this.dict[xmlNode.Attributes[ResourceStrings.Get(1504816665)].Value] = xmlNode.InnerText;
                }
            }
        }
    }

    /// <summary>
    /// Does not load the file, so in file mode this instance starts with an empty dictionary until
    /// values are set.
    /// </summary>
    public SettingsStore(bool user_here)
    {
        this.require_user_here = user_here;
    }

    /// <summary>
    /// Used by OpenSection and CreateSection to bind a new instance to a subkey, which GetRootKey
    /// then returns directly.
    /// </summary>
    private SettingsStore(Microsoft.Win32.RegistryKey lmAccess)
    {
        this.p_registry_lm(lmAccess);
    }

    private string GetKey()
    {
      return !IsLegacyOs() ? (AppInfo.ProductName + ResourceStrings.Get(1504816675)) : ResourceStrings.Get(1504834420);
    }

    private string GetSalt()
    {
      return !IsLegacyOs() ? (AppInfo.ProductName + ResourceStrings.Get(1504816691)) : ResourceStrings.Get(1504834311);
    }

    /// <summary>
    /// OS major version is below 9
    /// </summary>
    /// <returns></returns>
    private bool IsLegacyOs()
    {
      // For example, "6.1.7601" gives 6 and selects registry mode, while "10.0.19045" gives 10 and
      // selects file mode.
      return ObjectHelper.ToInt32(AppInfo.OsVersion.Split(new char[1] { '.' })[0]) < 9;
    }

    private Microsoft.Win32.RegistryKey GetRootKey()
    {
        if (this.registry_lm != null)
        {
            return registry_lm;
        }
        if (this.require_user_here)
        {
            this.registry_lm = Microsoft.Win32.Registry.CurrentUser;
        }
        else
        {
            bool flag = false;
            // Probes write access by creating a subkey and value under LocalMachine; any exception
            // falls back to CurrentUser.
            try
            {
                Microsoft.Win32.RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;
                localMachine.CreateSubKey(ResourceStrings.Get(1504813411)).SetValue(ResourceStrings.Get(1504813327), ResourceStrings.Get(1504813330));
            }
            catch
            {
                flag = true;
            }
            this.registry_lm = flag ? Microsoft.Win32.Registry.CurrentUser : Microsoft.Win32.Registry.LocalMachine;
        }
        return registry_lm;
    }

    private void p_registry_lm(Microsoft.Win32.RegistryKey registry_lm)
    {
        this.registry_lm = registry_lm;
    }

    public SettingsStore OpenSection(string key)
    {
        // File mode has one flat dictionary, so the section name is ignored and all keys share one
        // namespace.
        return IsLegacyOs() ? new SettingsStore(GetRootKey().CreateSubKey(key)) : this;
    }

    public SettingsStore CreateSection(string p)
    {
        return IsLegacyOs() ? new SettingsStore(GetRootKey().CreateSubKey(p)) : this;
    }

    public void SetValue2(string id, object value)
    {
        if (IsLegacyOs())
        {
            GetRootKey().SetValue(id, value);
            return;
        }
        WriteFileValue(id, value);
    }

    public object GetValue2(string id)
    {
        if (IsLegacyOs())
        {
            return GetRootKey().GetValue(id);
        }
        // Missing names return null; file-mode values come back as strings whatever type was
        // stored.
        return !this.dict.ContainsKey(id) ? null : this.dict[id];
    }

    private void WriteFileValue(string id, object value)
    {
        this.dict[id] = ObjectHelper.ToStr(value);
        string value2 = string.Empty;
        // Each entry is escaped and wrapped in fixed fragments; the result is then framed,
        // encrypted and written over the existing file.
        foreach (KeyValuePair<string, string> current in this.dict)
        {
            string value3 = value2;
            value2 = string.Concat(new string[]
                                     {
                                       value3, 
                                       ResourceStrings.Get(1504816835), 
                                       this.Escape(current.Key, true), 
                                       ResourceStrings.Get(1504816861), 
                                       this.Escape(current.Value, false), 
                                       ResourceStrings.Get(1504816870)
                                     });
        }
        value2 = ResourceStrings.Get(1504816884) + value2 + ResourceStrings.Get(1504816889);
        value2 = ObjectHelper.Encrypt(value2, GetKey(), GetSalt());
        System.IO.File.WriteAllText(this.registry_path, value2);
    }

    private string Escape(object obj, bool is_key)
    {
        string value = ObjectHelper.ToStr(obj);
        // Keys pass through a longer replacement chain than values; each Replace sees the output
        // of the one before, so reordering the pairs can change the result.
        if (!is_key)
        {
            return value.Replace(ResourceStrings.Get(1504834203), ResourceStrings.Get(1504816783)).Replace(ResourceStrings.Get(1504816821), ResourceStrings.Get(1504816829)).Replace(ResourceStrings.Get(1504834638), ResourceStrings.Get(1504816448));
        }
        return value.Replace(ResourceStrings.Get(1504834203), ResourceStrings.Get(1504816783)).Replace(ResourceStrings.Get(1504834557), ResourceStrings.Get(1504816787)).Replace(ResourceStrings.Get(1504834376), ResourceStrings.Get(1504816800)).Replace(ResourceStrings.Get(1504816821), ResourceStrings.Get(1504816829)).Replace(ResourceStrings.Get(1504834638), ResourceStrings.Get(1504816448)).Replace(ResourceStrings.Get(1504816459), ResourceStrings.Get(1504816467)).Replace(ResourceStrings.Get(1504834527), ResourceStrings.Get(1504816487)).Replace(ResourceStrings.Get(1504816491), ResourceStrings.Get(1504816499));
    }
    #endregion
}
