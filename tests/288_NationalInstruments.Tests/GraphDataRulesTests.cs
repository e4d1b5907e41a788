/*
 * Checks GraphDataTypeChecker's rules for what a graph data view can plot: first the filter on
 * scalar element types, then Check with that filter on arrays, waveforms and clusters. The
 * clusters get fields named f0, f1 and so on in the order given, because the cluster rules depend
 * on field position. Last comes how DataElementMetadata keeps its services: a second control
 * metadata call leaves one service with the later values, and an indexable length of -1 leaves no
 * service while a length of 0 is kept.
 */
using System.Linq;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using Xunit;

namespace NationalInstruments.Tests.DataManagement
{
    /// <summary>
    /// Which data a graph view can plot, and the metadata a captured data element carries.
    /// </summary>
    public class GraphDataRulesTests
    {
        private static ValriTor Cluster(params ValriTor[] fields)
        {
            var builder = SolvaNia.Factory.DefineCluster();
            for (int i = 0; i < fields.Length; i++)
            {
                builder.DefineField(fields[i], "f" + i);
            }
            return builder.CreateType();
        }

        /// <summary>
        /// Check is given the same filter the scalar test calls directly, so an element type the
        /// filter rejects, such as Int64, also makes its array unplottable.
        /// </summary>
        private static bool Plottable(ValriTor type) => GraphDataTypeChecker.Check(type, GraphDataTypeChecker.TypeFilterForGraphDataView);

        [Fact]
        public void NumericsUpTo52BitsThatAreNoEnumerationsArePlottable()
        {
            // The filter alone accepts Double and Int32 but not Int64 or String.
            Assert.True(GraphDataTypeChecker.TypeFilterForGraphDataView(SolvaNia.Double));
            Assert.True(GraphDataTypeChecker.TypeFilterForGraphDataView(SolvaNia.Int32));
            Assert.False(GraphDataTypeChecker.TypeFilterForGraphDataView(SolvaNia.Int64));
            Assert.False(GraphDataTypeChecker.TypeFilterForGraphDataView(SolvaNia.String));
        }

        [Fact]
        public void ArraysOfOneOrTwoDimensionsAndWaveformsOfAllowedNumericsArePlottable()
        {
            Assert.True(Plottable(SolvaNia.Double.MakeArray(1)));
            Assert.True(Plottable(SolvaNia.Int32.MakeArray(2)));
            // Three dimensions are refused even though the element type passes the filter.
            Assert.False(Plottable(SolvaNia.Double.MakeArray(3)));
            Assert.False(Plottable(SolvaNia.Int64.MakeArray(1)));
            Assert.True(Plottable(AnalogWaveform<double>.FromArray1D(new[] { 1.0 }).GetValriTor()));
            // A scalar passes the filter but is not plottable data by itself.
            Assert.False(Plottable(SolvaNia.Double));
        }

        [Fact]
        public void ClustersArePlottableAsXYArraysPointArraysOrSpectra()
        {
            var doubles = SolvaNia.Double.MakeArray(1);
            var times = SolvaNia.Timestamp.MakeArray(1);

            // x and y arrays; x may be times, y may not.
            Assert.True(Plottable(Cluster(doubles, doubles)));
            Assert.True(Plottable(Cluster(times, doubles)));
            // With times in the y field the same pair of arrays is refused.
            Assert.False(Plottable(Cluster(doubles, times)));

            // A single field holding an array of (x, y) points.
            Assert.True(Plottable(Cluster(Cluster(SolvaNia.Timestamp, SolvaNia.Double).MakeArray(1))));

            // The spectrum layout: two doubles, then the samples.
            Assert.True(Plottable(Cluster(SolvaNia.Double, SolvaNia.Double, doubles)));
            // Both leading spectrum fields must be doubles, and three arrays fit none of the
            // layouts.
            Assert.False(Plottable(Cluster(SolvaNia.Double, SolvaNia.Int32, doubles)));
            Assert.False(Plottable(Cluster(doubles, doubles, doubles)));

            // A 1D array of clusters holds points.
            Assert.True(Plottable(Cluster(SolvaNia.Double, SolvaNia.Double).MakeArray(1)));
        }

        [Fact]
        public void MetadataServicesReplaceEachOtherAndAnUnknownLengthIsNone()
        {
            // One kind of service an aggregator: querying past other kinds asks WPF visuals, which Mono lacks.
            var control = new DataElementMetadata();
            control.SetControlMetadata("first", "", "Double", "Numeric", false);
            // The second call's name and buffered flag take the place of the first call's, leaving
            // a single control metadata service.
            control.SetControlMetadata("second", "", "Double", "Numeric", true);
            var controlMetadata = control.QueryService<IControlMetadata>().Single();
            Assert.Equal("second", controlMetadata.ControlName);
            Assert.True(controlMetadata.ControlIsBuffered);

            var indexable = new DataElementMetadata();
            indexable.SetIndexableData(0);
            Assert.Equal(0, indexable.QueryService<IIndexableDataMetadata>().Single().Length);
            // A length of -1 removes the indexable service instead of storing -1, while 0 counts
            // as a real length.
            indexable.SetIndexableData(-1);
            Assert.Empty(indexable.QueryService<IIndexableDataMetadata>());
        }
    }
}
