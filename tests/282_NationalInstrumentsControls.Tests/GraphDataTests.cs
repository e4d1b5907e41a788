using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using Xunit;

namespace NationalInstruments.Controls.Graphs.Tests
{
    /// <summary>
    /// The graph's data as buffers: buffers joined across the pieces of a plot, and waveforms decomposed with the graph's
    /// choice of index or relative timing. (A chart collection's append runs through WPF framework helpers that Mono
    /// lacks; its ring buffer is tested in ChartDataTests.)
    /// </summary>
    public class GraphDataTests
    {
        [Fact]
        public void JoiningBuffersConcatenatesThemAndBoxesMixedTypesOnlyWhenAllowed()
        {
            var first = BufferPool.Default.GetBuffer(new[] { 1.0, 2.0 }, Unit.None);
            var second = BufferPool.Default.GetBuffer(new[] { 3.0 }, Unit.None);
            var joined = new List<IBuffer> { first, second }.JoinBuffers();
            Assert.Equal(new[] { 1.0, 2.0, 3.0 }, ((Buffer<double>)joined).ToArray());

            var numbers = BufferPool.Default.GetBuffer(new[] { 1 }, Unit.None);
            var words = BufferPool.Default.GetBuffer(new[] { "a" }, Unit.None);
            var mixed = new List<IBuffer> { numbers, words }.JoinBuffers(allowMixedTypes: true);
            Assert.Equal(new object[] { 1, "a" }, ((Buffer<object>)mixed).ToArray());
        }

        [Fact]
        public void AWaveformDecomposesWithRelativeTimingOnlyWhenTheGraphDoesNotPreferIndexData()
        {
            var waveform = AnalogWaveform<double>.FromArray1D(new[] { 1.0, 2.0, 3.0 });
            waveform.Timing = WaveformTiming.CreateWithRegularInterval(TimeSpan.FromMilliseconds(2));
            var descriptor = new ForcedZeroCopyAnalogWaveformDescriptor<double>();

            var relative = descriptor.Decompose(waveform, CoordinateSystemTrait.Cartesian.GetDecomposeOption(false));
            var indexed = descriptor.Decompose(waveform, CoordinateSystemTrait.Cartesian.GetDecomposeOption(true));

            Assert.Equal(new[] { 0, 2, 4 }, ((Buffer<TimeSpan>)relative[0]).Select(t => (int)t.TotalMilliseconds).ToArray());
            Assert.Equal(new[] { 0, 1, 2 }, ((Buffer<int>)indexed[0]).ToArray());
            Assert.Equal(new[] { 1.0, 2.0, 3.0 }, ((Buffer<double>)relative[1]).ToArray());
        }
    }
}
