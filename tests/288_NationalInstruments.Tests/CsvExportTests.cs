/*
 * Exports data elements to CSV through the single IExportData of a host whose catalog holds the
 * composition host, a test activity manager and the CSV exporter type. Each test writes to its own
 * temporary file, named with a new GUID, and Dispose deletes it after the test. The tests check
 * which elements the exporter accepts, that a 2D array is written one line per row of its first
 * dimension, and that an existing longer file keeps none of its old text.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using Xunit;

namespace NationalInstruments.Tests.DataManagement
{
    /// <summary>
    /// The data pane's export to CSV: the exported exporter offers itself for what a data enumerator lays out as a table
    /// and writes the element's value in the enumerator's rows.
    /// </summary>
    public sealed class CsvExportTests : IDisposable
    {
        private readonly string _path = Path.Combine(Path.GetTempPath(), "csvexport" + Guid.NewGuid().ToString("N") + ".csv");

        /// <summary>
        /// Static, so every test in the class shares one host; GetType with true throws when the
        /// exporter type is missing instead of passing null to the catalog.
        /// </summary>
        private static readonly ICompositionHost Host = CompositionHost.InitializeNew(new TypeCatalog(
            typeof(CompositionHost),
            typeof(TdmsProjectItemsTests.TestActivityManager),
            typeof(TDMSRootProjectItemInfoFactory).Assembly.GetType("NationalInstruments.DataManagement.SourceModel.CsvDataExporter", true)));

        public void Dispose()
        {
            File.Delete(_path);
        }

        [Fact]
        public async Task ATwoDimensionalArrayIsWrittenRowByRow()
        {
            var exporter = Host.GetSharedExportedValues<IExportData>().Single();
            var type = SolvaNia.Double.MakeArray(2);
            var element = new NativeDataElement(() => new[,] { { 1.5, 2.0 }, { 3.0, 4.25 } }, "Matrix", "Test", type);
            Assert.True(exporter.CanExport(element));
            // An element of type ValriTor.Unset whose value is null is expected to be refused.
            Assert.False(exporter.CanExport(new NativeDataElement(() => null, "Nothing", "Test", ValriTor.Unset)));

            await exporter.ExportDataAsync(element, Host, _path, CancellationToken.None);

            // Blank lines are dropped first, so a trailing line break does not change the count of
            // two.
            var rows = File.ReadAllLines(_path).Where(line => line.Length > 0).ToArray();
            Assert.Equal(2, rows.Length);
            Assert.Contains("1.5", rows[0]);
            Assert.Contains("4.25", rows[1]);
        }

        [Fact]
        public async Task AnExistingLongerFileIsReplacedWhole()
        {
            // Twenty lines of nines make the file longer than the export; none of the exported
            // values holds a 9, so any 9 found afterwards is old content.
            File.WriteAllText(_path, string.Join(Environment.NewLine, Enumerable.Repeat("9,9,9,9,9,9,9,9", 20)));
            var element = new NativeDataElement(() => new[] { 1.5, 2.0 }, "Row", "Test", SolvaNia.DoubleArray1D);

            await Host.GetSharedExportedValues<IExportData>().Single().ExportDataAsync(element, Host, _path, CancellationToken.None);

            var text = File.ReadAllText(_path);
            Assert.Contains("1.5", text);
            Assert.DoesNotContain("9", text);
        }
    }
}
