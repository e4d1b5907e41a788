using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using NationalInstruments.X3.DataLogExperiment.DataServices;
using Xunit;

namespace NationalInstruments.X3.DataLogExperiment.DataServices.Tests
{
    /// <summary>
    /// A data-log file as the brick writes it: text header lines ended by CR LF, then rows of single-precision columns
    /// (the time, then one column a sensor), a missing column written as four 0xFF bytes, two missing in a row ending
    /// the data; read through the data services' reader into the parsed file's experiments.
    /// </summary>
    public sealed class DatalogFileTests : IDisposable
    {
        private static readonly byte[] Missing = { 0xff, 0xff, 0xff, 0xff };
        private readonly string _path = Path.Combine(Path.GetTempPath(), "datalog-" + Guid.NewGuid().ToString("N") + ".rdf");

        public void Dispose()
        {
            File.Delete(_path);
        }

        private static void WriteLine(Stream stream, string line)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(line + "\r\n");
            stream.Write(bytes, 0, bytes.Length);
        }

        private static void WriteRow(Stream stream, params float?[] columns)
        {
            foreach (float? column in columns)
            {
                byte[] bytes = column.HasValue ? BitConverter.GetBytes(column.Value) : Missing;
                stream.Write(bytes, 0, bytes.Length);
            }
        }

        private DatalogFileReader Open()
        {
            return new DatalogFileReader(new FileStream(_path, FileMode.Open, FileAccess.Read), 1024);
        }

        [Fact]
        public void ALogFileMadeHereIsReadIntoAnExperimentWithOneSeriesASensor()
        {
            // The header line has an odd length (its CR is read second of a pair), the sensor line an even one.
            const string header = "HData\t1700000000\t1200000\t3500000\t100\t1000";
            const string sensors = "sData\t1_Temperature_Fahrenheit\t2_Ultrasonic_Cm";
            Assert.Equal(1, header.Length % 2);
            Assert.Equal(0, sensors.Length % 2);
            using (var file = File.Create(_path))
            {
                WriteLine(file, header);
                WriteLine(file, sensors);
                WriteRow(file, 0f, 20.5f, 10f);
                // One missing column is kept as 0 and the row goes on.
                WriteRow(file, 1f, 21f, null);
                WriteRow(file, 2f, 22.25f, 12f);
                // Two missing columns in a row end the data.
                WriteRow(file, 3f, null, null);
            }

            var samples = new List<double[]>();
            string[] sensorTokens;
            using (DatalogFileReader reader = Open())
            {
                Assert.Equal(header, reader.ReadHeaderLine());
                string sensorLine = reader.ReadHeaderLine();
                Assert.Equal(sensors, sensorLine);
                sensorTokens = sensorLine.Substring("sData".Length).Trim().Split('\t');
                double[] sample;
                while ((sample = reader.ReadDataSample(sensorTokens.Length + 1)) != null)
                {
                    samples.Add(sample);
                }
            }

            Assert.Equal(new[] { 0d, 20.5, 10 }, samples[0]);
            Assert.Equal(new[] { 1d, 21, 0 }, samples[1]);
            Assert.Equal(new[] { 2d, 22.25, 12 }, samples[2]);
            Assert.Equal(3, samples.Count);

            // One series a sensor, its x the sample's time, as the experiment holds them.
            var datasets = sensorTokens.Select((token, column) =>
            {
                var dataset = new ParsedDatalogFileDataset();
                samples.ForEach(sample => dataset.AddPoint(sample[0], sample[column + 1]));
                return dataset;
            }).ToList();
            var parsed = new ParsedDatalogFile();
            var experiment = new ParsedDatalogFileExperimentSection(
                new ParsedDatalogFileHeaderSection(100, 0, sensorTokens, new DateTime(2023, 11, 14)), new ParsedDatalogFileDataSection(datasets));
            parsed.AddExperiment(experiment);

            Assert.True(experiment.IsValid);
            // Three samples 100 ms apart span 0.2 s.
            Assert.Equal(0.2, experiment.CalculatedDuration, 10);
            Assert.Equal(2, parsed.NumberOfDatasets);
            Assert.Equal(3, parsed.MaxDatasetSize);
            Assert.Equal(new[] { 20.5, 21, 22.25 }, parsed.AllDatasets[0].YValues);
        }

