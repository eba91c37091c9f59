using System.IO;
using System.Linq;
using System.Windows.Forms;
using Launcher;
using Xunit;

namespace Tests.Launcher
{
    public class InitializerTests
    {
        static ListView List(Form f) => (ListView)f.Controls.Find("LvwAssesseeYear", true)[0];

        [Fact]
        public void ListsInstalledEditionsNewestFirstWithNewestSelected()
        {
            var form = new Initializer();
            var files = new[] { 2019, 2024, 2022 }.Select(y => Path.Combine(Application.StartupPath, form.Text + " " + y + ".exe")).ToArray();
            foreach (var f in files) File.WriteAllText(f, "");
            try
            {
                form.Show();
                var list = List(form);
                Assert.Equal(new[] { "(FY 2024-2025)", "(FY 2022-2023)", "(FY 2019-2020)" },
                    list.Items.Cast<ListViewItem>().Select(i => i.Text.Substring(i.Text.IndexOf('('))).ToArray());
                Assert.Equal(form.Text + " 2024.exe", list.Items[0].SubItems[1].Text);
                Assert.True(list.Items[0].Selected);
                form.Close();
            }
            finally
            {
                foreach (var f in files) File.Delete(f);
            }
        }

        [Fact]
        public void NoEditionLeavesListEmptyAndContinueDoesNothing()
        {
            var form = new Initializer();
            form.Show();
            Assert.Empty(List(form).Items);
            ((Button)form.Controls.Find("BtnContinue", true)[0]).PerformClick();
            Assert.True(form.Visible);
            form.Close();
        }
    }
}
