/*
 * Places one digital plot on screen. From a DigitalPlotInfo, a top coordinate and the axis sizes,
 * Create computes the plot's padding above the group row, how many signal rows it shows, where its
 * signal rows are offset to and where it ends. Empty plots get a zero-height placeholder.
 * IsSampleVisible then uses the stored count, collapsed set and offset to decide whether the group
 * row or a signal row of a sample is drawn.
 */
namespace NationalInstruments.Controls.Data.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using NationalInstruments;
    using NationalInstruments.Controls;
    using NationalInstruments.Controls.Internal;
    using NationalInstruments.Controls.Primitives;
    using NationalInstruments.DataInfrastructure;
    using NationalInstruments.DataInfrastructure.Primitives;
    using NationalInstruments.Restricted;

    internal struct DigitalPlotScreenInfo : IEquatable<DigitalPlotScreenInfo>
    {
        /// <summary>
        /// Top of the group row: ScreenTop plus the padding chosen in CreateForPlot, e.g. 100 + 10
        /// = 110.
        /// </summary>
        public double GroupTop
        {
            get
            {
                return ScreenTop + GroupPadding;
            }
        }

        /// <summary>
        /// Placeholders have equal top and bottom, so they report false.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return ScreenBottom > ScreenTop;
            }
        }

        /// <summary>
        /// CreateForPlot sets SignalOffset to GroupHeight + SignalPadding only for a visible group
        /// row and to 0 otherwise, so this flag reads that choice back.
        /// </summary>
        public bool IsGroupVisible
        {
            get
            {
                return SignalOffset > 0;
            }
        }

        public bool AreSignalsVisible
        {
            get
            {
                return SignalCount > 0;
            }
        }

        public bool IsSampleVisible(DigitalSample value, int stateIndex)
        {
            bool result;

            // A sample backed by the shared group placeholder list stands for the whole group, so
            // it is drawn if any row is shown. A negative state index addresses the group row. Any
            // other index is a signal row that must exist in the sample and must not be collapsed.
            if (value.GetValuesType() == typeof(DigitalGroupStatesPlaceholder))
            {
                result = IsGroupVisible || AreSignalsVisible;
            }
            else if (stateIndex < 0)
            {
                result = IsGroupVisible;
            }
            else
            {
                result = AreSignalsVisible && stateIndex < value.Count && !CollapsedSignals.Contains(stateIndex);
            }

            return result;
        }

        public static DigitalPlotScreenInfo Create(DigitalPlotInfo plotInfo, double screenTop, DigitalAxisScreenSizes sizes, bool isFirstPlot)
        {
            if (!plotInfo.IsEmpty)
            {
                return CreateForPlot(plotInfo, screenTop, sizes, isFirstPlot);
            }

            // Empty plots take no space: the placeholder starts and ends at screenTop.
            return CreatePlaceholder(screenTop);
        }

        public static DigitalPlotScreenInfo CreatePlaceholder(double screenTop)
        {
            return new DigitalPlotScreenInfo(screenTop, screenTop, 0, IndexSet.Empty, 0, 0);
        }

        private static DigitalPlotScreenInfo CreateForPlot(DigitalPlotInfo plot, double screenTop, DigitalAxisScreenSizes sizes, bool isFirstPlot)
        {
            double groupPadding;

            // A NaN plot padding selects the axis default, using the smaller first-group padding
            // for the first plot. A negative padding moves the plot's top up by that amount and
            // uses no padding.
            var scaledPadding = plot.GroupPadding * sizes.ScaleFactor;
            if (double.IsNaN(scaledPadding))
            {
                groupPadding = isFirstPlot ? sizes.FirstGroupPadding : sizes.GroupPadding;
            }
            else if (scaledPadding < 0)
            {
                screenTop += scaledPadding;
                groupPadding = 0;
            }
            else
            {
                groupPadding = scaledPadding;
            }

            // Collapsed rows are subtracted, so 4 rows with 1 collapsed leave 3 visible.
            var visibleSignalCount = plot.AreSignalsVisible ? plot.TotalSignalCount - plot.CollapsedSignals.ValueCount : 0;

            // This is the extra height beyond the signal rows. When signals are shown but none
            // exist and the padding is negative, it adds back the shift applied to screenTop. A
            // visible group row adds the group height. Otherwise the last signal's trailing
            // padding is removed, or nothing is removed when no rows are visible.
            var plotOffset = plot.AreSignalsVisible && plot.TotalSignalCount == 0 && scaledPadding < 0 ? -scaledPadding :
                plot.IsGroupVisible ? sizes.GroupHeight : -sizes.SignalPadding * Math.Sign(visibleSignalCount);
            // Worked example with group height 20, signal height 20, group padding 10, signal
            // padding 5, scale 1, screenTop 100, NaN plot padding and not the first plot. A group
            // row plus 3 visible signals gives 100 + 10 + 20 + 75 = 205. Signals only gives 100 +
            // 10 - 5 + 75 = 180.
            var screenBottom = screenTop + groupPadding + plotOffset + visibleSignalCount * sizes.SignalPaddedHeight;
            // In the example this is 20 + 5 = 25, and it is 0 when there is no group row.
            var signalOffset = plot.IsGroupVisible ? sizes.GroupHeight + sizes.SignalPadding : 0;

            return new DigitalPlotScreenInfo(screenTop, screenBottom, visibleSignalCount, plot.CollapsedSignals, groupPadding, signalOffset);
        }

        public override string ToString()
        {
            // Example output: "100+10|3-1|→205". The null check covers a default instance, whose
            // set is null.
            return $"{ScreenTop}+{GroupPadding}|{SignalCount}{(CollapsedSignals?.IsEmpty ?? true ? null : (int?)-CollapsedSignals.ValueCount)}|→{ScreenBottom}";
        }

        public DigitalPlotScreenInfo(double screenTop, double screenBottom, int signalCount, IndexSet collapsedSignals, double groupPadding, double signalOffset)
        {
            ScreenTop = screenTop;
            ScreenBottom = screenBottom;
            SignalCount = signalCount;
            CollapsedSignals = collapsedSignals;
            GroupPadding = groupPadding;
            SignalOffset = signalOffset;
        }

        public double ScreenTop { get; }

        public double ScreenBottom { get; }

        public int SignalCount { get; }

        public IndexSet CollapsedSignals { get; }

        public double GroupPadding { get; }

        public double SignalOffset { get; }

        public bool Equals(DigitalPlotScreenInfo other)
        {
            return ScreenTop.Equals(other.ScreenTop)
                && ScreenBottom.Equals(other.ScreenBottom)
                && SignalCount == other.SignalCount
                && EqualityComparer<IndexSet>.Default.Equals(CollapsedSignals, other.CollapsedSignals)
                && GroupPadding.Equals(other.GroupPadding)
                && SignalOffset.Equals(other.SignalOffset);
        }

        public static bool operator ==(DigitalPlotScreenInfo left, DigitalPlotScreenInfo right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(DigitalPlotScreenInfo left, DigitalPlotScreenInfo right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return obj is DigitalPlotScreenInfo && Equals((DigitalPlotScreenInfo)obj);
        }

        public override int GetHashCode()
        {
            // The hash combines the same six fields that Equals compares.
            var hash = FrameworkExtensions.SafeGetHashCode(ScreenTop);
            hash = ((hash << 5) + hash) ^ FrameworkExtensions.SafeGetHashCode(ScreenBottom);
            hash = ((hash << 5) + hash) ^ FrameworkExtensions.SafeGetHashCode(SignalCount);
            hash = ((hash << 5) + hash) ^ FrameworkExtensions.SafeGetHashCode(CollapsedSignals);
            hash = ((hash << 5) + hash) ^ FrameworkExtensions.SafeGetHashCode(GroupPadding);
            hash = ((hash << 5) + hash) ^ FrameworkExtensions.SafeGetHashCode(SignalOffset);
            return hash;
        }
    }
}
