// Written new: the interpolation and bar-outline setters and getters that 273's plot proxies call (declared nowhere in
// the tree); they edit the plot's renderers the way the setters in PlotHelpers.cs do.
using NationalInstruments.Controls.Rendering;

namespace NationalInstruments.Controls.Primitives
{
    public static partial class PlotHelpers
    {
        /// <summary>
        /// Sets how the plot's line steps between points; a line renderer created here draws nothing (no stroke).
        /// </summary>
        public static void SetInterpolation(RenderablePlot plot, LineStep lineStep)
        {
            var clonedRenderer = GetClonedRenderer(plot);
            SetRendererPropertyCore<RenderablePlot, LinePlotRenderer, LineStep>(
                plot,
                (a, b) => clonedRenderer,
                (p, r) => { },
                (renderer, value) => renderer.LineStep = value,
                lineStep,
                _ => new LinePlotRenderer { Stroke = null });
            plot.Renderer = clonedRenderer;
        }

        /// <summary>
        /// Gets how the plot's line steps between points; <see cref="LineStep.None"/> with no line renderer.
        /// </summary>
        public static LineStep GetInterpolation(RenderablePlot plot)
        {
            return plot.ActualRenderer.GetRenderer<LinePlotRenderer>()?.LineStep ?? LineStep.None;
        }

        /// <summary>
        /// Sets the outline colour of the plot's bars from a colour number (see <see cref="BrushToUInt32Converter"/>);
        /// a bar renderer created here has no fill, so no bars appear.
        /// </summary>
        public static void SetBarStrokeColor(RenderablePlot plot, uint color)
        {
            SetBarRendererProperty(plot, (renderer, value) => renderer.Stroke = value, BrushToUInt32Converter.ConvertUInt32ToBrush(color));
        }

        /// <summary>
        /// Gets the outline colour number of the plot's bars; transparent with no bar renderer.
        /// </summary>
        public static uint GetBarStrokeColor(RenderablePlot plot)
        {
            return BrushToUInt32Converter.ConvertBrushToUInt32(plot.ActualRenderer.GetRenderer<BarPlotRenderer>()?.Stroke);
        }

        /// <summary>
        /// Sets the outline thickness of the plot's bars; a bar renderer created here has no fill.
        /// </summary>
        public static void SetBarStrokeThickness(RenderablePlot plot, double thickness)
        {
            SetBarRendererProperty(plot, (renderer, value) => renderer.StrokeThickness = value, thickness);
        }

        /// <summary>
        /// Gets the outline thickness of the plot's bars; 0 with no bar renderer.
        /// </summary>
        public static double GetBarStrokeThickness(RenderablePlot plot)
        {
            return plot.ActualRenderer.GetRenderer<BarPlotRenderer>()?.StrokeThickness ?? 0;
        }

        private static void SetBarRendererProperty<TValue>(RenderablePlot plot, System.Action<BarPlotRenderer, TValue> setter, TValue value)
        {
            var clonedRenderer = GetClonedRenderer(plot);
            SetRendererPropertyCore<RenderablePlot, BarPlotRenderer, TValue>(
                plot,
                (a, b) => clonedRenderer,
                (p, r) => { },
                setter,
                value,
                _ => new BarPlotRenderer { Fill = null });
            plot.Renderer = clonedRenderer;
        }
    }
}
