using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Public Interface used to model Digital Plots.
    /// </summary>
    public interface IDigitalPlotModel
    {
        /// <summary>
        /// Gets the plot.
        /// </summary>
        DigitalPlotModel Plot { get; }

        /// <summary>
        /// Gets the primary renderer.
        /// </summary>
        DigitalPlotRendererModel Renderer { get; }

        /// <summary>
        /// Gets the default stroke for the plot's renderer.
        /// </summary>
        SMBrush DefaultStroke { get; }

        /// <summary>
        /// Returns whether the plot has set the renderers properties.
        /// </summary>
        bool HasRenderersSet();
    }
}
