/*
 * Finds the plots under a point on a graph. In vector mode, the plots come directly from the
 * hit-test UI elements. Otherwise, one raster cache covers the graph's plots and, on a writable
 * graph, a second covers its input plots. Each cache draws its plots in software into an offscreen
 * Direct3D target, with each plot's position encoded as a colour. It then reads back the pixels
 * and decodes the pixel under the point. Graph events clear the caches so that the next hit test
 * redraws them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Controls.Rendering.Internal;
using NationalInstruments.Restricted;
using VectorRenderTargetBase = NationalInstruments.Controls.Primitives.VectorRenderTargetBase;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Encapsulates hit-test data caching and provides a means of getting hit-tested plots.
    /// </summary>
    internal sealed class RenderablePlotHitTestHelper
    {
        private readonly LayeredGraph _graph;
        /// <summary>
        /// This field is null for graphs that are not writable, which turns off the second cache.
        /// </summary>
        private readonly WritableGraph? _writableGraph;

        /// <summary>
        /// Both caches are created on the first raster-mode hit test, not in the constructor.
        /// </summary>
        private HitTestCache? _rasterCache;
        private HitTestCache? _writableRasterCache;

        private delegate bool TryGetPlotData(int plotIndex, out PlotData plotData);

        public RenderablePlotHitTestHelper(LayeredGraph graph)
        {
            _graph = graph;
            // Plot-collection and data changes clear only the graph cache, while redraw and size
            // changes clear both caches.
            _graph.AllPlots.CollectionChanging += ClearGraphCache;
            _graph.DataProcessed += ClearGraphCache;
            _graph.PlotAreaInternal.RedrawNeeded += ClearCaches;
            _graph.SizeChanged += ClearCaches;

            _writableGraph = _graph as WritableGraph;
            if (_writableGraph is { })
            {
                _writableGraph.InputPlots.CollectionChanging += ClearWritableGraphCache;
                _writableGraph.InputData.CollectionChanging += ClearWritableGraphCache;
                _writableGraph.InputDataChanged += ClearWritableGraphCache;
            }
        }

        public IEnumerable<IPlot> GetHitTestedPlotsWithRenderedInterpolation(
            IEnumerable<UIElement> hitTestResults,
            Point plotPoint)
        {
            IEnumerable<IPlot> hitTestedPlots;
            if (_graph.ActualRenderMode == RenderMode.Vector)
            {
                hitTestedPlots = hitTestResults
                    .Select(VectorRenderTargetBase.GetPlot)
                    .WhereNotNull();
            }
            else
            {
                InitializeCaches();
                var hitTestPoint = Int32Point.FromIntCast(plotPoint);
                var graphHits = _rasterCache!.HitTestPlots(hitTestPoint);
                var writableGraphHits = _writableRasterCache?.HitTestPlots(hitTestPoint);

                // Input-plot hits are listed before graph-plot hits. Without a writable cache,
                // only the graph hits are returned.
                hitTestedPlots = ((writableGraphHits?.Concat(graphHits)) ?? graphHits);
            }

            return hitTestedPlots;
        }

        private void InitializeCaches()
        {
            // The plot array is rebuilt on every hit test. Initialize compares it with the
            // previous array so that an unchanged plot list keeps the rendered pixels.
            InitializeCache(
                ref _rasterCache,
                _graph.ProcessedDataCache.TryGetPlotData,
                _graph.PlotAreaInternal.HitTestOwner,
                _graph.AllPlots.Select(p => p.UnwrapTo<IRenderablePlot>()).ToArray());

            if (_writableGraph is { })
            {
                InitializeCache(
                    ref _writableRasterCache,
                    _writableGraph.TryGetInputPlotData,
                    _writableGraph.InputPlotAreaInternal.HitTestOwner,
                    _writableGraph.InputPlots.ToArray());
            }
        }

        private static void InitializeCache(
            ref HitTestCache? cache,
            TryGetPlotData tryGetPlotData,
            IRenderTargetOwner targetOwner,
            IRenderablePlot[] plots)
        {
            // The cache is created only once, so the polar setting taken from the owner at that
            // moment stays fixed.
            if (cache is null)
            {
                var isPolar = Proxy.TryUnwrapTo<PolarGraph>(targetOwner, out _);
                cache = new HitTestCache(tryGetPlotData, targetOwner, isPolar);
            }

            cache.Initialize(plots);
        }

        private void ClearCaches(object sender, EventArgs e)
        {
            _rasterCache?.Clear();
            _writableRasterCache?.Clear();
        }

        private void ClearWritableGraphCache(object sender, EventArgs e)
        {
            _writableRasterCache?.Clear();
        }

        private void ClearGraphCache(object sender, EventArgs e)
        {
            _rasterCache?.Clear();
        }

        private sealed class HitTestCache
        {
            private readonly AsynchronousDirect3DRenderTarget _renderTarget;
            private readonly TryGetPlotData _tryGetPlotData;
            /// <summary>
            /// This one-element array is read by the render target's override callback, which lets
            /// Render change the colour before each plot is drawn.
            /// </summary>
            private readonly PhosphorColorInfo[] _hitTestColorOverride = new PhosphorColorInfo[1];
            /// <summary>
            /// Holds the read-back pixels in row-major order, with rows Backing.Width wide.
            /// </summary>
            private readonly ResizableArray<int> _plotIndexPixels = new ResizableArray<int>(0);

            private ScreenAndBackingSize _sizes;
            private IRenderablePlot[]? _plots;

            public HitTestCache(TryGetPlotData tryGetPlotData, IRenderTargetOwner targetOwner, bool isPolar)
            {
                _tryGetPlotData = tryGetPlotData;

                // Direct3D target configured for hit testing purposes.
                var renderTargetConfig = new Direct3D.Internal.RenderTargetConfiguration(
                    useSoftwareRendering: true,
                    isPolar,
                    useBackgroundRendering: false,
                    getHitTestColorOverride: () => _hitTestColorOverride[0]);

                _renderTarget = new AsynchronousDirect3DRenderTarget(targetOwner, new Canvas(), PhosphorEffect.Default, renderTargetConfig);
            }

            /// <summary>
            /// An empty screen size marks pixels that are missing or stale and must be rendered
            /// again.
            /// </summary>
            private bool HasCleared => _sizes.Screen.IsEmpty;

            public void Initialize(IRenderablePlot[] plots)
            {
                // An unchanged plot list keeps the existing pixels. On the first call _plots is
                // null, so the list is stored and cleared.
                if (_plots?.ListEqual(plots) ?? false)
                {
                    return;
                }

                _plots = plots;
                Clear();
            }

            public void Clear()
            {
                _sizes = ScreenAndBackingSize.Empty;
                _plotIndexPixels.Clear();
                _plotIndexPixels.ClearUnusedReferences();
            }

            public IEnumerable<IRenderablePlot> HitTestPlots(Int32Point point)
            {
                // Rendering happens only when needed. If the read-back size is still empty, the
                // method returns no plots.
                if (HasCleared)
                {
                    Render();
                }

                // The pixel offset is width * y + x, so a width of 100 and the point (3, 2) read
                // entry 203. An index outside _plots gives null and therefore no hit.
                var renderables = (!HasCleared
                    ? _plots?.ElementAtOrDefault(PixelToIndex(_plotIndexPixels.Array[_sizes.Backing.Width * point.Y + point.X]))
                    : null)?.MakeEnumerable();

                return renderables ?? System.Linq.Enumerable.Empty<IRenderablePlot>();
            }

            private static int PixelToIndex(int pixelValue)
            {
                // Reverses IndexToPixel. 0xFF000003 decodes to 2, while an undrawn pixel of 0
                // decodes to 0xFFFFFF, which lies past any normal plot array and so finds no plot.
                return (pixelValue - 1) & 0x00FFFFFF;
            }

            private static int IndexToPixel(int plotIndex)
            {
                // ignore any special meaning when not part of the color blending.
                // 0 is important as we don't use blending for rastering.
                return unchecked((int)(plotIndex + 1L) | (0xFF << 24));
            }

            private void Render()
            {
                var deferredRenderTarget = _renderTarget as IDeferredRenderTarget;
                deferredRenderTarget.BeginDraw();

                // Plots are drawn in sort-key order, so where plots overlap the pixel keeps the
                // one drawn last. The second item of each pair is used as the colour code and
                // decodes back to a position in _plots.
                foreach (var plotAndIndex in _plots!.Select(Create.Pair)
                    .OrderBy(pair => RenderTargetHelper.GetSortKey(pair.Item1.Index, pair.Item1.ZIndex)))
                {
                    var plot = plotAndIndex.Item1;
                    if (plot.Visibility != Visibility.Visible)
                    {
                        continue;
                    }

                    // Hidden plots and plots with no data are not drawn, so they can never be hit.
                    if (_tryGetPlotData(plot.Index, out var plotData) && plotData.Data.GetSize() > 0)
                    {
                        var colorIndex = IndexToPixel(plotAndIndex.Item2);
                        _hitTestColorOverride[0] = new PhosphorColorInfo(colorIndex);
                        var renderArgs = new PlotRenderArgs(_renderTarget, plot, plotData);
                        plot.ActualRenderer.Render(renderArgs);
                    }
                }

                deferredRenderTarget.EndDraw();
                // The read-back fills the pixel array and sets _sizes, which ends the cleared
                // state.
                _sizes = _renderTarget.ReadPixelValues(_plotIndexPixels);
            }
        }
    }
}
