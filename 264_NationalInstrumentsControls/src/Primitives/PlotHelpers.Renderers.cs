// Written new: the renderer lookup and the property-setting core that PlotHelpers.cs calls (GetRenderer,
// SetRendererPropertyCore) stand in no part; their behaviour follows from the setters and getters there.
using System;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Controls.Rendering;

namespace NationalInstruments.Controls.Primitives
{
    public static partial class PlotHelpers
    {
        /// <summary>
        /// Gets the renderer of type <typeparamref name="TRenderer"/>: the renderer itself, or the first one of that
        /// type in a group; null when there is none.
        /// </summary>
        public static TRenderer GetRenderer<TRenderer>(this PlotRenderer renderer) where TRenderer : PlotRenderer
        {
            return renderer as TRenderer ?? (renderer as PlotRendererGroup)?.PlotRenderers.OfType<TRenderer>().FirstOrDefault();
        }

        /// <summary>
        /// Sets a property on the renderer of type <typeparamref name="TRenderer"/> that the plot's renderer holds.
        /// The plot's own renderer is edited (a copy of the renderer in effect when it has none); a missing renderer
        /// of that type is created in the plot's colour, inserted at its place in a group, and the result is handed
        /// back to the plot.
        /// </summary>
        private static void SetRendererPropertyCore<TPlot, TRenderer, TValue>(
            TPlot plot,
            Func<TPlot, bool, PlotRenderer> getRenderer,
            Action<TPlot, PlotRenderer> setRenderer,
            Action<TRenderer, TValue> propertySetter,
            TValue value,
            Func<Brush, TRenderer> createRenderer)
            where TPlot : PlotBase
            where TRenderer : PlotRenderer
        {
            var root = getRenderer(plot, false) ?? (PlotRenderer)getRenderer(plot, true)?.Clone();
            var renderer = root?.GetRenderer<TRenderer>();
            if (renderer == null)
            {
                renderer = createRenderer(GetPlotBrush(plot));
                var group = root as PlotRendererGroup;
                if (group != null)
                {
                    group.PlotRenderers.Insert(GetGroupRendererInsertIndex(group, renderer), renderer);
                }
                else
                {
                    root = renderer;
                }
            }
            propertySetter(renderer, value);
            setRenderer(plot, root);
        }
    }
}
