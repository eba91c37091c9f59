extern alias signing;
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Xunit;

using static Tests.Reflect;

namespace Tests.Signing
{
    [Collection("Signing")]
    public class SigningJobTests
    {
        internal static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "signing-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        internal static void MakePdf(string path, params string[] pages)
        {
            Document document = new Document(PageSize.A4);
            using (FileStream stream = new FileStream(path, FileMode.Create))
            {
                PdfWriter.GetInstance(document, stream);
                document.Open();
                foreach (string text in pages)
                {
                    document.NewPage();
                    document.Add(new Paragraph(text));
                }
                document.Close();
            }
        }

        internal static void ResetSettings()
        {
            MailSettings.FilePath = Path.Combine(NewFolder(), "MailSettings.xml");
            MailSettings.Load();
        }

        // The signature font is a Windows font file and a hidden name, so here the first PDF
        // cannot be signed and SignDirectory's error path ends the folder.
        [Fact]
        public void SignDirectoryCopiesAPdfNeverTheOtherFileAndStopsWhereSigningFails()
        {
            ResetSettings();
            string source = NewFolder(), signedFolder = NewFolder(), output = NewFolder();
            MakePdf(Path.Combine(source, "A0001.pdf"), "one", "two");
            MakePdf(Path.Combine(source, "B0002.pdf"), "three");
            File.WriteAllText(Path.Combine(source, "notes.txt"), "not a pdf");

            new PdfSigner(source, signedFolder, new CertificateBundle()).SignDirectory(new CertificateBundle(), source, signedFolder, output, false, "", "", "", false);

            string[] copies = Directory.GetFiles(output);
            Assert.Single(copies);
            Assert.Equal(File.ReadAllBytes(Path.Combine(source, Path.GetFileName(copies[0]))), File.ReadAllBytes(copies[0]));
            Assert.EndsWith(".pdf", copies[0]);
            Assert.Equal(3, Directory.GetFiles(source).Length);
        }

        // Folder mode, by the mode id the signer compares, in the folder and its subfolders.
        [Fact]
        public void FolderModePassesOverFilesWithoutAnExtension()
        {
            ResetSettings();
            string source = NewFolder(), signedFolder = NewFolder();
            Directory.CreateDirectory(Path.Combine(source, "sub"));
            File.WriteAllText(Path.Combine(source, "README"), "text");
            File.WriteAllText(Path.Combine(source, "sub", "NOTES"), "text");
            new PdfSigner(source, signedFolder).QueueSigning("", "", "", DateTime.Now, false, ResourceStrings.Get(1504830583), false, false);
            Assert.Empty(Directory.GetFiles(signedFolder));
        }

        [Fact]
        public void SignDirectoryOnAnEmptyFolderWritesNothing()
        {
            ResetSettings();
            string source = NewFolder(), signedFolder = NewFolder(), output = NewFolder();
            new PdfSigner(source, signedFolder).SignDirectory(new CertificateBundle(), source, signedFolder, output, false, "", "", "", false);
            Assert.Empty(Directory.GetFiles(output));
            Assert.Empty(Directory.GetFiles(signedFolder));
        }

        [Fact]
        public void SignDirectoryWithAMissingOutputFolderEndsInItsErrorPath()
        {
            ResetSettings();
            string source = NewFolder(), signedFolder = NewFolder();
            string output = Path.Combine(NewFolder(), "missing");
            MakePdf(Path.Combine(source, "A0001.pdf"), "one");
            new PdfSigner(source, signedFolder).SignDirectory(new CertificateBundle(), source, signedFolder, output, false, "", "", "", false);
            Assert.False(Directory.Exists(output));
            Assert.True(File.Exists(Path.Combine(source, "A0001.pdf")));
        }

        [Fact]
        public void PageLayoutSaveIsWhatTheSignerReadsNextTime()
        {
            ResetSettings();
            AppInfo.bWizard = false;
            signing::MainForm main = new signing::MainForm();
            PageLayoutForm layout = new PageLayoutForm();
            layout.Show(main);
            PictureBox mark = Field<PictureBox>(layout, "grCode");
            Field<ComboBox>(layout, "cmbPaperSize").SelectedIndex = 0;
            mark.Location = new Point(101, 143);
            typeof(PageLayoutForm).GetMethod("bntChangePic_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(layout, new object[] { null, EventArgs.Empty });

            MailSettings.Load();
            Assert.Equal(4.1f, MailSettings.GetSignatureX());
            Assert.Equal(5.8f, MailSettings.GetSignatureY());
            Assert.Equal(101, MailSettings.GetMarkX());
            Assert.Equal("4.1", main.WarningDaysBox.Text);
            main.Dispose();
        }

    }
}
