extern alias xbrl;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;
using FileTransfer = xbrl::FileTransfer;
using MessageService = xbrl::MessageService;
using StringTable = xbrl::StringTable;

namespace Tests.Xbrl
{
    [Collection("Xbrl start")]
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

        // Runs the action with the program's message boxes recorded instead of shown.
        internal static List<string> RecordingMessages(Action action)
        {
            List<string> shown = new List<string>();
            var box = MessageService.Box;
            MessageService.Box = (text, caption, buttons, icon) => { shown.Add(text); return DialogResult.OK; };
            try
            {
                action();
            }
            finally
            {
                MessageService.Box = box;
            }
            return shown;
        }

        [Fact]
        public void ExportedInstanceIsRestoredByImport()
        {
            string instance = Path.Combine(dir, "instance.xbrl");
            string archive = Path.Combine(dir, "ixbrl_export.xbrl");
            string sample = Path.Combine(dir, "Samples", "EvnolixApple.xbrl");
            File.WriteAllText(instance, "<xbrl><fact contextRef=\"FY\">42</fact></xbrl>");
            File.WriteAllText(sample, "old sample");

            List<string> shown = RecordingMessages(() =>
            {
                FileTransfer.ExportFile(instance, archive);
                FileTransfer.ImportFile(archive, sample);
            });

            Assert.NotEqual(File.ReadAllBytes(instance), File.ReadAllBytes(archive));
            Assert.Equal(File.ReadAllBytes(instance), File.ReadAllBytes(sample));
            Assert.Equal(new[] { StringTable.Get(-1167391217), StringTable.Get(-1167391147) }, shown);
        }

        [Fact]
        public void MissingSourceIsReportedAndLeavesTheSampleAsItWas()
        {
            string sample = Path.Combine(dir, "Samples", "EvnolixApple.xbrl");
            File.WriteAllText(sample, "old sample");

            List<string> shown = RecordingMessages(() =>
            {
                FileTransfer.ExportFile(Path.Combine(dir, "missing.xbrl"), Path.Combine(dir, "export.xbrl"));
                FileTransfer.ImportFile(Path.Combine(dir, "missing.zip"), sample);
            });

            Assert.Equal("old sample", File.ReadAllText(sample));
            Assert.Equal(new[] { StringTable.Get(-1167391124), StringTable.Get(-1167391056) }, shown);
        }
    }
}
