/*
 * Hosts a graph whose vertical axis is a DigitalAxis and whose horizontal axis is an
 * ICartesianAxis, and turns processed plot data into rendered plots. Data goes from the data
 * processor, through the IDefaultDataProcessorTarget callbacks and ReceiveData, into
 * ProcessedDataCache. From there it is drawn on the PlotArea, after which its buffers are disposed
 * and DataProcessed is raised. A lazily created component manager owns the plots, the axis list
 * and the default plot and scale observers. The two axis dependency properties are kept in step
 * with the manager's DigitalAxes list by OnAxisChanged, UpdateAxes and OnScaleVisualChange, with
 * the _updatingAxes flag stopping the manager's notifications from feeding back into the graph's
 * own edits. Interaction, query, scroll bar and hit-test work is forwarded to helpers that are
 * built on first use. OnApplyTemplate attaches PART_Root, listens to its edge size to publish
 * DesiredPlotAreaMargin, and obtains default axes when none are set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Restricted;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Primitives;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a control that displays a graph with a vertical, evenly-spaced, logical axis.
    /// </summary>
    [TemplatePart(Name = "PART_Root", Type = typeof(RelativePanel))]
    public class DigitalGraph :
        LayeredGraph,
        IDigitalGraph,
        IRenderableGraph<DigitalPlotRendererPair>,
        IDefaultDataProcessorTarget,
        IGraphComponentManagerTarget,
        IGraphInteractionHelperTarget,
        IGraphScrollBarInteractorTarget,
        IRenderableGraph,
        IQueryableGraph,
        IGraph,
        IInteractiveGraph,
        ISupportChildren,
        IInputElement,
        IDispatchTarget
    {
        /// <summary>
        /// Category string passed to the data processor, the interaction helper and the component
        /// manager, and used as the log category for every Log.Info message in this class.
        /// </summary>
        private const string LogCategory = "Digital Graph";
        #region Static Constructor

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static DigitalGraph()
        {
            // Overrides the default style key so that WPF looks up the theme style keyed by
            // DigitalGraph itself rather than the style of a base class; without it the template
            // that supplies PART_Root would not be found for this type.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(DigitalGraph),
                new FrameworkPropertyMetadata(typeof(DigitalGraph)));
        }

        #endregion

        #region Constructors

        /// <overloads>Initializes a new instance of the <see cref="DigitalGraph"/> class.</overloads>
        /// <summary>
        /// Initializes a new instance of the <see cref="DigitalGraph"/> class using default
        /// settings.
        /// </summary>
        public DigitalGraph() : this(CreateGraphDataProcessor())
        {
        }

        /// <summary>
        /// Initializes the instance.
        /// </summary>
        /// <param name="dataProcessor">The data processor.</param>
        protected DigitalGraph(DataProcessorBase dataProcessor) :
            base(dataProcessor)
        {
            // The readonly renderer collection is created here, after the base constructor has run
            // with the data processor, and this is its only assignment, so DefaultPlotRenderers
            // returns the same instance for the life of the graph.
            _privateBackingFieldForProperty_DefaultPlotRenderers = new DigitalPlotRendererCollection();
            // InitializeInstance reads Plots, which goes through GraphComponentManager, so the
            // component manager is first created during construction rather than on a later call.
            InitializeInstance();
        }

        /// <summary>
        /// Creates the data processor used by default in this graph.
        /// </summary>
        /// <returns>The data processor.</returns>
        internal static DataProcessorBase CreateGraphDataProcessor()
        {
            // Each graph built with the parameterless constructor gets its own new pipeline
            // processor, tagged with LogCategory; the other two arguments are passed as null.
            return new DefaultPipelineDataProcessor(LogCategory, null, null);
        }

        #endregion

        #region IRenderableGraph<DigitalPlotRendererPair> Members

        /// <summary>
        /// Gets the default collection of <see cref="DigitalPlotRendererPair"/> objects, which are used
        /// to render data in this graph.
        /// </summary>
        /// <value>The <see cref="NationalInstruments.Controls.Rendering.DigitalPlotRendererCollection"/> used to render data.</value>
        public DigitalPlotRendererCollection DefaultPlotRenderers
        {
            // There is no setter, so callers change the collection's contents rather than
            // replacing it.
            get { return _privateBackingFieldForProperty_DefaultPlotRenderers; }
        }

        /// <summary>
        /// Explicit interface implementation that hands out the same DigitalPlotRendererCollection
        /// instance through the generic NotifyingCollection type expected by IRenderableGraph.
        /// </summary>
        NotifyingCollection<DigitalPlotRendererPair> IRenderableGraph<DigitalPlotRendererPair>.DefaultPlotRenderers
        {
            get { return DefaultPlotRenderers; }
        }

        #endregion

        #region IDigitalGraph Members

        DigitalAxis IDigitalGraph.DigitalAxis
        {
            // Reads the axis through the component manager's default vertical scale observer, not
            // through the DigitalAxis dependency property. The observer is unwrapped with
            // IProxy<IScale>.Value and the result is asserted to be a DigitalAxis, so a
            // non-digital default vertical scale fails the assertion.
            get { return GuardExtensions.AssertType<DigitalAxis>(((IProxy<IScale>)GetDefaultAxisCore(Orientation.Vertical)).Value); }
        }

        #endregion

        #region Base Members

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The previous root is captured before the backing field is overwritten so that
            // InitializeRoot receives both the old and the new panel.
            var oldRoot = this.Root;
            // The `as` cast yields null when the template has no PART_Root or when it is not a
            // RelativePanel; InitializeRoot then only detaches the old edge-size listener and
            // passes the null root on to the scroll bar helper.
            RelativePanel _privateLocalVariable_Root = this.GetTemplateChild("PART_Root") as RelativePanel;
            this._privateBackingFieldForProperty_Root = _privateLocalVariable_Root;
            InitializeRoot(oldRoot, this.Root);
            // Runs after the root is attached. It makes sure both default axes exist when neither
            // property has been set before the template is applied.
            InitializeTemplateParts();
        }

        /// <summary>
        /// Moves the size change handler to the new plot area and renders any
        /// cached data in the new plot area.
        /// </summary>
        /// <param name="oldPlotArea">Old PlotAreaHost.</param>
        /// <param name="newPlotArea">New PlotAreaHost.</param>
        protected override void OnPlotAreaChanged(PlotArea oldPlotArea, PlotArea newPlotArea)
        {
            // The base handler runs first; the size handler and the cached data are then moved
            // from the old plot area to the new one.
            base.OnPlotAreaChanged(oldPlotArea, newPlotArea);
            if (oldPlotArea != null)
            {
                // Detaching stops a plot area that is no longer used from invalidating the digital
                // axis height and the vertical scroll bars.
                oldPlotArea.SizeChanged -= OnPlotAreaSizeChanged;
            }
            if (newPlotArea != null)
            {
                newPlotArea.SizeChanged += OnPlotAreaSizeChanged;
                // Replays everything already held in ProcessedDataCache, so a plot area swapped in
                // after data arrived shows that data without waiting for the pipeline to run
                // again.
                newPlotArea.RenderPlotData(this, this.ProcessedDataCache);
            }
        }

        /// <inheritdoc/>
        protected override void PrepareForData(Dictionary<int, object> plotData)
        {
            // Only the plot indices are used here; the component manager checks or creates a plot
            // for each key, and the data values themselves are ignored at this stage.
            GraphComponentManager.VerifyOrCreatePlots(plotData.Keys);
        }

        /// <inheritdoc />
        public override void BeginInit()
        {
            // Initialization nests: BeginInit opens the graph first and then the plot collection,
            // and EndInit closes the plot collection first and then the graph, so the plots finish
            // initializing while the graph is still inside its own init scope.
            base.BeginInit();
            ((ISupportInitialize)this.Plots).BeginInit();
        }

        /// <inheritdoc />
        public override void EndInit()
        {
            ((ISupportInitialize)this.Plots).EndInit();
            // The base EndInit runs last, after the plot collection has already left its
            // initialization state.
            base.EndInit();
        }

        /// <inheritdoc />
        public override PlotObserverCollection AllPlots
        {
            // Both AllPlots and AllScales come from the component manager, so they reflect the
            // plots and axes that it tracks rather than a separate list kept by the graph.
            get { return GraphComponentManager.AllPlots; }
        }

        /// <inheritdoc />
        public override ScaleObserverCollection AllScales
        {
            get { return GraphComponentManager.AllScales; }
        }

        #endregion

        #region ILayeredGraph Members

        /// <inheritdoc/>
        public DigitalPlotCollection Plots
        {
            // The graph keeps no plot list of its own; this is the component manager's
            // DigitalPlots collection, and InitializeInstance subscribes to its CollectionChanging
            // event.
            get { return GraphComponentManager.DigitalPlots; }
        }

        /// <inheritdoc/>
        protected override IEnumerator LogicalChildren
        {
            get
            {
                // Null axes are filtered out, so an axis property that has not been set yet adds
                // nothing to the enumeration.
                var axes = new object[] { this.HorizontalAxis, this.DigitalAxis }.WhereNotNull();
                // Logical children are enumerated in three runs: those of the base class first,
                // then the horizontal and digital axes, then every plot in Plots.
                return new MultiEnumerator(base.LogicalChildren, axes.GetEnumerator(), this.Plots.GetEnumerator());
            }
        }

        #endregion

        #region IInteractiveGraph members

        event EventHandler IInteractiveGraph.SupportedInteractionsChanged
        {
            // Subscriptions are stored on the component manager; OnAxisChanged raises the event
            // there when a DigitalAxis is assigned to an axis property.
            add { GraphComponentManager.SupportedInteractionsChanged += value; }
            remove { GraphComponentManager.SupportedInteractionsChanged -= value; }
        }

        /// <inheritdoc/>
        public void ZoomToFit()
        {
            // Passes a null adjuster to the interaction helper, which is the same call the
            // adjuster overload makes with a null argument.
            InteractionHelper.ZoomToFit(null);
        }

        /// <inheritdoc/>
        public void ZoomToFit(RangeAdjuster adjuster)
        {
            InteractionHelper.ZoomToFit(adjuster);
        }

        void IInteractiveGraph.ZoomToFit(IScale scale)
        {
            // The scale-specific overloads are reachable only through the IInteractiveGraph
            // interface and forward the scale, with a null adjuster in this case, to the
            // interaction helper.
            InteractionHelper.ZoomToFit(scale, null);
        }

        void IInteractiveGraph.ZoomToFit(IScale scale, RangeAdjuster adjuster)
        {
            InteractionHelper.ZoomToFit(scale, adjuster);
        }

        [Obsolete("Use the standard Zoom(double relativeX, double relativeY, double relativeWidth, double relativeHeight) overload, with a relativeHeight of 1."), EditorBrowsable(EditorBrowsableState.Never)]
        public void Zoom(double relativeX, double relativeY, double relativeWidth)
        {
            // Forwards to the four-argument zoom with a relativeHeight of 1, the whole plot
            // height; for example Zoom(0.5, 0.5, 0.25) becomes Zoom(0.5, 0.5, 0.25, 1).
            this.InteractionHelper.Zoom(relativeX, relativeY, relativeWidth, 1);
        }

        /// <summary>
        /// Zoom to the specified area.
        /// </summary>
        /// <param name="relativeX">The center x location of the region relative to the plot.</param>
        /// <param name="relativeY">The center y location of the region relative to the plot.</param>
        /// <param name="relativeWidth">The width of the region relative to the plot.</param>
        /// <param name="relativeHeight">The height of the region relative to the plot.</param>
        public void Zoom(double relativeX, double relativeY, double relativeWidth, double relativeHeight)
        {
            this.InteractionHelper.Zoom(relativeX, relativeY, relativeWidth, relativeHeight);
        }

        /// <summary>
        /// Zooms to the specified relative size and position.
        /// </summary>
        /// <param name="orientation"><para>How the relative size and position are to be interpreted.</para>
        /// <para>An orientation of <see cref="System.Windows.Controls.Orientation.Horizontal"/> will
        /// treat relativePosition as relativeX, and relativeSize as relativeWidth; an orientation
        /// of <see cref="System.Windows.Controls.Orientation.Vertical"/> will treat relativePosition as
        /// relativeY, and relativeSize as relativeHeight.
        /// </para></param>
        /// <param name="relativePosition">The center position of the region relative to the plot.</param>
        /// <param name="relativeSize">The size of the region relative to the plot.</param>
        public void Zoom(Orientation orientation, double relativePosition, double relativeSize)
        {
            // The interaction helper interprets relativePosition and relativeSize along the given
            // orientation, as described in the parameter documentation.
            this.InteractionHelper.Zoom(orientation, relativePosition, relativeSize);
        }

        /// <summary>
        /// Zooms into the screen point.
        /// </summary>
        /// <param name="screenPoint">The screen point.</param>
        public void ZoomInOnPoint(Point screenPoint)
        {
            // Both point zooms forward the screen point unchanged; the amount of zoom is governed
            // by the ZoomFactor property.
            this.InteractionHelper.ZoomInOnPoint(screenPoint);
        }

        /// <summary>
        /// Zooms out on the screen point.
        /// </summary>
        /// <param name="screenPoint">The screen point.</param>
        public void ZoomOutOnPoint(Point screenPoint)
        {
            this.InteractionHelper.ZoomOutOnPoint(screenPoint);
        }

        /// <inheritdoc/>
        public void Pan(double xFactor, double yFactor)
        {
            // Panning, undo and reset are all done by the interaction helper, which also reports
            // the history length back through SetInteractionHistoryCurrentCount.
            this.InteractionHelper.Pan(xFactor, yFactor);
        }

        /// <inheritdoc/>
        public void Pan(Orientation orientation, double factor)
        {
            this.InteractionHelper.Pan(orientation, factor);
        }

        /// <inheritdoc/>
        public void UndoZoomPan()
        {
            this.InteractionHelper.UndoZoomPan();
        }

        /// <inheritdoc/>
        public void ResetZoomPan()
        {
            this.InteractionHelper.ResetZoomPan();
        }

        /// <inheritdoc />
        public virtual bool IsUnsupportedInteraction(GraphInteraction interaction)
        {
            // The answer depends on the ScaleMode of the graph's digital axis, so the same
            // interaction can be supported or not depending on that mode; OnAxisChanged raises
            // SupportedInteractionsChanged when a DigitalAxis is assigned to an axis property.
            return GraphInteractionHelper.IsUnsupportedDigitalInteraction(interaction, this.GetDigitalAxis().ScaleMode);
        }
        #endregion

        internal override PlotDataCache CreateProcessedDataCache()
        {
            // Each graph gets its own cache; ReceiveData writes to it and OnPlotAreaChanged
            // replays it into a new plot area.
            return PlotDataCache.Default();
        }

        #region Properties

        #region HorizontalAxis

        /// <summary>
        /// Identifies the <see cref = "HorizontalAxis"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HorizontalAxisProperty =
            DependencyProperty.Register(
                "HorizontalAxis",
                typeof(ICartesianAxis),
                typeof(DigitalGraph),
                new PropertyMetadata(null, OnAxisChanged));

        /// <summary>
        /// Gets/sets the axis to use as the default x-axis for all plots that are not otherwise 
        /// associated with an axis, or for the cases when plot associations cannot be determined.
        /// </summary>
        public ICartesianAxis HorizontalAxis
        {
            // Defaults to null. Assigning a value goes through OnAxisChanged, which registers the
            // axis with the component manager and puts the default horizontal axis back if the
            // property is cleared.
            get { return (ICartesianAxis)GetValue(HorizontalAxisProperty); }
            set { SetValue(HorizontalAxisProperty, value); }
        }

        #endregion

        #region DigitalAxis

        /// <summary>
        /// Identifies the <see cref = "DigitalAxis"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DigitalAxisProperty =
            DependencyProperty.Register(
                "DigitalAxis",
                typeof(DigitalAxis),
                typeof(DigitalGraph),
                new PropertyMetadata(null, OnAxisChanged));

        /// <summary>
        /// Gets/sets the digital axis used as the vertical axis of the graph.
        /// </summary>
        public DigitalAxis DigitalAxis
        {
            // Shares OnAxisChanged with HorizontalAxis; clearing it puts the default vertical axis
            // back, and assigning a DigitalAxis raises SupportedInteractionsChanged.
            get { return (DigitalAxis)GetValue(DigitalAxisProperty); }
            set { SetValue(DigitalAxisProperty, value); }
        }

        /// <summary>
        /// Shared change callback for both axis properties; it keeps the manager's DigitalAxes list
        /// and the graph's logical children in step with the property values.
        /// </summary>
        private static void OnAxisChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DigitalGraph graph = d.AssertType<DigitalGraph>();
            IScale oldValue = e.OldValue.AssertTypeOrNull<IScale>();
            IScale newValue = e.NewValue.AssertTypeOrNull<IScale>();
            // Reference comparison on the unwrapped IScale values; when the same axis is assigned
            // again nothing is added, removed or raised.
            if (oldValue != newValue)
            {
                // The new axis is inserted before the old one is removed. Because UpdateAxes
                // inserts at index 0, the newly assigned axis ends up first in the list.
                graph.UpdateAxes(newValue, true);
                graph.UpdateAxes(oldValue, false);

                if (newValue == null)
                {
                    // The orientation is chosen from the property that changed:
                    // HorizontalAxisProperty gives Horizontal, and the only other property using
                    // this callback, DigitalAxisProperty, gives Vertical.
                    var orientation = (e.Property == HorizontalAxisProperty) ? Orientation.Horizontal : Orientation.Vertical;
                    var defaultAxis = graph.GraphComponentManager.GetDefaultScaleObserver(orientation);
                    Log.Info(LogCategory, "Setting {0} to default scale '{1}' after property cleared.", e.Property.Name, defaultAxis);
                    // Unwraps the default scale observer through IProxy<IScale> to get the axis
                    // that is written back, so a cleared property holds the default axis instead
                    // of staying null.
                    newValue = ((IProxy<IScale>)defaultAxis).Value;
                    graph.SafeSetCurrentValue(e.Property, newValue);
                }

                // Only a DigitalAxis value raises SupportedInteractionsChanged, since
                // IsUnsupportedInteraction depends on the digital axis; replacing the horizontal
                // axis raises nothing. After a clear this test looks at the substituted default
                // axis, not at null.
                if (newValue is DigitalAxis)
                {
                    graph.GraphComponentManager.RaiseSupportedInteractionsChanged(
                        new ValueChangedEventArgs<IScale>(oldValue, newValue, PropertyChangeSource.Programmatic));
                }
            }
        }

        #endregion

        #region PreferIndexData

        /// <summary>Identifies the <see cref = "PreferIndexData" /> dependency property.</summary>
        public static readonly DependencyProperty PreferIndexDataProperty =
         DependencyProperty.Register(
                "PreferIndexData",
                typeof(bool?),
                typeof(DigitalGraph),
                new PropertyMetadata(null, PreferIndexDataChangedShim));

        /// <summary>
        /// Gets or sets whether index data is preferred over non-uniformly spaced x-data.
        /// </summary>
        /// <value>If <see langword="true"/>, index data is decomposed instead of x-data/y-data pairs in
        /// the pipeline of algorithms. <see langword="null"/> applies warnings to the algorithm pipeline during
        /// data adjustment.
        /// </value>
        public bool? PreferIndexData
        {
            // Three states: true, false and null, the default. Every change goes through
            // OnPreferIndexDataChanged.
            get { return (bool?)GetValue(PreferIndexDataProperty); }
            set { SetValue(PreferIndexDataProperty, value); }
        }

        /// <summary>
        /// Static shim required by the property metadata; it forwards to the instance method.
        /// </summary>
        private static void PreferIndexDataChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DigitalGraph)d).OnPreferIndexDataChanged();
        }

        private void OnPreferIndexDataChanged()
        {
            Log.Info(LogCategory, "Invalidating data processing due to change in PreferIndexData value.");
            // Clearing the cached trait makes the next read of
            // IDefaultDataProcessorTarget.DecomposeOption recompute it from the new
            // PreferIndexData value.
            _decomposeOption = null;
            // The cache must be cleared before the pipeline is invalidated, so that the rerun
            // picks up the recomputed decompose option.
            this.InvalidatePipeline();
        }

        #endregion

        #region DesiredPlotAreaMargin

        /// <summary>
        /// Identifies the <see cref="DesiredPlotAreaMargin"/> read-only dependency property.
        /// </summary>
        private static readonly DependencyPropertyKey DesiredPlotAreaMarginPropertyKey =
            DependencyProperty.RegisterReadOnly(
                "DesiredPlotAreaMargin",
                typeof(Thickness),
                typeof(DigitalGraph),
                new PropertyMetadata(new Thickness()));

        /// <summary>
        /// Identifies the <see cref="DesiredPlotAreaMargin"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DesiredPlotAreaMarginProperty =
            DesiredPlotAreaMarginPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the margin the plot area requires around it.
        /// </summary>
        public Thickness DesiredPlotAreaMargin
        {
            // Read-only from outside; the private setter writes through the property key. It is
            // set from the root panel's edge-size listener and reset to an empty Thickness
            // whenever a new root is attached.
            get { return (Thickness)GetValue(DesiredPlotAreaMarginProperty); }
            private set { SetValue(DesiredPlotAreaMarginPropertyKey, value); }
        }

        #endregion

        #region PlotAreaMargin

        /// <summary>
        /// Identifies the <see cref="PlotAreaMargin"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PlotAreaMarginProperty =
         DependencyProperty.Register(
                "PlotAreaMargin",
                typeof(Thickness),
                typeof(DigitalGraph),
                new FrameworkPropertyMetadata(
                    MathUtility.AutoThickness,
                    FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// Gets/sets the alignment margins for the plot area of the graph.
        /// </summary>
        public Thickness PlotAreaMargin
        {
            // Defaults to MathUtility.AutoThickness, and because the metadata sets AffectsArrange,
            // any change triggers a new arrange pass of the graph.
            get { return (Thickness)GetValue(PlotAreaMarginProperty); }
            set { SetValue(PlotAreaMarginProperty, value); }
        }

        #endregion

        #region Interactions

        /// <summary>
        /// Identifies the <see cref="Interactions"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty InteractionsProperty =
         DependencyProperty.Register(
            "Interactions",
            typeof(GraphInteractionCollection),
            typeof(DigitalGraph),
            new UIPropertyMetadata(
                GraphInteractionHelper.CreateDigitalGraphInteractionsCollection(),
                null,
                GraphInteractionHelper.CoerceInteractionsCollection));

        /// <summary>
        /// Gets/sets the graph interactions the user can execute with the mouse.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Matches existing pattern.")]
        public GraphInteractionCollection Interactions
        {
            // The default collection is built once, in the static metadata, so every graph that
            // does not set its own value shares that instance. Assigned values pass through
            // CoerceInteractionsCollection.
            get { return (GraphInteractionCollection)GetValue(InteractionsProperty); }
            set { SetValue(InteractionsProperty, value); }
        }

        #endregion

        #region DefaultInteraction

        /// <summary>
        /// Identifies the <see cref="DefaultInteraction"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DefaultInteractionProperty =
            DependencyProperty.Register(
                "DefaultInteraction",
                typeof(GraphInteraction),
                typeof(DigitalGraph),
                new UIPropertyMetadata(
                    GraphInteraction.None,
                    null,
                    DependencyPropertyCallbacks.CoerceNullToNone<GraphInteraction>));

        /// <summary>
        /// Gets/sets the interaction applied to the LeftMouseButton
        /// by default. Interactions are defined in
        /// <see cref="NationalInstruments.Controls.Primitives.GraphInteraction"/>.
        /// </summary>
        public GraphInteraction DefaultInteraction
        {
            // Defaults to GraphInteraction.None, and a null value is coerced to None so that
            // readers never see null.
            get { return (GraphInteraction)GetValue(DefaultInteractionProperty); }
            set { SetValue(DefaultInteractionProperty, value); }
        }

        #endregion

        #region SelectionStroke

        /// <summary>
        /// Identifies the <see cref="SelectionStroke"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectionStrokeProperty =
            DependencyProperty.Register(
                "SelectionStroke",
                typeof(Brush),
                typeof(DigitalGraph),
                new PropertyMetadata(GraphInteractionHelper.DefaultSelectionStroke));

        /// <summary>
        /// Gets/sets the brush used to stroke the shape drawn to indicate a
        /// selection has been made.
        /// </summary>
        public Brush SelectionStroke
        {
            // The selection stroke and fill brushes default to values supplied by
            // GraphInteractionHelper and have no change callbacks in this class.
            get { return (Brush)GetValue(SelectionStrokeProperty); }
            set { SetValue(SelectionStrokeProperty, value); }
        }

        #endregion

        #region SelectionFill

        /// <summary>
        /// Identifies the <see cref="SelectionFill"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectionFillProperty =
            DependencyProperty.Register(
                "SelectionFill",
                typeof(Brush),
                typeof(DigitalGraph),
                new PropertyMetadata(GraphInteractionHelper.DefaultSelectionFill));

        /// <summary>
        /// Gets/sets the brush used to fill the shape drawn to indicate a
        /// selection has been made.
        /// </summary>
        public Brush SelectionFill
        {
            get { return (Brush)GetValue(SelectionFillProperty); }
            set { SetValue(SelectionFillProperty, value); }
        }

        #endregion

        #region InteractionHistoryCount

        /// <summary>
        /// Identifies the <see cref="InteractionHistoryCount"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty InteractionHistoryCountProperty =
            DependencyProperty.Register(
                "InteractionHistoryCount",
                typeof(int),
                typeof(DigitalGraph),
                new UIPropertyMetadata(200, null, DependencyPropertyCallbacks.CoerceNonNegative<int>));

        /// <summary>
        /// Gets/sets the maximum number of history entries for plot interactions. This is used when,
        /// for example, zooming to plot extents. The entries are visited based on the last 
        /// <seealso cref="DefaultInteraction"/>  made.
        /// </summary>
        public int InteractionHistoryCount
        {
            // Defaults to 200 entries, and values are coerced through CoerceNonNegative before
            // they are stored.
            get { return (int)GetValue(InteractionHistoryCountProperty); }
            set { SetValue(InteractionHistoryCountProperty, value); }
        }

        #endregion

        #region InteractionHistoryCurrentCount

        /// <summary>
        /// Identifies the <see cref="InteractionHistoryCurrentCount"/> read-only dependency property.
        /// </summary>
        private static readonly DependencyPropertyKey InteractionHistoryCurrentCountPropertyKey =
            DependencyProperty.RegisterReadOnly(
                "InteractionHistoryCurrentCount",
                typeof(int),
                typeof(DigitalGraph),
                new PropertyMetadata(0));

        /// <summary>
        /// Identifies the <see cref="InteractionHistoryCurrentCount"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty InteractionHistoryCurrentCountProperty =
            InteractionHistoryCurrentCountPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the number of history entries currently in the history.
        /// </summary>
        public int InteractionHistoryCurrentCount
        {
            // Read-only from outside. It is written only through
            // IGraphInteractionHelperTarget.SetInteractionHistoryCurrentCount, which the
            // interaction helper calls.
            get { return (int)GetValue(InteractionHistoryCurrentCountProperty); }
            private set { SetValue(InteractionHistoryCurrentCountPropertyKey, value); }
        }

        #endregion

        #region ZoomFactor

        /// <summary>
        /// Identifies the <see cref="ZoomFactor"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ZoomFactorProperty =
            DependencyProperty.Register(
                "ZoomFactor",
                typeof(double),
                typeof(DigitalGraph),
                new PropertyMetadata(2.0),
                DependencyPropertyCallbacks.IsGreaterThanZeroAndNotSpecialValue<double>);

        /// <summary>
        /// Gets/sets the amount zoom grows or shrinks by on single zoom interactions.
        /// </summary>
        public double ZoomFactor
        {
            // Defaults to 2.0. Values are checked by the IsGreaterThanZeroAndNotSpecialValue
            // validation callback, and WPF rejects at SetValue any value for which the callback
            // returns false.
            get { return (double)GetValue(ZoomFactorProperty); }
            set { SetValue(ZoomFactorProperty, value); }
        }

        #endregion

        #endregion

        #region SubPiece Management

        #region GraphInteractionHelper

        private GraphInteractionHelper InteractionHelper
        {
            get
            {
                // Created on first access, bound to this graph, its DataProcessor and LogCategory,
                // and stored through the setter; after that the same helper is returned for the
                // life of the graph.
                if (_privateBackingFieldForProperty_InteractionHelper == null)
                {
                    this.InteractionHelper = new GraphInteractionHelper(this, this.DataProcessor, LogCategory);
                }
                return _privateBackingFieldForProperty_InteractionHelper;
            }
            set
            {
                // The setter stores a value only when it differs from the current one by
                // object.Equals. The same guard is used by the other lazily built helpers below.
                if (!object.Equals(_privateBackingFieldForProperty_InteractionHelper, value))
                {
                    var oldValue = _privateBackingFieldForProperty_InteractionHelper;
                    _privateBackingFieldForProperty_InteractionHelper = value;
                }
            }
        }
        /// <summary>
        /// Backing field for the <see cref="InteractionHelper"/> property.
        /// </summary>
        private GraphInteractionHelper _privateBackingFieldForProperty_InteractionHelper;

        /// <summary>
        /// Sets the cursor of the plot area.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        System.Windows.Input.Cursor IGraphInteractionHelperTarget.InteractionCursor
        {
            // Lets the interaction helper change the mouse cursor by reading and writing the
            // graph's InteractionCursor property.
            get { return InteractionCursor; }
            set { InteractionCursor = value; }
        }

        /// <inheritdoc />
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        PlotArea IGraphInteractionHelperTarget.PlotArea
        {
            // The helper gets the current PlotArea on every read, so it follows plot area changes
            // made through the template.
            get { return this.PlotArea; }
        }

        /// <inheritdoc />
        Dispatcher IGraphInteractionHelperTarget.Dispatcher
        {
            get { return this.Dispatcher; }
        }

        /// <inheritdoc />
        event RoutedEventHandler IGraphInteractionHelperTarget.Loaded
        {
            // The add and remove accessors pass handlers straight through to the graph's own
            // Loaded event.
            add { Loaded += value; }
            remove { Loaded -= value; }
        }

        /// <inheritdoc />
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        bool IGraphInteractionHelperTarget.CanAdjustAlternateAxes
        {
            // Tells the interaction helper that this graph has no alternate axes to adjust; the
            // companion method below throws for any call.
            get { return false; }
        }

        /// <inheritdoc />
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphInteractionHelperTarget.AdjustAlternateAxesUsingVisibleData(IList<IScaleObserver> adjustedAxes, Orientation orientation)
        {
            // Throws NotSupported whatever the arguments are.
            throw ExceptionBuilderBase.NotSupported();
        }

        /// <inheritdoc />
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        void IGraphInteractionHelperTarget.CancelAnyPendingAdjusterRefresh()
        {
            // Forwards to the graph's own CancelAnyPendingAdjusterRefresh.
            this.CancelAnyPendingAdjusterRefresh();
        }

        /// <inheritdoc />
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphInteractionHelperTarget.SetInteractionHistoryCurrentCount(int count)
        {
            // The only writer of InteractionHistoryCurrentCount; the property's setter is private.
            InteractionHistoryCurrentCount = count;
        }

        #endregion

        #region RelativeCartesianHostPanel
        /// <summary>
        /// Set only for the duration of UpdateAxes. OnScaleVisualChange checks it to ignore the
        /// component manager's notifications that come from the graph's own edits to the
        /// DigitalAxes list, which stops the two from calling each other.
        /// </summary>
        private readonly ScopedFlag _updatingAxes = new ScopedFlag("Digital Graph Updating Axes");

        /// <summary>
        /// Assigned only in OnApplyTemplate, from the PART_Root template child; it is null until
        /// the template is applied or when the template lacks that part.
        /// </summary>
        protected RelativePanel Root
        {
            get { return _privateBackingFieldForProperty_Root; }
        }
        /// <summary>
        /// Backing field for the <see cref="Root"/> property.
        /// </summary>
        private RelativePanel _privateBackingFieldForProperty_Root;

        /// <summary>
        /// Initializes this control to the "Plots" collection events.
        /// </summary>
        private void InitializeInstance()
        {
            // This handler gives plots added to or removed from Plots logical parentage under the
            // graph, and reading Plots creates the component manager.
            this.Plots.CollectionChanging += OnPlotsCollectionChanging;
        }

        /// <summary>
        /// Initializes default template parts.
        /// </summary>
        private void InitializeTemplateParts()
        {
            // if nobody has already set these up, create the default parts
            if (this.HorizontalAxis == null)
            {
                // The returned observer is discarded; the call is made for its effect on the
                // component manager when the axis property is still unset.
                this.GetDefaultAxisCore(Orientation.Horizontal);
            }

            if (this.DigitalAxis == null)
            {
                this.GetDefaultAxisCore(Orientation.Vertical);
            }
        }

        /// <inheritdoc />
        protected override bool ContainsAxisCore(IScale axis)
        {
            // Axis containment is the same test as scale containment.
            return ContainsScaleCore(axis);
        }

        /// <inheritdoc />
        protected override bool ContainsScaleCore(IScale scale)
        {
            // Brings the manager's plot-scale associations up to date before the base lookup, so
            // scale changes reported by the data processor are taken into account.
            GraphComponentManager.UpdatePlotScales();
            return base.ContainsScaleCore(scale);
        }

        /// <inheritdoc />
        protected override bool ContainsPlotCore(IPlot plot)
        {
            IChildPlot childPlot;
            // A plot counts as contained in three cases: it is the default plot observer, the base
            // class finds it, or it unwraps to an IChildPlot whose PlotParent the base class
            // finds, as for a single signal of a contained DigitalPlot.
            return GraphComponentManager.DefaultPlotObserver.Equals(plot) ||
                base.ContainsPlotCore(plot) ||
                (plot.TryUnwrapTo(out childPlot) && base.ContainsPlotCore(childPlot.PlotParent));
        }

        /// <inheritdoc />
        protected override Point DataToRelativeCore(IPlot plot, IList value)
        {
            // The coordinate conversions and value searches below are all forwarded to the digital
            // query helper, which is built with this graph and its DataProcessor.
            return QueryHelper.DataToRelative(plot, value);
        }

        /// <inheritdoc />
        protected override double DataToRelativeCore(IScale scale, object value)
        {
            return QueryHelper.DataToRelative(scale, value);
        }

        /// <inheritdoc />
        protected override IList RelativeToDataCore(IPlot plot, Point relativePosition)
        {
            return QueryHelper.RelativeToData(plot, relativePosition);
        }

        /// <inheritdoc />
        protected override object RelativeToDataCore(IScale scale, double relativeValue)
        {
            return QueryHelper.RelativeToData(scale, relativeValue);
        }

        /// <inheritdoc />
        protected override PlotValue GetValueCore(IPlotObserver plot, int dataIndex)
        {
            // Gets the value at dataIndex of the observed plot through the query helper.
            return QueryHelper.GetValue(plot, dataIndex);
        }

        /// <inheritdoc />
        protected override BufferCollection FindValuesCore(IPlot plot, IRange horizontalRange, IRange verticalRange, bool isInclusive)
        {
            // The ranges and the inclusive flag are forwarded unchanged to the query helper.
            return QueryHelper.FindValues(plot, horizontalRange, verticalRange, isInclusive);
        }

        /// <inheritdoc />
        protected override IEnumerable<IList<PlotValue>> FindAdjacentValuesCore(
            IPlotObserver plot,
            double relativeValue,
            Orientation orientation,
            bool isInclusive)
        {
            return QueryHelper.FindAdjacentValues(plot, relativeValue, orientation, isInclusive);
        }

        /// <inheritdoc />
        protected override IEnumerable<IList<PlotValue>> FindNearestAdjacentValuesCore(
            IPlotObserver plot,
            Point relativePosition,
            bool isInclusive)
        {
            return QueryHelper.FindNearestAdjacentValues(plot, relativePosition, isInclusive);
        }

        /// <inheritdoc />
        protected override PlotValue FindNearestValueCore(IPlotObserver startingPlot, Point relativePosition, GraphQueryArgs args)
        {
            // Nearest-value searches take the starting plot, or the axis, and the query arguments
            // as they are.
            return QueryHelper.FindNearestValue(startingPlot, relativePosition, args);
        }

        /// <inheritdoc />
        protected override IEnumerable<PlotValue> FindNearestValuesCore(IScale axis, double relativeValue, GraphQueryArgs args)
        {
            return QueryHelper.FindNearestValues(axis, relativeValue, args);
        }

        /// <inheritdoc />
        protected override Orientation GetOrientationCore(IScale axis)
        {
            // The orientation depends only on the axis type: a DigitalAxis is vertical, and any
            // other scale, Cartesian or not, is reported as horizontal.
            return axis.UnwrapObserver() is DigitalAxis ? Orientation.Vertical : Orientation.Horizontal;
        }

        /// <inheritdoc />
        protected override IEnumerable<IPlotObserver> GetPlotsCore(IScale axis)
        {
            // Gets from the query helper the plots associated with the given axis.
            return QueryHelper.GetPlots(axis);
        }

        /// <inheritdoc />
        protected override IScaleObserver GetDefaultAxisCore(Orientation orientation)
        {
            // Default axes come from the component manager's scale observers, one per orientation.
            return GraphComponentManager.GetDefaultScaleObserver(orientation);
        }

        /// <inheritdoc />
        protected override IScaleObserver GetAxisCore(IPlot plot, Orientation orientation)
        {
            // The plot argument is ignored; every plot maps to the default axis of the requested
            // orientation.
            return GetDefaultAxisCore(orientation);
        }

        /// <inheritdoc />
        protected override IPlotObserver GetDefaultPlotCore()
        {
            // The default plot observer is owned by the component manager; ContainsPlotCore also
            // checks against it.
            return GraphComponentManager.DefaultPlotObserver;
        }

        /// <inheritdoc />
        protected override IPlotObserver GetPlotObserverCore(IPlot plot)
        {
            IChildPlot childPlot;
            // Plots that are not child plots take the base class path.
            if (!plot.TryUnwrapTo(out childPlot))
            {
                return base.GetPlotObserverCore(plot);
            }

            // A child plot maps to the signal plot at its Index in the parent's AllSignalPlots.
            // The parent is asserted to be a DigitalPlot, and the index must lie within that list.
            return childPlot.PlotParent.AssertType<DigitalPlot>().AllSignalPlots[childPlot.Index];
        }

        /// <inheritdoc />
        protected override IEnumerable<IPlot> GetHitTestedPlotsWithRenderedInterpolation(IEnumerable<UIElement> hitTestResults, Point plotPoint)
        {
            // Hit testing against rendered interpolation is done by the renderable hit-test
            // helper.
            return PlotHitTestHelper.GetHitTestedPlotsWithRenderedInterpolation(hitTestResults, plotPoint);
        }
        #endregion

        internal override IProxyLicenser LicenseCheck()
        {
            // Licensing is checked against the DigitalGraph type.
            return new WpfStandardLicenser(typeof(DigitalGraph));
        }

        #endregion

        #region Axis Management

        /// <summary>
        /// Adds an axis to, or removes it from, the manager's DigitalAxes list and the graph's
        /// logical children. A null axis does nothing, which lets OnAxisChanged pass a cleared old
        /// or new value without checking it.
        /// </summary>
        private void UpdateAxes(IScale axis, bool add)
        {
            if (axis == null)
            {
                return;
            }

            // The flag is set for the whole edit and cleared when the scope is disposed, even if
            // an exception is thrown, so notifications raised while the list changes are ignored
            // by OnScaleVisualChange.
            using (_updatingAxes.SetFlag())
            {
                var list = GraphComponentManager.DigitalAxes;
                if (!add)
                {
                    // Removal is not checked against the list's contents; the axis is removed from
                    // the logical tree and then from the list.
                    this.RemoveLogicalChild(axis);
                    list.Remove(axis);
                }
                else if (!list.Contains(axis))
                {
                    // An axis already in the list is not added a second time. A new one goes to
                    // the front; for example, with [A] present, assigning B gives [B, A], and
                    // removing A afterwards leaves [B].
                    list.Insert(0, axis);
                    this.AddLogicalChild(axis);
                }
            }
        }

        #endregion

        #region Event Handlers

        private void OnPlotAreaSizeChanged(object sender, SizeChangedEventArgs e)
        {
            var previousHeight = e.PreviousSize.Height;
            var currentHeight = e.NewSize.Height;

            // Only height matters: a change in width alone returns here. A real height change
            // invalidates the digital axis height and then updates the vertical scroll bars. The
            // comparison is exact, so any height difference counts.
            if (MathUtility.IsExactly(previousHeight, currentHeight))
            {
                return;
            }

            ((IDigitalGraph)this).DigitalAxis.InvalidateHeight();
            ScrollBarHelper.UpdateScrollBars(Orientation.Vertical);
        }

        /// <summary>
        /// Adds or removes logical parentage for the plots added or removed from the plot area host.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e"><see cref="NotifyCollectionChangingEventArgs"/></param>
        private void OnPlotsCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
        {
            // Removed items lose logical parentage before new items gain it. This runs while the
            // collection is changing, before the change is applied.
            e.OldItems.SafeForEach(RemoveLogicalChild);
            e.NewItems.SafeForEach(AddLogicalChild);
        }

        /// <summary>
        /// A handler called when the edge size changes.
        /// </summary>
        /// <param name="sender">The listener sending the event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnRootPanelEdgeSizeChanged(object sender, DependencyPropertyListenerChangedEventArgs e)
        {
            // Technicall the desired area can be different than the actual area due to layout constraints. 
            // We will use this as a rough approximation since the underlying engines require this much padding
            // either way.
            this.DesiredPlotAreaMargin = e.NewValue.AssertType<Thickness>();
        }

        #endregion

        #region IGraphScrollBarInteractorTarget

        /// <summary>
        /// Adding a bar forwards its orientation and position to the scroll bar helper.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphScrollBarInteractorTarget.AddBar(IGraphScrollBar bar, Orientation orientation, RelativePosition position)
        {
            ScrollBarHelper.AddBar(bar, orientation, position);
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphScrollBarInteractorTarget.RemoveBar(IGraphScrollBar bar, Orientation orientation, RelativePosition position)
        {
            // Removal passes only the bar; the orientation and position arguments are not used by
            // this forwarding.
            ScrollBarHelper.RemoveBar(bar);
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        RelativePosition IGraphScrollBarInteractorTarget.VerticalTargetPosition
        {
            // The vertical scroll bar target is fixed at the far side.
            get { return RelativePosition.Far; }
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        DependencyProperty IGraphScrollBarInteractorTarget.ScrollBarStyleProperty
        {
            // Points the scroll bar helper at this class's ScrollBarStyle property, so the style
            // set on the graph reaches the bars.
            get { return DigitalGraph.ScrollBarStyleProperty; }
        }
        #endregion

        #region ScrollBar

        #region HorizontalScrollBarPosition

        /// <summary>
        /// Identifies the <see cref="HorizontalScrollBarPosition"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HorizontalScrollBarPositionProperty =
            DependencyProperty.Register(
                "HorizontalScrollBarPosition",
                typeof(RelativePosition),
                typeof(DigitalGraph),
                new PropertyMetadata(RelativePosition.Far, HorizontalScrollBarPositionChangedShim),
                DependencyPropertyCallbacks.IsValidEnum<RelativePosition>);

        /// <summary>
        /// Gets/sets the relative position of the scroll bar along the horizontal axis.
        /// </summary>
        public RelativePosition HorizontalScrollBarPosition
        {
            // Defaults to Far; the validation callback accepts only defined RelativePosition
            // values, and each change makes the scroll bar helper reposition the bars.
            get { return (RelativePosition)GetValue(HorizontalScrollBarPositionProperty); }
            set { SetValue(HorizontalScrollBarPositionProperty, value); }
        }

        /// <summary>
        /// Static shim required by the property metadata; the instance handler forwards to the
        /// scroll bar helper.
        /// </summary>
        private static void HorizontalScrollBarPositionChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DigitalGraph)d).OnHorizontalScrollBarPositionChanged();
        }

        #endregion

        #region VerticalScrollBarPosition

        /// <summary>
        /// Identifies the <see cref="VerticalScrollBarPosition"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty VerticalScrollBarPositionProperty =
            DependencyProperty.Register(
                "VerticalScrollBarPosition",
                typeof(RelativePosition),
                typeof(DigitalGraph),
                new PropertyMetadata(RelativePosition.Far, VerticalScrollBarPositionChangedShim),
                DependencyPropertyCallbacks.IsValidEnum<RelativePosition>);

        /// <summary>
        /// Gets/sets the relative position of the scroll bar along the vertical axis.
        /// </summary>
        public RelativePosition VerticalScrollBarPosition
        {
            // Defaults to Far, validated as an enum value like the horizontal position.
            get { return (RelativePosition)GetValue(VerticalScrollBarPositionProperty); }
            set { SetValue(VerticalScrollBarPositionProperty, value); }
        }

        private static void VerticalScrollBarPositionChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DigitalGraph)d).OnVerticalScrollBarPositionChanged();
        }
        #endregion

        #region HorizontalScrollBarVisibility

        /// <summary>
        /// Identifies the <see cref="HorizontalScrollBarVisibility"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HorizontalScrollBarVisibilityProperty =
            DependencyProperty.Register(
                "HorizontalScrollBarVisibility",
                typeof(GraphScrollBarVisibility),
                typeof(DigitalGraph),
                new PropertyMetadata(
                    GraphScrollBarVisibility.Hidden,
                    HorizontalScrollBarVisibilityChangedShim),
                DependencyPropertyCallbacks.IsValidEnum<GraphScrollBarVisibility>);

        /// <summary>
        /// Gets/sets the visibility of the horizontal scroll bar beneath the plot area.
        /// </summary>
        public GraphScrollBarVisibility HorizontalScrollBarVisibility
        {
            // Defaults to Hidden, whereas the vertical scroll bar defaults to Visible; both values
            // are checked as valid enum values.
            get
            {
                return (GraphScrollBarVisibility)GetValue(HorizontalScrollBarVisibilityProperty);
            }
            set
            {
                SetValue(HorizontalScrollBarVisibilityProperty, value);
            }
        }

        private static void HorizontalScrollBarVisibilityChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DigitalGraph)d).OnHorizontalScrollBarVisibilityChanged(
                (GraphScrollBarVisibility)e.OldValue,
                (GraphScrollBarVisibility)e.NewValue);
        }

        /// <summary>
        /// Passes both the old and the new visibility so the scroll bar helper can react to the
        /// transition rather than only to the final state.
        /// </summary>
        private void OnHorizontalScrollBarVisibilityChanged(GraphScrollBarVisibility oldValue, GraphScrollBarVisibility newValue)
        {
            ScrollBarHelper.OnHorizontalScrollBarVisibilityChanged(oldValue, newValue);
        }

        #endregion

        #region VerticalScrollBarVisibility

        /// <summary>
        /// Identifies the <see cref="VerticalScrollBarVisibility"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty VerticalScrollBarVisibilityProperty =
            DependencyProperty.Register(
                "VerticalScrollBarVisibility",
                typeof(GraphScrollBarVisibility),
                typeof(DigitalGraph),
                new PropertyMetadata(
                    GraphScrollBarVisibility.Visible,
                    VerticalScrollBarVisibilityChangedShim),
                DependencyPropertyCallbacks.IsValidEnum<GraphScrollBarVisibility>);

        /// <summary>
        /// Gets/sets the visibility of the vertical scroll bar beside the plot area.
        /// </summary>
        public GraphScrollBarVisibility VerticalScrollBarVisibility
        {
            // Defaults to Visible, so a graph shows a vertical scroll bar unless told otherwise.
            get
            {
                return (GraphScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty);
            }
            set
            {
                SetValue(VerticalScrollBarVisibilityProperty, value);
            }
        }

        private static void VerticalScrollBarVisibilityChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DigitalGraph)d).OnVerticalScrollBarVisibilityChanged(
                (GraphScrollBarVisibility)e.OldValue,
                (GraphScrollBarVisibility)e.NewValue);
        }

        /// <summary>
        /// Forwards both values, like the horizontal handler.
        /// </summary>
        private void OnVerticalScrollBarVisibilityChanged(GraphScrollBarVisibility oldValue, GraphScrollBarVisibility newValue)
        {
            ScrollBarHelper.OnVerticalScrollBarVisibilityChanged(oldValue, newValue);
        }

        #endregion

        #region ScrollBarStyle

        /// <summary>
        /// Identifies the <see cref="ScrollBarStyle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ScrollBarStyleProperty =
            DependencyProperty.Register(
                "ScrollBarStyle",
                typeof(Style),
                typeof(DigitalGraph),
                new PropertyMetadata(null));

        /// <summary>
        /// Gets/sets the style applied to the scroll bars of the graph.
        /// </summary>
        public Style ScrollBarStyle
        {
            // Defaults to null; the scroll bar helper reads it through
            // IGraphScrollBarInteractorTarget.ScrollBarStyleProperty.
            get { return (Style)GetValue(ScrollBarStyleProperty); }
            set { SetValue(ScrollBarStyleProperty, value); }
        }

        #endregion

        /// <summary>
        /// Updates the scroll bars after the horizontal scroll bar position changed.
        /// </summary>
        private void OnHorizontalScrollBarPositionChanged()
        {
            // Both position handlers forward to the helper without arguments, so it reads the new
            // positions from the graph's properties itself.
            ScrollBarHelper.OnHorizontalScrollBarPositionChanged();
        }

        private void OnVerticalScrollBarPositionChanged()
        {
            ScrollBarHelper.OnVerticalScrollBarPositionChanged();
        }

        private GraphScrollBarHelper ScrollBarHelper
        {
            get
            {
                // Created on first use, which can happen in InitializeRoot during OnApplyTemplate,
                // in a scroll bar property callback, or in ReceiveData, whichever comes first.
                if (_privateBackingFieldForProperty_ScrollBarHelper == null)
                {
                    this.ScrollBarHelper = new GraphScrollBarHelper(this, DataProcessor);
                }
                return _privateBackingFieldForProperty_ScrollBarHelper;
            }
            set
            {
                if (!object.Equals(_privateBackingFieldForProperty_ScrollBarHelper, value))
                {
                    var oldValue = _privateBackingFieldForProperty_ScrollBarHelper;
                    _privateBackingFieldForProperty_ScrollBarHelper = value;
                }
            }
        }

        /// <summary>
        /// Backing field for the <see cref="ScrollBarHelper"/> property.
        /// </summary>
        private GraphScrollBarHelper _privateBackingFieldForProperty_ScrollBarHelper;

        #endregion

        /// <summary>
        /// Attaches the graph to the root panel of its template, listening for
        /// changes to the edge size of the panel.
        /// </summary>
        /// <param name="oldRoot">The previous root to use.</param>
        /// <param name="newRoot">The panel used to draw the graph.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
        private void InitializeRoot(RelativePanel oldRoot, RelativePanel newRoot)
        {
            // Any listener from a previous template is detached and dropped before a new one is
            // made, so repeated template application leaves only one subscription.
            if (_edgeSizeListener != null)
            {
                _edgeSizeListener.Changed -= this.OnRootPanelEdgeSizeChanged;
                _edgeSizeListener = null;
            }
            if (newRoot != null)
            {
                // Watches RelativeCartesianHostPanel.DesiredEdgeSizeProperty on the new root; each
                // change is copied into DesiredPlotAreaMargin by OnRootPanelEdgeSizeChanged.
                _edgeSizeListener = new DependencyPropertyListener(newRoot, RelativeCartesianHostPanel.DesiredEdgeSizeProperty);
                _edgeSizeListener.Changed += this.OnRootPanelEdgeSizeChanged;
                // Resets the margin to zero until the new root reports its edge size.
                this.DesiredPlotAreaMargin = new Thickness();
            }

            // Runs whether or not newRoot is null, so the scroll bar helper always holds the
            // graph's current root, null included.
            ScrollBarHelper.Root = newRoot;
        }

        #region IDefaultDataProcessorTarget

        /// <inheritdoc />
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        Trait IDefaultDataProcessorTarget.DecomposeOption
        {
            get
            {
                // Computed once from the Cartesian coordinate trait and PreferIndexData, then
                // cached; OnPreferIndexDataChanged clears the cache so the next read recomputes
                // it.
                return _decomposeOption ??
                    (_decomposeOption = CoordinateSystemTrait.Cartesian.GetDecomposeOption(PreferIndexData));
            }
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IDefaultDataProcessorTarget.RefreshPlots(IndexSet plotIndices)
        {
            // Refreshes the given plots through the graph's scheduler with the reason "data
            // invalidated" rather than refreshing them at once.
            this.ScheduleRefresh("data invalidated", plotIndices);
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IDefaultDataProcessorTarget.UpdatePlotScales(int plotIndex, IList<IScale> scales)
        {
            // Stores the scales reported for one plot index in the component manager; ReceiveData
            // and ContainsScaleCore call UpdatePlotScales on that same manager.
            GraphComponentManager.SavePlotScaleUpdate(plotIndex, scales);
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IDefaultDataProcessorTarget.UpdateMetadata(int plotIndex, ExtendedPropertyDictionary metadata)
        {
            // Forwards metadata for a single plot index to the graph's own UpdateMetadata.
            this.UpdateMetadata(plotIndex, metadata);
        }
        #endregion

        #region QueryableGraph

        private QueryableGraphDigitalHelper QueryHelper
        {
            get
            {
                if (_privateBackingFieldForProperty_QueryHelper == null)
                {
                    // Built on first query, with this graph and its DataProcessor, and reused
                    // afterwards.
                    this.QueryHelper = new QueryableGraphDigitalHelper(this, this.DataProcessor);
                }
                return _privateBackingFieldForProperty_QueryHelper;
            }
            set
            {
                if (!object.Equals(_privateBackingFieldForProperty_QueryHelper, value))
                {
                    var oldValue = _privateBackingFieldForProperty_QueryHelper;
                    _privateBackingFieldForProperty_QueryHelper = value;
                }
            }
        }
        /// <summary>
        /// Backing field for the <see cref="QueryHelper"/> property.
        /// </summary>
        private QueryableGraphDigitalHelper _privateBackingFieldForProperty_QueryHelper;

        #endregion

        #region RenderableGraph

        /// <summary>
        /// Receives the incoming data, prepares if for rendering, and affixes it to the plot area.
        /// </summary>
        /// <param name="processedData">
        /// The incoming data.
        /// </param>
        protected override void ReceiveData(IReadOnlyDictionary<int, PlotData> processedData)
        {
            // Duplicate updates are cancelled before the cache takes the new data.
            this.CancelDuplicateUpdate(processedData);
            // The cache is updated even when the dictionary is empty, and OnPlotAreaChanged
            // replays it later.
            this.ProcessedDataCache.Update(processedData);

            // Plot scales are ensured for the received indices and then applied for every batch,
            // including an empty one.
            this.EnsurePlotScales(GraphComponentManager, processedData.Keys);
            this.GraphComponentManager.UpdatePlotScales();

            // Rendering, buffer disposal and the DataProcessed event happen only when at least one
            // plot received data.
            if (processedData.Count > 0)
            {
                PlotArea plotArea = this.PlotArea;
                // Without a plot area, for example before the template is applied, nothing is
                // drawn now; the data stays in the cache and is rendered when a plot area is
                // attached.
                if (plotArea != null)
                {
                    plotArea.RenderPlotData(this, processedData);
                    ScrollBarHelper.UpdateScrollBars();
                }

                // Disposes the buffers and traits of every received PlotData after rendering, so
                // code after this line must not read processedData's values.
                BufferExtensions.DisposeAllPlotDataBuffers(BufferLifetimeOperations.BuffersAndTraits, processedData.Values);
                var e = new DataProcessedEventArgs(processedData.Keys);
                // The event carries the indices of the plots that received data in this batch.
                OnDataProcessed(e);
            }
        }

        #endregion

        #region IRenderableGraph

        private RenderablePlotHitTestHelper PlotHitTestHelper
        {
            get
            {
                if (_privateBackingFieldForProperty_PlotHitTestHelper == null)
                {
                    // Built on first use with this graph and reused for every hit test afterwards.
                    this.PlotHitTestHelper = new RenderablePlotHitTestHelper(this);
                }
                return _privateBackingFieldForProperty_PlotHitTestHelper;
            }
            set
            {
                if (!object.Equals(_privateBackingFieldForProperty_PlotHitTestHelper, value))
                {
                    var oldValue = _privateBackingFieldForProperty_PlotHitTestHelper;
                    _privateBackingFieldForProperty_PlotHitTestHelper = value;
                }
            }
        }
        /// <summary>
        /// Backing field for the <see cref="PlotHitTestHelper"/> property.
        /// </summary>
        private RenderablePlotHitTestHelper _privateBackingFieldForProperty_PlotHitTestHelper;
        #endregion

        private DigitalGraphComponentManager GraphComponentManager
        {
            get
            {
                if (_privateBackingFieldForProperty_GraphComponentManager == null)
                {
                    // Created on first access with LogCategory and this graph as its target;
                    // InitializeInstance already triggers this during construction.
                    this.GraphComponentManager = new DigitalGraphComponentManager(LogCategory, this);
                }
                return _privateBackingFieldForProperty_GraphComponentManager;
            }
            set
            {
                if (!object.Equals(_privateBackingFieldForProperty_GraphComponentManager, value))
                {
                    var oldValue = _privateBackingFieldForProperty_GraphComponentManager;
                    _privateBackingFieldForProperty_GraphComponentManager = value;
                }
            }
        }
        /// <summary>
        /// Backing field for the <see cref="GraphComponentManager"/> property.
        /// </summary>
        private DigitalGraphComponentManager _privateBackingFieldForProperty_GraphComponentManager;

        #region IGraphComponentManagerTarget

        /// <inheritdoc />
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        bool IGraphComponentManagerTarget.BeginInvalidatePipeline()
        {
            // Returns whether the data processor reported a successful invalidation; the component
            // manager can then pass that result back to InvalidatePipeline.
            return DataProcessor.Invalidate();
        }

        /// <inheritdoc />
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphComponentManagerTarget.InvalidatePipeline(bool pipelineInvalidated)
        {
            // Forwards the caller's flag so that a pipeline already invalidated through
            // BeginInvalidatePipeline still schedules a refresh.
            InvalidatePipeline(pipelineInvalidated);
        }

        /// <summary>
        /// Re-runs the data processing pipeline by refreshing all plots.
        /// </summary>
        /// <param name="pipelineInvalidated">
        /// True if something has already invalidated the pipeline.
        /// Invalidates the pipeline if false. Defaults to false.
        /// </param>
        /// <seealso cref="NationalInstruments.Controls.IGraph.InvalidatePipeline"/>
        private void InvalidatePipeline(bool pipelineInvalidated = false)
        {
            // The data processor is always asked to invalidate, even when the caller says it
            // already has been.
            bool pipeInvalidatedSuccessfully = DataProcessor.Invalidate();
            // When either the processor invalidated or the caller had already done so, a single
            // refresh is scheduled. Otherwise every plot is reprocessed directly; for example,
            // OnPreferIndexDataChanged with the default false argument, when Invalidate returns
            // false, calls ReprocessPlots(IndexSet.All, false).
            if (pipeInvalidatedSuccessfully || pipelineInvalidated)
            {
                this.ScheduleRefresh("data processing invalidated");
            }
            else
            {
                this.ReprocessPlots(IndexSet.All, false);
            }
        }

        /// <inheritdoc />
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphComponentManagerTarget.InvalidatePlots(IndexSet plotIndices)
        {
            // Reprocesses only the given plots, with the same false argument that
            // InvalidatePipeline uses.
            this.ReprocessPlots(plotIndices, false);
        }

        /// <inheritdoc />
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphComponentManagerTarget.InvalidateVisuals(IndexSet plotIndices, bool force)
        {
            // Forwards the indices and the force flag to the graph's own InvalidateVisuals.
            InvalidateVisuals(plotIndices, force);
        }

        /// <inheritdoc />
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphComponentManagerTarget.OnPlotVisualChange(int plotIndex)
        {
            // The plot's processing level is reset before the index is queued for redraw.
            this.ResetDataProcessingLevel(plotIndex);

            // The redraw is scheduled only when Add reports true. So if plot 3 changes twice
            // before the redraw runs, the second change adds nothing and only one update is
            // scheduled.
            if (this.PendingOperation.State.Add(plotIndex))
            {
                this.ScheduleUpdate(this.RedrawVisuallyChangedPlots, GraphUpdateAction.Priority.RedrawInvalidatedPlots);
            }
        }

        /// <inheritdoc />
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphComponentManagerTarget.OnScaleDataChange(IScale scale, ObservedChangeEventArgs e, ChangeKinds change)
        {
            // The interaction helper sees the scale change first, and then the graph's own
            // OnScaleDataChange receives the same arguments together with the change kind.
            InteractionHelper.OnScaleDataChange(scale, e);
            OnScaleDataChange(scale, e, change);
        }

        /// <inheritdoc />
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphComponentManagerTarget.OnScaleVisualChange(IScale scale, bool add)
        {
            // Notifications may arrive as observers, so the scale is unwrapped before it is
            // compared with the axis properties.
            var axis = scale.UnwrapObserver();

            // Returns early while UpdateAxes is running, and for an axis that is already one of
            // the two axis properties, so the property callbacks and this handler do not call each
            // other again.
            if (_updatingAxes.IsSet || axis == DigitalAxis || axis == HorizontalAxis)
            {
                return;
            }

            // An added Cartesian axis becomes HorizontalAxis; because this test comes first, an
            // axis of a type implementing both interfaces would become the horizontal axis.
            if (add && axis is ICartesianAxis)
            {
                this.SafeSetCurrentValue(HorizontalAxisProperty, axis);
            }
            else if (add && axis is DigitalAxis)
            {
                // An added DigitalAxis becomes DigitalAxis, and the property callback then
                // registers it through UpdateAxes.
                this.SafeSetCurrentValue(DigitalAxisProperty, axis);
            }
            else
            {
                // Removals, and additions of scales of neither type, go straight to UpdateAxes,
                // which edits the list and the logical children without touching the axis
                // properties.
                UpdateAxes(axis, add);
            }
        }

        #endregion IGraphComponentManagerTarget

        #region private instance fields
        /// <summary>Monitors the <see cref="RelativeCartesianHostPanel.DesiredEdgeSizeProperty"/> for a change.</summary>
        [SuppressMessage("Microsoft.Design", "CA1823:Unused field '_edgeSizeListener'.", Justification = "Moving to roslyn")]
        private DependencyPropertyListener _edgeSizeListener;

        /// <summary>Specifies the decompose to use based the <see cref="PreferIndexData"/> property value.</summary>
        private Trait _decomposeOption;

        /// <summary>
        /// Assigned once in the protected constructor and exposed through DefaultPlotRenderers.
        /// </summary>
        private readonly DigitalPlotRendererCollection _privateBackingFieldForProperty_DefaultPlotRenderers;

        #endregion
    }
}
