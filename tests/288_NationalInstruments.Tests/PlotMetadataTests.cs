using System.Collections.ObjectModel;
using NationalInstruments.Controls;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using Xunit;

namespace NationalInstruments.Tests.DataManagement
{
    /// <summary>
    /// The range rules of recorded plots: the total range that a graph of several plots shows, the aligned range, and
    /// the samples that a desired time range covers.
    /// </summary>
    public class PlotMetadataTests
    {
        private static readonly PrecisionDateTime Zero = PrecisionDateTime.FromLabViewTime(0L, 0L);

        /// <summary>A plot that starts at a time or at an offset (test helper; the recorded plots are TDMS's).</summary>
        private sealed class Plot : PlotMetadata
        {
            private readonly PrecisionDateTime? _startTime;
            private readonly double? _startOffset;

            public Plot(PrecisionDateTime? startTime, double? startOffset, double increment, long sampleCount)
            {
                _startTime = startTime;
                _startOffset = startOffset;
                Increment = increment;
                SampleCount = sampleCount;
            }

            public override ValriTor DataType => PFTypes.DoubleArray1D;
            public override ExtendedPropertyDictionary Properties => null;
            public override ExtendedPropertyDictionary WaveformProperties => null;
            public override long SampleCount { get; }
            public override double Increment { get; }

            public override bool TryGetStartTime(out PrecisionDateTime startTime)
            {
                startTime = _startTime ?? default(PrecisionDateTime);
                return _startTime.HasValue;
            }

            public override bool TryGetStartOffset(out double startOffset)
            {
                startOffset = _startOffset ?? 0.0;
                return _startOffset.HasValue;
            }

            public override void SetStartTime(PrecisionDateTime startTime) { }
            public override void SetStartOffset(double offset) { }
            public override bool TryGetUnit(out Unit unit) { unit = null; return false; }
            public override bool TryGetName(out string name) { name = null; return false; }
            public override PlotMetadata Clone() => this;
        }

        [Fact]
        public void TheTotalRangeRunsFromTheEarliestStartToTheLatestLastSampleAndSkipsEmptyPlots()
        {
            var plots = new Collection<PlotMetadata>
            {
                new Plot(Zero.AddSeconds(100), null, 0.5, 10),  // 100 .. 104.5
                new Plot(Zero.AddSeconds(90), null, 1.0, 5),    // 90 .. 94
                new Plot(Zero.AddSeconds(10), null, 1.0, 0),    // empty: no start, no end
            };
            var range = Assert.IsType<Range<PrecisionDateTime>>(PlotMetadata.GetTotalRange(plots));
            Assert.Equal(Zero.AddSeconds(90), range.Minimum);
            Assert.Equal(Zero.AddSeconds(104.5), range.Maximum);

            // Plots that start at an offset give a numeric range.
            var offsets = new Collection<PlotMetadata> { new Plot(null, 2.0, 0.25, 9), new Plot(null, -1.0, 1.0, 2) };
            Assert.Equal(new Range<double>(-1.0, 4.0), PlotMetadata.GetTotalRange(offsets));
        }

        [Fact]
        public void TheAlignedRangeIsTheLongestSpanPlacedAtTheZeroTimeForTimedPlots()
        {
            var timed = new Collection<PlotMetadata> { new Plot(Zero.AddSeconds(100), null, 0.5, 10), new Plot(Zero.AddSeconds(5), null, 2.0, 3) };
            var range = Assert.IsType<Range<PrecisionDateTime>>(PlotMetadata.GetTotalAlignedRange(timed));
            Assert.Equal(Zero, range.Minimum);
            Assert.Equal(Zero.AddSeconds(4.5), range.Maximum);

            var untimed = new Collection<PlotMetadata> { new Plot(null, 7.0, 0.5, 10) };
            Assert.Equal(new Range<double>(0.0, 4.5), PlotMetadata.GetTotalAlignedRange(untimed));
        }

        [Fact]
        public void ADesiredTimeRangeCoversTheSamplesFromItsStartToItsEndInclusive()
        {
            var plot = new Plot(Zero.AddSeconds(100), null, 0.5, 10);

            // 102 .. 110 is 2 .. 5 s into the plot (clamped at its end): samples 4 to 10.
            var samples = plot.GetSampleRange(new Range<PrecisionDateTime>(Zero.AddSeconds(102), Zero.AddSeconds(110)), Zero);
            Assert.Equal(new SampleRange(4, 7), samples);

            // A range before the plot starts is clamped to its start.
            Assert.Equal(new SampleRange(0, 7), plot.GetSampleRange(new Range<PrecisionDateTime>(Zero.AddSeconds(90), Zero.AddSeconds(103)), Zero));

            // A range after the plot ends, and one within its first increment, cover no samples.
            Assert.Equal(new SampleRange(0, 0), plot.GetSampleRange(new Range<PrecisionDateTime>(Zero.AddSeconds(110), Zero.AddSeconds(120)), Zero));
            Assert.Equal(new SampleRange(0, 0), plot.GetSampleRange(new Range<PrecisionDateTime>(Zero.AddSeconds(100), Zero.AddSeconds(100.3)), Zero));
        }

        [Fact]
        public void TheOffsetOfAPlotIsMeasuredFromTheCallersStart()
        {
            var plot = new Plot(null, 3.0, 1.0, 10);
            Range<double> relative = plot.GetRelativeRangeAndOffset(new Range<double>(5.0, 8.0), 1.0, out double offset);
            Assert.Equal(2.0, offset);
            Assert.Equal(new Range<double>(2.0, 5.0), relative);
        }
    }
}
