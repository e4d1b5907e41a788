/*
 * A WPF plot element that groups digital signal plots and draws them as one plot on a digital
 * graph. A ComponentCollectionSynchronizer keeps two collections in step: SignalPlots, which holds
 * the DigitalSignalPlot components, and AllSignalPlots, which holds the ChildPlotObserver
 * wrappers. Its required count comes from SignalCount. Each renderer is resolved through a
 * MultiBinding over three sources: the directly set renderer, the Renderer pair, and a
 * DefaultRenderer picked from the graph's DefaultPlotRenderers by Index modulo their count. The
 * graph calls the IGraphChild members to attach and detach the plot, and properties that change
 * what is drawn invalidate this plot on the graph's DigitalAxis. Observers reach the graph through
 * a GraphProxy whose Graph always follows GraphParent.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>Exposes a wrapper that allows you to plot a signal or digital signals.</summary>
    [ContentProperty("SignalPlots")]
    public sealed class DigitalPlot : PlotBase, IRenderablePlot, IPlot, IGraphChild, ComponentCollectionSynchronizer<DigitalSignalPlot, ChildPlotObserver<DigitalSignalPlot>>.IOwner
    {
        /// <summary>Identifies the GroupRenderer property.</summary>
        public static readonly DependencyProperty GroupRendererProperty =
            DependencyProperty.Register("GroupRenderer", typeof(DigitalPlotRendererBase), typeof(DigitalPlot), new PropertyMetadata(null));

        /// <summary>Identifies the SignalRenderer property.</summary>
        public static readonly DependencyProperty SignalRendererProperty =
            DependencyProperty.Register("SignalRenderer", typeof(DigitalPlotRendererBase), typeof(DigitalPlot), new PropertyMetadata(null));

        /// <summary>Identifies the GroupPadding property.</summary>
        public static readonly DependencyProperty GroupPaddingProperty =
            DependencyProperty.Register(
                "GroupPadding", typeof(double), typeof(DigitalPlot), new PropertyMetadata(double.NaN, OnScreenPropertyChanged),
                DependencyPropertyCallbacks.IsNotInfinite<double>);

        /// <summary>Identifies the IsExpanded property.</summary>
        public static readonly DependencyProperty IsExpandedProperty =
            DependencyProperty.Register("IsExpanded", typeof(bool), typeof(DigitalPlot), new PropertyMetadata(true, OnScreenPropertyChanged));

        /// <summary>Identifies the DisplayMode property.</summary>
        public static readonly DependencyProperty DisplayModeProperty =
            DependencyProperty.Register(
                "DisplayMode", typeof(DigitalPlotDisplayMode), typeof(DigitalPlot), new PropertyMetadata(DigitalPlotDisplayMode.GroupAndSignals, OnScreenPropertyChanged),
                DependencyPropertyCallbacks.IsValidEnum<DigitalPlotDisplayMode>);

        /// <summary>Identifies the AdjustHorizontalScale property.</summary>
        public static readonly DependencyProperty AdjustHorizontalScaleProperty = DependencyProperty.Register("AdjustHorizontalScale", typeof(bool), typeof(DigitalPlot), new PropertyMetadata(true));

        /// <summary>
        /// Holds the renderer pair assigned through IRenderablePlot.Renderer. It is the second
        /// source in each renderer fallback binding built by SetRendererFallbackBinding.
        /// </summary>
        private static readonly DependencyProperty RendererProperty = DependencyProperty.Register("Renderer", typeof(DigitalPlotRendererPair), typeof(DigitalPlot), new PropertyMetadata(null));

        /// <summary>
        /// Holds the pair chosen by UpdateDefaultRenderer from the graph's DefaultPlotRenderers. It
        /// is the last fallback source, and Uninitialize clears it.
        /// </summary>
        private static readonly DependencyProperty DefaultRendererProperty = DependencyProperty.Register("DefaultRenderer", typeof(DigitalPlotRendererPair), typeof(DigitalPlot), new PropertyMetadata(null));

        /// <summary>
        /// Changed only by RegisterParent and UnregisterParent, through the private GraphParent
        /// setter.
        /// </summary>
        private IDigitalGraph _privateBackingFieldForProperty_GraphParent;
        private DigitalSignalPlotObserverCollection _privateBackingFieldForProperty_AllSignalPlots;
        /// <summary>
        /// Starts at zero. The synchronizer reads it as RequiredCount, so changing it refreshes the
        /// signal plot collections.
        /// </summary>
        private int _privateBackingFieldForProperty_SignalCount;
        private GraphProxy _privateBackingFieldForProperty_GraphParentProxy;
        /// <summary>
        /// Created lazily by CreateSignalPlotsSynchronizer. SignalPlots, AllSignalPlots and
        /// SignalCountChanged all go through it.
        /// </summary>
        private ComponentCollectionSynchronizer<DigitalSignalPlot, ChildPlotObserver<DigitalSignalPlot>> _privateBackingFieldForProperty_SignalPlotsSynchronizer;
        /// <summary>
        /// Created once, on first read. Its two renderer properties are bound rather than copied,
        /// so later renderer changes flow into the same object.
        /// </summary>
        private DigitalPlotRendererPair _privateBackingFieldForProperty_ActualRenderer;
        private IWeakEventListener<INotifyCollectionChanging> _privateBackingFieldForProperty_DefaultRenderersListener;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static DigitalPlot()
        {
            // Points WPF's default style lookup at a style keyed by the DigitalPlot type instead
            // of the base type's key.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DigitalPlot), new FrameworkPropertyMetadata(typeof(DigitalPlot)));
        }

        #region Properties

        #region GroupRenderer

        /// <summary>
        /// Gets or sets the renderer used to draw a group-level visual representation, such as a bar, selection overlays
        /// around signals, and annotation positioning.
        /// </summary>
        public DigitalPlotRendererBase GroupRenderer
        {
            get { return (DigitalPlotRendererBase)GetValue(GroupRendererProperty); }
            set { SetValue(GroupRendererProperty, value); }
        }

        #endregion

        #region SignalRenderer

        /// <summary>
        /// Gets or sets the renderer used to draw signal-level visual representations, such as plot lines, markers, and annotation interpolation.
        /// </summary>
        public DigitalPlotRendererBase SignalRenderer
        {
            get { return (DigitalPlotRendererBase)GetValue(SignalRendererProperty); }
            set { SetValue(SignalRendererProperty, value); }
        }

        #endregion

        #region GroupPadding

        /// <summary>
        /// Gets or sets the amount of padding, as a fraction of the group height, between each signal in a digital plot group as well as any padding used for that digital plot group itself. Valid values range from 0 to 0.5.
        /// </summary>
        public double GroupPadding
        {
            get { return (double)GetValue(GroupPaddingProperty); }
            set { SetValue(GroupPaddingProperty, value); }
        }

        #endregion

        #region IsExpanded

        /// <summary>
        /// Gets or sets a value indicating whether a digital plot is expanded to render each signal separately where there is sufficient vertical space. If there is not sufficient vertical space, the group is rendered.
        /// </summary>
        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        #endregion

        #region DisplayMode

        /// <summary>
        /// Gets or sets how a digital plot is displayed.
        /// </summary>
        public DigitalPlotDisplayMode DisplayMode
        {
            get { return (DigitalPlotDisplayMode)GetValue(DisplayModeProperty); }
            set { SetValue(DisplayModeProperty, value); }
        }

        #endregion

        #region AdjustHorizontalScale

        /// <summary>
        /// Gets or sets a value indicating whether the plot causes the graph to update its
        /// horizontal scale.
        /// </summary>
        public bool AdjustHorizontalScale
        {
            get { return (bool)GetValue(AdjustHorizontalScaleProperty); }
            set { SetValue(AdjustHorizontalScaleProperty, value); }
        }
        #endregion

        #region GraphParent

        /// <summary>
        /// Gets the graph this plot is added to.
        /// </summary>
        public Primitives.IDigitalGraph GraphParent
        {
            get { return _privateBackingFieldForProperty_GraphParent; }
            private set
            {
                // A change is raised only when the default comparer sees a different graph, so
                // setting the same graph twice does nothing.
                if (!EqualityComparer<Primitives.IDigitalGraph>.Default.Equals(_privateBackingFieldForProperty_GraphParent, value))
                {
                    var oldValue = _privateBackingFieldForProperty_GraphParent;
                    _privateBackingFieldForProperty_GraphParent = value;
                    GraphParentChanged(oldValue);
                }
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        private void GraphParentChanged(Primitives.IDigitalGraph oldValue)
        {
            // Keeps the shared proxy pointing at the current graph. Observers built with
            // GraphParentProxy see the new parent, or null after unregistering, without being
            // rebuilt.
            GraphParentProxy.Graph = GraphParent;
        }

        #endregion

        #region AllSignalPlots

        /// <summary>
        /// Gets a collection of digital signal plots in this digital plot, including those with errors.
        /// </summary>
        public Primitives.DigitalSignalPlotObserverCollection AllSignalPlots
        {
            get
            {
                if (_privateBackingFieldForProperty_AllSignalPlots == null)
                {
                    // Wraps the synchronizer's proxy collection. The first read here therefore
                    // also forces the synchronizer to be created.
                    AllSignalPlots = new Primitives.DigitalSignalPlotObserverCollection(SignalPlotsSynchronizer.ProxyCollection);
                }
                return _privateBackingFieldForProperty_AllSignalPlots;
            }
            private set
            {
                if (!EqualityComparer<Primitives.DigitalSignalPlotObserverCollection>.Default.Equals(_privateBackingFieldForProperty_AllSignalPlots, value))
                {
                    var oldValue = _privateBackingFieldForProperty_AllSignalPlots;
                    _privateBackingFieldForProperty_AllSignalPlots = value;
                }
            }
        }

        #endregion

        #region SignalCount

        /// <summary>
        /// Gets or sets the number of signal plots required in this digital plot.
        /// </summary>
        internal int SignalCount
        {
            get { return _privateBackingFieldForProperty_SignalCount; }
            set
            {
                if (!EqualityComparer<int>.Default.Equals(_privateBackingFieldForProperty_SignalCount, value))
                {
                    var oldValue = _privateBackingFieldForProperty_SignalCount;
                    _privateBackingFieldForProperty_SignalCount = value;
                    SignalCountChanged(oldValue);
                }
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        private void SignalCountChanged(int oldValue)
        {
            // Re-runs the synchronizer so it reads the new RequiredCount, which returns
            // SignalCount.
            SignalPlotsSynchronizer.Refresh(false);
        }

        #endregion

        #region GraphParentProxy

        private GraphProxy GraphParentProxy
        {
            get
            {
                if (_privateBackingFieldForProperty_GraphParentProxy == null)
                {
                    // The proxy starts with whatever GraphParent is now, which can be null.
                    // GraphParentChanged keeps it current afterwards.
                    GraphParentProxy = new GraphProxy { Graph = GraphParent };
                }
                return _privateBackingFieldForProperty_GraphParentProxy;
            }
            set
            {
                if (!EqualityComparer<GraphProxy>.Default.Equals(_privateBackingFieldForProperty_GraphParentProxy, value))
                {
                    var oldValue = _privateBackingFieldForProperty_GraphParentProxy;
                    _privateBackingFieldForProperty_GraphParentProxy = value;
                }
            }
        }

        #endregion

        #region SignalPlotsSynchronizer

        private ComponentCollectionSynchronizer<DigitalSignalPlot, ChildPlotObserver<DigitalSignalPlot>> SignalPlotsSynchronizer
        {
            get
            {
                if (_privateBackingFieldForProperty_SignalPlotsSynchronizer == null)
                {
                    // Creating the synchronizer also hooks the proxy collection's
                    // CollectionChanging event to OnAllSignalPlotsCollectionChanging.
                    SignalPlotsSynchronizer = CreateSignalPlotsSynchronizer();
                }
                return _privateBackingFieldForProperty_SignalPlotsSynchronizer;
            }
            set
            {
                if (!EqualityComparer<ComponentCollectionSynchronizer<DigitalSignalPlot, ChildPlotObserver<DigitalSignalPlot>>>.Default.Equals(_privateBackingFieldForProperty_SignalPlotsSynchronizer, value))
                {
                    var oldValue = _privateBackingFieldForProperty_SignalPlotsSynchronizer;
                    _privateBackingFieldForProperty_SignalPlotsSynchronizer = value;
                }
            }
        }
        #endregion

        #region ActualRenderer

        /// <summary>
        /// Gets the fallback renderer for a digital plot. This renderer has the following fallback order: the
        /// renderer directly assigned to the digital plot, the renderer pair assigned to the digital plot, and then
        /// the default renderer defined for the digital plot at the GraphParent level.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DigitalPlotRendererPair ActualRenderer
        {
            get
            {
                if (_privateBackingFieldForProperty_ActualRenderer == null)
                {
                    // The pair is built with live bindings. Creating it once is enough, because
                    // the bindings react to later changes of each source.
                    ActualRenderer = CreateActualRenderer();
                }
                return _privateBackingFieldForProperty_ActualRenderer;
            }
            private set
            {
                if (!EqualityComparer<DigitalPlotRendererPair>.Default.Equals(_privateBackingFieldForProperty_ActualRenderer, value))
                {
                    var oldValue = _privateBackingFieldForProperty_ActualRenderer;
                    _privateBackingFieldForProperty_ActualRenderer = value;
                }
            }
        }

        private DigitalPlotRendererPair Renderer
        {
            get { return (DigitalPlotRendererPair)GetValue(RendererProperty); }
            set { SetValue(RendererProperty, value); }
        }

        private DigitalPlotRendererPair DefaultRenderer
        {
            get { return (DigitalPlotRendererPair)GetValue(DefaultRendererProperty); }
            set { SetValue(DefaultRendererProperty, value); }
        }

        private DigitalPlotRendererPair CreateActualRenderer()
        {
            // Each of the pair's two renderer properties gets its own three-source fallback
            // binding.
            var actualRenderer = new DigitalPlotRendererPair();
            SetRendererFallbackBinding(actualRenderer, GroupRendererProperty, DigitalPlotRendererPair.GroupRendererProperty);
            SetRendererFallbackBinding(actualRenderer, SignalRendererProperty, DigitalPlotRendererPair.SignalRendererProperty);
            return actualRenderer;
        }

        private void SetRendererFallbackBinding(DigitalPlotRendererPair actualRenderer, DependencyProperty rendererProperty, DependencyProperty pairRendererProperty)
        {
            // Sources are added in fallback order: this plot's own renderer property, the same
            // property on the Renderer pair, then on the DefaultRenderer pair.
            // NonNullMultiConverter combines them into the value set on the pair.
            var binding = new MultiBinding() { Converter = NonNullMultiConverter.Instance };
            binding.Bindings.Add(Create.Binding(this, rendererProperty));
            // The path "(0).(1)" first reads this plot's RendererProperty and then reads
            // pairRendererProperty on that pair. It therefore tracks both replacing the pair and
            // changing a renderer inside it.
            binding.Bindings.Add(Create.Binding(this, new PropertyPath("(0).(1)", RendererProperty, pairRendererProperty)));
            binding.Bindings.Add(Create.Binding(this, new PropertyPath("(0).(1)", DefaultRendererProperty, pairRendererProperty)));
            // The binding target is the ActualRenderer pair, not this plot, so the pair's property
            // shows the resolved renderer.
            BindingOperations.SetBinding(actualRenderer, pairRendererProperty, binding);
        }

        #endregion

        #region DefaultRenderersListener

        private IWeakEventListener<INotifyCollectionChanging> DefaultRenderersListener
        {
            get
            {
                if (_privateBackingFieldForProperty_DefaultRenderersListener == null)
                {
                    // Wraps OnDefaultPlotRenderersChanging. RegisterParent adds the graph's
                    // DefaultPlotRenderers collection to this listener and UnregisterParent
                    // removes it.
                    DefaultRenderersListener = WeakEvent.CreateCollectionChangingListener(OnDefaultPlotRenderersChanging);
                }
                return _privateBackingFieldForProperty_DefaultRenderersListener;
            }
            set
            {
                if (!EqualityComparer<IWeakEventListener<INotifyCollectionChanging>>.Default.Equals(_privateBackingFieldForProperty_DefaultRenderersListener, value))
                {
                    var oldValue = _privateBackingFieldForProperty_DefaultRenderersListener;
                    _privateBackingFieldForProperty_DefaultRenderersListener = value;
                }
            }
        }

        #endregion

        #endregion

        /// <summary>Initializes a new instance of the <see cref="DigitalPlot"/> class.</summary>
        public DigitalPlot()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DigitalPlot"/> class with the label specified.
        /// </summary>
        /// <param name="label">The label of the DigitalPlot.</param>
        public DigitalPlot(object label)
        {
            // Label is inherited from PlotBase.
            Label = label;
        }

        /// <summary>
        /// Gets a value indicating whether the tool should adjust the plots on the graph to ensure that the plots align with the axes of the graph.
        /// </summary>
        protected override bool AdjustHorizontalScaleCore
        {
            // Lets the AdjustHorizontalScale dependency property decide whether the graph updates
            // its horizontal scale.
            get { return AdjustHorizontalScale; }
        }

        /// <summary>
        /// Gets a value indicating whether the tool should adjust the plots on the graph to ensure that the plots align with the axes of the graph.
        /// </summary>
        protected override bool AdjustVerticalScaleCore { get { return true; } }

        #region ZIndex dependency property

        /// <summary>
        /// Identifies the ZIndex dependency property.
        /// </summary>
        public static readonly DependencyProperty ZIndexProperty = DependencyProperty.Register("ZIndex", typeof(int), typeof(DigitalPlot), new PropertyMetadata(0));

        /// <summary>
        /// Gets or sets the order in which a plot is drawn when there are multiple plots. Plots with a higher Z-Index are drawn later on top of other plots if possible.
        /// </summary>
        public int ZIndex
        {
            get { return (int)GetValue(ZIndexProperty); }
            set { SetValue(ZIndexProperty, value); }
        }

        #endregion

        /// <summary>
        /// Gets the signal plots to display in a digital plot.
        /// </summary>
        public DigitalSignalPlotCollection SignalPlots
        {
            // CreateSignalPlotsSynchronizer always builds the component collection as a
            // DigitalSignalPlotCollection, so this typed view matches it.
            get { return SignalPlotsSynchronizer.ComponentCollection.AssertType<DigitalSignalPlotCollection>(); }
        }

        /// <summary>Provides a string representation of the <see cref="DigitalPlot"/>.</summary>
        /// <returns>A string representation of the <see cref="DigitalPlot"/>.</returns>
        public override string ToString()
        {
            // Counts the observers in AllSignalPlots, not the components. For three signals the
            // result ends with ", Signals=3".
            string data = ", Signals=" + ((ReadOnlyCollection<ChildPlotObserver<DigitalSignalPlot>>)AllSignalPlots).Count;
            return base.ToString() + data;
        }

        /// <summary>
        /// Called when the Visibility property changes.
        /// </summary>
        /// <param name="oldValue">The old value of the property.</param>
        /// <param name="newValue">The new value of the property.</param>
        protected override void OnVisibilityChanged(Visibility oldValue, Visibility newValue)
        {
            base.OnVisibilityChanged(oldValue, newValue);
            // Skips the invalidation when the plot is not in a graph or the graph has no
            // DigitalAxis. Otherwise it redraws this plot's slot, identified by Index.
            GraphParent?.DigitalAxis?.InvalidatePlot(Index, "Visibility");
        }

        #region IGraphChild methods

        void IGraphChild.RegisterParent(IGraph parent)
        {
            // The parent is checked and typed as IDigitalGraph before any state changes, so a
            // failed check leaves the plot detached.
            IDigitalGraph typedParent = DalneLix.NotNull(DalneLix.GuardParam(parent, "parent")).Is<IDigitalGraph>().Value;
            DalneLix.GuardValue(GraphParent, "parent").ParentNotRegistered("Child");

            // Assigning GraphParent also updates GraphParentProxy through GraphParentChanged.
            GraphParent = typedParent;
            // Subscribes to the graph's default renderer collection, so later edits to it reselect
            // DefaultRenderer.
            DefaultRenderersListener.Add(GraphParent.DefaultPlotRenderers);
        }

        void IGraphChild.Initialize(int index)
        {
            DalneLix.GuardValue(GraphParent, "this").ParentIsRegistered("Child");
            // The graph may correct the index passed by ref before it is checked and stored.
            GraphParent.AllPlots.VerifyIndex(this, ref index);
            DalneLix.NonNegative(DalneLix.GuardValue(index, "Index"));
            Index = index;
            // Must run after Index is set, because the default renderer is chosen as
            // DefaultPlotRenderers[Index % Count].
            UpdateDefaultRenderer();
            // Each signal plot re-evaluates its validity now that this plot has a graph and an
            // index.
            AllSignalPlots.SafeForEach(s => s.UpdateIsValid());
        }

        void IGraphChild.UnregisterParent(IGraph parent)
        {
            DalneLix.NotNull(DalneLix.GuardParam(parent, "parent"));
            DalneLix.GuardValue(GraphParent, "parent").SameParentRegistered(parent as IDigitalGraph, "Child");

            // The old graph is kept so its renderer collection can be detached after GraphParent,
            // and with it the proxy, has been cleared.
            IDigitalGraph oldGraph = GraphParent;
            GraphParent = null;
            DefaultRenderersListener.Remove(oldGraph.DefaultPlotRenderers);
        }

        void IGraphChild.Uninitialize()
        {
            DalneLix.GuardValue(GraphParent, "this").ParentNotRegistered("Child");
            // Index -1 marks the plot as having no slot. DefaultRenderer is cleared directly
            // rather than through UpdateDefaultRenderer.
            Index = -1;
            DefaultRenderer = null;
            // Signal plots re-check validity now that the plot has left the graph.
            AllSignalPlots.SafeForEach(s => s.UpdateIsValid());
        }

        #endregion

        /// <summary>
        /// Gets the graph this plot is added to.
        /// </summary>
        IRenderableGraph IRenderablePlot.GraphParent { get { return GraphParent; } }

        /// <summary>
        /// Gets the fallback renderer for a digital plot.
        /// </summary>
        PlotRenderer IRenderablePlot.ActualRenderer { get { return ActualRenderer; } }

        /// <summary>
        /// Gets renderer used to render the plot.
        /// </summary>
        PlotRenderer IRenderablePlot.Renderer
        {
            get { return Renderer; }
            // Only a DigitalPlotRendererPair is accepted. Null clears the second fallback source,
            // so the pair falls through to DefaultRenderer.
            set { Renderer = value != null ? DalneLix.GuardParam(value, "value").Is<DigitalPlotRendererPair>().Value : null; }
        }

        #region Default Renderers

        private void OnDefaultPlotRenderersChanging(object sender, NotifyCollectionChangingEventArgs e)
        {
            // Defers the update until the collection change is complete, so UpdateDefaultRenderer
            // reads the new contents.
            e.AddChangeCompleteCallback(UpdateDefaultRenderer);
        }

        private void UpdateDefaultRenderer()
        {
            var renderers = GraphParent?.DefaultPlotRenderers;
            // Default renderers are assigned round-robin by plot index. With Index 5 and 3
            // renderers, renderers[5 % 3] gives renderers[2]. No graph or an empty collection
            // gives null.
            DefaultRenderer = renderers == null || renderers.Count == 0 ? null : renderers[Index % renderers.Count];
        }

        #endregion

        internal void UpdateSignalPlotScales(ICollection<IScaleObserver> scaleObservers)
        {
            // Forwards the scale observers to every observer in AllSignalPlots, including those
            // with errors.
            foreach (var signalPlot in AllSignalPlots)
            {
                signalPlot.UpdateScales(scaleObservers);
            }
        }

        internal override void OnMetadataChanged(ExtendedPropertyDictionary metadata)
        {
            base.OnMetadataChanged(metadata);
            // Pushes the new metadata to each wrapped signal plot, which the cast requires to
            // implement ISupportMetadata.
            foreach (var signalPlot in AllSignalPlots)
            {
                ((ISupportMetadata)signalPlot.Plot).UpdateMetadata(metadata);
            }
        }

        #region ComponentCollectionSynchronizer helpers

        private ComponentCollectionSynchronizer<DigitalSignalPlot, ChildPlotObserver<DigitalSignalPlot>>
            CreateSignalPlotsSynchronizer()
        {
            // The component collection holds what users add to SignalPlots, and the proxy
            // collection holds the observers behind AllSignalPlots.
            var componentCollection = new DigitalSignalPlotCollection();
            var proxyCollection = new NotifyingCollection<ChildPlotObserver<DigitalSignalPlot>>();
            // Hooked before the synchronizer exists, so every proxy change from the start
            // registers and unregisters child plots.
            proxyCollection.CollectionChanging += OnAllSignalPlotsCollectionChanging;
            return new ComponentCollectionSynchronizer<DigitalSignalPlot, ChildPlotObserver<DigitalSignalPlot>>(this, componentCollection, proxyCollection);
        }

        private void OnAllSignalPlotsCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
        {
            // Removed plots are detached from this parent before added plots are attached to it,
            // while the change is still pending.
            e.OldItems.SafeForEach<ChildPlotObserver<DigitalSignalPlot>>(p => p.Plot.UnregisterParent(this));
            e.NewItems.SafeForEach<ChildPlotObserver<DigitalSignalPlot>>(p => p.Plot.RegisterParent(this));
            // Once the change is complete, every plot in the collection is initialized with the
            // current Metadata, not only the new ones. The plot is then redrawn if it is in a
            // graph.
            e.AddChangeCompleteCallback(() =>
                                        {
                                            AllSignalPlots.SafeForEach(p => p.Plot.Initialize(Metadata));
                                            if (GraphParent != null)
                                            {
                                                GraphParent.DigitalAxis.InvalidatePlot(Index, "SignalPlots");
                                            }
                                        });
        }

        bool ComponentCollectionSynchronizer<DigitalSignalPlot, ChildPlotObserver<DigitalSignalPlot>>.IOwner.DefaultItemRequired
        {
            get { return false; }
        }

        int ComponentCollectionSynchronizer<DigitalSignalPlot, ChildPlotObserver<DigitalSignalPlot>>.IOwner.RequiredCount
        {
            // The required number of proxy items comes from SignalCount.
            get { return SignalCount; }
        }

        ChildPlotObserver<DigitalSignalPlot> ComponentCollectionSynchronizer<DigitalSignalPlot, ChildPlotObserver<DigitalSignalPlot>>.IOwner.CreateProxyItem(DigitalSignalPlot component)
        {
            // Wraps a component the user supplied. The observer gets the shared GraphParentProxy,
            // whose Graph follows this plot's parent.
            return new ChildPlotObserver<DigitalSignalPlot>(GraphParentProxy, this, component);
        }

        ChildPlotObserver<DigitalSignalPlot> ComponentCollectionSynchronizer<DigitalSignalPlot, ChildPlotObserver<DigitalSignalPlot>>.IOwner.CreateProxyItem(int proxyIndex)
        {
            // Observers the synchronizer generates itself wrap a fresh DigitalSignalPlot with
            // default settings.
            var component = new DigitalSignalPlot();
            return new ChildPlotObserver<DigitalSignalPlot>(GraphParentProxy, this, component);
        }

        void ComponentCollectionSynchronizer<DigitalSignalPlot, ChildPlotObserver<DigitalSignalPlot>>.IOwner.OnProxyCollectionUpdated(NotifyCollectionChangingEventArgs componentCollectionEventArgs)
        {
            // Keeps WPF's logical tree in step with the collection. Removed items stop being
            // logical children of this plot and added items become logical children.
            componentCollectionEventArgs.OldItems.SafeForEach(RemoveLogicalChild);
            componentCollectionEventArgs.NewItems.SafeForEach(AddLogicalChild);
        }
        #endregion

        #region Rendering

        internal bool IsGroupVisible
        {
            get
            {
                // In GroupAndSignals and Group the group is always drawn. In GroupOrSignals it is
                // drawn only when collapsed. In Signals, or any other value, it is not drawn.
                switch (DisplayMode)
                {
                    case DigitalPlotDisplayMode.GroupAndSignals:
                    case DigitalPlotDisplayMode.Group:
                        return true;
                    case DigitalPlotDisplayMode.GroupOrSignals:
                        return !IsExpanded;
                    default:
                        return false;
                }
            }
        }

        internal bool AreSignalsVisible
        {
            get
            {
                // In Signals the signals are always drawn. In GroupAndSignals and GroupOrSignals
                // they are drawn only when expanded, so GroupOrSignals shows exactly one of group
                // or signals.
                switch (DisplayMode)
                {
                    case DigitalPlotDisplayMode.Signals:
                        return true;
                    case DigitalPlotDisplayMode.GroupAndSignals:
                    case DigitalPlotDisplayMode.GroupOrSignals:
                        return IsExpanded;
                    default:
                        return false;
                }
            }
        }

        private static void OnScreenPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DigitalPlot dp = d.AssertType<DigitalPlot>();
            // With no graph there is nothing to redraw. A collapsed plot is skipped too, and
            // OnVisibilityChanged invalidates it when it becomes visible again.
            if (dp.GraphParent == null || dp.Visibility == Visibility.Collapsed)
            {
                return;
            }
            string name = e.Property.Name;
            // Group and Signals modes ignore IsExpanded in IsGroupVisible and AreSignalsVisible,
            // so a change to it needs no redraw there.
            if (name.OrdinalEqual(IsExpandedProperty.Name))
            {
                switch (dp.DisplayMode)
                {
                    case DigitalPlotDisplayMode.Group:
                    case DigitalPlotDisplayMode.Signals:
                        return;
                }
            }
            // The changed property's name is passed along as the reason for the invalidation.
            dp.GraphParent.DigitalAxis.InvalidatePlot(dp.Index, name);
        }

        #endregion

        #region Nested class: GraphProxy

        /// <summary>
        /// Stands in for the owning plot's graph. Observers hold this stable object and every
        /// IGraph member is forwarded to whatever Graph currently is.
        /// </summary>
        private sealed class GraphProxy : IProxy<IGraph>, IGraph
        {
            public IGraph Graph { get; set; }

            bool IProxy<IGraph>.CanUpdate
            {
                // Read-only through IProxy: callers cannot replace the value, and only the owning
                // DigitalPlot sets Graph.
                get { return false; }
            }

            IGraph IProxy<IGraph>.Value
            {
                get { return Graph; }
            }

            void IProxy<IGraph>.Update(IGraph value)
            {
                // Matches CanUpdate returning false. Updating through the proxy interface always
                // throws.
                throw ExceptionBuilder.NotSupported();
            }

            public override bool Equals(object obj)
            {
                IGraph objAsIGraph = obj as IGraph;
                // Compares the wrapped Graph with the other object after Unwrap, so the proxy can
                // compare equal to the graph it wraps.
                return objAsIGraph != null && EqualityComparer<IGraph>.Default.Equals(Graph, objAsIGraph.Unwrap());
            }

            public override int GetHashCode()
            {
                // Derived from the wrapped Graph, so the hash changes when the owning plot moves
                // to another graph.
                return Graph.SafeGetHashCode();
            }

            DataCollection IGraph.Data
            {
                get
                {
                    GuardPlot();
                    return Graph.Data;
                }
            }

            object IGraph.DataSource
            {
                get
                {
                    GuardPlot();
                    return Graph.DataSource;
                }
                set
                {
                    GuardPlot();
                    Graph.DataSource = value;
                }
            }

            bool IGraph.IsProcessingData
            {
                get { GuardPlot(); return Graph.IsProcessingData; }
            }

            event EventHandler<DataProcessedEventArgs> IGraph.DataProcessed
            {
                add { GuardPlot(); Graph.DataProcessed += value; }
                remove { GuardPlot(); Graph.DataProcessed -= value; }
            }

            void IGraph.Refresh()
            {
                GuardPlot();
                Graph.Refresh();
            }

            private void GuardPlot()
            {
                // Every forwarding IGraph member calls this before touching Graph. The condition
                // Graph != null carries the message used when the plot is not in a graph.
                DalneLix.GuardValue(this, "this").Satisfies(Graph != null, "Plot has not been added to a graph.");
            }
        }
        #endregion // Nested class: GraphProxy
    }
}
