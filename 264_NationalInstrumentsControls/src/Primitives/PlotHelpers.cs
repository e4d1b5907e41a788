using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Provides utility methods to set and get properties on a <see cref="PlotBase"/>.
    /// </summary>
    /// <remarks>
    /// If a Renderer has not been set for plot when setting one of the properties
    /// the appropriate renderer will be set and default values used.
    /// </remarks>
    public static partial class PlotHelpers
    {
        #region Line Setters/Getters
        
        /// <summary>
        /// Sets the line style for the plot.
        /// </summary>
        /// <param name="plot">The plot.</param>
        /// <param name="lineStyle">The line style.</param>
        public static void SetLineStyle(this RenderablePlot plot, DoubleCollection lineStyle)
        {
            // The brush and the current thickness are read before anything changes, so a line
            // renderer created here matches the plot's existing colour and keeps its width. With
            // no line renderer, the width is 1.0.
            var clonedRenderer = GetClonedRenderer(plot);

            var brush = GetPlotBrush(plot);
            var thickness = clonedRenderer.PlotRenderers.Any(r => r is LinePlotRenderer)
                ? GetRenderer<LinePlotRenderer>(clonedRenderer).StrokeThickness
                : 1.0;
            
            // The getter and the setter both point at the cloned group, so edits stay in the copy
            // until the assignment below.
            SetRendererPropertyCore<RenderablePlot, LinePlotRenderer, DoubleCollection>(
                plot,
                (a,b)=>clonedRenderer,
                (p, r) => {},
                (renderer, value) =>
                {
                    renderer.StrokeDashArray = value;
                    renderer.StrokeThickness = thickness;
                    renderer.Stroke = brush;
                },
                lineStyle,
                _ => new LinePlotRenderer());
            // Assigning the clone is what makes the change visible. Without this line the edits
            // would be lost.
            plot.Renderer = clonedRenderer;
        }

        /// <summary>
        /// Gets the line style for the plot
        /// </summary>
        /// <param name="plot">The plot.</param>
        /// <returns>The line style.</returns>
        public static DoubleCollection GetLineStyle(RenderablePlot plot)
        {
            // With no line renderer, an empty dash array is returned rather than null.
            var renderer = plot.ActualRenderer.GetRenderer<LinePlotRenderer>();
            if (renderer != null)
                return renderer.StrokeDashArray;
            return new DoubleCollection();
        }

        /// <summary>
        /// Sets the line width for the plot
        /// </summary>
        /// <param name="plot">The plot.</param>
        /// <param name="thickness">The thickness.</param>
        public static void SetLineWidth(this PlotBase plot, double thickness)
        {
            // A DigitalPlot is not a RenderablePlot line, so its thickness goes to the group
            // renderer instead.
            var digitalPlot = plot as DigitalPlot;
            if (digitalPlot != null)
                digitalPlot.SetDigitalGroupRendererProperty((renderer, value) => renderer.StrokeThickness = value, thickness);

            var digitalSignalPlot = plot as DigitalSignalPlot;
            if (digitalSignalPlot != null)
            {
                // A signal is styled through its parent plot's signal renderer. digitalPlot
                // becomes non-null here, so the generic branch below is skipped.
                digitalPlot = digitalSignalPlot.PlotParent;
                digitalPlot.SetDigitalSignalRendererProperty((renderer, value) => renderer.StrokeThickness = value, thickness);
            }

            // The generic branch runs only for plots that are neither digital nor digital signal.
            // AssertType requires a RenderablePlot at this point.
            if (digitalPlot == null)
            {
                var renderablePlot = plot.AssertType<RenderablePlot>();
                var clonedRenderer = GetClonedRenderer(renderablePlot);
                var brush = GetPlotBrush(renderablePlot);
                SetRendererPropertyCore<PlotBase, LinePlotRenderer, double>(
                    plot,
                    (a, b) => clonedRenderer,
                    (p, r) => { },
                    (renderer, value) =>
                        {
                            renderer.StrokeThickness = value;
                            renderer.Stroke = brush;
                        },
                    thickness,
                    _ => new LinePlotRenderer());
                renderablePlot.Renderer = clonedRenderer;
            }
        }

        /// <summary>
        /// Gets the line width for the plot
        /// </summary>
        /// <param name="plot">The plot.</param>
        /// <returns>The line width.</returns>
        public static double GetLineWidth(PlotBase plot)
        {
            var digitalPlot = plot as DigitalPlot;
            if (digitalPlot != null)
                return ((DigitalPlotRenderer)digitalPlot.ActualRenderer.GroupRenderer).StrokeThickness;

            var digitalSignalPlot = plot as DigitalSignalPlot;
            if (digitalSignalPlot != null)
            {
                digitalPlot = digitalSignalPlot.PlotParent;
                return ((DigitalPlotRenderer)digitalPlot.ActualRenderer.SignalRenderer).StrokeThickness;
            }
            
            var renderablePlot = plot.AssertType<RenderablePlot>();
            var renderer = renderablePlot.ActualRenderer.GetRenderer<LinePlotRenderer>();
                //We need to check stroke because at design time a line may not exist on the plot.
            if (renderer?.Stroke != null)
                return renderer.StrokeThickness;
            return 0;
        }
        #endregion

        #region Point shape Setters/Getters

        /// <summary>
        /// Sets the point shape for the plot.
        /// </summary>
        /// <param name="plot">The plot.</param>
        /// <param name="pointShape">The point shape.</param>
        public static void SetPointShape(this RenderablePlot plot, PointShape pointShape)
        {
            var clonedRenderer = GetClonedRenderer(plot);
            var brush = GetPlotBrush(plot);
            SetRendererPropertyCore<RenderablePlot, PointPlotRenderer, PointShape>(
                plot,
                (a, b) => clonedRenderer,
                (p, r) => { },
                (renderer, value) =>
                    {
                        // A null shape turns points off by clearing both brushes. The previous
                        // Shape is kept, and GetPointShape treats a null Fill as "no points".
                        if (value != null)
                        {
                            renderer.Shape = value;
                            renderer.Fill = brush;
                            renderer.Stroke = brush;
                            // Point size is reset to 5 by 5 every time a shape is set.
                            renderer.Size = new System.Windows.Size(5.0, 5.0);
                        }
                        else
                        {
                            renderer.Fill = null;
                            renderer.Stroke = null;
                        }
                    },
                pointShape,
                _ => new PointPlotRenderer());
            plot.Renderer = clonedRenderer;
        }

        /// <summary>
        /// Gets the point shape for the plot.
        /// </summary>
        /// <param name="plot">The plot.</param>
        /// <returns>The point shape.</returns>
        public static PointShape GetPointShape(RenderablePlot plot)
        {
            var renderer = plot.ActualRenderer.GetRenderer<PointPlotRenderer>();
            if (renderer?.Fill != null)
                return renderer.Shape;
            return null;
        }

        #endregion

        #region Bar width setters/getters

        /// <summary>
        /// Sets the bar width of the plot.
        /// </summary>
        /// <param name="plot">The plot.</param>
        /// <param name="barWidth">The bar width.</param>
        public static void SetBarWidth(RenderablePlot plot, double barWidth)
        {
            var clonedRenderer = GetClonedRenderer(plot);
            var brush = GetPlotBrush(plot);
            SetRendererPropertyCore<RenderablePlot, BarPlotRenderer, double>(
                plot,
                (a,b)=>clonedRenderer,
                (p, r) => { },
                (renderer, value) =>
                    {
                        // NaN is the "no bars" value: the brushes are cleared and the old BarWidth
                        // is kept. GetBarWidth returns NaN in the same case, so the round trip
                        // holds.
                        if (!double.IsNaN(barWidth))
                        {
                            renderer.BarWidth = value;
                            renderer.Fill = brush;
                            renderer.Stroke = brush;
                        }
                        else
                        {
                            renderer.Fill = null;
                            renderer.Stroke = null;
                        }
                    },
                barWidth,
                _ => new BarPlotRenderer());
            plot.Renderer = clonedRenderer;
        }

        /// <summary>
        /// Gets the bar width of the plot.
        /// </summary>
        /// <param name="plot">The plot.</param>
        /// <returns>The bar width.</returns>
        public static double GetBarWidth(RenderablePlot plot)
        {
            var renderer = plot.ActualRenderer.GetRenderer<BarPlotRenderer>();
            if (renderer?.Fill != null)
                return renderer.BarWidth;
            return double.NaN;
        }

        #endregion

        #region Fill Baseline Setter/Getter
        /// <summary>
        /// Sets the fill baseline of the plot.
        /// </summary>
        /// <param name="plot">The plot.</param>
        /// <param name="baseline">The baseline.</param>
        public static void SetFillBaseline(this RenderablePlot plot, FillBaseline baseline)
        {
            var clonedRenderer = GetClonedRenderer(plot);
            // When bars are already filled, the baseline applies to the bars. Otherwise it applies
            // to an area fill, which is created when missing.
            var existsBarFill = clonedRenderer.PlotRenderers.Any(r => r is BarPlotRenderer)
                && GetRenderer<BarPlotRenderer>(clonedRenderer).Fill != null;
            var brush = GetPlotBrush(plot);
            if (existsBarFill)
            {
                // Clearing the bar fill would leave nothing visible, so point markers are turned
                // on in the plot brush first.
                if (baseline == null)
                {
                    SetRendererPropertyCore<RenderablePlot, PointPlotRenderer, Brush>(
                        plot,
                        (a, b) => clonedRenderer,
                        (p, r) => { },
                        (renderer, value) => renderer.Fill = value,
                        brush,
                        _ => new PointPlotRenderer());
                }
                SetRendererPropertyCore<RenderablePlot, BarPlotRenderer, FillBaseline>(
                plot,
                (a,b)=>clonedRenderer,
                (p, r) => { },
                (renderer, value) =>
                {
                    // The baseline parameter is tested rather than the lambda value; both carry
                    // the same argument.
                    if (baseline != null)
                    {
                        renderer.FillBaseline = value;
                        renderer.Fill = brush;
                    }
                    else
                        renderer.Fill = null;
                },
                baseline,
                _ => new BarPlotRenderer());
            }
            else
            {
                // Clearing the area fill makes sure a stroked line remains in the plot colour.
                if (baseline == null)
                {
                    SetRendererPropertyCore<RenderablePlot, LinePlotRenderer, Brush>(
                        plot,
                        (a, b) => clonedRenderer,
                        (p, r) => { },
                        (renderer, value) => renderer.Stroke = value,
                        brush,
                        _ => new LinePlotRenderer());
                }

                SetRendererPropertyCore<RenderablePlot, AreaPlotRenderer, FillBaseline>(
                    plot,
                    (a, b) => clonedRenderer,
                    (p, r) => { },
                    (renderer, value) =>
                        {
                            if (baseline != null)
                            {
                                renderer.FillBaseline = value;
                                renderer.Fill = brush;
                            }
                            else
                                renderer.Fill = null;
                        },
                    baseline,
                    _ => new AreaPlotRenderer());
            }
            plot.Renderer = clonedRenderer;
        }

        /// <summary>
        /// Gets the fill baseline of the plot.
        /// </summary>
        /// <param name="plot">The plot.</param>
        /// <returns>The fill baseline.</returns>
        public static FillBaseline GetFillBaseline(RenderablePlot plot)
        {
            // Bars take priority over area. A renderer counts only when its Fill is non-null, and
            // null means no fill at all.
            var renderer = plot.ActualRenderer.GetRenderer<BarPlotRenderer>();
            if (renderer?.Fill != null)
                return renderer.FillBaseline;
            var areaRenderer = plot.ActualRenderer.GetRenderer<AreaPlotRenderer> ();
            if (areaRenderer?.Fill != null)
                return areaRenderer.FillBaseline;
            return null;
        }
        #endregion

        #region DigitalPlot Radix

        /// <summary>
        /// Sets the radix base of the digital plot.
        /// </summary>
        /// <param name="digitalPlot">The digital plot.</param>
        /// <param name="radixBase">The radix base.</param>
        public static void SetDigitalGroupFormat(this DigitalPlot digitalPlot, RadixBase radixBase)
        {
            // RadixBase.None maps to a null presenter, which GetDigitalGroupFormat reads back as
            // None.
            var valueFormatter = radixBase == RadixBase.None ? (RadixValueFormatter)null : new RadixValueFormatter(radixBase);

            if (valueFormatter != null && digitalPlot.GroupRenderer is DigitalPlotRenderer)
            {
                // The font settings are carried over from the existing formatter so that changing
                // the radix keeps the text look. When no formatter exists, the new one copies from
                // itself, which leaves its own defaults unchanged.
                var currentPresenter = digitalPlot.GroupRenderer.AssertType<DigitalPlotRenderer>().ValuePresenter.AssertTypeOrNull<ValueFormatter>()
                    ?? valueFormatter;
                valueFormatter.FontFamily = currentPresenter.FontFamily;
                valueFormatter.FontSize = currentPresenter.FontSize;
                valueFormatter.FontStyle = currentPresenter.FontStyle;
                valueFormatter.FontWeight = currentPresenter.FontWeight;
            }

            digitalPlot.SetDigitalGroupRendererProperty(
                (renderer, value) => renderer.ValuePresenter = value,
                valueFormatter);
        }

        /// <summary>
        /// Gets the digital group format.
        /// </summary>
        /// <param name="digitalPlot">The digital plot.</param>
        /// <returns></returns>
        public static RadixBase GetDigitalGroupFormat(this DigitalPlot digitalPlot)
        {
            var valueFormatter = ((DigitalPlotRenderer)digitalPlot.ActualRenderer.GroupRenderer).ValuePresenter as RadixValueFormatter;
            if (valueFormatter != null)
                return valueFormatter.RadixBase;
            else
                return RadixBase.None;
        }
        #endregion

        #region DigitalPlot TransitionLocation

        /// <summary>
        /// Sets the digital transition location.
        /// </summary>
        /// <param name="digitalPlot">The digital plot.</param>
        /// <param name="transitionLocation">The transition location.</param>
        public static void SetDigitalTransitionLocation(this DigitalPlot digitalPlot, DigitalTransitionLocation transitionLocation)
        {
            // Transition location is applied to both the group and signal renderers so they stay
            // aligned. The getter reads only the group renderer.
            digitalPlot.SetDigitalGroupRendererProperty((renderer, value) => renderer.TransitionLocation = value, transitionLocation);
            digitalPlot.SetDigitalSignalRendererProperty((renderer, value) => renderer.TransitionLocation = value, transitionLocation);
        }

        /// <summary>
        /// Gets the digital transition location.
        /// </summary>
        /// <param name="digitalPlot">The digital plot.</param>
        /// <returns></returns>
        public static DigitalTransitionLocation GetDigitalTransitionLocation(this DigitalPlot digitalPlot)
        {
            return ((DigitalPlotRenderer)digitalPlot.ActualRenderer.GroupRenderer).TransitionLocation;
        }
        #endregion

        #region Plot Color Setter/Getter

        /// <summary>
        /// Gets the plot brush.
        /// </summary>
        /// <param name="plot">The plot.</param>
        /// <returns>The brush used to color this plot.</returns>
        public static Brush GetPlotBrush(this PlotBase plot)
        {
            var digitalPlot = plot as DigitalPlot;
            // Digital plots keep their colour on the group renderer's stroke, and digital signals
            // keep it on the parent's signal renderer.
            if (digitalPlot != null) return ((DigitalPlotRenderer)digitalPlot.ActualRenderer.GroupRenderer).Stroke;

            var digitalSignalPlot = plot as DigitalSignalPlot;
            if (digitalSignalPlot != null)
            {
                digitalPlot = digitalSignalPlot.PlotParent;
                return ((DigitalPlotRenderer)digitalPlot.ActualRenderer.SignalRenderer).Stroke;
            }
            // The brush comes from the first visible inner renderer, with fill taking precedence
            // over stroke. If the renderer exposes neither property, both are null and the result
            // is null.
            var renderer = GetInnerRenderer(((IRenderablePlot) plot).ActualRenderer) as DependencyObject;
            var fill = renderer.GetValue(Shape.FillProperty).AssertTypeOrNull<Brush>();
            var stroke = renderer.GetValue(Shape.StrokeProperty).AssertTypeOrNull<Brush>();
            return fill ?? stroke;
        }

        /// <summary>
        /// Sets the brush.
        /// </summary>
        /// <param name="plot">The plot.</param>
        /// <param name="brush">The brush used to color this plot.</param>
        public static void SetPlotColor(PlotBase plot, Brush brush)
        {
            var digitalPlot = plot as DigitalPlot;
            if (digitalPlot != null)
                digitalPlot.SetDigitalGroupRendererProperty((renderer, value) => renderer.Stroke = value, brush);

            var digitalSignalPlot = plot as DigitalSignalPlot;
            if (digitalSignalPlot != null)
            {
                digitalPlot = digitalSignalPlot.PlotParent;
                digitalPlot.SetDigitalSignalRendererProperty((renderer, value) => renderer.Stroke = value, brush);
            }

            if (digitalPlot == null) //This is a standard renderablePlot which has a "simple" renderer
            {
                var renderablePlot = (IRenderablePlot) plot;
                // An existing group is edited in place. A lone renderer is cloned into a new
                // group, and the group is assigned back either way.
                var renderer = renderablePlot.Renderer as PlotRendererGroup ?? GetClonedRenderer(renderablePlot);
                foreach (var r in renderer.PlotRenderers)
                {
                    SetPlotColorOnRenderer(r, brush);
                }
                renderablePlot.Renderer = renderer;
            }
        }

        private static void SetPlotColorOnRenderer(PlotRenderer renderer, Brush brush)
        {
            var lineRenderer = renderer as LinePlotRenderer;
            // Only renderers that are already visible (non-null brush) are recoloured, so hidden
            // parts stay hidden.
            if (lineRenderer?.Stroke != null)
                lineRenderer.Stroke = brush;
            var pointRenderer = renderer as PointPlotRenderer;
            if (pointRenderer?.Fill != null)
            {
                pointRenderer.Fill = brush;
                // Point markers use one brush for both fill and outline.
                pointRenderer.Stroke = brush;
            }
            var barRenderer = renderer as BarPlotRenderer;
            if (barRenderer?.Fill != null)
            {
                barRenderer.Fill = brush;
                barRenderer.Stroke = brush;
            }
            var areaRenderer = renderer as AreaPlotRenderer;
            if (areaRenderer?.Fill != null)
                areaRenderer.Fill = brush;
            var digitalRenderer = renderer as DigitalPlotRenderer;
            if (digitalRenderer?.Stroke != null)
                digitalRenderer.Stroke = brush;
        }

        /// <summary>
        /// Gets the color as an unsigned integer.
        /// </summary>
        /// <param name="plot">The plot.</param>
        /// <returns></returns>
        [CLSCompliant(false)]
        public static uint GetPlotColor(PlotBase plot)
        {
            var brush = GetPlotBrush(plot);
            // With no brush, 0 is returned.
            return brush == null ? 0u : (uint) BrushToUInt32Converter.ConvertBrushToUInt32(brush);
        }       
        #endregion

        #region LineWeight Helpers

        /// <summary>
        /// Clamps the value of the requested line width to the supported values.
        /// </summary>
        /// <param name="width">The width.</param>
        /// <returns>The coerced width.</returns>
        public static double CoercePlotLineWidth(double width)
        {
            // Limits the width to the range 0 through 5. For example, 7 becomes 5 and -1 becomes
            // 0.
            return Math.Max(Math.Min(5,width),0);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Checks if the renderer is a group and if one of its children has a Shape.Fill or Shape.Stroke that's not null.
        /// </summary>
        /// <param name="renderer">The renderer.</param>
        /// <returns>Either the first child that has a Fill or Stroke, or the root renderer.</returns>
        private static PlotRenderer GetInnerRenderer(PlotRenderer renderer)
        {
            var groupRenderer = renderer as PlotRendererGroup;
            if (groupRenderer != null)
            {
                foreach (var plotRenderer in groupRenderer.PlotRenderers)
                {
                    // Renderers are read through the Shape fill and stroke dependency properties,
                    // so any renderer type can be checked without knowing its concrete class.
                    var fill = ((DependencyObject)plotRenderer).GetValue(Shape.FillProperty).AssertTypeOrNull<Brush>();
                    var stroke = ((DependencyObject)plotRenderer).GetValue(Shape.StrokeProperty).AssertTypeOrNull<Brush>();
                    // A renderer with both brushes null counts as switched off and is skipped. If
                    // every child is off, the group itself is returned.
                    if (fill != null || stroke != null) //Don't check child renderers with null values.
                        return plotRenderer;
                }
            }
            return renderer;
        }

        /// <summary>
        /// Gets the index in the group renderer at which <paramref name="newRenderer"/> should be inserted.
        /// We still use groupRenderers when transitioning between renderer types in order to
        /// allow support for clearing a specific value and retaining renderer properties
        /// for other properties.
        /// </summary>
        /// <param name="group">The group that will get a new renderer.</param>
        /// <param name="newRenderer">The renderer which will be added.</param>
        /// <returns>The computed insert index.</returns>
        private static int GetGroupRendererInsertIndex(PlotRendererGroup group, PlotRenderer newRenderer)
        {
            // Area renderers always go first, so they are drawn beneath everything else in the
            // group.
            if (newRenderer is AreaPlotRenderer)
                return 0;
            // IndexOf yields -1 when no area renderer exists, so bars land at 0; otherwise they
            // sit just after the area renderer. For example, with an area renderer at 0, a new bar
            // is inserted at 1.
            if (newRenderer is BarPlotRenderer)
                return 1 + group.PlotRenderers.IndexOf(r => r is AreaPlotRenderer);
            if (newRenderer is LinePlotRenderer)
            {
                // Lines are inserted before any point renderer so markers stay drawn on top of the
                // line.
                var indexOfPoints = group.PlotRenderers.IndexOf(r => r is PointPlotRenderer);
                if (indexOfPoints >= 0)
                    return indexOfPoints;
            }
            // Any other renderer, or a line when no points exist, is appended at the end.
            return group.PlotRenderers.Count;
        }

        /// <summary>
        /// Sets a property on the digital group renderer.
        /// </summary>
        /// <param name="digitalPlot">The digital plot.</param>
        /// <param name="propertySetter">The property setter.</param>
        /// <param name="propertyValue">The property value.</param>
        private static void SetDigitalGroupRendererProperty<TValue>(this DigitalPlot digitalPlot, Action<DigitalPlotRenderer, TValue> propertySetter, TValue propertyValue)
        {
            SetRendererPropertyCore(
                digitalPlot,
                (p, actualRenderer) => actualRenderer ? p.AssertType<IRenderablePlot>().ActualRenderer.AssertType<DigitalPlotRendererPair>().GroupRenderer : p.GroupRenderer,
                (p, r) => p.GroupRenderer = r.AssertType<DigitalPlotRenderer>(),
                propertySetter,
                propertyValue,
                brush => new DigitalPlotRenderer{Stroke = brush});
        }

        /// <summary>
        /// Sets a property on the digital signal renderer.
        /// </summary>
        /// <param name="digitalPlot">The digital plot.</param>
        /// <param name="propertySetter">The property setter.</param>
        /// <param name="propertyValue">The property value.</param>
        private static void SetDigitalSignalRendererProperty<TValue>(this DigitalPlot digitalPlot, Action<DigitalPlotRenderer, TValue> propertySetter, TValue propertyValue)
        {
            SetRendererPropertyCore(
                digitalPlot,
                (p, actualRenderer) => actualRenderer ? p.AssertType<IRenderablePlot>().ActualRenderer.AssertType<DigitalPlotRendererPair>().SignalRenderer : p.SignalRenderer,
                (p, r) => p.SignalRenderer = r.AssertType<DigitalPlotRenderer>(),
                propertySetter,
                propertyValue,
                brush => new DigitalPlotRenderer { Stroke = brush });
        }

        /// <summary>
        /// Gets a clone of the Renderer from <paramref name="plot"/>.
        /// if it was a composite it just gets cloned, otherwise cloned 
        /// and put into a new compositeRenderer.
        /// </summary>
        /// <param name="plot">The plot.</param>
        /// <returns>A PlotRendererGroup.</returns>
        internal static PlotRendererGroup GetClonedRenderer(this IRenderablePlot plot)
        {
            // Works on a copy, so the live renderer is never mutated; callers edit the returned
            // group and then assign it back to the plot's Renderer. A non-group renderer is cloned
            // and wrapped, so the result is always a PlotRendererGroup.
            PlotRendererGroup newRenderer;
            var compositeRenderer = plot.ActualRenderer as PlotRendererGroup;
            if (compositeRenderer != null)
                newRenderer = compositeRenderer.Clone().AssertType<PlotRendererGroup>();
            else
            {
                var renderer = plot.ActualRenderer.Clone().AssertType<PlotRenderer>();
                newRenderer = new PlotRendererGroup();
                newRenderer.PlotRenderers.Add(renderer);
            }
            return newRenderer;
        }
        #endregion
    }
}
