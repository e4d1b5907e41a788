/*
 * Base for graph view models whose plots draw through renderers: when a run finishes, it copies
 * the runtime plot's renderer settings back into the plot model so the design-time model matches
 * what the run showed.
 */
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Controls.SourceModel.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.Design;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    public abstract class RenderableGraphViewModel : GraphBaseViewModel
    {
        protected RenderableGraphViewModel(Element model)
            : base(model)
        {
        }

        /// <summary>
        /// Acts only when the runtime plot has a renderer; the casts assume a RenderablePlot and a
        /// RenderablePlotModel and throw otherwise.
        /// </summary>
        protected override void UpdatePlotModelOnRunFinished(PlotBaseModel plotBaseModel, IPlot runtimePlot)
        {
            var renderablePlot = (RenderablePlot)runtimePlot;
            if (renderablePlot.Renderer != null)
            {
                var renderablePlotModel = (RenderablePlotModel)plotBaseModel;
                // Clear the renderer sub objects.
                renderablePlotModel.Renderer.ClearProperty(PlotRendererModel.AreaBaselineSymbol);
                renderablePlotModel.Renderer.ClearProperty(PlotRendererModel.AreaFillSymbol);
                renderablePlotModel.Renderer.ClearProperty(PlotRendererModel.BarBaselineSymbol);
                renderablePlotModel.Renderer.ClearProperty(PlotRendererModel.BarFillSymbol);
                renderablePlotModel.Renderer.ClearProperty(PlotRendererModel.LineStrokeSymbol);
                renderablePlotModel.Renderer.ClearProperty(PlotRendererModel.LineThicknessSymbol);
                renderablePlotModel.Renderer.ClearProperty(PlotRendererModel.PointFillSymbol);
                renderablePlotModel.Renderer.ClearProperty(PlotRendererModel.PointShapeSymbol);

                // Runs after the eight clears, so none of the earlier values of those properties
                // are kept before the runtime renderer is copied in.
                renderablePlotModel.Renderer.UpdateFromRenderer(renderablePlot.Renderer);
            }
        }

    }
}
