/*
 * Maps an axis scale's requested fit type to the range adjuster that carries it out, and maps an
 * adjuster back to its fit type. An attached boolean flag marks scales owned by a chart.
 * GetSuitableRangeAdjusterFromScale combines that flag with the axis orientation. For the
 * automatic fit to choose continuous chart behaviour, the flag must be set on the scale before the
 * lookup runs.
 */
using NationalInstruments.Controls;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    using Orientation = System.Windows.Controls.Orientation;

          public static class AxisHelpers
      {
            /// <summary>
            /// The default of false means a scale counts as not chart-owned until something sets
            /// the flag on it.
            /// </summary>
            public static readonly DependencyProperty OwnerIsChartProperty = DependencyProperty.RegisterAttached(
                "OwnerIsChart",
                typeof(bool),
                typeof(AxisHelpers),
                new PropertyMetadata(false));

            public static bool GetOwnerIsChart(DependencyObject element)
            {
                 DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
                  return (bool)element.GetValue(OwnerIsChartProperty);
            }

            public static void SetOwnerIsChart(DependencyObject element, bool value)
            {
                DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
                element.SetValue(OwnerIsChartProperty, value);
            }
            
            /// <summary>
            /// The scale must be a DependencyObject, or the cast that reads the chart flag throws.
            /// </summary>
            public static RangeAdjuster GetSuitableRangeAdjusterFromScale(IScale scale, FitType expectedType)
      {
                        ICartesianAxis cartesianAxis = scale as ICartesianAxis;
                        ICartesianAxis chartAxis = scale as ICartesianAxis;
                        // A scale that is not an ICartesianAxis counts as neither vertical nor
                        // horizontal.
                        bool isVertical = scale is ICartesianAxis && chartAxis.Orientation == Orientation.Vertical;
                        bool isHorizontal = cartesianAxis != null && cartesianAxis.Orientation == Orientation.Horizontal;
                        bool ownerIsChart = GetOwnerIsChart((DependencyObject)scale);
                        switch (expectedType)
                        {
                              case FitType.FitLoose:
                                    // Vertical axes fit only the visible data; every other scale
                                    // fits all of the data.
                                    return isVertical ? RangeAdjuster.FitVisibleLoosely : RangeAdjuster.FitLoosely;
                              case FitType.FitExact:
                                    return isVertical ? RangeAdjuster.FitVisibleExactly : RangeAdjuster.FitExactly;
                              case FitType.GrowOnly:
                                    return RangeAdjuster.GrowLoosely;
                              case FitType.FitAuto:
                              default:
                                    // Only a horizontal, chart-owned axis gets ContinuousChart; a
                                    // vertical chart axis or a non-chart horizontal axis gets
                                    // None.
                                    if (ownerIsChart && isHorizontal)
                                    {
                                          return RangeAdjuster.ContinuousChart;
                                    }
                                    else
                                    {
                                          return RangeAdjuster.None;
                                    }
                        }
      }

            /// <summary>
            /// Gets the fit type that a range adjuster stands for: the inverse of
            /// <see cref="GetSuitableRangeAdjusterFromScale"/> (visible and whole-data fits alike).
            /// </summary>
            public static FitType GetFitType(RangeAdjuster adjuster)
            {
                  // The visible and whole-data variants collapse to one fit type, so orientation
                  // is lost in the reverse mapping.
                  if (adjuster == RangeAdjuster.FitLoosely || adjuster == RangeAdjuster.FitVisibleLoosely)
                        return FitType.FitLoose;
                  if (adjuster == RangeAdjuster.FitExactly || adjuster == RangeAdjuster.FitVisibleExactly)
                        return FitType.FitExact;
                  if (adjuster == RangeAdjuster.GrowLoosely)
                        return FitType.GrowOnly;
                  // ContinuousChart is the only adjuster that yields FitAuto; None and any other
                  // unlisted adjuster yield FitType.None.
                  return adjuster == RangeAdjuster.ContinuousChart ? FitType.FitAuto : FitType.None;
            }
    }
}
