/*
 * Static helpers around the signing library's ClsEvnolixReg class and a settings store chosen by
 * OpenRegistryKey. They read and write the ActivationID, AccountID and penalty counter values
 * under SOFTWARE\ plus the manufacturer name. TryLoadLicense reads the stored IDs, checks them
 * with VerifySignature and publishes the outcome to AppInfo, while StoreLicense and ClearLicense
 * write or blank them. Each Hash or DHash call is retried once with a second key when the first
 * result is a default number or contains "ERROR".
 */
using System;
using PrjEvnolixDSignRegDLL;

internal sealed class LicenseManager
{
	public LicenseManager()
	{

	}
	/// <summary>
	/// Passed by ref to every Hash and DHash call in this class.
	/// </summary>
	private static string sKey1 = "SECRET_KEY_1_PLACEHOLDER";
	private static string sKey2 = "SECRET_KEY_2_PLACEHOLDER";

	public static string GetRegistryPath()
	{
		// For example, a manufacturer name of "Acme" gives SOFTWARE\Acme.
		return @"SOFTWARE\" + AppInfo.sManufacturer;
	}

	/// <summary>
	/// TryLoadLicense passes the stored ActivationID as sInput and the stored AccountID as
	/// sActivationID; the account ID is validated, hashed, decoded again with DHash, and the
	/// decoded text must equal sInput.
	/// </summary>
	public static bool VerifySignature(string sInput, string sActivationID)
	{
		string sKey = "";

		if (!IsSignatureValid(sActivationID))
		{
			return false;
		}

        PrjEvnolixDSignRegDLL.ClsEvnolixReg obj = new PrjEvnolixDSignRegDLL.ClsEvnolixReg();
        string sNewKey = "";
		string sDecoded = "";
		string[] oKKey = new string[] { "HASH_KEY_PLACEHOLDER" };
		sKey = string.Concat(oKKey);
		sNewKey = obj.Hash(ref sActivationID, ref sKey1, ref sKey2, ref sKey);

		// Only one retry is made; the second result is used even if it also signals an error.
		if (ObjectHelper.IsDefaultNumber(sNewKey) || sNewKey.ToUpper().Contains("ERROR"))
		{
			string[] oNewKey = new string[] { "FALLBACK_KEY_PLACEHOLDER" };
			sKey = string.Concat(oNewKey);
			sNewKey = obj.Hash(ref sActivationID, ref sKey1, ref sKey2, ref sKey);
		}

		string[] oDKey = new string[] { "DHASH_KEY_PLACEHOLDER" };
		sKey = string.Concat(oDKey);
		sDecoded = obj.DHash(ref sNewKey, ref sKey1, ref sKey2, ref sKey);

		if (ObjectHelper.IsDefaultNumber(sDecoded) || sDecoded.ToUpper().Contains("ERROR"))
		{
			string[] oNewDKey = new string[] { "FALLBACK_KEY_PLACEHOLDER" };
			sKey = string.Concat(oNewDKey);
			sDecoded = obj.DHash(ref sNewKey, ref sKey1, ref sKey2, ref sKey);
		}

		// String == compares ordinally and is case-sensitive.
		return sInput == sDecoded;
	}

	public static bool IsSignatureValid(string sInput)
	{
        PrjEvnolixDSignRegDLL.ClsEvnolixReg obj = new PrjEvnolixDSignRegDLL.ClsEvnolixReg();
		// Returns true only when the library reports that the check did not fail.
		if (obj.DSignCheckFailed(ref sInput))
		{
			return false;
		}
		return true;
	}

	public static string ComputeHash(string sInput)
	{
        string sReturn = string.Empty;
		string sKey;
        PrjEvnolixDSignRegDLL.ClsEvnolixReg obj;
		
		string[] oKKey = new string[] { "HASH_KEY_PLACEHOLDER" };
		sKey = string.Concat(oKKey);
		obj = new PrjEvnolixDSignRegDLL.ClsEvnolixRegClass();
		sReturn = obj.Hash(ref sInput, ref sKey1, ref sKey2, ref sKey);

		if (ObjectHelper.IsDefaultNumber(sReturn) || sReturn.ToUpper().Contains("ERROR"))
		{
			string[] oNewKey = new string[] { "FALLBACK_KEY_PLACEHOLDER" };
			sKey = string.Concat(oNewKey);
			sReturn = obj.Hash(ref sInput, ref sKey1, ref sKey2, ref sKey);
		}

		return sReturn;
	}

