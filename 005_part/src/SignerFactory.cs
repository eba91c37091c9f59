/// <summary>
/// Builds SettingsStore instances: CreateOptions uses the parameterless constructor,
/// CreateTestOptions passes true.
/// </summary>
internal sealed class SignerFactory
{
    public SignerFactory()
    {
    }
    public static SettingsStore CreateOptions()
    {
        SettingsStore ks = new SettingsStore();
        return ks;
    }
    public static SettingsStore CreateTestOptions()
    {
        SettingsStore ks = new SettingsStore(true);
        return ks;
    }
}
