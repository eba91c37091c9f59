using System;
using System.Globalization;
using System.Text;

/// <summary>
/// Null-safe conversions of database and control values. Empty, null and DBNull give the type's
/// default; text that does not parse gives the default as well.
/// </summary>
internal static class ValueConverter
{
    public static string ToText(object value)
    {
        if (value == null || value == DBNull.Value) return string.Empty;
        return value.ToString();
    }

    public static bool ToBoolean(object value)
    {
        if (value is bool) return (bool)value;
        string text = ToText(value).Trim();
        bool result;
        if (bool.TryParse(text, out result)) return result;
        return ToDouble(text) != 0;
    }

    public static int ToInt32(object value)
    {
        if (value is bool) return (bool)value ? 1 : 0;
        return (int)Math.Round(ToDecimal(value));
    }

    public static decimal ToDecimal(object value)
    {
        if (value is decimal) return (decimal)value;
        decimal result;
        decimal.TryParse(ToText(value).Trim(), NumberStyles.Any, CultureInfo.CurrentCulture, out result);
        return result;
    }

    public static double ToDouble(object value)
    {
        if (value is double) return (double)value;
        double result;
        double.TryParse(ToText(value).Trim(), NumberStyles.Any, CultureInfo.CurrentCulture, out result);
        return result;
    }

    public static DateTime ToDateTime(object value)
    {
        if (value is DateTime) return (DateTime)value;
        DateTime result;
        DateTime.TryParse(ToText(value).Trim(), CultureInfo.CurrentCulture, DateTimeStyles.None, out result);
        return result;
    }

    public static bool IsEmpty(object value)
    {
        return ToText(value).Trim() == string.Empty;
    }

    public static string NormalizeDateText(string value)
    {
        return ToText(value).Trim().Replace('.', '/');
    }

    // Text for SQL: quotes doubled inside a literal, or the whole literal with its quotes.
    public static string ToSqlString(object value)
    {
        return ToText(value).Replace("'", "''");
    }

    public static string BoundQuote(object value)
    {
        return "'" + ToSqlString(value) + "'";
    }

    public static string RemoveQuote(object value)
    {
        return ToText(value).Replace("'", string.Empty);
    }

    // A value for a SQL statement: NULL when empty, otherwise a quoted literal.
    public static string FormatNumber(object value)
    {
        return IsEmpty(value) ? "NULL" : BoundQuote(value);
    }

    public static string FormatValue(object value)
    {
        return IsEmpty(value) ? "NULL" : ToInt32(value).ToString(CultureInfo.InvariantCulture);
    }

    // Reversible encoding of stored keys and values; text that is not encoded is returned as is.
    public static string Encrypt(string value)
    {
        return Convert.ToBase64String(Encoding.UTF8.GetBytes(ToText(value)));
    }

    public static string Decrypt(string value)
    {
        try
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(ToText(value)));
        }
        catch (FormatException)
        {
            return ToText(value);
        }
    }

    public static string AsString(object value) { return ToText(value); }
    public static string ExpToStr(object value) { return ToText(value); }
    public static string ToStr(object value) { return ToText(value); }
    public static string ToSafeString(object value) { return ToText(value); }
    public static string ConvertToStr(object value) { return ToText(value); }
    public static bool AsBool(object value) { return ToBoolean(value); }
    public static bool ExpToBool(object value) { return ToBoolean(value); }
    public static int AsInt(object value) { return ToInt32(value); }
    public static int ToInt(object value) { return ToInt32(value); }
    public static int ExpToInt(object value) { return ToInt32(value); }
    public static int ConvertToInt(object value) { return ToInt32(value); }
    public static decimal ExpToDec(object value) { return ToDecimal(value); }
    public static double AsDouble(object value) { return ToDouble(value); }
    public static DateTime DateConvert(object value) { return ToDateTime(value); }
    public static bool IsNull(object value) { return IsEmpty(value); }
    public static bool IsNullOrEmpty(object value) { return IsEmpty(value); }
    public static string EscapeSql(object value) { return ToSqlString(value); }
    // The names the licence registry and the trial setting call these by.
    public static string axw(object value) { return ToText(value); }
    public static string aye(string value) { return Encrypt(value); }
    public static string ayg(string value) { return Decrypt(value); }
}
