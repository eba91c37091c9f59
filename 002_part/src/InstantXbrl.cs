using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public class HierarchyGridForm2 : Telerik.WinControls.UI.RadForm
{
    System.ComponentModel.IContainer components;
    private Telerik.WinControls.UI.RadGridView gridView;
    private Telerik.WinControls.UI.RadButton okbutton;
    /// <summary>
    /// Both tables are replaced in Load. Before Load they are empty, so okbutton_Click finds no
    /// rows.
    /// </summary>
    DataTable productsParentTable = new DataTable();
    DataTable ordersTable = new DataTable();

    public HierarchyGridForm2()
    {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // components is never assigned in this class, so it is null unless set elsewhere; the
            // check guards that.
            if(components!=null)components.Dispose();
            
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The Load handler fills the grid inside DeferRefresh, so the grid redraws once when the block
    /// ends. ordersTable is a schema-only Clone of the relations table. Only rows whose
    /// TransparentValidationError matches one table string are copied, column by column by index;
    /// this relies on identical schemas. parentID is filled from the first title row found by a
    /// filter built from PATH_CONTEXT_OR_UNIT. productsParentTable gets one row per kept row whose
    /// Primary_PATH_CONTEXT_OR_UNIT test is false. Its Row_Num is the index in ordersTable, not in
    /// valueTable; the third kept row gets 2. Templates[0] exists only after the DataSource
    /// relations and AutoGenerateHierarchy are set, so its columns are replaced last.
    /// </summary>
    void InitializeComponent()
    {
        this.gridView = new Telerik.WinControls.UI.RadGridView();
        this.okbutton = new Telerik.WinControls.UI.RadButton();
        ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridView.MasterTemplate)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.okbutton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
        this.SuspendLayout();
       
        this.gridView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
        this.gridView.Cursor = System.Windows.Forms.Cursors.Default;
        this.gridView.Font = new System.Drawing.Font("Tahoma", 8.25F);
        this.gridView.ForeColor = System.Drawing.Color.Black;
        this.gridView.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.gridView.Location = new System.Drawing.Point(0, 0);
        this.gridView.MasterTemplate.AutoGenerateColumns = false;
        Telerik.WinControls.Data.SortDescriptor sort = new Telerik.WinControls.Data.SortDescriptor();
       sort.PropertyName = "PATH_CONTEXT_OR_UNIT";
        this.gridView.MasterTemplate.SortDescriptors.AddRange(new Telerik.WinControls.Data.SortDescriptor[] { sort });
        this.gridView.Name = "gridView";
        this.gridView.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.gridView.RootElement.ForeColor = Color.Black;
        this.gridView.Size = new System.Drawing.Size(930, 411);
        
        this.gridView.TabIndex = 0;
        this.gridView.Text = "gridView";
        this.gridView.CellEndEdit += (object s, Telerik.WinControls.UI.GridViewCellEventArgs args) =>
        {
        };
        
       
        this.okbutton.Location = new System.Drawing.Point(708, 0x1bb);
        this.okbutton.Name = "okbutton";
        this.okbutton.Size = new System.Drawing.Size(130, 24);
        this.okbutton.TabIndex = 1;
        this.okbutton.Text = "okbutton";
       
        this.okbutton.Click += new EventHandler(this.okbutton_Click);

        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(930, 522);
        this.Controls.Add(this.okbutton);
        this.Controls.Add(this.gridView);
        this.Name = "MDM";
        RootElement.ApplyShapeToControl = true;
        this.Text = "MDM";
        ThemeName = "ControlDefault";
        

        this.Load += (object s, EventArgs args) =>
        {
            using (gridView.DeferRefresh())
            {
                SchemaLoader doc = new SchemaLoader();

                doc.LoadSchema(StringTable.Get(-1167380437));

                DataTable valueTable = doc.GetRelationsTable();

                valueTable.TableName = "value";


                valueTable.DefaultView.Sort = StringTable.Get(-1167384321);


                ordersTable = valueTable.Clone();

                ordersTable.TableName = "value";
               ordersTable.BeginLoadData();

                for (int i = 0; i < valueTable.Rows.Count; i++)
                {
                    DataRow newrow = ordersTable.NewRow();
                    DataRow importRow = valueTable.Rows[i];
                    if (ValueConverter.ToText(importRow["TransparentValidationError"]) == StringTable.Get(-1167383634))
                    {
                        for (int j = 0; j < ordersTable.Columns.Count; j++)
                        {
                            newrow[j] = importRow[j];
                        }



                        if (!ValueConverter.IsEmpty(importRow["PATH_CONTEXT_OR_UNIT"]))
                        {
                            DataRow titleRow = FindFirstRow(valueTable, StringTable.Get(-1167380297) + ValueConverter.ToText(importRow["PATH_CONTEXT_OR_UNIT"]) + StringTable.Get(-1167388884));

                            if (titleRow != null)
                            {
                                newrow["parentID"] = ValueConverter.ToInt32(titleRow[StringTable.Get(-1167380329)]);
                            }

                        }

                        ordersTable.Rows.Add(newrow);
                    }

                }

                ordersTable.EndLoadData();


                productsParentTable = new DataTable();

                productsParentTable.Columns.Add("PATH_CONTEXT_OR_UNIT", typeof(int));
                productsParentTable.Columns.Add("Row_Num", typeof(int));
                productsParentTable.Columns.Add("Editor");
                productsParentTable.Columns.Add("Action");

                for (int i = 0; i < ordersTable.Rows.Count; i++)
                {
                    DataRow dr = ordersTable.Rows[i];
                    if (!ValueConverter.ToBoolean(dr["Primary_PATH_CONTEXT_OR_UNIT"]))
                    {
                        DataRow newrow = productsParentTable.NewRow();

                        newrow["PATH_CONTEXT_OR_UNIT"] = dr[StringTable.Get(-1167380329)];
                        newrow["Row_Num"] = i;

                        productsParentTable.Rows.Add(newrow);
                    }
                }

                for (int c = 0; c < 2; c++)
                {
                    string columnName = ordersTable.Columns[c].ColumnName;
                    gridView.MasterTemplate.Columns.Add(columnName, columnName, columnName);
                    gridView.MasterTemplate.Columns[c].IsVisible = false;
                }

                gridView.MasterTemplate.Columns.Add(StringTable.Get(-1167386448), StringTable.Get(-1167386448), StringTable.Get(-1167386448));
                gridView.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;

                DataSet dataSet = new DataSet();
                dataSet.Tables.Add(ordersTable);
                dataSet.Tables.Add(productsParentTable);
                dataSet.Relations.Add(new DataRelation(StringTable.Get(-1167380282), ordersTable.Columns[StringTable.Get(-1167380329)], ordersTable.Columns["parentID"]));
                dataSet.Relations.Add(new DataRelation(StringTable.Get(-1167380269), ordersTable.Columns[StringTable.Get(-1167380329)], productsParentTable.Columns[StringTable.Get(-1167379666)]));

                gridView.DataSource = dataSet;
                gridView.DataMember = "value";

                gridView.AutoGenerateHierarchy = true;
                gridView.TableElement.ShowSelfReferenceLines = true;

                Telerik.WinControls.UI.GridViewTemplate template1 = gridView.Templates[0];

                template1.Columns.Clear();
                template1.Columns.Add("Row_Num", "Row_Num", "Row_Num");
                template1.Columns.Add("PATH_CONTEXT_OR_UNIT", "PATH_CONTEXT_OR_UNIT", "PATH_CONTEXT_OR_UNIT");
                template1.Columns.Add("Action", "Action", "Action");

                template1.Columns.Add(new Telerik.WinControls.UI.GridViewComboBoxColumn());
                template1.Columns.Add(new Telerik.WinControls.UI.GridViewCheckBoxColumn());

                template1.Columns[0].IsVisible = false;
                template1.Columns[1].IsVisible = false;
            }
        };
        
        ((System.ComponentModel.ISupportInitialize)(this.gridView.MasterTemplate)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.okbutton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        this.ResumeLayout(false);

    }

    

    /// <summary>
    /// filter uses DataColumn expression syntax. A malformed expression throws; no match returns
    /// null.
    /// </summary>
    public DataRow FindFirstRow(DataTable dt, string filter)
    {

        DataRow[] resp = dt.Select(filter);

        if (resp != null && resp.Length > 0)
            return resp[0];

        return null;
    }

    void gridView_EditorRequired(object sender, Telerik.WinControls.UI.EditorRequiredEventArgs e)
    {

    }

    void okbutton_Click(object sender, EventArgs e)
    {
        // Only the first matching row is changed; no match leaves every row as is.
        DataRow[] resp = productsParentTable.Select(StringTable.Get(-1167379661));

        if (resp.Length > 0)
            resp[0]["Action"] = StringTable.Get(-1167379712);
    }

    
}

class ColumnCatalog
{
    /// <summary>
    /// Entries are stored lowercased, so comparisons need lowercased input.
    /// </summary>
    public static string[] PrimaryKeywords = new string[] { "Assign via path".ToLower(), "Assign manually".ToLower(), "Unit".ToLower(), "Context".ToLower(), "Start Date".ToLower(), "End Date".ToLower(), "Instant".ToLower() };
    public static string[] SecondaryKeywords = new string[] { "Check".ToLower(),"Accept".ToLower(),"Approved".ToLower(),"Reject".ToLower(),"Rejected".ToLower() };

    /// <summary>
    /// A new list is built on each call, so callers may change it freely.
    /// </summary>
    public static ArrayList GetAllowedList()
    {

        ArrayList dropDowns = new ArrayList();

        dropDowns.Add("Generate instant report for the companies history.");
        dropDowns.Add("Generate time period report for the companies history.");
        dropDowns.Add("Generate consolidated instant report.");
        dropDowns.Add("Generate consolidated time period report.");

        dropDowns.Add("Balance sheet Instant report.");
        dropDowns.Add("Balance sheet Time Period report.");
        dropDowns.Add("Profit Loss Instant Report");
        dropDowns.Add("Profit Loss Time Period Report");
        dropDowns.Add("XBRL module for Audit of a company in Calcutta high court");
        dropDowns.Add("Audit procedures according to Ind-AS and Indian GAAP");
        dropDowns.Add("Audit procedures for services and intangibles");

        return dropDowns;
    }

    public static string[] GetDefaultValues()
    {
        string[] ValLinks = new string[9];

        ValLinks[0] = "http://www.mca.gov.in/Ministry/pdf/Schedule_VI_Divisions_I_II_III1.pdf";
        ValLinks[1] = "http://www.mca.gov.in/MCA21/dca/gaar/MA1_18032015.pdf";
        ValLinks[2] = "http://www.mca.gov.in/MCA21/dca/gaar/CA2_26062015.pdf";
        ValLinks[3] = "http://www.mca.gov.in/MCA21/dca/gaar/CA3_26062015.pdf";
        ValLinks[4] = "http://www.mca.gov.in/MCA21/dca/gaar/CA4_26062015.pdf";
        ValLinks[5] = "http://www.mca.gov.in/MCA21/dca/gaar/CA5_26062015.pdf";
        ValLinks[6] = "http://www.mca.gov.in/MCA21/dca/gaar/CA6_26062015.pdf";
        ValLinks[7] = "http://www.mca.gov.in/Ministry/pdf/Schedule_VI_Divisions_I_II_III_18022015.pdf";
        ValLinks[8] = "http://www.mca.gov.in/Ministry/pdf/Companies_Amendment_Act_2015.pdf";
        
        return ValLinks;
    }

    public static string[] GetExtendedValues()
    {
        // Index 0 is never assigned and stays null; code reading the array must allow for it.
        string[] modules = new string[14];

        modules[1] = StringTable.Get(-1167350779);
        modules[2] = StringTable.Get(-1167350757);
        modules[3] = StringTable.Get(-1167350627);
        modules[4] = StringTable.Get(-1167360353);
        modules[5] = StringTable.Get(-1167360306);
        modules[6] = StringTable.Get(-1167363785);
        modules[7] = StringTable.Get(-1167350563);
        modules[8] = StringTable.Get(-1167348565);
        modules[9] = StringTable.Get(-1167350006);
        modules[10] = StringTable.Get(-1167349892);
        modules[11] = "Check";
        modules[12] = "Assign via path";
        modules[13] = "Accept";

        return modules;
    }
}

class LicenseRegistry
{
    static string CodingNo = "CODING_NUMBER_PLACEHOLDER";
    static string PassKey = "PASS_KEY_PLACEHOLDER";

    /// <summary>
    /// Returns false before hashing when IsKeyValid rejects comCode. The seven-character separator
    /// given to DHash is the Hash separator reversed; change both together.
    /// </summary>
    public static bool VerifyRegistration(string regkey, string comCode)
    {
        string validStr = string.Empty;

        if (!IsKeyValid(comCode))
        {
            return false;
        }

        PrjEvnolixIXBRLRegDLL.ClsEvnolixReg conReg = new PrjEvnolixIXBRLRegDLL.ClsEvnolixReg();

        validStr = Convert.ToChar(251).ToString() + Convert.ToChar(252) + Convert.ToChar(253) + Convert.ToChar(254) + Convert.ToChar(255) + Convert.ToChar(9) + Convert.ToChar(13);


        string activeKey = conReg.Hash(comCode, CodingNo, PassKey, validStr);

        string returned = conReg.DHash(activeKey, CodingNo, PassKey, "" + Convert.ToChar(13) + Convert.ToChar(9) + Convert.ToChar(255) + Convert.ToChar(254) + Convert.ToChar(253) + Convert.ToChar(252) + Convert.ToChar(251));

        if (regkey == returned)
        {
            return true;
        }

        return false;
    }

    public static bool IsKeyValid(string cusCode)
    {
        PrjEvnolixIXBRLRegDLL.ClsEvnolixReg conReg = new PrjEvnolixIXBRLRegDLL.ClsEvnolixReg();

        // The ref argument is this method's parameter, so any change made through it does not
        // reach the caller's string.
        if (conReg.IXBRLCheckFailed(ref cusCode))
            return false;

        return true;

    }

    public static string BuildDeactivationKey(string cusCode)
    {
        PrjEvnolixIXBRLRegDLL.ClsEvnolixReg conReg = new PrjEvnolixIXBRLRegDLL.ClsEvnolixReg();

        return ValueConverter.axw(conReg.CreateDeactivationKey(cusCode, PassKey));
    }

    /// <summary>
    /// Uses the same separator and arguments as the Hash call in VerifyRegistration, so for equal
    /// comCode both produce the same string.
    /// </summary>
    public static string HashValue(string comCode)
    {
        return new PrjEvnolixIXBRLRegDLL.ClsEvnolixReg().Hash(comCode, CodingNo, PassKey, Convert.ToChar(251).ToString() + Convert.ToChar(252).ToString() + Convert.ToChar(253).ToString() + Convert.ToChar(254).ToString() + Convert.ToChar(255).ToString() + Convert.ToChar(9).ToString() + Convert.ToChar(13).ToString());
    }
    #region Registry

    public static bool CheckStoredRegistration()
    {
        // OpenRegistryRoot runs outside the try, so its exception reaches the caller rather than
        // becoming false.
        Microsoft.Win32.RegistryKey regKey = OpenRegistryRoot();

        try
        {
            // A missing subkey makes OpenSubKey return null, and the GetValue call then throws.
            // The catch turns that into false and leaves AppState untouched.
            string regCode = ValueConverter.ayg(ValueConverter.axw(regKey.OpenSubKey(GetRegistryPath()).GetValue("RK1")));
            string comCode = ValueConverter.ayg(ValueConverter.axw(regKey.OpenSubKey(GetRegistryPath()).GetValue("RK2")));
            bool regBool = VerifyRegistration(regCode, comCode);

            AppState.IsRegistered = regBool;
            AppState.RegisteredUser = comCode;
            AppState.RegistrationKey = regCode;

            // IsUnlicensed is only ever cleared here; a failed check does not set it back to true.
            if (regBool)
            {
                AppState.IsUnlicensed = false;
            }
            return regBool;
        }
        catch (Exception)
        {
            return false;
        }
    }

    public static bool StoreRegistration(string regCode, string comCode)
    {
        try
        {
            Microsoft.Win32.RegistryKey regKey = OpenRegistryRoot();
            regKey.CreateSubKey(GetRegistryPath()).SetValue("RK1", ValueConverter.aye(comCode));
            regKey.CreateSubKey(GetRegistryPath()).SetValue("RK2", ValueConverter.aye(regCode));

            AppState.RegisteredUser = regCode;
            AppState.RegistrationKey = comCode;

            AppState.IsRegistered = true;
            AppState.IsUnlicensed = false;

            return true;
        }
        catch (Exception)
        {
            // Shown for any failure, including OpenRegistryRoot throwing after both hives are
            // refused.
            MessageService.aoc("Some error has occured in accessing the registry to store/retrieve registration key.");
            return false;
        }

    }

    public static bool ClearRegistration()
    {
        try
        {
            Microsoft.Win32.RegistryKey regKey = OpenRegistryRoot();
            // Values are overwritten with empty strings, not deleted, so later reads still find
            // RK1 and RK2.
            regKey.CreateSubKey(GetRegistryPath()).SetValue("RK1", string.Empty);
            regKey.CreateSubKey(GetRegistryPath()).SetValue("RK2", string.Empty);
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Tries HKLM first by writing a marker value. If that write throws (for example, without admin
    /// rights), it falls back to HKCU. If HKCU also fails, it throws instead of returning null.
    /// Every call rewrites the marker.
    /// </summary>
    public static Microsoft.Win32.RegistryKey OpenRegistryRoot()
    {
        bool messedWithReg = false;

        Microsoft.Win32.RegistryKey regKey;

        try
        {
            regKey = Microsoft.Win32.Registry.LocalMachine;
            regKey.CreateSubKey("EVNOLIX IXBRL").SetValue("IXB", "NH_ss_01012010");
        }
        catch
        {
            messedWithReg = true;
        }

        if (messedWithReg)
        {
            try
            {
                regKey = Microsoft.Win32.Registry.CurrentUser;
                regKey.CreateSubKey("EVNOLIX IXBRL").SetValue("IXB", "NH_ss_01012010");
                regKey = Microsoft.Win32.Registry.CurrentUser;
            }
            catch
            {
                throw new Exception("Could not store any information in your system registry. Please check whether you have the available permissions.");
            }
        }
        else
        {
            return Microsoft.Win32.Registry.LocalMachine;
        }

        return regKey;
    }

    public static string GetRegistryPath()
    {
        return "Software\\EVNOLIX IXBRL KEYS";
    }

    public static Microsoft.Win32.RegistryKey OpenInstantKey() { return OpenRegistryRoot(); }
    public static string GetTransactionsKeyName() { return AppState.GetSupportUrl(); }
    public static bool IsLicenseKeyValid(string cusCode) { return IsKeyValid(cusCode); }
    public static string apw(string comCode) { return HashValue(comCode); }
    public static bool apz(string regCode, string comCode) { return StoreRegistration(regCode, comCode); }
    public static bool aqa() { return IsKeyValid(AppState.RegisteredUser); }
    #endregion
}

/// <summary>
/// Static process-wide state with no locking; read and write it from the UI thread.
/// </summary>
class AppState
{

    public static string ProductFolderName = "General";
    public static string ProductTitle = "COMPG:79_CA26062015.xml";
    public static bool IsUnlicensed = true;
    public static bool IsRegistered = false;
    public static string RegisteredUser = string.Empty;
    public static string RegisteredEmail = string.Empty;
    public static string RegistrationKey = string.Empty;

    public static string GetDataFolder()
    {
        return "July16/Python/python.exe " + ProductFolderName;
    }


    public static string GetHelpUrl()
    {
        return "Software\\EVNOLIX IXBRL";
    }

    public static string GetSupportUrl()
    {
        return "Software\\EVNOLIX IXBRL";
    }


    public static string GetExecutableFolder()
    {
        return System.Windows.Forms.Application.StartupPath + "\\Time Estimations";
    }

    public static string GetHomeUrl()
    {

        return "Password";
    }

    public static DateTime GetTrialStartDate()
    {
        return new DateTime(2010, 4, 1);
    }
    public static DateTime GetTrialEndDate()
    {
        return new DateTime(2011, 3, 31);
    }
    public static bool IsTrialExpired()
    {
        return false;
    }

    public static bool ReadIsTrialSetting()
    {
        return ValueConverter.axw(System.Configuration.ConfigurationManager.AppSettings[ValueConverter.aye("Bypass")]) == "0";
    }
    public static void SaveTrialSetting(bool bypass)
    {
        System.Configuration.Configuration Config = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);

        // Removing first makes Add replace the entry; otherwise Add would combine with an existing
        // value.
        Config.AppSettings.Settings.Remove(ValueConverter.aye("Bypass"));

        Config.AppSettings.Settings.Add(ValueConverter.aye("Bypass"), ValueConverter.ayg(bypass ? "0" : "1"));

        Config.Save(System.Configuration.ConfigurationSaveMode.Modified);

        System.Configuration.ConfigurationManager.RefreshSection("AppSettings");
    }

    static string configPath;
    static string serverAddress;
    static string connectionLabel;
    static string senderAddress;
    static string receiverAddress;
    static string accessCode;
    static bool autoSaveFlag;

    public static string GetConfigPath()
    {
        return configPath;
    }
    public static void SetConfigPath(string tmpIntSolRpts)
    {
        configPath = tmpIntSolRpts;
    }
    public static string GetServerAddress()
    {
        return serverAddress;
    }
    public static void SetServerAddress(string tmpIntAdtRpts)
    {
        serverAddress = tmpIntAdtRpts;
    }
    public static string GetConnectionLabel()
    {
        return connectionLabel;
    }
    public static void SetConnectionLabel(string tmpIntInstantRpts)
    {
        connectionLabel = tmpIntInstantRpts;
    }
    public static string GetSenderAddress()
    {
        return senderAddress;
    }
    public static void SetSenderAddress(string tmpADTHistRpts)
    {
        senderAddress = tmpADTHistRpts;
    }
    public static string GetReceiverAddress()
    {
        return receiverAddress;
    }
    public static void SetReceiverAddress(string tmpIFStatement)
    {
        receiverAddress = tmpIFStatement;
    }

    public static string GetAccessCode()
    {
        return accessCode;
    }
    public static void SetAccessCode(string tmpProzRequest)
    {
        accessCode = tmpProzRequest;
    }
    public static bool GetAutoSaveFlag()
    {
        return autoSaveFlag;
    }
    public static void SetAutoSaveFlag(bool limRptReport)
    {
        autoSaveFlag = limRptReport;
    }

    public static void LoadSettings()
    {


        SetConfigPath((ValueConverter.ToText(System.Configuration.ConfigurationManager.AppSettings["IntSolRpts"])));
        // "NA" is treated as empty, and empty falls back to a folder under the startup path. The
        // warning does not stop loading.
        if (GetConfigPath() == "NA")
        {
            SetConfigPath(string.Empty);
        }
        if (ValueConverter.IsEmpty(GetConfigPath()))
        {
            SetConfigPath(System.Windows.Forms.Application.StartupPath + "\\Fi Solution Extracts");
        }
        if (!System.IO.Directory.Exists(GetConfigPath()))
        {
            MessageService.ShowError("The Solution Extractcs Path Mentioned In Configuration Settings Is Incorrect.\r\nPlease Make Sure Correct Path Is Mentioned.");
        }

        SetServerAddress(ValueConverter.ToText(System.Configuration.ConfigurationManager.AppSettings["IntAdtRpts"]));
        SetConnectionLabel(ValueConverter.ToText(System.Configuration.ConfigurationManager.AppSettings["IntReports"]));
        // Keys encoded with Encrypt and values decoded with Decrypt must mirror the Encrypt encoding in
        // SaveSettings.
        SetSenderAddress(ValueConverter.Decrypt(ValueConverter.ToText(System.Configuration.ConfigurationManager.AppSettings[ValueConverter.Encrypt(StringTable.Get(-1167380329))])));
        SetReceiverAddress(ValueConverter.Decrypt(ValueConverter.ToText(System.Configuration.ConfigurationManager.AppSettings[ValueConverter.Encrypt("IFStatement")])));
        SetAccessCode(ValueConverter.ToText(System.Configuration.ConfigurationManager.AppSettings["CyvorioRequest"]));

        // Read with ToBoolean and written with ToInt32(...).ToString(); keep the two conversions compatible.
        SetAutoSaveFlag(ValueConverter.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["CustLimRptReports"]));


    }

    public static void SaveSettings()
    {

        System.Configuration.Configuration Config = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);

        // Each key is removed before Add so the saved file holds a single value per key.
        Config.AppSettings.Settings.Remove("IntSolRpts");
        Config.AppSettings.Settings.Remove("IntAdtRpts");
        Config.AppSettings.Settings.Remove("IntReports");
        Config.AppSettings.Settings.Remove(ValueConverter.Encrypt(StringTable.Get(-1167380329)));
        Config.AppSettings.Settings.Remove(ValueConverter.Encrypt("IFStatement"));
        Config.AppSettings.Settings.Remove("CustLimRptReports");

        Config.AppSettings.Settings.Add("IntSolRpts", GetConfigPath());
        Config.AppSettings.Settings.Add("IntAdtRpts", GetServerAddress());
        Config.AppSettings.Settings.Add("IntReports", GetConnectionLabel());
        Config.AppSettings.Settings.Add(ValueConverter.Encrypt(StringTable.Get(-1167380329)), ValueConverter.Encrypt(GetSenderAddress()));
        Config.AppSettings.Settings.Add(ValueConverter.Encrypt("IFStatement"), ValueConverter.Encrypt(GetReceiverAddress()));
        Config.AppSettings.Settings.Add("CustLimRptReports", ValueConverter.ToInt32(GetAutoSaveFlag()).ToString());



        Config.Save(System.Configuration.ConfigurationSaveMode.Modified);
        System.Configuration.ConfigurationManager.RefreshSection("AppSettings");
    }

    // Run is set by the trial reminder: true once a trial start was used. The web-check flags stay
    // off unless set, so the dashboard calls no web service by itself.
    public static bool Run;
    public static bool IsFormCallService;
    public static bool IsWebTime;
    public static string MainUrl = string.Empty;
    public static string DefaultReference = string.Empty;
    public static string StorageMode = string.Empty;
    public static string ConnectionOverride = string.Empty;
    static string hubSessionGuid = Guid.NewGuid().ToString();

    public static string GetAboutCaption() { return System.Windows.Forms.Application.ProductName + " " + GetVersionCaption(); }
    public static string GetVersionCaption() { return System.Windows.Forms.Application.ProductVersion; }
    public static bool IsMessagePanelVisible { get { return IsUnlicensed; } }
    public static string UsrGroupValue { get { return ProductFolderName; } }
    public static string UsrHubID { get { return RegisteredUser; } }
    public static string GetHubSessionGuid() { return hubSessionGuid; }
    public static void RegWebTime(bool webTime) { IsWebTime = webTime; }
    public static bool IsLicenceExpired() { return IsTrialExpired(); }
    public static string GetComputerName() { return Environment.MachineName; }
    public static string GetDefaultReference() { return DefaultReference; }
    public static string GetFilePath() { return GetConfigPath(); }
    public static DateTime GetPeriodStart() { return GetTrialStartDate(); }
    public static DateTime GetPeriodEnd() { return GetTrialEndDate(); }
    public static string aqe { get { return MainUrl; } }
    public static bool aqf { get { return IsRegistered; } set { IsRegistered = value; } }
    public static bool aqg { get { return IsUnlicensed; } set { IsUnlicensed = value; } }
    public static string aqh { get { return RegisteredUser; } set { RegisteredUser = value; } }
    public static string aqj { get { return RegistrationKey; } set { RegistrationKey = value; } }
    public static string aqs() { return GetComputerName(); }
    public static string GetPlatformName() { return Environment.OSVersion.ToString(); }
}

public class ImportContext : System.Xml.XmlUrlResolver
{
    private string _cuuEntityPath;

    public Dictionary<string, string> EntityMap = new Dictionary<string, string>();

    public ImportContext(string entHome)
    {

        SetBasePath(entHome);
    }
    public string GetBasePath()
    {
        return _cuuEntityPath;
    }
    public void SetBasePath(string cuuEntity)
    {
        _cuuEntityPath = cuuEntity;
    }

    /// <summary>
    /// arBase.AbsoluteUri must match an EntityMap key exactly. A mapped file that exists under the
    /// base path is opened read-only, with shared read. Anything else goes to the default
    /// XmlUrlResolver behaviour.
    /// </summary>
    public override object GetEntity(Uri arBase, string entityPath, Type baseTypEnt)
    {
        if (EntityMap.ContainsKey(arBase.AbsoluteUri) && System.IO.File.Exists(GetBasePath() + "\\" + EntityMap[arBase.AbsoluteUri]))
        {
            return new System.IO.FileStream(GetBasePath() + "\\" + EntityMap[arBase.AbsoluteUri], System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read, 1);
        }
        return base.GetEntity(arBase, entityPath, baseTypEnt);
    }
}

public class Granularity
{
    public enum ReportScope : int
    {
        Standalone = 0,
        Consolidated = 1,
    }

    public enum GenerationMode : int
    {
        BalanceSheet = 0,
        PL = 1,
        General = 2,
    }

    /// <summary>
    /// Numbering starts at 1, so default(ReportType), which is 0, is not a named member.
    /// </summary>
    public enum ReportType : int
    {
        Instant = 1,
        DateRange = 2,
    }

    /// <summary>
    /// jurisType is lowercased before the Contains test, so the table string must be lowercase to
    /// ever match. A null jurisType throws.
    /// </summary>
    public static SchemaLoader CreateLoader(string jurisType)
    {
        jurisType = jurisType.ToLower();

        if (jurisType.Contains(StringTable.Get(-1167329562)))
        {
            return new RecordImporter();
        }
        else
        {
            return new SchemaLoader();
        }
    }
    public static ReportBase CreateReport(string jurisType, string path, string CompType, DateTime TimeStart, DateTime TimeEnd)
    {
        jurisType = jurisType.ToLower();

        if (jurisType.Contains(StringTable.Get(-1167329562)))
        {
            return new ReportValidator(path, CompType, TimeStart, TimeEnd);
        }
        else
        {
            return new ReportBase(path, CompType, TimeStart, TimeEnd);
        }
    }
    // The years are those of a financial year running from 1 April to 31 March.
    public static ReportBase GetFinancialReportFunction(string jurisType, string path, string CompType, int startYear, int endYear) { return CreateReport(jurisType, path, CompType, new DateTime(startYear, 4, 1), new DateTime(endYear, 3, 31)); }

    public static ReportBase LoadReportFromFile(string CompType, string path, DateTime TimeStart, DateTime TimeEnd)
    {
        string jurisType = string.Empty;

        System.Xml.XmlDocument cuudoc = new System.Xml.XmlDocument();
        // A null resolver keeps Load from fetching external DTDs or entities.
        cuudoc.XmlResolver = null;
        cuudoc.Load(path);
        System.Xml.XmlNamespaceManager nsmgrnew = new System.Xml.XmlNamespaceManager(cuudoc.NameTable);
        nsmgrnew.AddNamespace("ci", "http://www.vendor.example/IXCompany/XBRL");

        System.Xml.XmlNode node = cuudoc.SelectSingleNode(StringTable.Get(-1167329560), nsmgrnew);
        // When the node or its xmlns attribute is missing, jurisType stays empty.
        if (node != null)
        {
            System.Xml.XmlAttribute namespaceAttr = node.Attributes["xmlns"];

            if (namespaceAttr != null)
            {
                jurisType = ValueConverter.ToText(namespaceAttr.Value);
            }
        }

        jurisType = jurisType.ToLower();

        ReportBase plDoc = CreateReport(jurisType, CompType, path, TimeStart, TimeEnd);
        // The already parsed document is handed to whichever report type CreateReport built.
        plDoc.Document = cuudoc;
        plDoc.IsLoaded = true;
        return plDoc;
    }
}
