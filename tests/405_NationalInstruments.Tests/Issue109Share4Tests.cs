using System;
using System.IO;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataManagement;
using NationalInstruments.DataTypes;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework
{
    /// <summary>
    /// CSV tables read back through the deserializers: malformed or empty tables are refused with null rather than
    /// an exception, and what the writers produce reads back as it was written.
    /// </summary>
    public class Issue109Share4Tests
    {
        private static string Write(params string[] lines)
        {
            var path = Path.GetTempFileName();
            File.WriteAllLines(path, lines);
            return path;
        }

        private static string Export(IDataEnumerator enumerator)
        {
            var path = Path.GetTempFileName();
            using (var writer = new CsvWriter(new StreamWriter(path)))
            {
                enumerator.WriteDataToFile(writer);
            }
            return path;
        }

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
        public void AnEmptyFileIsRefusedByEveryDeserializer()
        {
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
            var waveform = AnalogWaveform<double>.FromArray1D(new[] { 1.5, 2.5 });
            waveform.Timing = WaveformTiming.CreateWithRegularInterval(TimeSpan.FromSeconds(0.5));
            var imported = Assert.IsType<AnalogWaveform<float>>(Import(Export(DataEnumeratorFactory.GetDataEnumerator(waveform, false))));
            Assert.Equal(new[] { 1.5f, 2.5f }, imported.GetRawData());
            Assert.False(imported.PrecisionTiming.HasTimeStamp);
            Assert.Equal(TimeSpan.FromSeconds(0.5), imported.PrecisionTiming.SampleInterval.ToTimeSpan());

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
            var text = DataSerializationHelper.ScalarToString(PFTypes.String, "say \"hi\"", false);
            Assert.Equal("say \"hi\"", DataSerializationHelper.StringToScalar(text, out type));
        }

        [Fact]
        public void AnEmptyArrayOfComplexWaveformsShowsNoRows()
        {
            Assert.Equal(0, DataEnumeratorFactory.GetDataEnumerator(new ComplexWaveform<ComplexDouble>[0], false).NumberOfRows);
        }
    }
}
