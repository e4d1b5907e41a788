using System.Linq;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure;
using Xunit;

namespace NationalInstruments.Controls.Graphs.Tests
{
    /// <summary>
    /// How the default pipeline's adjuster steps fit an axis to the data of the plots on it (one call per scale group):
    /// the range is fitted across all the plots' buffers by the axis's range adjuster, and the change of each end, as a
    /// fraction of the new range (negated on an inverted axis), is reported on every buffer for the mapping that
    /// follows; an unchanged range reports no change and leaves the buffers as they are. (The adjuster steps themselves
    /// ask the graph for its layout through WPF helpers that Mono lacks.)
    /// </summary>
    public class AxisRangeTests
    {
        private static IRangeDataMapper<double> Axis(RangeAdjuster adjuster, double minimum, double maximum, bool inverted = false)
        {
            var mapper = (IRangeDataMapper<double>)RangeScaleKind.Linear.CreateDataMapper<double>();
            mapper.Range = new Range<double>(minimum, maximum);
            mapper.RangeAdjuster = adjuster;
            mapper.IsInverted = inverted;
            return mapper;
        }

        private static IBuffer[] Plots(params double[][] plots) =>
            plots.Select(values => (IBuffer)BufferPool.Default.GetBuffer(values, Unit.None)).ToArray();

        [Fact]
        public void AnAxisIsFittedToAllItsPlotsAndEveryBufferCarriesTheChangeOfEachEnd()
        {
            var axis = Axis(RangeAdjuster.FitExactly, 0, 10);
            var buffers = Plots(new[] { 2.0, 16.0 }, new[] { -4.0, 3.0 });

            var change = axis.AdjustRange(buffers, 0, 0);

            Assert.Equal(new Range<double>(-4, 16), axis.Range);
            // The minimum moved down by 4 and the maximum up by 6, of a new span of 20.
            Assert.Equal(-0.2, change.MinimumDelta, 9);
            Assert.Equal(0.3, change.MaximumDelta, 9);
            Assert.All(buffers, buffer => Assert.Contains(change, buffer.Traits.GetTraits<ScaleChangeTrait>()));

            var inverted = Axis(RangeAdjuster.FitExactly, 0, 10, inverted: true);
            var invertedChange = inverted.AdjustRange(Plots(new[] { 2.0, 16.0 }, new[] { -4.0, 3.0 }), 0, 0);
            Assert.Equal(0.2, invertedChange.MinimumDelta, 9);
            Assert.Equal(-0.3, invertedChange.MaximumDelta, 9);
        }

        [Fact]
        public void AGrowingAxisThatAlreadyHoldsTheDataReportsNoChange()
        {
            var axis = Axis(RangeAdjuster.GrowExactly, -10, 20);
            var buffers = Plots(new[] { 2.0, 5.0 });

            Assert.Same(ScaleChangeTrait.Zero, axis.AdjustRange(buffers, 0, 0));
            Assert.Equal(new Range<double>(-10, 20), axis.Range);
            Assert.Empty(buffers[0].Traits.GetTraits<ScaleChangeTrait>());
        }
    }
}
