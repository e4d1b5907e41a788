/*
 * Round-trips data items through CSV files. A test builds a value, asks DataEnumeratorFactory for
 * the enumerator that fits it, and writes it to a temp file with Export. Import then parses the
 * file and hands the table to DataEnumeratorFactory.DeserializeEnumeratedStrings. Write and Export
 * leave their files on disk and Import deletes them, so a test that creates a file ends by
 * importing it. Further tests check the scalar text forms of DataSerializationHelper, which types
 * the factory supports, and that empty or ragged tables come back as null.
 */
using System;
using System.IO;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataManagement;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework
{
    /// <summary>
    /// Data items written as CSV tables and read back: the enumerator the factory picks for a value writes it through
    /// the core's CSV writer, and the first deserializer that accepts the table turns it into data again; scalars
    /// are written as text that reads back as their type.
    /// </summary>
    public class DataExportTests
    {
        /// <summary>
        /// Creates a new temp file holding the given lines, one per line. With no arguments the
        /// file is empty, and the empty-file test relies on that.
        /// </summary>
        private static string Write(params string[] lines)
        {
            var path = Path.GetTempFileName();
            File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>
        /// Writes the enumerator's table to a new temp file through a CsvWriter. The using block
        /// ends before the path is returned, so callers read the file only after writing has
        /// finished.
        /// </summary>
        private static string Export(IDataEnumerator enumerator)
        {
            var path = Path.GetTempFileName();
            using (var writer = new CsvWriter(new StreamWriter(path)))
            {
                enumerator.WriteDataToFile(writer);
            }
            return path;
        }

        /// <summary>
        /// Returns whatever the factory builds from the comma-separated table, or null when no
        /// deserializer accepts it; the refusal tests assert that null. The using block disposes
        /// the table before the finally runs, so the file is no longer held open when it is
        /// deleted. The delete also runs when parsing throws.
        /// </summary>
        private static object Import(string path)
        {
            try
            {
                using (var table = new EnumeratedElementCollection(path, ','))
                {
                    return DataEnumeratorFactory.DeserializeEnumeratedStrings(table);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void AWaveformIsExportedWithItsHeaderAndImportedBackWithItsTimingNameAndSamples()
        {
            // The start is given as UTC so that the check at the end, which converts the imported
            // timestamp back to UTC, compares like with like.
            var start = new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            var waveform = AnalogWaveform<double>.FromArray1D(new[] { 1.5, 2.5, -3.25 });
            waveform.Timing = WaveformTiming.CreateWithRegularInterval(TimeSpan.FromSeconds(0.5), start);
            waveform.ChannelName = "Voltage";
            // The element carries the waveform's data type, a name and the value itself; the
            // factory picks the enumerator from the element.
            var element = new DataElement(waveform.GetValriTor(), "Voltage", waveform);

            var path = Export(DataEnumeratorFactory.GetDataEnumerator(element));
            var lines = File.ReadAllLines(path);
            // Only the label of the timestamp row is pinned, not how the time is written.
            Assert.StartsWith("Timestamp,", lines[0]);
            // After the header rows (interval, quoted channel name, empty quoted unit) comes one
            // line per sample with its time offset: with a 0.5 s interval the three samples sit at
            // 0, 0.5 and 1.
            Assert.Equal(new[] { "Interval,0.5", "Channel Name,\"Voltage\"", "Unit,\"\"", "0,1.5", "0.5,2.5", "1,-3.25" }, lines.Skip(1));

            // The table carries no sample type: the first numeric type that reads every sample wins.
            var imported = Assert.IsType<AnalogWaveform<float>>(Import(path));
            // 1.5, 2.5 and -3.25 are exact in single precision, so comparing the float samples
            // exactly is sound.
            Assert.Equal(new[] { 1.5f, 2.5f, -3.25f }, imported.GetRawData());
            Assert.Equal("Voltage", imported.ChannelName);
            Assert.Equal(TimeSpan.FromSeconds(0.5), imported.PrecisionTiming.SampleInterval.ToTimeSpan());
            Assert.Equal(start, imported.PrecisionTiming.TimeStamp.ToDateTime().ToUniversalTime());
        }

        [Fact]
        public void ATwoDimensionalArrayIsWrittenRowByRowShownTransposedAndReadBackAsTheNarrowestType()
        {
            // The table shown puts the first dimension across the columns; the file writes one line per first index.
            var enumerator = DataEnumeratorFactory.GetDataEnumerator(new double[,] { { 1, 2, 3 }, { 4, 5, 6 } }, true);
            // The 2x3 array is shown transposed: 3 rows (one per second index) and 2 columns
            // headed "1" and "2" (one per first index).
            Assert.Equal(3, enumerator.NumberOfRows);
            Assert.Equal(new[] { "1", "2" }, enumerator.TableHeaders);
            // Cell (2, 1) is row 2 of column 1, that is array[1, 2], which holds 6.
            Assert.Equal("6", enumerator.GetDataForCell(2, 1));
            // Column 2 does not exist in a two-column table, and the enumerator answers with an
            // empty string rather than throwing.
            Assert.Equal(string.Empty, enumerator.GetDataForCell(1, 2));

            var path = Export(enumerator);
            // The file is not transposed: each first index gives one line, 1,2,3 then 4,5,6.
            Assert.Equal(new[] { "1,2,3", "4,5,6" }, File.ReadAllLines(path));
            // The values 1 to 6 come back as ushort, not as the double they were written from.
            Assert.Equal(new ushort[,] { { 1, 2, 3 }, { 4, 5, 6 } }, Assert.IsType<ushort[,]>(Import(path)));
        }

        [Fact]
        public void ScalarsAreWrittenAsTextThatReadsBackAsTheirType()
        {
            // With false the string is quoted and its inner quotes are doubled; with true it is
            // written as it stands.
            Assert.Equal("\"say \"\"hi\"\"\"", DataSerializationHelper.ScalarToString(PFTypes.String, "say \"hi\"", false));
            Assert.Equal("say \"hi\"", DataSerializationHelper.ScalarToString(PFTypes.String, "say \"hi\"", true));
            // With false the double is written with enough digits to read back exactly
            // (0.10000000000000001); with true it is written in its short form, 0.1.
            Assert.Equal("0.10000000000000001", DataSerializationHelper.ScalarToString(PFTypes.Double, 0.1, false));
            Assert.Equal("0.1", DataSerializationHelper.ScalarToString(PFTypes.Double, 0.1, true));
            // A null double is written as NaN, and a value of the Unknown type is written as the
            // word Unknown whatever the value is.
            Assert.Equal("NaN", DataSerializationHelper.ScalarToString(PFTypes.Double, null, false));
            Assert.Equal("Unknown", DataSerializationHelper.ScalarToString(PFTypes.Unknown, 1, false));

            ValriTor type;
            // StringToScalar infers the type from the text: ulong.MaxValue is too large for Int64
            // and comes back as UInt64, while -5 comes back as Int64.
            Assert.Equal(ulong.MaxValue, DataSerializationHelper.StringToScalar(ulong.MaxValue.ToString(), out type));
            Assert.Equal(PFTypes.UInt64, type);
            Assert.Equal(-5L, DataSerializationHelper.StringToScalar("-5", out type));
            Assert.Equal(PFTypes.Int64, type);
            // A quoted text loses its quotes, and unquoted text that is no number is still read as
            // a String.
            Assert.Equal("x", DataSerializationHelper.StringToScalar("\"x\"", out type));
            Assert.Equal(PFTypes.String, type);
            Assert.Equal("plain text", DataSerializationHelper.StringToScalar("plain text", out type));
            Assert.Equal(PFTypes.String, type);

            // Booleans and complex numbers have no form of their own here: they go through the data value serializer.
            var text = DataSerializationHelper.ScalarToString(PFTypes.Boolean, true, false);
            // The Boolean's text is not pinned here; the test checks only that it reads back as
            // true with the Boolean type.
            Assert.Equal(true, DataSerializationHelper.StringToScalar(text, out type));
            Assert.Equal(PFTypes.Boolean, type);
            text = DataSerializationHelper.ScalarToString(PFTypes.ComplexDouble, new ComplexDouble(1.5, -2), false);
            Assert.Equal(new ComplexDouble(1.5, -2), DataSerializationHelper.StringToScalar(text, out type));
            Assert.Equal(PFTypes.ComplexDouble, type);
        }

        [Fact]
        public void TimestampsPathsAndNumbersAreScalarsButAClusterHasNoTable()
        {
            // Timestamps, paths, Int32 and 1D double arrays all have an enumerator.
            Assert.True(DataEnumeratorFactory.SupportsType(PFTypes.Timestamp));
            Assert.True(DataEnumeratorFactory.SupportsType(SolvaNia.Path));
            Assert.True(DataEnumeratorFactory.SupportsType(SolvaNia.Int32));
            Assert.True(DataEnumeratorFactory.SupportsType(PFTypes.DoubleArray1D));

            var cluster = SolvaNia.Factory.DefineCluster();
            cluster.DefineField(PFTypes.Double, "a");
            cluster.DefineField(PFTypes.String, "b");
            // A cluster of a Double and a String has none.
            Assert.False(DataEnumeratorFactory.SupportsType(cluster.CreateType()));
        }

        [Fact]
        public void AnEmptyFileIsRefusedByEveryDeserializer()
        {
            // An empty file gives a table with no rows, and every deserializer refuses it.
            Assert.Null(Import(Write()));
        }

        [Fact]
        public void ARowLongerThanTheRowAboveItIsRefused()
        {
            // A table: the second row has a cell the first row has not.
            Assert.Null(Import(Write("1,2", "3,4,5")));
            // A jagged table: the value 5 stands past the end of the row above it.
            Assert.Null(Import(Write("1,2", "3", "4,5,")));
        }

        [Fact]
        public void WaveformsWithoutATimestampAreReadBack()
        {
            // The timing is made without a start time, so the exported table carries no timestamp
            // row to read back.
            var waveform = AnalogWaveform<double>.FromArray1D(new[] { 1.5, 2.5 });
            waveform.Timing = WaveformTiming.CreateWithRegularInterval(TimeSpan.FromSeconds(0.5));
            var imported = Assert.IsType<AnalogWaveform<float>>(Import(Export(DataEnumeratorFactory.GetDataEnumerator(waveform, false))));
            Assert.Equal(new[] { 1.5f, 2.5f }, imported.GetRawData());
            // The imported waveform has no timestamp, but its 0.5 s interval still survives the
            // round trip.
            Assert.False(imported.PrecisionTiming.HasTimeStamp);
            Assert.Equal(TimeSpan.FromSeconds(0.5), imported.PrecisionTiming.SampleInterval.ToTimeSpan());

            // The complex samples 1+2i and 3-4i are exact in single precision, so the
            // ComplexSingle comparison below holds exactly.
            var complex = ComplexWaveform<ComplexDouble>.FromArray1D(new[] { new ComplexDouble(1, 2), new ComplexDouble(3, -4) });
            complex.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(new PrecisionTimeSpan(0.5));
            // As with the analog waveform, the first sample type that reads every sample wins.
            var importedComplex = Assert.IsType<ComplexWaveform<ComplexSingle>>(Import(Export(DataEnumeratorFactory.GetDataEnumerator(complex, false))));
            Assert.Equal(new[] { new ComplexSingle(1, 2), new ComplexSingle(3, -4) }, importedComplex.GetRawData());
            Assert.False(importedComplex.PrecisionTiming.HasTimeStamp);
        }

        [Fact]
        public void AStringWithQuotesReadsBackAsItWasWritten()
        {
            ValriTor type;
            // The quoted form from the false flag, with doubled inner quotes, reads back to the
            // original text.
            var text = DataSerializationHelper.ScalarToString(PFTypes.String, "say \"hi\"", false);
            Assert.Equal("say \"hi\"", DataSerializationHelper.StringToScalar(text, out type));
        }

        [Fact]
        public void AnEmptyWaveformArrayHasNoRows()
        {
            // An empty array of waveforms, analog or complex, gives a table with no rows.
            Assert.Equal(0, DataEnumeratorFactory.GetDataEnumerator(new AnalogWaveform<double>[0], false).NumberOfRows);
            Assert.Equal(0, DataEnumeratorFactory.GetDataEnumerator(new ComplexWaveform<ComplexDouble>[0], false).NumberOfRows);
        }
    }
}
