/*
 * Exposes a graph plot's bar width, axis choice, fill and interpolation to runtime callers,
 * translating between runtime-facing indices and enumerations and the plot's own scale,
 * FillBaseline and LineStep settings. Every accessor first rejects HTML targets, then runs its
 * work as a lambda through InvokeGetter or ForceInvokeSetter against ProxiedObject. The axis
 * indices are positions among the parent Graph's axes of one orientation, not among all of its
 * axes. Fill and interpolation are two-way mappings in which null or None stands for the default
 * LV value.
 */
using System;
using System.Linq;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Proxy class for Plot.  Provides capabilities to the proxy that
    /// are not available on the proxiedObject.
    /// </summary>
    [HasLocalizableResources("PlotProxy")]
    public class PlotProxy : RenderablePlotProxy
    {
        /// <summary>
        /// Gets or sets the width of the bars in a bar graph.
        /// </summary>
        public double BarWidth
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter<double>(() => PlotHelpers.GetBarWidth((RenderablePlot)ProxiedObject));
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                // Bar width is set through PlotHelpers on the RenderablePlot rather than through a
                // property of the plot, matching how the getter reads it.
                ForceInvokeSetter(() => PlotHelpers.SetBarWidth((RenderablePlot)ProxiedObject, value), nameof(BarWidth));
            }
        }

        /// <summary>
        /// Gets or sets the index of the horizontal cartesian axis you want to use to plot data.
        /// </summary>
        public int XAxisIndex
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter<int>(
                    () =>
                    {
                        var plot = ((Plot)ProxiedObject);

                        // The index counts only horizontal axes; for example, with Axes = [X0
                        // horizontal, Y0 vertical, X1 horizontal] the filter yields [X0, X1], so a
                        // plot using X1 reports 1. The plot's GraphParent must be a Graph, or the
                        // cast throws.
                        return ((Graph)((IRenderablePlot)plot).GraphParent).Axes
                            .Where(a => a.Orientation == System.Windows.Controls.Orientation.Horizontal)
                            .IndexOf(plot.HorizontalScale);
                    });
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                ForceInvokeSetter(() =>
                    {
                        var plot = (Plot)ProxiedObject;
                        // ElementAtOrDefault returns null for a negative index or one at or past
                        // the number of horizontal axes; with two horizontal axes, value 2 gives
                        // null.
                        var scale = ((Graph)((IRenderablePlot)plot).GraphParent).Axes
                            .Where(a => a.Orientation == System.Windows.Controls.Orientation.Horizontal)
                            .ElementAtOrDefault(value);

                        // Out-of-range indices become NIErrorException 363551 instead of an index
                        // exception.
                        if (scale == null)
                        {
                            throw new NIErrorException(363551);
                        }

                        // The scale is assigned only after validation, so a rejected index leaves
                        // the plot's current axis unchanged.
                        plot.HorizontalScale = scale;
                    }, false, true, nameof(XAxisIndex));
            }
        }

        /// <summary>
        /// Gets or sets the index of the vertical cartesian axis you want to use to plot data.
        /// </summary>
        public int YAxisIndex
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter<int>(
                    () =>
                    {
                        var plot = (Plot)ProxiedObject;

                        // Same scheme as XAxisIndex, but counting only vertical axes and reading
                        // the plot's VerticalScale.
                        return ((Graph)((IRenderablePlot)plot).GraphParent).Axes
                            .Where(a => a.Orientation == System.Windows.Controls.Orientation.Vertical)
                            .IndexOf(plot.VerticalScale);
                    });
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                ForceInvokeSetter(() =>
                    {
                        var plot = (Plot)ProxiedObject;
                        var scale = ((Graph)((IRenderablePlot)plot).GraphParent).Axes
                            .Where(a => a.Orientation == System.Windows.Controls.Orientation.Vertical)
                            .ElementAtOrDefault(value);

                        // An out-of-range vertical index raises NIErrorException 363552 and leaves
                        // VerticalScale untouched.
                        if (scale == null)
                        {
                            throw new NIErrorException(363552);
                        }

                        plot.VerticalScale = scale;
                    }, false, true, nameof(YAxisIndex));
            }
        }

        /// <summary>
        /// Gets or sets the fill mode.
        /// </summary>
        public LVFillStyle FillStyle
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter<LVFillStyle>(
                    () =>
                    {
                        // A null baseline means the plot has no fill, which reports
                        // LVFillStyle.None.
                        var baseline = PlotHelpers.GetFillBaseline((RenderablePlot)ProxiedObject);

                        if (baseline == null)
                        {
                            return LVFillStyle.None;
                        }
                        else
                        {
                            if (baseline == FillBaseline.Zero)
                            {
                                return LVFillStyle.Zero;
                            }
                            else if (baseline == FillBaseline.PositiveInfinity)
                            {
                                return LVFillStyle.PositiveInfinity;
                            }
                            else
                            {
                                // Any baseline that is neither Zero nor PositiveInfinity reports
                                // NegativeInfinity, so this branch is the fallback.
                                return LVFillStyle.NegativeInfinity;
                            }
                        }
                    });
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                ForceInvokeSetter(
                    () =>
                    {
                        var plot = (Plot)ProxiedObject;
                        // The baseline starts as null, so LVFillStyle.None, or any value not
                        // matched below, clears the fill; this is the inverse of the getter's
                        // null-to-None rule.
                        FillBaseline baseline = null;

                        if (value == LVFillStyle.Zero)
                        {
                            baseline = FillBaseline.Zero;
                        }
                        else if (value == LVFillStyle.PositiveInfinity)
                        {
                            baseline = FillBaseline.PositiveInfinity;
                        }
                        else if (value == LVFillStyle.NegativeInfinity)
                        {
                            baseline = FillBaseline.NegativeInfinity;
                        }

                        PlotHelpers.SetFillBaseline(plot, baseline);
                    }, nameof(FillStyle));
            }
        }

        /// <summary>
        /// Gets or sets the interpolation mode.
        /// </summary>
        public LVInterpolation Interpolation
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter<LVInterpolation>(
                    () =>
                    {
                        // Reads through View, which is ProxiedObject cast to Plot, rather than
                        // casting ProxiedObject directly as the other properties do.
                        var lineStep = PlotHelpers.GetInterpolation((RenderablePlot)View);

                        if (lineStep == LineStep.HorizontalStep)
                        {
                            return LVInterpolation.StepwiseHorizontal;
                        }
                        else if (lineStep == LineStep.VerticalStep)
                        {
                            return LVInterpolation.StepwiseVertical;
                        }
                        else if (lineStep == LineStep.CenteredHorizontalStep)
                        {
                            return LVInterpolation.StepwiseHorizontallyCentered;
                        }

                        // LineStep.None, and any step not listed above, reports Linear.
                        return LVInterpolation.Linear;
                    });
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                ForceInvokeSetter(
                    () =>
                    {
                        if (value == LVInterpolation.StepwiseHorizontal)
                        {
                            PlotHelpers.SetInterpolation((RenderablePlot)View, LineStep.HorizontalStep);
                        }
                        else if (value == LVInterpolation.StepwiseVertical)
                        {
                            PlotHelpers.SetInterpolation((RenderablePlot)View, LineStep.VerticalStep);
                        }
                        else if (value == LVInterpolation.StepwiseHorizontallyCentered)
                        {
                            PlotHelpers.SetInterpolation((RenderablePlot)View, LineStep.CenteredHorizontalStep);
                        }
                        else
                        {
                            // Linear and every other unmatched value map to LineStep.None, so
                            // Linear survives a round trip: it is set as None and read back as
                            // Linear.
                            PlotHelpers.SetInterpolation((RenderablePlot)View, LineStep.None);
                        }
                    }, nameof(Interpolation));
            }
        }

        /// <summary>
        /// Casts ProxiedObject to Plot on each access; both Interpolation accessors depend on it,
        /// and the cast throws if the proxied object is not a Plot.
        /// </summary>
        internal Plot View => (Plot)ProxiedObject;
    }
}