        [Fact]
        public void TheImportReadsALogFileMadeHereIntoSeriesThatACalculationCombines()
        {
            using (var file = File.Create(_path))
            {
                WriteLine(file, "HData\t1700000000\t1200000\t3500000\t100\t1000");
                WriteLine(file, "sData\t1_Temperature_Fahrenheit\t2_Ultrasonic_Cm");
                // The brick's time column counts milliseconds.
                WriteRow(file, 0f, 20f, 10f);
                WriteRow(file, 100f, 22f, 12f);
                WriteRow(file, 200f, 26f, 15f);
                WriteRow(file, 300f, null, null);
            }

            // The data service's import: the experiment's header, then its data, one series a sensor.
            ParsedDatalogFileHeaderSection header;
            ParsedDatalogFileDataSection data;
            using (DatalogFileReader reader = Open())
            {
                header = DataLogExperimentDataService.ReadHeaderSection(reader);
                data = DataLogExperimentDataService.ReadDataSection(reader, header);
            }
            Assert.Equal(new[] { "1_Temperature_Fahrenheit", "2_Ultrasonic_Cm" }, header.Sensors);
            // The event counter in seconds since 1970, plus the whole seconds between the last sample and the packet.
            Assert.Equal(new DateTime(1970, 1, 1).AddSeconds(1700000002), header.TimeStamp);
            Assert.Equal(new[] { 0, 0.1, 0.2 }, data.Datasets[0].XValues);
            Assert.Equal(new[] { 10d, 12, 15 }, data.Datasets[1].YValues);

            Func<int, DatalogDataSet> series = i =>
            {
                var dataset = new DatalogDataSet { Source = DataSetSource.Acquired };
                for (int n = 0; n < data.Datasets[i].Size; n++)
                {
                    dataset.AddDataPoint(new System.Windows.Point(data.Datasets[i].XValues[n], data.Datasets[i].YValues[n]));
                }
                return dataset;
            };
            DatalogDataSet temperature = series(0), distance = series(1);

            // "Temperature + 2 * Distance", as the formula's operators call the calculator.
            var two = new DatalogDataSet { Source = DataSetSource.Constant, ConstantValue = 2 };
            DatalogDataSet sum = DatalogCalculator.AddDatasets(temperature, DatalogCalculator.MultiplyDatasets(two, distance));
            Assert.Equal(DataSetSource.Calculated, sum.Source);
            Assert.Equal(new[] { 40d, 46, 56 }, sum.DataPoints.Select(p => p.Y));
            Assert.Equal(temperature.DataPoints.Select(p => p.X), sum.DataPoints.Select(p => p.X));

            // Slope: the central difference at the inner points, over the first samples' spacing.
            Assert.Equal(30, DatalogCalculator.DerivativeDataset(temperature).DataPoints.Single().Y, 6);
            // Constants only give a constant; a longer series is cut to the shortest.
            Assert.Equal(DataSetSource.Constant, DatalogCalculator.AddDatasets(two, two).Source);
            Assert.Equal(4, DatalogCalculator.AddDatasets(two, two).ConstantValue);
            distance.AddDataPoint(new System.Windows.Point(0.3, 1));
            Assert.Equal(3, DatalogCalculator.SubtractDatasets(distance, temperature).DataPoints.Count);
        }

        [Fact]
        public void LongAndEmptyLinesTheEndOfTheFileAndEmptyExperiments()
        {
            string longLine = new string('x', 1500) + "y";
            using (var file = File.Create(_path))
            {
                WriteLine(file, longLine);
                WriteLine(file, string.Empty);
                byte[] last = Encoding.ASCII.GetBytes("tail");
                file.Write(last, 0, last.Length);
            }
            using (DatalogFileReader reader = Open())
            {
                // A line past the reader's 1024-character buffer comes back whole.
                Assert.Equal(longLine, reader.ReadHeaderLine());
                Assert.Equal(string.Empty, reader.ReadHeaderLine());
                // The last line needs no line end; past it there is no line.
                Assert.Equal("tail", reader.ReadHeaderLine());
                Assert.Null(reader.ReadHeaderLine());
            }

            using (var file = File.Create(_path))
            {
                WriteRow(file, 0f, 1f);
                // A row cut short by the end of the file is no sample.
                WriteRow(file, 1f);
            }
            using (DatalogFileReader reader = Open())
            {
                Assert.Equal(new[] { 0d, 1 }, reader.ReadDataSample(2));
                Assert.Null(reader.ReadDataSample(2));
            }

            // An experiment with no samples is not valid and lasts a second; one sample is no span either.
            var header = new ParsedDatalogFileHeaderSection(100, 0, new[] { "1_Touch_Touch" }, DateTime.MinValue);
            var empty = new ParsedDatalogFileExperimentSection(header, new ParsedDatalogFileDataSection(new List<ParsedDatalogFileDataset>()));
            Assert.False(empty.IsValid);
            Assert.Equal(1, empty.CalculatedDuration);
            var single = new ParsedDatalogFileDataset();
            single.AddPoint(0, 5);
            Assert.Equal(1, new ParsedDatalogFileExperimentSection(header, new ParsedDatalogFileDataSection(new List<ParsedDatalogFileDataset> { single })).CalculatedDuration);
            Assert.False(new ParsedDatalogFileExperimentSection(null, new ParsedDatalogFileDataSection(new List<ParsedDatalogFileDataset> { single })).IsValid);
            var parsed = new ParsedDatalogFile();
            parsed.AddExperiment(empty);
            Assert.Equal(0, parsed.MaxDatasetSize);
        }

        [Fact]
        public void AnOddLastLineAReturnAtTheEndAndACutValueEndTheFileCleanly()
        {
            // The last character comes alone, or a return ends the file with no line feed after it.
            foreach (string text in new[] { "xyz", "xyz\r" })
            {
                File.WriteAllText(_path, text);
                using (DatalogFileReader reader = Open())
                {
                    Assert.Equal("xyz", reader.ReadHeaderLine());
                    Assert.Null(reader.ReadHeaderLine());
                }
            }

            // A value cut short by the end of the file is no sample.
            File.WriteAllBytes(_path, new byte[] { 0, 0, 128, 63, 1, 2 });
            using (DatalogFileReader reader = Open())
            {
                Assert.Null(reader.ReadDataSample(2));
            }
        }
    }
}
