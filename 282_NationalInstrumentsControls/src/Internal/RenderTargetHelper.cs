// Written new: declared nowhere in the tree; the render areas, data plot areas, vector render targets, cursors,
// hit-test helper and render target options call these helpers.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.Controls.Internal
{
    internal static class RenderTargetHelper
    {
        /// <summary>
        /// Orders plots for drawing by z-index, then by plot index: a larger key draws later, on top.
        /// </summary>
        public static long GetSortKey(int plotIndex, int zIndex)
        {
            return ((long)zIndex << 32) + (uint)plotIndex;
        }

        /// <summary>
        /// Draws a renderer on a target inside a draw cycle of its own; returns whether the renderer drew.
        /// </summary>
        public static bool RenderInDrawCycle(string logCategory, IRenderable renderer, RenderArgs args, PhosphorEffect phosphorEffect)
        {
            if (renderer == null)
            {
                return false;
            }

            var deferredTarget = args.RenderTarget as IDeferredRenderTarget;
            var beginsCycle = deferredTarget != null && !deferredTarget.InDrawCycle;
            if (beginsCycle)
            {
                deferredTarget.BeginDraw(phosphorEffect);
            }

            try
            {
                (args.RenderTarget as VectorRenderTargetBase)?.SetCurrentRenderer(renderer);
                var plotRenderer = renderer as PlotRenderer;
                if (plotRenderer != null)
                {
                    return plotRenderer.Render(args);
                }

                renderer.Render(args);
                return true;
            }
            catch (Exception ex) when (logCategory != null && !(ex is OutOfMemoryException))
            {
                Log.Error(logCategory, ex);
                return false;
            }
            finally
            {
                if (beginsCycle)
                {
                    deferredTarget.EndDraw();
                }
            }
        }

        /// <summary>
        /// Draws a renderer on a target inside a draw cycle of its own.
        /// </summary>
        public static bool RenderInDrawCycle(IRenderable renderer, RenderArgs args)
        {
            return RenderInDrawCycle(null, renderer, args, null);
        }

        /// <summary>
        /// Clears what a target shows.
        /// </summary>
        public static void Clear(IRenderTarget target)
        {
            var imageTarget = target as ImageRenderTargetBase;
            if (imageTarget != null)
            {
                imageTarget.Clear();
                return;
            }

            var deferredTarget = target as IDeferredRenderTarget;
            if (deferredTarget != null && !deferredTarget.InDrawCycle)
            {
                // An empty draw cycle leaves nothing drawn.
                deferredTarget.BeginDraw(null);
                deferredTarget.EndDraw();
            }
        }

        /// <summary>
        /// Clears the elements drawn for a plot.
        /// </summary>
        public static void ClearVisuals(RenderArgs args)
        {
            Clear(args?.RenderTarget);
        }

        /// <summary>
        /// Returns whether a target that asks to be drawn again shows any of the plots.
        /// </summary>
        public static bool IsRedrawNeeded(string logCategory, IRenderTarget target, PlotRenderArgsCollection args, PhosphorEffect phosphorEffect)
        {
            var needed = args.Any(a => ReferenceEquals(a.RenderTarget, target)) || (phosphorEffect?.Kind.HasValue ?? false);
            Log.Verbose(logCategory, "Redraw of {0} needed: {1}", target, needed);
            return needed;
        }

        /// <summary>
        /// Returns whether a target draws in other than cartesian coordinates (polar or Smith).
        /// </summary>
        public static bool IsNonCartesianTarget(IRenderTarget target)
        {
            var layered = target as LayeredVectorRenderTarget;
            var type = layered != null ? layered.UnderlyingTargetType : target?.GetType();
            return type != null && type != typeof(VectorRenderTarget);
        }

        /// <summary>
        /// Returns the ends of a line across the whole area at a relative value: a horizontal line at a vertical value,
        /// a vertical line at a horizontal value.
        /// </summary>
        public static Pair<Point, Point> GetConstantPoints(Orientation orientation, double relativeValue)
        {
            return orientation == Orientation.Horizontal
                ? Create.Pair(new Point(0, relativeValue), new Point(1, relativeValue))
                : Create.Pair(new Point(relativeValue, 0), new Point(relativeValue, 1));
        }

        /// <summary>
        /// Returns the ends of a line of a relative length from a start, shortened at each end by a screen offset;
        /// null when nothing of the line is left.
        /// </summary>
        public static Tuple<Point, Point> GetConstantPoints(Orientation orientation, Point relativeStart, double relativeLength,
            double startScreenOffset, double endScreenOffset, Func<Point, Point> relativeToScreen, Func<Point, Point> screenToRelative)
        {
            var relativeEnd = orientation == Orientation.Horizontal
                ? new Point(relativeStart.X + relativeLength, relativeStart.Y)
                : new Point(relativeStart.X, relativeStart.Y + relativeLength);
            var start = relativeToScreen(relativeStart);
            var end = relativeToScreen(relativeEnd);
            var direction = end - start;
            var length = direction.Length;
            if (length <= startScreenOffset + endScreenOffset)
            {
                return null;
            }

            direction.Normalize();
            return Tuple.Create(screenToRelative(start + direction * startScreenOffset), screenToRelative(end - direction * endScreenOffset));
        }

        /// <summary>
        /// Returns the points of lines across the whole area at relative values, as pairs of points in two buffers, each
        /// line separated from the next by a NaN point.
        /// </summary>
        public static Pair<Buffer<double>, Buffer<double>> GetConstantLinesPoints(Orientation orientation, Buffer<double> relativeValues)
        {
            var count = relativeValues.Size;
            var across = new double[count * 3];
            var along = new double[count * 3];
            for (int i = 0; i < count; i++)
            {
                var value = relativeValues[i];
                across[3 * i] = value;
                across[3 * i + 1] = value;
                across[3 * i + 2] = double.NaN;
                along[3 * i] = 0;
                along[3 * i + 1] = 1;
                along[3 * i + 2] = double.NaN;
            }

            return orientation == Orientation.Horizontal
                ? Create.Pair(along.ToBuffer(), across.ToBuffer())
                : Create.Pair(across.ToBuffer(), along.ToBuffer());
        }

        /// <summary>
        /// Draws a point shape with the options' colors on a bitmap and returns its pixels (premultiplied BGRA).
        /// </summary>
        public static int[] RenderShapeToBitmap(RenderTargetOptions options, PointShape shape, Size screenSize, bool isAntiAliased, out Int32Size shapeSize)
        {
            var width = Math.Max(1, (int)Math.Ceiling(screenSize.Width));
            var height = Math.Max(1, (int)Math.Ceiling(screenSize.Height));
            shapeSize = new Int32Size(width, height);

            var geometry = new StreamGeometry();
            using (var context = geometry.Open())
            {
                shape.DrawShape(context, new Rect(0, 0, width, height));
            }

            var visual = new DrawingVisual();
            RenderOptions.SetEdgeMode(visual, isAntiAliased ? EdgeMode.Unspecified : EdgeMode.Aliased);
            using (var drawingContext = visual.RenderOpen())
            {
                drawingContext.DrawGeometry(new SolidColorBrush(options.FillColor), new Pen(new SolidColorBrush(options.StrokeColor), 1.0), geometry);
            }

            var bitmap = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(visual);
            var pixels = new int[width * height];
            bitmap.CopyPixels(pixels, width * 4, 0);
            return pixels;
        }
    }
}
