using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// An input data plot area that can be used for efficiently drawing multiple datasets.
    /// </summary>
    public abstract class InputDataPlotArea : RenderAreaBase
    {
        /// <summary>
        /// Keyed by plot index; holds the last args per plot so a redraw can reuse them without
        /// converting the datasets again.
        /// </summary>
        private readonly Dictionary<int, PlotRenderArgs> _plotRenderArgsCache = new Dictionary<int, PlotRenderArgs>();
        /// <summary>
        /// Keyed by plot index; false marks a plot whose data was set to null or that was hidden
        /// when its data was set, so RenderDataInternal clears its layer instead of drawing it.
        /// </summary>
        private readonly Dictionary<int, bool> _plotsToRender = new Dictionary<int, bool>();
        private IRasterRenderTarget _frontRasterTarget;
        private IRasterRenderTarget _backRasterTarget;
        /// <summary>
        /// Index of the plot drawn to the front layer; every other cached plot goes to the back
        /// layer.
        /// </summary>
        private int _drawingIndex;
        private IWeakEventListener<IRenderable> _privateBackingFieldForProperty_RendererInvalidatedListener;

        internal bool HasData
        {
            get { return _plotRenderArgsCache.Count > 0; }
        }

        /// <summary>
        /// Indicates that the entire data collection was drawn.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRE002:EventHandlersFollowConventions", Justification = "Private event; no need for custom EventArgs type.")]
        internal event Action<Size> DataDrawn;

        internal void OnDataDrawn(Size size)
        {
            if (DataDrawn != null)
            {
                DataDrawn(size);
            }
        }

        /// <summary>
        /// Gets the cache of last rendered plots to the front and back buffers of the plot area.  This allows us to efficiently 
        /// re-render this data without having to re-convert all the datasets.
        /// </summary>
        protected IDictionary<int, PlotRenderArgs> PlotRenderArgsCache
        {
            get { return _plotRenderArgsCache; }
        }

        /// <summary>
        /// Redraws the last rendered datasets.
        /// </summary>
        public void RenderData()
        {
            IRasterRenderTarget rasterTarget = FrontRasterTarget;
            RenderDataInternal(_plotRenderArgsCache, _plotsToRender, rasterTarget);
        }

        /// <summary>
        /// Redraws only the plot at the drawing index into the given target. Returns without
        /// drawing while rendering is suspended, when that index has no cached args, or when its
        /// target is not deferred.
        /// </summary>
        internal void RenderDataInternal(IDictionary<int, PlotRenderArgs> plotRenderArgsCache,
                                                 IDictionary<int, bool> plotsToRender,
                                                 IRasterRenderTarget rasterTarget)
        {
            if (SuspendRendering || !plotRenderArgsCache.ContainsKey(_drawingIndex))
            {
                return;
            }

            IDeferredRenderTarget deferredTarget = GetRenderTarget(_drawingIndex) as IDeferredRenderTarget;
            if (deferredTarget == null)
            {
                return;
            }

            deferredTarget.BeginDraw();
            // The cache and the flags are filled together in SetData, so an index found in the
            // cache also has a flag to look up.
            PlotRenderArgs args = plotRenderArgsCache[_drawingIndex];

            // The target is cleared first so a plot that is hidden or flagged off leaves an empty
            // layer rather than a stale image.
            ClearRasterRenderTarget(rasterTarget);

            if (plotsToRender[_drawingIndex] && args.Plot.Visibility == Visibility.Visible)
            {
                plotRenderArgsCache[_drawingIndex].Plot.ActualRenderer.Render(args);
            }

            deferredTarget.EndDraw();
        }

        /// <summary>
        /// Rebuilds both layers: every cached plot except the drawing index goes into the back
        /// layer, then the drawing index goes into the front layer.
        /// </summary>
        internal void RenderAll()
        {
            if (SuspendRendering || _plotRenderArgsCache.IsEmpty())
            {
                return;
            }

            IDeferredRenderTarget deferredBackTarget = BackRasterTarget as IDeferredRenderTarget;
            RasterRenderTarget nativeBackTarget = (RasterRenderTarget)deferredBackTarget;
            ((RasterRenderTarget)nativeBackTarget).Clear();
            deferredBackTarget.BeginDraw();

            // Iterates over a copy of the keys because the loop replaces dictionary entries, which
            // would otherwise invalidate the enumerator.
            foreach (int i in _plotRenderArgsCache.Keys.ToArray())
            {
                if (i != _drawingIndex)
                {
                    PlotRenderArgs renderArg = _plotRenderArgsCache[i];

                    // Gets recreated with the right rendertarget
                    renderArg = new PlotRenderArgs(BackRasterTarget, renderArg.Plot, renderArg.RelativeData);
                    // The rebound args are stored so later redraws and ClearData act on the back
                    // target.
                    _plotRenderArgsCache[i] = renderArg;

                    if (renderArg.Plot.Visibility == Visibility.Visible)
                    {
                        _plotRenderArgsCache[i].Plot.ActualRenderer.Render(renderArg);
                    }
                }
            }

            deferredBackTarget.EndDraw();

            IDeferredRenderTarget deferredFrontTarget = FrontRasterTarget as IDeferredRenderTarget;
            deferredFrontTarget.BeginDraw();
            ((RasterRenderTarget)FrontRasterTarget).Clear();

            // This relies on the drawing index being in the cache; SetDrawingIndex does not check
            // that it is.
            PlotRenderArgs args = _plotRenderArgsCache[_drawingIndex];
            // Unlike the back layer loop, the rebuilt front args are not stored back into the
            // cache.
            args = new PlotRenderArgs(FrontRasterTarget, args.Plot, args.RelativeData);
            if (args.Plot.Visibility == Visibility.Visible)
            {
                _plotRenderArgsCache[_drawingIndex].Plot.ActualRenderer.Render(args);
            }

            deferredFrontTarget.EndDraw();
        }

        /// <summary>
        /// Sets the specifed plot data collection.
        /// </summary>
        /// <param name="plotIndex">The index of the dataset into the draw cache.</param>
        /// <param name="plot"> The actual plot object, this is used for styling purposes.</param>
        /// <param name="relativeData">The dataset to draw.  If this value is provided as null, the plot will clear its current image data.</param>
        public virtual void SetData(int plotIndex, IRenderablePlot plot, RelativeDataCollection relativeData)
        {
            // Null data clears the plot and marks it not to render. Empty data only clears the
            // plot and leaves its flag as it was.
            if (relativeData == null)
            {
                ClearData(plotIndex);
                _plotsToRender[plotIndex] = false;
                return;
            }

            if (relativeData.Count == 0)
            {
                ClearData(plotIndex);
                return;
            }

            _plotsToRender[plotIndex] = plot.Visibility == Visibility.Visible;
            // The change is worked out before the index is updated, so moving to another plot
            // triggers a full rebuild that moves the previous active plot to the back layer.
            bool drawingIndexChanged = plotIndex != _drawingIndex;
            _drawingIndex = plotIndex;

            // This is called after the drawing index is updated, so the new data always binds to
            // the front target.
            IRenderTarget renderTarget = GetRenderTarget(plotIndex);
            PlotRenderArgs renderArgs = new PlotRenderArgs(renderTarget, plot, relativeData);
            _plotRenderArgsCache[plotIndex] = renderArgs;

            // When the index is unchanged, nothing is drawn here; the caller draws later through
            // RenderData.
            if (drawingIndexChanged)
            {
                RenderAll();
            }
        }

        /// <summary>
        /// Determines which plot within the cache will be drawn to the Front Buffer (FrontRasterTarget)
        /// </summary>
        /// <param name="plotIndex">The index of the dataset into the draw cache.</param>
        public void SetDrawingIndex(int plotIndex)
        {
            // Only the index is stored; nothing is redrawn and the cache is not checked until the
            // next render.
            _drawingIndex = plotIndex;
        }

        /// <summary>
        /// Returns the front raster target for the drawing index and the back raster target for any other index.
        /// </summary>
        /// <param name="index">The index of the dataset into the draw cache.</param>
        private IRenderTarget GetRenderTarget(int index)
        {
            if (index == _drawingIndex)
            {
                return FrontRasterTarget;
            }
            else
            {
                return BackRasterTarget;
            }
        }

        /// <summary>
        /// Each cached plot that uses the invalidated renderer becomes the drawing index and is
        /// drawn in the draw cycle. When several plots match, the last one keeps the index.
        /// </summary>
        private void PlotRenderer_Invalidated(object sender, RenderInvalidatedEventArgs args)
        {
            PlotRenderer renderer = sender as PlotRenderer;

            if (renderer != null)
            {
                foreach (var kvp in _plotRenderArgsCache.Where(kvp => ReferenceEquals(kvp.Value.Plot.ActualRenderer, renderer)))
                {
                    _drawingIndex = kvp.Key;
                    RenderTargetHelper.RenderInDrawCycle(renderer, kvp.Value);
                }
            }
        }

        /// <summary>
        /// Disposes the buffer and clears the graphics over the the plot area, so that all
        /// of the data will be removed graphically.
        /// </summary>
        public void ClearData(int index)
        {
            PlotRenderArgs renderArgs;
            if (_plotRenderArgsCache.TryGetValue(index, out renderArgs))
            {
                // Remove the plot from the args cache
                _plotRenderArgsCache.Remove(index);

                // Dispose the buffer
                renderArgs.RelativeData.DisposeAll();

                // Clear the visuals
                RenderTargetHelper.ClearVisuals(renderArgs);

                // Clear the raster image
                IRasterRenderTarget renderTarget = renderArgs.RenderTarget as IRasterRenderTarget;
                if (renderTarget != null)
                {
                    IDeferredRenderTarget deferredTarget = renderTarget as IDeferredRenderTarget;
                    if (deferredTarget != null)
                    {
                        // Clearing happens inside BeginDraw and EndDraw when the target supports
                        // deferred drawing, matching how the other redraw paths update a layer.
                        deferredTarget.BeginDraw();
                    }

                    ClearRasterRenderTarget(renderTarget);

                    if (deferredTarget != null)
                    {
                        deferredTarget.EndDraw();
                    }
                }
            }
        }

        /// <summary>
        /// Removes the specified render target.
        /// </summary>
        protected abstract void RemoveRenderTarget(IRenderTarget renderTarget);

        /// <summary>
        /// Clears all the render targets.
        /// </summary>
        protected abstract void ClearRenderTargets();

        /// <summary>
        /// Returns a vector render target.
        /// </summary>
        protected abstract IVectorRenderTarget CreateVectorRenderTarget();

        /// <summary>
        /// Returns a raster render target.
        /// </summary>
        protected abstract IRasterRenderTarget CreateRasterRenderTarget();

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        protected override void RenderModeChanged(RenderMode oldMode, RenderMode newMode)
        {
            OnRedrawNeeded(EventArgs.Empty);
        }

        /// <summary>
        /// Sets the visibility of the raster image.
        /// </summary>
        protected abstract void SetRasterRenderTargetVisibility(IRasterRenderTarget renderTarget, Visibility visibility);

        /// <summary>
        /// Clears the raster image.
        /// </summary>
        protected abstract void ClearRasterRenderTarget(IRasterRenderTarget renderTarget);

        /// <summary>
        /// A public setting to pause rendering.  Can be useful for updating a maximal 
        /// amount of data, so that you only render the plot area one time when you are finished.
        /// </summary>
        public bool SuspendRendering { get; set; }

        /// <summary>
        /// Gets the front raster target, creating it on first use.
        /// </summary>
        private IRasterRenderTarget FrontRasterTarget
        {
            get
            {
                EnsureRasterTargets();
                return _frontRasterTarget;
            }
        }

        /// <summary>
        /// Gets the back raster target, creating it on first use.
        /// </summary>
        private IRasterRenderTarget BackRasterTarget
        {
            get
            {
                EnsureRasterTargets();
                return _backRasterTarget;
            }
        }

        /// <summary>
        /// Both layers are created lazily and once each. Creating a target also adds it to the
        /// region children of the derived class.
        /// </summary>
        private void EnsureRasterTargets()
        {
            if (_frontRasterTarget == null)
            {
                _frontRasterTarget = CreateRasterRenderTarget();
            }

            if (_backRasterTarget == null)
            {
                _backRasterTarget = CreateRasterRenderTarget();
            }
        }

        internal IRasterRenderTarget CallCreateRasterTarget()
        {
            return CreateRasterRenderTarget();
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        private IWeakEventListener<IRenderable> RendererInvalidatedListener
        {
            get
            {
                // Lazily creates one weak listener bound to PlotRenderer_Invalidated; later reads
                // return the same instance.
                if (ReferenceEquals(_privateBackingFieldForProperty_RendererInvalidatedListener, null)) RendererInvalidatedListener = WeakGraphEvent.CreateRenderableInvalidatedListener(new EventHandler<RenderInvalidatedEventArgs>(PlotRenderer_Invalidated));
                return _privateBackingFieldForProperty_RendererInvalidatedListener;
            }

            set
            {
                if (!EqualityComparer<IWeakEventListener<IRenderable>>.Default.Equals(_privateBackingFieldForProperty_RendererInvalidatedListener, value))
                {
                    _privateBackingFieldForProperty_RendererInvalidatedListener = value;
                }
            }
        }

        internal event EventHandler RedrawNeeded;

        /// <summary>
        /// Raises the redraw needed event.
        /// </summary>
        /// <param name="e">The event information.</param>
        protected virtual void OnRedrawNeeded(EventArgs e)
        {
            DalneLix.NotNull(e, "e");
            EventHandler handler = RedrawNeeded;
            if (!ReferenceEquals(handler, null))
            {
                handler(this, e);
            }
        }
    }
}
