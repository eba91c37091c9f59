using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;

// The program's settings: what the forms set is kept in memory until Save (afn), which writes
// MailSettings.xml beside the program; afi reads it back at start. A value never saved is read
// from the App.config key of the same name, else its default.
internal static class MailSettings
{
    public static string FilePath = Path.Combine(Application.StartupPath, "MailSettings.xml");
    private static Dictionary<string, string> values = new Dictionary<string, string>();

    public static void afi()
    {
        values = new Dictionary<string, string>();
        if (!File.Exists(FilePath))
            return;
        XmlDocument doc = new XmlDocument();
        doc.Load(FilePath);
        foreach (XmlElement node in doc.DocumentElement.ChildNodes)
            values[node.GetAttribute("key")] = node.InnerText;
    }

    public static void Save()
    {
        XmlDocument doc = new XmlDocument();
        doc.AppendChild(doc.CreateElement("settings"));
        foreach (KeyValuePair<string, string> pair in values)
        {
            XmlElement node = doc.CreateElement("setting");
            node.SetAttribute("key", pair.Key);
            node.InnerText = pair.Value;
            doc.DocumentElement.AppendChild(node);
        }
        doc.Save(FilePath);
    }

    public static void afn() { Save(); }

    private static string S(string key, string defaultValue = "")
    {
        string value;
        if (values.TryGetValue(key, out value))
            return value;
        return ConfigurationManager.AppSettings[key] ?? defaultValue;
    }
    private static bool B(string key) { return ObjectHelper.bh(S(key)); }
    private static int I(string key) { return ObjectHelper.aeo(S(key)); }
    private static float F(string key) { return ObjectHelper.aen(S(key)); }
    private static double D(string key) { return ObjectHelper.aem(S(key)); }
    private static void Set(string key, object value)
    {
        values[key] = Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    // Log: one line per message appended to the log file (or Log.txt in a log folder); no path, no log.
    public static void jb(string logFile, string message)
    {
        if (string.IsNullOrEmpty(logFile))
            return;
        if (Directory.Exists(logFile))
            logFile = Path.Combine(logFile, "Log.txt");
        File.AppendAllText(logFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
    }

    // Mail (SettingsForm, the mail forms, ReportMailer, PdfSigner)
    public static string GetSenderEmail() { return S("SenderEmail"); }
    public static string GetFromAddress() { return GetSenderEmail(); }
    public static string GetSender() { return GetSenderEmail(); }
    public static string jk() { return GetSenderEmail(); }
    public static void SetSenderEmail(string value) { Set("SenderEmail", value); }
    public static string GetSmtpHost() { return S("SmtpHost"); }
    public static string jl() { return GetSmtpHost(); }
    public static void SetSmtpHost(string value) { Set("SmtpHost", value); }
    public static string GetSmtpUserName() { return S("SmtpUserName"); }
    public static string GetUserName() { return GetSmtpUserName(); }
    public static string jm() { return GetSmtpUserName(); }
    public static void SetSmtpUserName(string value) { Set("SmtpUserName", value); }
    public static string GetSmtpPassword() { return S("SmtpPassword"); }
    public static string GetPassword() { return GetSmtpPassword(); }
    public static string jn() { return GetSmtpPassword(); }
    public static void SetSmtpPassword(string value) { Set("SmtpPassword", value); }
    public static int GetSmtpPort() { return I("SmtpPort"); }
    public static int afp() { return GetSmtpPort(); }
    public static void SetSmtpPort(int value) { Set("SmtpPort", value); }
    public static bool GetEnableSsl() { return B("EnableSsl"); }
    public static bool afw() { return GetEnableSsl(); }
    public static void SetEnableSsl(bool value) { Set("EnableSsl", value); }
    public static bool GetUseOutlook() { return B("UseOutlook"); }
    public static bool UseOutlook() { return GetUseOutlook(); }
    public static bool afy() { return GetUseOutlook(); }
    public static void SetUseOutlook(bool value) { Set("UseOutlook", value); }
    public static string GetCcAddress() { return S("CcAddress"); }
    public static string GetDefaultCc() { return GetCcAddress(); }
    public static string GetExcelCcList() { return GetCcAddress(); }
    public static void SetCcAddress(string value) { Set("CcAddress", value); }
    public static string GetSignature() { return S("Signature"); }
    public static string GetDefaultBody() { return GetSignature(); }
    public static string GetExcelHtmlBody() { return GetSignature(); }
    public static void SetSignature(string value) { Set("Signature", value); }
    public static string GetSubject() { return S("Subject"); }
    public static string GetDefaultSubject() { return GetSubject(); }
    public static string GetExcelSubject() { return GetSubject(); }
    public static void SetSubject(string value) { Set("Subject", value); }
    public static string GetCcList() { return S("CcList"); }
    public static void SetCcList(string value) { Set("CcList", value); }
    public static void SetCc(string value) { SetCcList(value); }
    public static string GetHtmlBody() { return S("Body"); }
    public static void SetBody(string value) { Set("Body", value); }
    public static string GetCsvFile() { return S("CsvPath"); }
    public static void SetCsvPath(string value) { Set("CsvPath", value); }
    public static string GetOutputFolder() { return S("FolderPath"); }
    public static void SetFolderPath(string value) { Set("FolderPath", value); }
    public static bool UseDailyFiles() { return B("UseDailyFiles"); }
    public static bool GetEnableBounceBack() { return UseDailyFiles(); }
    public static int GetDaysBack() { return I("DaysBack"); }
    public static int GetDays() { return GetDaysBack(); }
    public static bool UseFullFileName() { return B("UseFullFileName"); }
    public static bool GetMatchWholeName() { return UseFullFileName(); }
    public static bool ags() { return B("MailSignedFiles"); }
    public static string jo() { return S("ErrorMailRecipient"); }
    public static string jp() { return S("ErrorReasonFile"); }
    public static string jq() { return S("ErrorMailSubject"); }
    public static string ju() { return S("ErrorMailDefaultSubject"); }
    public static string jv() { return S("ErrorMailBody"); }

    // Page layout (PageLayoutForm) read by PdfSigner and MainForm
    public static string afd() { return S("PaperSize", "0"); }
    public static void jb(string value) { Set("PaperSize", value); }
    public static double afe() { return D("PageHeight"); }
    public static void jb(double value) { Set("PageHeight", value); }
    public static double jc() { return D("PageWidth"); }
    public static void jc(double value) { Set("PageWidth", value); }
    public static float aff() { return F("SignatureY"); }
    public static void jb(float value) { Set("SignatureY", value); }
    public static float afj() { return F("SignatureX"); }
    public static void jc(float value) { Set("SignatureX", value); }
    public static int afg() { return I("MarkX"); }
    public static void jb(int value) { Set("MarkX", value); }
    public static int afk() { return I("MarkY"); }
    public static void jc(int value) { Set("MarkY", value); }
    public static string afl() { return S("PageStyle"); }
    public static void jc(string value) { Set("PageStyle", value); }
    public static bool afm() { return B("CustomLogo"); }
    public static void jc(bool value) { Set("CustomLogo", value); }
    public static string jd() { return S("Pages"); }
    public static void jd(string value) { Set("Pages", value); }
    public static bool afo() { return B("Inspe1"); }
    public static void jd(bool value) { Set("Inspe1", value); }
    public static float afz() { return F("OffsetX"); }
    public static void jh(float value) { Set("OffsetX", value); }
    public static float agb() { return F("OffsetY"); }
    public static void ji(float value) { Set("OffsetY", value); }
    public static bool agc() { return B("ShowPicture"); }
    public static void jj(bool value) { Set("ShowPicture", value); }
    public static string jr() { return S("Keyword"); }
    public static void jr(string value) { Set("Keyword", value); }
    public static bool agh() { return B("QrOption"); }
    public static void jn(bool value) { Set("QrOption", value); }
    public static string jt() { return S("QrText"); }
    public static void jt(string value) { Set("QrText", value); }
    public static bool agp() { return B("HideInspe2"); }
    public static void jv(bool value) { Set("HideInspe2", value); }
    public static bool agq() { return B("HideInspe4"); }
    public static void jw(bool value) { Set("HideInspe4", value); }
    public static bool ago() { return B("HideInspe3"); }
    public static void ju(bool value) { Set("HideInspe3", value); }
    public static bool agf() { return B("HideNfc"); }
    public static void jl(bool value) { Set("HideNfc", value); }
    public static bool aga() { return B("KeywordPlacement"); }
    public static bool age() { return B("KeywordPosition"); }
    public static object agd() { return S("ShowOffsetX"); }
    public static bool kh() { return B("ShowOffsetY"); }
    public static bool agg() { return B("QrVisible"); }
    public static bool aha() { return B("ShowPictureVisible"); }
    public static bool agw() { return B("Inspe2Visible"); }
    public static bool agx() { return B("Inspe3Visible"); }
    public static bool agy() { return B("Inspe4Visible"); }
    public static bool agz() { return B("NfcVisible"); }
    public static float afq() { return F("KeywordLeft"); }
    public static float aft() { return F("KeywordTop"); }
    public static float afv() { return F("KeywordBottom"); }
    public static float afx() { return F("KeywordRight"); }
    public static string js() { return S("SignedText"); }

    // Main window
    public static object agj() { return S("FirstLoad"); }
    public static bool agk() { return B("chkAutomatic"); }
    public static bool agl() { return B("chkManual"); }
    public static bool agm() { return B("radSaveLogInInternalFolder"); }
    public static string jy() { return S("txtSetInDataStorage"); }
    public static string jz() { return S("txtSetInCSV"); }
    public static string kd() { return S("txtCampTypes"); }
    public static void kd(string value) { Set("txtCampTypes", value); }
    public static string ke() { return S("txtTestID"); }
    public static void ke(string value) { Set("txtTestID", value); }
    public static bool agn() { return B("DefaultLicence"); }
    public static void jt(bool value) { Set("DefaultLicence", value); }
    public static string ka() { return S("Department"); }
    public static void ka(string value) { Set("Department", value); }
    public static string kb() { return S("Stationer"); }
    public static void kb(string value) { Set("Stationer", value); }
    public static string kc() { return S("Applicator"); }
    public static void kc(string value) { Set("Applicator", value); }
    public static bool agt() { return B("DepartmentVisible"); }
    public static bool agu() { return B("ApplicatorVisible"); }
    public static bool agv() { return B("StationerVisible"); }
    public static bool ki() { return B("MergeMenuVisible"); }
    public static bool je() { return B("DriverLicence"); }
    public static void je(bool value) { Set("DriverLicence", value); }
    public static bool jf() { return B("DriverLicenceImage"); }
    public static void jf(bool value) { Set("DriverLicenceImage", value); }
    public static string afr() { return S("DriverLicencePath"); }
    public static void je(string value) { Set("DriverLicencePath", value); }
    public static string jx() { return S("Campaign"); }
    public static void jx(string value) { Set("Campaign", value); }
    public static void kg(string value) { Set("LastFile", value); }

    public static IDictionary<string, string> afh()
    {
        Dictionary<string, string> campaigns = new Dictionary<string, string>();
        foreach (string name in S("Campaigns").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            campaigns[name.Trim()] = name.Trim();
        return campaigns;
    }
}
