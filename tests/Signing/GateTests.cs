using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests.Signing
{
    [CollectionDefinition("Signing", DisableParallelization = true)]
    public class SigningCollection { }

    // Program.Main goes on to the main window only when AppInfo.el || AppInfo.em after the licence form.
    [Collection("Signing")]
    public class GateTests
    {
        private static LicenseForm StartWithTrialsLeft(string remaining)
        {
            AppInfo.sManufacturer = "DigitalSignatureTests";
            LicenseManager.StoreLicense("Z1000", "1000");
            LicenseManager.OpenRegistryKey().OpenSection(LicenseManager.GetRegistryPath()).SetValue2("PenaltyNoDays", remaining);
            Assert.False(LicenseManager.TryLoadLicense());
            LicenseForm form = new LicenseForm();
            form.Show();
            return form;
        }

        private static Button TrialButton(LicenseForm form)
        {
            return (Button)typeof(LicenseForm).GetField("btn_cancel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static string Remaining()
        {
            return LicenseManager.OpenRegistryKey().CreateSection(LicenseManager.GetRegistryPath()).GetValue2("PenaltyNoDays").ToString();
        }

        [Fact]
        public void TrialLeftLetsTheUserInAndCountsDown()
        {
            LicenseForm form = StartWithTrialsLeft("3");
            TrialButton(form).PerformClick();
            Assert.True(AppInfo.el || AppInfo.em);
            Assert.False(AppInfo.el);
            Assert.Equal("2", Remaining());
        }

        [Fact]
        public void NoTrialLeftKeepsTheUserOut()
        {
            LicenseForm form = StartWithTrialsLeft("0");
            Button trial = TrialButton(form);
            Assert.False(trial.Enabled);
            trial.PerformClick();
            form.Close();
            Assert.False(AppInfo.el || AppInfo.em);
            Assert.Equal("0", Remaining());
        }

        [Fact]
        public void ClosingTheLicenceFormEndsTheProgram()
        {
            LicenseForm form = StartWithTrialsLeft("3");
            form.Close();
            Assert.False(AppInfo.el || AppInfo.em);
            Assert.Equal("3", Remaining());
        }
    }
}
