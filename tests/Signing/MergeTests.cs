extern alias signing;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

using static Tests.Reflect;

namespace Tests.Signing
{
    [Collection("Signing")]
    public class MergeTests
    {
        // The merge forms end with a message box: a timer closes it, as the user's OK would.
        private static void ClickThroughMessages(Form form, string handler)
        {
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                    if (open != form && open.Modal)
                        open.Close();
            };
            timer.Start();
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            timer.Stop();
        }

        private static string[] PageTexts(string pdf)
        {
            using (UglyToad.PdfPig.PdfDocument document = UglyToad.PdfPig.PdfDocument.Open(pdf))
                return document.GetPages().Select(p => p.Text.Trim()).ToArray();
        }

        [Fact]
        public void ListMergeJoinsTheTickedFilesInTheOrderTyped()
        {
            string folder = SigningJobTests.NewFolder();
            SigningJobTests.MakePdf(Path.Combine(folder, "first.pdf"), "first-1", "first-2");
            SigningJobTests.MakePdf(Path.Combine(folder, "second.pdf"), "second-1");
            string output = Path.Combine(SigningJobTests.NewFolder(), "merged.pdf");
            signing::MainForm2 form = new signing::MainForm2();
            form.Show();
            Field<TextBox>(form, "txtFolder").Text = folder;
            Field<TextBox>(form, "txtOutput").Text = output;
            ClickThroughMessages(form, "BtnList_Click");
            DataGridView list = Field<DataGridView>(form, "dgList");
            foreach (DataGridViewRow row in list.Rows)
                row.Cells["cbx2"].Value = row.Cells["FileName"].Value.ToString() == "second.pdf" ? "1" : "2";

            ClickThroughMessages(form, "BtnMerge_Click");

            Assert.Equal(new[] { "second-1", "first-1", "first-2" }, PageTexts(output));
            form.Close();
        }

        [Fact]
        public void ListMergeRefusesAMissingFolderAndAnEmptySelection()
        {
            string folder = SigningJobTests.NewFolder();
            SigningJobTests.MakePdf(Path.Combine(folder, "first.pdf"), "first-1");
            string output = Path.Combine(SigningJobTests.NewFolder(), "merged.pdf");
            signing::MainForm2 form = new signing::MainForm2();
            form.Show();
            Field<TextBox>(form, "txtFolder").Text = Path.Combine(folder, "missing");
            Field<TextBox>(form, "txtOutput").Text = output;
            ClickThroughMessages(form, "BtnList_Click");
            Assert.Equal(0, Field<System.Data.DataTable>(form, "tableFiles").Rows.Count);

            Field<TextBox>(form, "txtFolder").Text = folder;
            ClickThroughMessages(form, "BtnList_Click");
            ClickThroughMessages(form, "BtnMerge_Click");
            File.Delete(output);
            foreach (DataGridViewRow row in Field<DataGridView>(form, "dgList").Rows)
                row.Cells["cbx1"].Value = false;
            ClickThroughMessages(form, "BtnMerge_Click");

            Assert.False(File.Exists(output));
            form.Close();
        }

        [Fact]
        public void PairMergeAppendsTheSecondFolderFilesWithTheSameReference()
        {
            string first = SigningJobTests.NewFolder(), second = SigningJobTests.NewFolder(), output = SigningJobTests.NewFolder();
            SigningJobTests.MakePdf(Path.Combine(first, "REF0000001_main.pdf"), "main-1", "main-2");
            SigningJobTests.MakePdf(Path.Combine(first, "REF0000002_main.pdf"), "other");
            SigningJobTests.MakePdf(Path.Combine(second, "REF0000001_annex.pdf"), "annex-1");
            signing::PdfMergeForm form = new signing::PdfMergeForm();
            form.Show();
            Field<TextBox>(form, "txtMailNotificationSourceFolder1").Text = first;
            Field<TextBox>(form, "txtMailNotificationSourceFolder2").Text = second;
            Field<TextBox>(form, "txtMailNotificationOutput").Text = output;

            ClickThroughMessages(form, "btnMailNotificationSubmit");

            Assert.Equal(new[] { "REF0000001_main_annex.pdf" }, Directory.GetFiles(output).Select(Path.GetFileName).ToArray());
            Assert.Equal(new[] { "main-1", "main-2", "annex-1" }, PageTexts(Path.Combine(output, "REF0000001_main_annex.pdf")));
            form.Close();
        }

        [Fact]
        public void PairMergeSkipsAFileNameShorterThanAReference()
        {
            string first = SigningJobTests.NewFolder(), second = SigningJobTests.NewFolder(), output = SigningJobTests.NewFolder();
            SigningJobTests.MakePdf(Path.Combine(first, "a.pdf"), "short");
            SigningJobTests.MakePdf(Path.Combine(first, "REF0000001_main.pdf"), "main-1");
            SigningJobTests.MakePdf(Path.Combine(second, "REF0000001_annex.pdf"), "annex-1");
            signing::PdfMergeForm form = new signing::PdfMergeForm();
            form.Show();
            Field<TextBox>(form, "txtMailNotificationSourceFolder1").Text = first;
            Field<TextBox>(form, "txtMailNotificationSourceFolder2").Text = second;
            Field<TextBox>(form, "txtMailNotificationOutput").Text = output;

            ClickThroughMessages(form, "btnMailNotificationSubmit");

            Assert.Equal(new[] { "main-1", "annex-1" }, PageTexts(Path.Combine(output, "REF0000001_main_annex.pdf")));
            form.Close();
        }

        [Fact]
        public void PairMergeWithoutFoldersOnlyAsksForThem()
        {
            signing::PdfMergeForm form = new signing::PdfMergeForm();
            form.Show();
            ClickThroughMessages(form, "btnMailNotificationSubmit");
            Assert.False(Field<Label>(form, "label5").Visible);
            form.Close();
        }
    }
}
