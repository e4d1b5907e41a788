// Written new: declared nowhere in the tree; DigitalGraph creates it and calls DigitalPlots, DigitalAxes and the
// members of GraphComponentManager. Built like the polar and Smith managers beside it.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Manages a digital graph's plots and axes: vertical scales are digital axes, every other
    /// scale is treated as horizontal, and each plot gets a renderable plot observer that is
    /// created once and then re-pointed at later plots.
    /// </summary>
    internal sealed class DigitalGraphComponentManager : GraphComponentManager<DigitalPlot, IScale>
    {
        public DigitalGraphComponentManager(string logCategory, IGraphComponentManagerTarget parent)
            : base(logCategory, parent, new DigitalPlotCollection(), new NotifyingCollection<IScale>(), true)
        {
        }

        /// <summary>
        /// The constructor hands the base a DigitalPlotCollection, so Plots is expected to be that
        /// collection when it is viewed as this type.
        /// </summary>
        public DigitalPlotCollection DigitalPlots => Plots.AssertType<DigitalPlotCollection>();

        public NotifyingCollection<IScale> DigitalAxes => Axes;

        protected override DigitalPlot CreatePlot()
        {
            return new DigitalPlot();
        }

        /// <summary>
        /// The digital axis is the vertical axis; the horizontal axis is a cartesian axis, as DigitalGraph's
        /// GetOrientationCore reads them.
        /// </summary>
        protected override IScale CreateAxis(Orientation orientation)
        {
            // The horizontal axis is named from the orientation, so Orientation.Horizontal gives
            // "Horizontal Axis", and its labels start collapsed.
            return orientation == Orientation.Vertical
                ? (IScale)new DigitalAxis()
                : new Axis<double>(orientation + LocalizationHelpers.NotLocalized(" Axis"), orientation) { LabelVisibility = Visibility.Collapsed };
        }

        protected override Orientation? GetScaleOrientation(IScaleObserver scaleObserver)
        {
            // Only a DigitalAxis counts as vertical; any other scale, the horizontal Axis<double>
            // included, reports Horizontal, so this never returns null.
            return scaleObserver.UnwrapObserver() is DigitalAxis ? Orientation.Vertical : Orientation.Horizontal;
        }

        protected override PlotObserverBase<DigitalPlot> CreateDefaultPlotObserver(PlotObserverCollection allPlots)
        {
            return new RenderablePlotObserver<DigitalPlot>(Parent, allPlots);
        }

        protected override void UpdatePlotObserver(DigitalPlot plot, ref PlotObserverBase<DigitalPlot> plotObserver)
        {
            // On the first update no observer exists yet and one is created for the plot; after
            // that the same observer is kept and given the new plot.
            if (plotObserver == null)
            {
                plotObserver = new RenderablePlotObserver<DigitalPlot>(Parent, plot);
            }
            else
            {
                plotObserver.AssertType<RenderablePlotObserver<DigitalPlot>>().UpdatePlot(plot);
            }
        }

        protected override void UpdateScaleObserver(IScale scale, ref IScaleObserver scaleObserver, out IScale oldScale)
        {
            var digitalAxis = scale as DigitalAxis;
            // For a new observer, the observer type follows the scale: a DigitalAxis gets a
            // DigitalAxisObserver, any other scale a ScaleObserver.
            if (scaleObserver == null)
            {
                oldScale = null;
                scaleObserver = digitalAxis != null ? new DigitalAxisObserver(Parent, digitalAxis) : new ScaleObserver(Parent, scale);
            }
            else
            {
                // oldScale reports the scale the observer held before the update; it is null only
                // when the observer was just created.
                oldScale = scaleObserver.Value;
                scaleObserver.AssertType<ScaleObserver>().UpdateScale(scale);
            }
        }

        /// <summary>
        /// The signals of a digital plot share its scales.
        /// </summary>
        protected override void UpdatePlotScales(PlotObserverBase<DigitalPlot> plotObserver, IScaleObserver[] scaleObservers)
        {
            plotObserver.AssertType<RenderablePlotObserver<DigitalPlot>>().UpdateScales(scaleObservers);
            plotObserver.Plot.UpdateSignalPlotScales(scaleObservers);
        }

        protected override IEnumerable<IScale> GetReferencedScales(PlotObserverBase<DigitalPlot> plotObserver)
        {
            return Enumerable.Empty<IScale>();
        }
    }
}
