using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Tracing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents an intensity graph that acts as a 2-dimensional analog strip chart with a color scale legend and contains all 
    /// of the infrastructure necessary for data plotting and display.
    /// </summary>
    [TemplatePart(Name = "PART_Root", Type = typeof(RelativePanel))]
    public class IntensityGraph : LayeredGraph, IRenderableGraph<Rendering.PlotRenderer>, IGraphInteractionHelperTarget,
        IInteractiveGraph, IDefaultDataProcessorTarget, IGraphComponentManagerTarget
    {
        private const string LogCategory = "Intensity Graph";

        /// <summary>
        /// This graph is a singly plotted graph.
        /// </summary>
        private const int PlotIndex = 0;

        private readonly ScopedFlag _updatingAxes =
            new ScopedFlag("Intensity Graph Updating Axes");

        /// <summary>
        /// Index set and event arguments shared by all instances, both fixed to the single plot
        /// index 0.
        /// </summary>
        private static readonly IndexSet _plotIndices = IndexSet.Create(new TraitScope(PlotIndex));
        private static readonly DataProcessedEventArgs _dataProcessedArgs = new DataProcessedEventArgs(_plotIndices.Values);

        private readonly LazyLocalMap<string, Stopwatch> _stepTimerManager;

        private GraphInteractionHelper _interactionHelper;
        private RelativePanel _root;
        private Rendering.IntensityPlotRenderer _intensityRenderer;
        private IntensityGraphComponentManager _graphComponentManager;
        private QueryableGraphCartesianHelper _queryHelper;
        private RenderablePlotHitTestHelper _plotHitTestHelper;

        [SuppressMessage("Microsoft.Design", "CA1823:Unused field '_edgeSizeListener'.", Justification = "Moving to roslyn")]
        private DependencyPropertyListener _edgeSizeListener;

        #region Dependency Properties

        /// <summary>Identifies the <see cref="HorizontalAxis"/> dependency property.</summary>
        public static readonly DependencyProperty HorizontalAxisProperty =
            DependencyProperty.Register(nameof(HorizontalAxis), typeof(ICartesianAxis), typeof(IntensityGraph),
               new PropertyMetadata(null, OnScaleChanged));

        /// <summary>Identifies the <see cref="VerticalAxis"/> dependency property.</summary>
        public static readonly DependencyProperty VerticalAxisProperty =
            DependencyProperty.Register(nameof(VerticalAxis), typeof(ICartesianAxis), typeof(IntensityGraph),
               new PropertyMetadata(null, OnScaleChanged));

        /// <summary>Identifies the <see cref="ColorScale"/> dependency property.</summary>
        public static readonly DependencyProperty ColorScaleProperty =
            DependencyProperty.Register(nameof(ColorScale), typeof(IColorScale), typeof(IntensityGraph),
                new PropertyMetadata(null, OnScaleChanged));

        /// <summary>Identifies the <see cref="DefaultHorizontalInterval"/> dependency property.</summary>
        public static readonly DependencyProperty DefaultHorizontalIntervalProperty = DependencyProperty.Register(
            nameof(DefaultHorizontalInterval), typeof(object), typeof(IntensityGraph),
            new PropertyMetadata(1));

        /// <summary>Identifies the <see cref="DefaultVerticalInterval"/> dependency property.</summary>
        public static readonly DependencyProperty DefaultVerticalIntervalProperty = DependencyProperty.Register(
            nameof(DefaultVerticalInterval), typeof(object), typeof(IntensityGraph),
            new PropertyMetadata(1));

        /// <summary>Identifies the <see cref="DesiredPlotAreaMargin"/> dependency property key.</summary>
        private static readonly DependencyPropertyKey DesiredPlotAreaMarginPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(DesiredPlotAreaMargin), typeof(Thickness), typeof(IntensityGraph),
                new PropertyMetadata(default(Thickness)));

        /// <summary>Identifies the <see cref="DesiredPlotAreaMargin"/> dependency property.</summary>
        public static readonly DependencyProperty DesiredPlotAreaMarginProperty = DesiredPlotAreaMarginPropertyKey.DependencyProperty;

        /// <summary>Identifies the <see cref="PlotAreaMargin"/> dependency property.</summary>
        public static readonly DependencyProperty PlotAreaMarginProperty =
            DependencyProperty.Register(nameof(PlotAreaMargin), typeof(Thickness), typeof(IntensityGraph),
                new FrameworkPropertyMetadata(MathUtility.AutoThickness, FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>Identifies the <see cref="Interactions"/> dependency property.</summary>
        public static readonly DependencyProperty InteractionsProperty =
            DependencyProperty.Register(nameof(Interactions), typeof(GraphInteractionCollection), typeof(IntensityGraph),
                new UIPropertyMetadata(
                    GraphInteractionHelper.CreateCartesianGraphInteractionsCollection(),
                    null,
                    GraphInteractionHelper.CoerceInteractionsCollection));

        /// <summary>Identifies the <see cref="DefaultInteraction"/> dependency property.</summary>
        public static readonly DependencyProperty DefaultInteractionProperty =
            DependencyProperty.Register(nameof(DefaultInteraction), typeof(GraphInteraction), typeof(IntensityGraph),
                new UIPropertyMetadata(GraphInteraction.None, null,
                    DependencyPropertyCallbacks.CoerceNullToNone<GraphInteraction>));

        /// <summary>Identifies the <see cref="SelectionStroke"/> dependency property.</summary>
        public static readonly DependencyProperty SelectionStrokeProperty =
            DependencyProperty.Register(nameof(SelectionStroke), typeof(Brush), typeof(IntensityGraph),
                new PropertyMetadata(GraphInteractionHelper.DefaultSelectionStroke));

        /// <summary>Identifies the <see cref="SelectionFill"/> dependency property.</summary>
        public static readonly DependencyProperty SelectionFillProperty =
            DependencyProperty.Register(nameof(SelectionFill), typeof(Brush), typeof(IntensityGraph),
                new PropertyMetadata(GraphInteractionHelper.DefaultSelectionFill));

        /// <summary>Identifies the <see cref="InteractionHistoryCount"/> dependency property.</summary>
        public static readonly DependencyProperty InteractionHistoryCountProperty =
            DependencyProperty.Register(nameof(InteractionHistoryCount), typeof(int), typeof(IntensityGraph),
                new UIPropertyMetadata(200,null, DependencyPropertyCallbacks.CoerceNonNegative<int>));

        /// <summary>Identifies the <see cref="InteractionHistoryCurrentCount"/> dependency property key.</summary>
        private static readonly DependencyPropertyKey InteractionHistoryCurrentCountPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(InteractionHistoryCurrentCount), typeof(int), typeof(IntensityGraph),
                new PropertyMetadata(0));

        /// <summary>Identifies the <see cref="InteractionHistoryCurrentCount"/> dependency property.</summary>
        public static readonly DependencyProperty InteractionHistoryCurrentCountProperty = InteractionHistoryCurrentCountPropertyKey.DependencyProperty;

        /// <summary>Identifies the <see cref="ZoomFactor"/> dependency property.</summary>
        public static readonly DependencyProperty ZoomFactorProperty =
            DependencyProperty.Register(nameof(ZoomFactor), typeof(double), typeof(IntensityGraph),
                new PropertyMetadata(2.0),
                DependencyPropertyCallbacks.IsGreaterThanZeroAndNotSpecialValue<double>);

        #endregion

        static IntensityGraph()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IntensityGraph), new FrameworkPropertyMetadata(typeof(IntensityGraph)));
            InitializeType();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IntensityGraph"/> class.
        /// </summary>
        public IntensityGraph()
            : this(CreateGraphDataProcessor())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IntensityGraph"/> class useful for testing.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA2222:Do not decrease inherited member visibility",
            Justification = "Done for testing.")]
        internal IntensityGraph(LazyLocalMap<string, Stopwatch> stepTimerManager)
            : this(CreateGraphDataProcessor(stepTimerManager))
        {
            // This is assigned after the chained constructors have run, so anything created during
            // construction sees a null timer map; IntensityRenderer is created lazily, so it sees
            // the value set here.
            _stepTimerManager = stepTimerManager;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IntensityGraph"/> class using the specified
        /// <see cref="DataProcessorBase"/> to post process all data bound to this graph prior to plotting.
        /// </summary>
        /// <param name="dataProcessor">The <see cref="DataProcessorBase"/> used to post process this
        /// graph's bound data.</param>
        protected IntensityGraph(DataProcessorBase dataProcessor)
            : base(dataProcessor)
        {
            InitializeInstance();
        }

        #region Properties

        /// <summary>Gets or sets the horizontal axis of the graph.</summary>
        public ICartesianAxis HorizontalAxis
        {
            get { return (ICartesianAxis)GetValue(HorizontalAxisProperty); }
            set { SetValue(HorizontalAxisProperty, value); }
        }

        /// <summary>Gets or sets the vertical axis of the graph.</summary>
        public ICartesianAxis VerticalAxis
        {
            get { return (ICartesianAxis)GetValue(VerticalAxisProperty); }
            set { SetValue(VerticalAxisProperty, value); }
        }

        /// <summary>Gets or sets the color scale of the graph.</summary>
        public IColorScale ColorScale
        {
            get { return (IColorScale)GetValue(ColorScaleProperty); }
            set { SetValue(ColorScaleProperty, value); }
        }

        /// <summary>Gets or sets the default horizontal interval between data values.</summary>
        public object DefaultHorizontalInterval
        {
            get { return GetValue(DefaultHorizontalIntervalProperty); }
            set { SetValue(DefaultHorizontalIntervalProperty, value); }
        }

        /// <summary>Gets or sets the default vertical interval between data values.</summary>
        public object DefaultVerticalInterval
        {
            get { return GetValue(DefaultVerticalIntervalProperty); }
            set { SetValue(DefaultVerticalIntervalProperty, value); }
        }

        /// <summary>Gets the margin the plot area desires around it.</summary>
        public Thickness DesiredPlotAreaMargin
        {
            get { return (Thickness)GetValue(DesiredPlotAreaMarginProperty); }
            private set { SetValue(DesiredPlotAreaMarginPropertyKey, value); }
        }

        /// <summary>Gets or sets the margin around the plot area.</summary>
        public Thickness PlotAreaMargin
        {
            get { return (Thickness)GetValue(PlotAreaMarginProperty); }
            set { SetValue(PlotAreaMarginProperty, value); }
        }

        /// <summary>Gets or sets the interactions supported by the graph.</summary>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification = "Matches existing pattern.")]
        public GraphInteractionCollection Interactions
        {
            get { return (GraphInteractionCollection)GetValue(InteractionsProperty); }
            set { SetValue(InteractionsProperty, value); }
        }

        /// <summary>Gets or sets the default interaction of the graph.</summary>
        public GraphInteraction DefaultInteraction
        {
            get { return (GraphInteraction)GetValue(DefaultInteractionProperty); }
            set { SetValue(DefaultInteractionProperty, value); }
        }

        /// <summary>Gets or sets the stroke used for selections.</summary>
        public Brush SelectionStroke
        {
            get { return (Brush)GetValue(SelectionStrokeProperty); }
            set { SetValue(SelectionStrokeProperty, value); }
        }

        /// <summary>Gets or sets the fill used for selections.</summary>
        public Brush SelectionFill
        {
            get { return (Brush)GetValue(SelectionFillProperty); }
            set { SetValue(SelectionFillProperty, value); }
        }

        /// <summary>Gets or sets the number of interactions kept in the history.</summary>
        public int InteractionHistoryCount
        {
            get { return (int)GetValue(InteractionHistoryCountProperty); }
            set { SetValue(InteractionHistoryCountProperty, value); }
        }

        /// <summary>Gets the current number of interactions in the history.</summary>
        public int InteractionHistoryCurrentCount
        {
            get { return (int)GetValue(InteractionHistoryCurrentCountProperty); }
            private set { SetValue(InteractionHistoryCurrentCountPropertyKey, value); }
        }

        /// <summary>Gets or sets the factor used when zooming.</summary>
        public double ZoomFactor
        {
            get { return (double)GetValue(ZoomFactorProperty); }
            set { SetValue(ZoomFactorProperty, value); }
        }

        /// <summary>Gets the root panel of the template.</summary>
        protected RelativePanel Root => _root;

        /// <summary>
        /// The helpers below are created on first use, because they need DataProcessor and the
        /// component manager, which are not ready when the fields are initialized.
        /// </summary>
        private GraphInteractionHelper InteractionHelper =>
            _interactionHelper ?? (_interactionHelper = new GraphInteractionHelper(this, DataProcessor, LogCategory));

        private Rendering.IntensityPlotRenderer IntensityRenderer =>
            _intensityRenderer ?? (_intensityRenderer = CreateIntensityRenderer());

        /// <summary>
        /// Creating the manager also creates the plot and, through it, the intensity renderer.
        /// </summary>
        private IntensityGraphComponentManager GraphComponentManager =>
            _graphComponentManager ?? (_graphComponentManager = new IntensityGraphComponentManager(LogCategory, this, GetPlots()));

        private QueryableGraphCartesianHelper QueryHelper =>
            _queryHelper ?? (_queryHelper = new QueryableGraphCartesianHelper(this, CartesianDataProcessor));

        private RenderablePlotHitTestHelper PlotHitTestHelper =>
            _plotHitTestHelper ?? (_plotHitTestHelper = new RenderablePlotHitTestHelper(this));

        #endregion

        /// <inheritdoc/>
        protected override IEnumerator LogicalChildren
        {
            get
            {
                // The axis and color scale properties are included in the logical tree here, and
                // null entries are left out.
                IEnumerable<object> logicalScaleChildren = new object[]
                {
                    this.HorizontalAxis,
                    this.VerticalAxis,
                    this.ColorScale
                }.WhereNotNull();
                return new MultiEnumerator(new[]
                {
                    base.LogicalChildren,
                    logicalScaleChildren.GetEnumerator()
                });
            }
        }

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            RelativePanel oldRoot = Root;
            // The old root is kept so that InitializeRoot can unhook the listener before the new
            // template part takes over.
            _root = GetTemplateChild("PART_Root") as RelativePanel;
            InitializeRoot(oldRoot, Root);
            InitializeTemplateParts();
        }

        /// <inheritdoc/>
        public override void BeginInit()
        {
            base.BeginInit();
            // Scale initialization is started after the base class and ended before it, so the
            // scale batch fits inside the graph's own init scope.
            AllScales.BeginInit();
        }

        /// <inheritdoc/>
        public override void EndInit()
        {
            AllScales.EndInit();
            base.EndInit();
        }

        /// <inheritdoc/>
        protected override IEnumerable<IPlot> GetHitTestedPlotsWithRenderedInterpolation(
            IEnumerable<UIElement> hitTestResults,
            Point plotPoint)
        {
            return PlotHitTestHelper.GetHitTestedPlotsWithRenderedInterpolation(hitTestResults, plotPoint);
        }

        #region Overrides - DataProcessorBase

        /// <summary>
        /// Invoked immediately prior to <see cref="DataProcessorBase.ChangedData"/> being called.
        /// </summary>
        /// <param name="plotData">The dictionary of plot indices to corresponding data.</param>
        protected override void PrepareForData(Dictionary<int, object> plotData)
        {
            // Only logs; the extra entries themselves are removed by FilterChangedData.
            foreach (int index in plotData.Keys)
            {
                if (index > PlotIndex)
                {
                    Log.Warning(
                        "IntensityGraph",
                        "Ignoring additional data at index {0}.",
                        index);
                }
            }
        }

        #endregion

        #region Overrides - GraphBase

        /// <inheritdoc/>
        protected override void OnPlotAreaRedrawNeeded(object sender, EventArgs e)
        {
            // When raw data failed to render, the base class handles the failure and the plot is
            // not invalidated again here.
            if (e is RawDataRenderFailedEventArgs)
            {
                base.OnPlotAreaRedrawNeeded(sender, e);
                return;
            }

            // Queues a remap of plot 0; in any mode other than vector, the cached bitmap is also
            // redrawn right away from the existing data.
            InvalidatePlot();

            if (PlotArea.ActualRenderMode != RenderMode.Vector)
            {
                // Update bitmap rendering
                PlotArea.RenderCachedPlotData();
            }
        }

        #endregion

        #region Overrides - QueryableGraphBase

        /// <inheritdoc />
        [SuppressMessage(
            "Microsoft.Usage",
            "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification = "Matches existing pattern.")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        NotifyingCollection<Rendering.PlotRenderer> IRenderableGraph<Rendering.PlotRenderer>.DefaultPlotRenderers
        {
            get
            {
                // Each read returns a new frozen collection that holds one intensity renderer.
                return new PlotRendererCollection { new Rendering.IntensityPlotRenderer() }.SafeFreeze();
            }
        }

        #endregion

        #region Methods - Public

        #region IInteractiveGraph Members

        /// <summary>
        /// Occurs when supported interactions change.
        /// </summary>
        event EventHandler IInteractiveGraph.SupportedInteractionsChanged
        {
            [NonEvent]
            add { } // Required by design, but this value never changes.
            remove { }
        }

        #endregion

        #region IGraphInteractionHelperTarget Members

        /// <inheritdoc/>
        System.Windows.Input.Cursor IGraphInteractionHelperTarget.InteractionCursor
        {
            get { return InteractionCursor; }
            set { InteractionCursor = value; }
        }

        /// <inheritdoc/>
        Dispatcher IGraphInteractionHelperTarget.Dispatcher
        {
            get { return Dispatcher; }
        }

        /// <inheritdoc/>
        event RoutedEventHandler IGraphInteractionHelperTarget.Loaded
        {
            add { Loaded += value; }
            remove { Loaded -= value; }
        }

        /// <inheritdoc/>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        PlotArea IGraphInteractionHelperTarget.PlotArea
        {
            get { return PlotArea; }
        }

        /// <inheritdoc/>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        bool IGraphInteractionHelperTarget.CanAdjustAlternateAxes
        {
            get { return true; }
        }

        /// <inheritdoc/>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphInteractionHelperTarget.AdjustAlternateAxesUsingVisibleData(
            IList<IScaleObserver> adjustedAxes,
            Orientation orientation)
        {
            AdjustAlternateAxesUsingVisibleData(adjustedAxes, orientation);
        }

        /// <inheritdoc/>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        void IGraphInteractionHelperTarget.CancelAnyPendingAdjusterRefresh()
        {
            CancelAnyPendingAdjusterRefresh();
        }

        /// <inheritdoc/>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphInteractionHelperTarget.SetInteractionHistoryCurrentCount(int count)
        {
            InteractionHistoryCurrentCount = count;
        }

        #endregion

        /// <summary>
        /// Causes the <see cref="IntensityGraph"/> to zoom into the data set. This utilizes the smart ranging
        /// logic and does not zoom if the ranges cannot be adjusted for a scale.
        /// </summary>
        /// <seealso cref="ZoomToFit(RangeAdjuster)"/>
        /// <example>
        /// This example uses the <see cref="ZoomToFit()"/> method to automatically zoom the graph into its data set.
        /// <code>
        /// <![CDATA[
        /// private void IntensityGraph_Loaded(object sender, RoutedEventArgs e)
        /// {
        ///     intensityGraph1.ZoomToFit();
        /// }
        /// ]]>
        /// </code>
        /// </example>
        public void ZoomToFit()
        {
            InteractionHelper.ZoomToFit(null);
        }

        /// <summary>
        /// Causes the <see cref="IntensityGraph"/> to zoom into the data set using the supplied
        /// <see cref="RangeAdjuster"/>.
        /// </summary>
        /// <param name="adjuster">The range adjuster.</param>
        /// <remarks>
        /// <para>By calling this method with the <see cref="RangeAdjuster.Default"/> adjuster, all ranges will be 
        /// zoomed out to encompass the entire data set. The code sample below combines this with the 
        /// <see cref="IntensityGraph.Zoom(Double,Double,Double,Double)"/> method to zoom in on a single point and then zoom out
        /// to fit all data.
        /// </para>
        /// </remarks>
        /// <example>
        /// <code>
        /// <![CDATA[
        /// // First zoom in on item (4,10)
        /// intensityGraph1.Zoom(4, 10, 0.1, 0.1);
        /// // Some time delay goes here
        /// intensityGraph1.ZoomToFit(RangeAdjuster.Default);
        /// ]]>
        /// </code>
        /// </example>
        public void ZoomToFit(RangeAdjuster adjuster)
        {
            InteractionHelper.ZoomToFit(adjuster);
        }

        /// <summary>
        /// Zooms the specified axis to its data.
        /// </summary>
        /// <param name="scale">The scale to zoom.</param>
        /// <exception cref="ArgumentNullException">Scale to zoom on is <see langword="null"/>.</exception>
        void IInteractiveGraph.ZoomToFit(IScale scale)
        {
            InteractionHelper.ZoomToFit(scale, null);
        }

        /// <summary>
        /// Zooms the axis to its data using a customized <see cref="RangeAdjuster"/>.
        /// </summary>
        /// <param name="scale">The axis to zoom.</param>
        /// <param name="adjuster">The range adjuster.</param>
        /// <exception cref="ArgumentNullException">Scale to zoom on is <see langword="null"/>.</exception>
        void IInteractiveGraph.ZoomToFit(IScale scale, RangeAdjuster adjuster)
        {
            InteractionHelper.ZoomToFit(scale, adjuster);
        }

        /// <summary>
        /// Causes the <see cref="IntensityGraph"/> to zoom to a position in graph coordinates.
        /// </summary>
        /// <example>
        /// This example uses the <see cref="Zoom(Double,Double,Double,Double)"/> method to zoom into the intensity graph data.
        /// <code>
        /// <![CDATA[
        /// void buttonZoom_Click(object sender, EventArgs e)
        /// {
        ///     double relX, relY, relWidth, relHeight;
        ///     if (!double.TryParse(textBoxRelX.Text, NumberStyles.Float, provider, out relX))
        ///     {
        ///         relX = 0.0;
        ///         textBoxRelX.Text = relX.ToString("F3", provider);
        ///     }
        ///     if (!double.TryParse(textBoxRelY.Text, NumberStyles.Float, provider, out relY))
        ///     {
        ///         relY = 0.0;
        ///         textBoxRelY.Text = relY.ToString("F3", provider);
        ///     }
        ///     if (!double.TryParse(textBoxRelWidth.Text, NumberStyles.Float, provider, out relWidth))
        ///     {
        ///         relWidth = 0.1;
        ///         textBoxRelWidth.Text = relWidth.ToString("F3", provider);
        ///     }
        ///     if (!double.TryParse(textBoxRelHeight.Text, NumberStyles.Float, provider, out relHeight))
        ///     {
        ///         relHeight = 0.1;
        ///         textBoxRelHeight.Text = relHeight.ToString("F3", provider);
        ///     }
        ///     intensityGraph1.Zoom(relX, relY, relWidth, relHeight);
        /// }
        /// ]]>
        /// </code>
        /// </example>
        /// <param name="relativeX">The relative x position.</param>
        /// <param name="relativeY">The relative y position.</param>
        /// <param name="relativeWidth">The relative width to zoom.</param>
        /// <param name="relativeHeight">The relative height to zoom.</param>
        public void Zoom(double relativeX, double relativeY, double relativeWidth, double relativeHeight)
        {
            InteractionHelper.Zoom(relativeX, relativeY, relativeWidth, relativeHeight);
        }

        /// <summary>
        /// Causes the <see cref="IntensityGraph"/> to zoom to a position in graph coordinates, with the position given
        /// relative to the desired axis.
        /// </summary>
        /// <param name="orientation">The orientation of the axis to zoom on.</param>
        /// <param name="relativePosition">The relative position.</param>
        /// <param name="relativeSize">The relative size to zoom.</param>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="orientation"/> is not a valid enum
        /// value.</exception>
        public void Zoom(Orientation orientation, double relativePosition, double relativeSize)
        {
            InteractionHelper.Zoom(orientation, relativePosition, relativeSize);
        }

        /// <summary>
        /// Zooms the horizontal and vertical axes in on the given screen point.
        /// </summary>
        /// <param name="screenPoint">The screen point.</param>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="screenPoint"/> is outside the plot area.</exception>
        public void ZoomInOnPoint(Point screenPoint)
        {
            InteractionHelper.ZoomInOnPoint(screenPoint);
        }

        /// <summary>
        /// Zooms the horizontal and vertical axes out on the given screen point.
        /// </summary>
        /// <param name="screenPoint">The screen point.</param>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="screenPoint"/> is outside the plot area.</exception>
        public void ZoomOutOnPoint(Point screenPoint)
        {
            InteractionHelper.ZoomOutOnPoint(screenPoint);
        }

        /// <summary>
        /// Causes the <see cref="IntensityGraph"/> to pan.
        /// </summary>
        /// <param name="xFactor">The percent in x-coordinates to pan</param>
        /// <param name="yFactor">The percent in y-coordinates to pan</param>
        public void Pan(double xFactor, double yFactor)
        {
            InteractionHelper.Pan(xFactor, yFactor);
        }

        /// <summary>
        /// Causes the <see cref="IntensityGraph"/> to pan the desired axis.
        /// </summary>
        /// <param name="orientation">The orientation of the axis to pan.</param>
        /// <param name="factor">The factor to pan.</param>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="orientation"/> is not a valid enum
        /// value.</exception>
        public void Pan(Orientation orientation, double factor)
        {
            InteractionHelper.Pan(orientation, factor);
        }

        /// <summary>
        /// Causes the <see cref="IntensityGraph"/> to undo the last zoom or pan performed on the graph.
        /// </summary>
        /// <example>
        /// <code>
        /// <![CDATA[
        /// void buttonUndo_Click(object sender, EventArgs e)
        /// {
        ///     intensityGraph1.UndoZoomPan();
        /// }
        /// ]]>
        /// </code>
        /// </example>
        /// <seealso cref="ResetZoomPan()"/>
        public void UndoZoomPan()
        {
            InteractionHelper.UndoZoomPan();
        }

        /// <summary>
        /// Causes the <see cref="IntensityGraph"/> to reset all zooms and pans back to the original viewport.
        /// </summary>
        /// <example>
        /// <code>
        /// <![CDATA[
        /// void buttonUndo_Click(object sender, EventArgs e)
        /// {
        ///     intensityGraph1.ResetZoomPan();
        /// }
        /// ]]>
        /// </code>
        /// </example>
        /// <seealso cref="UndoZoomPan()"/>
        public void ResetZoomPan()
        {
            InteractionHelper.ResetZoomPan();
        }

        /// <inheritdoc/>
        public virtual bool IsUnsupportedInteraction(GraphInteraction interaction)
        {
            return GraphInteractionHelper.IsUnsupportedCartesianInteraction(interaction);
        }

        #endregion

        #region Methods - Protected

        #region Overrides - GraphBase

        /// <inheritdoc/>
        internal override PlotDataCache CreateProcessedDataCache()
        {
            // A single-entry cache, matching the one plot this graph accepts.
            return PlotDataCache.Single();
        }

        #endregion

        #region Overrides - QueryableGraphBase

        /// <inheritdoc/>
        public override PlotObserverCollection AllPlots => GraphComponentManager.AllPlots;

        /// <inheritdoc/>
        public override ScaleObserverCollection AllScales => GraphComponentManager.AllScales;

        /// <inheritdoc/>
        protected override bool ContainsAxisCore(IScale axis) => TryGetOrientation(axis).HasValue && !axis.TryUnwrapTo<IColorScale>(out _);

        /// <inheritdoc/>
        protected override Point DataToRelativeCore(IPlot plot, IList value)
        {
            return QueryHelper.DataToRelative(plot, value);
        }

        /// <inheritdoc/>
        protected override double DataToRelativeCore(IScale scale, object value)
        {
            return QueryHelper.DataToRelative(scale, value);
        }

        /// <inheritdoc/>
        protected override IList RelativeToDataCore(IPlot plot, Point relativePosition)
        {
            return QueryHelper.RelativeToData(plot, relativePosition);
        }

        /// <inheritdoc/>
        protected override object RelativeToDataCore(IScale scale, double relativeValue)
        {
            return QueryHelper.RelativeToData(scale, relativeValue);
        }

        /// <inheritdoc/>
        protected override PlotValue GetValueCore(IPlotObserver plot, int dataIndex)
        {
            return QueryHelper.GetValue(plot, dataIndex);
        }

        /// <inheritdoc/>
        protected override BufferCollection FindValuesCore(
            IPlot plot,
            IRange horizontalRange,
            IRange verticalRange,
            bool isInclusive)
        {
            return QueryHelper.FindValues(plot, horizontalRange, verticalRange, isInclusive);
        }

        /// <inheritdoc/>
        protected override IEnumerable<IList<PlotValue>> FindAdjacentValuesCore(
            IPlotObserver plot,
            double relativeValue,
            Orientation orientation,
            bool isInclusive)
        {
            return QueryHelper.FindAdjacentValues(plot, relativeValue, orientation, isInclusive);
        }

        /// <inheritdoc/>
        protected override IEnumerable<IList<PlotValue>> FindNearestAdjacentValuesCore(
            IPlotObserver plot,
            Point relativePosition,
            bool isInclusive)
        {
            return QueryHelper.FindNearestAdjacentValues(plot, relativePosition, isInclusive);
        }

        /// <inheritdoc/>
        protected override PlotValue FindNearestValueCore(
            IPlotObserver startingPlot,
            Point relativePosition,
            GraphQueryArgs args)
        {
            return QueryHelper.FindNearestValue(startingPlot, relativePosition, args);
        }

        /// <inheritdoc/>
        protected override IEnumerable<PlotValue> FindNearestValuesCore(
            IScale axis,
            double relativeValue,
            GraphQueryArgs args)
        {
            return QueryHelper.FindNearestValues(axis, relativeValue, args);
        }

        /// <inheritdoc/>
        protected override Orientation GetOrientationCore(IScale axis)
        {
            return TryGetOrientation(axis).GetValueOrDefault();
        }

        /// <summary>
        /// Returns null for scales not in AllScales and for color scales, so only the two cartesian
        /// axes get an orientation. GetOrientationCore turns null into the default Orientation
        /// value.
        /// </summary>
        private Orientation? TryGetOrientation(IScale axis)
        {
            var index = AllScales.IndexOf(axis);
            // Every non-color scale in AllScales is assumed to be a CartesianScaleObserver.
            return index >= 0 && !axis.TryUnwrapTo<IColorScale>(out _)
                ? AllScales[index].AssertType<CartesianScaleObserver>().ActualOrientation
                : default(Orientation?);
        }

        /// <inheritdoc/>
        protected override IEnumerable<IPlotObserver> GetPlotsCore(IScale axis)
        {
            return QueryHelper.GetPlots(axis);
        }

        /// <inheritdoc/>
        protected override IScaleObserver GetDefaultAxisCore(Orientation orientation)
        {
            return GraphComponentManager.GetDefaultScaleObserver(orientation);
        }

        /// <inheritdoc/>
        /// <remarks>
        /// The first parameter isn't used because this graph doesn't support these axes on the inner plots.
        /// </remarks>
        protected override IScaleObserver GetAxisCore(IPlot plot, Orientation orientation)
        {
            // Every plot shares the graph's default axes, so the plot argument is not used.
            return GetDefaultAxisCore(orientation);
        }

        /// <inheritdoc/>
        protected override IPlotObserver GetDefaultPlotCore()
        {
            return GraphComponentManager.DefaultPlotObserver;
        }

        #endregion

        /// <inheritdoc/>
        internal override IProxyLicenser LicenseCheck()
        {
            return new WpfStandardLicenser(typeof(IntensityGraph));
        }

        #endregion

        #region Helper Methods - Private

        private static void InitializeType()
        {
            // The coercion maps every requested render mode other than Raster to Hardware, so this
            // graph never runs in Vector mode.
            RenderModeProperty.OverrideMetadata(
                typeof(IntensityGraph),
                new PropertyMetadata(
                    RenderMode.Hardware,
                    null,
                    (dependencyObject, baseValue) =>
                        (RenderMode)baseValue == RenderMode.Raster ? RenderMode.Raster : RenderMode.Hardware));
        }

        private void InitializeInstance()
        {
            // Refresh runs on every Loaded event, including each time the control is loaded again
            // after being unloaded.
            Loaded += (sender, e) => { Refresh(); };
        }

        private void InitializeTemplateParts()
        {
            // GetDefaultAxisCore is called for its side effect of creating the default axis; the
            // return value is discarded.
            if (HorizontalAxis == null)
            {
                GetDefaultAxisCore(Orientation.Horizontal);
            }

            if (VerticalAxis == null)
            {
                GetDefaultAxisCore(Orientation.Vertical);
            }

            if (this.ColorScale == null)
            {
                // With no ColorScale set, the renderer's color scale (the binding's fallback
                // default) is registered through the add path.
                OnScaleVisualChange(IntensityRenderer.ColorScale, true);
            }

            // The plot is invalidated after the scales are set up, so the first remap uses them.
            InvalidatePlot();
        }

        [SuppressMessage(
            "Microsoft.Usage",
            "CA1801:ReviewUnusedParameters",
            Justification = "Partial method definitions are not required to use method parameters.")]
        [SuppressMessage(
            "NationalInstruments.MeasurementStudio.Libraries",
            "LRM009:ConsiderUsingWeakEventRegistration",
            Justification = "Template parts are guaranteed to be local to the control.")]
        private void InitializeRoot(RelativePanel oldRoot, RelativePanel newRoot)
        {
            // The listener on the old root is detached before a new template root is applied, so
            // an old panel cannot update DesiredPlotAreaMargin.
            if (_edgeSizeListener != null)
            {
                _edgeSizeListener.Changed -= OnRootPanelEdgeSizeChanged;
                _edgeSizeListener = null;
            }

            var hostPanel = newRoot as RelativeCartesianHostPanel;
            if (hostPanel != null)
            {
                _edgeSizeListener = new DependencyPropertyListener(hostPanel, RelativeCartesianHostPanel.DesiredEdgeSizeProperty);
                _edgeSizeListener.Changed += OnRootPanelEdgeSizeChanged;
                // The margin is reset when a new host panel is attached; it is updated later only
                // when the panel's DesiredEdgeSize changes. A root that is not a host panel leaves
                // the margin as it was.
                DesiredPlotAreaMargin = default(Thickness);
            }
        }

        private void OnRootPanelEdgeSizeChanged(object sender, DependencyPropertyListenerChangedEventArgs e)
        {
            DesiredPlotAreaMargin = e.NewValue.AssertType<Thickness>();
        }

        /// <summary>
        /// The processor is assumed to be the DefaultPipelineDataProcessor made by
        /// CreateGraphDataProcessor; a processor of another type passed to the protected
        /// constructor fails this assertion.
        /// </summary>
        private DataProcessorBase CartesianDataProcessor => DataProcessor.AssertType<DefaultPipelineDataProcessor>();

        private static DataProcessorBase CreateGraphDataProcessor(LazyLocalMap<string, Stopwatch> stepTimerManager = null)
        {
            return new DefaultPipelineDataProcessor(LogCategory, stepTimerManager)
            {
                FilterChangedData = FilterChangedData
            };
        }

        /// <summary>
        /// Returning false drops a change with no entry at index 0. Extra indices are removed in
        /// place, so only the single plot's data goes on to processing; for example, keys {0, 2}
        /// become {0}.
        /// </summary>
        private static bool FilterChangedData(IDictionary<int, object> changedData)
        {
            if (!changedData.ContainsKey(PlotIndex))
            {
                Log.Warning(LogCategory, "Data change did not contain any new data for single intensity plot.");
                return false;
            }

            if (changedData.Count > 1)
            {
                Log.Warning(LogCategory, "Data change contained more data than required for single intensity plot.");
                var data = changedData[PlotIndex];
                changedData.Clear();
                changedData.Add(PlotIndex, data);
            }

            return true;
        }

        /// <inheritdoc/>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        DataInfrastructure.Trait IDefaultDataProcessorTarget.DecomposeOption => CoordinateSystemTrait.Cartesian;

        /// <inheritdoc/>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IDefaultDataProcessorTarget.RefreshPlots(DataInfrastructure.Primitives.IndexSet plotIndices)
        {
            ScheduleRefresh("data invalidated", plotIndices);
        }

        /// <inheritdoc/>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IDefaultDataProcessorTarget.UpdatePlotScales(
            int plotIndex,
            IList<IScale> scales)
        {
            // Scale updates for any plot index other than 0 are ignored, because this graph has
            // only one plot.
            if (plotIndex == PlotIndex)
            {
                GraphComponentManager.UpdatePlotScales(PlotIndex, scales);
            }
        }

        /// <inheritdoc/>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IDefaultDataProcessorTarget.UpdateMetadata(int plotIndex, ExtendedPropertyDictionary metadata)
        {
            UpdateMetadata(plotIndex, metadata);
        }

        /// <inheritdoc />
        protected override void ReceiveData(IReadOnlyDictionary<int, PlotData> processedData)
        {
            // Cancels a queued update that would render this same data again, before the cache
            // takes the new data.
            CancelDuplicateUpdate(processedData);
            // Rendering, buffer disposal and the DataProcessed event run only when the cache
            // reports a change.
            if (ProcessedDataCache.Update(processedData))
            {
                PlotArea?.RenderPlotData(this, ProcessedDataCache);
                // The buffers are released once they have been rendered from the cache, so
                // processedData must not be used after this line.
                BufferExtensions.DisposeAllPlotDataBuffers(BufferLifetimeOperations.BuffersAndTraits, processedData.Values);
                OnDataProcessed(_dataProcessedArgs);
            }
        }

        private Rendering.IntensityPlotRenderer CreateIntensityRenderer()
        {
            var result = new Rendering.IntensityPlotRenderer(_stepTimerManager);
            // When ColorScale is null, the renderer gets the default black-blue-white scale
            // through TargetNullValue instead of null.
            Binding bindingColorScale = Create.Binding(this, ColorScaleProperty);
            bindingColorScale.TargetNullValue = CreateDefaultColorScale();
            BindingOperations.SetBinding(result, Rendering.IntensityPlotRenderer.ColorScaleProperty, bindingColorScale);
            BindingOperations.SetBinding(result, Rendering.IntensityPlotRenderer.DefaultHorizontalIntervalProperty,
                Create.Binding(this, DefaultHorizontalIntervalProperty));
            BindingOperations.SetBinding(result, Rendering.IntensityPlotRenderer.DefaultVerticalIntervalProperty,
                Create.Binding(this, DefaultVerticalIntervalProperty));
            return result;
        }

        private static IColorScale CreateDefaultColorScale()
        {
            // Values 0, 50 and 100 map to black, blue and white; values in between are placed
            // between the markers on either side.
            ColorScale<double> colorScale = new ColorScale<double>
            {
                Location = RelativeLocation.Near,
                Markers =
                {
                    new ColorScaleMarker(0.0, Colors.Black),
                    new ColorScaleMarker(50.0, Colors.Blue),
                    new ColorScaleMarker(100.0, Colors.White),
                }
            };
            return colorScale;
        }

        private PlotCollection GetPlots()
        {
            Plot plot = new Plot("Intensity Plot")
            {
                Renderer = IntensityRenderer
            };
            // The single plot follows the axis properties through bindings, so changing an axis
            // property also changes the plot's scales.
            BindingOperations.SetBinding(plot, Plot.HorizontalScaleProperty, Create.Binding(this, HorizontalAxisProperty));
            BindingOperations.SetBinding(plot, Plot.VerticalScaleProperty, Create.Binding(this, VerticalAxisProperty));
            return new PlotCollection { plot };
        }

        private void InvalidatePlot()
        {
            // Marks plot 0 as pending so that the scheduled RemapData, run at redraw priority,
            // picks it up.
            PendingOperation.State.Add(PlotIndex);
            ScheduleUpdate(i => { RemapData(i); }, GraphUpdateAction.Priority.RedrawInvalidatedPlots);
        }

        /// <inheritdoc/>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        bool IGraphComponentManagerTarget.BeginInvalidatePipeline()
        {
            return DataProcessor.Invalidate();
        }

        /// <inheritdoc/>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphComponentManagerTarget.InvalidatePipeline(
            bool pipelineInvalidated)
        {
            // A full refresh happens when either the pipeline or the cartesian processor was
            // invalidated; otherwise only plot 0 is reprocessed. Invalidate runs first, so it is
            // always called.
            if (CartesianDataProcessor.Invalidate() || pipelineInvalidated)
            {
                ScheduleRefresh("data processing invalidated", null);
            }
            else
            {
                ReprocessPlots(_plotIndices, false);
            }
        }

        /// <inheritdoc/>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphComponentManagerTarget.InvalidatePlots(
            DataInfrastructure.Primitives.IndexSet plotIndices)
        {
            ReprocessPlots(plotIndices, false);
        }

        /// <inheritdoc/>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphComponentManagerTarget.InvalidateVisuals(
            DataInfrastructure.Primitives.IndexSet plotIndices,
            bool force)
        {
        }

        /// <inheritdoc/>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphComponentManagerTarget.OnPlotVisualChange(int plotIndex)
        {
            // Resetting the processing level before invalidating makes the visual change rerun
            // processing and not only a remap.
            ResetDataProcessingLevel(plotIndex);
            InvalidatePlot();
        }

        /// <inheritdoc/>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphComponentManagerTarget.OnScaleDataChange(IScale scale, ObservedChangeEventArgs e, ChangeKinds change)
        {
            InteractionHelper.OnScaleDataChange(scale, e);
            OnScaleDataChange(scale, e, change);
        }

        /// <inheritdoc/>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphComponentManagerTarget.OnScaleVisualChange(IScale scale, bool add)
        {
            OnScaleVisualChange(scale, add);
        }

        private void OnScaleVisualChange(IScale scale, bool add)
        {
            // Skips while UpdateAxes is running so manager changes it triggers do not loop back
            // into property sets, and skips scales already held by HorizontalAxis, VerticalAxis or
            // ColorScale since those are already in sync.
            if (_updatingAxes.IsSet || !scale.TryUnwrapTo<IScale>(out var unwrapped) ||
                ReferenceEquals(unwrapped, this.HorizontalAxis) ||
                ReferenceEquals(unwrapped, this.VerticalAxis) ||
                ReferenceEquals(unwrapped, this.ColorScale))
            {
                return;
            }

            // On add, the scale is written into the matching property with SafeSetCurrentValue;
            // OnScaleChanged then calls UpdateAxes, so the scale is not added here a second time.
            if (add)
            {
                // A color scale maps to ColorScaleProperty; any other scale must be an
                // ICartesianAxis, and its Orientation picks the horizontal or vertical property.
                var property = unwrapped is IColorScale
                    ? ColorScaleProperty
                    : unwrapped.AssertType<ICartesianAxis>().Orientation == Orientation.Horizontal
                        ? HorizontalAxisProperty
                        : VerticalAxisProperty;

                this.SafeSetCurrentValue(property, unwrapped);
                return;
            }

            // Only removals reach this point, because the add branch always returns.
            UpdateAxes(unwrapped, add);
        }

        private void UpdateAxes(IScale scale, bool add)
        {
            if (scale == null)
            {
                return;
            }

            // While this flag is set, OnScaleVisualChange returns early, so the manager events
            // raised below do not set the axis properties again.
            using (_updatingAxes.SetFlag())
            {
                var axis = scale as ICartesianAxis;

                // Updating axes happens through the plot observer's scale collection since changes to the
                // scales in the observer's readonly collection automatically propagate to the
                // original plot scale collection.
                if (axis == null)
                {
                    // Non-cartesian scales, such as a color scale, live in the default plot
                    // observer's scale list, and that list is replaced as a whole. Adding a scale
                    // already present or removing one not present leaves the list unchanged.
                    var scales = GraphComponentManager.DefaultPlotObserver.Scales;
                    int index = scales.IndexOf(scale);
                    if (!add && index >= 0)
                    {
                        var newScales = new List<IScale>(scales);
                        newScales.RemoveAt(index);
                        GraphComponentManager.UpdatePlotScales(PlotIndex, newScales);
                    }
                    else if (add && index < 0)
                    {
                        var newScales = new List<IScale>(scales) { scale };
                        GraphComponentManager.UpdatePlotScales(PlotIndex, newScales);
                    }
                }
                else
                {
                    // With axes we update the axis manager (axes) directly since
                    // ICartesianAxis' can be added to multiple coordinate managers.
                    var axes = GraphComponentManager.CartesianAxes;
                    // Remove on an axis that is not in the collection has no effect; the Contains
                    // check keeps the same axis from being inserted twice.
                    if (!add)
                    {
                        axes.Remove(axis);
                    }
                    else if (!axes.Contains(axis))
                    {
                        // Inserting the axis at the first position causes it to be serialized
                        // within the Style block for this control type.  This avoids it being
                        // serialized within the sibling members of this graph within the XAML file.
                        axes.Insert(0, axis);
                    }
                }
            }

            // Logical children are changed after the flag scope ends, so on the normal path each
            // scale in a property is a logical child; LogicalChildren also lists the three
            // properties directly.
            if (add)
            {
                AddLogicalChild(scale);
            }
            else
            {
                RemoveLogicalChild(scale);
            }
        }

        private static void OnScaleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var graph = d.AssertType<IntensityGraph>();
            var oldScale = e.OldValue.AssertTypeOrNull<IScale>();
            var newScale = e.NewValue.AssertTypeOrNull<IScale>();

            // Setting a property to the same instance does nothing, so the logical children and
            // manager collections are not changed twice for one scale.
            if (!ReferenceEquals(oldScale, newScale))
            {
                // The new scale is added before the old one is removed, so the manager is not left
                // empty in between; each step does nothing when its scale is null.
                graph.UpdateAxes(newScale, true);
                graph.UpdateAxes(oldScale, false);

                // Axis properties should always have a valid value after setting to null,
                // but are not bound to the manager so the default value must be set directly.
                if (newScale is null && e.Property.PropertyType != typeof(IColorScale))
                {
                    // Any property that is not HorizontalAxisProperty is treated as vertical,
                    // which holds because ColorScaleProperty is excluded by the condition above.
                    var orientation = ReferenceEquals(e.Property, HorizontalAxisProperty) ? Orientation.Horizontal : Orientation.Vertical;
                    var defaultScale = graph.GraphComponentManager.GetDefaultScaleObserver(orientation);
                    Log.Info(LogCategory, "Setting {0} to default scale '{1}' after property cleared.", e.Property.Name, defaultScale);
                    // Setting this value calls OnScaleChanged again with a non-null value, which
                    // adds the default scale and ends the fallback.
                    graph.SafeSetCurrentValue(e.Property, defaultScale.Value);
                }
            }
        }

        #endregion
    }
}
