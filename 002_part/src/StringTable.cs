// Stand-in for the program's table of hidden strings: it decodes nothing and holds no text of them.
// Each id gives a stable token made from its decimal text, so what one line stores under an id another line finds under the same id.
internal static class StringTable
{
    public static string Get(int id)
    {
        return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    // The name the activation form calls it by.
    public static string ahj(int id) { return Get(id); }

    public static string GetString(int id) { return Get(id); }
}
