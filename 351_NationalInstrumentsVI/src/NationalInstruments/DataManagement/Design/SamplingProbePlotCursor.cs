/*
 * Drives a cursor on a digital graph that snaps to samples and reports, for each group plot and
 * its expanded signal plots, the time, the sample and the formatter to show it with.
 * FindNearestValues picks one of two search paths by the query's direction and inclusiveness. Each
 * path is built from base searches limited to group plots or to the active plot, and
 * GetGroupAndSignalPlotValues then resolves the hits into group and signal values.
 * AddFormatterToPlotValues packs each value as time, sample, formatter and, when the counts match,
 * a second sample, which is the layout MultiPlotCursorValueFormatter reads. Every position change
 * refreshes the label with the formatted time of the first value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;
using Math = System.Math;

namespace NationalInstruments.DataManagement.Design
{
    internal class SamplingProbePlotCursor : MultiPlotCursor
    {
        /// <summary>
        /// Defaults Interpolation to None for this cursor type, so the reported values are the
        /// stored samples rather than points between them.
        /// </summary>
        static SamplingProbePlotCursor()
        {
            InterpolationProperty.OverrideMetadata(typeof(SamplingProbePlotCursor),
                new UIPropertyMetadata(InterpolationMode.None));
        }

        public SamplingProbePlotCursor()
        {
            SnapToData = true;
            // Keeps Label in step with the cursor: every move reformats the time of the first
            // value.
            PositionChanged += (sender, args) => UpdateTimeValue();
        }

        private void UpdateTimeValue()
        {
            // With no values there is no time to show, so the label is cleared instead of being
            // read from an empty list.
            if (Values.IsEmpty())
            {
                Label = string.Empty;
                return;
            }

            var time = Values.First().Value[0];
            // Element 0 of a value is its time. When Formatter is a
            // MiniDigitalGraphAxisValueFormatter and this cursor sits on a DigitalGraph, passing
            // the cursor as context makes it round the time to the axis tick precision plus two
            // digits.
            Label = Formatter != null ? Formatter.Format(time, new ValuePresenterArgs(this, CultureInfo.CurrentCulture)) : time.ToString();
        }

        public IValueFormatter Formatter { get; set; }

        /// <summary>
        /// Rebuilds each value as an object array of time, sample and formatter. When both lists
        /// have the same length, it adds the matching entry's sample from plotValuesShownOnCursor
        /// as a fourth element, and MultiPlotCursorValueFormatter then formats that fourth element
        /// instead of the second. Entries are paired by position, so both lists must be in the same
        /// plot order.
        /// </summary>
        private IList<PlotValue> AddFormatterToPlotValues(IList<PlotValue> plotValues, IList<PlotValue> plotValuesShownOnCursor)
        {
            if (plotValues.Count == 0)
            {
                return plotValues;
            }

            var result = new PlotValue[plotValues.Count];

            var signalValuesAdded = plotValues.Count == plotValuesShownOnCursor.Count;

            
            for (int i = 0; i < plotValues.Count; i++)
            {
                var plotValue = plotValues[i];
                
                // A value may come from a group plot or from one of its signal plots; for a
                // signal, the parent group supplies the renderer, so a signal is formatted like
                // its group.
                var digitalPlot = plotValue.PlotObserver?.Value as DigitalPlot ?? (plotValue.PlotObserver?.Value as DigitalSignalPlot)?.PlotParent;

                var formatRenderer = digitalPlot?.GetGroupRenderer();
                
                var groupFormatter = formatRenderer?.ValuePresenter as ValueFormatter;
                ValueFormatter formatter;
                if (groupFormatter != null)
                {
                    var fixedPointFormatter = groupFormatter as SamplingProbeFixedPointFormatter;
                    // A fixed-point group formatter is replaced by its short form on the cursor.
                    // Any other group formatter is used as is, and a plot without one falls back
                    // to hexadecimal.
                    formatter = fixedPointFormatter != null ? fixedPointFormatter.ShortFormatter : groupFormatter;
                }
                else
                {
                    formatter = new RadixValueFormatter(RadixBase.Hexadecimal);
                }

                object[] value;
                // Example: three values and three shown values give arrays of four elements; three
                // values and two shown values give arrays of three, with no fourth sample.
                if (signalValuesAdded)
                {
                    var plotValueShownOnCursor = plotValuesShownOnCursor[i];
                    value = new[] { plotValue.Value[0], plotValue.Value[1], formatter, plotValueShownOnCursor.Value[1] };
                }
                else
                {
                    value = new[] { plotValue.Value[0], plotValue.Value[1], formatter };
                }
                
                // The original observer and value index are kept, so the new value still points at
                // the same plot and sample.
                var newPlotValue = new PlotValue(plotValue.PlotObserver, value, plotValue.ValueIndex);

                result[i] = newPlotValue;
            }
            return result;
        }

        protected override RelativeAlignment LabelRelativeAlignment
        {
            get
            {
                // The near and far edges are swapped relative to the value alignment. Every other alignment
                // passes through unchanged.
                switch (ValueRelativeAlignment)
                {
                    case RelativeAlignment.Near:
                        return RelativeAlignment.Far;
                    case RelativeAlignment.Far:
                        return RelativeAlignment.Near;
                    default:
                        return ValueRelativeAlignment;
                }
            }
        }
        
        /// <summary>
        /// Maps each found value to its plot, and for an expanded DigitalPlot also to each of its
        /// signal plots, keyed with the value's index and either its own time or newXValue. It then
        /// fetches the value at that index for every graph plot present in the map and overwrites
        /// element 0 with the chosen time. Dictionary.Add throws on a repeated key, so a plot may
        /// occur at most once among plotValues and their signals.
        /// </summary>
        private IList<PlotValue> GetGroupAndSignalPlotValues(IScale axis, IEnumerable<PlotValue> plotValues, object newXValue = null)
        {
            IList<PlotValue> result = new List<PlotValue>();
            var searchResults = new Dictionary<IPlot, Tuple<int, object>>();

            foreach (var plotValue in plotValues)
            {
                var searchPlot = plotValue.PlotObserver.Value;
                var searchPlotValuesToConvert = Tuple.Create(plotValue.ValueIndex, newXValue ?? plotValue.Value[0]);
                searchResults.Add(searchPlot, searchPlotValuesToConvert);

                if (searchPlot is DigitalPlot digitalPlot && digitalPlot.IsExpanded)
                {
                    foreach (var value in digitalPlot.SignalPlots)
                    {
                        searchResults.Add(value, searchPlotValuesToConvert);
                    }
                }
            }

            // Iterating the graph's plots rather than the map yields the result in graph order and
            // leaves out plots not on this axis.
            foreach (IPlotObserver cursorPlot in GraphParent.GetPlots(axis))
            {
                Tuple<int, object> searchResult;
                if (searchResults.TryGetValue(cursorPlot.Value, out searchResult))
                {
                    PlotValue value = GraphParent.GetValue(cursorPlot.Value, searchResult.Item1);
                    // Writes the time into the fetched value's array, so a newXValue from dragging
                    // replaces the sample's own time.
                    value.Value[0] = searchResult.Item2;
                    result.Add(value);
                }
            }

            return result;
        }
        
        /// <summary>
        /// A direction other than ForwardAndReverse, or a non-inclusive query, is handled as button
        /// navigation; the inclusive two-way query is handled as dragging. The button path may move
        /// relativeValue, and the later reverse, non-inclusive group search runs at that moved
        /// position to gather the samples passed on as fourth elements.
        /// </summary>
        protected override IList<PlotValue> FindNearestValues(IScale axis, double relativeValue, GraphQueryArgs args)
        {
            IList<PlotValue> groupAndSignalPlotValues; 
            
            if (args.Direction != SearchDirections.ForwardAndReverse || !args.IsInclusive)
            {
                groupAndSignalPlotValues = HandleNavigationViaButtons(axis, ref relativeValue, args);
            }
            else
            {
                groupAndSignalPlotValues = HandleNavigationViaDragging(axis, relativeValue, args);
            }
            
            var graphQueryArgs = new GraphQueryArgs(new PlotsToSearchIgnoreSignals(), args.Dimension, SearchDirections.Reverse, false, args.Interpolation);
            
            var searchResults = base.FindNearestValues(axis, relativeValue, graphQueryArgs);
            var plotValues = GetGroupAndSignalPlotValues(axis, searchResults);
            return AddFormatterToPlotValues(groupAndSignalPlotValues, plotValues);
        }

        /// <summary>
        /// With an active plot of valid index, it searches only that plot in the requested
        /// direction. A single hit moves relativeValue onto it, and the following group search is
        /// then made inclusive so that values exactly at that spot are found. Without an active
        /// plot, the group search runs first and relativeValue moves to the hit nearest to it. With
        /// an active plot but zero or several hits, relativeValue stays unchanged.
        /// </summary>
        private IList<PlotValue> HandleNavigationViaButtons(IScale axis, ref double relativeValue, GraphQueryArgs args)
        {
            var searchRelativeValue = relativeValue;
            var movedToActivePlotValue = false;
            
            IList<PlotValue> plotValues;
            var probePlot = (GraphParent as DigitalGraph)?.GetActivePlot(); 
            var gotActivePlot = probePlot != null && probePlot.Index != -1;
            if (gotActivePlot)
            {
                var searchValues = new GraphQueryArgs(new ReferencedPlotToSearch(probePlot), args.Dimension, args.Direction, args.IsInclusive, args.Interpolation);
                plotValues = base.FindNearestValues(axis, relativeValue, searchValues);
                if (plotValues.Count == 1)
                {
                    relativeValue = GraphParent.DataToRelative(axis, plotValues.First().Value[0]);
                    movedToActivePlotValue = true;
                }
            }

            var nearbyPlotValues = new GraphQueryArgs(new PlotsToSearchIgnoreSignals(), args.Dimension, args.Direction, movedToActivePlotValue || args.IsInclusive, args.Interpolation);
            plotValues = base.FindNearestValues(axis, relativeValue, nearbyPlotValues);

            // Example: relativeValue 0.40 with hits at 0.35 and 0.48 gives distances 0.05 and
            // 0.08, so relativeValue becomes 0.35. A tie keeps the earlier hit because the
            // comparison is strict, and no hits leave the value as it was.
            if (!gotActivePlot)
            {
                var minimalDistanceToActivePlot = double.PositiveInfinity;
                var positionValue = relativeValue;
                foreach (var value in plotValues)
                {
                    var result = GraphParent.DataToRelative(axis, value.Value[0]);
                    var distanceToActivePlot = Math.Abs(positionValue - result);
                    if (distanceToActivePlot < minimalDistanceToActivePlot)
                    {
                        minimalDistanceToActivePlot = distanceToActivePlot;
                        searchRelativeValue = result;
                    }
                }
                relativeValue = searchRelativeValue;
            }
            
            var searchResults = GetGroupAndSignalPlotValues(axis, plotValues);
            return searchResults;
        }

        /// <summary>
        /// Searches group plots backward from the cursor and falls back to the unfiltered search
        /// with the original query if none is found. Otherwise every group and signal value gets
        /// the cursor's own data position as its time, so the values follow the drag instead of
        /// jumping to sample times.
        /// </summary>
        private IList<PlotValue> HandleNavigationViaDragging(IScale axis, double relativeValue, GraphQueryArgs args)
        {
            IList<PlotValue> groupAndSignalPlotValues; 
                
            // looking for signals and signal groups
            var signalGroupArgs = new GraphQueryArgs(new PlotsToSearchIgnoreSignals(), args.Dimension, SearchDirections.Reverse, args.IsInclusive, args.Interpolation);
                
            // collect signals and signal groups
            var plotValues = base.FindNearestValues(axis, relativeValue, signalGroupArgs);

            if (plotValues.IsEmpty())
            {
                groupAndSignalPlotValues = base.FindNearestValues(axis, relativeValue, args);
            }
            else
            {
                // Convert their values according to their index and uniform relative axis
                groupAndSignalPlotValues = GetGroupAndSignalPlotValues(axis, plotValues, GraphParent.RelativeToData(axis, relativeValue));
            }

            return groupAndSignalPlotValues;
        }

        /// <summary>
        /// Keeps only observers whose plot is a DigitalPlot; signal plots reach the results through
        /// their group in GetGroupAndSignalPlotValues.
        /// </summary>
        private class PlotsToSearchIgnoreSignals : PlotsToSearch
        {
            public override string Name => nameof(PlotsToSearchIgnoreSignals);

            protected override IEnumerable<IPlotObserver> FilterCore(IEnumerable<IPlotObserver> plots)
            {
                return plots.Where(x => x.Value is DigitalPlot);
            }
        }

        /// <summary>
        /// Restricts a search to the one plot passed in, matched with Equals.
        /// </summary>
        internal class ReferencedPlotToSearch : PlotsToSearch
        {
            private readonly IPlot _plot;

            public ReferencedPlotToSearch(IPlot plot)
            {
                _plot = plot;
            }

            public override string Name => nameof(ReferencedPlotToSearch);

            protected override IEnumerable<IPlotObserver> FilterCore(IEnumerable<IPlotObserver> plots)
            {
                return plots.Where(p => _plot.Equals(p.Value));
            }

            public override string ToString()
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}: {1}", Name, _plot);
            }

            /// <summary>
            /// Orders by the referenced plot's index; a parameter of any other kind compares as
            /// smaller than this one, since 1 is returned.
            /// </summary>
            protected override int CompareParameters(EnumObject other)
            {
                var otherSearchParameter = other as ReferencedPlotToSearch;
                if (otherSearchParameter == null)
                {
                    return 1;
                }
                
                return _plot.Index.CompareTo(otherSearchParameter._plot.Index);
            }
        }
    }
}
