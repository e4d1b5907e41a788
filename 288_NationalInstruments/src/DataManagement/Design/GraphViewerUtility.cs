using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Shell;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Shared utility functions for the measurement file viewer, analysis, and the like.
    /// </summary>
    public static class GraphViewerUtility
    {
        /// <summary>
        /// Gets the rendering colors used to differentiate the plots.
        /// </summary>
        public static readonly IReadOnlyList<Color> DefaultPlotColors = new[]
            {
                Color.FromArgb(255, 204, 204, 0),
                Color.FromArgb(255, 0, 153, 255),
                Color.FromArgb(255, 51, 204, 204),
                Color.FromArgb(255, 0, 204, 102),
                Color.FromArgb(255, 153, 102, 204),
                Color.FromArgb(255, 237, 28, 36),
            };

        /// <summary>
        /// Gets the plot thickness used to differentiate the plots.
        /// </summary>
        public static readonly double DefaultPlotThickness = 2;

        /// <summary>
        /// Creates the rendering colors used to differentiate the plots.
        /// </summary>
        /// <returns>IReadOnlyList of LinePlotRenderer.</returns>
        public static IReadOnlyList<LinePlotRenderer> CreateDefaultPlotRenderers()
        {
            // Fresh renderers on every call, so callers get unshared, unfrozen instances: one per
            // default colour, all of default thickness.
            var result = new LinePlotRenderer[DefaultPlotColors.Count];
            for (var i = 0; i < DefaultPlotColors.Count; i++)
            {
                var linePlot = new LinePlotRenderer
                {
                    Stroke = new SolidColorBrush(DefaultPlotColors[i]),
                    StrokeThickness = DefaultPlotThickness,
                };
                result[i] = linePlot;
            }
            return result;
        }

        /// <summary>
        /// Returns the default plot renderer based on the provided index.
        /// </summary>
        /// <param name="plotIndex">The plot index.</param>
        public static LinePlotRenderer GetDefaultPlotRenderer(int plotIndex)
        {
            // modulo size of color collection so that we can handle a potentially
            // unbounded number of traces to plot.
            var modIndex = plotIndex % DefaultPlotColors.Count;
            // plotIndex must be non-negative. For example, with six colours, index 7 gives 7 % 6 =
            // 1, the second colour.
            var defaultPlots = CreateDefaultPlotRenderers();
            return defaultPlots[modIndex];
        }

        /// <summary>
        /// Returns the line renderer for the specified plot and clones (and returns) if required.
        /// Required to circumvent the difficult problem of apply changes to plot renderers without re-evaluation.
        /// </summary>
        /// <param name="plot">The plot.</param>
        /// <param name="cloneForModify">flag to tell us whether we want a parent line renderer or one we will soon want to modify.</param>
        /// <returns>The current line renderer (or a clone of it).</returns>
        public static LinePlotRenderer GetLineRendererOrClone(Plot plot, bool cloneForModify)
        {
            Log.Assert(290269197, plot.ActualRenderer is LinePlotRenderer, "Expected valid LinePlotRenderer.");
            // Throws InvalidCastException if the actual renderer is not a LinePlotRenderer.
            var linePlotRenderer = (LinePlotRenderer)plot.ActualRenderer;

            // GraphPlotBinder.Color casts Stroke to SolidColorBrush, so other brush types break
            // its getter.
            Log.Assert(3732656522, linePlotRenderer.Stroke is SolidColorBrush, "Expected valid SolidColorBrush.");
            
            // A frozen renderer cannot be changed, so a clone is returned. An unfrozen one is
            // returned as is and changed in place. Callers assign the result back to
            // Plot.Renderer.
            if (cloneForModify && linePlotRenderer.IsFrozen)
            {
                linePlotRenderer = (LinePlotRenderer)linePlotRenderer.Clone();
            }
            return linePlotRenderer;
        }

        /// <summary>
        /// Initialize default values and override them with values provided in PlotInfo
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="plotInfo">The color and line thickness for this plot</param>
        /// <returns>linePlotRenderer</returns>
        public static LinePlotRenderer InitializeLinePlotRenderer(int index, PlotInfo plotInfo)
        {
            var linePlotRenderer = GetDefaultPlotRenderer(index);
            LinePlotRenderer modifiedLinePlotRenderer = null;
            // Clones at most once, and only when plotInfo overrides colour or thickness. Otherwise
            // the default renderer is returned unchanged.
            if (plotInfo.Color.HasValue)
            {
                modifiedLinePlotRenderer = (LinePlotRenderer)linePlotRenderer.Clone();
                modifiedLinePlotRenderer.Stroke = new SolidColorBrush(plotInfo.Color.Value);
            }
            if (plotInfo.Thickness.HasValue)
            {
                modifiedLinePlotRenderer = modifiedLinePlotRenderer ?? (LinePlotRenderer)linePlotRenderer.Clone();
                modifiedLinePlotRenderer.StrokeThickness = plotInfo.Thickness.Value;
            }

            return modifiedLinePlotRenderer ?? linePlotRenderer;
        }
    }
}
