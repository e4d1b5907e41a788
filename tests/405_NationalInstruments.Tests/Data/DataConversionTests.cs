/*
 * Checks which data types the data conversion helper classifies as spectral measurement data or
 * arrays of analog waveforms, and how ConvertComplexData turns complex arrays and waveforms into
 * real ones. Cluster builds cluster types field by field, so the spectral check can be tried
 * against different field counts and orders.
 */
using System;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework
{
    /// <summary>
    /// The data element rules of the data depot: which data is a spectral measurement or an array of waveforms, and how
    /// complex data becomes the real data that the express configurations take.
    /// </summary>
    public class DataConversionTests
    {
        /// <summary>
        /// Builds a cluster type whose fields are the given types in order, named f0, f1 and so on;
        /// e.g. three types give fields f0, f1 and f2.
        /// </summary>
        private static ValriTor Cluster(params ValriTor[] fields)
        {
            var builder = SolvaNia.Factory.DefineCluster();
            for (int i = 0; i < fields.Length; i++)
            {
                builder.DefineField(fields[i], "f" + i);
            }
            return builder.CreateType();
        }

        [Fact]
        public void OnlyAClusterOfTwoDoublesAndADoubleArrayIsSpectralMeasurementData()
        {
            Assert.True(DataConversionHelper.IsSpectralMeasurementData(Cluster(PFTypes.Double, PFTypes.Double, PFTypes.DoubleArray1D)));
            // An extra trailing double or a different field order is rejected, so both the count
            // and the order of the fields matter; a bare double array is no cluster at all.
            Assert.False(DataConversionHelper.IsSpectralMeasurementData(Cluster(PFTypes.Double, PFTypes.Double, PFTypes.DoubleArray1D, PFTypes.Double)));
            Assert.False(DataConversionHelper.IsSpectralMeasurementData(Cluster(PFTypes.Double, PFTypes.DoubleArray1D, PFTypes.Double)));
            Assert.False(DataConversionHelper.IsSpectralMeasurementData(PFTypes.DoubleArray1D));
        }

        [Fact]
        public void AnElementHoldsAnArrayOfWaveformsOnlyWhenItsTypeIsAnArrayOfAnalogWaveforms()
        {
            var waveform = AnalogWaveform<double>.FromArray1D(new[] { 1.0, 2.0 });
            var waveforms = new[] { waveform, waveform };

            // Each element's type comes from its own data through GetValriTor, so an array of
            // waveforms passes while a single waveform or a plain double array does not.
            Assert.True(DataConversionHelper.IsAnalogWaveformArray(new DataElement(waveforms.GetValriTor(), "Waveforms", waveforms)));
            Assert.False(DataConversionHelper.IsAnalogWaveformArray(new DataElement(waveform.GetValriTor(), "Waveform", waveform)));
            Assert.False(DataConversionHelper.IsAnalogWaveformArray(new DataElement(PFTypes.DoubleArray1D, "Values", new[] { 1.0 })));
        }

        [Fact]
        public void ComplexDataBecomesItsRealAndImaginaryPartsAndOtherDataPassesUnchanged()
        {
            var values = new[] { new ComplexDouble(1, 2), new ComplexDouble(3, 4) };
            // A one-dimensional complex array becomes a two-row array: row 0 holds the real parts
            // 1 and 3, row 1 the imaginary parts 2 and 4.
            Assert.Equal(new double[,] { { 1, 3 }, { 2, 4 } }, DataConversionHelper.ConvertComplexData(values));

            // A two-dimensional array gives each of its rows as a real row and an imaginary row.
            var matrix = new[,] { { new ComplexSingle(1, -1), new ComplexSingle(2, -2) }, { new ComplexSingle(3, -3), new ComplexSingle(4, -4) } };
            Assert.Equal(new float[,] { { 1, 2 }, { -1, -2 }, { 3, 4 }, { -3, -4 } }, DataConversionHelper.ConvertComplexData(matrix));

            var waveform = ComplexWaveform<ComplexDouble>.FromArray1D(values);
            // Two complex waveforms give four real waveforms; parts 2 and 3 hold the real parts 1,
            // 3 and the imaginary parts 2, 4.
            var parts = Assert.IsType<AnalogWaveform<double>[]>(DataConversionHelper.ConvertComplexData(new[] { waveform, waveform }));
            Assert.Equal(4, parts.Length);
            Assert.Equal(new[] { 1.0, 3.0 }, parts[2].GetRawData());
            Assert.Equal(new[] { 2.0, 4.0 }, parts[3].GetRawData());

            var real = new[] { 1.0, 2.0 };
            // Data with no complex part comes back as the same array object, not a copy.
            Assert.Same(real, DataConversionHelper.ConvertComplexData(real));
        }
    }
}
