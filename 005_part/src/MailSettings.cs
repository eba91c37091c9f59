using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;

// The program's settings: what the forms set is kept in memory until Save, which writes
// MailSettings.xml beside the program; Load reads it back at start. A value never saved is read
// from the App.config key of the same name, else its default.
internal static class MailSettings
{
    public static string FilePath = Path.Combine(Application.StartupPath, "MailSettings.xml");
    private static Dictionary<string, string> values = new Dictionary<string, string>();

    public static void Load()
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

    private static string S(string key, string defaultValue = "")
    {
        string value;
        if (values.TryGetValue(key, out value))
            return value;
        return ConfigurationManager.AppSettings[key] ?? defaultValue;
    }
    private static bool B(string key) { return ObjectHelper.ToBool(S(key)); }
    private static int I(string key) { return ObjectHelper.ToInt(S(key)); }
    private static float F(string key) { return ObjectHelper.ToFloat(S(key)); }
    private static double D(string key) { return ObjectHelper.ToDouble(S(key)); }
    private static void Set(string key, object value)
    {
        values[key] = Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    // Log: one line per message appended to the log file (or Log.txt in a log folder); no path, no log.
    public static void WriteLog(string logFile, string message)
    {
        if (string.IsNullOrEmpty(logFile))
            return;
        if (Directory.Exists(logFile))
            logFile = Path.Combine(logFile, "Log.txt");
        File.AppendAllText(logFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
    }

    // The name the expiry branch of Program.Main logs by.
    public static void jb(string logFile, string message) { WriteLog(logFile, message); }

    // Mail (SettingsForm, the mail forms, ReportMailer, PdfSigner)
    public static string GetSenderEmail() { return S("SenderEmail"); }
    public static string GetFromAddress() { return GetSenderEmail(); }
    public static string GetSender() { return GetSenderEmail(); }
    public static void SetSenderEmail(string value) { Set("SenderEmail", value); }
    public static string GetSmtpHost() { return S("SmtpHost"); }
    public static void SetSmtpHost(string value) { Set("SmtpHost", value); }
    public static string GetSmtpUserName() { return S("SmtpUserName"); }
    public static string GetUserName() { return GetSmtpUserName(); }
    public static void SetSmtpUserName(string value) { Set("SmtpUserName", value); }
    public static string GetSmtpPassword() { return S("SmtpPassword"); }
    public static string GetPassword() { return GetSmtpPassword(); }
    public static void SetSmtpPassword(string value) { Set("SmtpPassword", value); }
    public static int GetSmtpPort() { return I("SmtpPort"); }
    public static void SetSmtpPort(int value) { Set("SmtpPort", value); }
    public static bool GetEnableSsl() { return B("EnableSsl"); }
    public static void SetEnableSsl(bool value) { Set("EnableSsl", value); }
    public static bool GetUseOutlook() { return B("UseOutlook"); }
    public static bool UseOutlook() { return GetUseOutlook(); }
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
    public static bool GetMailSignedFiles() { return B("MailSignedFiles"); }
    public static string GetErrorMailRecipient() { return S("ErrorMailRecipient"); }
    public static string GetErrorReasonFile() { return S("ErrorReasonFile"); }
    public static string GetErrorMailSubject() { return S("ErrorMailSubject"); }
    public static string GetErrorMailDefaultSubject() { return S("ErrorMailDefaultSubject"); }
    public static string GetErrorMailBody() { return S("ErrorMailBody"); }

    // Page layout (PageLayoutForm) read by PdfSigner and MainForm
    public static string GetPaperSize() { return S("PaperSize", "0"); }
    public static void SetPaperSize(string value) { Set("PaperSize", value); }
    public static double GetPageHeight() { return D("PageHeight"); }
    public static void SetPageHeight(double value) { Set("PageHeight", value); }
    public static double GetPageWidth() { return D("PageWidth"); }
    public static void SetPageWidth(double value) { Set("PageWidth", value); }
    public static float GetSignatureY() { return F("SignatureY"); }
    public static void SetSignatureY(float value) { Set("SignatureY", value); }
    public static float GetSignatureX() { return F("SignatureX"); }
    public static void SetSignatureX(float value) { Set("SignatureX", value); }
    public static int GetMarkX() { return I("MarkX"); }
    public static void SetMarkX(int value) { Set("MarkX", value); }
    public static int GetMarkY() { return I("MarkY"); }
    public static void SetMarkY(int value) { Set("MarkY", value); }
    public static string GetPageStyle() { return S("PageStyle"); }
    public static void SetPageStyle(string value) { Set("PageStyle", value); }
    public static bool GetCustomLogo() { return B("CustomLogo"); }
    public static void SetCustomLogo(bool value) { Set("CustomLogo", value); }
    public static string GetPages() { return S("Pages"); }
    public static void SetPages(string value) { Set("Pages", value); }
    public static bool GetInspe1() { return B("Inspe1"); }
    public static void SetInspe1(bool value) { Set("Inspe1", value); }
    public static float GetOffsetX() { return F("OffsetX"); }
    public static void SetOffsetX(float value) { Set("OffsetX", value); }
    public static float GetOffsetY() { return F("OffsetY"); }
    public static void SetOffsetY(float value) { Set("OffsetY", value); }
    public static bool GetShowPicture() { return B("ShowPicture"); }
    public static void SetShowPicture(bool value) { Set("ShowPicture", value); }
    public static string GetKeyword() { return S("Keyword"); }
    public static void SetKeyword(string value) { Set("Keyword", value); }
    public static bool GetQrOption() { return B("QrOption"); }
    public static void SetQrOption(bool value) { Set("QrOption", value); }
    public static string GetQrText() { return S("QrText"); }
    public static void SetQrText(string value) { Set("QrText", value); }
    public static bool GetHideInspe2() { return B("HideInspe2"); }
    public static void SetHideInspe2(bool value) { Set("HideInspe2", value); }
    public static bool GetHideInspe4() { return B("HideInspe4"); }
    public static void SetHideInspe4(bool value) { Set("HideInspe4", value); }
    public static bool GetHideInspe3() { return B("HideInspe3"); }
    public static void SetHideInspe3(bool value) { Set("HideInspe3", value); }
    public static bool GetHideNfc() { return B("HideNfc"); }
    public static void SetHideNfc(bool value) { Set("HideNfc", value); }
    public static bool GetKeywordPlacement() { return B("KeywordPlacement"); }
    public static bool GetKeywordPosition() { return B("KeywordPosition"); }
    public static object GetShowOffsetX() { return S("ShowOffsetX"); }
    public static bool GetShowOffsetY() { return B("ShowOffsetY"); }
    public static bool GetQrVisible() { return B("QrVisible"); }
    public static bool GetShowPictureVisible() { return B("ShowPictureVisible"); }
    public static bool GetInspe2Visible() { return B("Inspe2Visible"); }
    public static bool GetInspe3Visible() { return B("Inspe3Visible"); }
    public static bool GetInspe4Visible() { return B("Inspe4Visible"); }
    public static bool GetNfcVisible() { return B("NfcVisible"); }
    public static float GetKeywordLeft() { return F("KeywordLeft"); }
    public static float GetKeywordTop() { return F("KeywordTop"); }
    public static float GetKeywordBottom() { return F("KeywordBottom"); }
    public static float GetKeywordRight() { return F("KeywordRight"); }
    public static string GetSignedText() { return S("SignedText"); }

    // Main window
    public static object GetFirstLoad() { return S("FirstLoad"); }
    public static bool GetAutomatic() { return B("chkAutomatic"); }
    public static bool GetManual() { return B("chkManual"); }
    public static bool GetSaveLogInInternalFolder() { return B("radSaveLogInInternalFolder"); }
    public static string GetSetInDataStorage() { return S("txtSetInDataStorage"); }
    public static string GetSetInCsv() { return S("txtSetInCSV"); }
    public static string GetCampTypes() { return S("txtCampTypes"); }
    public static void SetCampTypes(string value) { Set("txtCampTypes", value); }
    public static string GetTestId() { return S("txtTestID"); }
    public static void SetTestId(string value) { Set("txtTestID", value); }
    public static bool GetDefaultLicence() { return B("DefaultLicence"); }
    public static void SetDefaultLicence(bool value) { Set("DefaultLicence", value); }
    public static string GetDepartment() { return S("Department"); }
    public static void SetDepartment(string value) { Set("Department", value); }
    public static string GetStationer() { return S("Stationer"); }
    public static void SetStationer(string value) { Set("Stationer", value); }
    public static string GetApplicator() { return S("Applicator"); }
    public static void SetApplicator(string value) { Set("Applicator", value); }
    public static bool GetDepartmentVisible() { return B("DepartmentVisible"); }
    public static bool GetApplicatorVisible() { return B("ApplicatorVisible"); }
    public static bool GetStationerVisible() { return B("StationerVisible"); }
    public static bool GetMergeMenuVisible() { return B("MergeMenuVisible"); }
    public static bool GetDriverLicence() { return B("DriverLicence"); }
    public static void SetDriverLicence(bool value) { Set("DriverLicence", value); }
    public static bool GetDriverLicenceImage() { return B("DriverLicenceImage"); }
    public static void SetDriverLicenceImage(bool value) { Set("DriverLicenceImage", value); }
    public static string GetDriverLicencePath() { return S("DriverLicencePath"); }
    public static void SetDriverLicencePath(string value) { Set("DriverLicencePath", value); }
    public static string GetCampaign() { return S("Campaign"); }
    public static void SetCampaign(string value) { Set("Campaign", value); }
    public static void SetLastFile(string value) { Set("LastFile", value); }

    public static IDictionary<string, string> GetCampaigns()
    {
        Dictionary<string, string> campaigns = new Dictionary<string, string>();
        foreach (string name in S("Campaigns").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            campaigns[name.Trim()] = name.Trim();
        return campaigns;
    }
}
