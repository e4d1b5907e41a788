using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Manages the plots and axes of a polar graph; horizontal orientation means the angular axis
    /// and vertical means the radius axis.
    /// </summary>
    internal sealed class PolarGraphComponentManager : GraphComponentManager<PolarPlot, IScale>
    {
        /// <summary>
        /// The plot collection is a PolarPlotCollection and the axis collection a
        /// NotifyingCollection of IScale, which is what PolarPlots and PolarAxes assert when they
        /// cast.
        /// </summary>
        public PolarGraphComponentManager(string logCategory, IGraphComponentManagerTarget parent) :
            base(logCategory, parent, new PolarPlotCollection(), new NotifyingCollection<IScale>(), true)
        {
        }

        /// <summary>
        /// Gets the strongly typed plots.
        /// </summary>
        // We want to indicate that Plots is of a specific type. Downcasting is considered bad practice
        // and is therefore shadowed with a strongly typed version of the plots.
        public PolarPlotCollection PolarPlots
        {
            get { return Plots.AssertType<PolarPlotCollection>(); }
        }

        /// <summary>
        /// Gets the strongly typed axes.
        /// </summary>
        // We want to indicate that Axes is of a specific type. Downcasting is considered bad practice
        // and is therefore shadowed with a strongly typed version of the axes.
        public NotifyingCollection<IScale> PolarAxes
        {
            get { return Axes.AssertType<NotifyingCollection<IScale>>(); }
        }

        /// <summary>
        /// Creates a new plot.
        /// </summary>
        protected override PolarPlot CreatePlot()
        {
            return new PolarPlot();
        }

        /// <summary>
        /// Creates a new polar axis.
        /// </summary>
        protected override IScale CreateAxis(Orientation orientation)
        {
            // The angular axis gets 13 labeled major divisions and 1 minor division between each
            // pair of majors; any other orientation yields a radius axis.
            return orientation == Orientation.Horizontal ? (IScale) new PolarAngularAxis
            {
                MajorDivisions = new AngularRangeLabeledDivisions {Mode = RangeDivisionsMode.CreateCountMode(13), TickSize = new Size(1.25, 12)},
                MinorDivisions = new RangeDivisions {Mode = RangeDivisionsMode.CreateCountMode(1), TickSize = new Size(1.25, 6)},
            }.AssertType<IScale>() : new PolarRadiusAxis();
        }

        protected override Orientation? GetScaleOrientation(IScaleObserver scaleObserver)
        {
            // Returns null for a scale that is neither a polar angular axis nor a polar radius
            // axis, so it gets no orientation.
            return scaleObserver.Value is PolarAngularAxis ? (Orientation?) Orientation.Horizontal :
                   scaleObserver.Value is PolarRadiusAxis ? (Orientation?) Orientation.Vertical :
                                                            null;
        }

        protected override PlotObserverBase<PolarPlot> CreateDefaultPlotObserver(PlotObserverCollection allPlots)
        {
            return new RenderablePlotObserver<PolarPlot>(Parent, allPlots);
        }

        protected override void UpdatePlotObserver(PolarPlot plot, ref PlotObserverBase<PolarPlot> plotObserver)
        {
            // The first call creates the observer; later calls reuse it, which requires it to be
            // the RenderablePlotObserver made here or by CreateDefaultPlotObserver.
            if (plotObserver == null) plotObserver = new RenderablePlotObserver<PolarPlot>(Parent, plot);
            else plotObserver.AssertType<RenderablePlotObserver<PolarPlot>>().UpdatePlot(plot);
        }

        /// <summary>
        /// oldScale is null on first creation, otherwise it is the scale the observer held before
        /// the update.
        /// </summary>
        protected override void UpdateScaleObserver(IScale scale, ref IScaleObserver scaleObserver, out IScale oldScale)
        {
            if (scaleObserver == null)
            {
                oldScale = null;
                scaleObserver = new ScaleObserver(Parent, scale);
            }
            else
            {
                oldScale = scaleObserver.Value;
                scaleObserver.AssertType<ScaleObserver>().UpdateScale(scale);
            }
        }

        protected override void UpdatePlotScales(PlotObserverBase<PolarPlot> plotObserver, IScaleObserver[] scaleObservers)
        {
            plotObserver.AssertType<RenderablePlotObserver<PolarPlot>>().UpdateScales(scaleObservers);
        }

        protected override IEnumerable<IScale> GetReferencedScales(PlotObserverBase<PolarPlot> plotObserver)
        {
            // Plot observers here report no referenced scales.
            return new IScale[0];
        }
    }
}
