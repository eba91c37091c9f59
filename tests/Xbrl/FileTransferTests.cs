using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests.Xbrl
{
    public class FileTransferTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "xbrl-transfer-" + Guid.NewGuid().ToString("N"));

        public FileTransferTests()
        {
            Directory.CreateDirectory(Path.Combine(dir, "Samples"));
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        // Runs the action and closes each message box it shows, returning the boxes' texts.
        internal static List<string> ClosingMessages(Action action)
        {
            List<string> shown = new List<string>();
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
                    {
                        shown.Add(string.Join("|", box.Controls.Cast<Control>().Select(c => c.Text).Concat(new[] { MessageText(box) }).Where(t => !string.IsNullOrEmpty(t))));
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }

        private static string MessageText(Form box)
        {
            var field = box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            return field == null ? null : (string)field.GetValue(box);
        }

        [Fact]
        public void ExportedInstanceIsRestoredByImport()
        {
            string instance = Path.Combine(dir, "instance.xbrl");
            string archive = Path.Combine(dir, "ixbrl_export.xbrl");
            string sample = Path.Combine(dir, "Samples", "EvnolixApple.xbrl");
            File.WriteAllText(instance, "<xbrl><fact contextRef=\"FY\">42</fact></xbrl>");
            File.WriteAllText(sample, "old sample");

            List<string> shown = ClosingMessages(() =>
            {
                FileTransfer.ExportFile(instance, archive);
                FileTransfer.ImportFile(archive, sample);
            });

            Assert.NotEqual(File.ReadAllBytes(instance), File.ReadAllBytes(archive));
            Assert.Equal(File.ReadAllBytes(instance), File.ReadAllBytes(sample));
            Assert.Equal(2, shown.Count);
            Assert.Contains(StringTable.Get(-1167391217), shown[0]);
            Assert.Contains(StringTable.Get(-1167391147), shown[1]);
        }

        [Fact]
        public void MissingSourceIsReportedAndLeavesTheSampleAsItWas()
        {
            string sample = Path.Combine(dir, "Samples", "EvnolixApple.xbrl");
            File.WriteAllText(sample, "old sample");

            List<string> shown = ClosingMessages(() =>
            {
                FileTransfer.ExportFile(Path.Combine(dir, "missing.xbrl"), Path.Combine(dir, "export.xbrl"));
                FileTransfer.ImportFile(Path.Combine(dir, "missing.zip"), sample);
            });

            Assert.Equal("old sample", File.ReadAllText(sample));
            Assert.Equal(2, shown.Count);
            Assert.Contains(StringTable.Get(-1167391124), shown[0]);
            Assert.Contains(StringTable.Get(-1167391056), shown[1]);
        }
    }
}
