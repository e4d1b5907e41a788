using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Provides helper methods for dealing with IRenderableGraphModel instances
    /// </summary>
    public static class RenderableGraphExtensions
    {
        /// <summary>
        /// The palette holds eight colours. GetRendererForPlot builds one default renderer per
        /// colour, so this count sets how many default renderers a graph receives.
        /// </summary>
        private static readonly ReadOnlyCollection<SMColor> DefaultPlotColors = new ReadOnlyCollection<SMColor>(new[] 
        { 
		    // Red
		    new SMColor(255 /* Alpha */, 150 /* Red */, 036 /* Green */, 040 /* Blue */), 
		    // DodgerBlue
		    new SMColor(255 /* Alpha */, 000 /* Red */, 142 /* Green */, 228 /* Blue */), 
		    // Tan
		    new SMColor(255 /* Alpha */, 226 /* Red */, 182 /* Green */, 131 /* Blue */), 
		    // Olive
		    new SMColor(255 /* Alpha */, 183 /* Red */, 172 /* Green */, 031 /* Blue */), 
		    // LightBlue
		    new SMColor(255 /* Alpha */, 174 /* Red */, 220 /* Green */, 239 /* Blue */),
		    // Lavender
		    new SMColor(255 /* Alpha */, 160 /* Red */, 139 /* Green */, 176 /* Blue */),
		    // DimGray
		    new SMColor(255 /* Alpha */, 127 /* Red */, 127 /* Green */, 127 /* Blue */),
		    // Brown
		    new SMColor(255 /* Alpha */, 145 /* Red */, 104 /* Green */, 092 /* Blue */)
	    });

        /// <summary>
        /// Default point shapes, exposed as a shared read-only list.
        /// </summary>
        private static readonly ReadOnlyCollection<PointShape> DefaultPlotPointShapes = new ReadOnlyCollection<PointShape>(new[] { PointShape.Ellipse, PointShape.Rectangle, PointShape.Diamond, PointShape.Cross });

        /// <summary>
        /// Gets a read only collection of default <see cref="SMColor"/>s that can be used for plots.
        /// </summary>
        public static ReadOnlyCollection<SMColor> GetDefaultPlotColors(this IRenderableGraphModel model)
        {
            // Every graph gets the same shared instance. The model argument exists only so this
            // can be called as an extension method.
            return DefaultPlotColors;
        }

        /// <summary>
        /// Gets a read only collection of default <see cref="PointShape"/>s that can be used for plots.
        /// </summary>
        public static ReadOnlyCollection<PointShape> GetDefaultPlotPointShapes(this IRenderableGraphModel model)
        {
            return DefaultPlotPointShapes;
        }

        /// <summary>
        /// Gets the renderer of a plot from the plot's owner (the graph's plot commands ask a plot's owner so): the owner is
        /// the <see cref="IRenderableGraphModel"/> of the <see cref="RenderablePlotModel"/>.
        /// </summary>
        /// <param name="owner">The plot's owner, its graph.</param>
        /// <param name="plotModel">The plot.</param>
        public static PlotRendererModel GetRendererForPlot(this Element owner, PlotBaseModel plotModel)
        {
            return ((IRenderableGraphModel)owner).GetRendererForPlot((RenderablePlotModel)plotModel);
        }

        /// <summary>
        /// Gets the <see cref="PlotRendererModel"/> that is appropriate for the specified <paramref name="plotModel"/>
        /// using its current plot index and renderer property settings.
        /// </summary>
        /// <param name="graphModel">The IRenderableGraphModel</param>
        /// <param name="plotModel">The plot to get the renderer to use.</param>
        public static PlotRendererModel GetRendererForPlot(this IRenderableGraphModel graphModel, RenderablePlotModel plotModel)
        {
            // A renderer set on the plot itself always wins over the graph's list.
            if (plotModel.HasRendererSet())
                return plotModel.Renderer;

            // Plots reuse the graph's renderers in a cycle by plot index. With 3 renderers, the
            // plot at index 4 uses renderer 1. A plot not in Plots has index -1, which gives a
            // negative remainder and so an invalid index.
            if (graphModel.Renderers.Count > 0)
                return graphModel.Renderers[graphModel.Plots.IndexOf(plotModel) % graphModel.Renderers.Count];

            // cannot rely on arrays for default LineRenderers since graph control currently does not
            // support persistence of arrays.

            var dynamicPlotRenderers = DefaultPlotColors.Select(color => new PlotRendererModel()
            {
                LineStroke = new SMSolidColorBrush(color)
            }).ToList();

            // if the graph is in a document, a transaction probably shouldn't be started here..
            // but calling AddRange whenever the Renderer is going to be used is so common, a transaction
            // is being created on the user's behalf in case no transaction was previously created.
            // Since the number of times this should run for a single graph model should be
            // zero, it should not be a significant performance hit, so developer convenience wins out..

            // also note that since plot renderers are created on initialization, the transaction shouldn't
            // also cause changes to a graph's snapshot that wouldn't be otherwise lost when changing plot snapshots
            if (graphModel.TransactionManager == null || graphModel.TransactionManager.ShouldBeginTransaction() == BeginTransactionState.NotAllowed ||
                graphModel.TransactionManager.ShouldBeginTransaction() == BeginTransactionState.Ignore)
            {
                // No transaction is started when there is no manager, or when it reports
                // NotAllowed or Ignore.
                graphModel.Renderers.AddRange(dynamicPlotRenderers);
            }
            else
            {
                using (var transaction = graphModel.TransactionManager.BeginTransaction("initializing default plot renderers", TransactionPurpose.SourceModelChange))
                {
                    graphModel.Renderers.AddRange(dynamicPlotRenderers);
                    // The renderers are added and committed as one source-model change.
                    transaction.Commit();
                }
            }

            // The renderer returned is chosen by the plot's index, as on later calls.
            var plotIndex = graphModel.Plots.IndexOf(plotModel);
            return plotIndex < 0 ? dynamicPlotRenderers.First() : dynamicPlotRenderers[plotIndex % dynamicPlotRenderers.Count];
        }
    }
}
