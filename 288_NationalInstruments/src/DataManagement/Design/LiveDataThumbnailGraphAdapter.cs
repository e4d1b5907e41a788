/*
 * Ties a thumbnail Cartesian graph to a live chart. The copied horizontal axis is pinned to a
 * continuous-chart range from 0 to the history length, and the copied vertical axis gets no
 * automatic range adjustment. Each chart collection from the main graph is swapped for the
 * thumbnail collection at the same index, so the two source lists must stay in the same order.
 */
using System.Collections.Generic;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>Provides the adapter for tracking the main graph and the thumbnail graph.</summary>
    [StableApi]
    public class LiveDataThumbnailGraphAdapter : ThumbnailCartesianGraphAdapter
    {
        private readonly IList<ChartCollection<double, double>> _mainDataSource;
        private readonly IList<ChartCollection<double, double>> _thumbnailDataSource;
        /// <summary>
        /// Upper bound of the thumbnail's horizontal axis range.
        /// </summary>
        private readonly double _historyLength;

        /// <summary>Initializes a new instance of the <see cref="LiveDataThumbnailGraphAdapter"/> class.</summary>
        public LiveDataThumbnailGraphAdapter(
            IList<ChartCollection<double, double>> mainDataSource,
            IList<ChartCollection<double, double>> thumbnailDataSource,
            double historyLength)
        {
            _mainDataSource = mainDataSource;
            _thumbnailDataSource = thumbnailDataSource;
            _historyLength = historyLength;
        }

        /// <inheritdoc/>
        protected override ICartesianAxis FilterAndCopyAxis(IScale scale)
        {
            var axis = base.FilterAndCopyAxis(scale);
            // A scale that is not a Cartesian axis, or a missing base graph, yields null even
            // though the base copy was already made.
            if (scale is not ICartesianAxis modelAxis || BaseGraph == null)
            {
                return null;
            }

            var orientation = modelAxis.Orientation;
            if (orientation == System.Windows.Controls.Orientation.Horizontal)
            {
                axis.Adjuster = RangeAdjuster.ContinuousChart;
                if (axis is Axis<double> typedAxis)
                {
                    typedAxis.Range = Range.Create<double>(0, _historyLength);
                }
            }

            if (orientation == System.Windows.Controls.Orientation.Vertical)
            {
                axis.Adjuster = RangeAdjuster.None;
            }

            return axis;
        }

        /// <inheritdoc/>
        protected override object FilterData(object dataItem)
        {
            // Copy the main graph's data to the thumbnails.
            if (dataItem is ChartCollection<double, double>)
            {
                // IndexOf finds the collection by position in the main list. A collection that is
                // not in that list falls through and is passed on unchanged.
                var dataIndex = _mainDataSource.IndexOf((dataItem as ChartCollection<double, double>));
                if (dataIndex >= 0)
                {
                    return _thumbnailDataSource[dataIndex];
                }
            }

            return dataItem;
        }
    }
}
