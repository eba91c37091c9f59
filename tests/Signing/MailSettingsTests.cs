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
            MailSettings.afi();
            MailSettings.SetSmtpHost("127.0.0.1");
            MailSettings.SetCc("cc@example.org");
            MailSettings.jc(2.5f);
            MailSettings.Save();
            MailSettings.SetSmtpHost("not saved");

            MailSettings.afi();

            Assert.Equal("127.0.0.1", MailSettings.jl());
            Assert.Equal("cc@example.org", MailSettings.GetCcList());
            Assert.Equal(2.5f, MailSettings.afj());
            File.Delete(MailSettings.FilePath);
        }
    }
}
