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
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a graph with multiple plots drawn with different pairs of axes.
    /// </summary>
    [TemplatePart(Name = "PART_Root", Type = typeof(RelativePanel))]
    public class MixedGraph : LayeredGraph, IDigitalGraph, IRenderableGraph<DigitalPlotRendererPair>, IRenderableGraph, IQueryableGraph, IGraph, IRenderableGraph<PlotRenderer>, IGraphInteractionHelperTarget, IInteractiveGraph, ISupportChildren, IInputElement, IGraphScrollBarInteractorTarget, IDefaultDataProcessorTarget, IDispatchTarget, IGraphComponentManagerTarget
    {
        private const string LogCategory = "Mixed Graph";

        private readonly ScopedFlag _receivingDataForNewPlot = new ScopedFlag("Mixed Graph is receiving data");
        private readonly ScopedFlag _updatingAxes = new ScopedFlag("Mixed Graph Updating Axes");

        private DataInfrastructure.Trait _decomposeOption;

        private GraphInteractionHelper _privateBackingFieldForProperty_InteractionHelper;
        private GraphScrollBarHelper _privateBackingFieldForProperty_ScrollBarHelper;
        private RelativePanel _privateBackingFieldForProperty_Root;
        private MixedGraphComponentManager _privateBackingFieldForProperty_GraphComponentManager;
        private QueryableGraphMixedHelper _privateBackingFieldForProperty_QueryHelper;
        private AxisPresenterCache _privateBackingFieldForProperty_AxisPresenterCache;
        private RenderablePlotHitTestHelper _privateBackingFieldForProperty_PlotHitTestHelper;

        #region Dependency Properties

        /// <summary>Identifies the DigitalAxis dependency property.</summary>
        public static readonly DependencyProperty DigitalAxisProperty = DependencyProperty.Register(
            "DigitalAxis",
            typeof(DigitalAxis),
            typeof(MixedGraph),
            new PropertyMetadata(null, OnDigitalAxisChanged));

        /// <summary>Identifies the PreferIndexData dependency property.</summary>
        public static readonly DependencyProperty PreferIndexDataProperty = DependencyProperty.Register(
            "PreferIndexData",
            typeof(bool?),
            typeof(MixedGraph),
            new PropertyMetadata(null, PreferIndexDataChangedShim));

        /// <summary>Identifies the DesiredPlotAreaMargin dependency property.</summary>
        private static readonly DependencyPropertyKey DesiredPlotAreaMarginPropertyKey = DependencyProperty.RegisterReadOnly(
            "DesiredPlotAreaMargin",
            typeof(Thickness),
            typeof(MixedGraph),
            new PropertyMetadata(default(Thickness)));

        /// <summary>Identifies the DesiredPlotAreaMargin dependency property.</summary>
        public static readonly DependencyProperty DesiredPlotAreaMarginProperty = DesiredPlotAreaMarginPropertyKey.DependencyProperty;

        /// <summary>Identifies the PlotAreaMargin dependency property.</summary>
        public static readonly DependencyProperty PlotAreaMarginProperty = DependencyProperty.Register(
            "PlotAreaMargin",
            typeof(Thickness),
            typeof(MixedGraph),
            new FrameworkPropertyMetadata(MathUtility.AutoThickness, FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>Identifies the Interactions dependency property.</summary>
        public static readonly DependencyProperty InteractionsProperty = DependencyProperty.Register(
            "Interactions",
            typeof(GraphInteractionCollection),
            typeof(MixedGraph),
            new UIPropertyMetadata(GraphInteractionHelper.CreateDigitalGraphInteractionsCollection(), null, GraphInteractionHelper.CoerceInteractionsCollection));

        /// <summary>Identifies the DefaultInteraction dependency property.</summary>
        public static readonly DependencyProperty DefaultInteractionProperty = DependencyProperty.Register(
            "DefaultInteraction",
            typeof(GraphInteraction),
            typeof(MixedGraph),
            new UIPropertyMetadata(GraphInteraction.None, null, DependencyPropertyCallbacks.CoerceNullToNone<GraphInteraction>));

        /// <summary>Identifies the SelectionStroke dependency property.</summary>
        public static readonly DependencyProperty SelectionStrokeProperty = DependencyProperty.Register(
            "SelectionStroke",
            typeof(Brush),
            typeof(MixedGraph),
            new PropertyMetadata(GraphInteractionHelper.DefaultSelectionStroke));

        /// <summary>Identifies the SelectionFill dependency property.</summary>
        public static readonly DependencyProperty SelectionFillProperty = DependencyProperty.Register(
            "SelectionFill",
            typeof(Brush),
            typeof(MixedGraph),
            new PropertyMetadata(GraphInteractionHelper.DefaultSelectionFill));

        /// <summary>Identifies the InteractionHistoryCount dependency property.</summary>
        public static readonly DependencyProperty InteractionHistoryCountProperty =
            DependencyProperty.Register(
                "InteractionHistoryCount",
                typeof(int),
                typeof(MixedGraph),
                new UIPropertyMetadata(200, null, DependencyPropertyCallbacks.CoerceNonNegative<int>));

        /// <summary>Identifies the InteractionHistoryCurrentCount dependency property.</summary>
        private static readonly DependencyPropertyKey InteractionHistoryCurrentCountPropertyKey =
            DependencyProperty.RegisterReadOnly(
                "InteractionHistoryCurrentCount",
                typeof(int),
                typeof(MixedGraph),
                new PropertyMetadata(0));

        /// <summary>Identifies the InteractionHistoryCurrentCount dependency property.</summary>
        public static readonly DependencyProperty InteractionHistoryCurrentCountProperty =
            InteractionHistoryCurrentCountPropertyKey.DependencyProperty;

        /// <summary>Identifies the ZoomFactor dependency property.</summary>
        public static readonly DependencyProperty ZoomFactorProperty =
            DependencyProperty.Register(
                "ZoomFactor",
                typeof(double),
                typeof(MixedGraph),
                new PropertyMetadata(2.0),
                DependencyPropertyCallbacks.IsGreaterThanZeroAndNotSpecialValue<double>);

        /// <summary>Identifies the HorizontalScrollBarPosition dependency property.</summary>
        public static readonly DependencyProperty HorizontalScrollBarPositionProperty =
            DependencyProperty.Register(
                "HorizontalScrollBarPosition",
                typeof(RelativePosition),
                typeof(MixedGraph),
                new PropertyMetadata(RelativePosition.Far, HorizontalScrollBarPositionChangedShim),
                DependencyPropertyCallbacks.IsValidEnum<RelativePosition>);

        /// <summary>Identifies the VerticalScrollBarPosition dependency property.</summary>
        public static readonly DependencyProperty VerticalScrollBarPositionProperty =
            DependencyProperty.Register(
                "VerticalScrollBarPosition",
                typeof(RelativePosition),
                typeof(MixedGraph),
                new PropertyMetadata(RelativePosition.Far, VerticalScrollBarPositionChangedShim),
                DependencyPropertyCallbacks.IsValidEnum<RelativePosition>);

        /// <summary>Identifies the HorizontalScrollBarVisibility dependency property.</summary>
        public static readonly DependencyProperty HorizontalScrollBarVisibilityProperty =
            DependencyProperty.Register(
                "HorizontalScrollBarVisibility",
                typeof(GraphScrollBarVisibility),
                typeof(MixedGraph),
                new PropertyMetadata(GraphScrollBarVisibility.Hidden, HorizontalScrollBarVisibilityChangedShim),
                DependencyPropertyCallbacks.IsValidEnum<GraphScrollBarVisibility>);

        /// <summary>Identifies the VerticalScrollBarVisibility dependency property.</summary>
        public static readonly DependencyProperty VerticalScrollBarVisibilityProperty =
            DependencyProperty.Register(
                "VerticalScrollBarVisibility",
                typeof(GraphScrollBarVisibility),
                typeof(MixedGraph),
                new PropertyMetadata(GraphScrollBarVisibility.Hidden, VerticalScrollBarVisibilityChangedShim),
                DependencyPropertyCallbacks.IsValidEnum<GraphScrollBarVisibility>);

        /// <summary>Identifies the ScrollBarStyle dependency property.</summary>
        public static readonly DependencyProperty ScrollBarStyleProperty =
            DependencyProperty.Register(
                "ScrollBarStyle",
                typeof(Style),
                typeof(MixedGraph),
                new PropertyMetadata(null));

        #endregion Dependency Properties

        /// <summary>
        /// Initializes static members of the <see cref="MixedGraph" /> class.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Performance",
            "CA1810:InitializeReferenceTypeStaticFieldsInline",
            Justification = "AUTOGEN: Initializes static members.")]
        [SuppressMessage(
            "Microsoft.Maintainability",
            "CA1506:AvoidExcessiveClassCoupling",
            Justification = "It's complicated.")]
        static MixedGraph()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MixedGraph), new FrameworkPropertyMetadata(typeof(MixedGraph)));
        }

        /// <summary>
        /// Gets the axes of the graph.
        /// </summary>
        /// <value>The axes of the graph.</value>
        public AxisCollection Axes { get; } = new AxisCollection();

        /// <summary>
        /// Gets the default renderers used by all plots that use analog data.
        /// </summary>
        /// <value>The default renderers used by all plots that use analog data.</value>
        public PlotRendererCollection DefaultAnalogPlotRenderers { get; }

        /// <summary>
        /// Gets the default renderers used by all plots that use digital data.
        /// </summary>
        /// <value>The default renderers used by all plots that use digital data.</value>
        public DigitalPlotRendererCollection DefaultDigitalPlotRenderers { get; }

        /// <summary>
        /// Initializes a new instance of a <see cref="MixedGraph" /> class.
        /// </summary>
        /// <exclude/>
        public MixedGraph()
            : this(CreateGraphDataProcessor())
        {
        }

        /// <summary>
        /// Initializes a new instance of a <see cref="MixedGraph" /> class with the given data processor.
        /// </summary>
        /// <param name="dataProcessor">The data processor.</param>
        protected MixedGraph(DataProcessorBase dataProcessor)
            : base(dataProcessor)
        {
            this.DefaultAnalogPlotRenderers = new PlotRendererCollection();
            this.DefaultDigitalPlotRenderers = new DigitalPlotRendererCollection();
            this.InitializeInstance();
        }

        #region Properties

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application
        /// code or internal processes (such as a rebuilding layout pass) call
        /// <see cref="M:System.Windows.Controls.Control.ApplyTemplate" />. In
        /// simplest terms, this means the method is called just before a UI
        /// element displays in an application. For more information, see
        /// Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            var oldRoot = this.Root;
            this._privateBackingFieldForProperty_Root = this.GetTemplateChild("PART_Root") as RelativePanel;
            this.InitializeRoot(oldRoot, this.Root);
        }

        /// <summary>
        /// Gets the collection of plots.
        /// </summary>
        /// <value>The plot collection.</value>
        public MixedPlotCollection Plots
        {
            get
            {
                return this.GraphComponentManager.MixedPlots;
            }
        }

        /// <inheritdoc />
        public override PlotObserverCollection AllPlots
        {
            get
            {
                return this.GraphComponentManager.AllPlots;
            }
        }

        /// <inheritdoc />
        public override ScaleObserverCollection AllScales
        {
            get
            {
                return this.GraphComponentManager.AllScales;
            }
        }

        /// <inheritdoc />
        NotifyingCollection<PlotRenderer> IRenderableGraph<PlotRenderer>.DefaultPlotRenderers
        {
            get
            {
                return this.DefaultAnalogPlotRenderers;
            }
        }

        /// <inheritdoc />
        NotifyingCollection<DigitalPlotRendererPair> IRenderableGraph<DigitalPlotRendererPair>.DefaultPlotRenderers
        {
            get
            {
                return this.DefaultDigitalPlotRenderers;
            }
        }

        /// <summary>Gets or sets DigitalAxis.</summary>
        public DigitalAxis DigitalAxis
        {
            get
            {
                return (DigitalAxis)this.GetValue(DigitalAxisProperty);
            }

            set
            {
                this.SetValue(DigitalAxisProperty, value);
            }
        }

        /// <summary>Gets or sets PreferIndexData.</summary>
        public bool? PreferIndexData
        {
            get
            {
                return (bool?)this.GetValue(PreferIndexDataProperty);
            }

            set
            {
                this.SetValue(PreferIndexDataProperty, value);
            }
        }

        /// <summary>Handle change to PreferIndexDataProperty.</summary>
        private static void PreferIndexDataChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((MixedGraph)d).OnPreferIndexDataChanged();
        }

        /// <summary>
        /// Gets the space between the edge of the client area and the edge of the drawn graph.
        /// </summary>
        /// <value>The space between the edge of the client area and the edge of the drawn graph.</value>
        public Thickness DesiredPlotAreaMargin
        {
            get
            {
                return (Thickness)this.GetValue(DesiredPlotAreaMarginProperty);
            }

            private set
            {
                this.SetValue(DesiredPlotAreaMarginPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets or sets the space between the edge of the client area and the edge of the plot area.
        /// </summary>
        /// <value>
        /// The space between the edge of the client area and the edge of the plot area. The default value is Auto.
        /// </value>
        public Thickness PlotAreaMargin
        {
            get
            {
                return (Thickness)this.GetValue(PlotAreaMarginProperty);
            }

            set
            {
                this.SetValue(PlotAreaMarginProperty, value);
            }
        }

        /// <summary>
        /// Gets the list of interactions that are supported by this plot.
        /// </summary>
        /// <value>The list of interactions that are supported by this plot.</value>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification = "Matches existing pattern.")]
        public GraphInteractionCollection Interactions
        {
            get
            {
                return (GraphInteractionCollection)this.GetValue(InteractionsProperty);
            }

            set
            {
                this.SetValue(InteractionsProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the default interaction for the mode, making it active with no modifier keys.
        /// </summary>
        /// <value>The default interaction for the mode, by default <c>GraphInteraction.None</c>.</value>
        public GraphInteraction DefaultInteraction
        {
            get
            {
                return (GraphInteraction)this.GetValue(DefaultInteractionProperty);
            }

            set
            {
                this.SetValue(DefaultInteractionProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the brush used to paint selection outlines.
        /// </summary>
        /// <value>The brush used to paint selection outlines.</value>
        public Brush SelectionStroke
        {
            get
            {
                return (Brush)this.GetValue(SelectionStrokeProperty);
            }

            set
            {
                this.SetValue(SelectionStrokeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the brush used to paint selection fills.
        /// </summary>
        /// <value>The brush used to paint selection fills.</value>
        public Brush SelectionFill
        {
            get
            {
                return (Brush)this.GetValue(SelectionFillProperty);
            }

            set
            {
                this.SetValue(SelectionFillProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the maximum number of interactions that can be undone and redone.
        /// </summary>
        /// <value>The maximum number of interactions that can be undone and redone, by default 200.</value>
        public int InteractionHistoryCount
        {
            get
            {
                return (int)this.GetValue(InteractionHistoryCountProperty);
            }

            set
            {
                this.SetValue(InteractionHistoryCountProperty, value);
            }
        }

        /// <summary>
        /// Gets the current number of interactions that can be undone and redone.
        /// </summary>
        /// <value>The current number of interactions that can be undone and redone, bound to a maximum value of <see cref="InteractionHistoryCount" />.</value>
        public int InteractionHistoryCurrentCount
        {
            get
            {
                return (int)this.GetValue(InteractionHistoryCurrentCountProperty);
            }

            private set
            {
                this.SetValue(InteractionHistoryCurrentCountPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets or sets how much a zoom (or reverse-zoom) affects the previous range, by default 2 (double zoom.)
        /// </summary>
        /// <value>How much a zoom (or reverse-zoom) affects the previous range.</value>
        public double ZoomFactor
        {
            get
            {
                return (double)this.GetValue(ZoomFactorProperty);
            }

            set
            {
                this.SetValue(ZoomFactorProperty, value);
            }
        }

        private GraphInteractionHelper InteractionHelper
        {
            get
            {
                if (this._privateBackingFieldForProperty_InteractionHelper is null)
                {
                    this.InteractionHelper = new GraphInteractionHelper(this, this.DataProcessor, LogCategory);
                }

                return this._privateBackingFieldForProperty_InteractionHelper;
            }

            set
            {
                if (!EqualityComparer<GraphInteractionHelper>.Default.Equals(this._privateBackingFieldForProperty_InteractionHelper, value))
                {
                    this._privateBackingFieldForProperty_InteractionHelper = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the position of the horizontal scrollbar relative to its related vertical axes.
        /// </summary>
        /// <value>
        /// The position of the horizontal scrollbar relative to its related vertical axes. The default value is RightBottom.
        /// </value>
        public RelativePosition HorizontalScrollBarPosition
        {
            get
            {
                return (RelativePosition)this.GetValue(HorizontalScrollBarPositionProperty);
            }

            set
            {
                this.SetValue(HorizontalScrollBarPositionProperty, value);
            }
        }

        /// <summary>Handle change to HorizontalScrollBarPositionProperty.</summary>
        private static void HorizontalScrollBarPositionChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((MixedGraph)d).OnHorizontalScrollBarPositionChanged();
        }

        /// <summary>
        /// Gets or sets the position of the vertical scrollbar relative to its related horizontal axes.
        /// </summary>
        /// <value>
        /// The position of the vertical scrollbar relative to its related horizontal axes. The default value is RightBottom.
        /// </value>
        public RelativePosition VerticalScrollBarPosition
        {
            get
            {
                return (RelativePosition)this.GetValue(VerticalScrollBarPositionProperty);
            }

            set
            {
                this.SetValue(VerticalScrollBarPositionProperty, value);
            }
        }

        /// <summary>Handle change to VerticalScrollBarPositionProperty.</summary>
        private static void VerticalScrollBarPositionChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((MixedGraph)d).OnVerticalScrollBarPositionChanged();
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the horizontal scroll bars can be viewed.
        /// </summary>
        /// <value>
        /// A value that indicates whether the horizontal scroll bars can be viewed. The default value is Hidden.
        /// </value>
        public GraphScrollBarVisibility HorizontalScrollBarVisibility
        {
            get
            {
                return (GraphScrollBarVisibility)this.GetValue(HorizontalScrollBarVisibilityProperty);
            }

            set
            {
                this.SetValue(HorizontalScrollBarVisibilityProperty, value);
            }
        }

        /// <summary>Handle change to HorizontalScrollBarVisibilityProperty.</summary>
        private static void HorizontalScrollBarVisibilityChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((MixedGraph)d).OnHorizontalScrollBarVisibilityChanged(
                (GraphScrollBarVisibility)e.OldValue,
                (GraphScrollBarVisibility)e.NewValue);
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the vertical scroll bars can be viewed.
        /// </summary>
        /// <value>
        /// A value that indicates whether the vertical scroll bars can be viewed. The default value is Hidden.
        /// </value>
        public GraphScrollBarVisibility VerticalScrollBarVisibility
        {
            get
            {
                return (GraphScrollBarVisibility)this.GetValue(VerticalScrollBarVisibilityProperty);
            }

            set
            {
                this.SetValue(VerticalScrollBarVisibilityProperty, value);
            }
        }

        /// <summary>Handle change to VerticalScrollBarVisibilityProperty.</summary>
        private static void VerticalScrollBarVisibilityChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((MixedGraph)d).OnVerticalScrollBarVisibilityChanged(
                (GraphScrollBarVisibility)e.OldValue,
                (GraphScrollBarVisibility)e.NewValue);
        }

        /// <summary>
        /// Gets or sets the style to be applied to the generated scrollbar.
        /// </summary>
        /// <value>The style to be applied to the generated scrollbars.</value>
        public Style ScrollBarStyle
        {
            get
            {
                return (Style)this.GetValue(ScrollBarStyleProperty);
            }

            set
            {
                this.SetValue(ScrollBarStyleProperty, value);
            }
        }

        private GraphScrollBarHelper ScrollBarHelper
        {
            get
            {
                if (this._privateBackingFieldForProperty_ScrollBarHelper is null)
                {
                    this.ScrollBarHelper = new GraphScrollBarHelper(this, this.DataProcessor);
                }

                return this._privateBackingFieldForProperty_ScrollBarHelper;
            }

            set
            {
                if (!EqualityComparer<GraphScrollBarHelper>.Default.Equals(this._privateBackingFieldForProperty_ScrollBarHelper, value))
                {
                    this._privateBackingFieldForProperty_ScrollBarHelper = value;
                }
            }
        }

        /// <summary>
        /// Gets the root RelativePanel.
        /// </summary>
        protected RelativePanel Root
        {
            get { return this._privateBackingFieldForProperty_Root; }
        }

        /// <summary>
        /// Called when root has changed.
        /// </summary>
        /// <param name="oldRoot">The old root.</param>
        /// <param name="newRoot">The new root.</param>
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
            // The listener is detached before the template changes, so an old root cannot go on
            // updating DesiredPlotAreaMargin.
            if (this._edgeSizeListener != null)
            {
                this._edgeSizeListener.Changed -= this.OnRootPanelEdgeSizeChanged;
                this._edgeSizeListener = null;
            }

            if (newRoot != null)
            {
                this._edgeSizeListener = new DependencyPropertyListener(newRoot, RelativeCartesianHostPanel.DesiredEdgeSizeProperty);
                this._edgeSizeListener.Changed += this.OnRootPanelEdgeSizeChanged;

                // The margin is reset to zero until the new root reports its edge size.
                this.DesiredPlotAreaMargin = default;
            }

            // Axis presenters and scroll bars move to the new root. A null root takes them out of
            // the template.
            this.AxisPresenterCache.Move(oldRoot, newRoot);
            this.ScrollBarHelper.Root = newRoot;
        }

        private MixedGraphComponentManager GraphComponentManager
        {
            get
            {
                if (this._privateBackingFieldForProperty_GraphComponentManager is null)
                {
                    this.GraphComponentManager = new MixedGraphComponentManager(LogCategory, this);
                }

                return this._privateBackingFieldForProperty_GraphComponentManager;
            }

            set
            {
                if (!EqualityComparer<MixedGraphComponentManager>.Default.Equals(this._privateBackingFieldForProperty_GraphComponentManager, value))
                {
                    this._privateBackingFieldForProperty_GraphComponentManager = value;
                }
            }
        }

        private QueryableGraphMixedHelper QueryHelper
        {
            get
            {
                if (this._privateBackingFieldForProperty_QueryHelper is null)
                {
                    this.QueryHelper = new QueryableGraphMixedHelper(this, this.DataProcessor);
                }

                return this._privateBackingFieldForProperty_QueryHelper;
            }

            set
            {
                if (!EqualityComparer<QueryableGraphMixedHelper>.Default.Equals(this._privateBackingFieldForProperty_QueryHelper, value))
                {
                    this._privateBackingFieldForProperty_QueryHelper = value;
                }
            }
        }

        private AxisPresenterCache AxisPresenterCache
        {
            get
            {
                if (this._privateBackingFieldForProperty_AxisPresenterCache is null)
                {
                    this.AxisPresenterCache = new AxisPresenterCache(this, this.Axes, this.TryGetOrientation);
                }

                return this._privateBackingFieldForProperty_AxisPresenterCache;
            }

            set
            {
                if (!EqualityComparer<AxisPresenterCache>.Default.Equals(this._privateBackingFieldForProperty_AxisPresenterCache, value))
                {
                    this._privateBackingFieldForProperty_AxisPresenterCache = value;
                }
            }
        }

        private RenderablePlotHitTestHelper PlotHitTestHelper
        {
            get
            {
                if (this._privateBackingFieldForProperty_PlotHitTestHelper is null)
                {
                    this.PlotHitTestHelper = new RenderablePlotHitTestHelper(this);
                }

                return this._privateBackingFieldForProperty_PlotHitTestHelper;
            }

            set
            {
                if (!EqualityComparer<RenderablePlotHitTestHelper>.Default.Equals(this._privateBackingFieldForProperty_PlotHitTestHelper, value))
                {
                    this._privateBackingFieldForProperty_PlotHitTestHelper = value;
                }
            }
        }

        private NotifyingCollection<IScale> AllAxes
        {
            get
            {
                return this.GraphComponentManager.MixedAxes;
            }
        }

        [SuppressMessage(
            "Microsoft.Design",
            "CA1823:Unused field '_edgeSizeListener'.",
            Justification = "Moving to roslyn")]
        private DependencyPropertyListener _edgeSizeListener;

        #endregion Properties

        #region Initialization and Termination

        /// <inheritdoc />
        public override void BeginInit()
        {
            base.BeginInit();
            ((ISupportInitialize)this.Plots).BeginInit();
            ((ISupportInitialize)this.Axes).BeginInit();
        }

        /// <inheritdoc />
        public override void EndInit()
        {
            ((ISupportInitialize)this.Axes).EndInit();
            ((ISupportInitialize)this.Plots).EndInit();
            base.EndInit();
        }

        private void InitializeInstance()
        {
            // AllAxes and Plots entries become logical children of the graph. Axes changes are
            // also mirrored into AllAxes.
            this.AllAxes.CollectionChanging += this.OnComponentCollectionChanging;
            this.Plots.CollectionChanging += this.OnComponentCollectionChanging;
            this.Axes.CollectionChanging += this.OnAxesCollectionChanging;
            // The default digital axis is set as the current value, so a local or styled value
            // still takes precedence.
            this.SafeSetCurrentValue(DigitalAxisProperty, new DigitalAxis());
        }

        internal override IProxyLicenser LicenseCheck()
        {
            return new WpfProfessionalLicenser(typeof(MixedGraph));
        }

        internal static DataProcessorBase CreateGraphDataProcessor()
        {
            return new DefaultPipelineDataProcessor(LogCategory, null, null);
        }

        #endregion Initialization and Termination

        #region Logical Tree

        /// <inheritdoc />
        protected override IEnumerator LogicalChildren
        {
            get
            {
                // Logical children are the base children plus every axis, including the digital
                // axis, and every plot.
                return new MultiEnumerator(
                    base.LogicalChildren,
                    this.AllAxes.GetEnumerator(),
                    this.Plots.GetEnumerator());
            }
        }

        #endregion Logical Tree

        /// <inheritdoc />
        protected override void OnGraphLoaded()
        {
            base.OnGraphLoaded();
            // Default scales are created only once the graph has loaded.
            InitializeDefaultScales<MixedPlot, IScale>(this.GraphComponentManager);
        }

        /// <inheritdoc />
        protected override void PrepareForData(Dictionary<int, object> plotData)
        {
            // While this flag is set, visual changes raised as plots are created or inferred do
            // not queue their own redraws.
            using (this._receivingDataForNewPlot.SetFlag())
            {
                var plotIndices = plotData.Keys;
                // Plots must exist for every incoming index before GetPlot is called below. Each
                // mixed plot then picks its actual plot type from the shape of its data.
                this.GraphComponentManager.VerifyOrCreatePlots(plotIndices);
                foreach (var kvp in plotData)
                {
                    var index = kvp.Key;
                    var data = kvp.Value;
                    var mixedPlot = this.GraphComponentManager.GetPlot(index);
                    mixedPlot.InferActualPlotFromData(data, this.DataProcessor);
                }
            }
        }

        /// <inheritdoc />
        protected override void ReceiveData(IReadOnlyDictionary<int, PlotData> processedData)
        {
            // Steps run in this order: duplicate updates are dropped, the cache is updated, and
            // plot scales are reconciled before rendering, so drawing uses the current scales.
            this.CancelDuplicateUpdate(processedData);
            this.ProcessedDataCache.Update(processedData);
            this.EnsurePlotScales<MixedPlot, IScale>(this.GraphComponentManager, processedData.Keys);
            this.GraphComponentManager.UpdatePlotScales();
            if (processedData.Count > 0)
            {
                var plotArea = this.PlotArea;
                if (plotArea != null)
                {
                    plotArea.RenderPlotData(this, processedData);
                    // A null orientation updates the scroll bars in both directions.
                    this.ScrollBarHelper.UpdateScrollBars(null);
                }

                // Buffers and traits are disposed only after the plot area has rendered them.
                // Empty input skips rendering, disposal and the DataProcessed event.
                BufferExtensions.DisposeAllPlotDataBuffers(BufferLifetimeOperations.BuffersAndTraits, processedData.Values);
                var dataProcessedArgs = new DataProcessedEventArgs(processedData.Keys);
                this.OnDataProcessed(dataProcessedArgs);
            }
        }

        #region IInteractiveGraph Members

        // Interaction handling is done though the InteractionHelper to keep the Graph class a little cleaner.
        // The Interactions dependency property however, is part of the Graph because it defines the draw
        // rules for the underlying plot. Unfortunately most interactions cannot be handled unless the Graph
        // is available (for starting interactions, and completing or discarding interactions.)

        event EventHandler IInteractiveGraph.SupportedInteractionsChanged
        {
            add
            {
                this.GraphComponentManager.SupportedInteractionsChanged += value;
            }

            remove
            {
                this.GraphComponentManager.SupportedInteractionsChanged -= value;
            }
        }

        #endregion

        #region Zooming and Panning (public methods)

        /// <summary>
        /// Zooms to fit all plots in the graph.
        /// </summary>
        public void ZoomToFit()
        {
            this.InteractionHelper.ZoomToFit(null);
        }

        /// <summary>
        /// Zooms to fit all plots in the graph.
        /// </summary>
        /// <param name="adjuster">Specifies how the range should be adjusted.</param>
        public void ZoomToFit(RangeAdjuster adjuster)
        {
            this.InteractionHelper.ZoomToFit(adjuster);
        }

        /// <summary>
        /// Zooms to fit all plots in the specified scale.
        /// </summary>
        /// <param name="scale">Specifies the scale to zoom to fit.</param>
        public void ZoomToFit(IScale scale)
        {
            this.InteractionHelper.ZoomToFit(scale, null);
        }

        /// <summary>
        /// Zooms to fit all plots in the specified scale.
        /// </summary>
        /// <param name="scale">Specifies the scale to zoom to fit.</param>
        /// <param name="adjuster">Specifies how the range should be adjusted.</param>
        public void ZoomToFit(IScale scale, RangeAdjuster adjuster)
        {
            this.InteractionHelper.ZoomToFit(scale, adjuster);
        }

        /// <summary>
        /// Zooms the graph to the new specified range, relative to the current range.
        /// </summary>
        /// <param name="relativeX">The relative left edge to zoom to.</param>
        /// <param name="relativeY">The relative top edge to zoom to.</param>
        /// <param name="relativeWidth">The relative width of the plot area to zoom to.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use the standard Zoom(double relativeX, double relativeY, double relativeWidth, double relativeHeight) overload, with a relativeHeight of 1.")]
        public void Zoom(double relativeX, double relativeY, double relativeWidth)
        {
            this.InteractionHelper.Zoom(relativeX, relativeY, relativeWidth, 1.0);
        }

        /// <summary>
        /// Zooms the graph to the new specified range, relative to the current range.
        /// </summary>
        /// <param name="relativeX">The relative left edge to zoom to.</param>
        /// <param name="relativeY">The relative top edge to zoom to.</param>
        /// <param name="relativeWidth">The relative width of the plot area to zoom to.</param>
        /// <param name="relativeHeight">The relative height of the plot area to zoom to.</param>
        public void Zoom(double relativeX, double relativeY, double relativeWidth, double relativeHeight)
        {
            this.InteractionHelper.Zoom(relativeX, relativeY, relativeWidth, relativeHeight);
        }

        /// <summary>
        /// Zooms the scales specified by the orientation to the new specified range, relative to the current range.
        /// </summary>
        /// <param name="orientation">Specifies the scales to zoom.</param>
        /// <param name="relativePosition">The relative beginning edge to zoom to.</param>
        /// <param name="relativeSize">The relative size to zoom to.</param>
        public void Zoom(Orientation orientation, double relativePosition, double relativeSize)
        {
            this.InteractionHelper.Zoom(orientation, relativePosition, relativeSize);
        }

        /// <summary>
        /// Zooms into the graph, centered at the screen point.
        /// </summary>
        /// <param name="screenPoint">The screen point at which to center the zoom.</param>
        public void ZoomInOnPoint(Point screenPoint)
        {
            this.InteractionHelper.ZoomInOnPoint(screenPoint);
        }

        /// <summary>
        /// Zooms out of the graph, centered at the screen point.
        /// </summary>
        /// <param name="screenPoint">The screen point at which to center the zoom.</param>
        public void ZoomOutOnPoint(Point screenPoint)
        {
            this.InteractionHelper.ZoomOutOnPoint(screenPoint);
        }

        /// <summary>
        /// Pans the graph.
        /// </summary>
        /// <param name="xFactor">The factor by which to pan the graph, as a percentage of the total horizontal range.</param>
        /// <param name="yFactor">The factor by which to pan the graph, as a percentage of the total vertical range.</param>
        public void Pan(double xFactor, double yFactor)
        {
            this.InteractionHelper.Pan(xFactor, yFactor);
        }

        /// <summary>
        /// Pans the scales specified by the orientation.
        /// </summary>
        /// <param name="orientation">Specifies the scales to pan.</param>
        /// <param name="factor">The factor by which to pan the scales, as a percentage of the total range.</param>
        public void Pan(Orientation orientation, double factor)
        {
            this.InteractionHelper.Pan(orientation, factor);
        }

        /// <summary>
        /// Undoes the most recent zoom and pan.
        /// </summary>
        public void UndoZoomPan()
        {
            this.InteractionHelper.UndoZoomPan();
        }

        /// <summary>
        /// Resets the zoom and pan to the initial value.
        /// </summary>
        public void ResetZoomPan()
        {
            this.InteractionHelper.ResetZoomPan();
        }

        #endregion

        #region Defaults and Validity (public methods)

        /// <summary>
        /// Tests a <see cref="GraphInteraction" /> to determine if the mode (horizontal or vertical) is supported.
        /// </summary>
        public virtual bool IsUnsupportedInteraction(GraphInteraction interaction)
        {
            // Interaction support depends on the digital axis scale mode. DigitalAxis is kept
            // non-null by UpdateDigitalAxis.
            return GraphInteractionHelper.IsUnsupportedDigitalInteraction(interaction, this.DigitalAxis.ScaleMode);
        }

        #endregion

        #region Query Helper Methods Requiring Addtional Logic

        #region Internal methods

        internal override PlotDataCache CreateProcessedDataCache()
        {
            return PlotDataCache.Default();
        }

        #endregion Internal methods

        #region Protected methods

        /// <inheritdoc />
        protected override Point DataToRelativeCore(IPlot plot, IList value)
        {
            return this.QueryHelper.DataToRelative(plot, value);
        }

        /// <inheritdoc />
        protected override double DataToRelativeCore(IScale scale, object value)
        {
            return this.QueryHelper.DataToRelative(scale, value);
        }

        /// <inheritdoc />
        protected override IList RelativeToDataCore(IPlot plot, Point relativePosition)
        {
            return this.QueryHelper.RelativeToData(plot, relativePosition);
        }

        /// <inheritdoc />
        protected override object RelativeToDataCore(IScale scale, double relativeValue)
        {
            return this.QueryHelper.RelativeToData(scale, relativeValue);
        }

        /// <inheritdoc />
        protected override PlotValue GetValueCore(IPlotObserver plot, int dataIndex)
        {
            return this.QueryHelper.GetValue(plot, dataIndex);
        }

        /// <inheritdoc />
        protected override Data.BufferCollection FindValuesCore(IPlot plot, IRange horizontalRange, IRange verticalRange, bool isInclusive)
        {
            return this.QueryHelper.FindValues(plot, horizontalRange, verticalRange, isInclusive);
        }

        /// <inheritdoc />
        protected override IEnumerable<IList<PlotValue>> FindAdjacentValuesCore(IPlotObserver plot, double relativeValue, Orientation orientation, bool isInclusive)
        {
            return this.QueryHelper.FindAdjacentValues(plot, relativeValue, orientation, isInclusive);
        }

        /// <inheritdoc />
        protected override IEnumerable<IList<PlotValue>> FindNearestAdjacentValuesCore(IPlotObserver plot, Point relativePosition, bool isInclusive)
        {
            return this.QueryHelper.FindNearestAdjacentValues(plot, relativePosition, isInclusive);
        }

        /// <inheritdoc />
        protected override PlotValue FindNearestValueCore(IPlotObserver startingPlot, Point relativePosition, GraphQueryArgs args)
        {
            return this.QueryHelper.FindNearestValue(startingPlot, relativePosition, args);
        }

        /// <inheritdoc />
        protected override IEnumerable<PlotValue> FindNearestValuesCore(IScale axis, double relativeValue, GraphQueryArgs args)
        {
            return this.QueryHelper.FindNearestValues(axis, relativeValue, args);
        }

        /// <inheritdoc />
        protected override Orientation GetOrientationCore(IScale axis)
        {
            // An unrecognized scale reports the default Orientation value instead of failing.
            return this.TryGetOrientation(axis).GetValueOrDefault();
        }

        /// <inheritdoc />
        protected override IScaleObserver GetScaleObserverCore(IScale scale)
        {
            var index = this.AllScales.IndexOf(scale);
            if (index >= 0)
            {
                return this.AllScales[index];
            }

            var orientation = this.TryGetOrientation(scale);
            // For an unknown scale this falls back to the default axis. With no orientation known,
            // the default Orientation value is used.
            return this.GetDefaultAxisCore(orientation.GetValueOrDefault());
        }

        /// <inheritdoc />
        protected override bool ContainsAxisCore(IScale axis)
        {
            // Plot scales are brought up to date first, so that membership reflects pending scale
            // updates.
            this.GraphComponentManager.UpdatePlotScales();
            // The digital axis has a fixed vertical orientation, so TryGetOrientation would accept
            // any digital axis. The base membership check is used for it instead.
            if (axis.UnwrapObserver() is DigitalAxis)
            {
                return base.ContainsScaleCore(axis);
            }

            return this.TryGetOrientation(axis).HasValue;
        }

        /// <inheritdoc />
        protected override bool ContainsScaleCore(IScale scale)
        {
            return this.ContainsAxisCore(scale) || base.ContainsScaleCore(scale);
        }

        /// <inheritdoc />
        protected override bool ContainsPlotCore(IPlot plot)
        {
            var unwrappedPlot = plot.UnwrapObserver();
            // The plot is resolved to its owning MixedPlot from a mixed plot, a plot inside one,
            // or a child signal plot of a plot inside one.
            var mixedPlot = unwrappedPlot as MixedPlot
                ?? TryGetMixedPlotParent(unwrappedPlot as PlotBase)
                ?? TryGetMixedPlotParent(TryGetChildPlotParent(unwrappedPlot as IChildPlot));

            // Virtual plots are checked as given, not through their resolved parent.
            var virtualPlot = plot as VirtualPlot;
            if (virtualPlot != null)
            {
                return base.ContainsPlotCore(virtualPlot);
            }

            return this.GraphComponentManager.DefaultPlotObserver.Equals(mixedPlot) || base.ContainsPlotCore(mixedPlot);
        }

        /// <inheritdoc />
        protected override IEnumerable<IPlotObserver> GetPlotsCore(IScale axis)
        {
            return this.QueryHelper.GetPlots(axis);
        }

        /// <inheritdoc />
        protected override IScaleObserver GetDefaultAxisCore(Orientation orientation)
        {
            return this.GraphComponentManager.GetDefaultScaleObserver(orientation);
        }

        /// <inheritdoc />
        protected override IScaleObserver GetAxisCore(IPlot plot, Orientation orientation)
        {
            Plot analogPlot;
            DigitalPlot digitalPlot;
            DigitalSignalPlot signalPlot;
            // Analog plots use their own scales. Digital and signal plots use the shared digital
            // axis, and only for vertical orientation.
            if (plot.TryUnwrapTo(out analogPlot))
            {
                digitalPlot = null;
            }
            else if (plot.TryUnwrapTo(out digitalPlot))
            {
                analogPlot = null;
            }
            else if (plot.TryUnwrapTo(out signalPlot))
            {
                analogPlot = null;
                // A signal plot is treated as its parent digital plot.
                digitalPlot = signalPlot.PlotParent;
            }

            IScale scale;
            if (analogPlot != null)
            {
                scale = orientation == Orientation.Horizontal ? analogPlot.HorizontalScale : analogPlot.VerticalScale;
            }
            else if (digitalPlot != null && orientation == Orientation.Vertical)
            {
                scale = this.DigitalAxis;
            }
            else
            {
                scale = null;
            }

            // With no matching scale, the default axis for the orientation is returned.
            return scale.GetValueOrDefault<IScale, IScaleObserver>(this.GraphComponentManager.GetOrCreateScaleObserver)
                ?? this.GetDefaultAxisCore(orientation);
        }

        /// <inheritdoc />
        protected override IPlotObserver GetDefaultPlotCore()
        {
            return this.GraphComponentManager.DefaultPlotObserver;
        }

        /// <inheritdoc />
        protected override IPlotObserver GetPlotObserverCore(IPlot plot)
        {
            IChildPlot childPlot;
            if (!plot.TryUnwrapTo(out childPlot))
            {
                return base.GetPlotObserverCore(plot);
            }

            // A child plot's parent is taken to be a DigitalPlot, and its observer is the signal
            // plot at the child's index.
            IPlotObserver observer = childPlot.PlotParent.AssertType<DigitalPlot>().AllSignalPlots[childPlot.Index];
            return observer;
        }

        #endregion Protected methods

        #region Private methods

        /// <summary>
        /// The result is null when the scale is neither the digital axis, nor a known scale, nor a
        /// not-yet-observed default axis.
        /// </summary>
        private Orientation? TryGetOrientation(IScale scale)
        {
            DigitalAxis digitalAxis;
            // The digital axis is always vertical.
            if (scale.TryUnwrapTo(out digitalAxis))
            {
                return Orientation.Vertical;
            }

            var index = this.AllScales.IndexOf(scale);
            if (index >= 0)
            {
                // Return the search result of custom scales that we know about
                return this.AllScales[index].AssertType<CartesianScaleObserver>().ActualOrientation;
            }

            ICartesianAxis axis;
            // A default axis may not be in AllScales yet because no UI exists for it. It is
            // accepted only if it is the graph's own default for its stated orientation.
            if (scale.TryUnwrapTo(out axis) && this.GetDefaultAxisCore(axis.Orientation).Equals(axis))
            {
                // Return the orientation of default axes which we haven't seen yet; no UI yet
                return axis.Orientation;
            }

            // We are not sure about this scale, so we can't find the orientation.
            return null;
        }

        private static MixedPlot TryGetMixedPlotParent(PlotBase plot)
        {
            return plot == null ? null : MixedPlot.GetPlotParent(plot);
        }

        private static PlotBase TryGetChildPlotParent(IChildPlot childPlot)
        {
            return childPlot != null ? childPlot.PlotParent as PlotBase : null;
        }

        #endregion Private methods

        #endregion Query Helper Methods Requiring Addtional Logic

        #region Axes

        private static void OnDigitalAxisChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var graph = d.AssertType<MixedGraph>();
            var oldAxis = e.OldValue.AssertTypeOrNull<DigitalAxis>();
            var newAxis = e.NewValue.AssertTypeOrNull<DigitalAxis>();
            // The axis list is updated only when the reference really changes. The
            // supported-interactions event below is raised either way, because interaction support
            // depends on the digital axis's scale mode.
            if (!ReferenceEquals(oldAxis, newAxis))
            {
                graph.UpdateDigitalAxis(newAxis);
            }

            graph.GraphComponentManager.RaiseSupportedInteractionsChanged(
                new ValueChangedEventArgs<IScale>(oldAxis, newAxis, PropertyChangeSource.Programmatic));
        }

        private void UpdateDigitalAxis(DigitalAxis axis)
        {
            if (axis == null)
            {
                // A null digital axis is never kept. A fresh axis is set in its place, which runs
                // the change callback again with a non-null value.
                this.SafeSetCurrentValue(DigitalAxisProperty, new DigitalAxis());
                return;
            }

            // The flag marks this change to AllAxes as coming from the digital axis, not from the
            // Axes collection.
            using (this._updatingAxes.SetFlag())
            {
                var allAxes = this.AllAxes;
                if (allAxes.Count == 0)
                {
                    allAxes.Add(axis);
                }
                else
                {
                    // Slot 0 of AllAxes is reserved for the digital axis, and user axes from Axes
                    // follow it. Overwriting slot 0 keeps that layout instead of shifting every
                    // user axis.
                    allAxes[0] = axis;
                }
            }
        }

        private void OnAxesCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
        {
            int oldItemCount = e.OldItems.Count;
            e.AddChangeCompleteCallback(() =>
            {
                // The digital axis always sits at slot 0 of AllAxes, so an index in Axes maps to
                // one higher in AllAxes. Example: replacing Axes[2] replaces AllAxes[3]. The
                // old-item count is read before the change completes, and the replace runs only
                // once it has completed.
                int startIndex = 1 + e.StartingIndex;
                var newAxes = e.NewItems.Cast<IScale>();
                this.AllAxes.ReplaceRange(startIndex, oldItemCount, newAxes);
            });
        }

        /// <summary>
        /// Called when a component collection is changing.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The parameter containing data about the event.</param>
        private void OnComponentCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
        {
            e.OldItems.SafeForEach(this.RemoveLogicalChild);
            e.NewItems.SafeForEach(this.AddLogicalChild);
        }

        private void OnPreferIndexDataChanged()
        {
            Log.Info(LogCategory, "Invalidating data processing due to change in PreferIndexData value.");
            // The cached decompose option is cleared so that it is rebuilt from the new
            // PreferIndexData on its next read.
            this._decomposeOption = null;
            this.InvalidatePipeline(false);
        }

        internal virtual bool UseSpoofedStackedAxis { get => false; }

        private void UpdateAxisPresenters(ICartesianAxis axis, bool add)
        {
            this.AxisPresenterCache.UpdateAxisPresenters(this.Root, axis, add, this.UseSpoofedStackedAxis);
        }

        #endregion Axes

        #region Interactions

        /// <inheritdoc />
        protected override IScale SearchAllAxesForScaleAtPoint(
            Point screenPosition,
            Orientation? orientation)
        {
            return this.AxisPresenterCache.SearchAllAxesForScaleAtPoint(screenPosition, orientation);
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        PlotArea IGraphInteractionHelperTarget.PlotArea
        {
            get
            {
                return this.PlotArea;
            }
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        bool IGraphInteractionHelperTarget.CanAdjustAlternateAxes
        {
            get
            {
                // Interactions may adjust the alternate axes to fit the visible data.
                return true;
            }
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphInteractionHelperTarget.AdjustAlternateAxesUsingVisibleData(IList<IScaleObserver> adjustedAxes, Orientation orientation)
        {
            this.AdjustAlternateAxesUsingVisibleData(adjustedAxes, orientation);
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        void IGraphInteractionHelperTarget.CancelAnyPendingAdjusterRefresh()
        {
            this.CancelAnyPendingAdjusterRefresh();
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphInteractionHelperTarget.SetInteractionHistoryCurrentCount(int count)
        {
            this.InteractionHistoryCurrentCount = count;
        }

        /// <inheritdoc />
        System.Windows.Input.Cursor IGraphInteractionHelperTarget.InteractionCursor
        {
            get
            {
                return this.InteractionCursor;
            }

            set
            {
                this.InteractionCursor = value;
            }
        }

        /// <inheritdoc />
        Dispatcher IGraphInteractionHelperTarget.Dispatcher
        {
            get
            {
                return this.Dispatcher;
            }
        }

        /// <inheritdoc />
        event RoutedEventHandler IGraphInteractionHelperTarget.Loaded
        {
            add
            {
                this.Loaded += value;
            }

            remove
            {
                this.Loaded -= value;
            }
        }

        #endregion Interactions

        #region Data Processing

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        DataInfrastructure.Trait IDefaultDataProcessorTarget.DecomposeOption
        {
            get
            {
                // This is computed lazily and cached until PreferIndexData changes.
                return this._decomposeOption ?? (this._decomposeOption = BufferExtensions.GetDecomposeOption(DataInfrastructure.CoordinateSystemTrait.Cartesian, this.PreferIndexData));
            }
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IDefaultDataProcessorTarget.RefreshPlots(DataInfrastructure.Primitives.IndexSet plotIndices)
        {
            this.ScheduleRefresh("data invalidated", plotIndices);
        }

        void IDefaultDataProcessorTarget.UpdatePlotScales(int plotIndex, IList<IScale> scales)
        {
            this.GraphComponentManager.SavePlotScaleUpdate(plotIndex, scales);
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IDefaultDataProcessorTarget.UpdateMetadata(int plotIndex, ExtendedPropertyDictionary metadata)
        {
            this.UpdateMetadata(plotIndex, metadata);
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        bool IGraphComponentManagerTarget.BeginInvalidatePipeline()
        {
            return this.DataProcessor.Invalidate();
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphComponentManagerTarget.InvalidatePipeline(bool pipelineInvalidated)
        {
            // When neither the processor nor the caller reports a pipeline invalidation, the plots
            // are reprocessed directly so the change still reaches the screen.
            if (!this.InvalidatePipeline(pipelineInvalidated))
            {
                this.ReprocessPlots(DataInfrastructure.Primitives.IndexSet.All, false);
            }
        }

        private bool InvalidatePipeline(bool pipelineInvalidated = false)
        {
            // The non-short-circuit | makes sure Invalidate always runs, even when
            // pipelineInvalidated is already true.
            bool invalidated = this.DataProcessor.Invalidate() | pipelineInvalidated;
            if (invalidated)
            {
                this.ScheduleRefresh("data processing invalidated", null);
            }

            return invalidated;
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphComponentManagerTarget.InvalidatePlots(DataInfrastructure.Primitives.IndexSet plotIndices)
        {
            this.ReprocessPlots(plotIndices, false);
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphComponentManagerTarget.InvalidateVisuals(DataInfrastructure.Primitives.IndexSet plotIndices, bool force)
        {
            this.InvalidateVisuals(plotIndices, force);
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphComponentManagerTarget.OnPlotVisualChange(int plotIndex)
        {
            // The processing level is reset before the redraw is queued, so the redraw does not
            // reuse processed data from before the change.
            this.ResetDataProcessingLevel(plotIndex);
            // A redraw is queued only the first time a plot index is added to the pending set, so
            // repeated changes to one plot queue one redraw. No redraw is queued while data for
            // new plots is being prepared, because those plots are about to be drawn with their
            // incoming data anyway.
            if (this.PendingOperation.State.Add(plotIndex) && !this._receivingDataForNewPlot.IsSet)
            {
                this.ScheduleUpdate(this.RedrawVisuallyChangedPlots, GraphUpdateAction.Priority.RedrawInvalidatedPlots, null);
            }
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphComponentManagerTarget.OnScaleDataChange(IScale scale, ObservedChangeEventArgs e, ChangeKinds change)
        {
            this.InteractionHelper.OnScaleDataChange(scale, e);
            this.OnScaleDataChange(scale, e, change);
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphComponentManagerTarget.OnScaleVisualChange(IScale scale, bool add)
        {
            ICartesianAxis cartesianAxis;
            if (scale.TryUnwrapTo(out cartesianAxis))
            {
                // Cartesian axes change their presenters in the root panel both when added and
                // when removed.
                this.UpdateAxisPresenters(cartesianAxis, add);
                return;
            }

            DigitalAxis digitalAxis;
            if (add && scale.TryUnwrapTo(out digitalAxis))
            {
                // Adding a digital axis component makes it the graph's DigitalAxis. Removing it
                // does not clear the property.
                this.SafeSetCurrentValue(DigitalAxisProperty, digitalAxis);
            }
        }

        #endregion Data Processing

        #region Hit Testing

        /// <inheritdoc />
        protected override IEnumerable<IPlot> GetHitTestedPlotsWithRenderedInterpolation(
            IEnumerable<UIElement> hitTestResults,
            Point plotPoint)
        {
            return this.PlotHitTestHelper.GetHitTestedPlotsWithRenderedInterpolation(hitTestResults, plotPoint);
        }

        #endregion Hit Testing

        /// <inheritdoc />
        protected override void OnPlotAreaChanged(PlotArea oldPlotArea, PlotArea newPlotArea)
        {
            base.OnPlotAreaChanged(oldPlotArea, newPlotArea);
            if (oldPlotArea != null)
            {
                oldPlotArea.SizeChanged -= this.OnPlotAreaSizeChanged;
            }

            if (newPlotArea != null)
            {
                newPlotArea.SizeChanged += this.OnPlotAreaSizeChanged;
                // A new plot area is drawn at once from the processed-data cache, so it shows
                // existing data without waiting for new input.
                newPlotArea.RenderPlotData(this, this.ProcessedDataCache);
            }
        }

        private void OnPlotAreaSizeChanged(object sender, SizeChangedEventArgs e)
        {
            double previousHeight = e.PreviousSize.Height;
            double newHeight = e.NewSize.Height;
            // Only a height change matters here, because the digital axis height and the vertical
            // scroll bars depend on it. A width-only change is ignored.
            if (MathUtility.IsExactly(previousHeight, newHeight))
            {
                return;
            }

            ((IDigitalGraph)this).DigitalAxis.InvalidateHeight();
            this.ScrollBarHelper.UpdateScrollBars(Orientation.Vertical);
        }

        /// <inheritdoc />
        protected override void OnPlotAreaRedrawNeeded(object sender, EventArgs e)
        {
            // Redraws caused by new data or by failed raw rendering go to the base handling
            // unchanged.
            if (e is DataProcessedEventArgs || e is RawDataRenderFailedEventArgs)
            {
                base.OnPlotAreaRedrawNeeded(sender, e);
                return;
            }

            var isVectorMode = this.PlotArea.ActualRenderMode == RenderMode.Vector;
            var isPhosphorRedraw = e == PhosphorEffect.RedrawEventArgs;
            // Vector mode redraws from data every time. Otherwise all data is invalidated for
            // every redraw except a phosphor redraw.
            if (isVectorMode || !isPhosphorRedraw)
            {
                this.InvalidateAllData();
            }

            if (!isVectorMode)
            {
                // In raster mode, phosphor and size redraws repaint from the cached plot data.
                if (isPhosphorRedraw || e is SizeChangedEventArgs)
                {
                    this.PlotArea.RenderCachedPlotData();
                }
            }
        }

        #region Scrolling

        /// <inheritdoc />
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphScrollBarInteractorTarget.AddBar(IGraphScrollBar bar, Orientation orientation, RelativePosition position)
        {
            this.ScrollBarHelper.AddBar(bar, orientation, position);
        }

        /// <inheritdoc />
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphScrollBarInteractorTarget.RemoveBar(IGraphScrollBar bar, Orientation orientation, RelativePosition position)
        {
            // Removal ignores orientation and position. The bar alone identifies it.
            this.ScrollBarHelper.RemoveBar(bar);
        }

        /// <inheritdoc />
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        RelativePosition IGraphScrollBarInteractorTarget.VerticalTargetPosition
        {
            get
            {
                // Vertical scroll bars are placed relative to the left/top side.
                return RelativePosition.Near;
            }
        }

        /// <inheritdoc />
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        DependencyProperty IGraphScrollBarInteractorTarget.ScrollBarStyleProperty
        {
            get
            {
                return ScrollBarStyleProperty;
            }
        }

        /// <summary>Handle change to HorizontalScrollBarVisibilityProperty.</summary>
        private void OnHorizontalScrollBarVisibilityChanged(GraphScrollBarVisibility oldValue, GraphScrollBarVisibility newValue)
        {
            this.ScrollBarHelper.OnHorizontalScrollBarVisibilityChanged(oldValue, newValue);
        }

        /// <summary>Handle change to VerticalScrollBarVisibilityProperty.</summary>
        private void OnVerticalScrollBarVisibilityChanged(GraphScrollBarVisibility oldValue, GraphScrollBarVisibility newValue)
        {
            this.ScrollBarHelper.OnVerticalScrollBarVisibilityChanged(oldValue, newValue);
        }

        /// <summary>Handle change to HorizontalScrollBarPositionProperty.</summary>
        private void OnHorizontalScrollBarPositionChanged()
        {
            this.ScrollBarHelper.OnHorizontalScrollBarPositionChanged();
        }

        /// <summary>Handle change to VerticalScrollBarPositionProperty.</summary>
        private void OnVerticalScrollBarPositionChanged()
        {
            this.ScrollBarHelper.OnVerticalScrollBarPositionChanged();
        }

        private void OnRootPanelEdgeSizeChanged(object sender, DependencyPropertyListenerChangedEventArgs e)
        {
            // The root panel's desired edge size becomes the published desired margin.
            this.DesiredPlotAreaMargin = e.NewValue.AssertType<Thickness>();
        }

        #endregion Scrolling
    }
}
