using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.Controls.Rendering
{
    /// <summary>
    /// Represents a render target that can diplay a vector result.
    /// </summary>
    public interface IRawDataRenderTarget : IRenderTarget
    {
        /// <summary>
        /// Indicates to the render target that lines should be rendered.
        /// </summary>
        /// <param name="options">The options for this drawing operation.</param>
        /// <param name="plotData">The data to render.</param>
        void DrawLines(RenderTargetOptions options, PlotData plotData);

        /// <summary>
        /// Indicates to the render target that shapes should be rendered.
        /// </summary>
        /// <param name="options">The options for this drawing operation.</param>
        /// <param name="plotData">The data to render.</param>
        /// <param name="shape">the shape to render</param>
        /// <param name="screenSize">the screen size</param>
        void DrawShapes(RenderTargetOptions options, PlotData plotData, PointShape shape, System.Windows.Size screenSize);

        /// <summary>
        /// Indicates to the render target that an area should be rendered.
        /// </summary>
        /// <param name="options">The options for this drawing operation.</param>
        /// <param name="plotData">The data to render.</param>
        void DrawArea(RenderTargetOptions options, PlotData plotData);
    }
}
