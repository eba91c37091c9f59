/*
 * Stores named settings in one of two back ends, chosen by the program's major version. Below 9 it
 * reads and writes registry values. Otherwise it keeps a string dictionary mirrored to an
 * encrypted XML file under local application data. The public constructor loads that file into the
 * dictionary. OpenSection and OpenSubSection return a new instance that wraps a created registry
 * subkey in registry mode, or the same instance in file mode, and SetValue2 and GetValue2 send
 * each access to the chosen back end.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Microsoft.Win32;

internal sealed class SignatureOptions
{
    bool isCU;
    RegistryKey regKey;

    public SignatureOptions()
    {
        // In registry mode nothing is loaded and the dictionary stays empty.
        if (!IsLessThanV3())
        {
            m_xmlNode = new XmlDocument();
            if (!Directory.Exists(Path.GetDirectoryName(GetEncSettingFilePath())))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(GetEncSettingFilePath()));
            }
            string text = string.Empty;
            if (System.IO.File.Exists(GetEncSettingFilePath()))
            {
                text = ObjectHelper.Decrypt(System.IO.File.ReadAllText(GetEncSettingFilePath()), GetKey(), GetRDTA());
            }
            if (text != string.Empty)
            {
                m_xmlNode.LoadXml(text);
            }
            // Only the children of the root's first child are read. Nodes without a Name attribute
            // are skipped, and a later duplicate name overwrites an earlier one.
            if (m_xmlNode.ChildNodes.Count > 0)
            {
                for (int i = 0; i < m_xmlNode.ChildNodes[0].ChildNodes.Count; i++)
                {
                    XmlNode xmlNode = m_xmlNode.ChildNodes[0].ChildNodes[i];
                    if (xmlNode.Attributes["Name"] != null)
                    {
                        m_dicSettings[xmlNode.Attributes["Name"].Value] = xmlNode.InnerText;
                    }
                }
            }
        }
    }

    /// <summary>
    /// isCU is set after this() runs, so it only affects later GetRegKey calls, not the file load.
    /// </summary>
    public SignatureOptions(bool flag) : this()
    {
        isCU = flag;
    }

    /// <summary>
    /// Used for sections: file loading is skipped and regKey is set directly, so GetRegKey returns
    /// it without probing.
    /// </summary>
    private SignatureOptions(RegistryKey key)
    {
        SetRegKey(key);
    }

    string GetEncSettingFilePath()
    {
        string localPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
        return Path.Combine(localPath, string.Concat("Evnolix_", AppInfo.ProductName, "\\settings.dat"));
    }

    string GetKey()
    {
        if (!IsLessThanV3())
        {
            return string.Concat(AppInfo.ProductName, "<KEY_SUFFIX_PLACEHOLDER>");
        }
        return "<LEGACY_KEY_PLACEHOLDER>";
    }

    string GetRDTA()
    {
        if (!IsLessThanV3())
        {
            return string.Concat(AppInfo.ProductName, "<IV_SUFFIX_PLACEHOLDER>");
        }
        return "<LEGACY_IV_PLACEHOLDER>";
    }

    bool IsLessThanV3()
    {
        // Only the text before the first dot counts: "9.1.0" gives 9 and so false, while "8.5"
        // gives 8 and so true.
        if (ObjectHelper.ToInt32(AppInfo.ProgramVersion.Split('.')[0]) >= 9)
        {
            return false;
        }
        return true;
    }

    RegistryKey GetRegKey()
    {
        if (regKey != null)
        {
            return regKey;
        }
        if (isCU)
        {
            regKey = Registry.CurrentUser;
            return regKey;
        }
        // A test write under a LocalMachine subkey decides the root, and CurrentUser is used if
        // the write throws. The result is cached in regKey for later calls.
        bool isError = false;
        try
        {
            RegistryKey localMachine = Registry.LocalMachine;
            localMachine.CreateSubKey("SOFTWARE\\Wow6432Node\\Evnolix DSign").SetValue("TestWrite", "Test");
        }
        catch
        {
            isError = true;
        }
        if (isError)
        {
            regKey = Registry.CurrentUser;
        }
        else
        {
            regKey = Registry.LocalMachine;
        }
        return regKey;
    }

    void SetRegKey(RegistryKey value)
    {
        regKey = value;
    }

    public SignatureOptions OpenSection(string subkey)
    {
        if (IsLessThanV3())
        {
            return new SignatureOptions(GetRegKey().CreateSubKey(subkey));
        }
        return this;
    }

    public SignatureOptions OpenSubSection(string subkey)
    {
        if (IsLessThanV3())
        {
            return new SignatureOptions(GetRegKey().CreateSubKey(subkey));
        }
        return this;
    }

    public void SetValue2(string name, object value)
    {
        if (IsLessThanV3())
        {
            GetRegKey().SetValue(name, value);
        }
        else
        {
            SetValueForFile(name, value);
        }
    }

    public object GetValue2(string name)
    {
        if (IsLessThanV3())
        {
            return GetRegKey().GetValue(name);
        }
        // A missing name gives null, the same result a registry lookup returns for an absent
        // value.
        if (!m_dicSettings.ContainsKey(name))
        {
            return null;
        }
        return m_dicSettings[name];
    }

    /// <summary>
    /// Each call rewrites the whole file from the dictionary, not just the changed entry, and
    /// stores every value as a string through ObjectHelper.ToStr.
    /// </summary>
    void SetValueForFile(string name, object value)
    {
        m_dicSettings[name] = ObjectHelper.ToStr(value);

        string text = string.Empty;
        foreach (KeyValuePair<string, string> item in m_dicSettings)
        {
            text = text + "\r\n\t\t<Setting Name=\"" + e_CommandNodeConvertor(item.Key, isKey: true) + "\">" + e_CommandNodeConvertor(item.Value, isKey: false) + "</Setting>";
        }
        text = "<XCmd>" + text + "\r\n\t</XCmd>";
        text = ObjectHelper.Encrypt(text, GetKey(), GetRDTA());
        System.IO.File.WriteAllText(GetEncSettingFilePath(), text);
    }

    /// <summary>
    /// Keys go into an attribute, so they escape five XML entities plus three symbols as numeric
    /// references. Values only escape &amp;, &lt; and &gt;, which is enough for element text. &amp;
    /// is replaced first so that entities added later are not escaped again.
    /// </summary>
    string e_CommandNodeConvertor(object value, bool isKey)
    {
        string input = ObjectHelper.ToStr(value);
        if (isKey)
        {
            return input.ToString().Replace("&", "&amp;").Replace("<", "&lt;")
                .Replace(">", "&gt;")
                .Replace("\"", "&quot;")
                .Replace("'", "&apos;")
                .Replace("®", "&#174;")
                .Replace("©", "&#169;")
                .Replace("€", "&#8364;");
        }
        return input.ToString().Replace("&", "&amp;").Replace("<", "&lt;")
            .Replace(">", "&gt;");
    }

    XmlDocument m_xmlNode = new XmlDocument();

    Dictionary<string, string> m_dicSettings = new Dictionary<string, string>();
}
