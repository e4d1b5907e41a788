#pragma warning disable CA1001

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Restricted;
using MS = System.Windows;
using MSC = System.Windows.Controls;
using MSCP = System.Windows.Controls.Primitives;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A chart that displays data on a Smith chart.
    /// </summary>
    [TemplatePart(Name = "PART_Root", Type = typeof(RelativePanel))]
    public class SmithChart : LayeredGraph, IRenderableGraph<PlotRenderer>, IDefaultDataProcessorTarget, IGraphComponentManagerTarget
    {
        #region Fields and Constructors

        /// <summary>
        /// Identifies the <see cref="RealAxis"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RealAxisProperty;

        /// <summary>
        /// Identifies the <see cref="ImaginaryAxis"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ImaginaryAxisProperty;

        /// <summary>
        /// Identifies the <see cref="ImpedanceGridDensity"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ImpedanceGridDensityProperty;

        /// <summary>
        /// Identifies the <see cref="AdmittanceGridDensity"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AdmittanceGridDensityProperty;

        /// <summary>
        /// Identifies the <see cref="DisplayMode"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DisplayModeProperty;

        /// <summary>
        /// Identifies the TargetDisplayMode attached dependency property.
        /// </summary>
        public static readonly DependencyProperty TargetDisplayModeProperty;

        private readonly PlotRendererCollection _privateBackingFieldForProperty_DefaultPlotRenderers;

        private readonly ScopedFlag _updatingAxes = new ScopedFlag("Smith Chart Updating Axes");

        private RelativePanel _privateBackingFieldForProperty_Root;
        private SmithGraphComponentManager _privateBackingFieldForProperty_GraphComponentManager;
        private QueryableGraphSmithHelper _privateBackingFieldForProperty_QueryHelper;
        private RenderablePlotHitTestHelper _privateBackingFieldForProperty_PlotHitTestHelper;

        private const string LogCategory = "Smith Graph";

        static SmithChart()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(SmithChart),
                new FrameworkPropertyMetadata(typeof(SmithChart)));

            RealAxisProperty = DependencyProperty.Register(
                nameof(RealAxis),
                typeof(SmithRealAxis),
                typeof(SmithChart),
                new PropertyMetadata(null, OnAxisChanged));

            ImaginaryAxisProperty = DependencyProperty.Register(
                nameof(ImaginaryAxis),
                typeof(SmithImaginaryAxis),
                typeof(SmithChart),
                new PropertyMetadata(null, OnAxisChanged));

            ImpedanceGridDensityProperty = DependencyProperty.Register(
                nameof(ImpedanceGridDensity),
                typeof(SmithGridDensity),
                typeof(SmithChart),
                new PropertyMetadata(SmithGridDensity.High),
                DependencyPropertyCallbacks.IsValidEnum<SmithGridDensity>);

            AdmittanceGridDensityProperty = DependencyProperty.Register(
                nameof(AdmittanceGridDensity),
                typeof(SmithGridDensity),
                typeof(SmithChart),
                new PropertyMetadata(SmithGridDensity.High),
                DependencyPropertyCallbacks.IsValidEnum<SmithGridDensity>);

            DisplayModeProperty = DependencyProperty.Register(
               nameof(DisplayMode),
               typeof(SmithDisplayModes),
               typeof(SmithChart),
               new PropertyMetadata(SmithDisplayModes.Impedance),
                   DependencyPropertyCallbacks.IsValidEnum<SmithDisplayModes>);

            TargetDisplayModeProperty = DependencyProperty.RegisterAttached(
                    "TargetDisplayMode",
                    typeof(SmithDisplayModes),
                    typeof(SmithChart),
                    new PropertyMetadata(SmithDisplayModes.None),
                        DependencyPropertyCallbacks.IsValidEnum<SmithDisplayModes>);

            InitializeType();
        }

        /// <summary>
        /// Performs initialization for a new instance.
        /// </summary>
        /// <param name="dataProcessor">Data processor used to compute graph and plot data.</param>
        protected SmithChart(DataProcessorBase dataProcessor)
            : base(dataProcessor)
        {
            _privateBackingFieldForProperty_DefaultPlotRenderers = new PlotRendererCollection();
            // Plots must be subscribed after the base constructor has run; reading Plots creates
            // the component manager lazily, and that manager takes this instance.
            InitializeInstance();
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever
        /// application code or internal processes (such as a rebuilding layout pass)
        /// call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>.
        /// In simplest terms, this means the method is called just
        /// before a UI element displays in an application.
        /// For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The Root getter is read once here and its value thrown away; the template part
            // lookup on the next line is what assigns the backing field.
            _ = Root;

            // A template without a PART_Root element, or with one that is not a RelativePanel,
            // leaves Root null instead of throwing.
            _privateBackingFieldForProperty_Root = GetTemplateChild("PART_Root") as RelativePanel;
        }

        /// <summary>
        /// Overrides the metadata of inherited properties.
        /// </summary>
        private static void InitializeType()
        {
            // Override the default value of the RenderMode property to Vector.
            // Smith charts should default to rendering in vector mode since they
            // do not render as many points as a Waveform graph does.
            CoerceValueCallback coerceRenderMode = delegate { return RenderMode.Vector; };
            // The coerce callback returns Vector whatever value is requested, so a local
            // RenderMode setting on this chart never takes effect; the Vector default is kept in
            // step with it.
            RenderModeProperty.OverrideMetadata(typeof(SmithChart),
                new FrameworkPropertyMetadata(RenderMode.Vector, null, coerceRenderMode));
        }

        /// <summary>
        /// Sets up callbacks and internal stuff.
        /// </summary>
        private void InitializeInstance()
        {
            // Keeps the logical tree in step with the plot collection before the change is
            // applied, so removed plots stop being logical children and added ones become logical
            // children.
            Plots.CollectionChanging += OnPlotsCollectionChanging;
        }

        #endregion Fields and Constructors

        #region Instance Properties

        /// <summary>
        /// Gets the default collection of renderers for this graph.
        /// </summary>
        public PlotRendererCollection DefaultPlotRenderers
        {
            get { return _privateBackingFieldForProperty_DefaultPlotRenderers; }
        }

        /// <summary>
        /// Gets or sets the real axis.
        /// </summary>
        /// <remarks>A <c>null</c> value uses graph's default real axis.</remarks>
        public SmithRealAxis RealAxis
        {
            get { return (SmithRealAxis)GetValue(RealAxisProperty); }
            set { SetValue(RealAxisProperty, value); }
        }

        /// <summary>
        /// Gets or sets the imaginary axis.
        /// </summary>
        /// <remarks>A <c>null</c> value uses graph's default imaginary axis.</remarks>
        public SmithImaginaryAxis ImaginaryAxis
        {
            get { return (SmithImaginaryAxis)GetValue(ImaginaryAxisProperty); }
            set { SetValue(ImaginaryAxisProperty, value); }
        }

        /// <summary>
        /// Gets or sets the grid density for Impedance.
        /// </summary>
        public SmithGridDensity ImpedanceGridDensity
        {
            get { return (SmithGridDensity)GetValue(ImpedanceGridDensityProperty); }
            set { SetValue(ImpedanceGridDensityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the grid density for Admittance.
        /// </summary>
        public SmithGridDensity AdmittanceGridDensity
        {
            get { return (SmithGridDensity)GetValue(AdmittanceGridDensityProperty); }
            set { SetValue(AdmittanceGridDensityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the display mode.
        /// </summary>
        public SmithDisplayModes DisplayMode
        {
            get { return (SmithDisplayModes)GetValue(DisplayModeProperty); }
            set { SetValue(DisplayModeProperty, value); }
        }

        /// <summary>
        /// Gets the root.
        /// </summary>
        protected RelativePanel Root
        {
            get { return _privateBackingFieldForProperty_Root; }
        }

        private SmithGraphComponentManager GraphComponentManager
        {
            get
            {
                if (_privateBackingFieldForProperty_GraphComponentManager == null)
                {
                    // Created on first use; Plots, AllScales and the interface callbacks all reach
                    // the same manager through this property.
                    GraphComponentManager = new SmithGraphComponentManager(LogCategory, this);
                }

                return _privateBackingFieldForProperty_GraphComponentManager;
            }

            set
            {
                if (!EqualityComparer<SmithGraphComponentManager>.Default.Equals(
                    _privateBackingFieldForProperty_GraphComponentManager,
                    value))
                {
                    // ReSharper disable once UnusedVariable
                    SmithGraphComponentManager old_GraphComponentManager = _privateBackingFieldForProperty_GraphComponentManager;
                    _privateBackingFieldForProperty_GraphComponentManager = value;
                }
            }
        }

        private QueryableGraphSmithHelper QueryHelper
        {
            get
            {
                if (_privateBackingFieldForProperty_QueryHelper == null)
                {
                    // The helper captures DataProcessor at the time it is created, so the first
                    // query fixes which processor it uses.
                    QueryHelper = new QueryableGraphSmithHelper(this, DataProcessor);
                }

                return _privateBackingFieldForProperty_QueryHelper;
            }

            set
            {
                if (!EqualityComparer<QueryableGraphSmithHelper>.Default.Equals(
                    _privateBackingFieldForProperty_QueryHelper,
                    value))
                {
                    // ReSharper disable once UnusedVariable
                    QueryableGraphSmithHelper old_QueryHelper = _privateBackingFieldForProperty_QueryHelper;
                    _privateBackingFieldForProperty_QueryHelper = value;
                }
            }
        }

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
                if (!EqualityComparer<RenderablePlotHitTestHelper>.Default.Equals(
                    _privateBackingFieldForProperty_PlotHitTestHelper,
                    value))
                {
                    // ReSharper disable once UnusedVariable
                    RenderablePlotHitTestHelper old_PlotHitTestHelper = _privateBackingFieldForProperty_PlotHitTestHelper;
                    _privateBackingFieldForProperty_PlotHitTestHelper = value;
                }
            }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Gets the value of the TargetDisplayMode attached dependency property from the specified <see cref="ScaleHost"/>.
        /// </summary>
        /// <param name="element">The graph element to get the TargetDisplayMode value from.</param>
        /// <returns>The value of TargetDisplayMode.</returns>
        public static SmithDisplayModes GetTargetDisplayMode(ScaleHost element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            return (SmithDisplayModes)element.GetValue(TargetDisplayModeProperty);
        }

        /// <summary>
        /// Sets the value of the TargetDisplayMode attached dependency property on the specified <see cref="ScaleHost"/>.
        /// </summary>
        /// <param name="element">The graph element on which to set TargetDisplayMode.</param>
        /// <param name="value">The new value.</param>
        public static void SetTargetDisplayMode(ScaleHost element, SmithDisplayModes value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            element.SetValue(TargetDisplayModeProperty, value);
        }

        #endregion Static Methods

        /// <summary>
        /// Creates a default data processor that outputs {X, Y} coordinates
        /// launched on the pipeline scheduler.
        /// </summary>
        /// <returns>A default Pipeline Data Processor.</returns>
        private static DataProcessorBase CreateGraphDataProcessor()
        {
            return new DefaultPipelineDataProcessor(LogCategory, null, null);
        }

        /// <summary>
        /// Creates a default <see cref="SmithChart"/>.
        /// </summary>
        public SmithChart()
            : this(CreateGraphDataProcessor())
        {
            // This space is intentionally blank.
        }

        /// <summary>
        /// Gets this chart's collection of <see cref="SmithPlot"/> instances.
        /// </summary>
        public SmithPlotCollection Plots
        {
            get { return GraphComponentManager.SmithPlots; }
        }

        /// <summary>
        /// Gets an enumerator for logical children added to this
        /// <see cref="SmithChart"/>. This property can be overriden in derived types
        /// to provide additional logical children that should be walked.
        /// </summary>
        protected override IEnumerator LogicalChildren
        {
            get
            {
                // Limit the life of 'logicalChildren' to this function.
                IEnumerable<object> logicalChildren =
                    new object[] { RealAxis, ImaginaryAxis }.WhereNotNull();

                return new MultiEnumerator(
                    base.LogicalChildren,
                    logicalChildren.GetEnumerator(),
                    Plots.GetEnumerator());
            }
        }

        NotifyingCollection<PlotRenderer> IRenderableGraph<PlotRenderer>.DefaultPlotRenderers
        {
            get { return DefaultPlotRenderers; }
        }

        #region Overridden Methods

        /// <summary>
        /// When overridden in a derived class, this method is invoked when the graph is loaded and the
        /// layout pass has completed.
        /// </summary>
        protected override void OnGraphLoaded()
        {
            base.OnGraphLoaded();

            // Reading the default scale observer for each dimension creates it, so the default
            // axes exist once the graph has loaded.
            foreach (Orientation dimension in QueryableGraphHelper.CoordinateDimensions)
            {
                GraphComponentManager.GetDefaultScaleObserver(dimension);
            }
        }

        /// <summary>
        /// When overriden, prepares the graph for plotting the specified data.
        /// </summary>
        /// <param name="plotData">Data to prepare for.</param>
        protected override void PrepareForData(Dictionary<int, object> plotData)
        {
            // Plots are created or checked for each data key before the data arrives, so every
            // plot index has a plot.
            GraphComponentManager.VerifyOrCreatePlots(plotData.Keys);
        }

        /// <summary>
        /// Returns the plots tested with rendered interpolation given the hit testing results and the position in the plot.
        /// </summary>
        /// <param name="hitTestResults">Hit testing results.</param>
        /// <param name="plotPoint">Position in the plot area to query.</param>
        protected override IEnumerable<IPlot> GetHitTestedPlotsWithRenderedInterpolation(IEnumerable<UIElement> hitTestResults, Point plotPoint)
        {
            return PlotHitTestHelper.GetHitTestedPlotsWithRenderedInterpolation(hitTestResults, plotPoint);
        }

        /// <summary>
        /// Returns all scales in this graph.
        /// </summary>
        public override ScaleObserverCollection AllScales
        {
            get { return GraphComponentManager.AllScales; }
        }

        /// <summary>
        /// Returns all plots in this graph.
        /// </summary>
        public override PlotObserverCollection AllPlots
        {
            get { return GraphComponentManager.AllPlots; }
        }

        /// <summary>
        /// Maps a screen position to a relative position on the <see cref="QueryableGraph"/>'s coordinate system.
        /// </summary>
        /// <param name="screenPosition">Point in screen coordinate system.</param>
        /// <returns>Relative value.</returns>
        /// <remarks>
        /// <para>
        /// Relative position is in the range [0,1] if the screen position is inside this panel.
        /// The vertical position is measured from the top of the <see cref="QueryableGraph"/>.
        /// </para>
        /// <para>If the panel does not yet have a defined size 0 is returned.</para>
        /// </remarks>
        public override Point ScreenToRelative(Point screenPosition)
        {
            return SmithCoordinateHelper.ScreenToRelative(screenPosition, GetPlotAreaSize(), true);
        }

        /// <summary>
        /// Maps a data position to a relative position.
        /// </summary>
        /// <param name="scale">Scale whose data to map from.</param>
        /// <param name="value">Data position.</param>
        /// <returns>Relative position on this <see cref="QueryableGraph"/>.</returns>
        protected override double DataToRelativeCore(IScale scale, object value)
        {
            return QueryHelper.DataToRelative(scale, value);
        }

        /// <summary>
        /// Maps a data position to a point on the panel.
        /// </summary>
        /// <param name="plot">Plot whose data to map from.</param>
        /// <param name="value">The array of position values, equal to the values found for a <see cref="PlotObserver"/>.</param>
        /// <returns>The point on this <see cref="QueryableGraph"/>.</returns>
        protected override Point DataToRelativeCore(IPlot plot, IList value)
        {
            return QueryHelper.DataToRelative(plot, value);
        }

        /// <summary>
        /// Maps a relative position using the specified scale into data coordinates.
        /// </summary>
        /// <param name="scale">The scale to use for mapping values.</param>
        /// <param name="relativeValue">Value or position along axis.</param>
        /// <returns>Data point or position.</returns>
        protected override object RelativeToDataCore(IScale scale, double relativeValue)
        {
            return QueryHelper.RelativeToData(scale, relativeValue);
        }

        /// <summary>
        /// Maps a relative position using the specified plot and this panel into data coordinates.
        /// </summary>
        /// <param name="plot">Plot to use for mapping values.</param>
        /// <param name="relativePosition">Relative point on the panel.</param>
        /// <returns>Values arrays equal to the values found for a <see cref="PlotObserver"/>.</returns>
        protected override IList RelativeToDataCore(IPlot plot, Point relativePosition)
        {
            return QueryHelper.RelativeToData(plot, relativePosition);
        }

        /// <summary>
        /// Gets the value for the given data index from the given plot.
        /// </summary>
        /// <param name="plot">The plot from which to retrieve the value.</param>
        /// <param name="dataIndex">The index for which to retrieve the value.</param>
        protected override PlotValue GetValueCore(IPlotObserver plot, int dataIndex)
        {
            return QueryHelper.GetValue(plot, dataIndex);
        }

        /// <summary>
        /// Finds the <see cref="IValue"/>s from the supplied plot within the range supplied.
        /// </summary>
        /// <param name="plot">The <see cref="IPlot"/> object from which to return values.</param>
        /// <param name="horizontalRange">The horizontal range of values to return.</param>
        /// <param name="verticalRange">The vertical range of values to return.</param>
        /// <param name="isInclusive">A Boolean value indicating whether the range should be inclusive or exclusive of the bounds.</param>
        /// <returns>
        /// A <see cref="BufferCollection" /> object containing the values found between the supplied bounds. If the
        /// plot specified is null, an empty <see cref="BufferCollection" /> is returned.  All buffers in the returned collection
        /// will have the same length as each other.
        /// </returns>
        protected override BufferCollection FindValuesCore(IPlot plot, IRange horizontalRange, IRange verticalRange, bool isInclusive)
        {
            return QueryHelper.FindValues(plot, horizontalRange, verticalRange, isInclusive);
        }

        /// <summary>
        /// Finds the <see cref="PlotValue"/>s from the supplied plots adjacent 
        /// to the supplied value along the supplied axis.
        /// </summary>
        /// <param name="plot">Plot to retrieve the values from.</param>
        /// <param name="relativeValue">Value to find nearest values to.</param>
        /// <param name="orientation">Orientation of the axis <see cref="relativeValue"/> is on.</param>
        /// <param name="isInclusive">
        /// A boolean value indicating whether values that fall on the <see cref="relativeValue"/>
        /// supplied are included in the return value.
        /// </param>
        /// <returns>
        /// One array of values that fall on or before this value, and one array of values that fall
        /// after this value. Not all instances will return two arrays.  One of the arrays will be empty.
        /// </returns>
        protected override IEnumerable<IList<PlotValue>> FindAdjacentValuesCore(IPlotObserver plot, double relativeValue, Orientation orientation,
            bool isInclusive)
        {
            return QueryHelper.FindAdjacentValues(plot, relativeValue, orientation, isInclusive);
        }

        /// <summary>
        /// Finds the <see cref="PlotValue"/>s from the supplied plots closest to the supplied
        /// point in this panel's coordinate space.
        /// </summary>
        /// <param name="plot">The plot to return values from.</param>
        /// <param name="relativePosition">The point to find the value or values nearest to.</param>
        /// <param name="isInclusive">
        /// A boolean value indicating whether values that match the <see cref="relativePosition"/>
        /// should be included in the return value.
        /// </param>
        /// <returns>
        /// The two values nearest the provided <see cref="relativePosition"/> on either side of the point.  If the
        /// supplied <see cref="relativePosition"/> is smaller or larger than all points on the plot, two of the same
        /// value will be returned.
        /// </returns>
        protected override IEnumerable<IList<PlotValue>> FindNearestAdjacentValuesCore(
            IPlotObserver plot, Point relativePosition, bool isInclusive)
        {
            return QueryHelper.FindNearestAdjacentValues(plot, relativePosition, isInclusive);
        }

        /// <summary>
        /// Finds the <see cref="PlotValue"/>s from the supplied plot closest to the supplied
        /// point in this panel's coordinate space.
        /// </summary>
        /// <param name="startingPlot">The plot to return values from.</param>
        /// <param name="relativePosition">The point to find the value or values nearest to.</param>
        /// <param name="args">
        /// A <see cref="GraphQueryArgs"/> instance containing
        /// additional parameters to this method.
        /// </param>
        /// <returns>Nearest plot value.</returns>
        protected override PlotValue FindNearestValueCore(IPlotObserver startingPlot, Point relativePosition, GraphQueryArgs args)
        {
            return QueryHelper.FindNearestValue(startingPlot, relativePosition, args);
        }

        /// <summary>
        /// Finds the <see cref="PlotValue"/>s closest to the supplied
        /// x position in plot area coordinates.
        /// </summary>
        /// <param name="axis">Axis to retrieve the plots from. If <c>null</c> uses the graph's default <see cref="IScale"/>.</param>
        /// <param name="relativeValue">Value to find values closest to.</param>
        /// <param name="args">
        /// A <see cref="GraphQueryArgs"/> instance containing
        /// additional parameters to this method.
        /// </param>
        /// <returns>Nearest plot values.</returns>
        protected override IEnumerable<PlotValue> FindNearestValuesCore(IScale axis, double relativeValue, GraphQueryArgs args)
        {
            return QueryHelper.FindNearestValues(axis, relativeValue, args);
        }

        /// <summary>
        /// Returns the <see cref="Orientation"/> for the given <see cref="IScale"/>.
        /// </summary>
        /// <param name="axis">The <see cref="IScale"/> to get the orientation for.</param>
        protected override Orientation GetOrientationCore(IScale axis)
        {
            // The scale is unwrapped first so that wrapped imaginary axes also map to Vertical;
            // every other scale is treated as Horizontal.
            return axis.Unwrap<IScale>() is SmithImaginaryAxis
                ? Orientation.Vertical
                : Orientation.Horizontal;
        }

        /// <summary>
        /// Returns all the plots on this <see cref="SmithChart"/>.
        /// </summary>
        protected override IEnumerable<IPlotObserver> GetPlotsCore(IScale axis)
        {
            return QueryHelper.GetPlots(axis);
        }

        /// <summary>
        /// Returns the default scale observer for the default <see cref="Orientation"/> method.
        /// </summary>
        /// <param name="orientation">The orientation of the scale to return.</param>
        protected override IScaleObserver GetDefaultAxisCore(Orientation orientation)
        {
            return GraphComponentManager.GetDefaultScaleObserver(orientation);
        }

        /// <summary>
        /// Retrieves the <see cref="IScale"/> used to transform
        /// the specified <see cref="IPlot"/>.
        /// </summary>
        /// <param name="plot">The <see cref="IPlot"/> for which to retrieve a scale.</param>
        /// <param name="orientation">The orientation of the scale to retrieve.</param>
        protected override IScaleObserver GetAxisCore(IPlot plot, Orientation orientation)
        {
            // Every plot shares the chart's default axes, so the plot argument has no effect on
            // which axis is returned.
            return GetDefaultAxisCore(orientation);
        }

        /// <summary>
        /// Returns the default plot observer
        /// </summary>
        protected override IPlotObserver GetDefaultPlotCore()
        {
            return GraphComponentManager.DefaultPlotObserver;
        }

        /// <summary>
        /// Returns a value indicating whether the specified scale is contained in this <see cref="QueryableGraph"/>.
        /// </summary>
        /// <param name="axis">Scale instance.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "axis")]
        protected override bool ContainsAxisCore(IScale axis)
        {
            return ContainsScaleCore(axis);
        }

        /// <summary>
        /// Returns a value indicating whether the specified scale is contained in this <see cref="QueryableGraph"/>.
        /// </summary>
        /// <param name="scale"><see cref="IScale"/> instance.</param>
        protected override bool ContainsScaleCore(IScale scale)
        {
            // Need to confirm that any scales have been created before checking.
            GraphComponentManager.UpdatePlotScales();

            return base.ContainsScaleCore(scale);
        }

        #endregion

        #region Property Changed Handlers

        private void OnPlotsCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
        {
            // SafeForEach is used because OldItems or NewItems can be absent depending on the kind
            // of collection change.
            e.OldItems.SafeForEach(item => RemoveLogicalChild(item));
            e.NewItems.SafeForEach(item => AddLogicalChild(item));
        }

        private static void OnAxisChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SmithChart graph = d.AssertType<SmithChart>();
            IScale oldAxis = e.OldValue.AssertTypeOrNull<IScale>();
            IScale newAxis = e.NewValue.AssertTypeOrNull<IScale>();

            // Setting the same axis again changes nothing, so it is never inserted twice or
            // removed while still in use.
            if (oldAxis != newAxis)
            {
                // Add new axis before removing the old so that the plot has a valid scale while it's transitioning scales.
                graph.UpdateAxes(newAxis, true);
                // Removing the old axis second means the axis collection is never left without the
                // outgoing or incoming scale while plots switch over; a null on either side is
                // ignored inside UpdateAxes.
                graph.UpdateAxes(oldAxis, false);
            }
        }

        #endregion Property Changed Handlers

        private void UpdateAxes(IScale axis, bool add)
        {
            // A null axis stands for the default axis, so there is nothing to add to or remove
            // from the logical tree.
            if (axis == null)
            {
                return;
            }

            // While the flag is set, OnScaleVisualChange returns early, so collection changes made
            // here are not reported back and handled a second time.
            using (_updatingAxes.SetFlag())
            {
                NotifyingCollection<IScale> axes = this.GraphComponentManager.SmithAxes;

                if (add)
                {
                    // Insert only once; repeated adds for an axis already present do not duplicate
                    // it in the collection or the logical tree.
                    if (!axes.Contains(axis))
                    {
                        // Inserting at index 0 puts the explicitly assigned axis ahead of scales
                        // found by other means.
                        axes.Insert(0, axis);
                        AddLogicalChild(axis);
                    }
                }
                else
                {
                    // The logical child is detached before the axis leaves the collection, the
                    // reverse of the order used when adding.
                    RemoveLogicalChild(axis);
                    axes.Remove(axis);
                }
            }
        }

        #region IDefaultDataProcessorTarget Implementation

        NationalInstruments.DataInfrastructure.Trait IDefaultDataProcessorTarget.DecomposeOption
        {
            // Chooses the Smith coordinate decomposition for the default data processor's output.
            get { return new NationalInstruments.DataInfrastructure.CoordinateSystemTrait("Smith"); }
        }

        void IDefaultDataProcessorTarget.RefreshPlots(DataInfrastructure.Primitives.IndexSet plotIndices)
        {
            ScheduleRefresh("data invalidated", plotIndices);
        }

        void IDefaultDataProcessorTarget.UpdatePlotScales(int plotIndex, IList<IScale> scales)
        {
            // The GraphComponentManageer will call UpdatePlotScales
            // when the pipeline processes the next render loop.
            GraphComponentManager.SavePlotScaleUpdate(plotIndex, scales);
        }

        void IDefaultDataProcessorTarget.UpdateMetadata(int plotIndex, ExtendedPropertyDictionary metadata)
        {
            UpdateMetadata(plotIndex, metadata);
        }

        #endregion

        #region IGraphComponentManagerTarget Implementation

        #region Pipeline and Visual stuff

        /// <summary>
        /// Creates the cache that holds processed plot data.
        /// </summary>
        internal override PlotDataCache CreateProcessedDataCache()
        {
            return PlotDataCache.Default();
        }

        protected override void ReceiveData(IReadOnlyDictionary<int, PlotData> processedData)
        {
            // Duplicate updates are cancelled before the cache is updated, so the cache only holds
            // data that is really applied.
            CancelDuplicateUpdate(processedData);

            ProcessedDataCache.Update(processedData);

            // Ensure all the plots exist based on the renderable plots
            EnsurePlotScales(GraphComponentManager, processedData.Keys);
            // Plot scales must exist before rendering; processed data can refer to plots that were
            // added after the last update.
            GraphComponentManager.UpdatePlotScales();

            // An empty batch still updates the cache and scales, but nothing is rendered and
            // DataProcessed is not raised.
            if (processedData.Count > 0)
            {
                PlotArea?.RenderPlotData(this, processedData);

                // Buffers are disposed only after PlotArea has rendered them, so processedData
                // must not be used past this point.
                BufferExtensions.DisposeAllPlotDataBuffers(BufferLifetimeOperations.BuffersAndTraits, processedData.Values);

                var args = new DataProcessedEventArgs(processedData.Keys);
                OnDataProcessed(args);
            }
        }

        /// <summary>
        /// Notifies the graph that the <see cref="DataProcessor"/>s about to be invalidated.
        /// </summary>
        bool IGraphComponentManagerTarget.BeginInvalidatePipeline()
        {
            return DataProcessor.Invalidate();
        }

        /// <summary>
        /// Notifies the graph that the <see cref="DataProcessor"/>s were just invalidated.
        /// </summary>
        void IGraphComponentManagerTarget.InvalidatePipeline(bool pipelineInvalidated)
        {
            // The non-short-circuit | means Invalidate runs even when pipelineInvalidated is
            // already true.
            if (DataProcessor.Invalidate() | pipelineInvalidated)
            {
                ScheduleRefresh("data processing invalidated");
            }
            else
            {
                // The processors were not invalidated, so reprocess all plots
                // to update any data that depends on them.
                ReprocessPlots(DataInfrastructure.Primitives.IndexSet.All, false);
            }
        }

        /// <summary>
        /// Notifies the graph that a set of plots with their associated data collection were invalidated and should be reprocessed.
        /// </summary>
        /// <param name="plotIndices">The indices of the plots that were invalidated.</param>
        void IGraphComponentManagerTarget.InvalidatePlots(DataInfrastructure.Primitives.IndexSet plotIndices)
        {
            ReprocessPlots(plotIndices, resetProcessingLevel: false);
        }

        /// <summary>
        /// Notifies the graph that the visuals of a set of plots were invalidated.
        /// </summary>
        /// <param name="plotIndices">The indices of the plots that were invalidated.</param>
        /// <param name="force">Performs a visual update of the entire plot, ignoring the level of changes that have occurred.</param>
        void IGraphComponentManagerTarget.InvalidateVisuals(DataInfrastructure.Primitives.IndexSet plotIndices, bool force)
        {
            InvalidateVisuals(plotIndices, force);
        }

        void IGraphComponentManagerTarget.OnPlotVisualChange(int plotIndex)
        {
            // The processing level is reset before scheduling so that the redraw processes this
            // plot again.
            ResetDataProcessingLevel(plotIndex);
            // The update is scheduled only when the index is newly added to the pending set, so
            // several visual changes to one plot before the update runs cause a single redraw.
            if(PendingOperation.State.Add(plotIndex))
            {
                ScheduleUpdate((Action<IndexCollection>)RedrawVisuallyChangedPlots, GraphUpdateAction.Priority.ReprocessInvalidatedPlots);
            }
        }

        #endregion // Pipeline and Visual stuff

        /// <summary>
        /// Called when the data of a scale in this <see cref="SmithChart"/> changes.
        ///</summary>
        void IGraphComponentManagerTarget.OnScaleDataChange(IScale scale, ObservedChangeEventArgs e, ChangeKinds change)
        {
            OnScaleDataChange(scale, e, change);
        }

        /// <summary>
        /// Called when a scale is attached to or detached from a descendant of this <see cref="SmithChart"/>.
        ///</summary>
        void IGraphComponentManagerTarget.OnScaleVisualChange(IScale scale, bool add)
        {
            // RealAxis and ImaginaryAxis need to be treated specially.
            // The UpdateAxes handles hooking in and out of the logical child relationship of the chart.

            // This method is also invoked when graph component managers update scales
            // on refresh ticks rather than in response to specific changes.  It can also be
            // invoked on newly discovered scales.

            // If we're currently programmatically updating some axes, skip the logic below
            if (_updatingAxes.IsSet)
            {
                return;
            }

            IScale changedAxis;
            // Scales that are already the current RealAxis or ImaginaryAxis are skipped, which
            // keeps the property callback and this handler from calling each other.
            if (scale.TryUnwrapTo(out changedAxis)
                && changedAxis != ImaginaryAxis
                && changedAxis != RealAxis)
            {
                if (add && changedAxis is SmithRealAxis)
                {
                    // A newly discovered real axis becomes RealAxis through SetCurrentValue, so
                    // existing bindings survive; OnAxisChanged then adds it to the axes.
                    this.SafeSetCurrentValue(RealAxisProperty, changedAxis);
                }
                else if (add && changedAxis is SmithImaginaryAxis)
                {
                    this.SafeSetCurrentValue(ImaginaryAxisProperty, changedAxis);
                }
                else
                {
                    // Removals, and added scales that are neither real nor imaginary axes, go
                    // straight to the axes collection and the logical tree.
                    UpdateAxes(changedAxis, add);
                }
            }
        }

        #region Custom ScriptSupport code

        /// <summary>
        /// Signals that initialization is starting.
        /// </summary>
        public override void BeginInit()
        {
            base.BeginInit();
            ((ISupportInitialize)Plots).BeginInit();
        }

        /// <summary>
        /// Signals that initialization is complete.
        /// </summary>
        public override void EndInit()
        {
            ((ISupportInitialize)Plots).EndInit();
            base.EndInit();
        }

        #endregion

        #endregion
    }
}
