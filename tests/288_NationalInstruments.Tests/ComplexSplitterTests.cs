using NationalInstruments.DataManagement.SourceModel;
using Xunit;

namespace NationalInstruments.Tests.DataManagement
{
    /// <summary>
    /// How captured complex data becomes the real data a graph plots: arrays of each rank and complex waveforms split
    /// into their real and imaginary parts, anything else passed on as it is.
    /// </summary>
    public class ComplexSplitterTests
    {
        [Fact]
        public void ComplexArraysOfEachShapeSplitIntoRealAndImaginaryRows()
        {
            var values = new[] { new ComplexDouble(1, 2), new ComplexDouble(3, 4), new ComplexDouble(5, 6) };
            Assert.Equal(new double[,] { { 1, 3, 5 }, { 2, 4, 6 } }, ComplexSplitter.SplitComplexData(values));

            // Each row of a 2D array becomes a real row followed by an imaginary row.
            var matrix = new[,] { { new ComplexSingle(1, -1), new ComplexSingle(2, -2) }, { new ComplexSingle(3, -3), new ComplexSingle(4, -4) } };
            Assert.Equal(new float[,] { { 1, 2 }, { -1, -2 }, { 3, 4 }, { -3, -4 } }, ComplexSplitter.SplitComplexData(matrix));

            // Rows of a jagged array keep their own lengths.
            var jagged = new[] { new[] { new ComplexDouble(1, 10) }, new[] { new ComplexDouble(2, 20), new ComplexDouble(3, 30) } };
            var split = Assert.IsType<double[][]>(ComplexSplitter.SplitComplexData(jagged));
            Assert.Equal(new[] { new[] { 1.0 }, new[] { 10.0 }, new[] { 2.0, 3.0 }, new[] { 20.0, 30.0 } }, split);
        }

        [Fact]
        public void ComplexWaveformsSplitIntoARealAndAnImaginaryWaveform()
        {
            var waveform = ComplexWaveform<ComplexDouble>.FromArray1D(new[] { new ComplexDouble(1, 2), new ComplexDouble(3, 4) });

            var parts = Assert.IsType<AnalogWaveform<double>[]>(ComplexSplitter.SplitComplexData(waveform));
            Assert.Equal(2, parts.Length);
            Assert.Equal(new[] { 1.0, 3.0 }, parts[0].GetRawData());
            Assert.Equal(new[] { 2.0, 4.0 }, parts[1].GetRawData());

            var all = Assert.IsType<AnalogWaveform<double>[]>(ComplexSplitter.SplitComplexData(new[] { waveform, waveform }));
            Assert.Equal(4, all.Length);
            Assert.Equal(new[] { 2.0, 4.0 }, all[3].GetRawData());
        }

        [Fact]
        public void RealDataAndEmptyWaveformArraysPassUnchanged()
        {
            var real = new[] { 1.0, 2.0 };
            Assert.Same(real, ComplexSplitter.SplitComplexData(real));

            var noWaveforms = new ComplexWaveform<ComplexDouble>[0];
            Assert.Same(noWaveforms, ComplexSplitter.SplitComplexData(noWaveforms));
        }
    }
}
