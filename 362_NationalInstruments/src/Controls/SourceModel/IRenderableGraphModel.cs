using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Public Interface used to model Graphs. 
    /// </summary>
    public interface IRenderableGraphModel : IGraphModel
    {
        /// <summary>
        /// The selected plot of this model.
        /// </summary>
        RenderablePlotModel SelectedPlot { get; set; }

        /// <summary>
        /// Gets the plot renderers found on this model.
        /// </summary>
        IList<PlotRendererModel> Renderers { get; }

        /// <summary>
        /// Creates a new instance of the RenderablePlotModel.
        /// </summary>
        /// <param name="info">Information used to create the element.</param>
        /// <returns>A new instance of RenderablePlotModel.</returns>
        RenderablePlotModel CreatePlot(IElementCreateInfo info);
    }
}
