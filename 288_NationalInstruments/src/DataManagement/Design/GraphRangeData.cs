using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataValues;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// The data a graph panel shows for range data: one chart collection a plot, filled block by block from a
    /// decimated reader over the x-axis range. A complex plot is shown as two plots, its real and its imaginary part.
    /// The graph takes it as its data source: the items are the plots' data.
    /// </summary>
    internal sealed class GraphRangeData : ReadOnlyCollection<IGraphDataCollection>
    {
        // The part a plot's metadata shows; the metadata of the imaginary part is a clone of the source's.
        private static readonly ConditionalWeakTable<PlotMetadata, object> ComplexParts = new ConditionalWeakTable<PlotMetadata, object>();

        private readonly Collection<PlotMetadata> _sourcePlotProperties;

        /// <summary>
        /// Initializes a new instance of the <see cref="GraphRangeData"/> class.
        /// </summary>
        /// <param name="xAxisRange">The x-axis range the data covers.</param>
        /// <param name="plotProperties">The metadata of the source plots, one a plot of each data block.</param>
        public GraphRangeData(IRange xAxisRange, Collection<PlotMetadata> plotProperties)
            : this(xAxisRange, plotProperties, new Collection<PlotMetadata>())
        {
        }

        private GraphRangeData(IRange xAxisRange, Collection<PlotMetadata> sourcePlotProperties, Collection<PlotMetadata> plotMetaData)
            : base(new List<IGraphDataCollection>())
        {
            XAxisRange = xAxisRange;
            _sourcePlotProperties = sourcePlotProperties;
            PlotMetaData = plotMetaData;
        }

        /// <summary>Gets the x-axis range the data covers.</summary>
        public IRange XAxisRange { get; }

        /// <summary>Gets or sets whether the x values are relative to zero rather than to the data's start time.</summary>
        public bool IgnoreStartTime { get; set; }

        /// <summary>Gets the data of each shown plot.</summary>
        public IList<IGraphDataCollection> PlotData => Items;

        /// <summary>Gets the metadata of each shown plot, in the order of <see cref="PlotData"/>.</summary>
        public Collection<PlotMetadata> PlotMetaData { get; }

        /// <summary>
        /// Gets the part of complex data a plot's metadata shows: None for real data.
        /// </summary>
        public static ComplexPart GetComplexPartForPlot(PlotMetadata metadata)
        {
            object part;
            return metadata != null && ComplexParts.TryGetValue(metadata, out part) ? (ComplexPart)part : ComplexPart.None;
        }

        /// <summary>
        /// Appends a block read from a decimated reader: one index buffer and one data buffer a source plot.
        /// Complex data is appended to its real and its imaginary plot.
        /// </summary>
        public void AppendDataBlock(Collection<BufferCollection> dataBlock)
        {
            if (dataBlock == null)
            {
                return;
            }
            var plot = 0;
            for (int i = 0; i < dataBlock.Count; i++)
            {
                var indexBuffer = dataBlock[i][0];
                var dataBuffer = dataBlock[i][1];
                if (IsComplex(dataBuffer.DataType))
                {
                    Append(plot++, i, ComplexPart.Real, indexBuffer, ComplexToPartsBufferPool.Default.CreateBuffer(dataBuffer, true));
                    Append(plot++, i, ComplexPart.Imaginary, indexBuffer, ComplexToPartsBufferPool.Default.CreateBuffer(dataBuffer, false));
                }
                else
                {
                    Append(plot++, i, ComplexPart.None, indexBuffer, dataBuffer);
                }
            }
        }

        /// <summary>
        /// Appends a block already split into the shown plots: one index buffer and one data buffer a plot.
        /// </summary>
        public void AppendPreprocessedDataBlock(Collection<BufferCollection> dataBlock)
        {
            for (int i = 0; i < dataBlock.Count; i++)
            {
                var collection = GraphDataHelper.AppendBuffersToChartCollection(i < Items.Count ? Items[i] : null, dataBlock[i][0], dataBlock[i][1]);
                if (i < Items.Count)
                {
                    Items[i] = collection;
                }
                else
                {
                    Items.Add(collection);
                    PlotMetaData.Add(i < _sourcePlotProperties.Count ? _sourcePlotProperties[i] : null);
                }
            }
        }

        /// <summary>
        /// Gets a range data of <paramref name="count"/> shown plots from <paramref name="start"/> on.
        /// </summary>
        public GraphRangeData GetPlotSubset(int start, int count)
        {
            var subset = new GraphRangeData(XAxisRange, _sourcePlotProperties, new Collection<PlotMetadata>(PlotMetaData.Skip(start).Take(count).ToList()))
            {
                IgnoreStartTime = IgnoreStartTime,
            };
            foreach (var plot in Items.Skip(start).Take(count))
            {
                subset.Items.Add(plot);
            }
            return subset;
        }

        /// <summary>
        /// Gets the data values of each shown plot whose index lies in <paramref name="range"/>; an infinite range, or
        /// one of another type than the index values, takes every value.
        /// </summary>
        public Collection<double[]> GetSubRangeOfData(IRange range)
        {
            var result = new Collection<double[]>();
            foreach (var plot in Items)
            {
                var buffers = plot.GetDataBuffers();
                var indexes = buffers[0].BufferToList();
                var values = buffers[1].BufferToList();
                var inRange = new List<double>();
                for (int i = 0; i < values.Count; i++)
                {
                    if (IsInRange(indexes[i], range))
                    {
                        inRange.Add(Convert.ToDouble(values[i]));
                    }
                }
                result.Add(inRange.ToArray());
            }
            return result;
        }

        /// <summary>
        /// Gets the indexes of the graph binders (one a shown plot) that show the source plot of a name.
        /// </summary>
        public IEnumerable<int> GetGraphBinderIndexesForPlot(string name)
        {
            for (int i = 0; i < PlotMetaData.Count; i++)
            {
                string plotName;
                if (PlotMetaData[i] != null && PlotMetaData[i].TryGetName(out plotName) && plotName == name)
                {
                    yield return i;
                }
            }
        }

        private void Append(int plot, int sourcePlot, ComplexPart part, IBuffer indexBuffer, IBuffer dataBuffer)
        {
            if (plot < Items.Count)
            {
                Items[plot] = GraphDataHelper.AppendBuffersToChartCollection(Items[plot], indexBuffer, dataBuffer);
                return;
            }
            Items.Add(GraphDataHelper.AppendBuffersToChartCollection(null, indexBuffer, dataBuffer));
            var metadata = sourcePlot < _sourcePlotProperties.Count ? _sourcePlotProperties[sourcePlot] : null;
            if (metadata != null && part != ComplexPart.None)
            {
                metadata = metadata.Clone();
                ComplexParts.Remove(metadata);
                ComplexParts.Add(metadata, part);
            }
            PlotMetaData.Add(metadata);
        }

        private static bool IsComplex(Type type)
        {
            return type == typeof(ComplexSingle) || type == typeof(ComplexDouble) || typeof(ComplexNumber).IsAssignableFrom(type);
        }

        private static bool IsInRange(object index, IRange range)
        {
            if (range == null || range.IsInfinite || index == null || range.DataType != index.GetType())
            {
                return true;
            }
            var comparable = (IComparable)index;
            return comparable.CompareTo(range.GetMinimum()) >= 0 && comparable.CompareTo(range.GetMaximum()) <= 0;
        }
    }
}
