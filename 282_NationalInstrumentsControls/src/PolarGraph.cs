namespace NationalInstruments.Controls
{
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
    using Internal;
    using Primitives;
    using Rendering;
    using Restricted;

    [TemplatePart(Name = "PART_Root", Type = typeof(RelativePanel))]
    public class PolarGraph :
        LayeredGraph,
        IRenderableGraph<PlotRenderer>,
        IInteractiveGraph,
        IDefaultDataProcessorTarget,
        IGraphInteractionHelperTarget,
        IGraphComponentManagerTarget
    {
        /// <summary>The kind under which the runtime's proxy factory for this control is exported (its full type name).</summary>
        public const string ControlKind = "NationalInstruments.Controls.PolarGraph";

        private const string LogCategory = "Polar Graph";
        private readonly ScopedFlag _updatingAxes = new ScopedFlag("Polar Graph Updating Axes");

        /// <summary>Initializes static members of the <see cref="PolarGraph"/> class.</summary>
        /// <remarks>AUTOGEN: Initializes static members.</remarks>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", 
            Justification = "AUTOGEN: Initializes static members.")]
        static PolarGraph()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PolarGraph), new FrameworkPropertyMetadata(typeof(PolarGraph)));

            // Both axis properties share OnAxisChanged, which keeps PolarAxes and the logical
            // children matched to the assigned axes.
            RadiusAxisProperty = DependencyProperty.Register(
                "RadiusAxis",
                typeof(PolarRadiusAxis),
                typeof(PolarGraph),
                new PropertyMetadata(null, OnAxisChanged));

            AngularAxisProperty = DependencyProperty.Register(
                "AngularAxis",
                typeof(PolarAngularAxis),
                typeof(PolarGraph),
                new PropertyMetadata(null, OnAxisChanged));

            InteractionsProperty = DependencyProperty.Register(
                "Interactions",
                typeof(GraphInteractionCollection),
                typeof(PolarGraph),
                new UIPropertyMetadata(GraphInteractionHelper.CreatePolarGraphInteractionsCollection(), null, GraphInteractionHelper.CoerceInteractionsCollection));

            DefaultInteractionProperty = DependencyProperty.Register(
                "DefaultInteraction",
                typeof(GraphInteraction),
                typeof(PolarGraph),
                new UIPropertyMetadata(GraphInteraction.None, null, DependencyPropertyCallbacks.CoerceNullToNone<GraphInteraction>));

            SelectionStrokeProperty = DependencyProperty.Register(
                "SelectionStroke",
                typeof(Brush),
                typeof(PolarGraph),
                new PropertyMetadata(GraphInteractionHelper.DefaultSelectionStroke));

            SelectionFillProperty = DependencyProperty.Register(
                "SelectionFill",
                typeof(Brush),
                typeof(PolarGraph),
                new PropertyMetadata(GraphInteractionHelper.DefaultSelectionFill));

            InteractionHistoryCountProperty = DependencyProperty.Register(
                "InteractionHistoryCount",
                typeof(int),
                typeof(PolarGraph),
                new UIPropertyMetadata(200, null, DependencyPropertyCallbacks.CoerceNonNegative<int>));

            // The current history count is read-only from outside. Only the interaction helper
            // changes it, through SetInteractionHistoryCurrentCount.
            InteractionHistoryCurrentCountPropertyKey = DependencyProperty.RegisterReadOnly(
                "InteractionHistoryCurrentCount",
                typeof(int),
                typeof(PolarGraph),
                new PropertyMetadata(0));

            InteractionHistoryCurrentCountProperty = InteractionHistoryCurrentCountPropertyKey.DependencyProperty;

            ZoomFactorProperty = DependencyProperty.Register(
                "ZoomFactor",
                typeof(double),
                typeof(PolarGraph),
                new PropertyMetadata(2.0),
                DependencyPropertyCallbacks.IsGreaterThanZeroAndNotSpecialValue<double>);
        }

        /// <summary>Gets or sets the backing variable for the corresponding public property.</summary>
        private PolarGraphComponentManager _privateBackingFieldForProperty_GraphComponentManager;

        /// <summary>Gets or sets the backing variable for the corresponding public property.</summary>
        private GraphInteractionHelper _privateBackingFieldForProperty_InteractionHelper;

        /// <summary>Gets or sets the backing variable for the corresponding public property.</summary>
        private readonly PlotRendererCollection _privateBackingFieldForProperty_DefaultPlotRenderers;

        /// <summary>Gets or sets the backing variable for the corresponding public property.</summary>
        private QueryableGraphPolarHelper _privateBackingFieldForProperty_QueryHelper;

        /// <summary>Gets or sets the backing variable for the corresponding public property.</summary>
        private RelativePanel _privateBackingFieldForProperty_Root;

        private RenderablePlotHitTestHelper _privateBackingFieldForProperty_PlotHitTestHelper;

        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="PolarGraph"/> class.</summary>
        public PolarGraph()
            : this(CreateGraphDataProcessor())
        {
        }

        /// <summary>Initializes a new instance of the <see cref="PolarGraph"/> class.</summary>
        /// <param name="dataProcessor">The data processor to attach to the polar graph.</param>
        protected PolarGraph(DataProcessorBase dataProcessor)
            : base(dataProcessor)
        {
            // The renderer collection is created before InitializeInstance, whose Plots access
            // builds the component manager that may use it.
            _privateBackingFieldForProperty_DefaultPlotRenderers = new PlotRendererCollection();
            InitializeInstance();
        }

        #endregion

        #region Plots

        /// <summary>
        /// Gets the collection containing all the plots rendered on the plot area.
        /// </summary>
        public PolarPlotCollection Plots
        {
            get { return GraphComponentManager.PolarPlots; }
        }

        #endregion Plots

        #region LayeredGraph

        /// <summary>
        /// Called when the underlying Control loads this
        /// <see cref="PolarGraph"/> instance.
        /// </summary>
        protected override void OnGraphLoaded()
        {
            base.OnGraphLoaded();

            // Default scales are set up after the base loading logic has run.
            LayeredGraph.InitializeDefaultScales<PolarPlot, IScale>(GraphComponentManager);
        }

        /// <summary>
        /// Called when the <see cref="PolarGraph.PlotArea"/> property is changed.
        /// </summary>
        /// <param name="oldPlotArea">The old value of the <see cref="PolarGraph.PlotArea"/> property.</param>
        /// <param name="newPlotArea">The new value of the <see cref="PolarGraph.PlotArea"/> property.</param>
        protected override void OnPlotAreaChanged(PlotArea oldPlotArea, PlotArea newPlotArea)
        {
            base.OnPlotAreaChanged(oldPlotArea, newPlotArea);

            if (newPlotArea != null)
            {
                // A new plot area is drawn at once from the cached processed data, so data that
                // arrived earlier is not lost while waiting for the next delivery.
                newPlotArea.RenderPlotData(this, ProcessedDataCache);
            }
        }

        /// <summary>
        /// Called by the plot test helper only after it's done searching through hit test results.
        /// </summary>
        /// <param name="hitTestResults">The results of the visual hit test.</param>
        /// <param name="plotPoint">The point the test was originally performed on.</param>
        /// <returns>The subset of plots that need to be tested.</returns>
        protected override IEnumerable<IPlot> GetHitTestedPlotsWithRenderedInterpolation(IEnumerable<UIElement> hitTestResults, Point plotPoint)
        {
            return PlotHitTestHelper.GetHitTestedPlotsWithRenderedInterpolation(hitTestResults, plotPoint);
        }

        /// <summary>
        /// Prepares the control to receive data, namely creating plots to match the number of incoming plot data sets.
        /// </summary>
        /// <param name="plotData">All of the received plot data.</param>
        protected override void PrepareForData(Dictionary<int, object> plotData)
        {
            // Plots are created or verified for each incoming plot index before the data is
            // processed.
            GraphComponentManager.VerifyOrCreatePlots(plotData.Keys);
        }

        #endregion

        #region Visual Children and Logical Children

        /// <summary>
        /// Gets an enumerator over all the logical children.
        /// </summary>
        /// <value>The logical children.</value>
        protected override IEnumerator LogicalChildren
        {
            get
            {
                // Axes that are null are skipped, so an unset axis never shows up as a logical
                // child.
                var scales = new object[] { AngularAxis, RadiusAxis }.WhereNotNull();
                return new MultiEnumerator(base.LogicalChildren, scales.GetEnumerator(), Plots.GetEnumerator());
            }
        }

        #endregion Visual Children and Logical Children

        #region IInteractiveGraph Members

        /// <summary>
        /// Supported interactions never change, so subscriptions are accepted and then dropped.
        /// </summary>
        event EventHandler IInteractiveGraph.SupportedInteractionsChanged
        {
            [System.Diagnostics.Tracing.NonEvent]
            add { }
            remove { }
        }

        /// <summary>
        /// Zooms out so that all plot data is fully visible in the plot area.
        /// </summary>
        public void ZoomToFit()
        {
            // A null adjuster zooms to the plot data alone, without range adjustments.
            InteractionHelper.ZoomToFit((RangeAdjuster)null);
        }

        /// <summary>
        /// Zooms out so that all plot data and range adjustments
        /// are fully visible in the plot area.
        /// </summary>
        public void ZoomToFit(RangeAdjuster adjuster)
        {
            InteractionHelper.ZoomToFit(adjuster);
        }

        void IInteractiveGraph.ZoomToFit(IScale scale)
        {
            InteractionHelper.ZoomToFit(scale, (RangeAdjuster)null);
        }

        void IInteractiveGraph.ZoomToFit(IScale scale, RangeAdjuster adjuster)
        {
            InteractionHelper.ZoomToFit(scale, adjuster);
        }

        /// <summary>
        /// Zoom the plot area by the specified relative factor.
        /// </summary>
        /// <param name="relativeRadiusFactor">How much to +/- the current screen size.</param>
        public void Zoom(double relativeRadiusFactor)
        {
            // The region spans the full relative width and only the radius factor changes the
            // size.
            InteractionHelper.Zoom(0, 0, 1, relativeRadiusFactor);
        }

        void IInteractiveGraph.Zoom(double relativeX, double relativeY, double relativeWidth, double relativeHeight)
        {
            InteractionHelper.Zoom(relativeX, relativeY, relativeWidth, relativeHeight);
        }

        void IInteractiveGraph.Zoom(Orientation orientation, double relativePosition, double relativeSize)
        {
            InteractionHelper.Zoom(orientation, relativePosition, relativeSize);
        }

        /// <summary>
        /// Zooms in the plot area a single step with respect to the specified point.
        /// </summary>
        /// <param name="screenPoint">The point to zoom in on.</param>
        public void ZoomInOnPoint(Point screenPoint)
        {
            InteractionHelper.ZoomInOnPoint(screenPoint);
        }

        /// <summary>
        /// Zooms out of the plot area a single step with respect to the specified point.
        /// </summary>
        /// <param name="screenPoint">The point to zoom out on.</param>
        public void ZoomOutOnPoint(Point screenPoint)
        {
            InteractionHelper.ZoomOutOnPoint(screenPoint);
        }

        void IInteractiveGraph.Pan(double xFactor, double yFactor)
        {
            InteractionHelper.Pan(xFactor, yFactor);
        }

        void IInteractiveGraph.Pan(Orientation orientation, double factor)
        {
            InteractionHelper.Pan(orientation, factor);
        }

        public void UndoZoomPan()
        {
            InteractionHelper.UndoZoomPan();
        }

        public void ResetZoomPan()
        {
            InteractionHelper.ResetZoomPan();
        }

        public virtual bool IsUnsupportedInteraction(GraphInteraction interaction)
        {
            return GraphInteractionHelper.IsUnsupportedPolarInteraction(interaction);
        }

        #endregion

        internal override PlotDataCache CreateProcessedDataCache()
        {
            return PlotDataCache.Default();
        }

        NotifyingCollection<PlotRenderer> IRenderableGraph<PlotRenderer>.DefaultPlotRenderers
        {
            get { return DefaultPlotRenderers; }
        }

        #region IQueryableGraph Members

        /// <summary>
        /// Gets all of the plots on the graph.
        /// </summary>
        /// <value>The plots collection.</value>
        public override PlotObserverCollection AllPlots
        {
            get { return GraphComponentManager.AllPlots; }
        }

        /// <summary>
        /// Gets all of the axes on the graph.
        /// </summary>
        /// <value>The axes collection.</value>
        public override ScaleObserverCollection AllScales
        {
            get { return GraphComponentManager.AllScales; }
        }

        #endregion

        /// <summary>
        /// Converts a relative position on the plot to a corresponding position
        /// in the graph.
        /// </summary>
        /// <param name="relativePosition">A point on the plot in relative, normalized space.</param>
        /// <returns>The corresponding point in control-space.</returns>
        public override Point RelativeToScreen(Point relativePosition)
        {
            // Relative coordinates map onto the current plot area size; the size comes from
            // GetPlotAreaSize each time.
            return Internal.PolarCoordinateHelper.RelativeToScreen(relativePosition, GetPlotAreaSize());
        }

        /// <summary>
        /// Converts a position on the plot to a corresponding position
        /// in the graph.
        /// </summary>
        /// <param name="screenPosition">A point on the plot in control-space.</param>
        /// <returns>A point on the plot in relative, normalized space.</returns>
        public override Point ScreenToRelative(Point screenPosition)
        {
            return Internal.PolarCoordinateHelper.ScreenToRelative(screenPosition, GetPlotAreaSize());
        }

        #region LayeredGraph Member

        /// <summary>
        /// This methods does the actual work of seeing if a given axis belongs to the
        /// control. It is set up so that derived classes can add special checks before
        /// calling the base classes method.
        /// </summary>
        /// <param name="axis">Tests to see if this axis belongs to the control.</param>
        /// <returns>True if the given axis belongs to the control.</returns>
        protected override bool ContainsAxisCore(IScale axis)
        {
            // Axis checks go through ContainsScaleCore, so they also refresh the plot scales
            // first.
            return ContainsScaleCore(axis);
        }

        /// <summary>
        /// This methods does the actual work of seeing if a given scale belongs to the
        /// control.  It is set up so that derived classes can add special checks
        /// before calling the base classes method.
        /// </summary>
        /// <param name="scale">Tests to see if this scale belongs to the control.</param>
        /// <returns>True if the given scale belongs to the control.</returns>
        protected override bool ContainsScaleCore(IScale scale)
        {
            // Plot scales are brought up to date first, so a scale saved through UpdatePlotScales
            // but not yet applied is found.
            GraphComponentManager.UpdatePlotScales();
            return base.ContainsScaleCore(scale);
        }

        /// <summary>
        /// This method does the actual work of seeing if a given plot belongs to the
        /// control. It is set up so that derived classes can add special checks
        /// before calling the base classes method.
        /// </summary>
        /// <param name="plot">Tests to see if this plot belongs to the control.</param>
        /// <returns>True if the given plot belongs to the control.</returns>
        protected override bool ContainsPlotCore(IPlot plot)
        {
            // The default plot observer belongs to the graph even though it is not listed in the
            // plot collections.
            return GraphComponentManager.DefaultPlotObserver.Equals(plot) || base.ContainsPlotCore(plot);
        }

        /// <summary>
        /// Converts a set of data values to a relative position on the plot.
        /// </summary>
        /// <param name="plot">The plot to use in the conversion.</param>
        /// <param name="value">The list of data values to convert.</param>
        /// <returns>The corresponding point in relative coordinates.</returns>
        protected override Point DataToRelativeCore(IPlot plot, IList value)
        {
            return QueryHelper.DataToRelative(plot, value);
        }

        /// <summary>
        /// Converts a data value to a relative number on the axis.
        /// </summary>
        /// <param name="scale">The scale to use in the conversion.</param>
        /// <param name="value">The value to convert.</param>
        /// <returns>A double in relative coordinates between 0 and 1.</returns>
        protected override double DataToRelativeCore(IScale scale, object value)
        {
            return QueryHelper.DataToRelative(scale, value);
        }

        /// <summary>
        /// Converts a position relative to the plot area to a value on the plot.
        /// </summary>
        /// <param name="plot">The plot that contains the data to convert.</param>
        /// <param name="relativePosition">The position relative to the plot area.</param>
        /// <returns>A list of values that represent the coordinates.</returns>
        protected override IList RelativeToDataCore(IPlot plot, Point relativePosition)
        {
            return QueryHelper.RelativeToData(plot, relativePosition);
        }

        /// <summary>
        /// Converts a position relative to an axis to a value on the axis.
        /// </summary>
        /// <param name="scale">The scale that contains the data to convert.</param>
        /// <param name="relativeValue">The position relative to the scale area.</param>
        /// <returns>A list of values that represent the coordinates.</returns>
        protected override object RelativeToDataCore(IScale scale, double relativeValue)
        {
            return QueryHelper.RelativeToData(scale, relativeValue);
        }

        /// <summary>
        /// Returns individual value from the given plot at the specified data
        /// index.
        /// </summary>
        /// <param name="plot">The plot to retrieve data from.</param>
        /// <param name="dataIndex">The data index to retrieve from the plot.</param>
        /// <returns>Value from the plot.</returns>
        protected override PlotValue GetValueCore(IPlotObserver plot, int dataIndex)
        {
            return QueryHelper.GetValue(plot, dataIndex);
        }

        /// <summary>
        /// Returns all of the values from the given plot that are between
        /// the given two values in the given ranges.
        /// </summary>
        /// <param name="plot">The plot to retrieve data from.</param>
        /// <param name="horizontalRange">The range of acceptable X-values to search in.</param>
        /// <param name="verticalRange">The range of acceptable Y-values to search in.</param>
        /// <param name="isInclusive">True if the search is inclusive of the endpoints.</param>
        /// <returns>Value index range representing the set of values from the given plot
        /// between the two given values.</returns>
        protected override Data.BufferCollection FindValuesCore(IPlot plot, IRange horizontalRange, IRange verticalRange, bool isInclusive)
        {
            return QueryHelper.FindValues(plot, horizontalRange, verticalRange, isInclusive);
        }

        /// <summary>
        /// Returns all of the adjacent sets of values from a plot that are
        /// bound by the given range in the specified direction.
        /// </summary>
        /// <param name="plot">The plot to retrieve data from.</param>
        /// <param name="relativeValue">The 0.0 to 1.0 distance of the query value in screen space.</param>
        /// <param name="orientation">The axis to query.</param>
        /// <param name="isInclusive">True if the search is inclusive of the endpoints.</param>
        /// <returns>An enumerable list of value sets that meet the given criteria.</returns>
        protected override IEnumerable<IList<PlotValue>> FindAdjacentValuesCore(IPlotObserver plot, double relativeValue, Orientation orientation, bool isInclusive)
        {
            return QueryHelper.FindAdjacentValues(plot, relativeValue, orientation, isInclusive);
        }

        /// <summary>
        /// Finds the nearest set of adjacent plot values to a given value. The nearest value is loosely defined
        /// as the closest rectangle boundary around each plot value rectangle. The first element of each list
        /// is the x index of the data and the second element is the y index of the data.
        /// </summary>
        /// <param name="plot">The plot to search for data adjacent to the given point.</param>
        /// <param name="relativePosition">A relative point that is then converted to data using the graph.</param>
        /// <param name="isInclusive">True if the search is inclusive of the endpoints.</param>
        /// <returns>An enumerable list of nearest value sets.</returns>
        protected override IEnumerable<IList<PlotValue>> FindNearestAdjacentValuesCore(IPlotObserver plot, Point relativePosition, bool isInclusive)
        {
            return QueryHelper.FindNearestAdjacentValues(plot, relativePosition, isInclusive);
        }

        /// <summary>
        /// Finds the nearest plot value to a given value.
        /// </summary>
        /// <param name="startingPlot">The plot to search for data adjacent to the given point.</param>
        /// <param name="relativePosition">The relative position used as the query point in the search.</param>
        /// <param name="args">Additional graph query arguments, such as <see cref="NearestValueMetric"/>.</param>
        /// <returns>The nearest plot value or null if there is no nearest value.</returns>
        protected override PlotValue FindNearestValueCore(IPlotObserver startingPlot, Point relativePosition, GraphQueryArgs args)
        {
            return QueryHelper.FindNearestValue(startingPlot, relativePosition, args);
        }

        /// <summary>
        /// Finds the nearest values that lie on the specified axis and are closest to the query point in relative space. Ordered by nearest first.
        /// </summary>
        /// <param name="axis">The axis used as a reflection of the line.</param>
        /// <param name="relativeValue">relative value of the position that is projected across the axis.</param>
        /// <param name="args">Additional graph query arguments, such as <see cref="NearestValueMetric"/>.</param>
        /// <returns>an ordered collection of PlotValues that belong to the specified axis and then further sorted by NearestValueToReflectionMetric.</returns>
        protected override IEnumerable<PlotValue> FindNearestValuesCore(IScale axis, double relativeValue, GraphQueryArgs args)
        {
            return QueryHelper.FindNearestValues(axis, relativeValue, args);
        }

        /// <summary>
        /// Given an axis, returns the orientation of the axis.
        /// Exception is thrown if axis is not part of this IQueryableGraph.
        /// </summary>
        /// <param name="axis">The axis reference to search with.</param>
        /// <returns>The orientation of the given axis.</returns>
        protected override Orientation GetOrientationCore(IScale axis)
        {
            // Angular axes map to Horizontal and every other scale, including the radius axis,
            // maps to Vertical. GetDefaultAxisCore and the zoom and pan orientation overloads use
            // the same mapping.
            return axis.UnwrapObserver() is PolarAngularAxis ? Orientation.Horizontal : Orientation.Vertical;
        }

        /// <summary>
        /// Finds all the plots that are drawn against a specified scale.
        /// </summary>
        /// <param name="axis">The scale to search with.</param>
        /// <returns>An enumrator over this graphs plots.</returns>
        protected override IEnumerable<IPlotObserver> GetPlotsCore(IScale axis)
        {
            return QueryHelper.GetPlots(axis);
        }

        /// <summary>
        /// Used by methods like DataToRelative() when the user does not provide a scale.
        /// In those methods, this is called to find the default scale along an orientation.
        /// </summary>
        /// <param name="orientation">The orientation to retrieve the default scale for.</param>
        /// <returns>A scale observer that handles the specified orientation.</returns>
        protected override IScaleObserver GetDefaultAxisCore(Orientation orientation)
        {
            return GraphComponentManager.GetDefaultScaleObserver(orientation);
        }

        /// <summary>
        /// Used by methods like DataToRelative() when the user does not provide a scale.
        /// In those methods, this is called to find the default scale along a given plot and orientation.
        /// </summary>
        /// <param name="plot">The plot that the orientation belongs to.</param>
        /// <param name="orientation">The orientation to retrieve the default scale for.</param>
        /// <returns>A scale observer that handles the specified plot and orientation.</returns>
        protected override IScaleObserver GetAxisCore(IPlot plot, Orientation orientation)
        {
            // The default scale for the polar axis controls everything about the polar scale.
            return this.GetDefaultAxisCore(orientation);
        }

        /// <summary>
        /// Used by methods like DataToRelative() when the user does not provide a plot.
        /// In those methods, this is called to find the default plot.
        /// </summary>
        /// <returns>A plot observer that represents the default plot of the control.</returns>
        protected override IPlotObserver GetDefaultPlotCore()
        {
            return GraphComponentManager.DefaultPlotObserver;
        }

        #endregion

        /// <summary>Returns a license check proxy for the type.</summary>
        /// <returns>An <see cref="IProxyLicenser"/> for the type.</returns>
        internal override IProxyLicenser LicenseCheck()
        {
            return new WpfStandardLicenser(typeof(PolarGraph));
        }

        #region OnAxisChanged Methods

        private static void OnAxisChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var graph = d.AssertType<PolarGraph>();
            var oldScale = e.OldValue.AssertTypeOrNull<IScale>();
            var newScale = e.NewValue.AssertTypeOrNull<IScale>();
            // Only a real change is handled, so assigning the same axis again neither re-inserts
            // it nor removes it.
            if (oldScale != newScale)
            {
                // The new axis is added before the old one is removed. Both calls run under
                // _updatingAxes, so OnScaleVisualChange ignores the scale notifications this
                // causes.
                graph.UpdateAxes(newScale, true);
                graph.UpdateAxes(oldScale, false);
            }
        }

        #endregion

        private static DataProcessorBase CreateGraphDataProcessor()
        {
            return new DefaultPipelineDataProcessor(LogCategory, null);
        }

        /// <summary>
        /// Adds or removes an axis in both PolarAxes and the logical tree. A null axis does
        /// nothing, so an axis property set to or from null is one-sided.
        /// </summary>
        private void UpdateAxes(IScale axis, bool add)
        {
            if (axis != null)
            {
                // While this flag is set, OnScaleVisualChange returns at once; this stops the
                // collection change below from coming back to this method or to the axis
                // properties.
                using (_updatingAxes.SetFlag())
                {
                    var axes = GraphComponentManager.PolarAxes;
                    if (!add)
                    {
                        RemoveLogicalChild(axis);
                        axes.Remove(axis);
                    }
                    else if (!axes.Contains(axis))
                    {
                        axes.Insert(0, axis);
                        AddLogicalChild(axis);
                    }
                }
            }
        }

        private void InitializeInstance()
        {
            // The plots are kept in step with the logical tree. Handling the event while the
            // collection is still changing lets removed plots leave the tree before new ones join
            // it.
            Plots.CollectionChanging += OnPlotsCollectionChanging;
        }

        private void OnPlotsCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
        {
            // SafeForEach is used because OldItems or NewItems may be null for some change kinds.
            e.OldItems.SafeForEach(RemoveLogicalChild);
            e.NewItems.SafeForEach(AddLogicalChild);
        }

        #region LayeredGraph member

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        PlotArea IGraphInteractionHelperTarget.PlotArea
        {
            get { return PlotArea; }
        }

        #region Implementation of IGraphInteractionHelperTarget

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        bool IGraphInteractionHelperTarget.CanAdjustAlternateAxes
        {
            // Polar graphs have no alternate axes, so the interaction helper should not call
            // AdjustAlternateAxesUsingVisibleData, which always throws.
            get { return false; }
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphInteractionHelperTarget.AdjustAlternateAxesUsingVisibleData(IList<IScaleObserver> adjustedAxes, Orientation orientation)
        {
            throw ExceptionBuilderBase.NotSupported();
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

        event RoutedEventHandler IGraphInteractionHelperTarget.Loaded
        {
            add { Loaded += value; }
            remove { Loaded -= value; }
        }

        Dispatcher IGraphInteractionHelperTarget.Dispatcher
        {
            get { return Dispatcher; }
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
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

        #endregion

        #region IDefaultDataProcessorTarget Members

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        DataInfrastructure.Trait IDefaultDataProcessorTarget.DecomposeOption
        {
            // Incoming data is decomposed with the polar coordinate trait.
            get { return DataInfrastructure.CoordinateSystemTrait.Polar; }
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IDefaultDataProcessorTarget.RefreshPlots(DataInfrastructure.Primitives.IndexSet plotIndices)
        {
            ScheduleRefresh("data invalidated", plotIndices);
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IDefaultDataProcessorTarget.UpdatePlotScales(int plotIndex, IList<IScale> scales)
        {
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
            // Drops any queued update that this delivery makes redundant, before the cache takes
            // the new data, so stale work is not rendered on top of it.
            CancelDuplicateUpdate(processedData);
            // The cache is updated before scales are ensured and before rendering, so anything
            // that reads ProcessedDataCache during those steps sees this delivery.
            ProcessedDataCache.Update(processedData);
            // Plot scales are ensured for the delivered plot indices and then applied by
            // UpdatePlotScales, so rendering below works against current scales.
            this.EnsurePlotScales<PolarPlot, IScale>(GraphComponentManager, processedData.Keys);
            GraphComponentManager.UpdatePlotScales();
            // When the delivery is empty, the cache and scales are still updated, but nothing is
            // rendered, no buffers are disposed and DataProcessed is not raised.
            if (processedData.Count > 0)
            {
                // PlotArea can be null before the template is applied; the data is then only kept
                // in the cache, and OnPlotAreaChanged renders it from there once a plot area
                // arrives.
                PlotArea?.RenderPlotData(this, processedData);
                // The buffers in processedData are disposed right after rendering, so
                // processedData.Values must not be read after this line; DataProcessed is given
                // only the plot keys.
                BufferExtensions.DisposeAllPlotDataBuffers(BufferLifetimeOperations.BuffersAndTraits, processedData.Values);
                var args = new DataProcessedEventArgs(processedData.Keys);
                OnDataProcessed(args);
            }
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
            // Invalidate is always called, even when pipelineInvalidated is already true, because
            // of the short-circuit order. A full refresh is scheduled if either is true; otherwise
            // every plot is reprocessed with the current pipeline.
            if (this.DataProcessor.Invalidate() || pipelineInvalidated)
            {
                ScheduleRefresh("data processing invalidated", null);
            }
            else
            {
                ReprocessPlots(DataInfrastructure.Primitives.IndexSet.All, false);
            }
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphComponentManagerTarget.InvalidatePlots(DataInfrastructure.Primitives.IndexSet plotIndices)
        {
            ReprocessPlots(plotIndices, false);
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphComponentManagerTarget.InvalidateVisuals(DataInfrastructure.Primitives.IndexSet plotIndices, bool force)
        {
            InvalidateVisuals(plotIndices, force);
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphComponentManagerTarget.OnPlotVisualChange(int plotIndex)
        {
            // Resets the data processing level for this plot before the redraw is scheduled.
            ResetDataProcessingLevel(plotIndex);
            // Add returns true only for a plot index not already pending, so several visual
            // changes to one plot before the redraw schedule a single update.
            if (PendingOperation.State.Add(plotIndex))
            {
                ScheduleUpdate(RedrawVisuallyChangedPlots, GraphUpdateAction.Priority.RedrawInvalidatedPlots);
            }
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphComponentManagerTarget.OnScaleDataChange(IScale scale, ObservedChangeEventArgs e, ChangeKinds change)
        {
            // The interaction helper is told about the scale change before the base handling runs.
            InteractionHelper.OnScaleDataChange(scale, e);
            OnScaleDataChange(scale, e, change);
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IGraphComponentManagerTarget.OnScaleVisualChange(IScale scale, bool add)
        {
            IScale unwrappedScale = scale.UnwrapObserver();
            // Notifications caused by UpdateAxes, or about an axis already assigned to AngularAxis
            // or RadiusAxis, are ignored so they don't loop back through OnAxisChanged.
            if (_updatingAxes.IsSet || unwrappedScale == AngularAxis || unwrappedScale == RadiusAxis)
            {
                return;
            }

            // An added radius or angular axis goes through the dependency property, so
            // OnAxisChanged does the PolarAxes and logical-child work. SafeSetCurrentValue is used
            // so a local value or binding on the property is not replaced.
            if (add && unwrappedScale is PolarRadiusAxis)
            {
                this.SafeSetCurrentValue(RadiusAxisProperty, unwrappedScale);
            }
            else if (add && unwrappedScale is PolarAngularAxis)
            {
                this.SafeSetCurrentValue(AngularAxisProperty, unwrappedScale);
            }
            else
            {
                // Removals, and additions of any other kind of scale, update PolarAxes and the
                // logical children directly.
                UpdateAxes(unwrappedScale, add);
            }
        }
        #endregion

        #region Generated Code

        #region UI Composition/Style and Default Template

        /// <summary>Called when the template is applied to this control.</summary>
        /// <remarks>AUTOGEN: Looks up and binds to template of type <see cref="PolarGraph"/>.</remarks>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Forces the Root getter to run before the field is reassigned from the template.
            GC.KeepAlive(Root);
            _privateBackingFieldForProperty_Root = GetTemplateChild("PART_Root") as RelativePanel;

            InitializeTemplateParts();
        }

        private void InitializeTemplateParts()
        {
            // The returned observer is ignored. The call is made so that the component manager
            // sets up a default scale for each missing axis.
            if (RadiusAxis == null)
                GetDefaultAxisCore(Orientation.Vertical);

            if (AngularAxis == null)
                GetDefaultAxisCore(Orientation.Horizontal);
        }

        #endregion

        #region Public Properties
        #region DefaultPlotRenderers

        /// <summary>Gets the plot renderers to use on plots that are added/rendered without specifying a renderer.</summary>
        /// <remarks>AUTOGEN: Specifies UI property with null default that is read-only and is set by the constructor.</remarks>
        public PlotRendererCollection DefaultPlotRenderers
        {
            get
            {
                return _privateBackingFieldForProperty_DefaultPlotRenderers;
            }
        }

        #endregion DefaultPlotRenderers

        #region RadiusAxis

        /// <summary>Identifies the <see cref="PolarGraph.RadiusAxis"/> dependency property.</summary>
        public static readonly DependencyProperty RadiusAxisProperty;

        /// <summary>
        /// Gets or sets the radius axis for the Polar Graph.
        /// The RadiusAxis provides the radial range used for plotting.
        /// </summary>
        public PolarRadiusAxis RadiusAxis
        {
            get
            {
                return (PolarRadiusAxis)GetValue(RadiusAxisProperty);
            }

            set
            {
                SetValue(RadiusAxisProperty, value);
            }
        }

        #endregion RadiusAxis

        #region AngularAxis

        /// <summary>Identifies the <see cref="PolarGraph.AngularAxis"/> dependency property.</summary>
        public static readonly DependencyProperty AngularAxisProperty;

        /// <summary>
        /// Gets or sets the angular axis for the Polar Graph.
        /// The AngularAxis provides the angular range used for plotting.
        /// </summary>
        public PolarAngularAxis AngularAxis
        {
            get
            {
                return (PolarAngularAxis)GetValue(AngularAxisProperty);
            }

            set
            {
                SetValue(AngularAxisProperty, value);
            }
        }

        #endregion AngularAxis

        #region Interactions

        /// <summary>Identifies the <see cref="PolarGraph.Interactions"/> dependency property.</summary>
        public static readonly DependencyProperty InteractionsProperty;

        /// <summary>
        /// Gets or sets the collection of supported interactions with this
        /// polar graph.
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

        #endregion Interactions

        #region DefaultInteraction

        /// <summary>Identifies the <see cref="PolarGraph.DefaultInteraction"/> dependency property.</summary>
        public static readonly DependencyProperty DefaultInteractionProperty;

        /// <summary>Gets or sets a value that represents what happens when a user gesture occurs over the control and no other interactions are enabled.</summary>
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

        #endregion DefaultInteraction

        #region SelectionStroke

        /// <summary>Identifies the <see cref="PolarGraph.SelectionStroke"/> dependency property.</summary>
        public static readonly DependencyProperty SelectionStrokeProperty;

        /// <summary>Gets or sets the stroke brush for indicating mouse interactions.</summary>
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

        #endregion SelectionStroke

        #region SelectionFill

        /// <summary>Identifies the <see cref="PolarGraph.SelectionFill"/> dependency property.</summary>
        public static readonly DependencyProperty SelectionFillProperty;

        /// <summary>Gets or sets the fill brush for indicating mouse interactions.</summary>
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

        #endregion SelectionFill

        #region InteractionHistoryCount

        /// <summary>Identifies the <see cref="PolarGraph.InteractionHistoryCount"/> dependency property.</summary>
        public static readonly DependencyProperty InteractionHistoryCountProperty;

        /// <summary>Gets or sets the maximum number of previous zoom/pan or selection gestures to the control should remember.</summary>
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

        #endregion InteractionHistoryCount

        #region InteractionHistoryCurrentCount

        /// <summary>Identifies the <see cref="PolarGraph.InteractionHistoryCurrentCountProperty"/> dependency property.</summary>
        private static readonly DependencyPropertyKey InteractionHistoryCurrentCountPropertyKey;

        /// <summary>Identifies the <see cref="PolarGraph.InteractionHistoryCurrentCountProperty"/> dependency property.</summary>
        public static readonly DependencyProperty InteractionHistoryCurrentCountProperty;

        /// <summary>Gets the current number of previous zoom/pan and selection gestures that the control is aware of currently.</summary>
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

        #endregion InteractionHistoryCurrentCount

        #region ZoomFactor

        /// <summary>Identifies the <see cref="PolarGraph.ZoomFactor"/> dependency property.</summary>
        public static readonly DependencyProperty ZoomFactorProperty;

        /// <summary>Gets or sets the magnification factor for mouse zooming.</summary>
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

        #endregion ZoomFactor
        #endregion Public Properties

        #region Private/Internal Properties

        /// <summary>Handles the component that manages graph interactions.</summary>
        private GraphInteractionHelper InteractionHelper
        {
            get
            {
                // Created on first use, so the DataProcessor from the base constructor is already
                // in place.
                if (_privateBackingFieldForProperty_InteractionHelper == null)
                    InteractionHelper = new GraphInteractionHelper(this, DataProcessor, LogCategory);

                return _privateBackingFieldForProperty_InteractionHelper;
            }

            set
            {
                if (!EqualityComparer<GraphInteractionHelper>.Default.Equals(_privateBackingFieldForProperty_InteractionHelper, value))
                {
                    #pragma warning disable S1481, S1854
                    var old = _privateBackingFieldForProperty_InteractionHelper;
                    _privateBackingFieldForProperty_InteractionHelper = value;
                    #pragma warning restore S1481, S1854
                }
            }
        }

        #region Root

        /// <summary>Gets the value of the template part with the name PART_Root and the type <see cref="RelativePanel"/>.</summary>
        /// <remarks>AUTOGEN: Specifies this template part is required. If this part doesn't exist in the template the inherited PlotArea property will never be set.</remarks>
        /// <example>&lt;RelativePanel x:Name="PART_Root" /></example>
        protected RelativePanel Root
        {
            get
            {
                return _privateBackingFieldForProperty_Root;
            }
        }

        #endregion Root

        /// <summary>Gets the private PolarGraphComponentManager used by this instance of a PolarGraph.</summary>
        /// <remarks>AUTOGEN: Lazy initializes this property.</remarks>
        private PolarGraphComponentManager GraphComponentManager
        {
            get
            {
                // Created on first use; the Plots access in the constructor is the first call that
                // creates it.
                if (_privateBackingFieldForProperty_GraphComponentManager == null)
                    GraphComponentManager = new PolarGraphComponentManager(LogCategory, this);

                return _privateBackingFieldForProperty_GraphComponentManager;
            }

            set
            {
                if (!EqualityComparer<PolarGraphComponentManager>.Default.Equals(_privateBackingFieldForProperty_GraphComponentManager, value))
                {
                    #pragma warning disable S1481, S1854
                    var old = _privateBackingFieldForProperty_GraphComponentManager;
                    _privateBackingFieldForProperty_GraphComponentManager = value;
                    #pragma warning restore S1481, S1854
                }
            }
        }

        /// <summary>Gets the private QueryableGraphPolarHelper used by this instance of a PolarGraph.</summary>
        /// <remarks>AUTOGEN: Lazy initializes this property.</remarks>
        private QueryableGraphPolarHelper QueryHelper
        {
            get
            {
                if (_privateBackingFieldForProperty_QueryHelper == null)
                    QueryHelper = new QueryableGraphPolarHelper(this, DataProcessor);

                return _privateBackingFieldForProperty_QueryHelper;
            }

            set
            {
                if (!EqualityComparer<QueryableGraphPolarHelper>.Default.Equals(_privateBackingFieldForProperty_QueryHelper, value))
                {
                    #pragma warning disable S1481, S1854
                    var old = _privateBackingFieldForProperty_QueryHelper;
                    _privateBackingFieldForProperty_QueryHelper = value;
                    #pragma warning restore S1481, S1854
                }
            }
        }

        private RenderablePlotHitTestHelper PlotHitTestHelper
        {
            get
            {
                if (_privateBackingFieldForProperty_PlotHitTestHelper == null)
                    PlotHitTestHelper = new RenderablePlotHitTestHelper(this);

                return _privateBackingFieldForProperty_PlotHitTestHelper;
            }

            set
            {
                if (!EqualityComparer<RenderablePlotHitTestHelper>.Default.Equals(_privateBackingFieldForProperty_PlotHitTestHelper, value))
                {
                    #pragma warning disable S1481, S1854
                    var old = _privateBackingFieldForProperty_PlotHitTestHelper;
                    _privateBackingFieldForProperty_PlotHitTestHelper = value;
                    #pragma warning restore S1481, S1854
                }
            }
        }

        #endregion Private/Internal Properties

        #region ISupportInitialize

        /// <summary>Called when the initialization process has started.</summary>
        public override void BeginInit()
        {
            base.BeginInit();
            ((ISupportInitialize)Plots).BeginInit();
        }

        /// <summary>Called when the initialization process has completed.</summary>
        public override void EndInit()
        {
            ((ISupportInitialize)Plots).EndInit();
            base.EndInit();
        }

        #endregion ISupportInitialize
        #endregion Generated Code
    }
}
