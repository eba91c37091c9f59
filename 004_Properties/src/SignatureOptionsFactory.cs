/// <summary>
/// Builds SignatureOptions instances: CreateDefault uses the parameterless constructor and
/// CreateWithOption passes true. The public instance constructor is empty.
/// </summary>
sealed class SignatureOptionsFactory
{
    public SignatureOptionsFactory()
    {
    }

    public static SignatureOptions CreateDefault()
    {
        SignatureOptions options = new SignatureOptions();
        return options;
    }

    public static SignatureOptions CreateWithOption()
    {
        SignatureOptions options = new SignatureOptions(true);
        return options;
    }
}
