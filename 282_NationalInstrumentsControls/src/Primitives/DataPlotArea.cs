/*
 * Caches per-plot render arguments and draws them onto vector, raster or hardware render targets,
 * choosing targets by the actual render mode. CachePlotData copies each plot's data into
 * _plotRenderArgsCache, keyed by plot index. RenderPlotData later rebuilds that cache in sort-key
 * order and renders it, inside one draw cycle on the shared raster or hardware target, or plot by
 * plot on vector targets. In VectorAutoMode the area switches to Hardware when a phosphor effect
 * is active or a plot is redrawn within 10 ms of its last render, and a one-second timer returns
 * it to Vector once the estimated data size is small. Failed plots and mode changes are reported
 * through RedrawNeeded.
 */
namespace NationalInstruments.Controls.Primitives
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;
    using System.Windows.Threading;
    using NationalInstruments.Controls;
    using NationalInstruments.Controls.Converters;
    using NationalInstruments.Controls.Data;
    using NationalInstruments.Controls.Internal;
    using NationalInstruments.Controls.Rendering;
    using NationalInstruments.DataInfrastructure;
    using NationalInstruments.Restricted;

    /// <summary>
    /// Provides rendering functionality for the plots of a graph
    /// displayed by an owner <see cref="Control"/>.
    /// </summary>
    public abstract class DataPlotArea : RenderAreaBase
    {
        /// <summary>
        /// Identifies the <see cref="DataPlotArea.RenderMode"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RenderModeProperty;

        private const string LogCategory = "DataPlotArea";

        /// <summary>
        /// Created on first use by IsAntiAliasedToEdgeModeConverter and then shared by all
        /// instances.
        /// </summary>
        private static MatchedValueConverter _isAntiAliasedToEdgeModeConverter;

        /// <summary>
        /// Bound on the estimated total data size, in the units returned by GetSize, below which
        /// the timer returns VectorAutoMode to Vector rendering.
        /// </summary>
        private const int AutoModeVectorTotalSizeLimit = 100000;

        /// <summary>
        /// Measured in DateTime ticks of 100 ns each. A plot redrawn within this span of its last
        /// render counts as updating fast and pushes VectorAutoMode to Hardware.
        /// </summary>
        private const long AutoModeFastRedrawLimit = 100000; // 10ms
        /// <summary>
        /// Render arguments per plot index. The buffers they hold are copies made with
        /// CacheBufferOps, and DisposeCachedArgs releases them whenever an entry is replaced or
        /// removed.
        /// </summary>
        private readonly Dictionary<int, PlotRenderArgs> _plotRenderArgsCache = new Dictionary<int, PlotRenderArgs>();
        /// <summary>
        /// Used as a one-shot delay: CachePlotData restarts it after switching to Hardware, and
        /// OnTimerTick stops it on the first tick.
        /// </summary>
        private readonly DispatcherTimer _timer = new DispatcherTimer() { Interval = TimeSpan.FromSeconds(1.0) };

        /// <summary>
        /// Mirrors RenderTargets into _generatedChildren, turning each target into its displayed
        /// content through GetRenderedContent.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1823:Unused field '_renderTargetSynchronizer'.", Justification = "Moving to roslyn")]
        private readonly CollectionViewSynchronizer _renderTargetSynchronizer = new CollectionViewSynchronizer();

        /// <summary>
        /// Copies _generatedChildren into the root panel's children once OnApplyTemplate supplies
        /// the panel.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1823:Unused field '_renderTargetSynchronizer'.", Justification = "Moving to roslyn")]
        private readonly CollectionViewSynchronizer _generatedChildrenSynchronizer = new CollectionViewSynchronizer();

        /// <summary>
        /// Holds the rendered content of each render target, between the two synchronizers.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1823:Unused field '_generatedChildren'.", Justification = "Moving to roslyn")]
        private readonly CompositeCollection _generatedChildren = new CompositeCollection();

        /// <summary>
        /// Plot indexes whose render args could not be created, or whose render failed, in the
        /// current call. OnFailedPlotsRedrawNeeded reports and empties it.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1823:Unused field '_generatedChildren'.", Justification = "Moving to roslyn")]
        private readonly List<int> _failedPlots = new List<int>();

        private readonly NotifyingCollection<IRenderTarget> _renderTargets;
        private readonly Control _owner;
        /// <summary>
        /// Created lazily by PlotAreaPhosphorEffect. Whether its Kind has a value drives the
        /// VectorAutoMode decisions.
        /// </summary>
        private PhosphorEffect _plotAreaPhosphorEffect;
        private IWeakEventListener<DispatcherTimer> _dispatcherTimerTickListener;
        /// <summary>
        /// The shared raster and hardware targets. RasterTarget and HardwareTarget create them on
        /// first use, and Clear discards them.
        /// </summary>
        private IRasterRenderTarget _rasterTarget;
        private IRasterRenderTarget _hardwareTarget;
        private EventHandler _actualRenderModeChanged;
        private RenderMode _actualRenderMode;
        /// <summary>
        /// Set by OnTimerTick when it returns to Vector, so the CachePlotData call that follows
        /// does not switch straight back to Hardware. That call resets it.
        /// </summary>
        private bool _autoModeVectorRedrawRequested;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static DataPlotArea()
        {
            // Defaults to Vector, rejects values outside the RenderMode enumeration, and routes
            // changes to OnRenderModeChanged through RenderModeChangedShim.
            RenderModeProperty = DependencyProperty.Register(
                "RenderMode",
                typeof(RenderMode),
                typeof(DataPlotArea),
                new PropertyMetadata(RenderMode.Vector, RenderModeChangedShim),
                DependencyPropertyCallbacks.IsValidEnum<RenderMode>);
        }

        /// <summary>
        /// Occurs when the actual render mode is changed.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "This event mirrors the accessibility of the property whose change it reflects")]
        public event EventHandler ActualRenderModeChanged
        {
            add { _actualRenderModeChanged += value; }
            remove { _actualRenderModeChanged -= value; }
        }

        /// <summary>
        /// Gets the actual render mode used to render plot data.
        /// </summary>
        /// <value>The actual render mode.</value>
        /// <remarks>
        /// <para>
        /// When <see cref="DataPlotArea.RenderMode"/> is set to <see cref="RenderMode.Hardware"/> mode,
        /// the actual mode will differ from the set mode if the current client machine does not
        /// support hardware-accelerated rendering. In this case, rendering will use
        /// <see cref="RenderMode.Raster"/> mode instead.
        /// </para>
        /// <para>
        /// The actual render mode will also differ from the set mode when rendering in
        /// <see cref="RenderMode.VectorAutoMode"/> mode. Rendering will then use
        /// <see cref="RenderMode.Vector"/> mode, switch to <see cref="RenderMode.Hardware"/> mode
        /// while a phosphor effect is active or data is updated rapidly, and return to
        /// <see cref="RenderMode.Vector"/> mode once the total amount of data stays below a size limit.
        /// </para>
        /// </remarks>
        public RenderMode ActualRenderMode
        {
            get
            {
                return _actualRenderMode;
            }

            private set
            {
                // Logs and raises ActualRenderModeChanged only on a real change; setting the same
                // mode again is silent.
                if (value != _actualRenderMode)
                {
                    Log.Info(LogCategory, "ActualRenderMode changed from {0} to {1}", _actualRenderMode, value);
                    _actualRenderMode = value;
                    OnActualRenderModeChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the render mode used to render plot data.
        /// </summary>
        public RenderMode RenderMode
        {
            get { return (RenderMode)GetValue(RenderModeProperty); }
            set { SetValue(RenderModeProperty, value); }
        }

        /// <summary>
        /// Gets the <see cref="Control"/> that displays this instance.
        /// </summary>
        public Control Owner
        {
            get { return _owner; }
        }

        /// <summary>
        /// Gets the render targets managed by this instance.
        /// </summary>
        protected NotifyingCollection<IRenderTarget> RenderTargets
        {
            get { return _renderTargets; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataPlotArea" /> class
        /// using the specified owner instance.
        /// </summary>
        /// <param name="owner">
        /// The <see cref="Control"/> that displays this instance.
        /// </param>
        /// <exception cref="ArgumentNullException"><paramref name="owner"/> is a null reference.</exception>
        protected DataPlotArea(Control owner)
        {
            DalneLix.NotNull(DalneLix.GuardParam(owner, "owner"));

            _owner = owner;
            _renderTargets = new NotifyingCollection<IRenderTarget>();
            // Runs after _renderTargets exists, because InitializeInstance wires the synchronizers
            // to it.
            InitializeInstance();
        }

        /// <summary>
        /// Creates a new render target suitable for vector rendering. If introducing a new
        /// type deriving from <see cref="IsolatedRenderTarget"/>, all control dependent base types
        /// of <see cref="DataPlotArea"/> should override this and return a specialized instance.
        /// </summary>
        /// <returns>A new render target.</returns>
        protected abstract IVectorRenderTarget CreateVectorRenderTarget();

        /// <summary>
        /// Creates a new render target suitable for raster rendering. If introducing a new
        /// type deriving from <see cref="IsolatedRenderTarget"/>, all control dependent base types
        /// of <see cref="DataPlotArea"/> should override this and return a specialized instance.
        /// </summary>
        /// <returns>A new render target.</returns>
        protected abstract IRasterRenderTarget CreateRasterRenderTarget();

        /// <summary>
        /// Creates a new render target suitable for hardware rendering. If introducing a new
        /// type deriving from <see cref="IsolatedRenderTarget"/>, all control type dependent base types
        /// of <see cref="DataPlotArea"/> should override this and return a specialized instance.
        /// </summary>
        /// <returns>A new render target.</returns>
        protected abstract IRasterRenderTarget CreateHardwareRenderTarget();

        /// <summary>
        /// Gets the content displayed for the specified render target.
        /// </summary>
        /// <param name="renderTarget">The render target.</param>
        /// <returns>The rendered content.</returns>
        protected abstract object GetRenderedContent(IRenderTarget renderTarget);

        /// <summary>
        /// Removes the specified render target.
        /// </summary>
        /// <param name="renderTarget">The render target to remove.</param>
        protected abstract void RemoveRenderTarget(IRenderTarget renderTarget);

        /// <summary>
        /// Removes all render targets.
        /// </summary>
        protected abstract void RemoveRenderTargets();

        /// <summary>
        /// Clears the specified image render target.
        /// </summary>
        /// <param name="renderTarget">The render target to clear.</param>
        /// <param name="onlyPhosphorState">Whether only the phosphor state should be cleared.</param>
        protected abstract void ClearImageRenderTarget(IRenderTarget renderTarget, bool onlyPhosphorState);

        /// <summary>
        /// Sets the visibility of the image displayed for the specified render target.
        /// </summary>
        /// <param name="renderTarget">The render target.</param>
        /// <param name="visibility">The new visibility.</param>
        protected abstract void SetRenderTargetImageVisibility(IRenderTarget renderTarget, Visibility visibility);

        /// <summary>
        /// Creates an instance of <see cref="PlotRenderArgsCollection"/> containing all cached
        /// <see cref="PlotRenderArgs"/> instances.
        /// </summary>
        /// <remarks>
        /// At least one plot must be cached, otherwise returns an empty result.
        /// </remarks>
        /// <returns>An instance of <see cref="PlotRenderArgsCollection"/>.</returns>
        protected PlotRenderArgsCollection CreatePlotRenderArgsFromCache()
        {
            // Each entry is rebuilt from data copied with UseBufferOps, so the caller can dispose
            // the returned collection, as RenderPlotData does, while the cache keeps its own
            // buffers.
            var cache = _plotRenderArgsCache;
            if (cache.Count == 0)
            {
                return PlotRenderArgsCollection.Empty;
            }

            var renderArgs = new List<PlotRenderArgs>(cache.Count);
            // Plots are rendered in ascending sort key, built from plot index and ZIndex, rather
            // than in dictionary order.
            foreach (var kvp in cache.OrderBy(kvp => GetSortKey(kvp.Key, kvp.Value)))
            {
                PlotRenderArgs copiedArgs;
                try
                {
                    var args = kvp.Value;
                    // Data whose source changed since caching is skipped with a warning, as is
                    // data found disposed while copying. The remaining plots still render.
                    if (args.PlotData.IsValid)
                    {
                        var plotData = args.PlotData.Copy(UseBufferOps);
                        copiedArgs = CreateRenderArgs(args.RenderTarget, args.Plot, plotData, args);
                    }
                    else
                    {
                        Log.Warning(LogCategory, "Could not retrieve cached render args for plot {0} due to volatile data source change.", kvp.Key);
                        copiedArgs = null;
                    }
                }
                catch (ObjectDisposedException e)
                {
                    Log.Warning(LogCategory, "Could not retrieve cached render args for plot {0} due to volatile data source change: {1}", kvp.Key, e);
                    copiedArgs = null;
                }

                if (copiedArgs != null)
                {
                    renderArgs.Add(copiedArgs);
                }
            }

            return new PlotRenderArgsCollection(renderArgs);
        }

        /// <summary>
        /// Caches the specified plot data for rendering via <see cref="DataPlotArea.RenderPlotData"/>.
        /// </summary>
        /// <param name="graph">The graph that owns the plots.</param>
        /// <param name="plotData">The data to cache, keyed by plot index.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="graph"/> or <paramref name="plotData"/> is a null reference.
        /// </exception>
        public void CachePlotData(IQueryableGraph graph, IReadOnlyDictionary<int, PlotData> plotData)
        {
            DalneLix.NotNull(DalneLix.GuardParam(graph, "graph"));
            DalneLix.NotNull(DalneLix.GuardParam(plotData, "plotData"));

            // Switches to Hardware only in VectorAutoMode, only when the timer has not just
            // requested a vector redraw, and only when a phosphor effect is active or some
            // incoming plot was last rendered under 10 ms ago. Example: a plot rendered 4 ms
            // earlier gives 40000 ticks, under the 100000 limit, so the switch happens.
            bool switchToHardware = !_autoModeVectorRedrawRequested
                && RenderMode == RenderMode.VectorAutoMode
                && (PlotAreaPhosphorEffect.Kind.HasValue || plotData.Any(kvp => ShouldDrawInRaster(kvp.Key, kvp.Value.Data)));
            if (switchToHardware)
            {
                // Applied before the loop, so that GetRenderTarget below picks targets for the new
                // mode.
                UpdateActualRenderMode(ActualRenderMode, RenderMode.Hardware);
            }

            _failedPlots.Clear();
            foreach (int plotIndex in plotData.Keys)
            {
                var data = plotData[plotIndex];
                // Empty or invalid data releases the plot's cached args and clears its output
                // instead of caching anything.
                if (data.IsEmpty || !data.IsValid)
                {
                    ClearPlotData(plotIndex);
                }
                else
                {
                    // The plot at that index must implement IRenderablePlot, otherwise the guard
                    // rejects it.
                    var plot = graph.AllPlots[plotIndex].Value as IRenderablePlot;
                    DalneLix.GuardValue(plot, "plot").Satisfies(plot != null, LocalizationHelpers.NotLocalized("Cannot retrieve {0} instance for plot {1}."), new object[] { "IRenderablePlot", plotIndex });
                    // Reuses the plot's target when its cached args match the mode, and otherwise
                    // picks or creates one. It must run before DisposeCachedArgs drops those args.
                    var renderTarget = GetRenderTarget(plotIndex, ActualRenderMode);
                    DisposeCachedArgs(plotIndex);
                    // The incoming data is copied with CacheBufferOps, so the cache owns buffers
                    // of its own.
                    var cachedData = data.Copy(CacheBufferOps);
                    var renderArgs = CreateRenderArgs(renderTarget, plot, cachedData, null);
                    if (renderArgs != null)
                    {
                        _plotRenderArgsCache[plotIndex] = renderArgs;
                    }
                    else
                    {
                        // A null result means raw data met a target that cannot take raw data. The
                        // copy is released, the target is removed and the plot is reported as
                        // failed.
                        CacheBufferOps.DisposeAllBuffers(cachedData.Buffers);
                        RemoveRenderTarget(renderTarget);
                        _failedPlots.Add(plotIndex);
                    }
                }
            }

            // Failed plots are reported through RedrawNeeded with RawDataRenderFailedEventArgs.
            OnFailedPlotsRedrawNeeded();
            _autoModeVectorRedrawRequested = false;
            if (switchToHardware)
            {
                // Stop followed by Start restarts the one-second delay, so repeated fast updates
                // keep pushing back the check for returning to Vector.
                _timer.Stop();
                _timer.Start();
            }
        }

        /// <summary>
        /// Clears the phosphor state associated with the current render target.
        /// </summary>
        public void ClearPhosphorState()
        {
            // Only the raster and hardware modes have a shared image whose phosphor state can be
            // cleared. In vector mode the target is null and the request is ignored.
            var target = GetSharedTarget();
            if (target == null)
            {
                Log.Warning(LogCategory, "Ignoring request to clear phosphor state in {0} render mode.", ActualRenderMode);
                return;
            }

            Log.Verbose(LogCategory, "Clearing phosphor state in image render target: {0}", target);
            ClearImageRenderTarget(target, onlyPhosphorState: true);
        }

        /// <summary>
        /// Renders plot data cached via <see cref="DataPlotArea.CachePlotData"/> method.
        /// </summary>
        public void RenderPlotData()
        {
            // Fetched before the copies are built. The using block disposes the copied args after
            // RenderDataCore finishes.
            var sharedTarget = GetSharedTarget();
            using (var plotRenderArgs = CreatePlotRenderArgsFromCache())
            {
                RenderDataCore(plotRenderArgs, sharedTarget);
            }
        }

        /// <summary>
        /// Clears all rendered data for the plot with the specified plot index.
        /// </summary>
        /// <param name="plotIndex">
        /// The zero-based index of the plot to clear.
        /// </param>
        public void ClearPlotData(int plotIndex)
        {
            // Removes the cached entry and releases its buffers first. A plot with nothing cached
            // is left alone.
            var renderArgs = DisposeCachedArgs(plotIndex);
            if (renderArgs == null)
            {
                return;
            }

            Log.Verbose(LogCategory, "Clearing data for plot {0}.", plotIndex);
            var renderTarget = renderArgs.RenderTarget;
            RenderTargetHelper.Clear(renderTarget);
            
            // Raster and hardware targets are shared by all plots, so they are cleared inside a
            // draw cycle and kept. A vector target belongs to one plot and is removed.
            if (renderTarget is IRasterRenderTarget)
            {
                using (new RenderScope(renderTarget))
                {
                    Log.Verbose(LogCategory, "Clearing image render target: {0}", renderTarget);
                    ClearImageRenderTarget(renderTarget, onlyPhosphorState: false);
                }
            }
            else
            {
                RemoveRenderTarget(renderTarget);
            }
        }

        /// <summary>
        /// Fired when the plots managed by this instance should be redrawn.
        /// </summary>
        public event EventHandler RedrawNeeded;

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // AUTOGEN: Start OnApplyTemplate
            var panel = Root;
            // Nothing is attached until the template provides a root panel.
            if (panel != null)
            {
                // Assigned only when different, so reapplying the template does not reset the
                // synchronizer.
                if (_generatedChildrenSynchronizer.TargetCollection != panel.Children)
                {
                    _generatedChildrenSynchronizer.TargetCollection = panel.Children;
                }

                // Binds the panel's edge mode to the owner's IsAntiAliased value through
                // IsAntiAliasedToEdgeModeConverter.
                panel.SetBinding(RenderOptions.EdgeModeProperty, Create.Binding(Owner, GraphConfiguration.IsAntiAliasedProperty, IsAntiAliasedToEdgeModeConverter));
            }

            // AUTOGEN: End OnApplyTemplate
        }

        /// <inheritdoc/>
        public override void Clear()
        {
            // Shared targets are removed from RenderTargets and set to null, so the RasterTarget
            // and HardwareTarget getters create new ones on next use.
            if (_rasterTarget != null)
            {
                RenderTargets.Remove(_rasterTarget);
                _rasterTarget = null;
            }

            if (_hardwareTarget != null)
            {
                RenderTargets.Remove(_hardwareTarget);
                _hardwareTarget = null;
            }

            // Per-plot targets and all cached args, with their buffers, are released afterwards.
            ClearRenderTargetsAndCachedData();
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Returned object encapsulates relative data.")]
        protected virtual PlotRenderArgs CreateRenderArgs(IRenderTarget renderTarget, IRenderablePlot plot, PlotData plotData, PlotRenderArgs previousArgs)
        {
            // Data that is not a RelativeDataCollection counts as raw and needs a target that
            // implements IRawDataRenderTarget. Returning null signals failure to every caller.
            bool isRawData = !(plotData.Data is RelativeDataCollection);
            bool canRenderRaw = renderTarget is IRawDataRenderTarget;
            if (isRawData && !canRenderRaw)
            {
                Log.Verbose(LogCategory, "Could not create render args for plot {0} with {1} raw data values on non-raw data render target: {2}", plot.Index, plotData, renderTarget);
                return null;
            }

            Log.Verbose(LogCategory, "Creating render args for plot {0} with {1} data values on render target: {2}", plot.Index, plotData, renderTarget);

            PlotRenderArgs renderArgs;
            bool fromTrait;
            // A null result means the data is not digital, and plain PlotRenderArgs are built.
            // fromTrait tells whether the data must be copied without its digital trait.
            var digitalData = GetDigitalData(plotData.Data, previousArgs, out fromTrait);
            if (digitalData == null)
            {
                renderArgs = new PlotRenderArgs(renderTarget, plot, plotData);
            }
            else
            {
                // The plot must unwrap to DigitalPlot once digital data has been found.
                var digitalPlot = plot.UnwrapTo<DigitalPlot>();
                if (fromTrait)
                {
                    // Don't want buffers to be disposed out from under the render args, so call Copy.
                    using (plotData.Data)
                    {
                        // The copy leaves out the DigitalData trait through FilterDigitalTraits,
                        // and the using block disposes the original collection once the copy
                        // exists.
                        plotData = plotData.Copy(CacheBufferOps, FilterDigitalTraits);
                    }
                }

                renderArgs = new DigitalPlotRenderArgs(renderTarget, digitalPlot, plotData, digitalData);
            }

            return renderArgs;
        }

        protected virtual void OnRenderModeChanged(RenderMode oldValue, RenderMode newValue)
        {
            // Everything cached for the old mode is dropped first, since its targets no longer
            // match.
            ClearRenderTargetsAndCachedData();

            // VectorAutoMode starts in Hardware when a phosphor effect is active and in Vector
            // otherwise. Later changes come from CachePlotData and the timer.
            if (newValue == RenderMode.VectorAutoMode)
            {
                newValue = PlotAreaPhosphorEffect.Kind.HasValue ? RenderMode.Hardware : RenderMode.Vector;
            }

            UpdateActualRenderMode(oldValue, newValue);
            // Asks the owner to supply data again, since the cache is now empty.
            OnRedrawNeeded(EventArgs.Empty);
        }

        /// <summary>
        /// Raises the <see cref="RedrawNeeded"/> event.
        /// </summary>
        /// <param name="e">The event data.</param>
        /// <exception cref="ArgumentNullException"><paramref name="e"/> is a null reference.</exception>
        protected virtual void OnRedrawNeeded(EventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));

            // The delegate is read into a local once, so the null check and the call use the same
            // handler list.
            var handler = RedrawNeeded;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Gets buffer operations used to dispose buffers cached onto render target instances.
        /// </summary>
        private static BufferLifetimeOperations CacheBufferOps
        {
            get { return BufferLifetimeOperations.CachedBuffersAndTraits; }
        }

        /// <summary>
        /// Gets buffer operations used to dispose a clone of a buffer with cached traits copied for use
        /// by render target instances.
        /// </summary>
        private static BufferLifetimeOperations UseBufferOps
        {
            get { return BufferLifetimeOperations.BuffersAndTraits; }
        }

        private static MatchedValueConverter IsAntiAliasedToEdgeModeConverter
        {
            get
            {
                // Built once. A false value matches the single pair and gives EdgeMode.Aliased;
                // any other value gives the default result, EdgeMode.Unspecified.
                return _isAntiAliasedToEdgeModeConverter ?? (_isAntiAliasedToEdgeModeConverter = new MatchedValueConverter
                {
                    DefaultValue = true,
                    DefaultResult = EdgeMode.Unspecified,
                    Matches =
                    {
                        new MatchPair
                        {
                            Value = false,
                            Result = EdgeMode.Aliased
                        }
                    }
                });
            }
        }

        internal PhosphorEffect PlotAreaPhosphorEffect
        {
            // Created on first access, so callers never get null.
            get { return _plotAreaPhosphorEffect ?? (_plotAreaPhosphorEffect = new PhosphorEffect()); }
        }

        private IWeakEventListener<DispatcherTimer> DispatcherTimerTickListener
        {
            get
            {
                // Built once around OnTimerTick and attached to _timer in InitializeInstance.
                return _dispatcherTimerTickListener
                    ?? (_dispatcherTimerTickListener = WeakEvent.CreateDispatcherTimerTickListener(new EventHandler<EventArgs>(OnTimerTick)));
            }
        }

        /// <summary>
        /// Forwards the dependency property change to the instance as typed old and new values.
        /// </summary>
        private static void RenderModeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DataPlotArea)d).OnRenderModeChanged((RenderMode)e.OldValue, (RenderMode)e.NewValue);
        }

        /// <summary>
        /// Returns null for the named DigitalData trait and the trait itself otherwise. It is
        /// passed to Copy so that digital data taken from a trait is not carried into the copy.
        /// </summary>
        private static Trait FilterDigitalTraits(Trait trait)
        {
            var namedTrait = trait as NamedValueTrait;
            return namedTrait != null && namedTrait.Name.OrdinalEqual(BufferExtensions.DigitalData) ? null : trait;
        }

        private void InitializeInstance()
        {
            // The chain runs from RenderTargets, through GetRenderedContent, into
            // _generatedChildren, which OnApplyTemplate later mirrors into the root panel's
            // children.
            _renderTargetSynchronizer.SourceCollection = CollectionViewSource.GetDefaultView(RenderTargets);
            _renderTargetSynchronizer.ItemConverter = o => GetRenderedContent(o.AssertType<IRenderTarget>());
            _renderTargetSynchronizer.TargetCollection = _generatedChildren;
            _generatedChildrenSynchronizer.SourceFactory = _generatedChildren;
            DispatcherTimerTickListener.Add(_timer);
            // Set on the field directly, so no ActualRenderModeChanged event is raised during
            // construction.
            _actualRenderMode = RenderMode;
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            // Stopped first, so each restart from CachePlotData yields a single tick.
            _timer.Stop();

            var cache = _plotRenderArgsCache;
            if (cache.Count <= 0)
            {
                return;
            }

            // Total size is estimated as the entry count times the first entry's size. Example: 4
            // plots whose first has size 20000 give 80000, below 100000, so Vector is restored; 6
            // such plots give 120000, and Hardware stays.
            var args = cache.Values.First();
            if (cache.Count * args.PlotData.Data.GetSize() < AutoModeVectorTotalSizeLimit)
            {
                // Returns to Vector only when no phosphor effect is active and the mode is still
                // VectorAutoMode.
                if (!PlotAreaPhosphorEffect.Kind.HasValue && RenderMode == RenderMode.VectorAutoMode)
                {
                    ActualRenderMode = RenderMode.Vector;
                    // Flags the redraw, so the CachePlotData call it triggers keeps Vector even if
                    // plots were rendered within the last 10 ms.
                    _autoModeVectorRedrawRequested = true;
                    OnRedrawNeeded(EventArgs.Empty);
                }
            }
        }

        private void OnActualRenderModeChanged()
        {
            var handler = _actualRenderModeChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void UpdateActualRenderMode(RenderMode oldValue, RenderMode newValue)
        {
            // Reading HardwareTarget creates the hardware target if needed, but only when Hardware
            // is entered or left. A target that does not implement IHardwareRenderTargetInternal
            // gives null.
            var hrt = (oldValue == RenderMode.Hardware || newValue == RenderMode.Hardware) ? HardwareTarget as IHardwareRenderTargetInternal : null;
            if (newValue == RenderMode.Hardware && hrt != null)
            {
                // Falls back to Raster when hardware is not available. Unsubscribing before
                // subscribing keeps a single handler when Hardware is applied repeatedly.
                ActualRenderMode = hrt.IsHardwareAvailable ? RenderMode.Hardware : RenderMode.Raster;
                hrt.IsHardwareAvailableChanged -= OnIsHardwareAvailableChanged;
                hrt.IsHardwareAvailableChanged += OnIsHardwareAvailableChanged;
            }
            else
            {
                // Without a hardware-capable target, the requested mode is used as it stands.
                ActualRenderMode = newValue;
            }

            // The handler is removed only when leaving hardware, so when both old and new are
            // hardware the subscription stays.
            if (oldValue == RenderMode.Hardware && newValue != RenderMode.Hardware && hrt != null)
            {
                hrt.IsHardwareAvailableChanged -= OnIsHardwareAvailableChanged;
            }
        }

        private void OnIsHardwareAvailableChanged(object sender, EventArgs e)
        {
            // The sender is the hardware target whose availability changed. The actual mode
            // follows it, and a redraw is requested so plots move to the matching target.
            var hrt = (IHardwareRenderTargetInternal)sender;
            Log.Info(LogCategory, "IsHardwareAvailable has changed to {0}", hrt.IsHardwareAvailable);

            ActualRenderMode = hrt.IsHardwareAvailable ? RenderMode.Hardware : RenderMode.Raster;
            OnRedrawNeeded(EventArgs.Empty);
        }

        private void OnFailedPlotsRedrawNeeded()
        {
            // Raises RedrawNeeded only when at least one plot failed. The list is emptied after
            // the event args are built.
            if (_failedPlots.Count > 0)
            {
                RawDataRenderFailedEventArgs failureArgs = new RawDataRenderFailedEventArgs(_failedPlots);
                _failedPlots.Clear();
                OnRedrawNeeded(failureArgs);
            }
        }

        private bool ShouldDrawInRaster(int plotIndex, IBufferCollection data)
        {
            // Null data, or a plot with nothing cached yet, never counts as updating fast.
            if (data == null)
            {
                return false;
            }

            PlotRenderArgs renderArgs;
            if (!_plotRenderArgsCache.TryGetValue(plotIndex, out renderArgs))
            {
                return false;
            }

            // Compares the current time with the cached args' last render time in ticks, so the
            // result is true only for a redraw less than 10 ms after the previous one.
            long currentTicks = DateTime.UtcNow.Ticks;
            return (currentTicks - renderArgs.LastRender.Ticks) < AutoModeFastRedrawLimit;
        }

        private void ClearRenderTargetsAndCachedData()
        {
            // Removing the targets is left to the derived class. The cache keys are snapshotted
            // with ToArray because DisposeCachedArgs removes entries during the loop.
            RemoveRenderTargets();

            var cache = _plotRenderArgsCache;
            if (cache.Count > 0)
            {
                foreach (var plotIndex in cache.Keys.ToArray())
                {
                    DisposeCachedArgs(plotIndex);
                }
            }
        }

        private PlotRenderArgs DisposeCachedArgs(int plotIndex)
        {
            PlotRenderArgs renderArgs;
            // Returns the removed args, or null when none were cached, so callers can still reach
            // the old render target after its buffers are released.
            if (_plotRenderArgsCache.TryGetValue(plotIndex, out renderArgs))
            {
                _plotRenderArgsCache.Remove(plotIndex);
                CacheBufferOps.DisposeAllBuffers(renderArgs.DisposableData);
            }

            return renderArgs;
        }

        private static Buffer<DigitalSample> GetDigitalData(IBufferCollection data, PlotRenderArgs previousArgs, out bool fromTrait)
        {
            // Lookup order matters: a trait on the first buffer wins, then a DigitalSample buffer
            // in the collection, then the previous digital args. Only the trait case sets
            // fromTrait to true.
            return GetDigitalDataFromTrait(data, out fromTrait)
                ?? data.OfType<Buffer<DigitalSample>>().FirstOrDefault()
                ?? GetDigitalDataFromPreviousArgs(previousArgs as DigitalPlotRenderArgs);
        }

        private static Buffer<DigitalSample> GetDigitalDataFromPreviousArgs(DigitalPlotRenderArgs previousArgs)
        {
            if (previousArgs == null)
            {
                return null;
            }

            // Previous args that are not digital give null. Otherwise their digital data is read
            // back through UseBufferOps.
            return previousArgs.DigitalData.GetValueOrDefault(UseBufferOps.GetReadableBuffer);
        }

        private static Buffer<DigitalSample> GetDigitalDataFromTrait(IBufferCollection data, out bool fromTrait)
        {
            // Only the first buffer's traits are searched. An empty collection yields null, with
            // fromTrait false.
            var digitalTrait = data.Count > 0 ? NamedValueTrait.GetNamedTrait(data[0].Traits, TraitScope.BufferScope, BufferExtensions.DigitalData) : null;
            if (digitalTrait != null)
            {
                fromTrait = true;
                // A trait that holds anything other than a DigitalSample buffer fails the guard.
                DalneLix.GuardCondition(digitalTrait.Value is Buffer<DigitalSample>, "Could not retrieve digital data for plot.");
                return ((object)digitalTrait.Value).AssertType<Buffer<DigitalSample>>();
            }

            fromTrait = false;
            return null;
        }

        /// <summary>
        /// Gets the shared image render target for the nonvector <see cref="ActualRenderMode"/>.
        /// </summary>
        /// <value>
        /// The shared image render target.
        /// </value>
        internal IRenderTarget NonVectorRenderTargetForTesting
        {
            get { return GetSharedTarget(); }
        }

        private IRenderTarget GetSharedTarget()
        {
            // Raster and Hardware share one target across plots, created on first use. Vector and
            // any other mode give null, because each vector plot has its own target.
            switch (ActualRenderMode)
            {
                case RenderMode.Raster:
                    return RasterTarget;
                case RenderMode.Hardware:
                    return HardwareTarget;
                default:
                    return null;
            }
        }

        internal void RenderDataCore(PlotRenderArgsCollection plotRenderArgs, IRenderTarget sharedTarget)
        {
            // Phosphor presence is sampled before BeginRenderPass, so a change made during this
            // pass can be detected at the end.
            bool hadPhosphor = PlotAreaPhosphorEffect.Kind.HasValue;
            PlotAreaPhosphorEffect.BeginRenderPass();

            bool hasSharedTarget = sharedTarget != null;
            // Wraps the whole pass in one draw cycle on the shared target. With a null or
            // non-deferred target the scope does nothing.
            using (new RenderScope(sharedTarget, PlotAreaPhosphorEffect))
            {
                if (hasSharedTarget)
                {
                    // The shared image is wiped once per pass, since every plot redraws into it.
                    ClearImageRenderTarget(sharedTarget, onlyPhosphorState: false);
                }

                _failedPlots.Clear();
                foreach (var renderArgs in plotRenderArgs)
                {
                    int plotIndex = renderArgs.Plot.Index;
                    bool isVisible = IsPlotVisible(renderArgs);
                    // CurrentPlotIndex holds the plot being rendered while RenderPlotCore runs and
                    // returns to -1 between plots.
                    CurrentPlotIndex = plotIndex;
                    bool success = RenderPlotCore(plotIndex, renderArgs, isVisible, hasSharedTarget);
                    CurrentPlotIndex = -1;
                    
                    if (!success)
                    {
                        _failedPlots.Add(plotIndex);
                    }
                }
            } // This ends the draw cycle for shared render targets.

            // Failures are reported only after the draw cycle has ended.
            OnFailedPlotsRedrawNeeded();
            // In VectorAutoMode, a phosphor effect that appeared or vanished during the pass
            // triggers another redraw, so the next CachePlotData can reconsider Hardware.
            if (hadPhosphor != PlotAreaPhosphorEffect.Kind.HasValue && RenderMode == RenderMode.VectorAutoMode)
            {
                OnRedrawNeeded(EventArgs.Empty);
            }
        }

        internal int CurrentPlotIndex
        {
            get;
            private set;
        } = -1;

        private static bool IsPlotVisible(PlotRenderArgs renderArgs)
        {
            return renderArgs.Plot.Visibility == Visibility.Visible;
        }

        private static long GetSortKey(int plotIndex, PlotRenderArgs args)
        {
            // Combines plot index and z-index through RenderTargetHelper.
            // CreatePlotRenderArgsFromCache orders plots by the result.
            int zIndex = args.Plot.ZIndex;
            return RenderTargetHelper.GetSortKey(plotIndex, zIndex);
        }

        private bool RenderPlotCore(int plotIndex, PlotRenderArgs args, bool render, bool isSharedTarget)
        {
            bool success;
            // Args built for a different mode are stale. They are rebuilt on a target for the
            // current mode, and the cache entry is replaced so later passes use it.
            if (args.RenderMode != ActualRenderMode)
            {
                Log.Info(LogCategory, "Resetting render args for plot {0} with stale render target: {1}", plotIndex, args.RenderTarget);
                var target = GetRenderTarget(plotIndex, ActualRenderMode);
                args = CreateRenderArgs(target, args.Plot, args.PlotData, args);
                if (args != null)
                {
                    CopyUpdatedRenderArgsToCache(plotIndex, args, target);
                }
            }

            // Args that could not be rebuilt count as a failure.
            if (args == null)
            {
                success = false;
            }
            else if (render)
            {
                Log.Verbose(LogCategory, "Rendering plot {0} to render target: {1}", plotIndex, args.RenderTarget);
                PlotRenderer renderer = args.Plot.ActualRenderer;
                // On a shared target the outer RenderScope has already opened the draw cycle, so
                // the renderer is called directly. A per-plot target gets its own draw cycle.
                success = isSharedTarget ? renderer.Render(args) : RenderTargetHelper.RenderInDrawCycle(LogCategory, renderer, args, PlotAreaPhosphorEffect);
            }
            else if (!isSharedTarget)
            {
                // A hidden plot's own target is cleared so stale output disappears. On a shared
                // target the plot is skipped, since the image was wiped at the start of the pass.
                Log.Verbose(LogCategory, "Clearing render target for hidden plot {0}: {1}", plotIndex, args.RenderTarget);
                RenderTargetHelper.Clear(args.RenderTarget);
                success = true;
            }
            else
            {
                Log.Verbose(LogCategory, "Ignoring hidden plot {0}.", plotIndex);
                success = true;
            }

            return success;
        }

        private void CopyUpdatedRenderArgsToCache(int plotIndex, PlotRenderArgs args , IRenderTarget target)
        {
            // The args passed in hold data from CreatePlotRenderArgsFromCache, so the data is
            // copied again with CacheBufferOps to give the cache buffers of its own.
            var updatedPlotData = args.PlotData.Copy(CacheBufferOps);
            var digitalRenderArgs = args as DigitalPlotRenderArgs;
            // Digital args over relative data get their digital buffer attached as a DigitalData
            // trait on the first buffer, so CreateRenderArgs can find it again through
            // GetDigitalDataFromTrait.
            if (digitalRenderArgs != null && updatedPlotData.Data is RelativeDataCollection)
            {
                var digitalData = CacheBufferOps.GetReadableBuffer(digitalRenderArgs.DigitalData);
                updatedPlotData.Data[0].Traits.Add(new NamedValueTrait(BufferExtensions.DigitalData, digitalData));
            }

            var updatedRenderArgs = CreateRenderArgs(target, args.Plot, updatedPlotData, null);
            // The old entry is released before the new one is stored under the same index.
            DisposeCachedArgs(plotIndex);
            _plotRenderArgsCache[plotIndex] = updatedRenderArgs;
        }

        private IRenderTarget GetRenderTarget(int index, RenderMode renderMode)
        {
            PlotRenderArgs renderArgs;
            bool hasRenderArgs = _plotRenderArgsCache.TryGetValue(index, out renderArgs);
            
            // Cached args are reused only when they were built for the requested mode.
            bool hasValidRenderArgs = hasRenderArgs && renderArgs.RenderMode == renderMode; 

            Log.Verbose(LogCategory, "Retrieving {0} render target for plot {1}.", renderMode, index);
            IRenderTarget renderTarget = null;
            if (hasValidRenderArgs)
            {
                renderTarget = renderArgs.RenderTarget;
                Log.Verbose(LogCategory, "Using existing render target for plot {0}: {1}.", index, renderArgs.RenderTarget);
            }
            else 
            {
                // Only a vector target belongs to a single plot and is removed. The shared raster
                // and hardware targets stay for the other plots.
                if (hasRenderArgs && renderArgs.RenderTarget is IVectorRenderTarget)
                {
                    Log.Verbose(LogCategory, "Removing old render target for plot {0}: {1}.", index, renderArgs.RenderTarget);
                    RemoveRenderTarget(renderArgs.RenderTarget);
                }
                    
                // Also switches which shared image is visible, so only the image for the chosen
                // mode shows. Vector gets a new target on each call; any other mode leaves the
                // result null.
                switch (renderMode)
                {
                    case RenderMode.Vector:
                        SetRasterRenderTargetVisibility(Visibility.Collapsed);
                        SetDirectXRenderTargetVisibility(Visibility.Collapsed);
                        renderTarget = CreateVectorRenderTarget();
                        break;
                    case RenderMode.Raster:
                        SetRasterRenderTargetVisibility(Visibility.Visible);
                        SetDirectXRenderTargetVisibility(Visibility.Collapsed);
                        renderTarget = RasterTarget;
                        break;
                    case RenderMode.Hardware:
                        SetRasterRenderTargetVisibility(Visibility.Collapsed);
                        SetDirectXRenderTargetVisibility(Visibility.Visible);
                        renderTarget = HardwareTarget;
                        break;
                }
                Log.Info(LogCategory, "Using {0}render target for plot {1}: {2}.", renderMode == RenderMode.Vector ? "new " : string.Empty, index, renderTarget);
            }

            return renderTarget;
        }

        private void SetRasterRenderTargetVisibility(Visibility visibility)
        {
            if (_rasterTarget != null)
            {
                SetRenderTargetImageVisibility(_rasterTarget, visibility);
            }
        }

        private void SetDirectXRenderTargetVisibility(Visibility visibility)
        {
            if (_hardwareTarget != null)
            {
                SetRenderTargetImageVisibility(_hardwareTarget, visibility);
            }
        }

        private IRasterRenderTarget HardwareTarget
        {
            get { return _hardwareTarget ?? (_hardwareTarget = CreateHardwareRenderTarget()); }
        }

        private IRasterRenderTarget RasterTarget
        {
            get { return _rasterTarget ?? (_rasterTarget = CreateRasterRenderTarget()); }
        }

        internal IRenderTarget CallCreateTarget(RenderMode renderMode)
        {  
            // Unlike RasterTarget and HardwareTarget, creates a new target on every call and
            // stores nothing. Modes other than the three listed throw.
            switch (renderMode)
            {
                case RenderMode.Vector:
                    return CreateVectorRenderTarget();
                case RenderMode.Raster:
                    return CreateRasterRenderTarget();
                case RenderMode.Hardware:
                    return CreateHardwareRenderTarget();
                default:
                    throw ExceptionBuilderBase.ArgumentOutOfRange("renderMode");
            }
        }

        /// <summary>
        /// Pairs BeginDraw and EndDraw on a deferred render target for a using block. For other
        /// targets, or null, both ends do nothing.
        /// </summary>
        private struct RenderScope : IDisposable
        {
            private readonly IDeferredRenderTarget _sharedTarget;

            public RenderScope(IRenderTarget sharedTarget, PhosphorEffect phosphorEffect = null)
            {
                _sharedTarget = sharedTarget as IDeferredRenderTarget;
                if (_sharedTarget != null)
                {
                    Log.Verbose(LogCategory, "Beginning draw cycle on render target: {0}", _sharedTarget);
                    // Passes the phosphor effect, which may be null, into the draw cycle.
                    _sharedTarget.BeginDraw(phosphorEffect);
                }
            }

            public void Dispose()
            {
                if (_sharedTarget != null)
                {
                    Log.Verbose(LogCategory, "Ending draw cycle on render target: {0}", _sharedTarget);
                    _sharedTarget.EndDraw();
                }
            }
        }
    }
}
