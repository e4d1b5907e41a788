using System;
using System.Collections.Generic;
using NationalInstruments.Controls;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using Xunit;

namespace NationalInstruments.Tests.DataManagement
{
    /// <summary>
    /// The range rules a graph panel reads its recorded data by: the thumbnail's selection, relative to the data's start,
    /// is moved onto the data's x axis (seconds or timestamps) and fitted into the data's total range before a decimated
    /// reader is asked for it.
    /// </summary>
    public class GraphRangeRulesTests
    {
        [Fact]
        public void ASelectionIsMovedOntoTheDataStartAndFittedIntoTheTotalRange()
        {
            // The panel's fetch: 10..20 s with 30% read on each side gives 7..23 s from the data's start.
            var start = PrecisionDateTime.FromLabViewTime(1000L, 0L);
            var total = new Range<PrecisionDateTime>(start, start.Add(new PrecisionTimeSpan(21.0)));

            var fetched = (Range<PrecisionDateTime>)new Range<double>(7, 23).AddOffset(start).FitToRange(total);

            Assert.Equal(start.Add(new PrecisionTimeSpan(7.0)), fetched.Minimum);
            Assert.Equal(total.Maximum, fetched.Maximum);

            // Data with no timestamps is on a numeric axis: the offset is added as seconds.
            var numeric = (Range<double>)new Range<double>(-5, 5).AddOffset(100.0).FitToRange(new Range<double>(98, 200));
            Assert.Equal(98, numeric.Minimum);
            Assert.Equal(105, numeric.Maximum);
        }

        [Fact]
        public void EachEndIsClampedOnItsOwnAndRangesOfAnotherTypeAreRefused()
        {
            var total = new Range<double>(0, 10);
            Assert.True(new Range<double>(0, 10).IsWithinRange(total));
            Assert.False(new Range<double>(-1, 5).IsWithinRange(total));

            var inside = (Range<double>)new Range<double>(-3, 4).FitToRange(total);
            Assert.Equal(0, inside.Minimum);
            Assert.Equal(4, inside.Maximum);

            Assert.Throws<ArgumentException>(() => new Range<int>(0, 1).FitToRange(total));
            Assert.Throws<ArgumentException>(() => new Range<double>(0, 1).AddOffset("start"));
        }

        [Fact]
        public void TheWidthOfARangeAndTheShareOfASelectionAreMadeForEachDataType()
        {
            // The static graph panel's x axis spans the thumbnail's width: its helper is made for the range's data type.
            var start = PrecisionDateTime.FromLabViewTime(1000L, 0L);
            Assert.Equal(21.0, new Range<PrecisionDateTime>(start, start.Add(new PrecisionTimeSpan(21.0))).RelativeDifference(), 6);
            Assert.Equal(7.5, new Range<double>(2.5, 10).RelativeDifference());
            Assert.Equal(40.0, new Range<int>(-10, 30).RelativeDifference());

            // The total width over the selected width.
            Assert.Equal(5.0, new Range<double>(2, 4).GetRatio(new Range<double>(0, 10)));
            Assert.Throws<ArgumentException>(() => new Range<double>(2, 4).GetRatio(new Range<int>(0, 10)));
        }

        [Fact]
        public void MultiplexedWaveformsWithTimeOffsetsAreAlignedToTheEarliestStartTime()
        {
            // Both sampled every 1 ms: the first starts at 10 s, the second half a sample later (9 s and an offset of
            // 1.0005 s).
            var zero = PrecisionDateTime.FromLabViewTime(0L, 0L);
            var interval = PrecisionTimeSpan.FromSeconds(0.001);
            var first = AnalogWaveform<double>.FromArray1D(new[] { 1.0, 2 });
            first.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(interval, zero.AddSeconds(10));
            var second = AnalogWaveform<double>.FromArray1D(new[] { 3.0, 4 });
            second.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(interval, zero.AddSeconds(9), PrecisionTimeSpan.FromSeconds(1.0005));

            var aligned = (List<GraphPanelDataWrapper>)BaseGraphPanelViewModel.AlignMultiplexedWaveformData(new[] { first, second });

            Assert.All(aligned, wrapper => Assert.Equal(zero.AddSeconds(10), wrapper.Timing.StartTime));
        }
    }
}
