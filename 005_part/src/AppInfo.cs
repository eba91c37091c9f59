using System;

internal static class AppInfo
{
    public static string ProductName = "Digital Signature";
    public static string sManufacturer = "DigitalSignature";
    public static string sProductID = "DS2026";
    public static string OsVersion = Environment.OSVersion.Version.ToString();
    public static string ProgramVersion = System.Windows.Forms.Application.ProductVersion;
    public static int es = 2026;
    public static string ei = "Trial";
    public static string WebSite = "www.vendor.example";
    public static bool ev = false;
    public static int eq = 20;
    public static int iExpFrom = 20;

    // Written by LicenseManager and LicenseForm: a verified licence, or the trial the licence form let through.
    public static bool bActivated;
    public static bool bWizard;
    public static string sAccountID = string.Empty;
    public static string sActivationID = string.Empty;

    public static bool el { get { return bActivated; } }
    public static bool em { get { return bWizard; } }

    public static string en { get { return sAccountID; } }
    public static string et { get { return sActivationID; } }

    private static bool configDate;

    public static DateTime ew()
    {
        return new DateTime(es + 1, 3, 31);
    }

    public static string ew(string checker)
    {
        return ew().ToString("dd/MM/yyyy");
    }

    public static void ew(bool isConfigDate)
    {
        configDate = isConfigDate;
    }

    public static bool aeu()
    {
        return !(el || em);
    }

    public static string GetAppName() { return ProductName; }
    public static string GetAppTitle() { return ProductName; }
    public static string GetTitleApp() { return ProductName; }
    public static string GetProductName() { return ProductName; }

    public static string Check(string accountId)
    {
        return LicenseManager.ComputeHash(accountId);
    }
}
