using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure;
using Xunit;

namespace NationalInstruments.Controls.Graphs.Tests
{
    /// <summary>
    /// Decimation and culling of plot data that is already mapped to the plot area (relative values, 0 to 1 visible):
    /// dense data is cut to the few points that each pixel column shows, and points off the plot area are dropped.
    /// Drawn, a line is cut where it leaves the area's margin (-0.1 to 1.1); a fill baseline makes a legend's example
    /// data from such data.
    /// </summary>
    public class DataOperationTests
    {
        private static Buffer<double> Relative(params double[] values) => BufferPool.Default.GetBuffer(values, RelativeValueUnit.Instance);

        private static Buffer<double> IncreasingRelative(int count)
        {
            var buffer = Relative(Enumerable.Range(0, count).Select(i => (double)i / (count - 1)).ToArray());
            buffer.Traits.Add(MonotonicityTrait.GetTrait(TraitScope.BufferScope, Monotonicity.Increasing, false));
            return buffer;
        }

        [Fact]
        public void LinearDecimationCutsDenseDataToEachPixelColumnAndKeepsItsExtremes()
        {
            const int count = 2000;
            var y = Enumerable.Range(0, count).Select(i => 0.5 + 0.4 * System.Math.Sin(i / 7.0)).ToArray();
            y[1234] = 0.99;
            y[321] = 0.01;
            var data = new RelativeDataCollection(IncreasingRelative(count), Relative(y));

            var decimated = DataDecimation.Linear.Decimate(data, new[] { 0 }, new[] { 1 }, new Size(20, 10));

            Assert.Equal(2, decimated.Count);
            Assert.True(decimated.Size < count / 10, "decimated to " + decimated.Size);
            Assert.Equal(decimated[0].Size, decimated[1].Size);
            var xs = decimated[0].ToArray();
            Assert.Equal(xs.OrderBy(v => v), xs);
            Assert.Contains(0.99, decimated[1].ToArray());
            Assert.Contains(0.01, decimated[1].ToArray());
        }

        [Fact]
        public void LinearDecimationOfADecreasingWaveformKeepsEachPointOnce()
        {
            // A decreasing waveform is walked from its last sample; with y equal to x, the first sample met in each pixel
            // column is that column's minimum and the last one its maximum.
            const int count = 2000;
            var values = Enumerable.Range(0, count).Select(i => 1.0 - (double)i / (count - 1)).ToArray();
            var x = Relative(values);
            x.Traits.Add(MonotonicityTrait.GetTrait(TraitScope.BufferScope, Monotonicity.Decreasing, false));
            var data = new RelativeDataCollection(x, Relative(values));

            var decimated = DataDecimation.Linear.Decimate(data, new[] { 0 }, new[] { 1 }, new Size(20, 10));

            Assert.True(decimated.Size < count / 10, "decimated to " + decimated.Size);
            var xs = decimated[0].ToArray();
            Assert.Equal(xs.Length, xs.Distinct().Count());
        }

        [Fact]
        public void LinearDecimationLeavesSparseDataAsItIs()
        {
            var data = new RelativeDataCollection(IncreasingRelative(50), Relative(Enumerable.Repeat(0.5, 50).ToArray()));

            Assert.Same(data, DataDecimation.Linear.Decimate(data, new[] { 0 }, new[] { 1 }, new Size(400, 300)));
        }

        [Fact]
        public void PointCullingDropsThePointsOffThePlotAreaAndMarksWhereTheyWere()
        {
            var x = Relative(0.1, 1.5, 0.5, -0.2, 0.7);
            var y = Relative(0.5, 0.5, 0.2, 0.5, 2.0);
            var data = new RelativeDataCollection(x, y);

            var culled = DataCulling.PreservePoints.Cull(data, new[] { 0 }, new[] { 1 });

            Assert.Equal(new[] { 0.1, 0.5 }, culled[0].ToArray());
            Assert.Equal(new[] { 0.5, 0.2 }, culled[1].ToArray());
            Assert.NotEmpty(culled.GetCullLocations());
        }

        [Fact]
        public void LineCullingKeepsMonotonicDataWhole()
        {
            var x = IncreasingRelative(5);
            var data = new RelativeDataCollection(x, Relative(3.0, -1.0, 0.5, 4.0, 0.5));

            Assert.Same(data, DataCulling.PreserveLines.Cull(data, new[] { 0 }, new[] { 1 }));
        }

        [Fact]
        public void ALineToAPointAtInfinityIsCutWhereItLeavesThePlotArea()
        {
            // From the centre towards (+inf, +inf): a diagonal that leaves the margin at its top right corner (1.1, 1.1).
            var iterator = PathPointsIterator.GetCartesian(Relative(0.5, double.PositiveInfinity), Relative(0.5, double.PositiveInfinity),
                new Size(100, 100), PathPointsIterator.Type.Lines);

            var points = iterator.GetNext();
            Assert.Equal(2, points.Count);
            Assert.Equal(new Point(50, 50), points[0]);
            Assert.Equal(110, points[1].X, 9);
            Assert.Equal(-10, points[1].Y, 9);
            Assert.Null(iterator.GetNext());
        }

        [Fact]
        public void AFillBaselineMakesNoExampleDataFromNoData()
        {
            Assert.Equal(0, FillBaseline.Zero.GetExampleData(new RelativeDataCollection()).Count);
        }
    }
}
