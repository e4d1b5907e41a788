/*
 * Creates and tracks the plots and axes of a Smith graph for the shared graph component manager
 * base. It supplies Smith plots, makes an imaginary axis for vertical and a real axis for
 * horizontal, and maps each axis back to its orientation. Plot observers render through the parent
 * cast to IRenderableGraph, and scale observers query through it cast to IQueryableGraph. Existing
 * observers are reused by swapping in the new plot or scale rather than being rebuilt.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
  /// <summary>
  /// Graph component manager for the smith plot.
  /// </summary>
  internal sealed class SmithGraphComponentManager : GraphComponentManager<SmithPlot, IScale>
  {
    #region Constructors

    public SmithGraphComponentManager(string logCategory, IGraphComponentManagerTarget parent)
      : base(logCategory, parent, new SmithPlotCollection(), new NotifyingCollection<IScale>(), true)
    {
    }

    #endregion

    #region Properties

    public SmithPlotCollection SmithPlots
    {
      // The constructor passes a SmithPlotCollection as the plot collection, so this assertion
      // holds.
      get { return Plots.AssertType<SmithPlotCollection>(); }
    }

    public NotifyingCollection<IScale> SmithAxes
    {
      get { return Axes.AssertType<NotifyingCollection<IScale>>(); }
    }

    #endregion

    #region Overrides

    #region Generate child components

    protected override SmithPlot CreatePlot()
    {
      return new SmithPlot();
    }

    protected override IScale CreateAxis(Orientation orientation)
    {
      IScale axis;

      // Vertical gets the imaginary axis; any other orientation gets the real axis.
      if (orientation == Orientation.Vertical)
        axis = new SmithImaginaryAxis();
      else
        axis = new SmithRealAxis().AssertType<IScale>();

      return axis;
    }

    protected override Orientation? GetScaleOrientation(IScaleObserver scaleObserver)
    {
      if (scaleObserver.Value is SmithImaginaryAxis)
        return Orientation.Vertical;
      if (scaleObserver.Value is SmithRealAxis)
        return Orientation.Horizontal;

      // Scales of any other type report no orientation.
      return null;
    }

    #endregion

    #region Plot observers

    protected override PlotObserverBase<SmithPlot> CreateDefaultPlotObserver(PlotObserverCollection allPlots)
    {
      return new RenderablePlotObserver<SmithPlot>((IRenderableGraph)Parent, allPlots);
    }

    protected override void UpdatePlotObserver(SmithPlot plot, ref PlotObserverBase<SmithPlot> plotObserver)
    {
      // The first call creates the observer; later calls keep it and hand it the new plot.
      if (plotObserver == null)
      {
        plotObserver = new RenderablePlotObserver<SmithPlot>((IRenderableGraph)Parent, plot);
      }
      else
      {
        var pob = plotObserver.AssertType<RenderablePlotObserver<SmithPlot>>();
        pob.UpdatePlot(plot);
      }
    }

    #endregion

    #region Scale observers

    protected override void UpdateScaleObserver(IScale scale, ref IScaleObserver scaleObserver, out IScale oldScale)
    {
      if (scaleObserver == null)
      {
        oldScale = null;
        scaleObserver = new ScaleObserver((IQueryableGraph)Parent, scale);
      }
      else
      {
        // The previous scale is captured before the observer is pointed at the new one, so the
        // caller can detach it.
        oldScale = scaleObserver.Value;
        scaleObserver.AssertType<ScaleObserver>().UpdateScale(scale);
      }
    }

    protected override void UpdatePlotScales(PlotObserverBase<SmithPlot> plotObserver, IScaleObserver[] scaleObservers)
    {
      plotObserver.AssertType<RenderablePlotObserver<SmithPlot>>().UpdateScales(scaleObservers);
    }

    protected override IEnumerable<IScale> GetReferencedScales(PlotObserverBase<SmithPlot> plotObserver)
    {
      // Smith plots report no referenced scales.
      yield break;
    }

    #endregion

    #endregion
  }
}
