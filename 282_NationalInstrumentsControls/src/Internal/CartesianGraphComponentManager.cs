/*
 * Cartesian form of the graph component manager: it creates default Plot and double-valued Axis
 * components, wraps plots and scales in Cartesian observers, lists the scales a plot references,
 * and classifies property changes. It keeps each CartesianScaleObserver's ActualOrientation
 * current through CartesianAxisOrientationHelper. It does this when a scale observer is created or
 * updated, when an axis's Orientation changes, when a plot's HorizontalScale or VerticalScale
 * changes, and after the plot collection changes. Public static versions take the plot and scale
 * collections and the log category as arguments; the instance overrides forward this manager's
 * own.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    internal class CartesianGraphComponentManager : GraphComponentManager<Plot, ICartesianAxis>
    {
        /// <summary>
        /// Starts with new empty plot and axis collections and registers the axes.
        /// </summary>
        public CartesianGraphComponentManager(string logCategory, IGraphComponentManagerTarget parent) :
            this(logCategory, parent, new PlotCollection(), new AxisCollection(), true)
        {
        }

        public CartesianGraphComponentManager(string logCategory, IGraphComponentManagerTarget parent, PlotCollection plots, AxisCollection axes, bool registerAxes = true) :
            base(logCategory, parent, plots, axes, registerAxes)
        {
            // CollectionChanging is used so the handler can queue a callback that runs only once
            // the change has completed.
            plots.CollectionChanging += OnPlotsCollectionChanging;
        }
        
        /// <summary>
        /// AssertType fails if the base collection is not a PlotCollection; the constructors always
        /// pass one.
        /// </summary>
        public PlotCollection CartesianPlots => Plots.AssertType<PlotCollection>();

        public AxisCollection CartesianAxes => Axes.AssertType<AxisCollection>();

        protected override Plot CreatePlot()
        {
            return new Plot();
        }

        protected override ICartesianAxis CreateAxis(Orientation orientation)
        {
            // The axis name is the orientation's enum name followed by " Axis", for example
            // "Vertical Axis", and its label is collapsed.
            return new Axis<double>(orientation + LocalizationHelpers.NotLocalized(" Axis"), orientation)
            {
                LabelVisibility = Visibility.Collapsed
            };
        }

        protected override Orientation? GetScaleOrientation(IScaleObserver scaleObserver)
        {
            return GetScaleObserverOrientation(scaleObserver);
        }

        /// <summary>
        /// Reports the usage-derived ActualOrientation rather than the axis's declared Orientation;
        /// the observer must be a CartesianScaleObserver.
        /// </summary>
        public static Orientation? GetScaleObserverOrientation(IScaleObserver scaleObserver)
        {
            return scaleObserver.AssertType<CartesianScaleObserver>().ActualOrientation;
        }

        protected override PlotObserverBase<Plot> CreateDefaultPlotObserver(PlotObserverCollection allPlots)
        {
            // The cast throws InvalidCastException if Parent is not an IRenderableGraph.
            return new RenderablePlotObserver<Plot>((IRenderableGraph)Parent, allPlots, ObserverConstants.DefaultCartesianPlotProperties);
        }

        protected override void UpdatePlotObserver(Plot plot, ref PlotObserverBase<Plot> plotObserver)
        {
            // The first call creates the observer; later calls keep the same observer and point it
            // at the given plot.
            if (plotObserver == null)
            {
                plotObserver = new CartesianPlotObserver(Parent, plot);
            }
            else
            {
                var plotObsv = plotObserver.AssertType<CartesianPlotObserver>();
                plotObsv.UpdatePlot(plot);
            }
        }

        /// <summary>
        /// oldScale is null when a new observer is created, and otherwise holds the scale the
        /// observer watched before. ActualOrientation is recomputed only when the scale is an
        /// ICartesianAxis. The ref parameter is set last, so the caller always gets the observer
        /// that was created or updated.
        /// </summary>
        public static void UpdateScaleObserver(IScale scale, ref IScaleObserver scaleObserver, out IScale oldScale, IGraphComponentManagerTarget parent, PlotObserverCollection allPlots, string logCategory)
        {
            var cartesianScaleObserver = scaleObserver.AssertTypeOrNull<CartesianScaleObserver>();
            if (cartesianScaleObserver == null)
            {
                oldScale = null;
                cartesianScaleObserver = new CartesianScaleObserver(parent, scale);
            }
            else
            {
                oldScale = cartesianScaleObserver.Scale;
                cartesianScaleObserver.AssertType<CartesianScaleObserver>().UpdateScale(scale);
            }

            var cartesianAxis = scale as ICartesianAxis;
            if (cartesianAxis != null)
            {
                cartesianScaleObserver.ActualOrientation = CartesianAxisOrientationHelper.CalculateActualOrientation(cartesianAxis, allPlots, logCategory);
            }

            scaleObserver = cartesianScaleObserver;
        }

        protected override void UpdateScaleObserver(IScale scale, ref IScaleObserver scaleObserver, out IScale oldScale)
        {
            UpdateScaleObserver(scale, ref scaleObserver, out oldScale, Parent, AllPlots, LogCategory);
        }

        protected override void UpdatePlotScales(PlotObserverBase<Plot> plotObserver, IScaleObserver[] scaleObservers)
        {
            plotObserver.AssertType<CartesianPlotObserver>().UpdateScales(scaleObservers);
        }

        /// <summary>
        /// Yields zero, one or two scales, horizontal first, and skips unassigned ones.
        /// </summary>
        protected override IEnumerable<IScale> GetReferencedScales(PlotObserverBase<Plot> plotObserver)
        {
            var plot = plotObserver.Plot;

            // Capture referenced scales now so that we return reference to actually referenced scale (not one that could possibly change later).
            var xScale = plot.HorizontalScale;

            if (xScale != null)
            {
                yield return xScale;
            }

            var yScale = plot.VerticalScale;

            if (yScale != null)
            {
                yield return yScale;
            }
        }

        /// <summary>
        /// Returns null for a null plot or for any change other than a HorizontalScale or
        /// VerticalScale property change, so callers can fall back to their own handling. A scale
        /// reassignment counts as a Data change.
        /// </summary>
        public static ChangeKinds? TryGetPlotChangeKind(PlotObserverCollection allPlots, ScaleObserverCollection allScales, Plot plot, ObservedChangeEventArgs e, string logCategory)
        {
            if (plot == null)
            {
                return null;
            }

            if (e.Source == ObservedChangeSource.ComponentProperty && "HorizontalScale".OrdinalEqual(e.MemberName))
            {
                // OldValue is null when the plot had no scale in this position before the change.
                var oldScale = e.GetValueChangedEventArgs().OldValue.AssertTypeOrNull<ICartesianAxis>();

                RecalculateActualOrientationIfNecessary(allPlots, allScales, oldScale, plot.HorizontalScale, Orientation.Horizontal, logCategory);

                return ChangeKinds.Data;
            }
            else if (e.Source == ObservedChangeSource.ComponentProperty && "VerticalScale".OrdinalEqual(e.MemberName))
            {
                var oldScale = e.GetValueChangedEventArgs().OldValue.AssertTypeOrNull<ICartesianAxis>();

                RecalculateActualOrientationIfNecessary(allPlots, allScales, oldScale, plot.VerticalScale, Orientation.Vertical, logCategory);

                return ChangeKinds.Data;
            }

            return null;
        }

        protected override ChangeKinds GetPlotChangeKind(PlotObserverBase<Plot> plotObserver, ObservedChangeEventArgs e)
        {
            var changeKind = TryGetPlotChangeKind(AllPlots, AllScales, plotObserver.Plot, e, LogCategory);
            // A null result defers to the base classification.
            return changeKind ?? base.GetPlotChangeKind(plotObserver, e);
        }

        /// <summary>
        /// An axis Orientation change only recomputes that one observer's ActualOrientation and
        /// needs no redraw itself (None). A change to ActualOrientation is classified by the second
        /// branch as VisualAndData. Any other change, or a null observer, gives null.
        /// </summary>
        public static ChangeKinds? TryGetScaleChangeKind(IScaleObserver scaleObserver, ObservedChangeEventArgs e, PlotObserverCollection allPlots, string logCategory)
        {
            if (scaleObserver == null)
            {
                return null;
            }

            if (e.Source == ObservedChangeSource.ComponentProperty && "Orientation".OrdinalEqual(e.MemberName))
            {
                var cartesianScaleObserver = scaleObserver.AssertType<CartesianScaleObserver>();
                // Only this axis is recomputed, since its declared Orientation affects only its
                // own fallback and early exit.
                var actualOrientation = CartesianAxisOrientationHelper.CalculateActualOrientation(cartesianScaleObserver.Scale.AssertType<ICartesianAxis>(), allPlots, logCategory);
                cartesianScaleObserver.ActualOrientation = actualOrientation;
                return ChangeKinds.None;
            }
            else if (e.Source == ObservedChangeSource.ObserverProperty && "ActualOrientation".OrdinalEqual(e.MemberName))
            {
                return ChangeKinds.VisualAndData;
            }

            return null;
        }

        protected override ChangeKinds GetScaleChangeKind(IScaleObserver scaleObserver, ObservedChangeEventArgs e)
        {
            var changeKind = TryGetScaleChangeKind(scaleObserver, e, AllPlots, LogCategory);
            return changeKind ?? base.GetScaleChangeKind(scaleObserver, e);
        }

        private void OnPlotsCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
        {
            // The full recalculation is deferred until the collection change completes, so it runs
            // against the finished change rather than a pending one.
            e.AddChangeCompleteCallback(() => CartesianAxisOrientationHelper.RecalculateActualOrientation(nameof(Plots), LogCategory, AllScales, AllPlots));
        }

        /// <summary>
        /// Example: a plot with no vertical scale is given axis A whose observer already reports
        /// Vertical, so nothing is recalculated. If A's observer is missing or reports Horizontal,
        /// every Cartesian scale is recalculated.
        /// </summary>
        private static void RecalculateActualOrientationIfNecessary(PlotObserverCollection allPlots, ScaleObserverCollection allScales, ICartesianAxis oldScale, ICartesianAxis newScale, Orientation expectedOrientation, string logCategory)
        {
            var recalculateActualOrientation = true;

            // If the new scale is null, the previous scale may no longer be used in this orientation, so recalculate.
            // If a previous scale existed, it has been replaced and its usage may have changed, so recalculate.
            // Otherwise a scale was newly assigned, and only needs recalculating if its actual orientation is not the expected one.
            if (newScale == null)
            {
                recalculateActualOrientation = true;
            }
            else if (oldScale != null)
            {
                recalculateActualOrientation = true;
            }
            else
            {
                // A scale with no observer in the collection leaves the flag set, so all scales
                // are recalculated.
                var newScaleObserverIndex = allScales.IndexOf(newScale);
                var newScaleObserver = newScaleObserverIndex < 0 ? null : allScales[newScaleObserverIndex].AssertType<CartesianScaleObserver>();

                if (newScaleObserver != null)
                {
                    if (newScaleObserver.ActualOrientation == expectedOrientation)
                    {
                        recalculateActualOrientation = false;
                    }
                }
            }

            if (recalculateActualOrientation)
            {
                // Every Cartesian scale is recalculated, not just the new one, because the scale
                // that was replaced may now be used differently.
                CartesianAxisOrientationHelper.RecalculateActualOrientation("plot scale", logCategory, allScales, allPlots);
            }
        }
    }
}
