using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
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
using Buffer = NationalInstruments.DataInfrastructure.Buffer<double>;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a control that displays a data visualization in a Cartesian coordinate system.
    /// </summary>
    [TemplatePart(Name = "PART_Root", Type = typeof(RelativePanel))]
    public class Graph : LayeredGraph,
        IRenderableGraph<Rendering.PlotRenderer>,
        IRenderableGraph,
        IQueryableGraph,
        IGraph,
        IGraphInteractionHelperTarget,
        IInteractiveGraph,
        ISupportChildren,
        IInputElement,
        IGraphScrollBarInteractorTarget,
        IDefaultDataProcessorTarget,
        IDispatchTarget,
        IGraphComponentManagerTarget
    {
        #region Data Memebers

        private const string LogCategory = "Cartesian Graph";
        private readonly ScopedFlag _receivingDataForNewPlot = new ScopedFlag("Graph is receiving data");
        private Trait _decomposeOption;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Graph"/> class.
        /// </summary>
        public Graph()
            : this(CreateGraphDataProcessor())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Graph"/> class with
        /// the specified data processor.
        /// </summary>
        protected Graph(DataProcessorBase dataProcessor)
            : base(dataProcessor)
        {
            // The renderer collection is created before InitializeInstance, so it exists before
            // any collection events can fire.
            _privateBackingFieldForProperty_DefaultPlotRenderers = new PlotRendererCollection();
            InitializeInstance();
        }

        #endregion

        #region ISupportChildren

        /// <summary>
        /// Gets an enumerator of the logical children of this element.
        /// </summary>
        protected override IEnumerator LogicalChildren
        {
            get
            {
                // The logical children are the base children followed by all axes and then all
                // plots.
                return new MultiEnumerator(
                    base.LogicalChildren,
                    Axes.GetEnumerator(),
                    Plots.GetEnumerator());
            }
        }

        #endregion

        #region Attached and Dependency Properties

        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "It's complicated.")]
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static Graph()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Graph), new FrameworkPropertyMetadata(typeof(Graph)));
        }

        #region PreferIndexData

        /// <summary>
        /// Identifies the <see cref="PreferIndexData"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PreferIndexDataProperty = DependencyProperty.Register(
            "PreferIndexData", // Do not localize // Do not localize
            typeof(bool?),
            typeof(Graph),
            new PropertyMetadata(defaultValue: null,
                propertyChangedCallback: (sender, _) => ((Graph)sender).OnPreferIndexDataChanged()));

        private void OnPreferIndexDataChanged()
        {
            Log.Info(LogCategory, "Invalidating data processing due to change in PreferIndexData value."); // Do not localize
            // Clearing the cached decompose option makes the next DecomposeOption read rebuild it
            // from the new PreferIndexData value, before the pipeline reprocesses.
            _decomposeOption = null;
            InvalidatePipeline(false);
        }

        #endregion

        #region DesiredPlotAreaMargin
        /// <summary>
        /// Identifies the <see cref="DesiredPlotAreaMargin"/> dependency property.
        /// </summary>
        private static readonly DependencyPropertyKey DesiredPlotAreaMarginPropertyKey
            = DependencyProperty.RegisterReadOnly(
                "DesiredPlotAreaMargin", // Do not localize // Do not localize
                typeof(Thickness),
                typeof(Graph),
                new PropertyMetadata(
                    new Thickness()));

        /// <summary>
        /// Identifies the <see cref="DesiredPlotAreaMargin"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DesiredPlotAreaMarginProperty = DesiredPlotAreaMarginPropertyKey.DependencyProperty;
        #endregion

        #region PlotAreaMargin
        /// <summary>
        /// Identifies the <see cref="PlotAreaMargin"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PlotAreaMarginProperty = DependencyProperty.Register(
            "PlotAreaMargin", // Do not localize // Do not localize
            typeof(Thickness),
            typeof(Graph),
            new FrameworkPropertyMetadata(MathUtility.AutoThickness, FrameworkPropertyMetadataOptions.AffectsArrange));

        #endregion

        #region Interactions

        /// <summary>
        /// Identifies the <see cref="Interactions"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty InteractionsProperty = DependencyProperty.Register(
            "Interactions", // Do not localize // Do not localize
            typeof(GraphInteractionCollection),
            typeof(Graph),
            new UIPropertyMetadata(
                GraphInteractionHelper.CreateCartesianGraphInteractionsCollection(),
                null,
                GraphInteractionHelper.CoerceInteractionsCollection));

        #endregion

        #region DefaultInteraction

        /// <summary>
        /// Identifies the <see cref="DefaultInteraction"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DefaultInteractionProperty = DependencyProperty.Register(
            "DefaultInteraction", // Do not localize // Do not localize
            typeof(GraphInteraction),
            typeof(Graph),
            new UIPropertyMetadata(
                GraphInteraction.None,
                null,
                DependencyPropertyCallbacks.CoerceNullToNone<GraphInteraction>));

        #endregion

        #region SelectionStroke

        /// <summary>
        /// Identifies the <see cref="SelectionStroke"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectionStrokeProperty = DependencyProperty.Register(
            "SelectionStroke", // Do not localize // Do not localize
            typeof(Brush),
            typeof(Graph),
            new PropertyMetadata(GraphInteractionHelper.DefaultSelectionStroke));

        #endregion

        #region SelectionFill

        /// <summary>
        /// Identifies the <see cref="SelectionFill"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectionFillProperty = DependencyProperty.Register(
            "SelectionFill", // Do not localize // Do not localize
            typeof(Brush),
            typeof(Graph),
            new PropertyMetadata(GraphInteractionHelper.DefaultSelectionFill));

        #endregion

        #region InteractionHistoryCount

        /// <summary>
        /// Identifies the <see cref="InteractionHistoryCount"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty InteractionHistoryCountProperty = DependencyProperty.Register(
            "InteractionHistoryCount", // Do not localize // Do not localize
            typeof(int),
            typeof(Graph),
            new UIPropertyMetadata(
                200,
                null,
                DependencyPropertyCallbacks.CoerceNonNegative<int>));

        #endregion

        #region InteractionHistoryCurrentCount

        /// <summary>
        /// Identifies the <see cref="InteractionHistoryCurrentCount"/> dependency property.
        /// </summary>
        private static readonly DependencyPropertyKey InteractionHistoryCurrentCountPropertyKey
            = DependencyProperty.RegisterReadOnly(
                "InteractionHistoryCurrentCount", // Do not localize // Do not localize
                typeof(int),
                typeof(Graph),
                new PropertyMetadata(0));

        /// <summary>
        /// Identifies the <see cref="InteractionHistoryCurrentCount"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty InteractionHistoryCurrentCountProperty =
            InteractionHistoryCurrentCountPropertyKey.DependencyProperty;

        #endregion

        #region ZoomFactor

        /// <summary>
        /// Identifies the <see cref="ZoomFactor"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ZoomFactorProperty = DependencyProperty.Register(
            "ZoomFactor", // Do not localize // Do not localize
            typeof(double),
            typeof(Graph),
            new PropertyMetadata(2.0),
            DependencyPropertyCallbacks.IsGreaterThanZeroAndNotSpecialValue<double>);

        #endregion

        #region HorizontalScrollBarPosition

        /// <summary>
        /// Identifies the <see cref="HorizontalScrollBarPosition"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HorizontalScrollBarPositionProperty = DependencyProperty.Register(
            "HorizontalScrollBarPosition", // Do not localize // Do not localize
            typeof(RelativePosition), //RelativePosition
            typeof(Graph),
            new PropertyMetadata(default(RelativePosition),
                (sender, _) => ((Graph)sender).OnHorizontalScrollBarPositionChanged()),
            DependencyPropertyCallbacks.IsValidEnum<RelativePosition>);

        #endregion

        #region VerticalScrollBarPosition

        /// <summary>
        /// Identifies the <see cref="VerticalScrollBarPosition"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty VerticalScrollBarPositionProperty = DependencyProperty.Register(
            "VerticalScrollBarPosition", // Do not localize // Do not localize
            typeof(RelativePosition), //RelativePosition
            typeof(Graph),
            new PropertyMetadata(RelativePosition.Far,
                (sender, _) => ((Graph)sender).OnVerticalScrollBarPositionChanged()),
            DependencyPropertyCallbacks.IsValidEnum<RelativePosition>);

        #endregion

        #region HorizontalScrollBarVisibility

        /// <summary>
        /// Identifies the <see cref="HorizontalScrollBarVisibility"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HorizontalScrollBarVisibilityProperty = DependencyProperty.Register(
            "HorizontalScrollBarVisibility", // Do not localize // Do not localize
            typeof(GraphScrollBarVisibility),
            typeof(Graph),
            new PropertyMetadata(
                GraphScrollBarVisibility.Hidden,
                (sender, e) => ((Graph)sender).OnHorizontalScrollBarVisibilityChanged(
                    (GraphScrollBarVisibility)e.OldValue,
                    (GraphScrollBarVisibility)e.NewValue)),
            DependencyPropertyCallbacks.IsValidEnum<GraphScrollBarVisibility>);

        #endregion

        #region VerticalScrollBarVisibility

        /// <summary>
        /// Identifies the <see cref="VerticalScrollBarVisibility"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty VerticalScrollBarVisibilityProperty = DependencyProperty.Register(
            "VerticalScrollBarVisibility", // Do not localize // Do not localize
            typeof(GraphScrollBarVisibility),
            typeof(Graph),
            new PropertyMetadata(
                GraphScrollBarVisibility.Hidden,
                (sender, e) => ((Graph)sender).OnVerticalScrollBarVisibilityChanged(
                    (GraphScrollBarVisibility)e.OldValue,
                    (GraphScrollBarVisibility)e.NewValue)),
            DependencyPropertyCallbacks.IsValidEnum<GraphScrollBarVisibility>);

        #endregion

        #region ScrollBarStyle

        /// <summary>
        /// Identifies the <see cref="ScrollBarStyle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ScrollBarStyleProperty = DependencyProperty.Register(
            "ScrollBarStyle", // Do not localize // Do not localize
            typeof(Style),
            typeof(Graph),
            new PropertyMetadata(defaultValue: null));

        #endregion

        #region Root Property

        protected RelativePanel Root
        {
            get { return _privateBackingFieldForProperty_Root; }
        }
        private RelativePanel _privateBackingFieldForProperty_Root;

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters",
            Justification = "Partial method definitions are not required to use method parameters.")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration",
            Justification = "Template parts are guaranteed to be local to the control.")]
        private void InitializeRoot(RelativePanel oldRoot, RelativePanel newRoot)
        {
            // The listener on the old root is detached before a new one is made, so a replaced
            // template never pushes margins into this graph.
            if (_edgeSizeListener != null)
            {
                _edgeSizeListener.Changed -= OnRootPanelEdgeSizeChanged;
                _edgeSizeListener = null;
            }

            if (newRoot != null)
            {
                _edgeSizeListener = new DependencyPropertyListener(
                        newRoot,
                        RelativeCartesianHostPanel.DesiredEdgeSizeProperty);
                _edgeSizeListener.Changed += OnRootPanelEdgeSizeChanged;
                // The margin is reset until the new root reports its edge size through the
                // listener.
                DesiredPlotAreaMargin = new Thickness();
            }

            // Axis presenters are moved from the old root to the new one; either root may be null.
            AxisPresenterCache.Move(oldRoot, newRoot);

            ScrollBarHelper.Root = newRoot;
        }

        private CartesianGraphComponentManager GraphComponentManager
        {
            get
            {
                // The component manager is created lazily on first access. Plots, Axes and
                // AllScales all go through it, so the constructor's call to InitializeInstance is
                // what creates it.
                if (_privateBackingFieldForProperty_GraphComponentManager == null)
                {
                    GraphComponentManager = new CartesianGraphComponentManager(LogCategory, this);
                }
                return _privateBackingFieldForProperty_GraphComponentManager;
            }
            set
            {
                if (!EqualityComparer<CartesianGraphComponentManager>.Default.Equals(_privateBackingFieldForProperty_GraphComponentManager, value))
                {
                    var previous = _privateBackingFieldForProperty_GraphComponentManager;
                    _privateBackingFieldForProperty_GraphComponentManager = value;
                }
            }
        }
        private CartesianGraphComponentManager _privateBackingFieldForProperty_GraphComponentManager;

        private QueryableGraphCartesianHelper QueryHelper
        {
            get
            {
                if (_privateBackingFieldForProperty_QueryHelper == null)
                {
                    QueryHelper = new QueryableGraphCartesianHelper(this, DataProcessor);
                }
                return _privateBackingFieldForProperty_QueryHelper;
            }
            set
            {
                if (!EqualityComparer<QueryableGraphCartesianHelper>.Default.Equals(_privateBackingFieldForProperty_QueryHelper, value))
                {
                    var previous = _privateBackingFieldForProperty_QueryHelper;
                    _privateBackingFieldForProperty_QueryHelper = value;
                }
            }
        }
        private QueryableGraphCartesianHelper _privateBackingFieldForProperty_QueryHelper;

        private AxisPresenterCache AxisPresenterCache
        {
            get
            {
                if (_privateBackingFieldForProperty_AxisPresenterCache == null)
                {
                    // The cache takes TryGetOrientation as a delegate so it can place presenters
                    // by each scale's orientation.
                    AxisPresenterCache = new AxisPresenterCache(this, Axes, TryGetOrientation);
                }
                return _privateBackingFieldForProperty_AxisPresenterCache;
            }
            set
            {
                if (!EqualityComparer<AxisPresenterCache>.Default.Equals(_privateBackingFieldForProperty_AxisPresenterCache, value))
                {
                    var previous = _privateBackingFieldForProperty_AxisPresenterCache;
                    _privateBackingFieldForProperty_AxisPresenterCache = value;
                }
            }
        }
        private AxisPresenterCache _privateBackingFieldForProperty_AxisPresenterCache;

        private RenderablePlotHitTestHelper PlotHitTestHelper
        {
            get
            {
                if (_privateBackingFieldForProperty_PlotHitTestHelper == null)
                {
                    PlotHitTestHelper = new RenderablePlotHitTestHelper(this);
                }
                return _privateBackingFieldForProperty_PlotHitTestHelper;
            }
            set
            {
                if (!EqualityComparer<RenderablePlotHitTestHelper>.Default.Equals(_privateBackingFieldForProperty_PlotHitTestHelper, value))
                {
                    var previous = _privateBackingFieldForProperty_PlotHitTestHelper;
                    _privateBackingFieldForProperty_PlotHitTestHelper = value;
                }
            }
        }
        private RenderablePlotHitTestHelper _privateBackingFieldForProperty_PlotHitTestHelper;

        [SuppressMessage("Microsoft.Design", "CA1823:Unused field '_edgeSizeListener'.",
            Justification = "Moving to roslyn")]
        private DependencyPropertyListener _edgeSizeListener;

        #endregion

        #endregion

        /// <summary>
        /// Gets the collection of plot collections for this graph.
        /// </summary>
        public PlotCollection Plots
        {
            get { return GraphComponentManager.CartesianPlots; }
        }

        /// <summary>
        /// Gets the collection of axis collections for this graph.
        /// </summary>
        public AxisCollection Axes
        {
            get { return GraphComponentManager.CartesianAxes; }
        }

        /// <inheritdoc />
        protected override void OnGraphLoaded()
        {
            base.OnGraphLoaded();
            // Default scales are set up on load, once the component manager and its collections
            // exist.
            InitializeDefaultScales<Plot, ICartesianAxis>(GraphComponentManager);
        }

        /// <inheritdoc />
        protected override void PrepareForData(Dictionary<int, object> plotData)
        {
            // The flag is set while plots are being created for new data, so visual-change
            // callbacks fired by that creation do not schedule extra redraws.
            using (_receivingDataForNewPlot.SetFlag())
            {
                // dynamically create plots for any new data coming in
                GraphComponentManager.VerifyOrCreatePlots(plotData.Keys);
            }
        }

        /// <inheritdoc />
        event EventHandler IInteractiveGraph.SupportedInteractionsChanged
        {
            // Handlers added here are never stored, so the SupportedInteractionsChanged event
            // never fires.
            [System.Diagnostics.Tracing.NonEvent]
            add { }
            remove { }
        }

        #region Public API

        /// <overloads>
        /// <summary>
        /// Changes the graph's visible range to show all the data currently in the plot.
        /// </summary>
        /// </overloads>
        /// <summary>
        /// Changes the graph's visible range to show all the data currently in the plot.
        /// </summary>
        /// <param name="plot">The plot containing the data to which to zoom to fit.</param>
        [SuppressMessage("Microsoft.Design", "SA1503:Braces must not be omitted", Justification = "Moving to roslyn")]
        public void ZoomToFit(Plot plot)
        {
            GuardPlot(plot);
            PlotData plotData;
            bool result = ProcessedDataCache.TryGetPlotData(plot.Index, out plotData);
            // Zooming needs at least two points to give a nonzero span; fewer points, a missing
            // cache entry or invalid data leave the view unchanged.
            if (!result || !plotData.IsValid || plotData.Data.Count < 2)
            {
                return;
            }
            // The using blocks dispose both buffers when the fit finishes, including on the early
            // return.
            using (Buffer leftValues = plotData.GetRelativeData(0, true))
            using (Buffer bottomValues = plotData.GetRelativeData(1, true))
            {
                // Either relative buffer may come back null, and then there is nothing to fit on
                // that axis, so both axes are left alone.
                if (leftValues == null || bottomValues == null)
                {
                    return;
                }
                // Special values (NaN and infinities) are filtered out before Min and Max. If
                // every value in a buffer is special, Min throws InvalidOperationException on the
                // empty sequence.
                double minXValue = leftValues.Where(v => !v.IsSpecialValue()).Min();
                double maxXValue = leftValues.Where(v => !v.IsSpecialValue()).Max();
                double minYValue = bottomValues.Where(v => !v.IsSpecialValue()).Min();
                double maxYValue = bottomValues.Where(v => !v.IsSpecialValue()).Max();
                IDataMapper xMapper = plotData.DataMappers[0];
                IDataMapper yMapper = plotData.DataMappers[1];
                // The span passed is max minus min. For example, x values from 2 to 10 give a span
                // of 8.
                xMapper.Transform(minXValue, maxXValue - minXValue);
                yMapper.Transform(minYValue, maxYValue - minYValue);
            }
        }

        /// <summary>
        /// Changes the graph's visible range to show all the data currently in the plot.
        /// </summary>
        public void ZoomToFit()
        {
            InteractionHelper.ZoomToFit(null);
        }

        /// <summary>
        /// Changes the graph's visible range to show all the data in all the plots.
        /// </summary>
        /// <param name="adjuster">
        ///     The dual axis zoom adjuster used to control how the axes are adjusted when zooming.
        /// </param>
        public void ZoomToFit(RangeAdjuster adjuster)
        {
            InteractionHelper.ZoomToFit(adjuster);
        }

        /// <summary>
        /// Changes the visible range of the scale to show all the data in the plot(s) associated with the scale.
        /// </summary>
        /// <param name="scale">The scale containing the range to which to zoom.</param>
        public void ZoomToFit(IScale scale)
        {
            InteractionHelper.ZoomToFit(scale, null);
        }

        /// <summary>
        /// Changes the visible range of the scale to show all the data in the plot(s) associated with the scale.
        /// </summary>
        /// <param name="scale">The scale containing the range to which to zoom.</param>
        /// <param name="adjuster">
        ///     The dual axis zoom adjuster used to control how the other axis is adjusted when zooming  this axis.
        /// </param>
        public void ZoomToFit(IScale scale, RangeAdjuster adjuster)
        {
            InteractionHelper.ZoomToFit(scale, adjuster);
        }

        /// <summary>
        /// Changes the visible range of the plot area to include the specified range.
        /// </summary>
        /// <param name="relativeX">
        ///     A value from 0 to 1 that specifies the relative amount along the plot area's width at which the
        ///     selection is to begin.
        /// </param>
        /// <param name="relativeY">
        ///     A value from 0 to 1 that specifies the relative amount along the plot area's height at which the
        ///     selection is to begin.
        /// </param>
        /// <param name="relativeWidth">
        ///     A positive value from 0 to 1 that specifies the relative amount along the plot area's width at which the
        ///     selection is to end.
        /// </param>
        /// <param name="relativeHeight">
        ///     A positive value from 0 to 1 that specifies the relative amount along the plot area's height at which the
        ///     selection is to end.
        /// </param>
        public void Zoom(double relativeX, double relativeY, double relativeWidth, double relativeHeight)
        {
            InteractionHelper.Zoom(relativeX, relativeY, relativeWidth, relativeHeight);
        }

        /// <summary>
        /// Changes the visible range to the specified range on the scales with the specified orientation.
        /// </summary>
        /// <param name="orientation">
        /// One of the <see cref="System.Windows.Controls.Orientation"/> values that specifies the orientation
        /// and which scales will be affected.
        /// </param>
        /// <param name="relativePosition">
        ///     A value from 0 to 1 that specifies the relative amount along the axis' range at which the
        ///     selection is to begin.
        /// </param>
        /// <param name="relativeSize">
        ///     A positive value from 0 to 1 that specifies the relative amount along the axis' range at which the
        ///     selection is to end.
        /// </param>
        public void Zoom(Orientation orientation, double relativePosition, double relativeSize)
        {
            InteractionHelper.Zoom(orientation, relativePosition, relativeSize);
        }

        /// <summary>
        /// Zooms on a specified point, so that the point is fixed on the visible area of the graph.
        /// </summary>
        /// <param name="screenPoint">The screen point where to zoom on.</param>
        public void ZoomInOnPoint(Point screenPoint)
        {
            InteractionHelper.ZoomInOnPoint(screenPoint);
        }

        /// <summary>
        /// Zooms out on a specified point,  so that the point is fixed on the visible area of the graph.
        /// </summary>
        /// <param name="screenPoint">The screen point where to zoom on.</param>
        public void ZoomOutOnPoint(Point screenPoint)
        {
            InteractionHelper.ZoomOutOnPoint(screenPoint);
        }

        /// <summary>
        /// Changes the visible range of all the axes by the specified relative offsets.
        /// </summary>
        /// <param name="xFactor">
        /// The relative amount to pan along the horizontal axis.
        /// <p/>
        /// Use <b>0.0</b> to prevent the horizontal range from changing.
        /// <p/>
        /// Use a negative value to pan "left" and show lower values that currently exist.
        /// <p/>
        /// Use a positive number to pan "right" and show higher values that currently exist.
        /// </param>
        /// <param name="yFactor">
        /// The relative amount to pan along the vertical axis.
        /// <p/>
        /// Use <b>0.0</b> to prevent the vertical range from changing.
        /// <p/>
        /// Use a negative value to pan "down" and show lower values that currently exist.
        /// <p/>
        /// Use a positive number to pan "up" and show higher values that currently exist.
        /// </param>
        public void Pan(double xFactor, double yFactor)
        {
            InteractionHelper.Pan(xFactor, yFactor);
        }

        /// <summary>
        /// Changes the visible range of the axes with the specified orientation by the specified relative offset.
        /// </summary>
        /// <param name="orientation">
        /// One of the <see cref="System.Windows.Controls.Orientation"/> values that specifies the orientation
        /// and which scales will be affected.
        /// </param>
        /// <param name="factor">
        /// The relative amount to pan along the <paramref name="orientation"/> axes.
        /// <p/>
        /// When the <paramref name="orientation"/> is <b>System.Windows.Controls.Orientation.Horizontal</b>,
        /// use a negative value to pan "left" and show lower values that currently exist;
        /// use a positive value to pan "right" and show higher values that currently exist.
        /// <p/>
        /// When the <paramref name="orientation"/> is <b>System.Windows.Controls.Orientation.Vertical</b>,
        /// use a negative value to pan "down" and show lower values that currently exist;
        /// use a positive value to pan "up" and show higher values that currently exist.
        /// </param>
        public void Pan(Orientation orientation, double factor)
        {
            InteractionHelper.Pan(orientation, factor);
        }

        /// <summary>
        /// Restores the previous zoom and pan.
        /// </summary>
        public void UndoZoomPan()
        {
            InteractionHelper.UndoZoomPan();
        }

        /// <summary>
        /// Resets the zoom and pan.
        /// </summary>
        public void ResetZoomPan()
        {
            InteractionHelper.ResetZoomPan();
        }

        /// <inheritdoc />
        public virtual bool IsUnsupportedInteraction(GraphInteraction interaction)
        {
            return GraphInteractionHelper.IsUnsupportedCartesianInteraction(interaction);
        }

        #endregion

        #region Implementation Details

        internal override PlotDataCache CreateProcessedDataCache()
        {
            return PlotDataCache.Default();
        }

        private Orientation? TryGetOrientation(IScale scale)
        {
            // Scales the graph already observes take their orientation from their observer.
            // Otherwise, only a default axis yields an orientation; any other scale returns null.
            int observerIndex = AllScales.IndexOf(scale);

            if (observerIndex >= 0)
            {
                return AllScales[observerIndex].AssertType<CartesianScaleObserver>().ActualOrientation;
            }
            ICartesianAxis axis;
            // An axis whose orientation is set but which is not the default axis for that
            // orientation is not treated as part of this graph.
            if (scale.TryUnwrapTo(out axis) && GetDefaultAxisCore(axis.Orientation).Equals(axis))
            {
                return axis.Orientation;
            }
            return null;
        }

        NationalInstruments.Controls.Primitives.NotifyingCollection<Rendering.PlotRenderer> IRenderableGraph<Rendering.PlotRenderer>.DefaultPlotRenderers
        {
            get { return DefaultPlotRenderers; }
        }
        private readonly Rendering.PlotRendererCollection _privateBackingFieldForProperty_DefaultPlotRenderers;

        /// <summary>
        /// Gets an object representing the collection of all the plots that belong
        /// to this graph.
        /// </summary>
        public override PlotObserverCollection AllPlots
        {
            get
            {
                return GraphComponentManager.AllPlots;
            }
        }

        /// <summary>
        /// Gets an object representing the collection of all the scales that belong to this graph.
        /// </summary>
        /// <remarks>
        /// This collection not only contains the scales contained in the graph's <see cref="Axes"/>
        /// collection, but also contains the scales associated with the default axes and the dynamically
        /// created scales for the graph's <see cref="Plots"/> collection.
        /// </remarks>
        public override ScaleObserverCollection AllScales
        {
            get { return GraphComponentManager.AllScales; }
        }

        #endregion

        #region Abstract Members

        /// <inheritdoc />
        protected override Point DataToRelativeCore(IPlot plot, IList value)
        {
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
            return QueryHelper.GetValue(plot, dataIndex);
        }

        /// <inheritdoc />
        protected override BufferCollection FindValuesCore(IPlot plot, IRange horizontalRange, IRange verticalRange,
            bool isInclusive)
        {
            return QueryHelper.FindValues(plot, horizontalRange, verticalRange, isInclusive);
        }

        /// <inheritdoc />
        protected override IEnumerable<IList<PlotValue>> FindAdjacentValuesCore(IPlotObserver plot, double relativeValue, Orientation orientation, bool isInclusive)
        {
            return QueryHelper.FindAdjacentValues(plot, relativeValue, orientation, isInclusive);
        }

        /// <inheritdoc />
        protected override IEnumerable<IList<PlotValue>> FindNearestAdjacentValuesCore(IPlotObserver plot, Point relativePosition, bool isInclusive)
        {
            return QueryHelper.FindNearestAdjacentValues(plot, relativePosition, isInclusive);
        }

        /// <inheritdoc />
        protected override PlotValue FindNearestValueCore(IPlotObserver startingPlot, Point relativePosition, GraphQueryArgs args)
        {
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
            // An unknown scale falls back to the default Orientation value, which is Horizontal.
            return TryGetOrientation(axis).GetValueOrDefault();
        }

        /// <inheritdoc />
        protected override IScaleObserver GetScaleObserverCore(IScale scale)
        {
            int observerIndex = AllScales.IndexOf(scale);

            if (observerIndex >= 0)
            {
                return AllScales[observerIndex];
            }
            var orientation = TryGetOrientation(scale);

            // An unknown scale resolves to the default axis for its orientation, or to the
            // horizontal default when no orientation can be found.
            return GetDefaultAxisCore(orientation.GetValueOrDefault());
        }

        /// <inheritdoc />
        protected override bool ContainsAxisCore(IScale axis)
        {
            // Plot scales are brought up to date first, so that scales just assigned to plots are
            // found by the lookup.
            GraphComponentManager.UpdatePlotScales();
            return TryGetOrientation(axis).HasValue;
        }


        /// <inheritdoc />
        protected override bool ContainsScaleCore(IScale scale)
        {
            return ContainsAxisCore(scale) || base.ContainsScaleCore(scale);
        }

        /// <inheritdoc />
        protected override bool ContainsPlotCore(IPlot plot)
        {
            // The default plot observer is matched here because it is not a member of the base
            // plot collections.
            return GraphComponentManager.DefaultPlotObserver.Equals(plot) || base.ContainsPlotCore(plot);
        }

        /// <inheritdoc />
        protected override IEnumerable<IPlotObserver> GetPlotsCore(IScale axis)
        {
            return QueryHelper.GetPlots(axis);
        }

        /// <inheritdoc />
        protected override IScaleObserver GetDefaultAxisCore(Orientation orientation)
        {
            return GraphComponentManager.GetDefaultScaleObserver(orientation);
        }

        /// <inheritdoc />
        protected override IScaleObserver GetAxisCore(IPlot plot, Orientation orientation)
        {
            var p = plot.UnwrapTo<Plot>();
            // The plot's own scale is used if it has one, wrapped in an observer that is created
            // on demand. Without one, the graph's default axis for that orientation is used.
            return ((orientation == Orientation.Horizontal)
                    ? p.HorizontalScale
                    : p.VerticalScale)
                .GetValueOrDefault(GraphComponentManager.GetOrCreateScaleObserver)
                ?? GetDefaultAxisCore(orientation);
        }

        /// <inheritdoc />
        protected override IPlotObserver GetDefaultPlotCore()
        {
            return GraphComponentManager.DefaultPlotObserver;
        }

        #endregion

        #region Licensing

        /// <inheritdoc />
        internal override IProxyLicenser LicenseCheck()
        {
            return new WpfStandardLicenser(typeof(Graph));
        }

        #endregion

        #region Data Memebers

        internal static DataProcessorBase CreateGraphDataProcessor()
        {
            return new DefaultPipelineDataProcessor(LogCategory);
        }

        #endregion

        private void OnComponentCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
        {
            // Components removed from the axis or plot collections leave the logical tree, and
            // added ones join it. SafeForEach is used because either list may be null.
            e.OldItems.SafeForEach(RemoveLogicalChild);
            e.NewItems.SafeForEach(AddLogicalChild);
        }

        #region IGraphInteractionHelperTarget Members

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        PlotArea IGraphInteractionHelperTarget.PlotArea
        {
            get
            {
                return PlotArea;
            }
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        bool IGraphInteractionHelperTarget.CanAdjustAlternateAxes
        {
            get
            {
                // Cartesian graphs always allow interactions to adjust the alternate axes.
                return true;
            }
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphInteractionHelperTarget.AdjustAlternateAxesUsingVisibleData(
            IList<IScaleObserver> adjustedAxes, Orientation orientation)
        {
            AdjustAlternateAxesUsingVisibleData(adjustedAxes, orientation);
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        void IGraphInteractionHelperTarget.CancelAnyPendingAdjusterRefresh()
        {
            CancelAnyPendingAdjusterRefresh();
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphInteractionHelperTarget.SetInteractionHistoryCurrentCount(int count)
        {
            InteractionHistoryCurrentCount = count;
        }

        #endregion

        #region IDefaultDataProcessorTarget Implementation

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        Trait IDefaultDataProcessorTarget.DecomposeOption
        {
            get
            {
                // The option is computed lazily from PreferIndexData and cached until
                // OnPreferIndexDataChanged clears it.
                if (_decomposeOption == null)
                {
                    _decomposeOption = CoordinateSystemTrait.Cartesian.GetDecomposeOption(PreferIndexData);
                }
                return _decomposeOption;
            }
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IDefaultDataProcessorTarget.RefreshPlots(IndexSet plotIndices)
        {
            // A refresh is scheduled only for the given plot indices.
            ScheduleRefresh("data invalidated", plotIndices);
        }

        void IDefaultDataProcessorTarget.UpdatePlotScales(int plotIndex, IList<IScale> scales)
        {
            // Scale updates are saved per plot; UpdatePlotScales applies them later.
            GraphComponentManager.SavePlotScaleUpdate(plotIndex, scales);
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IDefaultDataProcessorTarget.UpdateMetadata(int plotIndex, ExtendedPropertyDictionary metadata)
        {
            UpdateMetadata(plotIndex, metadata);
        }

        #endregion

        protected override void ReceiveData(IReadOnlyDictionary<int, PlotData> processedData)
        {
            // Order matters here. Duplicate updates are dropped first, then the cache is
            // refreshed, then scales are ensured for every incoming plot index, and only after
            // that is anything rendered. Rendering before the scales exist would map data against
            // stale or default scales.
            CancelDuplicateUpdate(processedData);
            ProcessedDataCache.Update(processedData);
            EnsurePlotScales<Plot,ICartesianAxis>(GraphComponentManager,processedData.Keys);
            GraphComponentManager.UpdatePlotScales();

            // An empty batch still updates the cache and scales, but it renders nothing and raises
            // no DataProcessed event.
            if (processedData.Count > 0)
            {
                PlotArea plotArea = PlotArea;
                if (plotArea != null)
                {
                    plotArea.RenderPlotData(this, processedData);
                    // The scroll bars are recomputed after each render so their extents follow the
                    // newly processed data. This only happens when a plot area exists.
                    ScrollBarHelper.UpdateScrollBars(null);
                }

                // Return borrowed resources.
                BufferExtensions.DisposeAllPlotDataBuffers(BufferLifetimeOperations.BuffersAndTraits, processedData.Values);

                var dataArgs = new DataProcessedEventArgs(processedData.Keys);
                OnDataProcessed(dataArgs);
            }
        }

        #region IGraphComponentManagerTarget Members

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        bool IGraphComponentManagerTarget.BeginInvalidatePipeline()
        {
            // The return value reports whether the data processor accepted the invalidation;
            // callers pass it back into InvalidatePipeline.
            return DataProcessor.Invalidate();
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphComponentManagerTarget.InvalidatePipeline(bool pipelineInvalidated)
        {
            bool pipelineReinvalidated = InvalidatePipeline(pipelineInvalidated);

            // When no refresh was scheduled by the invalidation, every plot is reprocessed
            // directly so visuals still pick up the change.
            if (!pipelineReinvalidated)
            {
                ReprocessPlots(IndexSet.All, false);
            }
        }

        private bool InvalidatePipeline(bool pipelineInvalidated = false)
        {
            // The pipeline is always invalidated, even if the caller already did so. A refresh is
            // scheduled when either this call or an earlier one reported an invalidation.
            bool reinvalidated = DataProcessor.Invalidate() || pipelineInvalidated;
            if (reinvalidated)
            {
                ScheduleRefresh("data processing invalidated");
            }
            return reinvalidated;
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphComponentManagerTarget.InvalidatePlots(IndexSet plotIndices)
        {
            ReprocessPlots(plotIndices);
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphComponentManagerTarget.InvalidateVisuals(IndexSet plotIndices, bool force)
        {
            InvalidateVisuals(plotIndices, force);
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphComponentManagerTarget.OnPlotVisualChange(int plotIndex)
        {
            // The processing level is reset for every visual change, even when no redraw is
            // scheduled, so the next data pass reprocesses this plot.
            ResetDataProcessingLevel(plotIndex);
            // State.Add returns false when the plot is already pending. Only the first change per
            // plot schedules a redraw, and no redraw is scheduled while new-plot data is being
            // received, because that data arrives with its own refresh.
            if (PendingOperation.State.Add(plotIndex) && !_receivingDataForNewPlot.IsSet)
            {
                // Multiple changes within a single input batch can cause multiple calls
                // back here to force updates on the same plot. Since the only action of
                // this method is to refresh the plot's visuals, we can just call once
                // for the whole batch when we receive data later.
                ScheduleUpdate(
                    RedrawVisuallyChangedPlots,
                    GraphUpdateAction.Priority.RedrawInvalidatedPlots);
            }
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphComponentManagerTarget.OnScaleDataChange(IScale scale, ObservedChangeEventArgs e, ChangeKinds change)
        {
            InteractionHelper.OnScaleDataChange(scale, e);
            // The interaction helper sees the scale change before the base handling runs.
            OnScaleDataChange(scale, e, change);
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphComponentManagerTarget.OnScaleVisualChange(IScale scale, bool add)
        {
            ICartesianAxis axis;
            if (scale.TryUnwrapTo(out axis))
            {
                // Only Cartesian axes get presenters; other scales are ignored.
                UpdateAxisPresenters(axis, add);
            }
        }

        #endregion

        #region InitializeInstance

        private void InitializeInstance()
        {
            // These subscriptions keep logical children in sync with the Axes and Plots
            // collections for the lifetime of the graph.
            Axes.CollectionChanging += OnComponentCollectionChanging;
            Plots.CollectionChanging += OnComponentCollectionChanging;
        }

        #endregion

        #region DefaultPlotRenderers

        /// <summary>
        /// Gets the collection of default plot renderers.
        /// </summary>
        public PlotRendererCollection DefaultPlotRenderers
        {
            get
            {
                return _privateBackingFieldForProperty_DefaultPlotRenderers;
            }
        }

        #endregion

        #region PreferIndexData

        /// <summary>
        /// Gets or sets whether plot data specified as a value array should be
        /// treated as having an integer index coordinate system.
        /// </summary>
        public bool? PreferIndexData
        {
            get
            {
                return (bool?)GetValue(PreferIndexDataProperty);
            }
            set
            {
                SetValue(PreferIndexDataProperty, value);
            }
        }
        #endregion

        #region DesiredPlotAreaMargin

        /// <summary>
        /// Gets the margin requested by the plot area to align with the axes.
        /// </summary>
        public Thickness DesiredPlotAreaMargin
        {
            get
            {
                return (Thickness)GetValue(DesiredPlotAreaMarginProperty);
            }
            private set
            {
                SetValue(DesiredPlotAreaMarginPropertyKey, value);
            }
        }
        #endregion

        #region PlotAreaMargin

        /// <summary>
        /// Gets or sets the margin specifying the area around/inside the plot
        /// that can be used to draw axes, annotations, and so on.
        /// </summary>
        public Thickness PlotAreaMargin
        {
            get
            {
                return (Thickness)GetValue(PlotAreaMarginProperty);
            }
            set
            {
                SetValue(PlotAreaMarginProperty, value);
            }
        }
        #endregion

        #region Interactions

        /// <summary>
        /// Gets or sets a value indicating the list of allowed interactions
        /// on a graph.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification = "Matches existing pattern.")]
        public GraphInteractionCollection Interactions
        {
            get
            {
                return (GraphInteractionCollection)GetValue(InteractionsProperty);
            }
            set
            {
                SetValue(InteractionsProperty, value);
            }
        }
        #endregion

        #region DefaultInteraction

        /// <summary>
        /// Gets or sets a value representing the interaction to perform when
        /// mouse dragging over the bounds of plot area.
        /// </summary>
        public GraphInteraction DefaultInteraction
        {
            get
            {
                return (GraphInteraction)GetValue(DefaultInteractionProperty);
            }
            set
            {
                SetValue(DefaultInteractionProperty, value);
            }
        }
        #endregion

        #region SelectionStroke

        /// <summary>
        /// Gets or sets a brush to draw the selection outline.
        /// </summary>
        public Brush SelectionStroke
        {
            get
            {
                return (Brush)GetValue(SelectionStrokeProperty);
            }
            set
            {
                SetValue(SelectionStrokeProperty, value);
            }
        }
        #endregion

        #region SelectionFill

        /// <summary>
        /// Gets or sets a brush to fill the selection interior.
        /// </summary>
        public Brush SelectionFill
        {
            get
            {
                return (Brush)GetValue(SelectionFillProperty);
            }
            set
            {
                SetValue(SelectionFillProperty, value);
            }
        }
        #endregion

        #region InteractionHistoryCount

        /// <summary>
        /// Gets or sets the maximum number of saved interactions.
        /// </summary>
        public int InteractionHistoryCount
        {
            get
            {
                return (int)GetValue(InteractionHistoryCountProperty);
            }
            set
            {
                SetValue(InteractionHistoryCountProperty, value);
            }
        }
        #endregion

        #region InteractionHistoryCurrentCount

        /// <summary>
        /// Gets the current number of history entries.
        /// </summary>
        public int InteractionHistoryCurrentCount
        {
            get
            {
                return (int)GetValue(InteractionHistoryCurrentCountProperty);
            }
            private set
            {
                SetValue(InteractionHistoryCurrentCountPropertyKey, value);
            }
        }
        #endregion

        #region ZoomFactor

        /// <summary>
        /// Gets or sets a value determining the ratio of the current zoom level to navigate.
        /// </summary>
        public double ZoomFactor
        {
            get
            {
                return (double)GetValue(ZoomFactorProperty);
            }
            set
            {
                SetValue(ZoomFactorProperty, value);
            }
        }
        #endregion

        #region InteractionHelper

        private GraphInteractionHelper InteractionHelper
        {
            get
            {
                if (_privateBackingFieldForProperty_InteractionHelper == null)
                {
                    InteractionHelper = new GraphInteractionHelper(this, DataProcessor, LogCategory);
                }
                return _privateBackingFieldForProperty_InteractionHelper;
            }
            set
            {
                if (!EqualityComparer<GraphInteractionHelper>.Default.Equals(_privateBackingFieldForProperty_InteractionHelper, value))
                {
                    var previous = _privateBackingFieldForProperty_InteractionHelper;
                    _privateBackingFieldForProperty_InteractionHelper = value;
                }
            }
        }
        private GraphInteractionHelper _privateBackingFieldForProperty_InteractionHelper;

        #endregion

        #region HorizontalScrollBarPosition

        /// <summary>
        /// Gets or sets the location of the horizontal scroll bars.
        /// </summary>
        public RelativePosition HorizontalScrollBarPosition
        {
            get
            {
                return (RelativePosition)GetValue(HorizontalScrollBarPositionProperty);
            }
            set
            {
                SetValue(HorizontalScrollBarPositionProperty, value);
            }
        }

        #endregion

        #region VerticalScrollBarPosition

        /// <summary>
        /// Gets or sets the location of the vertical scroll bars.
        /// </summary>
        public RelativePosition VerticalScrollBarPosition
        {
            get
            {
                return (RelativePosition)GetValue(VerticalScrollBarPositionProperty);
            }
            set
            {
                SetValue(VerticalScrollBarPositionProperty, value);
            }
        }

        #endregion

        #region HorizontalScrollBarVisibility

        /// <summary>
        /// Gets or sets a value indicating when the horizontal scroll bars are visible.
        /// </summary>
        public GraphScrollBarVisibility HorizontalScrollBarVisibility
        {
            get
            {
                return (GraphScrollBarVisibility)GetValue(HorizontalScrollBarVisibilityProperty);
            }
            set
            {
                SetValue(HorizontalScrollBarVisibilityProperty, value);
            }
        }

        #endregion

        #region VerticalScrollBarVisibility

        /// <summary>
        /// Gets or sets a value indicating when the vertical scroll bars are visible.
        /// </summary>
        public GraphScrollBarVisibility VerticalScrollBarVisibility
        {
            get
            {
                return (GraphScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty);
            }
            set
            {
                SetValue(VerticalScrollBarVisibilityProperty, value);
            }
        }

        #endregion

        #region ScrollBarStyle

        /// <summary>
        /// Gets or sets the style applied to the graph scroll bars.
        /// </summary>
        public Style ScrollBarStyle
        {
            get
            {
                return (Style)GetValue(ScrollBarStyleProperty);
            }
            set
            {
                SetValue(ScrollBarStyleProperty, value);
            }
        }

        private GraphScrollBarHelper ScrollBarHelper
        {
            get
            {
                if (_privateBackingFieldForProperty_ScrollBarHelper == null)
                {
                    ScrollBarHelper = new GraphScrollBarHelper(this, DataProcessor);
                }
                return _privateBackingFieldForProperty_ScrollBarHelper;
            }
            set
            {
                if (!EqualityComparer<GraphScrollBarHelper>.Default.Equals(_privateBackingFieldForProperty_ScrollBarHelper, value))
                {
                    var previous = _privateBackingFieldForProperty_ScrollBarHelper;
                    _privateBackingFieldForProperty_ScrollBarHelper = value;
                }
            }
        }
        private GraphScrollBarHelper _privateBackingFieldForProperty_ScrollBarHelper;


        #endregion

        #region IGraphScrollBarInteractorTarget Members

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphScrollBarInteractorTarget.AddBar(
            IGraphScrollBar bar, Orientation orientation, RelativePosition position)
        {
            ScrollBarHelper.AddBar(bar, orientation, position);
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphScrollBarInteractorTarget.RemoveBar(
            IGraphScrollBar bar, Orientation orientation, RelativePosition position)
        {
            // Only the bar is passed on; the orientation and position arguments are not used for
            // removal.
            ScrollBarHelper.RemoveBar(bar);
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        RelativePosition IGraphScrollBarInteractorTarget.VerticalTargetPosition
        {
            // The vertical target position is always the default RelativePosition value, whatever
            // VerticalScrollBarPosition is set to.
            get { return default(RelativePosition); }
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        DependencyProperty IGraphScrollBarInteractorTarget.ScrollBarStyleProperty
        {
            get { return ScrollBarStyleProperty; }
        }

        #endregion

        #region Callbacks

        private void OnHorizontalScrollBarVisibilityChanged(GraphScrollBarVisibility oldValue, GraphScrollBarVisibility newValue)
        {
            ScrollBarHelper.OnHorizontalScrollBarVisibilityChanged(oldValue, newValue);
        }

        private void OnVerticalScrollBarVisibilityChanged(GraphScrollBarVisibility oldValue, GraphScrollBarVisibility newValue)
        {
            ScrollBarHelper.OnVerticalScrollBarVisibilityChanged(oldValue, newValue);
        }

        private void OnHorizontalScrollBarPositionChanged()
        {
            ScrollBarHelper.OnHorizontalScrollBarPositionChanged();
        }

        private void OnVerticalScrollBarPositionChanged()
        {
            ScrollBarHelper.OnVerticalScrollBarPositionChanged();
        }

        private void OnRootPanelEdgeSizeChanged(object sender, DependencyPropertyListenerChangedEventArgs e)
        {
            // This mirrors the root panel's desired edge size, which is the only source of
            // DesiredPlotAreaMargin apart from the reset to zero.
            DesiredPlotAreaMargin = e.NewValue.AssertType<Thickness>();
        }

        System.Windows.Input.Cursor IGraphInteractionHelperTarget.InteractionCursor
        {
            get
            {
                return InteractionCursor;
            }
            set
            {
                InteractionCursor = value;
            }
        }

        private void UpdateAxisPresenters(ICartesianAxis axis, bool add)
        {
            // Root may be null before a template is applied.
            AxisPresenterCache.UpdateAxisPresenters(Root, axis, add);
        }

        Dispatcher IGraphInteractionHelperTarget.Dispatcher
        {
            get
            {
                return Dispatcher;
            }
        }

        event RoutedEventHandler IGraphInteractionHelperTarget.Loaded
        {
            add
            {
                Loaded += value;
            }
            remove
            {
                Loaded -= value;
            }
        }

        #endregion

        /// <summary>
        /// Gets the x-axis at the screen position.
        /// </summary>
        public ICartesianAxis GetXAxisAt(Point screenPosition)
        {
            // The cast throws InvalidCastException if the scale found at that point is not an
            // ICartesianAxis; a null result is returned as null.
            return (ICartesianAxis)SearchAllAxesForScaleAtPoint(screenPosition, Orientation.Horizontal);

        }

        /// <summary>
        /// Gets the y-axis at the screen position.
        /// </summary>
        public ICartesianAxis GetYAxisAt(Point screenPosition)
        {
            return (ICartesianAxis)SearchAllAxesForScaleAtPoint(screenPosition, Orientation.Vertical);
        }

        protected override IScale SearchAllAxesForScaleAtPoint(Point screenPosition, Orientation? orientation)
        {
            return AxisPresenterCache.SearchAllAxesForScaleAtPoint(screenPosition, orientation);
        }

        protected override IEnumerable<IPlot> GetHitTestedPlotsWithRenderedInterpolation(IEnumerable<UIElement> hitTestResults, Point plotPoint)
        {
            return PlotHitTestHelper.GetHitTestedPlotsWithRenderedInterpolation(hitTestResults, plotPoint);
        }

        protected override void OnPlotAreaChanged(PlotArea oldPlotArea, PlotArea newPlotArea)
        {
            base.OnPlotAreaChanged(oldPlotArea, newPlotArea);
            if (newPlotArea!=null)
            {
                // A newly attached plot area has not drawn anything yet, so it is filled from the
                // whole processed-data cache right away.
                newPlotArea.RenderPlotData(this, ProcessedDataCache);
            }
        }

        protected override void OnPlotAreaRedrawNeeded(object sender, System.EventArgs e)
        {
            // Events about processed data or failed raw rendering are passed straight to the base
            // handler and skip the cache logic below.
            if (e is DataProcessedEventArgs || e is RawDataRenderFailedEventArgs)
            {
                base.OnPlotAreaRedrawNeeded(sender, e);
                return;
            }

            // Redraw rules: vector mode always invalidates the data. Raster mode invalidates only
            // for requests other than the phosphor redraw, and repaints from the cached data on a
            // phosphor redraw or a size change.
            bool vectorMode = PlotArea.ActualRenderMode == RenderMode.Vector;
            bool force = e == PhosphorEffect.RedrawEventArgs;
            if (vectorMode || !force)
            {
                InvalidateAllData();
            }

            if (!vectorMode)
            {
                if (force || e is System.Windows.SizeChangedEventArgs)
                {
                    PlotArea.RenderCachedPlotData();
                }
            }
        }

        #region Template Support

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            RelativePanel oldRoot = Root;
            // If the template has no PART_Root, or it is not a RelativePanel, Root becomes null
            // and the listener and presenters are released.
            _privateBackingFieldForProperty_Root = this.GetTemplateChild("PART_Root") as RelativePanel;
            InitializeRoot(oldRoot, Root);
        }

        #endregion

        /// <inheritdoc/>
        public override void BeginInit()
        {
            base.BeginInit();

            ((ISupportInitialize)Plots).BeginInit();
            ((ISupportInitialize)Axes).BeginInit();
        }

        /// <inheritdoc/>
        public override void EndInit()
        {
            ((ISupportInitialize)Axes).EndInit();
            ((ISupportInitialize)Plots).EndInit();

            base.EndInit();
        }
    }
}
