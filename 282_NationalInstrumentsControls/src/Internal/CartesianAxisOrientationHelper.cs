/*
 * Decides which orientation each Cartesian axis actually takes from how plots reference it. For
 * one axis, the plot scan records whether the axis is any plot's horizontal scale and whether it
 * is any plot's vertical scale, refreshing the plots' scale bindings first. Exactly one kind of
 * use picks that orientation; no use, or use both ways, falls back to the axis's own Orientation.
 * The full recalculation applies this to every Cartesian scale observer, computing all results
 * before assigning any.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Internal
{
    internal class CartesianAxisOrientationHelper
    {
        /// <summary>
        /// Flags, so a scale found as horizontal on one plot and vertical on another accumulates to
        /// HorizontalAndVertical.
        /// </summary>
        [Flags]
        private enum UsageOrientations
        {
            None = 0,
            Horizontal = 1,
            Vertical = 2,
            HorizontalAndVertical = Horizontal | Vertical
        }

        public static void RecalculateActualOrientation(string reason, string logCategory, ScaleObserverCollection allScales, PlotObserverCollection allPlots)
        {
            Log.Verbose(logCategory, "Recalculating actual orientation of axes after change to {0}.", reason);

            // Calculate orientation before resetting in case scales are being swapped and rely on actual orientation to preserve actual (in lieu of effective) orientation.
            var calculatedOrientations = new System.Collections.Generic.Dictionary<CartesianScaleObserver, UsageOrientations>();
            // Only observers that unwrap to an ICartesianAxis are recalculated; any others keep
            // their current ActualOrientation.
            foreach (var scaleObserver in allScales.OfType<CartesianScaleObserver>())
            {
                ICartesianAxis cartesianAxis;
                if (scaleObserver.TryUnwrapTo(out cartesianAxis))
                {
                    var usageOrientation = CalculateUsageOrientation(cartesianAxis, allPlots, logCategory);
                    calculatedOrientations.Add(scaleObserver, usageOrientation);
                }
            }

            foreach (var entry in calculatedOrientations)
            {
                var scaleObserver = entry.Key;
                var usageOrientation = entry.Value;

                // The axis is read back through the observer's Scale, which AssertType requires to
                // be an ICartesianAxis.
                var actualOrientation = GetActualOrientation(scaleObserver.Scale.AssertType<ICartesianAxis>(), usageOrientation, logCategory);
                scaleObserver.ActualOrientation = actualOrientation;
            }
        }

        public static Orientation CalculateActualOrientation(ICartesianAxis scale, PlotObserverCollection plots, string logCategory)
        {
            var usageOrientations = CalculateUsageOrientation(scale, plots, logCategory);
            return GetActualOrientation(scale, usageOrientations, logCategory);
        }

        private static UsageOrientations CalculateUsageOrientation(ICartesianAxis scale, PlotObserverCollection plots, string logCategory)
        {
            var preferredOrientation = scale.Orientation;

            // If all the plots are using the scale on an axis other than the scale's orientation, it's not usable for the scale's orientation
            var usageOrientations = UsageOrientations.None;
            // The scan ends early once both flags are set, because later plots cannot change a
            // result that already falls back to the declared orientation.
            for (var i = 0; usageOrientations != UsageOrientations.HorizontalAndVertical && i < plots.Count; i++)
            {
                Plot plot;
                if (plots[i].TryUnwrapTo(out plot))
                {
                    // Refreshing the binding targets makes HorizontalScale and VerticalScale
                    // reflect their bound sources before they are compared by reference.
                    EnsureLatestValue(plot, Plot.HorizontalScaleProperty);
                    EnsureLatestValue(plot, Plot.VerticalScaleProperty);

                    if (ReferenceEquals(plot.HorizontalScale, scale))
                    {
                        usageOrientations |= UsageOrientations.Horizontal;
                        Log.Verbose(logCategory, "Found '{0}' used as {1} scale on plot '{2}'.", scale, UsageOrientations.Horizontal, plot);

                        // Optimize - finding horizontal on a horizontal scale is all the info we need.
                        if (preferredOrientation.IsHorizontal())
                        {
                            // Later hits could only add Vertical, and Horizontal plus Vertical
                            // falls back to the declared Horizontal anyway, so stopping here gives
                            // the same answer.
                            break;
                        }
                    }

                    if (ReferenceEquals(plot.VerticalScale, scale))
                    {
                        usageOrientations |= UsageOrientations.Vertical;
                        Log.Verbose(logCategory, "Found '{0}' used as {1} scale on plot '{2}'.", scale, UsageOrientations.Vertical, plot);

                        // Optimize - finding vertical on a vertical scale is all the info we need.
                        if (preferredOrientation.IsVertical())
                        {
                            // Mirror of the horizontal case: any further Horizontal use would fall
                            // back to the declared Vertical.
                            break;
                        }
                    }
                }
            }

            return usageOrientations;
        }

        private static void EnsureLatestValue(Plot plot, System.Windows.DependencyProperty scaleProperty)
        {
            var bindingExpression = plot.GetBindingExpression(scaleProperty);
            bindingExpression?.UpdateTarget();
        }

        private static Orientation GetActualOrientation(ICartesianAxis scale, UsageOrientations usageOrientations, string logCategory)
        {
            Orientation actualOrientation;
            // Example: an axis declared Vertical but used only as a plot's HorizontalScale gets
            // Horizontal. If it is used both ways, or by no plot, it stays Vertical.
            switch (usageOrientations)
            {
                case UsageOrientations.Horizontal:
                    actualOrientation = Orientation.Horizontal;
                    break;
                case UsageOrientations.Vertical:
                    actualOrientation = Orientation.Vertical;
                    break;
                default:
                    actualOrientation = scale.Orientation;
                    break;
            }

            Log.Verbose(logCategory, "Determined actual orientation of '{0}' is {1}.", scale, actualOrientation);

            return actualOrientation;
        }
    }
}
