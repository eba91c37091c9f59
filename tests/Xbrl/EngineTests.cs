extern alias xbrl;
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.XPath;
using Xunit;
using DetailForm = xbrl::DetailForm;
using Granularity = xbrl::Granularity;
using HierarchyGridForm2 = xbrl::HierarchyGridForm2;
using RecordImporter = xbrl::RecordImporter;
using SchemaLoader = xbrl::SchemaLoader;
using SpreadReportBuilder = xbrl::SpreadReportBuilder;
using StringTable = xbrl::StringTable;

namespace Tests.Xbrl
{
    // The XBRL engine on a tiny taxonomy (schema, label and presentation linkbase) and instance.
    // Every XPath the engine runs is a hidden string, so each load stops at its first query.
    public class EngineTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "xbrl-engine-" + Guid.NewGuid().ToString("N"));
        private readonly string schema;
        private readonly string instance;

        public EngineTests()
        {
            Directory.CreateDirectory(dir);
            foreach (string name in new[] { "t.xsd", "t-lab.xml", "t-pre.xml", "t.xbrl" })
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Xbrl", "data", name), Path.Combine(dir, name));
            }
            schema = Path.Combine(dir, "t.xsd");
            instance = Path.Combine(dir, "t.xbrl");
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private static string Id(int id)
        {
            return StringTable.Get(id);
        }

        [Fact]
        public void TaxonomyLoadBuildsTheTablesAndStopsAtTheFirstHiddenQuery()
        {
            SchemaLoader loader = Granularity.CreateLoader(schema);

            Assert.Throws<XPathException>(() => loader.LoadSchema(schema));

            DataTable elements = loader.GetElementsTable();
            Assert.Equal(14, elements.Columns.Count);
            Assert.Equal(Id(-1167386398), elements.PrimaryKey[0].ColumnName);
            Assert.Equal(24, loader.GetRelationsTable().Columns.Count);
            Assert.Equal(typeof(int), loader.GetMappedColumnsTable().Columns[Id(-1167382783)].DataType);
            Assert.Equal(0, elements.Rows.Count + loader.GetRelationsTable().Rows.Count);
            Assert.False(loader.IsLoaded);
        }

        [Fact]
        public void HierarchyGridLoadsTheTaxonomyItsHiddenPathNames()
        {
            string named = Path.Combine(Environment.CurrentDirectory, Id(-1167380437));
            File.Copy(schema, named, true);
            try
            {
                // The form's Load runs the taxonomy load; its exception goes to the thread-exception handler.
                Exception thrown = null;
                System.Threading.ThreadExceptionEventHandler seen = (s, e) => thrown = e.Exception;
                System.Windows.Forms.Application.ThreadException += seen;
                using (HierarchyGridForm2 form = new HierarchyGridForm2())
                {
                    try { form.Show(); } catch (Exception e) { thrown = e; }
                }
                System.Windows.Forms.Application.ThreadException -= seen;
                Assert.IsType<XPathException>(thrown);
            }
            finally
            {
                File.Delete(named);
            }
        }

        [Fact]
        public void PreviewValidationReadsTheInstanceThenStopsAtItsContexts()
        {
            // As the editor's preview calls it: taxonomy type, schema, exported instance, years.
            Assert.Throws<XPathException>(() => Granularity.GetFinancialReportFunction("in-" + Id(-1167329562), schema, instance, 2020, 2021));
            File.WriteAllText(instance, "<xbrl>");
            Assert.Throws<System.Xml.XmlException>(() => Granularity.GetFinancialReportFunction(string.Empty, schema, instance, 2020, 2021));
        }

        [Fact]
        public void WorkbookBuilderStopsInItsTaxonomyLoad()
        {
            string full = Path.Combine(dir, Id(-1167381487));
            Directory.CreateDirectory(full);
            File.Copy(schema, Path.Combine(full, "t.xsd"));

            Assert.Throws<XPathException>(() => new SpreadReportBuilder(string.Empty, Path.Combine(full, "t.xsd")));
            // A name without the full-path marker is joined to the program folder by the hidden separator.
            FileNotFoundException missing = Assert.Throws<FileNotFoundException>(() => new SpreadReportBuilder(string.Empty, "t.xsd"));
            Assert.EndsWith(Id(-1167388794) + "t.xsd", missing.FileName);
        }

        [Fact]
        public void GenerateReportStopsAtItsHiddenFileFilter()
        {
            using (DetailForm form = new DetailForm())
            {
                form.SetFileName("t.xbrl");
                form.Show();
                Button generate = (Button)typeof(DetailForm).GetField("generateReportButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                ArgumentException e = Assert.Throws<ArgumentException>(() => generate.PerformClick());
                Assert.Contains("filter", e.Message.ToLowerInvariant());
            }
        }

        [Fact]
        public void ImporterChosenForItsTaxonomyGivesItsDecimalsAndScope()
        {
            SchemaLoader loader = Granularity.CreateLoader("in-" + Id(-1167329562));
            Assert.IsType<RecordImporter>(loader);
            Assert.IsNotType<RecordImporter>(Granularity.CreateLoader("us-gaap"));
            Assert.Equal(100, loader.MapDecimalPlaces(Id(-1167355198), 2));
            Assert.Equal(2, loader.MapDecimalPlaces("xbrli:monetaryItemType", 2));

            DataTable rows = new DataTable();
            rows.Columns.Add(Id(-1167385722));
            rows.Columns.Add(Id(-1167380582));
            rows.Columns.Add(Id(-1167380750));
            DataRow row = rows.Rows.Add(Id(-1167350563), Id(-1167360449));
            loader.OnRowProcessed(row, null, null, loader.OutputNamespace, Granularity.ReportScope.Consolidated);
            Assert.Equal("Consolidated", row[Id(-1167380750)]);
        }
    }
}
