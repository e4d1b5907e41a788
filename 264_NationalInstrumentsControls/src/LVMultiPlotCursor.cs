namespace NationalInstruments.Controls
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Collections.ObjectModel;
    using global::System.Collections.Specialized;
    using global::System.ComponentModel;
    using global::System.Diagnostics;
    using global::System.Diagnostics.CodeAnalysis;
    using global::System.Linq;
    using global::System.Windows;
    using global::System.Windows.Controls;
    using global::System.Windows.Input;
    using global::System.Windows.Media;
    using global::NationalInstruments.Controls.Data;
    using global::NationalInstruments.Controls.Internal;
    using global::NationalInstruments.Controls.Primitives;
    using global::NationalInstruments.Controls.Rendering;
    using global::NationalInstruments.DataInfrastructure;
    using global::NationalInstruments.Restricted;

    /// <summary>
    /// Represents a cursor that works in coordination with <see cref="LVMultiPlotCursor"/> to
    /// report multiple values from multiple plots.
    /// </summary>
    /// <seealso cref="CursorBase"/>
    [SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly"), SuppressMessage("Microsoft.Design", "CA1035:ICollectionImplementationsHaveStronglyTypedMembers")]
    public class LVMultiPlotCursor : MultiPlotCursor, INotifyPropertyChanged
    {
        /// <summary>
        /// Identifies the <see cref="HorizontalCrosshairLength"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HorizontalCrosshairLengthProperty = DependencyProperty.Register(
            nameof(HorizontalCrosshairLength),
            typeof(double),
            typeof(LVMultiPlotCursor),
            new PropertyMetadata(double.PositiveInfinity, CursorBase.OnVisualPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="VerticalCrosshairLength"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty VerticalCrosshairLengthProperty = DependencyProperty.Register(
            nameof(VerticalCrosshairLength),
            typeof(double),
            typeof(LVMultiPlotCursor),
            new PropertyMetadata(double.PositiveInfinity, CursorBase.OnVisualPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="WatchablePlots"/> dependency property.
        /// </summary>
        private static readonly DependencyPropertyKey WatchablePlotsPropertyKey = DependencyProperty.RegisterReadOnly(nameof(WatchablePlots), typeof(IEnumerable<WatchablePlotEntry>), typeof(LVMultiPlotCursor), new PropertyMetadata(Enumerable.Empty<WatchablePlotEntry>()));

        /// <summary>
        /// Identifies the <see cref="WatchablePlots"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty WatchablePlotsProperty = WatchablePlotsPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="Value"/> dependency property.
        /// </summary>
        private static readonly DependencyPropertyKey ValuePropertyKey = DependencyProperty.RegisterReadOnly(nameof(Value), typeof(IList), typeof(LVMultiPlotCursor), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="Value"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = ValuePropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="IsExpanded"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register(
            nameof(IsExpanded),
            typeof(bool),
            typeof(LVMultiPlotCursor),
            new PropertyMetadata(true));

        /// <summary>
        /// Identifies the <see cref="SnapToWatchedPlotsOnly"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SnapToWatchedPlotsOnlyProperty = DependencyProperty.Register(
            nameof(SnapToWatchedPlotsOnly),
            typeof(bool),
            typeof(LVMultiPlotCursor),
            new PropertyMetadata(true, SnapToWatchedPlotsOnlyChanged));

        /// <summary>
        /// Identifies the <see cref="HorizontalCursor"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HorizontalCursorProperty = DependencyProperty.Register(
            nameof(HorizontalCursor),
            typeof(global::System.Windows.Input.Cursor),
            typeof(LVMultiPlotCursor),
            new PropertyMetadata(Cursors.SizeNS));

        /// <summary>
        /// Identifies the <see cref="VerticalCursor"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty VerticalCursorProperty = DependencyProperty.Register(
            nameof(VerticalCursor),
            typeof(global::System.Windows.Input.Cursor),
            typeof(LVMultiPlotCursor),
            new PropertyMetadata(Cursors.SizeWE));

        /// <summary>
        /// Identifies the <see cref="VerticalScale"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty VerticalScaleProperty = DependencyProperty.Register(
            nameof(VerticalScale),
            typeof(IScale),
            typeof(LVMultiPlotCursor),
            new PropertyMetadata(null, VerticalScaleChanged));

        private static readonly RenderTargetOptionsCreator _mouseTargetOptionsCreator = new RenderTargetOptionsCreator();
        private static readonly RenderTargetOptionsCreator _mouseHorizontalCrosshairOptionsCreator = new RenderTargetOptionsCreator();
        private static readonly RenderTargetOptionsCreator _mouseVerticalCrosshairOptionsCreator = new RenderTargetOptionsCreator();
        private static readonly RenderTargetOptionsCreator _displayOptionsCreator = new RenderTargetOptionsCreator();

        private readonly List<DependencyPropertyListener> _watchedPlotLabelDependencyPropertyListeners = new List<DependencyPropertyListener>();
        private IScaleObserver _actualVerticalScaleBackingField;
        private double _secondRelativeValueBackingField = 0.5;
        private readonly ScopedFlag _coercingValuePresenter = new ScopedFlag("Coercing LV MPC ValuePresenter property");
        private readonly List<IScaleObserver> _axesBeingListenedTo = new List<IScaleObserver>();
        private bool _isParented;

        // Plot observers and label dependency property listeners and handlers
        private KeyValuePair<PlotsToSearch, ICollection<IPlot>> _watchedPlotsCache;
        static LVMultiPlotCursor()
        {
            var defaultStyleKeyProperty = new FrameworkPropertyMetadata(typeof(LVMultiPlotCursor));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LVMultiPlotCursor), defaultStyleKeyProperty);
            InitializeType();
        }

        private static void InitializeType()
        {
            ValuePresenterProperty.AddOwner(
                typeof(LVMultiPlotCursor),
                new PropertyMetadata(ValuePresenterProperty.DefaultMetadata.DefaultValue, ValuePresenterChanged));

            // This cursor defaults to the area-aware interpolation instead of the base mode.
            InterpolationProperty.OverrideMetadata(typeof(LVMultiPlotCursor),
                                                   new UIPropertyMetadata(ReportWithAreaMode.Instance));

            _mouseTargetOptionsCreator
                .AddProperty(RenderTargetOptionsProperty.Cursor, CursorProperty)
                .AddProperty(RenderTargetOptionsProperty.StrokeThickness, CursorBase.HitTestCrosshairThicknessProperty)
                .AddProperty(RenderTargetOptionsProperty.ZIndex, CursorBase.ZIndexProperty)
                .AddValue(RenderTargetOptionsProperty.StrokeStartLineCap, PenLineCap.Square)
                .AddValue(RenderTargetOptionsProperty.StrokeEndLineCap, PenLineCap.Square);

            _mouseHorizontalCrosshairOptionsCreator
                .AddProperty(RenderTargetOptionsProperty.Cursor, HorizontalCursorProperty)
                .AddProperty(RenderTargetOptionsProperty.StrokeThickness, CursorBase.HitTestCrosshairThicknessProperty)
                .AddProperty(RenderTargetOptionsProperty.ZIndex, CursorBase.ZIndexProperty)
                .AddValue(RenderTargetOptionsProperty.StrokeStartLineCap, PenLineCap.Square)
                .AddValue(RenderTargetOptionsProperty.StrokeEndLineCap, PenLineCap.Square);

            _mouseVerticalCrosshairOptionsCreator
                .AddProperty(RenderTargetOptionsProperty.Cursor, VerticalCursorProperty)
                .AddProperty(RenderTargetOptionsProperty.StrokeThickness, CursorBase.HitTestCrosshairThicknessProperty)
                .AddProperty(RenderTargetOptionsProperty.ZIndex, CursorBase.ZIndexProperty)
                .AddValue(RenderTargetOptionsProperty.StrokeStartLineCap, PenLineCap.Square)
                .AddValue(RenderTargetOptionsProperty.StrokeEndLineCap, PenLineCap.Square);

            _displayOptionsCreator
                .AddProperty(RenderTargetOptionsProperty.Fill, TargetBrushProperty)
                .AddProperty(RenderTargetOptionsProperty.Stroke, CursorBase.CrosshairBrushProperty)
                .AddProperty(RenderTargetOptionsProperty.StrokeDashArray, CursorBase.CrosshairDashArrayProperty)
                .AddProperty(RenderTargetOptionsProperty.StrokeThickness, CursorBase.CrosshairThicknessProperty)
                .AddProperty(RenderTargetOptionsProperty.ZIndex, CursorBase.ZIndexProperty)
                .AddValue(RenderTargetOptionsProperty.IsHitTestVisible, false)
                .AddValue(RenderTargetOptionsProperty.SnapsToDevicePixels, true)
                .AddValue(RenderTargetOptionsProperty.StrokeStartLineCap, PenLineCap.Square)
                .AddValue(RenderTargetOptionsProperty.StrokeEndLineCap, PenLineCap.Square);
        }

        private sealed class ReportWithAreaMode : InterpolationMode
        {
            public static readonly ReportWithAreaMode Instance = new ReportWithAreaMode();
            public override string Name => "ReportWithArea";

            protected override Interpolator GetValueInterpolatorCore(IPlotObserver plot) =>
                Interpolator.Discover(plot) ??
                TryGetAreaInterpolator(plot);

            private static Interpolator TryGetAreaInterpolator(IPlotObserver plot)
            {
                return TryGetAreaInterpolator(plot.TryUnwrapTo<IRenderablePlot>()?.ActualRenderer);
            }

            private static Interpolator TryGetAreaInterpolator(PlotRenderer renderer)
            {
                if (renderer is AreaPlotRenderer)
                {
                    return Interpolator.Linear;
                }
                var group = renderer as PlotRendererGroup;
                var subRenderers = group?.PlotRenderers ?? Enumerable.Empty<PlotRenderer>();
                // Renderer groups are searched recursively, and the first area renderer found
                // decides.
                return subRenderers.Select(TryGetAreaInterpolator).FirstOrDefault(r => r != null);
            }
        }

        /// <summary>
        /// Gets or sets the length, in device-independent units, of the horizontal crosshair
        /// displayed at the center of the cursor.
        /// </summary>
        /// <value>
        /// The length, in device-independent units, of the horizontal crosshair displayed at the
        /// center of the cursor. The default is positive infinity, which draws a line that spans
        /// the graph.
        /// </value>
        public double HorizontalCrosshairLength
        {
            get => (double)GetValue(HorizontalCrosshairLengthProperty);
            set => SetValue(HorizontalCrosshairLengthProperty, value);
        }

        /// <summary>
        /// Gets or sets the length, in device-independent units, of the vertical crosshair
        /// displayed at the center of the cursor.
        /// </summary>
        /// <value>
        /// The length, in device-independent units, of the vertical crosshair displayed at the
        /// center of the cursor. The default is positive infinity, which draws a line that spans
        /// the graph.
        /// </value>
        public double VerticalCrosshairLength
        {
            get => (double)GetValue(VerticalCrosshairLengthProperty);
            set => SetValue(VerticalCrosshairLengthProperty, value);
        }

        /// <summary>
        /// Gets the list of watchable plots.
        /// </summary>
        /// <remarks>
        /// If the property value is null, none of the plots are watched.
        /// </remarks>
        /// <value>The list of plots.</value>
        public IEnumerable<WatchablePlotEntry> WatchablePlots
        {
            get => (IEnumerable<WatchablePlotEntry>)GetValue(WatchablePlotsProperty);
            private set => SetValue(WatchablePlotsPropertyKey, value);
        }

        /// <summary>
        /// Gets the value of the nearest data point.
        /// </summary>
        /// <value>
        /// The value of the data point nearest to the logical center of the cursor.
        /// </value>
        public IList Value
        {
            get => (IList)GetValue(ValueProperty);
            private set => SetValue(ValuePropertyKey, value);
        }

        /// <summary>
        /// Gets or sets whether the watched plots list is expanded.
        /// </summary>
        /// <value>
        /// Whether the watched plots list is expanded.
        /// </value>
        public bool IsExpanded
        {
            get => (bool)GetValue(IsExpandedProperty);
            set => SetValue(IsExpandedProperty, value);
        }

        /// <summary>
        /// Gets or sets whether this cursor snaps only to its watched plots, or to any plot.
        /// </summary>
        /// <remarks>
        /// Only applicable if <see cref="CursorBase.SnapToData"/> is <see langword="true" />
        /// </remarks>
        /// <value>
        /// <see langword="true"/> if this cursor snaps only to its watched plots; otherwise,
        /// <see langword="false"/>. The default is <see langword="true"/>.
        /// </value>
        public bool SnapToWatchedPlotsOnly
        {
            get => (bool)GetValue(SnapToWatchedPlotsOnlyProperty);
            set => SetValue(SnapToWatchedPlotsOnlyProperty, value);
        }

        private static void SnapToWatchedPlotsOnlyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var cursor = (LVMultiPlotCursor)d;
            cursor.OnSnapToWatchedPlotsOnlyChanged();
        }

        /// <summary>
        /// Provides a Cursor object that will be rendered when the horizontal component is hit tested.
        /// </summary>
        /// <value>
        /// A Cursor object that shows when the mouse is in the rendering's hit-test area.
        /// </value>
        public global::System.Windows.Input.Cursor HorizontalCursor
        {
            get => (global::System.Windows.Input.Cursor)GetValue(HorizontalCursorProperty);
            set => SetValue(HorizontalCursorProperty, value);
        }

        /// <summary>
        /// Provides a Cursor object that will be rendered when the vertical component is hit tested.
        /// </summary>
        /// <value>
        /// A Cursor object that shows when the mouse is in the rendering's hit-test area.
        /// </value>
        public global::System.Windows.Input.Cursor VerticalCursor
        {
            get => (global::System.Windows.Input.Cursor)GetValue(VerticalCursorProperty);
            set => SetValue(VerticalCursorProperty, value);
        }

        /// <summary>
        /// Gets or sets which axis to follow with the vertical portion of the crosshair.
        /// </summary>
        /// <value>If <see langword="null"/> or set to an <see cref="IScale"/> not in the same
        /// group as <see cref="CursorBase.Axis"/>, the first <see cref="IScale"/>
        /// such that the following are both <see langword="true"/> and
        /// <see cref="CursorBase.Axis"/> are both <see langword="true"/>:
        /// <list type="bullet">
        /// <item>
        /// <description> <see cref="IScale.IsVisible"/> is <see langword="true"/></description>
        /// </item>
        /// <item>
        /// <description>
        /// the graph's <see cref="IQueryableGraph.GetOrientation"/> returns
        /// the opposite of <see cref="CursorBase.Axis"/>'s orientation.
        /// </description>
        /// </item>
        /// </list>
        /// Or if <see cref="CursorBase.Axis"/> is also <see langword="null"/>,
        /// the cursor displays the horizontal portion of the crosshair only.
        /// </value>
        public IScale VerticalScale
        {
            get => (IScale)GetValue(VerticalScaleProperty);
            set => SetValue(VerticalScaleProperty, value);
        }

        private static void VerticalScaleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var cursor = (LVMultiPlotCursor)d;
            cursor.OnVerticalScaleChanged();
        }

        private RenderTargetOptions MouseTargetOptions
        {
            get
            {
                if (ReferenceEquals(_privateBackingFieldForProperty_MouseTargetOptions, null))
                {
                    // The target drags in both dimensions. The horizontal line drags only Y and
                    // the vertical line only X, which OnDragMoveCore reads back from the context.
                    _privateBackingFieldForProperty_MouseTargetOptions = _mouseTargetOptionsCreator.CreateOptions(this, GetRenderTargetOptionsMouseCallbacks(SearchDimensions.Horizontal | SearchDimensions.Vertical));
                }
                return _privateBackingFieldForProperty_MouseTargetOptions;
            }
            set
            {
                if (!EqualityComparer<RenderTargetOptions>.Default.Equals(_privateBackingFieldForProperty_MouseTargetOptions, value))
                {
                    var oldValue = _privateBackingFieldForProperty_MouseTargetOptions;
                    _privateBackingFieldForProperty_MouseTargetOptions = value;
                }
            }
        }
        private RenderTargetOptions _privateBackingFieldForProperty_MouseTargetOptions;

        private RenderTargetOptions MouseHorizontalOptions
        {
            get
            {
                if (ReferenceEquals(_privateBackingFieldForProperty_MouseHorizontalOptions, null))
                {
                    _privateBackingFieldForProperty_MouseHorizontalOptions = _mouseHorizontalCrosshairOptionsCreator.CreateOptions(this, GetRenderTargetOptionsMouseCallbacks(SearchDimensions.Vertical));
                }
                return _privateBackingFieldForProperty_MouseHorizontalOptions;
            }
            set
            {
                if (!EqualityComparer<RenderTargetOptions>.Default.Equals(_privateBackingFieldForProperty_MouseHorizontalOptions, value))
                {
                    var oldValue = _privateBackingFieldForProperty_MouseHorizontalOptions;
                    _privateBackingFieldForProperty_MouseHorizontalOptions = value;
                }
            }
        }
        private RenderTargetOptions _privateBackingFieldForProperty_MouseHorizontalOptions;

        private RenderTargetOptions MouseVerticalOptions
        {
            get
            {
                if (ReferenceEquals(_privateBackingFieldForProperty_MouseVerticalOptions, null))
                {
                    _privateBackingFieldForProperty_MouseVerticalOptions = _mouseVerticalCrosshairOptionsCreator.CreateOptions(this, GetRenderTargetOptionsMouseCallbacks(SearchDimensions.Horizontal));
                }
                return _privateBackingFieldForProperty_MouseVerticalOptions;
            }
            set
            {
                if (!EqualityComparer<RenderTargetOptions>.Default.Equals(_privateBackingFieldForProperty_MouseVerticalOptions, value))
                {
                    var oldValue = _privateBackingFieldForProperty_MouseVerticalOptions;
                    _privateBackingFieldForProperty_MouseVerticalOptions = value;
                }
            }
        }
        private RenderTargetOptions _privateBackingFieldForProperty_MouseVerticalOptions;

        private RenderTargetOptions DisplayOptions
        {
            get
            {
                if (ReferenceEquals(_privateBackingFieldForProperty_DisplayOptions, null))
                {
                    _privateBackingFieldForProperty_DisplayOptions = _displayOptionsCreator.CreateOptions(this);
                }
                return _privateBackingFieldForProperty_DisplayOptions;
            }
            set
            {
                if (!EqualityComparer<RenderTargetOptions>.Default.Equals(_privateBackingFieldForProperty_DisplayOptions, value))
                {
                    var oldValue = _privateBackingFieldForProperty_DisplayOptions;
                    _privateBackingFieldForProperty_DisplayOptions = value;
                }
            }
        }
        private RenderTargetOptions _privateBackingFieldForProperty_DisplayOptions;

        /// <summary>
        /// Initializes a new instance of the <see cref="LVMultiPlotCursor"/> class.
        /// </summary>
        public LVMultiPlotCursor()
        {
            // The watched-plot label listeners are dropped on unload and rebuilt on the next
            // WatchedPlots access.
            Unloaded += OnUnloaded;

            // Create a LV MPC specific value's presenter, containing
            // various instances of the delegating formatter.
            //
            // The LVMPC sits on top of X and Y axes both for the value reporter.
            // Use of our special formatter allows us to vary the formatting for
            // X or Y axes.  We'll just use a default beforehand that's the same
            // as what CursorBase.ValuePresenterProperty defaults to.
            var axisPresenterX = new AxisDelegatingFormatter(monitorScale: true) { ShortFormat = "F2" };
            var axisPresenterY = new AxisDelegatingFormatter(monitorScale: true) { ShortFormat = "F2" };
            var defaultPresenter = new AxisDelegatingFormatter(monitorScale: false) { ShortFormat = "F2" };

            ValueFormatterGroup defaultValuePresenter = new ValueFormatterGroup
            {
                DefaultFormatter = defaultPresenter,
                ValueFormatters = new ValueFormatterCollection
                {
                    axisPresenterX,
                    axisPresenterY
                }
            };

            // We're in the FEC constructor, so can't use BCL methods.
            this.SetInitialFreezableValue(ValuePresenterProperty, defaultValuePresenter);
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            ClearWatchedPlotsCache();
        }

        /// <summary>
        /// Gets a value indicating whether this instance is parented.
        /// </summary>
        /// <value>The value to indicate whether this instance is parented.</value>
        public bool IsParented
        {
            get => _isParented;
            private set
            {
                _isParented = value;
                OnPropertyChanged(nameof(IsParented));
            }
        }

        /// <summary>
        /// Gets or sets whether this cursor snaps only to its watched plots, or to any plot.
        /// </summary>
        /// <value>CursorSnapBehaviorSetting.SnapToWatchedPlots</value>
        public CursorSnapBehaviorSetting SnapMode
        {
            get
            {
                if (!SnapToData)
                {
                    return CursorSnapBehaviorSetting.FreePosition;
                }
                if (SnapToWatchedPlotsOnly)
                {
                    return CursorSnapBehaviorSetting.SnapToWatchedPlots;
                }
                return CursorSnapBehaviorSetting.SnapToAnyPlot;
            }

            set
            {
                switch (value)
                {
                    case CursorSnapBehaviorSetting.FreePosition:
                        SnapToData = false;
                        break;
                    case CursorSnapBehaviorSetting.SnapToAnyPlot:
                        SnapToData = true;
                        // The watched-only flag is written only when snapping is on. FreePosition
                        // keeps it, so snapping again restores the previous sub-mode.
                        SnapToWatchedPlotsOnly = false;
                        break;
                    case CursorSnapBehaviorSetting.SnapToWatchedPlots:
                        SnapToData = true;
                        SnapToWatchedPlotsOnly = true;
                        break;
                    default:
                        Debug.Assert(false, $"Unrecognized CursorPlotSnapModeSetting: {value}");
                        break;
                }
                // The watchable list and axis listeners depend on snap mode, so both are refreshed
                // after any assignment, including an unchanged one.
                UpdateWatchablePlots(false);
                OnPropertyChanged(nameof(AllowablePlots));
            }
        }

        /// <summary>
        /// Builds the allowable plot list from the plots we are watching.
        /// </summary>
        public void RebuildAllowablePlots(ICollection<IPlot> watchedPlots)
        {
            // The first watched plot decides the primary axis. Axis is reassigned when it differs,
            // or when it was only chosen automatically.
            if (GraphParent != null && ActualAxis != null)
            {
                var activePlot = watchedPlots.FirstOrDefault();
                if (activePlot != null && GraphParent.ContainsPlot(activePlot))
                {
                    var firstPlotXAxis = GraphParent.GetAxis(activePlot, Orientation.Horizontal);
                    if (!firstPlotXAxis.Equals(ActualAxis) || Axis == null)
                    {
                        this.Axis = firstPlotXAxis;
                    }
                }
            }

            int[] indices;
            // Without a graph every watched index is kept, since nothing can be checked.
            if (GraphParent == null)
            {
                // We're in a disconnected state, can't watch nearest plots, since SnapMode won't
                // let you do that at all.
                // This cursor can't find _any_ values, no matter what.
                indices = watchedPlots.Select(plot => plot.Index).ToArray();
            }
            else
            {
                var xAxisFilter = ActualAxis?.UnwrapObserver();
                // With a graph, plots not in the graph or on another horizontal axis are dropped.
                // A null axis filter keeps all plots in the graph.
                indices = watchedPlots.Where(plot => GraphParent.ContainsPlot(plot) && (xAxisFilter == null || GraphParent.GetAxis(plot, Orientation.Horizontal).Equals(xAxisFilter))).Select(plot => plot.Index).ToArray();
            }
            AllowablePlots = new TopLevelPlotsToSearch(indices);
        }

        /// <summary>
        /// Gets a collection of plots that the cursor watches to calculate its value(s) from.
        /// </summary>
        public ICollection<IPlot> WatchedPlots
        {
            get
            {
                PlotsToSearch allowablePlots = AllowablePlots;
                // The cache is keyed by the AllowablePlots instance, not its contents.
                // RebuildAllowablePlots always creates a new instance, so every rebuild refreshes
                // the cache even if the indices are the same.
                if (ReferenceEquals(_watchedPlotsCache.Key, allowablePlots))
                {
                    return _watchedPlotsCache.Value;
                }
                if (GraphParent == null)
                {
                    // Without a parent an empty array is returned and nothing is cached, so the
                    // next access after parenting builds the list.
                    return Default<IPlotObserver>.EmptyArray;
                }
                // Clearing first unhooks label listeners on the old plot set before new ones are
                // attached.
                ClearWatchedPlotsCache();
                return CreateWatchedPlotsCache(allowablePlots);
            }
        }

        /// <inheritdoc/>
        protected override Point GetScreenPositionCore()
        {
            return GraphParent.RelativeToScreen(RelativeCenter);
        }

        /// <inheritdoc/>
        /// <exception cref="DataException">The current graph does not support setting the
        /// relative value.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="screenPosition"/> is not
        /// a special value.</exception>
        protected override void SetScreenPositionCore(Point screenPosition)
        {
            DalneLix.NotSpecialValue(screenPosition.X.GuardParam(nameof(screenPosition)));
            DalneLix.NotSpecialValue(screenPosition.Y.GuardParam(nameof(screenPosition)));
            var relativeValue = GraphParent.ScreenToRelative(screenPosition);
            UpdateFromRelativeValueChange(relativeValue, SearchDimensions.Horizontal | SearchDimensions.Vertical);
        }

        /// <summary>
        /// Sets the cursor data values.
        /// </summary>
        /// <param name="dataValue">The list of values.</param>
        /// <remarks>
        /// This method causes the cursor to follow the main axis only. If you listen to the
        /// <see cref="CursorBase.PositionChanged"/> event you may receive several events;
        /// however, this method does not change the position along the second axis.
        /// </remarks>
        public void SetDataPosition(IList dataValue)
        {
            // Null or empty lists are ignored, leaving the position unchanged.
            if (dataValue != null && dataValue.Count > 0)
            {
                SetValueInternal(dataValue);
                // False makes the update map the new data value to position instead of using the
                // relative value.
                UpdateFromDataChange(false);
            }
        }

        /// <summary>
        /// Retrieves the relative position of the cursor.
        /// </summary>
        /// <returns>A relative position.</returns>
        public Point GetRelativePosition()
        {
            return RelativeCenter;
        }

        /// <summary>
        /// Sets the relative position of the cursor.
        /// </summary>
        /// <param name="relativePosition">The relative position.</param>
        /// <remarks>
        /// This method causes the cursor to select the nearest plot to this position if
        /// <see cref="LVMultiPlotCursor.SnapToWatchedPlotsOnly"/> is <see langword="true" />.
        /// </remarks>
        public void SetRelativePosition(Point relativePosition)
        {
            UpdateFromRelativeValueChange(relativePosition, SearchDimensions.Horizontal | SearchDimensions.Vertical);
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <inheritdoc/>
        protected override void OnAllowablePlotsChangedCore()
        {
            base.OnAllowablePlotsChangedCore();
            OnPropertyChanged(nameof(WatchedPlots));
            UpdateWatchablePlots(false);
            OnInvalidated(RenderInvalidatedEventArgs.VisualChange);
        }

        /// <inheritdoc/>
        protected override void OnParentRegistered()
        {
            // A digital graph cannot snap to watched plots. The mode is switched before base
            // registration so the base sees the final mode.
            if (GraphParent is IDigitalGraph && SnapMode == CursorSnapBehaviorSetting.SnapToWatchedPlots)
            {
                SnapMode = CursorSnapBehaviorSetting.SnapToAnyPlot;
            }

            base.OnParentRegistered();

            // The cache may hold plots from a former parent, so it is discarded before the
            // watchable list is built.
            ClearWatchedPlotsCache();
            UpdateWatchablePlots(false);

            if (GraphParent != null)
            {
                RebuildAllowablePlots(WatchedPlots);
                // Subscribed only while parented. OnParentUnregistered removes the handler from
                // the same collection.
                GraphParent.AllPlots.CollectionChanged += GraphParentPlotsCollectionChanged;
            }
            IsParented = true;
        }

        /// <inheritdoc/>
        protected override void OnParentUnregistered(IQueryableGraph oldParent)
        {
            base.OnParentUnregistered(oldParent);

            if (oldParent != null)
            {
                oldParent.AllPlots.CollectionChanged -= GraphParentPlotsCollectionChanged;
            }

            // Setting null also detaches the Change handler from the old vertical scale.
            ActualVerticalScale = null;
            UpdateAxisListeners();

            IsParented = false;
        }

        /// <inheritdoc/>
        protected override void OnSnapToDataChangedCore()
        {
            base.OnSnapToDataChangedCore();
            UpdateAxisListeners();
            OnPropertyChanged(nameof(SnapMode));
            OnInvalidated(RenderInvalidatedEventArgs.VisualChange);
        }

        internal void OnDragMoveCoreForTesting(Point updatedCursorRelativePosition, object context)
        {
            OnDragMoveCore(updatedCursorRelativePosition, context);
        }

        /// <inheritdoc/>
        protected override void OnDragMoveCore(Point updatedCursorRelativePosition, object context)
        {
            // A context that is not a SearchDimensions, such as a drag with no mouse options,
            // falls back to both dimensions.
            var searchDimensions = context as SearchDimensions?;
            UpdateFromRelativeValueChange(updatedCursorRelativePosition, searchDimensions ?? SearchDimensions.Horizontal | SearchDimensions.Vertical);
        }

        internal override void UpdateFromRelativeValueChange(double targetRelativeValue)
        {
            Point targetRelativePosition;
            SearchDimensions searchDimensions;
            if (Orientation.IsVertical())
            {
                // We want to keep the vertical position the same and change the horizontal.
                targetRelativePosition = new Point(targetRelativeValue, 0);
                searchDimensions = SearchDimensions.Horizontal;
            }
            else
            {
                // We want to keep the horizontal position the same and change the vertical.
                targetRelativePosition = new Point(0, targetRelativeValue);
                searchDimensions = SearchDimensions.Vertical;
            }

            UpdateFromRelativeValueChange(targetRelativePosition, searchDimensions);
        }

        private object GetSecondAxisDataValue()
        {
            // This is the index opposite the one SetValueInternal treats as primary: 1 for a
            // vertical cursor, 0 otherwise. It yields null when Value is null or too short.
            var axis = Orientation.IsVertical() ? 1 : 0;
            return (axis < Value?.Count) ? Value?[axis] : null;
        }

        internal override void UpdateFromDataChange(bool useRelativeValue)
        {
            if (InvalidAxis)
            {
                return;
            }

            object axisValue = AxisValue;
            if (axisValue == null)
            {
                // Without a data value there is nothing to map, so the current relative position
                // is used instead.
                useRelativeValue = true;
            }

            // When no axis value exists (typically at startup) we must use the relative value,
            // since there's no data to look up. Otherwise, we always use the data value and
            // update the relative value appropriately.
            if (!useRelativeValue)
            {
                // Data drives position here, so relative values are recomputed from data before
                // the graph is queried.
                UpdateRelativeCenterFromData();
            }

            IList<LVCursorPlotValue> values;
            try
            {
                // Snap-to-any asks only along X from the default plot, while watched mode searches
                // the allowed plots with interpolation.
                if (SnapMode == CursorSnapBehaviorSetting.SnapToAnyPlot)
                {
                    // Ask the parent where we just intersected with its primary plot
                    // and whether there's anything else nearby.
                    var q = GraphQueryArgs.Create(TopLevelPlotsToSearch.AnyTopLevelPlot, SearchDimensions.Horizontal, SearchDirections.ForwardAndReverse);
                    var plotValue = GraphParent.FindNearestValue(GraphParent.GetDefaultPlot(), RelativeCenter, q);

                    values = plotValue == null
                        ? Default<LVCursorPlotValue>.EmptyArray
                        : new[] { LVCursorPlotValue.Create(plotValue) };
                }
                else
                {
                    var q = GraphQueryArgs.Create(AllowablePlots, SearchDimensions.Horizontal, SearchDirections.ForwardAndReverse, Interpolation);
                    values = FindNearestWatchedValues(ActualAxis, RelativeValue, q);
                }
            }
            catch (ArgumentException)
            {
                // Our containing graph's already gone, so skip this cursor
                // shift update.  This can happen with nested cursors being:
                //   a) unparented on WinForms and
                //   b) receiving an axis change event (directly set, or child axis
                //      re-parented away)

                return;
            }

            // Same DigitalState filter as the drag path, so both update routes agree on which
            // values count.
            values = values.Where(plotValue => plotValue.Value.Count != 2 || !(plotValue.Value[1] is DigitalState)).ToList();

            if (SnapToData && values.Count > 0)
            {
                // Take the _exact_ position of the value from the graph.  If snapping is turned
                // off, we may not be on the exact center position, which is why we don't apply
                // this position when snapping to data is off.
                RelativeCenter = values[0].GetRelativePosition();
                if (values.Count >= 2)
                {
                    // In this case, we had multiple plots with similar relative positions, but
                    // these plots may have different values.  Best example of this is the zoomed
                    // out view of a histogram, where adjacent bins have approximately the same
                    // relative X position but different values.
                    // So, in this case, we should use the value of the closest plot, which
                    // SnapMode.SnapToAnyPlot guarantees will be first in the list.
                    SetValueInternal(values[0].Value[0]);
                }
                else
                {
                    SetValueInternal(values[0].Value);
                }
            }
            else
            {
                // In this case, we're either not snapping to data, or there was no underlying data (requirement),
                // so use the data value and update the relative value appropriately.
                if (useRelativeValue)
                {
                    // The primary data value is taken from the relative position so a free cursor
                    // reports where it sits.
                    axisValue = GetAxisDataValueFromRelativeValue(ActualAxis, RelativeValue);
                }

                if (values.Count == 1 && values[0].Value.Count == 2)
                {
                    // Three possible cases to be here:
                    //   1) 2D renderer + XVsT or XYMap graph type, so we need to use Y data from the
                    //      graph, and update our Y relative position, if we're close enough.
                    //   2) 1D renderer + XVsT or XYMap graph type, should never happen due to
                    //      SnapMode.FreePosition restriction.
                    //   3) 1D renderer + XY graph type. This is what DAQ expects that's different
                    //      from LV but for backwards compatibility we'll support it, since
                    //      there's not a plot to get a Y value from.
                    //
                    //  For (1): we can still use the current relative position of the Y axis, since the
                    //      2D renderer is going to keep us around the right place.
                    //  For (3): we must use the current relative position of the Y axis. Since the
                    //      2D data isn't valid anyway, we know the only option is that the user
                    //      set the position and our relative position will be correct.
                    SetValueInternal(axisValue, values[0].Value[1]);
                    RelativeCenter = GraphParent.DataToRelative(values[0].PlotObserver, Value);
                }
                else if (values.Count <= 1)
                {
                    // Three cases, as above for 1 & Y, since the above check was only for
                    // when we knew data existed there.
                    // Case 2 happens when a function is following an XYMap type of graph,
                    // where we have no plot values to get from.
                    // Case 3 would be when following a XVsT or XY graph type (not an XYMap
                    // type of graph), since this is pre-PBS when we didn't get plot values
                    // for the Y axis in XVsT and XY graphs.
                    //
                    // In both cases, just update the second axis' position, if we have one.
                    // Don't use the relative value if we're in case 2, since we want to let
                    // the graph's real data keep us there (if that's where it knows about us).
                    // (Whereas if we're on X, we're supposed to update based on X-axis movement.)
                    var secondaryData = GetSecondAxisDataValue();
                    // The secondary value is recomputed from position when forced or when Value
                    // has no second entry.
                    if (useRelativeValue || secondaryData == null)
                    {
                        secondaryData = GetAxisDataValueFromRelativeValue(ActualVerticalScale, SecondRelativeValue);
                    }
                    SetValueInternal(axisValue, secondaryData);
                }
                else
                {
                    // SCA is being kind to us and adding extra plot entries, meaning we should
                    // relay them as-is.
                    SetValueInternal(axisValue);
                }
            }

            // Same free-position placeholder as the drag path, so consumers of Values always find
            // at least one entry when Value is set.
            if (values.Count == 0 && Value != null)
            {
                values.Add(GetFreePositionPlotValue());
            }

            Values = values;
            OnInvalidated(RenderInvalidatedEventArgs.PositionalChange);
            OnPositionChanged(EventArgs.Empty);
        }

        private void UpdateRelativeCenterFromData()
        {
            RelativeValue = GraphParent.DataToRelative(ActualAxis, AxisValue);
            SecondRelativeValue = GetRelativeValue(ActualVerticalScale, GetSecondAxisDataValue());
        }

        /// <inheritdoc/>
        protected override void RenderGraphCore(RenderArgs args)
        {
            CursorSnapBehaviorSetting mode = SnapMode;
            // && binds tighter than ||, so the base multi-plot rendering is used only when
            // snapping to two or more watched plots.
            if (mode == CursorSnapBehaviorSetting.SnapToAnyPlot || mode == CursorSnapBehaviorSetting.SnapToWatchedPlots && WatchedPlots.Count <= 1 || mode == CursorSnapBehaviorSetting.FreePosition)
            {
                RenderGraphCoreForSinglePlot(args);
            }
            else
            {
                base.RenderGraphCore(args);
            }
        }

        /// <inheritdoc/>
        protected override void RenderLegendCore(LegendRenderArgs args)
        {
            var relativeCenter = new Point(0.5, 0.5);
            var target = args.RenderTarget;
            var legendShapeSize = GetLegendShapeSize(args.GlyphSize, TargetSize, 0.8);
            // Mirrors the render test: the full crosshair glyph appears unless several watched
            // plots are drawn.
            if (SnapMode != CursorSnapBehaviorSetting.SnapToWatchedPlots || WatchedPlots.Count <= 1)
            {
                DrawConstantLine(target, DisplayOptions, Orientation.Horizontal, relativeCenter, legendShapeSize);
                DrawConstantLine(target, DisplayOptions, Orientation.Vertical, relativeCenter, legendShapeSize);
            }
            else
            {
                // The multi-plot glyph draws only a vertical line, running outward in both
                // directions from half the shape height.
                var largestDimension = legendShapeSize.Height / 2;
                target.DrawConstantLine(DisplayOptions, Orientation.Vertical, relativeCenter, double.PositiveInfinity, largestDimension, 0);
                target.DrawConstantLine(DisplayOptions, Orientation.Vertical, relativeCenter, double.NegativeInfinity, -largestDimension, 0);
            }
            DrawTarget(target, DisplayOptions, relativeCenter, TargetShape, legendShapeSize);
        }

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">Name of the Property that changed.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        // The Actual Axes aren't in our Graph. This can happen during reparenting (since the graph
        // will not know about Transient axes).
        private bool InvalidAxis
        {
            get
            {
                // If either actual axis is missing from the graph's scales, all updates stop until
                // the axes are valid again.
                return ActualVerticalScale == null || ActualAxis == null ||
                    !GraphParent.AllScales.Contains(ActualVerticalScale) || !GraphParent.AllScales.Contains(ActualAxis);
            }
        }

        private IScaleObserver ActualVerticalScale
        {
            get => _actualVerticalScaleBackingField;
            set
            {
                // The handler moves with the field, so exactly one vertical scale is observed at a
                // time.
                if (_actualVerticalScaleBackingField != null)
                {
                    _actualVerticalScaleBackingField.Change -= OnPlotAxisObserverChange;
                }
                _actualVerticalScaleBackingField = value;
                if (_actualVerticalScaleBackingField != null)
                {
                    _actualVerticalScaleBackingField.Change += OnPlotAxisObserverChange;
                }
            }
        }

        private double SecondRelativeValue
        {
            get => _secondRelativeValueBackingField;
            set
            {
                // NaN is dropped so the cursor keeps its last secondary position. The initial 0.5
                // places it mid-plot before any data exists.
                if (!double.IsNaN(value))
                {
                    _secondRelativeValueBackingField = value;
                }
            }
        }

        /// <summary>
        /// Screen-safe variant used for every drawing and label placement, while the raw center is
        /// kept for data mapping.
        /// </summary>
        private Point SafeRelativeCenter => RelativeCenter.GetScreenSafeRelativeValue();

        private Point RelativeCenter
        {
            get
            {
                // RelativeValue always follows the primary axis. A vertical cursor moves along X,
                // so RelativeValue is X. Example: RelativeValue 0.3 and SecondRelativeValue 0.7
                // give (0.3, 0.7) when vertical and (0.7, 0.3) when horizontal.
                return Orientation.IsVertical()
                    ? new Point(RelativeValue, SecondRelativeValue)
                    : new Point(SecondRelativeValue, RelativeValue);
            }
            set
            {
                RelativeValue = value.X;
                SecondRelativeValue = value.Y;
            }
        }

        private void ClearWatchedPlotsCache()
        {
            // Detaching keeps removed or unwatched plots from triggering value updates through
            // label changes.
            foreach (var listener in _watchedPlotLabelDependencyPropertyListeners)
            {
                listener.Changed -= OnWatchedPlotLabelPropertyChanged;
            }
            _watchedPlotLabelDependencyPropertyListeners.Clear();
            _watchedPlotsCache = default(KeyValuePair<PlotsToSearch, ICollection<IPlot>>);
        }

        private ICollection<IPlot> CreateWatchedPlotsCache(PlotsToSearch allowablePlots)
        {
            // Filter picks plots by index, then only plots the graph still contains are kept. A
            // stale index therefore yields no entry.
            var watchedPlotsCache = allowablePlots.Filter(GraphParent.AllPlots).ToList().Where(plot => GraphParent.ContainsPlot(plot)).ToArray();
            _watchedPlotsCache = new KeyValuePair<PlotsToSearch, ICollection<IPlot>>(allowablePlots, watchedPlotsCache.ToReadOnlyCollection<IPlot>());
            foreach (var plot in watchedPlotsCache)
            {
                var plotBase = plot.UnwrapObserver() as PlotBase;
                if (plotBase != null)
                {
                    // A label change on a watched plot re-reports values so the displayed entries
                    // follow the renamed plot.
                    var dependencyPropertyListener = new DependencyPropertyListener(plotBase, PlotBase.LabelProperty);
                    dependencyPropertyListener.Changed += OnWatchedPlotLabelPropertyChanged;
                    _watchedPlotLabelDependencyPropertyListeners.Add(dependencyPropertyListener);
                }
            }
            return _watchedPlotsCache.Value;
        }

        private void GraphParentPlotsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The cache is cleared first so the data update and the watchable list both see the
            // new plot collection.
            ClearWatchedPlotsCache();
            UpdateFromDataChange(false);
            // On Add, plots the graph does not yet report as contained are still listed, since
            // their indices may not be settled.
            UpdateWatchablePlots(e.Action == NotifyCollectionChangedAction.Add);
        }

        private void OnSnapToWatchedPlotsOnlyChanged()
        {
            UpdateAxisListeners();
            // Changing watched-only alters the candidate plots, so values are re-queried at the
            // current data position.
            UpdateFromDataChange(false);
            OnPropertyChanged(nameof(SnapMode));
            OnInvalidated(RenderInvalidatedEventArgs.VisualChange);
        }

        private void OnVerticalScaleChanged()
        {
            UpdateAxisListeners();
            // True forces a relative-based update, since the old data value may not exist on the
            // new vertical scale.
            UpdateFromDataChange(true);
            OnInvalidated(RenderInvalidatedEventArgs.PositionalChange);
        }

        // We need to be able to un-set the formatter we've setup above and so we
        // we need to hook onto value presenter again so that when we get set to
        // a new value, we can again coerce it.

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")]
        private static void ValuePresenterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var cursor = d.AssertType<LVMultiPlotCursor>();
            var value = e.NewValue.AssertTypeOrNull<ValueFormatterGroup>();
            cursor.OnValuePresenterChanged(value);
        }

        private void OnValuePresenterChanged(ValueFormatterGroup newValue)
        {
            // Assigning ValuePresenter below re-enters this callback, and the flag stops the loop.
            // Null is left as set.
            if (_coercingValuePresenter.IsSet || newValue == null)
            {
                return;
            }
            using (_coercingValuePresenter.SetFlag())
            {
                // We can't use GetCurrentValueAsFreezable here because that always returns a copy
                // if the current value is frozen. That's not good for us, since we need to inspect
                // type _and_ alter the original value.
                ValueFormatterGroup presenter = AxisDelegatingFormatter.CoerceValuePresenter(newValue);
                // Reassigning happens only when coercion produced a new group. An
                // already-delegating group is kept as is.
                if (!ReferenceEquals(newValue, presenter))
                {
                    // The existing value is cleared first, and failures are swallowed in
                    // ForceClearFreezableValue, so the assignment takes effect.
                    ForceClearFreezableValue();
                    ValuePresenter = presenter;
                }
            }
        }

        [DebuggerStepThrough]
        private void ForceClearFreezableValue()
        {
            try
            {
                this.ClearValue(CursorBase.ValuePresenterProperty);
            }
            catch (ArgumentException)
            {
            }
        }

        private object GetAxisDataValueFromRelativeValue(IScale axis, double relativeValue)
        {
            object axisValue;
            DigitalAxis digitalAxis;
            // A digital axis needs a full sample rather than a bare state index, so later distance
            // calculations have a complete sample.
            if (axis.TryUnwrapTo(out digitalAxis))
            {
                // For SnapToMode.FreePosition
                // digital axis requires special handling as the axis value will only be the state
                // index of a digitalsample.  The CursorValueProcessor will not be able to use this
                // information and determine the nearest location and calculate the "City block distance".
                //
                // Instead we need to make sure a full digitalsample is created
                var digitalSample = GraphParent.RelativeToData(axis, relativeValue).AssertType<DigitalSample>();
                axisValue = (digitalSample.StateIndex < 0 && !digitalSample.Contains((DigitalState)255))
                    ? digitalSample
                    : DigitalSampleMapper.GetGroupSample(digitalSample.ParentIndex);
            }
            else
            {
                // This is not a digital plot and we are _not_ snapping to data, so take the mouse
                // position literally in terms of the axis it is on.
                axisValue = GraphParent.RelativeToData(axis, relativeValue);
            }
            return axisValue;
        }

        private void UpdateFromRelativeValueChange(Point targetRelativePosition, SearchDimensions searchDimensions)
        {
            if (InvalidAxis)
            {
                return;
            }

            // Captured before any mutation so the change test at the end can decide whether to
            // raise PositionChanged.
            var originalCenter = RelativeCenter;
            targetRelativePosition = UpdateRelativeTarget(targetRelativePosition, searchDimensions);
            var relativeValue = GetRelativeValue(targetRelativePosition);
            // An unmappable target leaves Value, Values and position untouched.
            if (double.IsNaN(relativeValue))
            {
                return;
            }

            var oldRelativeValue = RelativeValue;
            var axis = ActualAxis;
            IList<LVCursorPlotValue> values;
            if (SnapMode == CursorSnapBehaviorSetting.SnapToAnyPlot)
            {
                // If we were attached to a plot, but then "free" moved away, try to watch
                // that plot if we're not moving in a direction where that plot doesn't scale.
                var plotValue = Values?.FirstOrDefault();
                // The cast to object compares the reference, bypassing any overloaded equality.
                // The previous plot is reused only for single-dimension drags. A free
                // two-dimensional move searches every top-level plot instead.
                if ((object)plotValue?.PlotObserver != null && searchDimensions != (SearchDimensions.Horizontal | SearchDimensions.Vertical))
                {
                    var q = GraphQueryArgs.Create(new TopLevelPlotsToSearch(plotValue.PlotObserver.Index), searchDimensions, SearchDirections.ForwardAndReverse);
                    plotValue = GraphParent.FindNearestValue(plotValue.PlotObserver, targetRelativePosition, q);
                }
                else
                {
                    var q = GraphQueryArgs.Create(TopLevelPlotsToSearch.AnyTopLevelPlot, SearchDimensions.Horizontal | SearchDimensions.Vertical, SearchDirections.ForwardAndReverse);
                    plotValue = GraphParent.FindNearestValue(GraphParent.GetDefaultPlot(), targetRelativePosition, q);
                }

                values = plotValue == null
                    ? Default<LVCursorPlotValue>.EmptyList
                    : new List<LVCursorPlotValue>(1) { LVCursorPlotValue.Create(plotValue) };
            }
            else if (SnapMode == CursorSnapBehaviorSetting.SnapToWatchedPlots)
            {
                // With exactly one watched plot the graph answers directly for that plot, so the
                // query keeps the drag dimensions and needs no interpolation.
                if (WatchedPlots.Count == 1)
                {
                    // If we are watching only one plot, we can greatly simplify the
                    // resolution of the data value by simply asking the graph direclty
                    // what the is the nearest value for our ActiveWatchedPlot.
                    // NOTE: This does not work if there are multiple plots in the watched plots
                    // list because the cursor may be attached to multiple points.
                    var activePlot = WatchedPlots.First();
                    var q = GraphQueryArgs.Create(AllowablePlots, searchDimensions, SearchDirections.ForwardAndReverse);
                    var plotValue = GraphParent.FindNearestValue(activePlot, targetRelativePosition, q);
                    values = plotValue == null
                        ? Default<LVCursorPlotValue>.EmptyList
                        : new List<LVCursorPlotValue>(1) { LVCursorPlotValue.Create(plotValue) };
                }
                else
                {
                    var q = GraphQueryArgs.Create(AllowablePlots, searchDimensions, SearchDirections.ForwardAndReverse, Interpolation);
                    values = FindNearestWatchedValues(axis, relativeValue, q);
                }
            }
            else
            {
                // FreePosition never queries the graph, so position comes only from the target
                // point.
                values = Default<LVCursorPlotValue>.EmptyArray;
            }

            // Two-item values whose second item is a DigitalState are dropped before snapping, so
            // a digital state never becomes the reported Y.
            values = values.Where(plotValue => plotValue.Value.Count != 2 || !(plotValue.Value[1] is DigitalState)).ToList();

            if (SnapToData && values.Count > 0)
            {
                // Take the _exact_ position of the value from the graph.  If snapping is turned
                // off, we may not be on the exact center position, which is why we don't apply
                // this position when snapping to data is off.
                RelativeCenter = values[0].GetRelativePosition();
                if (values.Count >= 2)
                {
                    // In this case, we had multiple plots with similar relative positions, but
                    // these plots may have different values.  Best example of this is the zoomed
                    // out view of a histogram, where adjacent bins have approximately the same
                    // relative X position but different values.
                    // So, in this case, we should use the value of the closest plot, which
                    // SnapMode.SnapToAnyPlot guarantees will be first in the list.
                    SetValueInternal(values[0].Value[0]);

                    if (SnapMode == CursorSnapBehaviorSetting.SnapToAnyPlot)
                    {
                        // We'll also setup so that IList is clear cleared, and don't double-update plotIndex 0's value.
                        values.Clear();
                        values.Add(LVCursorPlotValue.Create(values[0]));
                    }
                }
                else
                {
                    SetValueInternal(values[0].Value);
                }
            }
            else
            {
                // When not snapping, the requested point is taken literally before converting it
                // back to data.
                RelativeCenter = targetRelativePosition;
                var axisValue = GetAxisDataValueFromRelativeValue(axis, RelativeValue);
                if (values.Count == 1 && values[0].Value.Count == 2)
                {
                    // Two possible cases to be here:
                    //   1) 2D renderer + XVsT or XYMap graph type, so we need to use real Y data
                    //      to match our X, and then use our calculated SecondRelativeValue to
                    //      supply our new SecondRelativeValue.
                    //   2) 1D renderer + XVsT or XYMap graph type[FreePosition will always pick this branch].
                    //      We take Y data from the 1D plot we find then calculate our SecondRelativeValue
                    //      from that.
                    SetValueInternal(axisValue, values[0].Value[1]);
                }
                else if (values.Count <= 1)
                {
                    // One of the two cases for X vs T, T vs X, XY, etc:
                    //   1) Either SnapMode.FreePosition is being used, in which case
                    // there's no data at all out here, all we can take is the new X value and keep
                    // the old Y value.
                    //   2) Or, there's no visible plot(s) to be nearest to (such as none is matching the
                    // axes they are on, to *any* axes are visible)
                    // Either way we'll just set the secondary value to whatever's previously there.
                    var secondDataValue = GetAxisDataValueFromRelativeValue(ActualVerticalScale, SecondRelativeValue);
                    SetValueInternal(axisValue, secondDataValue);
                }
                else
                {
                    // More than 2 can occur in some karma cases, which we'll support though they
                    // don't really make sense.
                    SetValueInternal(axisValue);
                }
            }

            // Values is never left empty while Value exists. A synthetic entry on the default
            // plot, with index 0 and confidence 0, stands in for the free position.
            if (values.Count == 0 && Value != null)
            {
                values.Add(GetFreePositionPlotValue());
            }

            Values = values;
            // A null WatchedPlots counts as zero watched plots.
            var watchedPlotCount = WatchedPlots?.Count ?? 0;
            // && binds tighter than ||. With two or more watched plots only primary-axis movement
            // counts as a move. With one or none, any change of the full center does.
            if (watchedPlotCount >= 2 && !oldRelativeValue.Equals(RelativeValue) || watchedPlotCount <= 1 && !originalCenter.Equals(RelativeCenter))
            {
                OnInvalidated(RenderInvalidatedEventArgs.PositionalChange);
                OnPositionChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Coordinates outside the searched dimensions are pinned to the current center, so a drag
        /// along one line cannot move the other. Example: center (0.2, 0.6), target (0.9, 0.1), Y
        /// only gives (0.2, 0.1).
        /// </summary>
        private Point UpdateRelativeTarget(Point start, SearchDimensions searchDimensions)
        {
            var update = start;
            if (!searchDimensions.HasFlag(SearchDimensions.Horizontal))
            {
                update.X = RelativeCenter.X;
            }
            if (!searchDimensions.HasFlag(SearchDimensions.Vertical))
            {
                update.Y = RelativeCenter.Y;
            }
            return update;
        }

        private LVCursorPlotValue GetFreePositionPlotValue()
        {
            return new LVCursorPlotValue(GraphParent.GetDefaultPlot(), Value, 0, 0);
        }

        private void PresentLabelAndValue(IVectorRenderTarget vectorTarget)
        {
            // Nothing is presented while the axes are outside the graph, because mapping would use
            // stale scales.
            if (vectorTarget == null || InvalidAxis)
            {
                return;
            }
            var label = PresentLabel(vectorTarget);
            // Non-Cartesian targets keep the default label placement.
            if (label != null && !RenderTargetHelper.IsNonCartesianTarget(vectorTarget))
            {
                RepositionLabel(label, SafeRelativeCenter);
            }
            PresentValue(vectorTarget, 0, SafeRelativeCenter);
        }

        private void RepositionLabel(UIElement labelElement, Point relativeCenter)
        {
            var relativeX = relativeCenter.X;
            var relativeY = relativeCenter.Y;
            var horizontalAlignment = LabelRelativeAlignment;
            // The label flips to the opposite side when the value is shown, so the two do not
            // overlap at the center.
            var verticalAlignment = ValueVisibility == Visibility.Visible ? GetRelativeAlignmentCore(relativeY).Invert() : GetRelativeAlignmentCore(relativeY);
            RelativePanel.SetRelativeVerticalPosition(labelElement, relativeY);
            RelativePanel.SetRelativeHorizontalPosition(labelElement, relativeX);
            RelativePanel.SetRelativeVerticalAlignment(labelElement, verticalAlignment);
            RelativePanel.SetRelativeHorizontalAlignment(labelElement, horizontalAlignment);
        }

        private void UpdateWatchablePlots(bool allowNegativeIndices)
        {
            var watchablePlots = new List<WatchablePlotEntry>();
            if (GraphParent != null)
            {
                // Watched state is matched by plot index, so each entry's flag reflects the
                // current allowable set.
                var watchedIndices = new HashSet<int>(WatchedPlots.Select(plot => plot.Index));
                if (GraphParent.AllPlots != null)
                {
                    foreach (var plot in GraphParent.AllPlots)
                    {
                        if (GraphParent.ContainsPlot(plot) || allowNegativeIndices)
                        {
                            watchablePlots.Add(new WatchablePlotEntry(this, GraphParent, plot, watchedIndices.Contains(plot.Index)));
                        }
                    }
                }
            }
            // Axis listeners are rebuilt after every watchable-list change, because snap mode and
            // watched plots decide which axes are followed.
            WatchablePlots = watchablePlots;
            UpdateAxisListeners();
        }

        private void UpdateAxisListeners()
        {
            // All old subscriptions are removed before rebuilding, so no axis is subscribed twice.
            foreach (var axis in _axesBeingListenedTo)
            {
                axis.Change -= OnPlotAxisObserverChange;
            }
            _axesBeingListenedTo.Clear();

            if (GraphParent != null)
            {
                if (SnapMode == CursorSnapBehaviorSetting.FreePosition)
                {
                    // We can really only monitor the secondary axis when in this mode.
                    var axis = GraphParent.GetScaleObserver(ActualVerticalScale);
                    if (axis != null)
                    {
                        _axesBeingListenedTo.Add(axis);
                    }
                }
                else if (SnapMode == CursorSnapBehaviorSetting.SnapToWatchedPlots)
                {
                    // Distinct subscribes each shared axis once even when several watched plots
                    // use it.
                    _axesBeingListenedTo.AddRange(WatchedPlots.Select(plot => GraphParent.GetAxis(plot, Orientation)).Distinct());
                    // If no watched plot reports an axis in this orientation, the cursor falls
                    // back to every scale in that orientation so it still moves on axis changes.
                    if (WatchedPlots.Count > 0 && _axesBeingListenedTo.Count == 0)
                    {
                        _axesBeingListenedTo.AddRange(GraphParent.AllScales.Where(scale => GraphParent.GetOrientation(scale) == Orientation));
                    }
                }
                else
                {
                    _axesBeingListenedTo.AddRange(GraphParent.AllScales.Where(scale => GraphParent.GetOrientation(scale) == Orientation));
                }
            }

            foreach (var axis in _axesBeingListenedTo)
            {
                axis.Change += OnPlotAxisObserverChange;
            }
        }

        private void OnWatchedPlotLabelPropertyChanged(object sender, EventArgs e)
        {
            UpdateFromDataChange(false);
        }

        private void OnPlotAxisObserverChange(object sender, ObservedChangeEventArgs e)
        {
            // Every observed axis change is routed through the base handler so position continuity
            // is restored.
            OnActualAxisObserverChangeCore(e, null, null, true);
        }

        // If we're setting up an MPC but also setting Axis at the same time, we get
        // a chicken-and-the-egg scenario where our current Axis position will be wrong,
        // plus we need to update our relative values for the axis change to honor our
        // relative position instead of our "last known" data position.
        //
        // This override handles updating our relative valus before we attempt to map
        // back axis position continuity.
        internal override bool UpdateFromAxisChange(bool isPrimaryAxis, bool axisPropertyChange)
        {
            if (isPrimaryAxis)
            {
                UpdateFromPrimaryAxisChange(isPrimaryAxis, axisPropertyChange);
            }
            else
            {
                // The secondary axis may not be the primary, but it still controls our value. Since
                // GetActualAxisObserver is a WeakReference operation, we can just re-get the property
                // and if it is still the same object it below, it will return that.
                UpdateFromSecondaryAxisChange();
            }
            return true;
        }

        private void UpdateFromPrimaryAxisChange(bool isPrimaryAxis, bool axisPropertyChange)
        {
            try
            {
                // When the base cannot map continuity, the horizontal axis is re-chosen
                // automatically and stored as the current value.
                if (!base.UpdateFromAxisChange(isPrimaryAxis, axisPropertyChange))
                {
                    var axisObserver = GetActualAxisObserver(null, ActualAxis, Orientation.Horizontal);
                    this.SafeSetCurrentValue(MultiPlotCursor.AxisProperty, axisObserver.Value);
                }
            }
            catch (ArgumentException)
            {
                // Our containing graph's already gone, the axis may be set already.
            }
        }

        private void UpdateFromSecondaryAxisChange()
        {
            // An unusable VerticalScale falls back to automatic selection. The result is written
            // back without replacing a binding.
            ActualVerticalScale = GetActualAxisObserver(VerticalScale, ActualVerticalScale, Orientation.Vertical) ?? GetActualAxisObserver(null, ActualVerticalScale, Orientation.Vertical);
            this.SafeSetCurrentValue(VerticalScaleProperty, ActualVerticalScale.Value);
        }

        internal override void TryUpdateFromChartingShiftCore()
        {
            base.TryUpdateFromChartingShiftCore();

            if (!SnapToData)
            {
                var relevantValue = Values.First();
                // When not snapping, the primary entry follows the shifted AxisValue and the
                // second data value is kept.
                var newPlotValue = new LVCursorPlotValue(relevantValue.PlotObserver, new[] { AxisValue, Value[1] }, relevantValue.ValueIndex, relevantValue.Confidence);
                SetValueInternal(newPlotValue.Value);
                Values = new[] { newPlotValue };
            }
        }

        internal override bool TryUpdateFromAxisShift(IScale actualAxis, object oldDataValue, bool isPrimaryAxis)
        {
            // The primary axis follows base shift logic. The secondary position is recomputed from
            // the stored second data value.
            var newRelativeValue = isPrimaryAxis
                    ? base.TryUpdateFromAxisShift(actualAxis, oldDataValue, isPrimaryAxis) ? (double?)RelativeValue : null
                    : GetRelativeValue(ActualVerticalScale, GetSecondAxisDataValue());

            bool shifted = newRelativeValue != null;

            if (shifted)
            {
                if (isPrimaryAxis)
                {
                    RelativeValue = newRelativeValue.Value;
                }
                else
                {
                    // A NaN result is ignored by the setter, so the old secondary position
                    // remains.
                    SecondRelativeValue = newRelativeValue.Value;
                }
            }

            return shifted;
        }

        private void SetValueInternal(object newValue)
        {
            var current = Value;
            // The single-value overload skips the write when Value already holds exactly this one
            // item. Repeated updates to the same point then raise no Value change and do not set
            // AxisValue again.
            if (!(current?.Count == 1 && current[0].Equals(newValue)))
            {
                SetValueInternal(new[] { newValue });
            }
        }

        private void SetValueInternal(object newValueX, object newValueY)
        {
            var list = Value;
            // A null in either slot forces the write, because Equals cannot be called on a null
            // entry.
            if (!(list?.Count == 2 && list[0] != null && list[1] != null && list[0].Equals(newValueX) && list[1].Equals(newValueY)))
            {
                SetValueInternal(new[] { newValueX, newValueY });
            }
        }

        private void SetValueInternal(IList newValue)
        {
            // Value stores data in X, Y order, and the primary axis entry is index 0 for a
            // vertical cursor and 1 otherwise. Example: a horizontal cursor given {2.5, 7.0} gets
            // AxisValue 7.0.
            int relativeAxisIndex = Orientation.IsVertical() ? 0 : 1;
            // A list too short to contain the primary entry is ignored completely, so Value and
            // AxisValue both keep their previous contents.
            if (newValue.Count > relativeAxisIndex)
            {
                Value = newValue;
                SetAxisValueInternal(newValue[relativeAxisIndex]);
            }
        }

        private IList<LVCursorPlotValue> FindNearestWatchedValues(IScale axis, double relativeValue, GraphQueryArgs args)
        {
            // Either condition means there is nothing to snap to, and callers then treat the
            // position as free.
            if (WatchedPlots.Count == 0 || SnapMode == CursorSnapBehaviorSetting.FreePosition)
            {
                return Default<LVCursorPlotValue>.EmptyArray;
            }

            var watchedIndices = new HashSet<int>(WatchedPlots.Select(watchedPlot => watchedPlot.Index));

            // The graph's nearest values are narrowed to watched indices, and their order is kept,
            // so the first entry stays the nearest watched value.
            return GraphParent.FindNearestValues(axis, relativeValue, args)
                .Select(LVCursorPlotValue.Create)
                .Where(plotValue => watchedIndices.Contains(plotValue.PlotObserver.Index))
                .ToList()
                .ToReadOnlyCollection();
        }

        /// <summary>
        /// Calls RenderCore for single plot usage. This method renders hosted,
        /// marker, crosshaird, value, and label for a cursor.
        /// </summary>
        protected void RenderGraphCoreForSinglePlot(RenderArgs args)
        {
            var renderTarget = args.RenderTarget;
            var shape = TargetShape;
            // Clamps to a minimum so a tiny TargetSize still gives a visible and hittable marker.
            var targetSize = MathUtility.Max(MathUtility.MinimumShapeSize, TargetSize);
            var relativeCenter = SafeRelativeCenter;
            DrawConstantLine(renderTarget, DisplayOptions, Orientation.Horizontal, relativeCenter, targetSize);
            DrawConstantLine(renderTarget, DisplayOptions, Orientation.Vertical, relativeCenter, targetSize);
            DrawTarget(renderTarget, DisplayOptions, relativeCenter, shape, targetSize);

            PresentLabelAndValue(renderTarget as IVectorRenderTarget);

            // The hit-test geometry is drawn after the visible layers. Each line carries its own
            // mouse cursor and drag dimensions, so grabbing a line moves only one axis.
            DrawConstantLine(renderTarget, MouseHorizontalOptions, Orientation.Horizontal, relativeCenter, targetSize);
            DrawConstantLine(renderTarget, MouseVerticalOptions, Orientation.Vertical, relativeCenter, targetSize);
            var hitTestSize = GetHitTestSize(targetSize);
            DrawTarget(renderTarget, MouseTargetOptions, relativeCenter, shape, hitTestSize);
        }

        private void DrawConstantLine(IRenderTarget target, RenderTargetOptions options, Orientation orientation, Point relativeCenter, Size targetSize)
        {
            double length;
            double largestDimension;
            if (orientation == Orientation.Horizontal)
            {
                length = HorizontalCrosshairLength;
                largestDimension = targetSize.Width / 2;
            }
            else
            {
                length = VerticalCrosshairLength;
                largestDimension = targetSize.Height / 2;
            }
            // A zero or negative length draws nothing. The default of positive infinity runs each
            // half to the graph edge.
            if (length > 0)
            {
                target.DrawConstantLine(options, orientation, relativeCenter, length, largestDimension, 0);
                target.DrawConstantLine(options, orientation, relativeCenter, -length, -largestDimension, 0);
            }
        }

        private static void DrawTarget(IRenderTarget renderTarget, RenderTargetOptions options, Point relativeCenter, PointShape shape, Size shapeSize)
        {
            // An empty size or a null shape skips the marker but keeps the crosshair lines.
            if (shape != null && (shapeSize.Width > 0 || shapeSize.Height > 0))
            {
                renderTarget.DrawShape(options, relativeCenter, shape, shapeSize);
            }
        }

        [DebuggerDisplay("[Delegating]{ToString()}")]
        private class AxisDelegatingFormatter : GeneralValueFormatter
        {
            private DependencyPropertyListener _majorDivisionsListener;
            private bool _monitorScale;

            public AxisDelegatingFormatter(bool monitorScale)
            {
                _monitorScale = monitorScale;
            }

            private static bool IsDelegatingFormatter(ValueFormatter formatter)
            {
                return formatter is AxisDelegatingFormatter;
            }

            private static AxisDelegatingFormatter CoerceFormatter(GeneralValueFormatter formatter, bool monitorScale)
            {
                // We can't use GetClone() here as it calls Freezable.Clone(), which copies
                // valueprefence flags, including the value of ValueSource.
                var newFormatter = new AxisDelegatingFormatter(monitorScale);
                // Only locally set values are copied, so the new formatter keeps its own value
                // sources and default values.
                var localValues = formatter.GetLocalValueEnumerator();
                while (localValues.MoveNext())
                {
                    var localValue = localValues.Current.AssertType<LocalValueEntry>();
                    newFormatter.SetValue(localValue.Property, localValue.Value);
                }
                return newFormatter;
            }

            public static ValueFormatterGroup CoerceValuePresenter(ValueFormatterGroup valuePresenter)
            {
                ValueFormatterGroup presenter;
                // A group is reused only if its default and every member formatter already
                // delegate. Any other formatter forces a full copy.
                if (IsDelegatingFormatter(valuePresenter.DefaultFormatter) && valuePresenter.ValueFormatters.All(IsDelegatingFormatter))
                {
                    presenter = valuePresenter;
                }
                else
                {
                    // The deep copy leaves the caller's group untouched while its formatters are
                    // replaced.
                    presenter = valuePresenter.GetClone(FreezableExtensions.CloneType.Clone);
                    presenter.DefaultFormatter = CoerceFormatter(presenter.DefaultFormatter.AssertType<GeneralValueFormatter>(), monitorScale: false);
                    var collection = new ValueFormatterCollection();
                    collection.AddRange(presenter.ValueFormatters.Cast<GeneralValueFormatter>().Select(formatter => CoerceFormatter(formatter, monitorScale: true)));
                    presenter.ValueFormatters = collection;
                }
                return presenter;
            }

            protected override string FormatCore<TData>(TData value, ValuePresenterArgs args)
            {
                RangeScale scale;
                var formattedValue = LVCursorPlotValue.FormatValue(args.Context as IScale, args, value, out scale);

                // We always have a value formatter supporting the {0} as it's
                // ValueFormatterGroup.
                var coreFormat = Format;
                // Only a format containing {0} wraps the axis-formatted text. Example: Format "{0}
                // V" with "1.23" gives "1.23 V".
                if (coreFormat != null && coreFormat.Contains("{0}"))
                {
                    formattedValue = string.Format(args.Culture, coreFormat, formattedValue);
                }

                if (_monitorScale)
                {
                    // The listener is replaced only when the reporting scale changes. A null scale
                    // drops it entirely.
                    if (!ReferenceEquals(scale, _majorDivisionsListener?.Source))
                    {
                        if (_majorDivisionsListener != null)
                        {
                            _majorDivisionsListener.Changed -= OnScaleMajorDivisionsChanged;
                        }
                        _majorDivisionsListener = scale == null ? null : new DependencyPropertyListener(scale, RangeScale.MajorDivisionsProperty);
                        if (_majorDivisionsListener != null)
                        {
                            _majorDivisionsListener.Changed += OnScaleMajorDivisionsChanged;
                        }
                    }
                }

                // When axis formatting yields nothing, the general formatter handles the value.
                return formattedValue ?? base.FormatCore(value, args);
            }

            protected override Freezable CreateInstanceCore()
            {
                return new AxisDelegatingFormatter(_monitorScale);
            }

            protected override bool FreezeCore(bool isChecking)
            {
                if (!isChecking)
                {
                    // A frozen formatter cannot change, so it stops monitoring scales and never
                    // attaches listeners.
                    _monitorScale = false;
                }

                return base.FreezeCore(isChecking);
            }

            private void OnScaleMajorDivisionsChanged(object sender, DependencyPropertyListenerChangedEventArgs e)
            {
                // Preamble then postscript raises the Freezable change, so dependents reformat
                // when the major divisions change.
                WritePreamble();
                WritePostscript();
            }
        }

        private sealed class TopLevelPlotsToSearch : PlotsToSearch
        {
            public static readonly PlotsToSearch AnyTopLevelPlot = new TopLevelPlotsToSearch(PlotsToSearch.Any);

            private readonly PlotsToSearch _plotsToSearch;

            private TopLevelPlotsToSearch(PlotsToSearch plotsToSearch)
            {
                _plotsToSearch = plotsToSearch;
            }

            public TopLevelPlotsToSearch(params int[] plotIndices)
                : this(PlotsToSearch.CreateInclude(plotIndices))
            {
            }

            public override string Name => nameof(TopLevelPlotsToSearch);

            protected override IEnumerable<IPlotObserver> FilterCore(IEnumerable<IPlotObserver> plots)
            {
                // Child plots are excluded before the wrapped filter runs, so searches only hit
                // top-level plots.
                var topLevelPlots = plots.Where(p => !(p.TryUnwrapTo<IChildPlot>() is IChildPlot));
                return _plotsToSearch.Filter(topLevelPlots);
            }
        }
    }
}
