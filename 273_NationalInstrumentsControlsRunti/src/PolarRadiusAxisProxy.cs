/*
 * Runtime proxy for a polar radius axis that reads and writes its fit type, radius and label
 * format and starts a one-off zoom-to-fit, working on the PolarRadiusAxis through the
 * InvokeGetter, ForceInvokeSetter and InvokeMethod helpers. Each property accessor first calls
 * ThrowUnsupportedIfOnHtml, so no property has an HTML-panel path; RadiusFitScaleOnce does not
 * make that call. The View property narrows ProxiedObject to PolarRadiusAxis for all members.
 */
using System;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// PolarRadiusAxisProxy
    /// </summary>
    [HasLocalizableResources("PolarRadiusAxisProxy")]
    public class PolarRadiusAxisProxy : RangeAxisProxy
    {
        /// <summary>
        /// Gets or sets the desired proportions of the graphed data to be visible on the graph along the axis of this scale.
        /// </summary>
        public RuntimeFitTypeConversions.FitType FitType
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(() =>
                    {
                        RuntimeFitTypeConversions.FitType fit;
                        var adjuster = View.Adjuster;
                        // Both exact adjusters, including the visible-only one, map to FitExact,
                        // and both loose ones map to FitLoose; any other adjuster, such as None,
                        // reads back as Manual, so Full is never returned.
                        if (adjuster.Equals(RangeAdjuster.FitExactly) ||
                            adjuster.Equals(RangeAdjuster.FitVisibleExactly))
                        {
                            fit = RuntimeFitTypeConversions.FitType.FitExact;
                        }
                        else if (adjuster.Equals(RangeAdjuster.FitLoosely) ||
                                 adjuster.Equals(RangeAdjuster.FitVisibleLoosely))
                        {
                            fit = RuntimeFitTypeConversions.FitType.FitLoose;
                        }
                        else
                        {
                            fit = RuntimeFitTypeConversions.FitType.Manual;
                        }
                        return fit;
                    });

            }
            set
            {
                ThrowUnsupportedIfOnHtml();

                ForceInvokeSetter(() =>
                {
                    var polarAxis = View;
                    // The setter writes only FitLoosely, FitExactly or None, so an axis set to
                    // FitVisibleLoosely that is read and written back becomes FitLoosely.
                    switch (value)
                    {
                        case RuntimeFitTypeConversions.FitType.FitLoose:
                            polarAxis.Adjuster = RangeAdjuster.FitLoosely;
                            break;
                        case RuntimeFitTypeConversions.FitType.FitExact:
                            polarAxis.Adjuster = RangeAdjuster.FitExactly;
                            break;
                        case RuntimeFitTypeConversions.FitType.Full:
                            // Full has no radius-axis adjuster and is rejected with an error
                            // instead of falling through to None.
                            throw new NIErrorException(363553);
                        // Manual and any unlisted value turn autoscaling off by setting the
                        // adjuster to None.
                        default:
                            polarAxis.Adjuster = RangeAdjuster.None;
                            break;
                    }
                });
            }
        }

        internal new PolarRadiusAxis View
        {
            // Hides the base View; the cast throws if the proxied object is not a PolarRadiusAxis.
            get { return (PolarRadiusAxis)ProxiedObject; }
        }

        /// <summary>
        /// Gets or sets the axis value for the radius of the plot.
        /// </summary>
        public double Radius
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(() =>
                {
                    return View.Radius;
                });
            }
            set
            {
                ThrowUnsupportedIfOnHtml();

                // Check to make sure the value is positive before sending
                if (value > 0)
                {
                    // Zero, negatives and NaN fail the test above and are dropped without error:
                    // for example, -2 leaves the radius unchanged, while 5 is applied.
                    ForceInvokeSetter(() =>
                        {
                            View.Radius = value;
                        });
                }
            }
        }

        /// <summary>
        /// Gets or sets the format for displaying axis labels.
        /// </summary>
        /// <remarks>
        /// See the specification located in help at Graphs » How to... » Format an Axis or Plot.
        /// </remarks>
        public string Format
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(() =>
                {
                    // Returns the label presenter's ToString text as the format string.
                    return View.MajorDivisions.LabelPresenter.ToString();
                });
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                ForceInvokeSetter(() =>
                {
                    //Retain Font related properties
                    ValueFormatter oldFormatter = (ValueFormatter)View.MajorDivisions.LabelPresenter;
                    Converters.ValueFormatterConverter converter = new Converters.ValueFormatterConverter();
                    // The string is parsed with the invariant culture; a null result leaves the
                    // current label presenter in place.
                    ValueFormatter newFormatter = (ValueFormatter)converter.ConvertFromInvariantString(value);

                    if (newFormatter != null)
                    {
                        View.MajorDivisions.LabelPresenter = newFormatter;
                        // The old presenter was captured before it was replaced, so its font
                        // family, size, style and weight carry over to the new formatter.
                        if (oldFormatter != null)
                        {
                            newFormatter.FontFamily = oldFormatter.FontFamily;
                            newFormatter.FontSize = oldFormatter.FontSize;
                            newFormatter.FontStyle = oldFormatter.FontStyle;
                            newFormatter.FontWeight = oldFormatter.FontWeight;
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Performs a single autoscale on the Y axis according to the fit type.
        /// </summary>
        /// <param name="fitType">The fit used to autoscale.</param>
        public void RadiusFitScaleOnce(CondensedFitType fitType)
        {
            // Queues the autoscale through InvokeMethod at Background priority instead of running
            // it inline.
            InvokeMethod(PlatformDispatcherPriority.Background, RadiusFitScaleOnceCore, fitType);
        }

        private uint RadiusFitScaleOnceCore(CondensedFitType fitType)
        {
            // When the graph parent is null or is not an IInteractiveGraph, nothing is zoomed.
            if (View.GraphParent is IInteractiveGraph graph)
            {
                // Only CondensedFitType.Exact gives FitExactly; every other value fits loosely.
                graph.ZoomToFit(View, fitType == CondensedFitType.Exact ? RangeAdjuster.FitExactly : RangeAdjuster.FitLoosely);
            }
            // The result is always 0, whether or not a zoom took place.
            return 0;
        }
    }
}
