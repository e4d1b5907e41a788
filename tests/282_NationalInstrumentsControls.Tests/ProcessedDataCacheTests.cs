using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure;
using Xunit;

namespace NationalInstruments.Controls.Graphs.Tests
{
    /// <summary>
    /// The cache of processed plot data that a graph keeps between deliveries from its data processor and that its
    /// queries (zoom to fit, value lookups, hit tests) read: a delivery caches a copy of each plot's data, empty data
    /// is not cached, and plots not in a delivery keep theirs. (Replacing a cached plot disposes its copy through WPF
    /// helpers that the Mono stand-ins lack.)
    /// </summary>
    public class ProcessedDataCacheTests
    {
        private static PlotData Data(params double[] values)
        {
            var buffer = BufferPool.Default.GetBuffer(values, Unit.None);
            return new PlotData(new BufferCollection(buffer), new DataMapperCollection(RangeScaleKind.Linear.CreateDataMapper<double>()));
        }

        private static double[] Cached(PlotDataCache cache, int plotIndex)
        {
            Assert.True(cache.TryGetPlotData(plotIndex, out var plotData));
            return ((Buffer<double>)plotData.Data[0]).ToArray();
        }

        [Fact]
        public void ADeliveryCachesThePlotsItNamesAndLeavesTheOthers()
        {
            var cache = PlotDataCache.Default();
            Assert.True(cache.Update(new Dictionary<int, PlotData> { [0] = Data(1, 2) }));
            Assert.True(cache.Update(new Dictionary<int, PlotData> { [1] = Data(6, 7), [2] = default(PlotData) }));

            // Empty data is not cached: the plot stays without data.
            Assert.Equal(new[] { 0, 1 }, cache.Select(kvp => kvp.Key).OrderBy(i => i).ToArray());
            Assert.False(cache.Contains(2));
            Assert.Equal(new[] { 1.0, 2.0 }, Cached(cache, 0));
            Assert.Equal(new[] { 6.0, 7.0 }, Cached(cache, 1));

            // A delivery with no plots reports that nothing was updated.
            Assert.False(cache.Update(new Dictionary<int, PlotData>()));
            Assert.Equal(2, cache.Count);
        }
    }
}
