using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

using static Tests.Reflect;

namespace Tests.Signing
{
    // The mail jobs: SettingsForm's save read back by the mail code, and MailSenderForm's CSV send
    // to an SMTP listener on a loopback port of this machine.
    [Collection("Signing")]
    public class MailTests
    {
        private sealed class SmtpListener
        {
            public readonly List<string> Messages = new List<string>();
            public readonly int Port;
            private readonly TcpListener tcp = new TcpListener(IPAddress.Loopback, 0);

            public SmtpListener()
            {
                tcp.Start();
                Port = ((IPEndPoint)tcp.LocalEndpoint).Port;
                new Thread(Serve) { IsBackground = true }.Start();
            }

            private void Serve()
            {
                try
                {
                    while (true)
                        using (TcpClient client = tcp.AcceptTcpClient())
                        {
                            StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII);
                            StreamWriter writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                            writer.WriteLine("220 localhost");
                            string line;
                            while ((line = reader.ReadLine()) != null && !line.ToUpperInvariant().StartsWith("QUIT"))
                            {
                                if (!line.ToUpperInvariant().StartsWith("DATA"))
                                {
                                    writer.WriteLine("250 ok");
                                    continue;
                                }
                                writer.WriteLine("354 go on");
                                StringBuilder data = new StringBuilder();
                                while ((line = reader.ReadLine()) != ".")
                                    data.AppendLine(line);
                                lock (Messages)
                                    Messages.Add(data.ToString());
                                writer.WriteLine("250 ok");
                            }
                            writer.WriteLine("221 bye");
                        }
                }
                catch (Exception)
                {
                }
            }
        }


