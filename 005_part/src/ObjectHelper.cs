using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

internal static class ObjectHelper
{
    public static string ToSafeString(object value)
    {
        return value == null || value == DBNull.Value ? string.Empty : value.ToString();
    }

    public static bool ToBool(object value)
    {
        if (value is bool)
            return (bool)value;
        string text = ToSafeString(value).Trim();
        double number;
        if (double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out number))
            return number != 0;
        return text.Equals("true", StringComparison.OrdinalIgnoreCase);
    }

    public static int ToInt(object value)
    {
        if (value is bool)
            return (bool)value ? 1 : 0;
        return (int)ToDouble(value);
    }

    public static double ToDouble(object value)
    {
        double number;
        return double.TryParse(ToSafeString(value).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out number) ? number : 0;
    }

    public static float ToFloat(object value)
    {
        return (float)ToDouble(value);
    }

    public static string ToNumberText(string value)
    {
        return ToDouble(value).ToString();
    }

    public static DateTime ToDate(object value)
    {
        DateTime date;
        return DateTime.TryParse(ToSafeString(value), out date) ? date : DateTime.MinValue;
    }

    public static bool IsBlank(object value)
    {
        return ToSafeString(value) == string.Empty;
    }

    public static string ReplaceText(string text, string oldValue, string newValue)
    {
        return text.Replace(oldValue, newValue);
    }

    public static string ReplaceText(string text, string oldValue, string newValue, StringComparison comparison)
    {
        RegexOptions options = comparison == StringComparison.OrdinalIgnoreCase || comparison == StringComparison.CurrentCultureIgnoreCase || comparison == StringComparison.InvariantCultureIgnoreCase ? RegexOptions.IgnoreCase : RegexOptions.None;
        return Regex.Replace(text, Regex.Escape(oldValue), newValue.Replace("$", "$$"), options);
    }

    public static string AsString(object value) { return ToSafeString(value); }
    public static string ToStr(object value) { return ToSafeString(value); }
    public static bool IsNullOrEmpty(string value) { return string.IsNullOrEmpty(value); }
    public static bool IsEmpty(string value) { return string.IsNullOrEmpty(value); }
    public static int ToInt32(string value) { return ToInt(value); }
    // The names the licence and expiry code calls these by.
    public static string aeq(object value) { return ToSafeString(value); }
    public static int aeo(object value) { return ToInt(value); }
    public static DateTime aer(object value) { return ToDate(value); }
    public static bool bg(object value) { return IsBlank(value); }
    public static string bg(string text, string oldValue, string newValue) { return ReplaceText(text, oldValue, newValue); }

    public static bool IsDefaultNumber(string value)
    {
        return ToDouble(value) == 0 && ToSafeString(value).Trim().Trim('0', '.') == string.Empty;
    }

    public static string AddSQLQuotes(string value)
    {
        return ToSafeString(value).Replace("'", "''");
    }

    public static string EscapeSQLValue(string value)
    {
        return ToSafeString(value).Replace("'", "''");
    }

    public static string Encrypt(string text, string key, string salt)
    {
        using (Aes aes = CreateAes(key, salt))
        using (ICryptoTransform encryptor = aes.CreateEncryptor())
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
        }
    }

    public static string Decrypt(string text, string key, string salt)
    {
        using (Aes aes = CreateAes(key, salt))
        using (ICryptoTransform decryptor = aes.CreateDecryptor())
        {
            byte[] data = Convert.FromBase64String(text);
            return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
        }
    }

    private static Aes CreateAes(string key, string salt)
    {
        Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(key, Encoding.UTF8.GetBytes(salt.PadRight(8, '0')), 1000);
        Aes aes = Aes.Create();
        aes.Key = derive.GetBytes(32);
        aes.IV = derive.GetBytes(16);
        return aes;
    }
}
