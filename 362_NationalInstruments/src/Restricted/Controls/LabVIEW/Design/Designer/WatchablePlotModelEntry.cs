/*
 * Wraps one plot of a graph so a cursor's plot selection can be edited. Setting IsWatched rebuilds
 * the cursor's AllowablePlots with the plot added or removed, going through the cursor's
 * transaction manager so undo can restore the old list. PlotLabel and PlotXAxisLabel give display
 * strings and return empty text when data is missing or the plot is no longer in the graph.
 * IsEnabled says whether the plot may be chosen: it must still be in the graph and share a
 * horizontal scale with the first allowable Cartesian plot.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
	{
	/// <summary>
    /// This entry for a given plot contains information of the plot that is relevant
    /// to selecting what plots a cursor affects.
    /// </summary>
    public class WatchablePlotModelEntry
        {
        /// <summary>
        /// Cached watched state, set by the constructor and by the setter; it is not re-read from
        /// AllowablePlots afterwards.
        /// </summary>
        private bool _isWatched;
        private readonly PlotBaseModel _plot;
        private readonly GraphBaseModel _graph;
        private readonly CursorModel _cursor;

        /// <summary>
        /// Constructor of a WatchablePlotModelEntry
        /// </summary>
        /// <param name="cursor">Cursor Model of the plots</param>
        /// <param name="graph">The graph plot belongs to</param>
        /// <param name="plot">The plot</param>
        /// <param name="isWatched">Is this plot watched</param>
        public WatchablePlotModelEntry(CursorModel cursor, GraphBaseModel graph, PlotBaseModel plot, bool isWatched)
            {
            _cursor = cursor;
            _graph = graph;

            _plot = plot;
            _isWatched = isWatched;
            }

        /// <summary>
        /// Property for if the plot is currently being watched
        /// </summary>
        public bool IsWatched
            {
            get
                {
                return _isWatched;
                }
            set
                {
                // The LINQ sequence built here is deferred and only materialized by ToArray inside
                // a transaction case.
                IEnumerable<PlotBaseModel> currentAllowable = _cursor.AllowablePlots;
                if (value)
                    {
                    // Append does not check for duplicates, so setting true for a plot already in
                    // the list adds it a second time.
                    currentAllowable = currentAllowable.Append(_plot);
                    }
                else
                    {
                    // Removes every entry that compares equal to this plot, so a duplicated entry
                    // is cleared as well.
                    currentAllowable = currentAllowable.Where(p => (p != _plot));
                    }

                // This is changing the allowable plot list.  We need to restore on undo
                var transactionState = _cursor.TransactionManager.ShouldBeginTransaction();
                // The transaction manager decides whether to open a new transaction, join the
                // current one, or skip the change.
                switch (transactionState)
                    {
                    // Opens a named transaction, assigns the new array and commits it so the
                    // change is undoable; the cached flag is updated after the transaction is
                    // disposed.
                    case
                    BeginTransactionState.NormalTransaction:
                        using (var tranny = _cursor.TransactionManager.BeginTransaction("Cursor changing AllowablePlots"))
                            {
                            _cursor.AllowablePlots = currentAllowable.ToArray();
                            tranny.Commit();
                            }
                        _isWatched = value;
                        break;
                    // Already inside a transaction context, so the assignment becomes part of the
                    // enclosing transaction.
                    case
                    BeginTransactionState.PerformInTransactionContext:
                        _cursor.AllowablePlots = currentAllowable.ToArray();
                        _isWatched = value;
                        break;
                    // For the enum's default value nothing changes: neither AllowablePlots nor the
                    // cached flag, so IsWatched keeps its old value.
                    case
                    default(BeginTransactionState):
                        break;
                    default:
                        throw new InvalidOperationException("Invalid transaction state setting AllowablePlots in CursorViewModel");
                    }
                }
            }

        /// <summary>
        /// Property for the description of the plot
        /// </summary>
        public string PlotLabel
            {
            get
                {
                if (_plot.Label == null)
					{
                    return string.Empty;
					}
                // Invariant culture keeps the label text independent of the current UI culture.
                return _plot.Label.ToString(CultureInfo.InvariantCulture);
                }
            }

        /// <summary>
        /// Property for the X axis label
        /// </summary>
        public string PlotXAxisLabel
            {
            get
                {
                // A plot removed from the graph reports no axis label.
                if (!_graph.Plots.Contains(_plot))
                    {
                    return string.Empty;
                    }
                // Cartesian plots use only their own horizontal scale label, returning empty
                // instead of falling back to the graph's selected axis.
                var cartesianPlot = _plot as CartesianPlotModel;
                if (cartesianPlot != null)
                    {
                    if (cartesianPlot.HorizontalScale != null)
                        {
                        return cartesianPlot.HorizontalScale.Label;
                        }
                    return string.Empty;
                    }
                else if (_plot is PolarPlotModel)
                    {
                    // When the angular axis is null, control falls through to the selected-axis
                    // fallback below.
                    var polarGraph = _graph as PolarGraphModel;
                    if (polarGraph.AngularAxis != null)
                        {
                        return polarGraph.AngularAxis.Label;
                        }
                    }
                else if (_plot is DigitalPlotModel)
                    {
                    if (_graph.SelectedAxis != null)
                        {
                        return _graph.SelectedAxis.Label;
                        }
                    }
                // Digital plots and any other plot type end up here, using the graph's selected
                // axis label or empty text when none is selected.
                if (_graph.SelectedAxis != null)
                    {
                    return _graph.SelectedAxis.Label;
                    }
                return string.Empty;
                }
            }

        /// <summary>
        /// Property for if it is valid to set this plot
        /// </summary>
        public bool IsEnabled
            {
            get
                {
                if (!_graph.Plots.Contains(_plot)) return false;
                CartesianAxisModel horx = null;
                CartesianPlotModel cartesianPlot = _plot as CartesianPlotModel;
                if (cartesianPlot != null)
                    {
                    horx = cartesianPlot.HorizontalScale;
                    }

                // With an empty list any plot in the graph may be chosen; the first plot added
                // then sets the axis that later plots must match.
                if (_cursor.AllowablePlots.Count == 0)
                    {
                    return true;
                    }

                // Only the first allowable plot is checked. If it is not Cartesian, every plot is
                // enabled. If it is Cartesian, a plot is enabled only when its horizontal scale
                // compares == to the first plot's. A non-Cartesian plot has horx null, so it
                // matches only when that first scale is also null.
                PlotBaseModel firstPlot = _cursor.AllowablePlots.FirstOrDefault();

                return ((_cursor != null)
                        &&
                        (!(firstPlot is CartesianPlotModel)
                         ||
                         // Make sure they have the same axes
                         (horx == ((firstPlot as CartesianPlotModel).HorizontalScale)))
                    );
                }
            }
        }
	}
