/*
 * Writes recorded data to TDMS files in a fresh temporary folder and reads it back through the
 * provider that the composition host's DataIOHelper exports, checking timing, properties, block
 * reads, deletes and group copies. The constructor creates the folder and a host whose catalog
 * holds only the composition host, DataIOHelper and DefaultDataIOProvider, and Dispose deletes the
 * folder with everything the test wrote. WriteRun is the shared fixture: it writes a "Run" group
 * with a Voltage waveform, an optional Int16 Current channel, a unit and group properties, and
 * closes its session so later sessions open the finished file. Private members of TdmsHelper's
 * assembly are reached through reflection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataManagement.IO;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using Xunit;

namespace NationalInstruments.Tests.DataManagement
{
    /// <summary>
    /// Recorded data sets written to TDMS files and read back through the data I/O provider that the composition hands
    /// to the data management (DataIOHelper), and the copies and block reads that the data management makes of them.
    /// </summary>
    public sealed class TdmsDataIOTests : IDisposable
    {
        /// <summary>
        /// Fixed UTC start time given to every waveform and to the group's Timestamp property;
        /// values read back are converted with ToUniversalTime before they are compared with it.
        /// </summary>
        private static readonly DateTime Start = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);
        /// <summary>
        /// A unique folder per test-class instance; xUnit creates a new instance for each test, so
        /// no two tests share files.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "tdms" + Guid.NewGuid().ToString("N"));
        private readonly ICompositionHost _host;

        public TdmsDataIOTests()
        {
            Directory.CreateDirectory(_directory);
            // The catalog holds only these parts; the first test checks that the provider returned
            // for the "tdms" extension is the same instance as the default one.
            _host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(DataIOHelper), typeof(DefaultDataIOProvider)));
        }

        public void Dispose()
        {
            // Recursive, so every file the test wrote goes with the folder.
            Directory.Delete(_directory, true);
        }

        /// <summary>
        /// Read through the shared DataIOHelper on each use rather than kept in a field.
        /// </summary>
        private IDataIOProvider Provider => _host.GetSharedExportedValue<DataIOHelper>().DefaultIOProvider;

        private string FilePath(string name) => Path.Combine(_directory, name + ".tdms");

        /// <summary>
        /// Every waveform gets a 10 ms regular interval that starts at Start.
        /// </summary>
        private static AnalogWaveform<double> Waveform(params double[] samples)
        {
            var waveform = AnalogWaveform<double>.FromArray1D(samples);
            waveform.Timing = WaveformTiming.CreateWithRegularInterval(TimeSpan.FromMilliseconds(10), Start);
            return waveform;
        }

        /// <summary>
        /// Creates name.tdms with group "Run": Voltage holds 1..voltageSamples as a waveform with
        /// unit "V", Current holds 0..currentSamples-1 as Int16 only when currentSamples is above
        /// zero, and the group gets a timestamp and a source. For example, 3 and 2 give Voltage 1,
        /// 2, 3 and Current 0, 1. The path is returned after the session is disposed.
        /// </summary>
        private string WriteRun(string name, int voltageSamples = 3, int currentSamples = 0)
        {
            var path = FilePath(name);
            using (var session = Provider.NewSession(path, FileOpenMode.Create))
            {
                // Set before any write so the names passed to WriteData are used as the channel
                // names.
                session.TreatDataNamesAsChannelNames = true;
                var voltage = Waveform(Enumerable.Range(1, voltageSamples).Select(i => (double)i).ToArray());
                Provider.WriteData(session, "Run", "Voltage", voltage.GetValriTor(), voltage);
                if (currentSamples > 0)
                {
                    Provider.WriteData(session, "Run", "Current", SolvaNia.Int16Array1D, Enumerable.Range(0, currentSamples).Select(i => (short)i).ToArray());
                }
                Provider.SetProperties(session, "Run", "Voltage", new[] { "NI_UnitDescription" }, new object[] { "V" });
                // A null channel name addresses the group itself; the timestamp is stored as a
                // PrecisionDateTime, and the first test reads it back through GetProperties.
                Provider.SetProperties(
                    session,
                    "Run",
                    null,
                    new[] { DataElementStandardPropertyNames.Timestamp, DataElementStandardPropertyNames.GroupSource },
                    new object[] { new PrecisionDateTime(Start), "Main.gvi" });
            }
            return path;
        }

        [Fact]
        public void ADataSetWrittenToAFileIsReadBackWithItsTimingAndProperties()
        {
            // The provider found for the "tdms" extension is the very instance exposed as the
            // default.
            Assert.Same(Provider, _host.GetSharedExportedValue<DataIOHelper>().GetDataIOProvider("tdms"));
            var path = WriteRun("run");
            // Reopening with ReadWrite and writing Voltage again appends 4 and 5 after the three
            // samples WriteRun wrote, which makes five in all.
            using (var session = Provider.NewSession(path, FileOpenMode.ReadWrite))
            {
                var more = Waveform(4, 5);
                Provider.WriteData(session, "Run", "Voltage", more.GetValriTor(), more);
            }

            using (var session = Provider.NewSession(path, FileOpenMode.Read))
            {
                Assert.Equal(new[] { "Run" }, Provider.GetGroups(session));
                var type = Provider.GetDataType(session, "Run", "Voltage");
                Assert.True(type.IsAnalogWaveform());
                // GetDataType reports a waveform type, so ReadData with that type returns the
                // timing along with the samples.
                var waveform = (AnalogWaveform<double>)Provider.ReadData(session, "Run", "Voltage", type);
                Assert.Equal(new[] { 1.0, 2, 3, 4, 5 }, waveform.GetRawData());
                Assert.Equal(TimeSpan.FromMilliseconds(10), waveform.Timing.SampleInterval);
                Assert.Equal(Start, waveform.Timing.StartTime.ToUniversalTime());
                // NI_ChannelLength counts all five samples after the append and comes back as a
                // ulong.
                Assert.Equal(5UL, Provider.GetValueProperty<ulong>(session, "Run", "Voltage", "NI_ChannelLength"));

                // A block read takes a start index and a count and can convert the type: index 1,
                // count 2 gives samples 2 and 3 as Int32, and since data follows them endOfFile
                // stays false.
                Assert.Equal(new[] { 2, 3 }, Provider.ReadData(session, "Run", "Voltage", SolvaNia.Int32Array1D, 1, 2, out bool endOfFile));
                Assert.False(endOfFile);
                // A count of -1 reads to the end: from index 3 that is 4 and 5, and endOfFile
                // becomes true.
                Assert.Equal(new[] { 4.0, 5 }, Provider.ReadData(session, "Run", "Voltage", SolvaNia.DoubleArray1D, 3, -1, out endOfFile));
                Assert.True(endOfFile);

                // A requested name that is absent is left out of both names and values, so only
                // the timestamp comes back.
                Provider.GetProperties(session, "Run", null, new[] { DataElementStandardPropertyNames.Timestamp, "missing" }, out var names, out var values);
                Assert.Equal(new[] { DataElementStandardPropertyNames.Timestamp }, names);
                Assert.Equal(Start, ((PrecisionDateTime)values[0]).ToDateTime().ToUniversalTime());
            }
        }

        [Fact]
        public void DataItemsAreFoundAndRenamedByTheirDataNamesUnlessNamesAreChannelNames()
        {
            var path = FilePath("items");
            // OpenWrite creates the file, which does not exist yet; without
            // TreatDataNamesAsChannelNames the data is written, found and renamed by its data
            // name.
            using (var session = Provider.NewSession(path, FileOpenMode.OpenWrite))
            {
                Provider.WriteData(session, "Capture", "Sine", SolvaNia.DoubleArray1D, new[] { 0.5 });
                Provider.RenameData(session, "Capture", "Sine", "Cosine");
                Provider.RenameGroup(session, "Capture", "Saved");
            }

            using (var session = Provider.NewSession(path, FileOpenMode.Read))
            {
                Assert.Equal(new[] { "Cosine" }, Provider.GetDataItems(session, "Saved"));
                // GetChannels with a data name lists the channels behind that item, here one; for
                // a group that is no longer in the file it returns null.
                Assert.Equal(new[] { "Cosine" }, Provider.GetChannels(session, "Saved", "Cosine"));
                Assert.Null(Provider.GetChannels(session, "Capture"));
                Assert.Equal(0.5, Provider.ReadData(session, "Saved", "Cosine", SolvaNia.Double));
            }

            // DeleteData works on a path rather than a session: with a data name it removes that
            // item and leaves the group empty, and with null it removes the whole group.
            Provider.DeleteData(path, "Saved", "Cosine");
            using (var session = Provider.NewSession(path, FileOpenMode.Read))
            {
                Assert.Empty(Provider.GetDataItems(session, "Saved"));
            }
            Provider.DeleteData(path, "Saved", null);
            // Deleting from a file that does not exist throws nothing and does not create the
            // file.
            Provider.DeleteData(FilePath("missing"), "Saved", null);
            using (var session = Provider.NewSession(path, FileOpenMode.Read))
            {
                Assert.Empty(Provider.GetGroups(session));
            }
            Assert.False(File.Exists(FilePath("missing")));
        }

        [Fact]
        public void AMissingFileIsNoReadSessionAndTheChannelLengthIsTheFilesOwn()
        {
            // ReadOnly on a missing file throws NIErrorException with the provider's
            // file-not-found code instead of creating the file.
            var error = Assert.Throws<NIErrorException>(() => Provider.NewSession(FilePath("missing"), FileOpenMode.ReadOnly));
            Assert.Equal(DefaultDataIOProvider.FileNotFoundErrorCode, error.ErrorCode);
            using (var session = Provider.NewSession(FilePath("new"), FileOpenMode.Create))
            {
                // NI_ChannelLength cannot be written; setting it throws InvalidOperationException.
                Assert.Throws<InvalidOperationException>(() =>
                    Provider.SetProperties(session, "Run", "Voltage", new[] { "NI_ChannelLength" }, new object[] { 4UL }));
            }
        }

        [Fact]
        public void CopyingAGroupCopiesItsDataAndWritablePropertiesToANewFile()
        {
            var source = WriteRun("source", voltageSamples: 3, currentSamples: 2);
            var copy = FilePath("copy");
            // CopyGroupToFile is private and static, so it is invoked by reflection with the
            // source path, target path, group name and host.
            var copyGroup = typeof(TdmsHelper).GetMethod("CopyGroupToFile", BindingFlags.NonPublic | BindingFlags.Static);

            // True when the group was found and copied; for "Other", which the source lacks, it
            // returns false.
            Assert.True((bool)copyGroup.Invoke(null, new object[] { source, copy, "Run", _host }));
            Assert.False((bool)copyGroup.Invoke(null, new object[] { source, FilePath("none"), "Other", _host }));

            using (var session = Provider.NewSession(copy, FileOpenMode.Read))
            {
                // The copy keeps the channel order of the writes, the data, the waveform timing,
                // the Voltage unit and the group's source property.
                session.TreatDataNamesAsChannelNames = true;
                Assert.Equal(new[] { "Voltage", "Current" }, Provider.GetChannels(session, "Run"));
                Assert.Equal(new short[] { 0, 1 }, Provider.ReadData(session, "Run", "Current", SolvaNia.Int16Array1D));
                var voltage = (AnalogWaveform<double>)Provider.ReadData(session, "Run", "Voltage", SolvaNia.DoubleAnalogWaveform);
                Assert.Equal(new[] { 1.0, 2, 3 }, voltage.GetRawData());
                Assert.Equal(TimeSpan.FromMilliseconds(10), voltage.Timing.SampleInterval);
                Assert.Equal("V", Provider.ReadProperty(session, "Run", "Voltage", "NI_UnitDescription"));
                Assert.Equal("Main.gvi", Provider.ReadProperty(session, "Run", null, DataElementStandardPropertyNames.GroupSource));
            }
        }

        [Fact]
        public async Task ABlockReaderSharesEachBlockAmongTheChannelsUntilEachRunsOut()
        {
            // 5000 Voltage samples and 2000 Current samples give two channels of unequal length.
            var path = WriteRun("blocks", voltageSamples: 5000, currentSamples: 2000);
            // TDMSDataBlockReader is not public, so it is found by name in the assembly that holds
            // TdmsHelper and created with Activator.
            var readerType = typeof(TdmsHelper).Assembly.GetType("NationalInstruments.DataManagement.SourceModel.TDMSDataBlockReader");
            // Arguments are the host, the path, the group, the channel names, the sample range
            // 0..5000 and 8000 as the size of each block, which the reader shares among the
            // channels.
            var reader = (DataBlockReader)Activator.CreateInstance(
                readerType,
                _host,
                path,
                "Run",
                new[] { "Voltage", "Current" },
                new SampleRange(0, 5000),
                8000L);
            using (reader)
            {
                var first = await reader.ReadNextBlockAsync();
                // First block: with two channels each gets up to 4000 samples here; Voltage fills
                // its 4000, and Current has only 2000 to give.
                Assert.Equal(new[] { 4000, 2000 }, first.Select(b => b.Size));
                Assert.Equal(typeof(double), first[0].DataType);
                Assert.False(reader.EndOfData);
                var second = await reader.ReadNextBlockAsync();
                // Second block: the remaining 1000 Voltage samples, the first valued 4001 because
                // WriteRun numbers samples from 1; Current has run out and gives an empty block,
                // and EndOfData becomes true.
                Assert.Equal(new[] { 1000, 0 }, second.Select(b => b.Size));
                Assert.Equal(4001.0, second[0].Cast<double>().First());
                Assert.True(reader.EndOfData);
            }
        }

        [Fact]
        public void OnlyTypesThatAreNotMalformedCanBeCaptured()
        {
            // A one-dimensional double array can be captured; a cluster defined with no fields
            // cannot.
            Assert.True(SolvaNia.DoubleArray1D.SupportsCapture());
            Assert.False(SolvaNia.Factory.DefineCluster().CreateType().SupportsCapture());
        }

        [Fact]
        public void AnIndexIntoATwoDimensionalNumericArrayIsARowAndAnyOtherIndexIsAnElement()
        {
            // Indexing a two-dimensional Int16 array once yields the whole row as a
            // one-dimensional Int16 array, while indexing a one-dimensional string array once
            // yields a single element.
            var rows = new DataSource("rows", new short[,] { { 1, 2, 3 }, { 4, 5, 6 } });
            var row = new IndexingDataElement("row", rows, new[] { 1 });
            Assert.Equal(new short[] { 4, 5, 6 }, row.Value);
            Assert.Equal(SolvaNia.Int16Array1D, row.DataType);

            var names = new DataSource("names", new[] { "a", "b" });
            Assert.Equal("b", new IndexingDataElement("name", names, new[] { 1 }).Value);
        }

        /// <summary>A data element that holds a value (test helper).</summary>
        private sealed class DataSource : IDataElement
        {
            /// <summary>
            /// The data type is derived from the value once, at construction.
            /// </summary>
            public DataSource(string name, object value)
            {
                Name = name;
                Value = value;
                DataType = value.GetValriTor();
            }

            public string Name { get; }
            public ValriTor DataType { get; }
            public object Value { get; }
            public bool IsValidValue => true;
            public Task<object> GetValueAsync() => Task.FromResult(Value);
            public QueryResult<T> QueryService<T>() where T : class => new QueryResult<T>();
        }
    }

    /// <summary>
    /// Adds a one-property read used by the copy test.
    /// </summary>
    internal static class DataIOProviderTestExtensions
    {
        public static object ReadProperty(this IDataIOProvider provider, IDataIOSession session, string group, string channel, string name)
        {
            // Asks for a single name and takes its value; because missing names are dropped from
            // the results, Single throws when the property is absent.
            provider.GetProperties(session, group, channel, new[] { name }, out _, out var values);
            return values.Single();
        }
    }
}