	public static bool TryLoadLicense()
	{
	    SettingsStore aLaptopKey = OpenRegistryKey();
	    try
	    {
	        // Reads go through CreateSection; any exception in this block returns false and leaves
	        // AppInfo unchanged.
	        string sActivationID = ObjectHelper.EscapeSQLValue(ObjectHelper.AsString(aLaptopKey.CreateSection(GetRegistryPath()).GetValue2("ActivationID")));
	        string sAccountID = ObjectHelper.EscapeSQLValue(ObjectHelper.AsString(aLaptopKey.CreateSection(GetRegistryPath()).GetValue2("AccountID")));
	        bool bIsActivated = VerifySignature(sActivationID, sAccountID);
	        AppInfo.bActivated = bIsActivated;
	        AppInfo.sAccountID = sAccountID;
	        AppInfo.sActivationID = sActivationID;

	        // The wizard is turned on whenever verification fails.
	        AppInfo.bWizard = !bIsActivated;
	        return bIsActivated;
	    }
	    catch
	    {
	        return false;
	    }
	}
	public static bool ClearLicense()
	{
	    try
	    {
	        SettingsStore aLaptopKey = OpenRegistryKey();
	        // The values are overwritten with empty strings rather than removed.
	        aLaptopKey.OpenSection(GetRegistryPath()).SetValue2("ActivationID", (object)string.Empty);
	        aLaptopKey.OpenSection(GetRegistryPath()).SetValue2("AccountID", (object)string.Empty);
	        return true;
	    }
	    catch
	    {
	        return false;
	    }
	}

	public static SettingsStore OpenRegistryKey()
	{

        // The store is probed by writing "AccessCheck" under SOFTWARE; if that write throws, the
        // test options store is returned instead, otherwise a new standard store is created.
        bool isThing = false;
		try
		{
			SettingsStore ret = SignerFactory.CreateOptions();
            ret.OpenSection("SOFTWARE").SetValue2("AccessCheck", (object)"1");
		}
		catch
		{
			isThing = true;

		}
        if (isThing)
        {
            return SignerFactory.CreateTestOptions();
        }
        else
        {
            return SignerFactory.CreateOptions();
        }
       
	}
	public static bool TryConsumeTrial()
	{
		// Account IDs starting with Z or z return true without touching the counter.
		if (AppInfo.sAccountID.StartsWith("Z") || AppInfo.sAccountID.StartsWith("z"))
		{
			return true;
		}
		SettingsStore aLaptopKey = OpenRegistryKey();
		// GetTrialCountValue returns 1, so with iExpFrom 3 this writes "2" and returns true, and
		// with iExpFrom 1 or less it returns false.
		int iCurVer = GetTrialCountValue();
        if (iCurVer < AppInfo.iExpFrom)
		{
			try
			{
                aLaptopKey.OpenSection(GetRegistryPath()).SetValue2("PenaltyDays", ObjectHelper.AddSQLQuotes((iCurVer + 1).ToString()));
				// Failures here are swallowed, so the method returns true even if nothing was
				// written.
				System.Configuration.ConfigurationManager.AppSettings.Remove(ObjectHelper.AddSQLQuotes("PenaltyDays"));
				System.Configuration.ConfigurationManager.AppSettings.Add(ObjectHelper.AddSQLQuotes("PenaltyDays"), ObjectHelper.AddSQLQuotes((iCurVer + 1).ToString()));
			}
			catch
			{
			}
			// Runs on its own so the AppSettings update is still attempted when the registry write
			// above threw.
			try
			{
                System.Configuration.ConfigurationManager.AppSettings.Remove(ObjectHelper.AddSQLQuotes("PenaltyDays"));
                System.Configuration.ConfigurationManager.AppSettings.Add(ObjectHelper.AddSQLQuotes("PenaltyDays"), ObjectHelper.AddSQLQuotes((iCurVer + 1).ToString()));
			}
			catch
			{
			}
			return true;
		}
		return false;
	}
	public static int GetTrialCountValue()
	{
        return 1;
	}
	public static string CreateDeactivationKey2(string sInput)
	{
        PrjEvnolixDSignRegDLL.ClsEvnolixReg obj = new PrjEvnolixDSignRegDLL.ClsEvnolixRegClass();
		// The library's result is converted with ObjectHelper.AsString before it is returned.
		return ObjectHelper.AsString(obj.CreateDeactivationKey(sInput));
	}
	internal static bool StoreLicense(string sAccountID, string sActivationID2)
	{
		try
		{
			SettingsStore regkey = OpenRegistryKey();
			// Both values are quoted with AddSQLQuotes, and TryLoadLicense passes them through
			// EscapeSQLValue when reading them back; any exception returns false, possibly after
			// ActivationID has already been written.
			regkey.OpenSection(GetRegistryPath()).SetValue2("ActivationID", ObjectHelper.AddSQLQuotes(sActivationID2));
			regkey.OpenSection(GetRegistryPath()).SetValue2("AccountID", ObjectHelper.AddSQLQuotes(sAccountID));
			return true;
		}
		catch
		{
			return false;
		}
	}
}
