// Written new: declared nowhere in the tree; MixedGraph creates it and calls MixedPlots, MixedAxes, GetPlot and the
// members of GraphComponentManager. Built like the cartesian manager beside it: a mixed plot stands for an analog or a
// digital plot, and its scales are those of the plot it stands for.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Supplies the mixed graph's plots, axes and their observers to the GraphComponentManager
    /// base, passing the cartesian cases to CartesianGraphComponentManager's static helpers and
    /// treating a DigitalAxis as the vertical scale.
    /// </summary>
    internal sealed class MixedGraphComponentManager : GraphComponentManager<MixedPlot, IScale>
    {
        /// <summary>
        /// MixedPlots asserts Plots back to MixedPlotCollection, which holds only while the base
        /// exposes the collection created here as Plots.
        /// </summary>
        public MixedGraphComponentManager(string logCategory, IGraphComponentManagerTarget parent)
            : base(logCategory, parent, new MixedPlotCollection(), new NotifyingCollection<IScale>(), true)
        {
        }

        public MixedPlotCollection MixedPlots => Plots.AssertType<MixedPlotCollection>();

        public NotifyingCollection<IScale> MixedAxes => Axes;

        /// <summary>
        /// Parent is asserted to be a MixedGraph, so this manager works only under that parent;
        /// CreateAxis and the plot observers read the graph through this property.
        /// </summary>
        private MixedGraph Graph => Parent.AssertType<MixedGraph>();

        protected override MixedPlot CreatePlot()
        {
            return new MixedPlot();
        }

        /// <summary>
        /// The vertical default is the graph's digital axis; the horizontal default is a cartesian axis.
        /// </summary>
        protected override IScale CreateAxis(Orientation orientation)
        {
            // Only a vertical request can get the digital axis. When the graph has none, or the
            // request is horizontal, a new double axis is made with hidden labels and named from
            // the orientation plus " Axis", for example "Vertical Axis".
            var digitalAxis = orientation == Orientation.Vertical ? Graph.DigitalAxis : null;
            return digitalAxis != null
                ? (IScale)digitalAxis
                : new Axis<double>(orientation + LocalizationHelpers.NotLocalized(" Axis"), orientation) { LabelVisibility = Visibility.Collapsed };
        }

        protected override Orientation? GetScaleOrientation(IScaleObserver scaleObserver)
        {
            // The observer is unwrapped first so that the type test sees the scale itself: a
            // DigitalAxis counts as vertical, a cartesian axis reports its own orientation, and
            // any other scale gives null.
            var scale = scaleObserver.UnwrapObserver();
            if (scale is DigitalAxis)
            {
                return Orientation.Vertical;
            }

            return (scale as ICartesianAxis)?.Orientation;
        }

        protected override PlotObserverBase<MixedPlot> CreateDefaultPlotObserver(PlotObserverCollection allPlots)
        {
            return new MixedPlotObserver(Graph, allPlots);
        }

        protected override void UpdatePlotObserver(MixedPlot plot, ref PlotObserverBase<MixedPlot> plotObserver)
        {
            // The first call builds the observer for this plot, and later calls only retarget the
            // existing one, which must be a MixedPlotObserver for the assertion to pass.
            if (plotObserver == null)
            {
                plotObserver = new MixedPlotObserver(Graph, plot);
            }
            else
            {
                plotObserver.AssertType<MixedPlotObserver>().UpdatePlot(plot);
            }
        }

        protected override void UpdateScaleObserver(IScale scale, ref IScaleObserver scaleObserver, out IScale oldScale)
        {
            var digitalAxis = scale as DigitalAxis;
            // A digital axis gets its own observer only when none exists yet. A digital axis that
            // already has an observer, and every other scale, goes to the cartesian helper, which
            // must assign oldScale because it is an out parameter.
            if (digitalAxis != null && scaleObserver == null)
            {
                oldScale = null;
                scaleObserver = new DigitalAxisObserver(Parent, digitalAxis);
                return;
            }

            CartesianGraphComponentManager.UpdateScaleObserver(scale, ref scaleObserver, out oldScale, Parent, AllPlots, LogCategory);
        }

        protected override void UpdatePlotScales(PlotObserverBase<MixedPlot> plotObserver, IScaleObserver[] scaleObservers)
        {
            plotObserver.AssertType<MixedPlotObserver>().UpdateScales(scaleObservers);
        }

        protected override IEnumerable<IScale> GetReferencedScales(PlotObserverBase<MixedPlot> plotObserver)
        {
            // Only an analog Plot contributes scales: for any other ActualPlot the cast gives null
            // and nothing is yielded, and each null scale is skipped.
            var analogPlot = plotObserver.Plot.ActualPlot as Plot;
            if (analogPlot?.HorizontalScale != null)
            {
                yield return analogPlot.HorizontalScale;
            }

            if (analogPlot?.VerticalScale != null)
            {
                yield return analogPlot.VerticalScale;
            }
        }

        protected override ChangeKinds GetPlotChangeKind(PlotObserverBase<MixedPlot> plotObserver, ObservedChangeEventArgs e)
        {
            // The cartesian helper is asked first, and a null result falls back to the base
            // classification.
            var changeKind = CartesianGraphComponentManager.TryGetPlotChangeKind(AllPlots, AllScales, plotObserver.Plot.ActualPlot as Plot, e, LogCategory);
            return changeKind ?? base.GetPlotChangeKind(plotObserver, e);
        }

        protected override ChangeKinds GetScaleChangeKind(IScaleObserver scaleObserver, ObservedChangeEventArgs e)
        {
            // Only CartesianScaleObserver instances are offered to the cartesian helper, so a
            // DigitalAxisObserver or any other observer goes straight to the base.
            var changeKind = scaleObserver is CartesianScaleObserver ? CartesianGraphComponentManager.TryGetScaleChangeKind(scaleObserver, e, AllPlots, LogCategory) : null;
            return changeKind ?? base.GetScaleChangeKind(scaleObserver, e);
        }
    }
}
