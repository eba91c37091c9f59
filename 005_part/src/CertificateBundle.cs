using System.Security.Cryptography.X509Certificates;
using X509Certificate = Org.BouncyCastle.X509.X509Certificate;
using X509CertificateParser = Org.BouncyCastle.X509.X509CertificateParser;

// The signing certificate (from the user's store or a .pfx file with its password), its chain and the QR issuer.
internal sealed class CertificateBundle
{
    public X509Certificate2 Certificate;
    private X509Certificate[] chain;
    private string qrCodeIssuer;

    public CertificateBundle()
    {
    }

    public CertificateBundle(string file) : this(file, string.Empty)
    {
    }

    public CertificateBundle(string file, string password)
    {
        X509Certificate2Collection certificates = new X509Certificate2Collection();
        certificates.Import(file, password, X509KeyStorageFlags.Exportable);
        Load(certificates, true);
    }

    public CertificateBundle(bool fromUserStore)
    {
        X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
        store.Open(OpenFlags.ReadOnly);
        Load(store.Certificates, false);
        store.Close();
    }

    private void Load(X509Certificate2Collection certificates, bool chainInFile)
    {
        foreach (X509Certificate2 certificate in certificates)
        {
            if (certificate.HasPrivateKey)
            {
                Certificate = certificate;
                break;
            }
        }
        if (Certificate == null)
            throw new System.Security.Cryptography.CryptographicException("No certificate with a private key was found.");
        X509CertificateParser parser = new X509CertificateParser();
        System.Collections.Generic.List<X509Certificate> list = new System.Collections.Generic.List<X509Certificate> { parser.ReadCertificate(Certificate.RawData) };
        foreach (X509Certificate2 certificate in certificates)
        {
            if (chainInFile && certificate != Certificate)
                list.Add(parser.ReadCertificate(certificate.RawData));
        }
        chain = list.ToArray();
    }

    public X509Certificate[] GetCertificateChain()
    {
        return chain;
    }

    public void SetCertificateChain(X509Certificate[] value)
    {
        chain = value;
    }

    public void SetQrCodeIssuer(string value)
    {
        qrCodeIssuer = value;
    }
}
