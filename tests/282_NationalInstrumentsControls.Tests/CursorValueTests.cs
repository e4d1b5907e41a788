using System.Linq;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using Xunit;
using SearchArgs = NationalInstruments.Controls.Internal.QueryableGraphHelper.FindNearestValuesOnPlotSearchArgs;

namespace NationalInstruments.Controls.Graphs.Tests
{
    /// <summary>
    /// A cursor's value lookup along its axis (what a multi-plot cursor asks the graph for when it moves): the samples
    /// of a plot nearest the cursor's relative position, only on the sides its search allows, all of a run of equal
    /// samples together, and only when closer than what an earlier plot already offered. Sorted data is searched by
    /// halving, other data by a walk, with the same answers.
    /// </summary>
    public class CursorValueTests
    {
        // Samples on an axis from 0 to 10, so each sample's relative position is a tenth of its value.
        private static readonly double[] Samples = { 0, 2, 4, 4, 6, 8 };

        private static QueryableGraphHelper.ClosestValueAndIndices Find(double[] samples, bool sorted, double relative,
            SearchDirections direction, double closestSoFar = double.NaN)
        {
            var mapper = (IRangeDataMapper<double>)RangeScaleKind.Linear.CreateDataMapper<double>();
            mapper.Range = new Range<double>(0, 10);
            var data = BufferPool.Default.GetBuffer(samples, Unit.None);
            data.Traits.Add(sorted ? MonotonicityTrait.StreamIncreasing : MonotonicityTrait.StreamNonMonotonic);
            var query = GraphQueryArgs.Create(PlotsToSearch.Any, SearchDimensions.Horizontal, direction, InterpolationMode.None, true);
            return QueryableGraphCartesianHelper.FindNearestCartesianValuesOnPlot(mapper, data, closestSoFar, new SearchArgs(relative, query));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TheNearestSamplesAreFoundOnTheAllowedSidesWithAllOfARunOfEqualOnes(bool sorted)
        {
            var either = Find(Samples, sorted, 0.45, SearchDirections.ForwardAndReverse);
            Assert.Equal(0.4, either.ClosestValue, 9);
            Assert.Equal(new[] { 2, 3 }, either.Indices.OrderBy(i => i));

            var forward = Find(Samples, sorted, 0.45, SearchDirections.Forward);
            Assert.Equal(0.6, forward.ClosestValue, 9);
            Assert.Equal(new[] { 4 }, forward.Indices);

            var exact = Find(Samples, sorted, 0.8, SearchDirections.Reverse);
            Assert.Equal(new[] { 5 }, exact.Indices);
        }

        [Fact]
        public void NothingIsFoundPastTheEndInTheSearchDirectionOrFartherThanAnEarlierPlotsValue()
        {
            Assert.Null(Find(Samples, true, 0.9, SearchDirections.Forward).Indices);
            Assert.True(double.IsNaN(Find(Samples, true, 0.9, SearchDirections.Forward).ClosestValue));

            // Another plot already offered 0.5, nearer to 0.45 than this plot's 0.4.
            Assert.Null(Find(Samples, true, 0.47, SearchDirections.ForwardAndReverse, 0.5).Indices);
        }
    }
}
