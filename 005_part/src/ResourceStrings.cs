// The program's hidden-string table. It decodes nothing and holds none of the hidden text: Get and GetString are one table, and each id stands for a stable token, the id's decimal text.
internal static class ResourceStrings
{
    public static string Get(int id)
    {
        return id.ToString();
    }

    public static string GetString(int id)
    {
        return Get(id);
    }
}
