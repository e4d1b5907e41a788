/*
 * Captures the layout inputs of a DigitalPlot: whether its group row and signal rows are shown,
 * its group padding, its signal counts and which signal rows are collapsed. Create reads these
 * from a plot or a plot observer and returns the default, empty value when there is no visible
 * plot. ChangeCurrentSignalCount derives an updated copy. DigitalPlotScreenInfo.Create turns these
 * values into screen positions, and equality lets callers tell whether a plot's layout inputs
 * changed.
 */
namespace NationalInstruments.Controls.Data.Internal
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using NationalInstruments;
    using NationalInstruments.Controls;
    using NationalInstruments.Controls.Internal;
    using NationalInstruments.Controls.Primitives;
    using NationalInstruments.DataInfrastructure.Primitives;
    using NationalInstruments.Restricted;

    /// <summary>
    /// Encapsulates information about a <see cref="DigitalPlot"/> instance.
    /// </summary>
    /// <remarks>
    /// This object is immutable and allows meaningful comparison based on all of its public properties.
    /// </remarks>
    internal struct DigitalPlotInfo : IEquatable<DigitalPlotInfo>
    {
        /// <summary>
        /// True when neither kind of row is shown, which is also the case for
        /// default(DigitalPlotInfo) because both flags are false.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return !IsGroupVisible && !AreSignalsVisible;
            }
        }

        /// <summary>
        /// Number of rows reserved for signals: the larger of the configured minimum and the actual
        /// count, so a minimum of 8 with 6 signal plots gives 8.
        /// </summary>
        public int TotalSignalCount
        {
            get
            {
                return Math.Max(MinimumSignalCount, CurrentSignalCount);
            }
        }

        /// <summary>
        /// The stored set is null in a default instance, so this returns IndexSet.Empty to callers
        /// in that case.
        /// </summary>
        public IndexSet CollapsedSignals
        {
            get
            {
                return CollapsedSignalIndices ?? IndexSet.Empty;
            }
        }

        /// <summary>
        /// Copies every other field and replaces only the current count. The collapsed set is read
        /// through CollapsedSignals, so a null set becomes IndexSet.Empty in the copy.
        /// </summary>
        public DigitalPlotInfo ChangeCurrentSignalCount(int signalCount)
        {
            return new DigitalPlotInfo(IsGroupVisible, AreSignalsVisible, GroupPadding, MinimumSignalCount, signalCount, CollapsedSignals);
        }

        public static DigitalPlotInfo Create(IPlotObserver plotObserver)
        {
            // An observer whose value does not unwrap to a DigitalPlot yields the empty info, so
            // layout treats it like a hidden plot.
            if (!plotObserver.Value.TryUnwrapTo(out DigitalPlot plot))
            {
                return default(DigitalPlotInfo);
            }

            return Create(plot);
        }

        public static DigitalPlotInfo Create(DigitalPlot plot)
        {
            // Null plots and collapsed plots both produce the empty info, which
            // DigitalPlotScreenInfo.Create turns into a zero-height placeholder.
            if (plot is null || plot.Visibility == Visibility.Collapsed)
            {
                return default(DigitalPlotInfo);
            }

            var isGroupVisible = plot.IsGroupVisible;
            var areSignalsVisible = plot.AreSignalsVisible;
            var currentSignalCount = plot.SignalPlots.Count;
            var minimumSignalCount = plot.SignalCount;
            // Collapsed indices are gathered only when signal rows are shown; otherwise the set is
            // empty and no signal plots are scanned.
            var collapsedSignalIndices = areSignalsVisible
                ? GetCollapsedSignalIndices(plot.AllSignalPlots)
                : IndexSet.Empty;

            return new DigitalPlotInfo(isGroupVisible, areSignalsVisible, plot.GroupPadding, currentSignalCount, minimumSignalCount, collapsedSignalIndices);
        }

        public override string ToString()
        {
            // Format example: with group and signals shown, padding 4, minimum 8, current 6 and
            // two collapsed rows, the result is "G&S@4+[8,6]-2". A NaN padding and an empty
            // collapsed set are left out.
            if (IsEmpty)
            {
                return "Empty";
            }

            string plotMode;
            if (IsGroupVisible && AreSignalsVisible)
            {
                plotMode = "G&S";
            }
            else if (IsGroupVisible)
            {
                plotMode = "G";
            }
            else if (AreSignalsVisible)
            {
                plotMode = "S";
            }
            else
            {
                plotMode = "X";
            }

            var groupPadding = double.IsNaN(GroupPadding) ? null : "@" + GroupPadding;
            var collapsedSignalCount = CollapsedSignals.IsEmpty ? null : "-" + CollapsedSignals.ValueCount;
            return $"{plotMode}{groupPadding}+[{MinimumSignalCount},{CurrentSignalCount}]{collapsedSignalCount}";
        }

        private static IndexSet GetCollapsedSignalIndices(IList<ChildPlotObserver<DigitalSignalPlot>> signals)
        {
            // The collection is created only when the first collapsed signal is found, so when
            // nothing is collapsed no collection is allocated. Indices are positions in the list:
            // visibilities Visible, Collapsed, Visible, Collapsed give {1, 3}.
            var result = default(IndexCollection);

            for (var index = 0; index < signals.Count; index++)
            {
                if (signals[index].Visibility == Visibility.Collapsed)
                {
                    if (result is null)
                    {
                        result = new IndexCollection();
                    }

                    result.Add(index);
                }
            }

            return result?.Indices ?? IndexSet.Empty;
        }

        public DigitalPlotInfo(bool isGroupVisible, bool areSignalsVisible, double groupPadding, int minimumSignalCount, int currentSignalCount, IndexSet collapsedSignalIndices)
        {
            IsGroupVisible = isGroupVisible;
            AreSignalsVisible = areSignalsVisible;
            GroupPadding = groupPadding;
            MinimumSignalCount = minimumSignalCount;
            CurrentSignalCount = currentSignalCount;
            CollapsedSignalIndices = collapsedSignalIndices;
        }

        public bool IsGroupVisible { get; }

        public bool AreSignalsVisible { get; }

        public double GroupPadding { get; }

        public int MinimumSignalCount { get; }

        public int CurrentSignalCount { get; }

        /// <summary>
        /// Kept private and possibly null; outside code reads it through CollapsedSignals.
        /// </summary>
        private IndexSet CollapsedSignalIndices { get; }

        /// <summary>
        /// Compares the stored set rather than CollapsedSignals, so the default comparer treats a
        /// null set and IndexSet.Empty as different values.
        /// </summary>
        public bool Equals(DigitalPlotInfo other)
        {
            return IsGroupVisible == other.IsGroupVisible
                && AreSignalsVisible == other.AreSignalsVisible
                && GroupPadding.Equals(other.GroupPadding)
                && MinimumSignalCount == other.MinimumSignalCount
                && CurrentSignalCount == other.CurrentSignalCount
                && EqualityComparer<IndexSet>.Default.Equals(CollapsedSignalIndices, other.CollapsedSignalIndices);
        }

        public static bool operator ==(DigitalPlotInfo left, DigitalPlotInfo right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(DigitalPlotInfo left, DigitalPlotInfo right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return obj is DigitalPlotInfo && Equals((DigitalPlotInfo)obj);
        }

        public override int GetHashCode()
        {
            // Uses the same multiply-by-33-and-XOR scheme over the same fields that Equals
            // compares.
            var hash = FrameworkExtensions.SafeGetHashCode(IsGroupVisible);
            hash = ((hash << 5) + hash) ^ FrameworkExtensions.SafeGetHashCode(AreSignalsVisible);
            hash = ((hash << 5) + hash) ^ FrameworkExtensions.SafeGetHashCode(GroupPadding);
            hash = ((hash << 5) + hash) ^ FrameworkExtensions.SafeGetHashCode(MinimumSignalCount);
            hash = ((hash << 5) + hash) ^ FrameworkExtensions.SafeGetHashCode(CurrentSignalCount);
            hash = ((hash << 5) + hash) ^ FrameworkExtensions.SafeGetHashCode(CollapsedSignalIndices);
            return hash;
        }
    }
}
