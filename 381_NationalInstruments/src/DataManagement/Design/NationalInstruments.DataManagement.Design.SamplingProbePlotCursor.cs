using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Globalization;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Custom plot cursor for the digital waveform
    /// </summary>
    internal class SamplingProbePlotCursor : MultiPlotCursor
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public SamplingProbePlotCursor()
        {
            // Snapping keeps the cursor on sample positions, so the first value's x is a real data
            // time and not an interpolated one.
            SnapToData = true;

            // The label is recomputed on every move, so it always shows the time of the values
            // found at the new position.
            PositionChanged += (sender, args) =>
            {
                UpdateTimeValue();
            };
        }

        /// <summary>
        /// Updates the time value displayed in cursor.
        /// </summary>
        private void UpdateTimeValue()
        {
            // With no values under the cursor, the label is cleared rather than left showing the
            // previous time.
            if (Values.IsEmpty())
            {
                Label = string.Empty;
            }
            else
            {
                // Only the first value's x is shown, because FindNearestValues gives every
                // returned value the same x.
                object value = Values.First().Value[0];
                Label = Formatter != null ?
                    Formatter.Format(value, new ValuePresenterArgs(this, CultureInfo.CurrentCulture)) :
                    value.ToString();
            }
        }

        /// <summary>
        /// The formatter to display the time value in cursor.
        /// </summary>
        public IValueFormatter Formatter { get; set; }

        /// <summary>
        /// Returns a copy of each value as [x, y, formatter] so the cursor value formatter can pick
        /// a per-plot formatter from index 2. An empty list is returned as is.
        /// </summary>
        private IList<PlotValue> AddFormatterToPlotValues(IList<PlotValue> plotValues)
        {
            if (plotValues.Count == 0) return plotValues;
            PlotValue[] ret = new PlotValue[plotValues.Count];
            for (int i = 0; i < plotValues.Count; i++)
            {
                PlotValue value = plotValues[i];

                // Find the renderer of the plot the value belongs to get an appropriate
                // value formatter.
                DigitalPlot plot = value.PlotObserver != null ? value.PlotObserver.Value as DigitalPlot : null;
                if (plot == null)
                {
                    // A value can belong to a single signal of an expanded group, so the formatter
                    // is taken from the group that owns the signal.
                    DigitalSignalPlot signalPlot = value.PlotObserver != null ? value.PlotObserver.Value as DigitalSignalPlot : null;
                    if (signalPlot != null)
                    {
                        plot = signalPlot.PlotParent;
                    }
                }
                DigitalPlotRenderer plotRenderer = plot == null ? null : plot.GetGroupRenderer();
                ValueFormatter formatter = plotRenderer == null ? null : plotRenderer.ValuePresenter as ValueFormatter;

                // PAC only supports fixed point formatters so we must still support them for 
                // binary legacy.  We must also remain backwards compatible with ten signal
                // LabVIEW style data which will not provide any formatting information.
                if (formatter != null)
                {
                    SamplingProbeFixedPointFormatter fpFormatter = formatter as SamplingProbeFixedPointFormatter;
                    // A fixed point formatter is swapped for its short form, which fits the cursor
                    // label better.
                    formatter = fpFormatter != null ? fpFormatter.ShortFormatter : formatter;
                }
                else
                {
                    // Without any formatting information, values fall back to hexadecimal.
                    formatter = new RadixValueFormatter(RadixBase.Hexadecimal);
                }

                // create a plot value with the formatter
                object[] values = new object[3];
                values[0] = value.Value[0];
                values[1] = value.Value[1];
                values[2] = formatter;
                // The value index and observer are kept, so the copy still points at the same
                // sample of the same plot.
                PlotValue plotValue = new PlotValue(value.PlotObserver, values, value.ValueIndex);
                ret[i] = plotValue;
            }

            return ret;
        }

        /// <summary>
        /// The relative alignment of the label with respect to the arrow.
        /// </summary>
        protected override RelativeAlignment LabelRelativeAlignment
        {
            get
            {
                // Top and Bottom are swapped so the time label sits on the same side as the value
                // box. Other alignments pass through unchanged.
                switch (ValueRelativeAlignment)
                {
                    // It's reversed from the documentation, the cursor below. So the time value
                    // should be below as well.
                    case RelativeAlignment.Top:
                        return RelativeAlignment.Bottom;
                    case RelativeAlignment.Bottom:
                        return RelativeAlignment.Top;
                    default:
                        return ValueRelativeAlignment;
                }
            }
        }

        /// <summary>
        /// Based on the specified plot values, update the digital, analog signals and signal group/bus's plot value.
        /// </summary>
        /// <param name="axis">The axis to find nearest plot value.</param>
        /// <param name="plotValues">The plot values of signals to update.</param>
        /// <param name="newXValue">New x value for signals. If not specified, use the new nearest x value of digital waveform.</param>
        /// <returns>The updated plot values.</returns>
        private IList<PlotValue> GetGroupAndSignalPlotValues(IScale axis, IEnumerable<PlotValue> plotValues, object newXValue = null)
        {
            IList<PlotValue> result = new List<PlotValue>();
            // Maps each plot to its (value index, x). A plot that appears twice makes Add throw,
            // so each plot may occur only once in the input.
            var xValues = new Dictionary<IPlot, Tuple<int, object>>();

            // Find x values for the plots contained in the specified plot values, as well as signals in group/bus.
            foreach (var plotValue in plotValues)
            {
                IPlot plot = plotValue.PlotObserver.Value;
                // When newXValue is given, it replaces every plot's own x, so all values share one
                // time.
                var t = Tuple.Create(plotValue.ValueIndex, newXValue ?? plotValue.Value[0]);
                xValues.Add(plot, t);

                DigitalPlot digitalPlot = plot as DigitalPlot;
                // The signals of an expanded group take the group's index and time, so each
                // visible signal row also gets a value.
                if (digitalPlot != null && digitalPlot.IsExpanded)
                {
                    foreach(var signalPlot in digitalPlot.SignalPlots)
                    {
                        xValues.Add(signalPlot, t);
                    }
                }
            }

            // Find plot values with newized x value.
            foreach (var item in GraphParent.GetPlots(axis)) // Find all plots against the relevant axis
            {
                Tuple<int, object> dataInfo;
                if (xValues.TryGetValue(item.Value, out dataInfo))
                {
                    PlotValue newValue = GraphParent.GetValue(item.Value, dataInfo.Item1); // Find the index in the plotObserver
                    // This overwrites the x of the value that GetValue returned, so the shared
                    // time is what gets displayed.
                    newValue.Value[0] = dataInfo.Item2;
                    result.Add(newValue);
                }
            }

            return result;
        }

        /// <summary>
        /// Finds the nearest plot values to the cursor with signal, signal group/bus values under group/bus.
        /// </summary>
        /// <param name="axis">The axis that contains the cursor's position value.</param>
        /// <param name="relativeValue">The cursor's position value.</param>
        /// <param name="args">Specifies the direction to search and the dimension at which to start.</param>
        /// <returns>The nearest plot values to the cursor position value (relative), including digital, analog signals, and digital signal group/bus.</returns>
        protected override IList<PlotValue> FindNearestValues(IScale axis, double relativeValue, GraphQueryArgs args)
        {
            IList<PlotValue> plotValues;
            // A directional or exclusive search steps from the active plot. An inclusive search in
            // both directions snaps to the cursor's own time instead.
            if (args.Direction != SearchDirections.Both || !args.IsInclusive)
            {
                bool exactPositionFound = false;
                DigitalGraph digitalGraph = GraphParent as DigitalGraph;
                
                // find the value of the data plot
                var activePlot = digitalGraph != null ? digitalGraph.GetActivePlot() : null;
                if (activePlot != null && activePlot.Index != -1)
                {
                    // The search is limited to the active plot, so stepping moves between that
                    // plot's samples.
                    var plotArgs = new GraphQueryArgs((PlotsToSearch)new ReferencedPlotToSearch(activePlot),
                        args.Dimension, args.Direction, args.IsInclusive);

                    plotValues = base.FindNearestValues(axis, relativeValue, plotArgs);

                    // set the cursor position to match the selected plot position
                    if (plotValues.Count == 1)
                    {
                        // The cursor jumps onto the sample that was found, so the search over all
                        // plots below starts from an exact data position.
                        relativeValue = GraphParent.DataToRelative(axis, plotValues.First().Value[0]);
                        exactPositionFound = true;
                    }
                }

                // we want to show all the analog plots' values no matter they're near the cursor or not, but
                // we still want to ignore the signals
                GraphQueryArgs plotArgs2 = new GraphQueryArgs((PlotsToSearch)new PlotsToSearchIgnoreSignals(),
                        args.Dimension, args.Direction, exactPositionFound || args.IsInclusive);

                IList<PlotValue> all = base.FindNearestValues(axis, relativeValue, plotArgs2);

                // update the values so that all the analog plots share the same time value with the
                // digital plot
                plotValues = GetGroupAndSignalPlotValues(axis, all);
            }
            else
            {
                // we want to show all the analog plots' values no matter they're near the cursor or not, but
                // we still want to ignore the signals
                GraphQueryArgs plotArgs2 = new GraphQueryArgs((PlotsToSearch)new PlotsToSearchIgnoreSignals(),
                       args.Dimension, SearchDirections.Right, args.IsInclusive);
                IList<PlotValue> all = base.FindNearestValues(axis, relativeValue, plotArgs2);

                // update the values so that all the analog plots share the same time value with the
                // digital plot
                plotValues = GetGroupAndSignalPlotValues(axis, all, GraphParent.RelativeToData(axis, relativeValue));
            }

            return AddFormatterToPlotValues(plotValues);
        }

        /// <summary>
        /// Custom implementation that is basically the PlotsTosearch.AllPlots, but ignores the digital signals
        /// so that only the digital signal groups and the analog plots will have their values displayed.
        /// </summary>
        private class PlotsToSearchIgnoreSignals : PlotsToSearch
        {
            /// <summary>
            /// The name that will be displayed for the plots to search.
            /// </summary>
            public override string Name
            {
                get
                {
                    return LocalizationHelpers.NotLocalized("PlotsToSearchIgnoreSignals");
                }
            }

            /// <summary>
            /// Removes the signal from the list of plotsToSearch and then returns whatever is left.
            /// </summary>
            /// <param name="plots">The list of plots to filter.</param>
            /// <returns>The renderable plots.</returns>
            protected override IEnumerable<IPlotObserver> FilterCore(IEnumerable<IPlotObserver> plots)
            {
                // Leaves out DigitalSignalPlot instances, so individual signal plots are not
                // searched while groups and analog plots are.
                return plots.Where(x => !(x.Value is DigitalSignalPlot));
            }
        }

        /// <summary>
        /// Restricts a graph query to one given plot, matched by Equals.
        /// </summary>
        internal class ReferencedPlotToSearch : PlotsToSearch
        {
            private readonly IPlot _plot;

            public ReferencedPlotToSearch(IPlot plot)
            {
                _plot = plot;
            }

            public override string Name
            {
                get
                {
                    return LocalizationHelpers.NotLocalized("ReferencedPlotToSearch");
                }
            }

            protected override IEnumerable<IPlotObserver> FilterCore(IEnumerable<IPlotObserver> plots)
            {
                return plots.Where(p => _plot.Equals(p.Value));
            }

            public override string ToString()
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}: {1}", Name, _plot);
            }

           
            /// <summary>
            /// A different kind of plot filter sorts after this one. Two of these compare by plot
            /// index.
            /// </summary>
            protected override int CompareParameters(EnumObject other)
            {
                if (!(other is ReferencedPlotToSearch referencedPlotToSearch))
                {
                    return 1;
                }
                return _plot.Index.CompareTo(referencedPlotToSearch._plot.Index);
            }
       }
    }
}
