using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Internal;
using System.Runtime.Versioning;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// An instance of <see cref="IPlot"/> and metadata that is used to make it watchable.
    /// </summary>
    public sealed class WatchablePlotEntry
    {
        private bool _isWatched;

        private readonly IPlot _plot;
        private readonly IQueryableGraph _graph;
        private readonly LVMultiPlotCursor _cursor;

        /// <summary>
        /// Constructor for <see cref="WatchablePlotEntry"/>.
        /// </summary>
        /// <param name="cursor">The plot cursor.</param>
        /// <param name="graph">The graph that the plot belongs to.</param>
        /// <param name="plot">The plot for this instance.</param>
        /// <param name="isWatched">If true, this plot should be pre-populated as watched.</param>
        public WatchablePlotEntry(LVMultiPlotCursor cursor, IQueryableGraph graph,  IPlot plot, bool isWatched)
        {
            _cursor = cursor;
            _graph = graph;
            _plot = plot;
            _isWatched = isWatched;
        }

        /// <summary>
        /// Whether or not the plot is watched.
        /// </summary>
        public bool IsWatched
        {
            get
            {
                return _isWatched;
            }
            set
            {
                // The cursor's list is copied and then rebuilt as a whole, never edited in place.
                // Setting true for a plot already present adds a duplicate.
                var watchedPlots = _cursor.WatchedPlots.ToList();
                if (value)
                {
                    watchedPlots.Add(_plot);
                }
                else
                {
                    watchedPlots.RemoveWhere(p => p == _plot);
                }

                _isWatched = value;
                _cursor.RebuildAllowablePlots(watchedPlots);
            }
        }

        /// <summary>
        /// Gets the value that should be used for the label.
        /// </summary>
        public string PlotLabel
        {
            get
            {
                return _plot.Label?.ToString() ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets the plot.
        /// </summary>
        public PlotBase Plot
        {
            get
            {
                // Throws when the unwrapped plot is not a PlotBase.
                return (PlotBase)_plot.UnwrapObserver();
            }
        }

        /// <summary>
        /// Gets the x axis for the plot.
        /// </summary>
        public Scale PlotXAxis
        {
            get
            {
                // Unlike PlotXAxisLabel, no ContainsPlot check is made first.
                return (Scale)_graph.GetAxis(_plot, Orientation.Horizontal).UnwrapObserver();
            }
        }

        /// <summary>
        /// Gets the label of the plot's xaxis.
        /// </summary>
        public string PlotXAxisLabel
        {
            get
            {
                // Guards GetAxis against a plot that has since been removed from the graph.
                if (!_graph.ContainsPlot(_plot))
                {
                    return string.Empty;
                }

                return _graph.GetAxis(_plot, Orientation.Horizontal).Label?.ToString() ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets whether any plot is checked or not.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                if (!_graph.ContainsPlot(_plot))
                {
                    return false;
                }

                var plotXAxis = _graph.GetAxis(_plot, Orientation.Horizontal);

                // Enabled only in snap-to-watched mode, and only when nothing is watched yet, the
                // cursor has no axis, or this plot shares the cursor's x axis.
                return _cursor?.SnapMode == CursorSnapBehaviorSetting.SnapToWatchedPlots &&
                       (_cursor.WatchedPlots.Any() == false ||
                         _cursor.ActualAxis == null ||
                         plotXAxis.Equals(_cursor.ActualAxis));
            }
        }
    }
}
