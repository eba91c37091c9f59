using System;
using System.IO;
using Xunit;

namespace Tests.Signing
{
    [Collection("Signing")]
    public class MailSettingsTests
    {
        [Fact]
        public void ValueSavedInOneRunIsReadInTheNextUnderItsOtherName()
        {
            MailSettings.FilePath = Path.Combine(Path.GetTempPath(), "MailSettings-" + Guid.NewGuid().ToString("N") + ".xml");
            MailSettings.Load();
            MailSettings.SetSmtpHost("127.0.0.1");
            MailSettings.SetCc("cc@example.org");
            MailSettings.SetSignatureX(2.5f);
            MailSettings.Save();
            MailSettings.SetSmtpHost("not saved");

            MailSettings.Load();

            Assert.Equal("127.0.0.1", MailSettings.GetSmtpHost());
            Assert.Equal("cc@example.org", MailSettings.GetCcList());
            Assert.Equal(2.5f, MailSettings.GetSignatureX());
            File.Delete(MailSettings.FilePath);
        }
    }
}