        private static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "mail-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "out"));
            MailSettings.FilePath = Path.Combine(folder, "MailSettings.xml");
            MailSettings.Load();
            return folder;
        }

        [Fact]
        public void SettingsSavedInTheFormAreReadByTheMailCodeInTheNextRun()
        {
            NewFolder();
            SettingsForm form = new SettingsForm();
            form.Show();
            Field<TextBox>(form, "senderTB").Text = "Signer@Example.org";
            Field<TextBox>(form, "smtpPORTTB").Text = "127.0.0.1";
            Field<TextBox>(form, "loginTB").Text = "signer";
            Field<TextBox>(form, "SMTPPasswordTB").Text = "secret";
            Field<TextBox>(form, "passwordTB").Text = "2525";
            Field<TextBox>(form, "CCaddressTB").Text = "archive@example.org";
            Field<TextBox>(form, "MessageBodyTB").Text = "Signed documents";
            // the form's save ends with a message box: close it when it shows
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 300 };
            closer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms)
                    if (open.GetType().Assembly == typeof(Form).Assembly)
                    {
                        open.Close();
                        break;
                    }
            };
            closer.Start();
            Field<Button>(form, "OkBtn").PerformClick();
            closer.Stop();

            MailSettings.Load();

            Assert.Equal("Signer@Example.org", MailSettings.GetFromAddress());
            Assert.Equal("127.0.0.1", MailSettings.GetSmtpHost());
            Assert.Equal("signer", MailSettings.GetUserName());
            Assert.Equal("secret", MailSettings.GetSmtpPassword());
            Assert.Equal(2525, MailSettings.GetSmtpPort());
            Assert.Equal("archive@example.org", MailSettings.GetDefaultCc());
            Assert.Equal("Signed documents", MailSettings.GetSubject());
            Assert.False(MailSettings.UseOutlook());
        }

        private static string Send(string folder, string csv, SmtpListener listener, string cc = "")
        {
            File.WriteAllText(Path.Combine(folder, "list.csv"), csv);
            MailSettings.SetSenderEmail("signer@example.org");
            MailSettings.SetSmtpHost("127.0.0.1");
            MailSettings.SetSmtpPort(listener.Port);
            MailSettings.SetSmtpUserName("signer");
            MailSettings.SetSmtpPassword("secret");
            // what AttachmentMailerForm's OK stores for the form it opens
            MailSettings.SetCsvPath(Path.Combine(folder, "list.csv"));
            MailSettings.SetFolderPath(Path.Combine(folder, "out"));
            MailSettings.SetCc(cc);
            MailSettings.SetSubject("Your monthly file");
            MailSettings.SetBody("Please find your file attached.");
            MailSenderForm form = new MailSenderForm();
            form.Show();
            Assert.Equal("127.0.0.1", Field<DataGridView>(form, "dataGridView").Rows[0].Cells["SMTP_HOST"].Value);
            Field<Button>(form, "button2").PerformClick();
            form.Close();
            return File.ReadAllText(Path.Combine(folder, "out", "Output.txt"));
        }

        [Fact]
        public void TwoRowCsvMailsEachRecipientItsFile()
        {
            string folder = NewFolder();
            File.WriteAllText(Path.Combine(folder, "out", "alice.csv"), "A-1,100");
            File.WriteAllText(Path.Combine(folder, "out", "bob.csv"), "B-2,200");
            SmtpListener listener = new SmtpListener();

            string output = Send(folder, "alice@example.org,alice.csv\nbob@example.org,bob.csv\n", listener, "Archive@Example.org");

            Assert.Equal(2, listener.Messages.Count);
            string[] names = { "alice", "bob" };
            for (int i = 0; i < 2; i++)
            {
                Assert.Contains("To: " + names[i] + "@example.org", listener.Messages[i]);
                Assert.Contains("Subject: Your monthly file", listener.Messages[i]);
                Assert.Contains("Cc: Archive@Example.org", listener.Messages[i]);
                Assert.Contains("filename=" + names[i] + ".csv", listener.Messages[i]);
                Assert.DoesNotContain("filename=" + names[1 - i] + ".csv", listener.Messages[i]);
                Assert.Contains(names[i] + "@example.org," + names[i] + ".csv,Password Changed", output);
            }
        }

        [Fact]
        public void SendClickedAgainDuringARunMailsEachRowOnce()
        {
            string folder = NewFolder();
            File.WriteAllText(Path.Combine(folder, "out", "alice.csv"), "A-1,100");
            File.WriteAllText(Path.Combine(folder, "out", "bob.csv"), "B-2,200");
            SmtpListener listener = new SmtpListener();
            System.Windows.Forms.Timer again = new System.Windows.Forms.Timer { Interval = 1 };
            again.Tick += (s, e) =>
            {
                again.Stop();
                foreach (Form open in Application.OpenForms)
                    if (open is MailSenderForm)
                        Field<Button>(open, "button2").PerformClick();
            };
            again.Start();

            Send(folder, "alice@example.org,alice.csv\nbob@example.org,bob.csv\n", listener);

            Assert.False(again.Enabled);
            Assert.Equal(2, listener.Messages.Count);
        }

        // Bounce-back: the CSVs beside the input whose names hold one of the last DaysBack dates
        // list the rows to send again; other files there are passed over.
        [Fact]
        public void BounceBackSendsTheDatedFilesRowsAndPassesOverAFileWithoutExtension()
        {
            string folder = NewFolder();
            File.WriteAllText(MailSettings.FilePath, "<settings><setting key=\"UseDailyFiles\">true</setting><setting key=\"DaysBack\">1</setting></settings>");
            MailSettings.Load();
            File.WriteAllText(Path.Combine(folder, "README"), "not a list");
            File.WriteAllText(Path.Combine(folder, "bounced-" + DateTime.Now.ToString("ddMMyyyy") + ".csv"), "alice@example.org,alice.csv\n");
            File.WriteAllText(Path.Combine(folder, "out", "alice.csv"), "A-1,100");
            SmtpListener listener = new SmtpListener();

            string output = Send(folder, "alice@example.org,alice.csv\nbob@example.org,bob.csv\n", listener);

            Assert.Contains("To: alice@example.org", listener.Messages.Single());
            Assert.Contains("alice@example.org,alice.csv,Password Changed", output);
        }

        [Fact]
        public void RowWhoseFileIsMissingIsReportedAndNotSent()
        {
            string folder = NewFolder();
            File.WriteAllText(Path.Combine(folder, "out", "alice.csv"), "A-1,100");
            SmtpListener listener = new SmtpListener();

            string output = Send(folder, "alice@example.org,alice.csv\ncarol@example.org,carol.csv\n", listener);

            Assert.Single(listener.Messages);
            Assert.Contains("carol@example.org,carol.csv,Sending Failed,Attachement file not fond", output);
        }
    }
}
