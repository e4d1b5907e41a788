using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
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

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// A base graph that supports subelements that are rendered in vector mode.
    /// </summary>
    /// <remarks>This graph supports a heirarchy of scale, plot, and UIElement objects.</remarks>
    [TemplatePart(Name = "PART_PlotArea", Type = typeof(PlotArea))]
    [System.Windows.Markup.ContentProperty(nameof(Children))]
    [SuppressMessage(
        "Microsoft.Maintainability",
        "CA1506:AvoidExcessiveClassCoupling",
        Justification = "TODO")]
    public abstract class LayeredGraph : GraphBase, IQueryableGraph, IGraphBase, ISupportChildren, IDispatchTarget
    {
        #region Data
        private readonly ObjectCollection _internalChildren = new ObjectCollection();
        internal const double MaxPlotHitTestScreenDistance = 2.0;
        private MouseEventHandler _throttledPlotAreaMouseMove;
        #endregion

        #region Dependency Properties

        private ObjectCollection InternalChildren => _internalChildren;

        /// <summary>
        /// Identifies the NationalInstruments.Controls.LayeredGraph.PlotAreaCursor dependency property.
        /// </summary>
        public static readonly DependencyProperty PlotAreaCursorProperty =
            DependencyProperty.Register(
                "PlotAreaCursor",
                typeof(System.Windows.Input.Cursor),
                typeof(LayeredGraph),
                new PropertyMetadata(null));

        /// <summary>
        /// Identifies the NationalInstruments.Controls.LayeredGraph.Position dependency property.
        /// </summary>
        public static readonly DependencyProperty PositionProperty =
            DependencyProperty.RegisterAttached(
                "Position", typeof(GraphLayerPosition),
                typeof(LayeredGraph), new PropertyMetadata(
                    GraphLayerPosition.AbovePlots,
                    PositionChangedShim));

        internal static PlotRendererCollection CreateDefaultPlotRendererCollection()
        {
            // Generate an 8 color palette for the default PlotRendererCollection.
            var defaultColors = new[]
                {
                    Color.FromArgb(0xFF, 0x7B, 0x16, 0x1A),
                    Color.FromArgb(0xFF, 0x20, 0x53, 0x26),
                    Color.FromArgb(0xFF, 0xE2, 0xB6, 0x83),
                    Color.FromArgb(0xFF, 0xB7, 0xAC, 0x1F),
                    Color.FromArgb(0xFF, 0xAE, 0xDC, 0xEF),
                    Color.FromArgb(0xFF, 0xA0, 0x8B, 0xB0),
                    Color.FromArgb(0xFF, 0x7F, 0x7F, 0x7F),
                    Color.FromArgb(0xFF, 0x3C, 0x07, 0x26)
                };
            var plotRenderers = new PlotRendererCollection();
            foreach (var color in defaultColors)
            {
                var renderer = new LinePlotRenderer()
                {
                    Stroke = new SolidColorBrush(color)
                };

                renderer.SafeFreeze();
                plotRenderers.Add(renderer);
            }

            return plotRenderers;
        }

        /// <summary>
        /// Identifies the NationalInstruments.Controls.LayeredGraph.RenderMode dependency property.
        /// </summary>
        public static readonly DependencyProperty RenderModeProperty =
            DependencyProperty.Register(
                "RenderMode",
                typeof(RenderMode),
                typeof(LayeredGraph),
                new PropertyMetadata(
                    RenderMode.Vector,
                    RenderModeChangedShim));

        /// <summary>
        /// Identifies the NationalInstruments.Controls.LayeredGraph.PlotAreaBackground dependency property.
        /// </summary>
        public static readonly DependencyProperty PlotAreaBackgroundProperty =
            DependencyProperty.Register(
                "PlotAreaBackground",
                typeof(Brush),
                typeof(LayeredGraph),
                new PropertyMetadata(new SolidColorBrush(Colors.White)));

        /// <summary>
        /// Identifies the NationalInstruments.Controls.LayeredGraph.PlotAreaBorderBrush dependency property.
        /// </summary>
        public static readonly DependencyProperty PlotAreaBorderBrushProperty =
            DependencyProperty.Register(
                "PlotAreaBorderBrush",
                typeof(Brush),
                typeof(LayeredGraph),
                new PropertyMetadata(new SolidColorBrush(Colors.Black)));

        /// <summary>
        /// Identifies the NationalInstruments.Controls.LayeredGraph.HitTestMode dependency property.
        /// </summary>
        public static readonly DependencyProperty HitTestModeProperty =
            DependencyProperty.Register(
                "HitTestMode",
                typeof(PlotHitTestMode),
                typeof(LayeredGraph),
                new PropertyMetadata(
                    PlotHitTestMode.DataValuesOnly,
                    HitTestModeChangedShim));

        private static readonly DependencyPropertyKey ActualRenderModePropertyKey =
            DependencyProperty.RegisterReadOnly(
                "ActualRenderMode",
                typeof(RenderMode),
                typeof(LayeredGraph),
                new PropertyMetadata(RenderMode.Vector));

        /// <summary>
        /// Identifies the NationalInstruments.Controls.LayeredGraph.ActualRenderMode dependency property.
        /// </summary>
        public static readonly DependencyProperty ActualRenderModeProperty = ActualRenderModePropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the NationalInstruments.Controls.LayeredGraph.TargetOrientation attached property: the orientation
        /// of the plot-area edge that a scale presenter is placed along.
        /// </summary>
        public static readonly DependencyProperty TargetOrientationProperty =
            DependencyProperty.RegisterAttached(
                "TargetOrientation",
                typeof(Orientation),
                typeof(LayeredGraph),
                new FrameworkPropertyMetadata(Orientation.Horizontal, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Identifies the NationalInstruments.Controls.LayeredGraph.TargetPosition attached property: the side of the plot
        /// area that a scale presenter is placed on.
        /// </summary>
        public static readonly DependencyProperty TargetPositionProperty =
            DependencyProperty.RegisterAttached(
                "TargetPosition",
                typeof(RelativePosition),
                typeof(LayeredGraph),
                new FrameworkPropertyMetadata(default(RelativePosition), FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>Gets the orientation of the plot-area edge that the element is placed along.</summary>
        public static Orientation GetTargetOrientation(DependencyObject element) => (Orientation)element.GetValue(TargetOrientationProperty);

        /// <summary>Sets the orientation of the plot-area edge that the element is placed along.</summary>
        public static void SetTargetOrientation(DependencyObject element, Orientation value) => element.SetValue(TargetOrientationProperty, value);

        /// <summary>Gets the side of the plot area that the element is placed on.</summary>
        public static RelativePosition GetTargetPosition(DependencyObject element) => (RelativePosition)element.GetValue(TargetPositionProperty);

        /// <summary>Sets the side of the plot area that the element is placed on.</summary>
        public static void SetTargetPosition(DependencyObject element, RelativePosition value) => element.SetValue(TargetPositionProperty, value);

        /// <summary>
        /// Occurs when an interaction pans the graph, with the relative distance of the pan (the image display loop
        /// shifts its last image by it until the next one is drawn).
        /// </summary>
        internal event EventHandler<ValueChangedEventArgs<Vector>> Panned;

        internal void OnPanned(Vector relativePan)
        {
            Panned?.Invoke(this, new ValueChangedEventArgs<Vector>(default(Vector), relativePan, PropertyChangeSource.Interactive));
        }
		#endregion

        /// <summary>
        /// Initializes a new instance of the LayeredGraph class.
        /// </summary>
        /// <param name="dataProcessor">A custom data processor to use when rendering.</param>
        protected LayeredGraph(DataProcessorBase dataProcessor) : base(dataProcessor)
        {
            // The licence is verified before anything else is set up.
            this.VerifyLicense(LicenseCheck());
            Children = new ObjectCollection();
            InitializeInstance();
        }

        #region Properties

        /// <summary>
        /// Gets the plot area template part of this graph.
        /// </summary>
        protected PlotArea PlotArea { get; private set; }

        internal PlotArea PlotAreaInternal => PlotArea;

        /// <summary>
        /// Gets or sets whether the data processor holds back the processing of observed data (a thumbnail's internal
        /// graph processes it when the graph that it shows has processed its own).
        /// </summary>
        internal bool SuspendObservedDataProcessing
        {
            get { return DataProcessor.SuspendObservedDataProcessing; }
            set { DataProcessor.SuspendObservedDataProcessing = value; }
        }

        /// <summary>Processes the observed data at once.</summary>
        internal void ProcessObservedDataImmediately() => DataProcessor.ProcessObservedData();

        /// <summary>
        /// Gets the rendering mode that is actively being used while the graph is rendered.
        /// </summary>
        /// <value>The actual, active rendering mode.</value>
        /// <remarks>
        /// Render mode is used to determine whether plot objects will be rendered as vector graphics or
        /// raster bitmap images.  The actual rendering mode that is used depends on the 
        /// <see cref="P:NationalInstruments.Controls.LayeredGraph.RenderMode"/> property as well 
        /// as the number of data points.  
        /// </remarks>
        public RenderMode ActualRenderMode
        {
            get { return (RenderMode)GetValue(ActualRenderModeProperty); }
            private set { SetValue(ActualRenderModePropertyKey, value); }
        }

        /// <summary>
        /// Gets the children contained by this graph.  
        /// </summary>
        /// <value>A collection of child objects.</value>
        /// <remarks>
        /// Children are positioned above or below active plots. Scales
        /// are accessed through the
        /// <see cref="P:NationalInstruments.Controls.XYGraph.XAxes"/> or
        /// <see cref="P:NationalInstruments.Controls.XYGraph.YAxes"/> properties, respectively.
        /// </remarks>
        [Category("Graph")]
        public ObjectCollection Children { get; }

        /// <summary>
        /// Determines whether the graph should render in vector mode (high
        /// fidelity at the cost of performance) or raster mode (lower
        /// fidelity but higher performance). Use the 
        /// <see cref="P:NationalInstruments.Controls.PlotObserver.RenderMode"/> property to customize individual 
        /// plots. 
        /// </summary>
        /// <remarks>
        /// Raster mode can be significantly faster than vector mode,
        /// especially for graphs with many plots and/or data points.
        /// Change this property only if performance problems are encountered.
        /// </remarks>
        [Category("Graph")]
        public RenderMode RenderMode
        {
            get { return (RenderMode)GetValue(RenderModeProperty); }
            set { SetValue(RenderModeProperty, value); }
        }

        private bool RenderMode_RevertingDependencyPropertyChange_SL;

        private static void RenderModeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var target = (LayeredGraph)d;
            if (target.RenderMode_RevertingDependencyPropertyChange_SL) return;

            var newValue = e.NewValue;
            var isValidEnum = DependencyPropertyCallbacks.IsValidEnum<RenderMode>(newValue);
            if (!isValidEnum)
            {
                target.RenderMode_RevertingDependencyPropertyChange_SL = true;
                target.SetValue(RenderModeProperty, e.OldValue);
                target.RenderMode_RevertingDependencyPropertyChange_SL = false;

                DalneLix.GuardParam(newValue, "value").Satisfies(
                    false,
                    "'{0}' is not a valid value for property 'RenderMode'.",
                    newValue);
            }

            target.OnRenderModeChanged();
        }

        /// <summary>
        /// Gets or sets the cursor that will be displayed when the mouse is over the plot area.
        /// </summary>
        /// <value>The plot area cursor.</value>
        /// <remarks>
        /// Use the <see cref="P:System.Windows.Controls.Control.Cursor"/> property
        /// to set the graph control's cursor.  Use <see cref="P:NationalInstruments.Controls.LayeredGraph.PlotAreaCursor"/> to apply a
        /// cursor over the plot area, which is a rectangle inside the graph, excluding the axes,
        /// graph labels, and legend.
        /// </remarks>
        [Category("Appearance")]
        public System.Windows.Input.Cursor PlotAreaCursor
        {
            get { return (System.Windows.Input.Cursor)GetValue(PlotAreaCursorProperty); }
            set { SetValue(PlotAreaCursorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the brush that paints the background of the graph's plot area.
        /// </summary>
        /// <value>The plot area background brush.</value>
        /// <remarks>
        /// <para>
        /// The plot area is a rectangle inside the graph, not including scales, 
        /// graph labels, and legend.
        /// </para>
        /// <para>
        /// When the background brush is solid with alpha equal to 255, graph operations
        /// run faster.  However, if any child brushes are solid with alpha equal
        /// to 255, those operations will be repositioned to run before the background
        /// is drawn.  The result is often an obscured plot area in which the background
        /// is drawn over everything else.  To work around this, either make the
        /// background brush transparent or make it semi-transparent with alpha
        /// that is not equal to 255.
        /// </para>
        /// </remarks>
        [Category("Appearance")]
        public Brush PlotAreaBackground
        {
            get { return (Brush)GetValue(PlotAreaBackgroundProperty); }
            set { SetValue(PlotAreaBackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the brush that paints the border of the graph's plot area.
        /// </summary>
        /// <value>The plot area border brush.</value>
        /// <remarks>Use BorderThickness to set the width of the border.</remarks>
        [Category("Appearance")]
        public Brush PlotAreaBorderBrush
        {
            get { return (Brush)GetValue(PlotAreaBorderBrushProperty); }
            set { SetValue(PlotAreaBorderBrushProperty, value); }
        }

        /// <summary>
        /// Configures how plots are found below the mouse.
        /// </summary>
        /// <value>The value that determines how plots are hit tested.</value>
        /// <remarks>
        /// This property determines the plot or plots that will be hit tested when
        /// calling Graph.GetPlotAt, at the expense of less obvious hit test results.
        /// <list type="table">
        /// <item>
        /// <description>DataValuesOnly</description>
        /// <description>
        /// Only plots with points that fall under the mouse pointer will be hit tested.
        /// This is the most computationally intense, but least obvious method.
        /// </description>
        /// </item>
        /// <item>
        /// <description>IncludeRenderedInterpolations</description>
        /// <description>
        /// In addition to plots with points under the mouse pointer, plots with rendered
        /// interpolations that fall beneath the mouse pointer will also be hit tested.  
        /// This option will only hit test plots rendered in vector render mode.
        /// </description>
        /// </item>
        /// </list>
        /// </remarks>
        [Category("Graph")]
        public PlotHitTestMode HitTestMode
        {
            get { return (PlotHitTestMode)GetValue(HitTestModeProperty); }
            set { SetValue(HitTestModeProperty, value); }
        }

        private bool HitTestMode_RevertingDependencyPropertyChange_SL;

        private static void HitTestModeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var target = (LayeredGraph)d;
            if (target.HitTestMode_RevertingDependencyPropertyChange_SL) return;

            var newValue = e.NewValue;
            var isValidEnum = DependencyPropertyCallbacks.IsValidEnum<PlotHitTestMode>(newValue);
            if (!isValidEnum)
            {
                target.HitTestMode_RevertingDependencyPropertyChange_SL = true;
                target.SetValue(HitTestModeProperty, e.OldValue);
                target.HitTestMode_RevertingDependencyPropertyChange_SL = false;

                DalneLix.GuardParam(newValue, "value").Satisfies(
                    false,
                    "'{0}' is not a valid value for property 'HitTestMode'.",
                    newValue);
            }
        }

        #endregion

        #region Events

        /// <summary>
		/// Occurs when the mouse enters the control.
		/// </summary>
        public event MouseEventHandler PlotAreaMouseEnter;

        /// <summary>
        /// Raises the PlotAreaMouseEnter event.
        /// </summary>
        /// <param name="e">A MouseEventArgs that contains the event data.</param>
        protected virtual void OnPlotAreaMouseEnter(MouseEventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            var eventHandler = Interlocked.CompareExchange(ref PlotAreaMouseEnter, null, null);
            if (!ReferenceEquals(eventHandler, null))
                eventHandler(this, e);
        }

        /// <summary>
        /// Occurs when the mouse leaves the control.
        /// </summary>
        public event MouseEventHandler PlotAreaMouseLeave;

        /// <summary>
        /// Raises the PlotAreaMouseLeave event.
        /// </summary>
        /// <param name="e">A MouseEventArgs that contains the event data.</param>
        protected virtual void OnPlotAreaMouseLeave(MouseEventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            var eventHandler = Interlocked.CompareExchange(ref PlotAreaMouseLeave, null, null);
            if (!ReferenceEquals(eventHandler, null))
                eventHandler(this, e);
        }

        /// <summary>
        /// Occurs when the mouse moves the control.
        /// </summary>
        public event MouseEventHandler PlotAreaMouseMove;

        /// <summary>
        /// Raises the PlotAreaMouseMove event.
        /// </summary>
        /// <param name="e">A MouseEventArgs that contains the event data.</param>
        protected virtual void OnPlotAreaMouseMove(MouseEventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            var eventHandler = Interlocked.CompareExchange(ref PlotAreaMouseMove, null, null);
            if (!ReferenceEquals(eventHandler, null))
                eventHandler(this, e);
        }

        /// <summary>
        /// Occurs when the left mouse button is pressed while the pointer is over the control.
        /// </summary>
        public event MouseButtonEventHandler PlotAreaMouseLeftButtonDown;

        /// <summary>
        /// Raises the PlotAreaMouseLeftButtonDown event.
        /// </summary>
        /// <param name="e">A MouseButtonEventArgs that contains the event data.</param>
        protected virtual void OnPlotAreaMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            var eventHandler = Interlocked.CompareExchange(ref PlotAreaMouseLeftButtonDown, null, null);
            if (!ReferenceEquals(eventHandler, null))
                eventHandler(this, e);
        }

        /// <summary>
        /// Occurs when the left mouse button is released while the pointer is over the control.
        /// </summary>
        public event MouseButtonEventHandler PlotAreaMouseLeftButtonUp;

        /// <summary>
        /// Raises the PlotAreaMouseLeftButtonUp event.
        /// </summary>
        /// <param name="e">A MouseButtonEventArgs that contains the event data.</param>
        protected virtual void OnPlotAreaMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            var eventHandler = Interlocked.CompareExchange(ref PlotAreaMouseLeftButtonUp, null, null);
            if (!ReferenceEquals(eventHandler, null))
                eventHandler(this, e);
        }

        /// <summary>
        /// Occurs when the right mouse button is released while the pointer is over the control.
        /// </summary>
        public event MouseButtonEventHandler PlotAreaMouseRightButtonUp;

        /// <summary>
        /// Raises the PlotAreaMouseRightButtonUp event.
        /// </summary>
        /// <param name="e">A MouseButtonEventArgs that contains the event data.</param>
        protected virtual void OnPlotAreaMouseRightButtonUp(MouseButtonEventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            var eventHandler = Interlocked.CompareExchange(ref PlotAreaMouseRightButtonUp, null, null);
            if (!ReferenceEquals(eventHandler, null))
                eventHandler(this, e);
        }

        #endregion

        #region IQueryableGraph Members

        public abstract PlotObserverCollection AllPlots { get; }

        public abstract ScaleObserverCollection AllScales { get; }


        protected abstract double DataToRelativeCore(IScale axis, object value);

        protected abstract Point DataToRelativeCore(IPlot plot, IList value);

        protected abstract object RelativeToDataCore(IScale axis, double relativeValue);

        protected abstract IList RelativeToDataCore(IPlot plot, Point relativePosition);


        protected abstract PlotValue GetValueCore(
            IPlotObserver plot,
            int dataIndex);

        protected abstract BufferCollection FindValuesCore(
            IPlot plot,
            IRange horizontalRange,
            IRange verticalRange,
            bool isInclusive);

        protected abstract PlotValue FindNearestValueCore(
            IPlotObserver startingPlot,
            Point relativePosition,
            GraphQueryArgs args);

        protected abstract IEnumerable<PlotValue> FindNearestValuesCore(
            IScale axis,
            double relativeValue,
            GraphQueryArgs args);

        protected abstract IEnumerable<IList<PlotValue>> FindAdjacentValuesCore(
            IPlotObserver plot,
            double relativeValue,
            Orientation orientation,
            bool isInclusive);

        protected abstract IEnumerable<IList<PlotValue>> FindNearestAdjacentValuesCore(
            IPlotObserver plot,
            Point relativePosition,
            bool isInclusive);

        /// <summary>
        /// Gets the observer of a plot of this graph.
        /// </summary>
        protected virtual IPlotObserver GetPlotObserverCore(IPlot plot)
        {
            var index = AllPlots.IndexOf(plot);
            return index >= 0 ? AllPlots[index] : null;
        }

        /// <summary>
        /// Gets the observer of a scale of this graph.
        /// </summary>
        protected virtual IScaleObserver GetScaleObserverCore(IScale scale)
        {
            var index = AllScales.IndexOf(scale);
            return index >= 0 ? AllScales[index] : null;
        }

        /// <summary>
        /// Gets the actual size of the plot area.
        /// </summary>
        public Size GetPlotAreaSize() => GetPlotAreaSizeCore();

        /// <summary>
        /// Gets the actual size of the plot area, with or without its border.
        /// </summary>
        /// <param name="includeBorder">Whether the border of the plot area is part of the size.</param>
        public Size GetPlotAreaSize(bool includeBorder)
        {
            var size = GetPlotAreaSizeCore();
            var plotArea = PlotArea;
            if (includeBorder || plotArea == null || size.IsEmpty)
            {
                return size;
            }

            var border = plotArea.BorderThickness;
            return new Size(
                Math.Max(0.0, size.Width - border.Left - border.Right),
                Math.Max(0.0, size.Height - border.Top - border.Bottom));
        }

        /// <summary>
        /// Gets the position of the mouse relative to the plot area.
        /// </summary>
        public Point GetPlotAreaPosition(MouseEventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            return e.GetPosition((IInputElement)PlotArea ?? this);
        }

        /// <summary>
        /// Gets the observer of the specified plot.
        /// </summary>
        public IPlotObserver GetPlotObserver(IPlot plot)
        {
            GuardPlot(plot);
            return GetPlotObserverCore(plot);
        }

        /// <summary>
        /// Gets the observer of the specified scale.
        /// </summary>
        public IScaleObserver GetScaleObserver(IScale scale)
        {
            GuardScale(scale);
            return GetScaleObserverCore(scale);
        }

        /// <summary>
        /// Returns the values of a plot on both sides of a relative value along an orientation.
        /// </summary>
        public IEnumerable<IList<PlotValue>> FindAdjacentValues(IPlot plot, double relativeValue, Orientation orientation, bool isInclusive)
        {
            GuardPlot(plot);
            GuardRelativeValue(relativeValue);
            return FindAdjacentValuesCore(GetPlotObserverCore(plot), relativeValue, orientation, isInclusive);
        }

        /// <summary>
        /// Returns the values of a plot on both sides of the value nearest to a relative position.
        /// </summary>
        public IEnumerable<IList<PlotValue>> FindNearestAdjacentValues(IPlot plot, Point relativePosition, bool isInclusive)
        {
            GuardPlot(plot);
            GuardRelativePosition(relativePosition);
            return FindNearestAdjacentValuesCore(GetPlotObserverCore(plot), relativePosition, isInclusive);
        }

        /// <summary>
        /// Converts a relative point to pixel coordinates.
        /// </summary>
        /// <param name="relativePosition">A value between (0,0) and (1,1) corresponding
        /// to coordinates in a graph's plot area.</param>
        /// <returns>A position whose X and Y values correspond to pixel coordinates.</returns>
        public virtual Point RelativeToScreen(Point relativePosition)
        {
            var plotAreaSize = GetPlotAreaSize();
            var x = relativePosition.X * plotAreaSize.Width;
            var y = (1 - relativePosition.Y) * plotAreaSize.Height;
            return new Point(x, y);
        }

        /// <summary>
        /// Converts pixel coordinates to a relative position within
        /// the graph's plot area.
        /// </summary>
        /// <param name="screenPosition">A position whose X and Y values
        /// correspond to pixel coordinates.</param>
        /// <returns>A value between (0,0) and (1,1) corresponding
        /// to coordinates in a graph's plot area.</returns>
        public virtual Point ScreenToRelative(Point screenPosition)
        {
            var plotAreaSize = GetPlotAreaSize();
            var x = screenPosition.X / plotAreaSize.Width;
            var y = 1.0 - (screenPosition.Y / plotAreaSize.Height);
            return new Point(x, y);
        }

        /// <summary>
        /// Converts a data value to a relative value by the current scale of the specified axis.
        /// </summary>
        /// <param name="scale">The scale that contains the graph's axis.</param>
        /// <param name="value">The data being converted.</param>
        /// <returns>A relative value expressed by the current scale.</returns>
        public double DataToRelative(IScale scale, object value)
        {
            GuardScale(scale);
            return DataToRelativeCore(scale, value);
        }

        /// <summary>
        /// Converts data values to a relative position by the specified plot.
        /// </summary>
        /// <param name="plot">The plot whose current scale will be used for conversion.</param>
        /// <param name="value">The data being converted.</param>
        /// <returns>A relative position expressed by the plot's current scale.</returns>
        public Point DataToRelative(IPlot plot, IList value)
        {
            GuardPlot(plot);
            GuardValue(value);
            return DataToRelativeCore(plot, value);
        }

        /// <summary>
        /// Converts data values to the closest pixel position below the plot's rendering.
        /// </summary>
        /// <param name="plot">The plot whose current scale will be used for conversion.</param>
        /// <param name="value">The data being converted.</param>
        /// <returns>A screen position expressed in pixels.</returns>
        public Point DataToScreen(IPlot plot, IList value)
        {
            GuardPlot(plot);
            GuardValue(value);
            var relativePosition = DataToRelativeCore(plot, value);
            var screenPosition = RelativeToScreen(relativePosition);
            return screenPosition;
        }

        /// <summary>
        /// Converts a relative value to a data value by the current scale of the specified axis.
        /// </summary>
        /// <param name="scale">The scale that contains the graph's axis.</param>
        /// <param name="relativeValue">
        /// A relative value expressed by the graph.
        /// </param>
        /// <returns>The data being converted.</returns>
        public object RelativeToData(IScale scale, double relativeValue)
        {
            GuardScale(scale);
            GuardRelativeValue(relativeValue);
            return RelativeToDataCore(scale, relativeValue);
        }

        /// <summary>
        /// Converts a relative position to data values by the specified plot.
        /// </summary>
        /// <param name="plot">The plot whose current scale will be used for conversion.</param>
        /// <param name="relativePosition">A relative position expressed by the graph.</param>
        /// <returns>The data being converted.</returns>
        public IList RelativeToData(IPlot plot, Point relativePosition)
        {
            GuardPlot(plot);
            GuardRelativePosition(relativePosition);
            return RelativeToDataCore(plot, relativePosition);
        }

        /// <summary>
        /// Converts a screen position to data values by the specified plot.
        /// </summary>
        /// <param name="plot">The plot whose current scale will be used for conversion.</param>
        /// <param name="screenPosition">A screen position expressed in pixels.</param>
        /// <returns>The data being converted.</returns>
        public IList ScreenToData(IPlot plot, Point screenPosition)
        {
            GuardPlot(plot);
            GuardScreenPosition(screenPosition);
            var relativePosition = ScreenToRelative(screenPosition);
            return RelativeToDataCore(plot, relativePosition);
        }

        /// <summary>
        /// Retrieves the closest data value relative to the current scales.  
        /// </summary>
        /// <param name="plot">The plot to query for a value.</param>
        /// <param name="dataIndex">The index of the value.</param>
        /// <returns>A point representing the X and Y position of the value.</returns>
        /// <exception cref="ArgumentNullException">
        /// The plot is null.
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// The plot is not contained in the graph or data index is out of range.
        /// </exception>
        /// <remarks>
        /// The returned point's X and Y positions are relative to the same scale
        /// as the requested plot.</remarks>
        public PlotValue GetValue(IPlot plot, int dataIndex)
        {
            GuardPlot(plot);
            DalneLix.NonNegative(DalneLix.GuardParam(dataIndex, "dataIndex"));
            var plotObserver = GetPlotObserverCore(plot);
            return GetValueCore(plotObserver, dataIndex);
        }

        /// <summary>
        /// Retrieves the data values contained within a specified range of a plot.
        /// </summary>
        /// <param name="plot">
        /// The plot to query for data.
        /// </param>
        /// <param name="horizontalRange">
        /// The horizontal range to retrieve data from.  This range's format
        /// should be already be relative.
        /// </param>
        /// <param name="verticalRange">
        /// The vertical range to retrieve data from.  This range's format
        /// should be already be relative.
        /// </param>
        /// <param name="isInclusive">
        /// Whether the range should be inclusive or exclusive.
        /// </param>
        /// <returns>An array of intervals ordered at the index within the second dimension.</returns>
        /// <remarks>
        /// Values in the returned list may have relative positions that are outside
        /// the query range if
        /// <paramref name="isInclusive" /> is false.
        /// Data values are only returned for the requested plot.  Other plots may have
        /// values that fall between the start and end indices of the requested plot.
        /// To retrieve data from other plots, make additional calls to FindValues.
        /// </remarks>
        public BufferCollection FindValues(
            IPlot plot,
            IRange horizontalRange,
            IRange verticalRange,
            bool isInclusive)
        {
            GuardPlot(plot);
            DalneLix.GuardParam(horizontalRange, "horizontalRange")
                .Satisfies(horizontalRange != null || verticalRange != null,
                           "Either the horizontal or vertical " +
                           "range must not be null.");
            return FindValuesCore(
                plot,
                horizontalRange,
                verticalRange,
                isInclusive);
        }

        /// <summary>
        /// Returns a value from a graph relative to the provided relative position.
        /// </summary>
        /// <param name="startingPlot">
        /// The plot that will be travered.
        /// </param>
        /// <param name="relativePosition">
        /// The relative position to search for.
        /// </param>
        /// <param name="args">
        /// The arguments for this query.
        /// </param>
        /// <returns>
        /// A plot value located at the position specified by the search arguments.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown if startingPlot is null.
        /// </exception>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown if relativePosition is null.
        /// </exception>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown if args is null.
        /// </exception>
        public PlotValue FindNearestValue(
            IPlot startingPlot,
            Point relativePosition,
            GraphQueryArgs args)
        {
            GuardPlot(startingPlot, "startingPlot");
            GuardRelativePosition(relativePosition);
            DalneLix.NotNull(DalneLix.GuardParam(args, "args"));
            var plotObserver = GetPlotObserverCore(startingPlot);
            return FindNearestValueCore(plotObserver, relativePosition, args);
        }

        /// <summary>
        /// Returns a value from a graph relative to the provided relative value for the specified dimension.
        /// </summary>
        /// <param name="axis">The axis for the dimension to query values for.</param>
        /// <param name="relativeValue">The relative value of interest.</param>
        /// <param name="args">The arguments for this query.</param>
        /// <returns>A set of plot values located at the relative value specified by the search arguments.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown if relativeValue is null.
        /// </exception>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown if args is null.
        /// </exception>
        public IEnumerable<PlotValue> FindNearestValues(
            IScale axis,
            double relativeValue,
            GraphQueryArgs args)
        {
            GuardAxis(axis);
            GuardRelativeValue(relativeValue);
            DalneLix.NotNull(DalneLix.GuardParam(args, "args"));
            return FindNearestValuesCore(axis, relativeValue, args);
        }

        [SuppressMessage("Microsoft.Design","CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Exposed through protected method.")]
        Orientation IQueryableGraph.GetOrientation(IScale axis)
        {
            GuardAxis(axis);
            return GetOrientationCore(axis);
        }

        protected abstract Orientation GetOrientationCore(
            IScale axis);

        [SuppressMessage("Microsoft.Design","CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Exposed through protected method.")]
        IEnumerable<IPlotObserver> IQueryableGraph.GetPlots(IScale axis)
        {
            GuardAxis(axis);
            return GetPlotsCore(axis);
        }

        protected abstract IEnumerable<IPlotObserver> GetPlotsCore(
            IScale axis);

        [SuppressMessage("Microsoft.Design","CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Exposed through protected method.")]
        IScaleObserver IQueryableGraph.GetDefaultAxis(Orientation orientation)
        {
            DalneLix.EnumIsDefined(DalneLix.GuardParam(orientation, "orientation"));
            return GetDefaultAxisCore(orientation);
        }

        protected abstract IScaleObserver GetDefaultAxisCore(Orientation orientation);

        [SuppressMessage("Microsoft.Design","CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Exposed through protected method.")]
        IScaleObserver IQueryableGraph.GetAxis(IPlot plot, Orientation orientation)
        {
            GuardPlot(plot);
            DalneLix.EnumIsDefined(DalneLix.GuardParam(orientation, "orientation"));
            return GetAxisCore(plot, orientation);
        }

        protected abstract IScaleObserver GetAxisCore(
            IPlot plot,
            Orientation orientation);

        [SuppressMessage("Microsoft.Design","CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Exposed through protected method.")]
        [SuppressMessage(
            "Microsoft.Design",
            "CA1024:UsePropertiesWhereAppropriate",
            Justification = "By design")]
        IPlotObserver IQueryableGraph.GetDefaultPlot()
        {
            return GetDefaultPlotCore();
        }

        [SuppressMessage(
            "Microsoft.Design", 
            "CA1024:UsePropertiesWhereAppropriate", 
            Justification = "By design")]
        protected abstract IPlotObserver GetDefaultPlotCore();

        [SuppressMessage("Microsoft.Design","CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Exposed through protected method.")]
        bool IQueryableGraph.ContainsAxis(IScale axis)
        {
            return axis != null && ContainsAxisCore(axis);
        }

        [SuppressMessage("Microsoft.Design","CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Exposed through protected method.")]
        bool IQueryableGraph.ContainsScale(IScale scale)
        {
            return scale != null && ContainsScaleCore(scale);
        }

        [SuppressMessage("Microsoft.Design","CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Exposed through protected method.")]
        bool IQueryableGraph.ContainsPlot(IPlot plot)
        {
            return plot != null && ContainsPlotCore(plot);
        }

        protected abstract bool ContainsAxisCore(IScale axis);

        protected virtual bool ContainsScaleCore(IScale scale) => AllScales.Contains(scale);

        protected virtual bool ContainsPlotCore(IPlot plot) => AllPlots.Contains(plot);

        protected void GuardPlot(IPlot plot)
        {
            GuardPlot(plot, "plot");
        }

        internal void GuardPlot(IPlot plot, string parameterName)
        {
            DalneLix.NotNull(DalneLix.GuardParam(plot, parameterName))
                .Satisfies(ContainsPlotCore(plot),
                           "Plot is not contained in the graph.");
        }

        private void GuardAxis(IScale axis)
        {
            DalneLix.NotNull(DalneLix.GuardParam(axis, "axis"))
                .Satisfies(ContainsAxisCore(axis),
                           "Axis is not contained in the graph.");
        }

        private void GuardScale(IScale scale)
        {
            DalneLix.NotNull(DalneLix.GuardParam(scale, "scale"))
                .Satisfies(ContainsScaleCore(scale),
                           "Scale is not contained in the graph.");
        }

        [SuppressMessage(
            "Microsoft.Performance",
            "CA1822:MarkMembersAsStatic",
            Justification = "TODO")]
        private void GuardValue(IList value, string parameterName = "value")
        {
            DalneLix.NotNull(DalneLix.GuardParam(value, parameterName)).Satisfies(
                value.Count >= 2,
                "Value must contain both horizontal and vertical dimensions.");
        }

        [SuppressMessage(
            "Microsoft.Performance",
            "CA1822:MarkMembersAsStatic",
            Justification = "TODO")]
        private void GuardRelativeValue(double relativeValue)
        {
            DalneLix.GuardParam(relativeValue, "relativeValue")
                .Satisfies(!double.IsNaN(relativeValue),
                           "Relative value cannot be NaN.");
        }

        [SuppressMessage(
            "Microsoft.Performance",
            "CA1822:MarkMembersAsStatic",
            Justification = "TODO")]
        private void GuardRelativePosition(Point relativePosition)
        {
            DalneLix.GuardParam(relativePosition, "relativePosition").Satisfies(
                !double.IsNaN(relativePosition.X) && !double.IsNaN(relativePosition.Y),
                "Relative position cannot contain NaN values.");
        }

        [SuppressMessage(
            "Microsoft.Performance",
            "CA1822:MarkMembersAsStatic",
            Justification = "TODO")]
        private void GuardScreenPosition(Point screenPosition)
        {
            DalneLix.GuardParam(screenPosition, "screenPosition").Satisfies(
                !screenPosition.X.IsSpecialValue() && !screenPosition.Y.IsSpecialValue(),
                "Screen position cannot contain NaN or Infinite values.");
        }

        

        /// <summary>
        /// Gets an enumerable of the children (scales, plots, and UIElements) found at the specified point.
        /// </summary>
        /// <param name="point">A point in screen coordinates.</param>
        /// <returns>An enumerable of the children (scales, plots, and UIElements) found at the specified point.</returns>
        /// <remarks><para>
        /// GetChildrenAtPoint will perform a hit test on the children of this graph.  If the specified point does not
        /// intersect a child element, an empty list will be returned.
        /// </para><para>
        /// If the child element is a scale, plot, or one of the native cursors, the best type to iterate by is 
        /// <see cref="P:NationalInstruments.Controls.IScaleObserver"/>, <see cref="P:NationalInstruments.Controls.IPlotObserver"/>, and
        /// <see cref="P:NationalInstruments.Controls.Cursor"/>, respectively.  All other controls are instances of their control types.
        /// </para><para>
        /// Plots are found if points they contain are intersected by the specified point.  Points are considered contained in a plot
        /// if they are rendered within 2 pixels of the specified point.
        /// </para></remarks>
        public IEnumerable<object> GetChildrenAtPoint(Point point)
        {
            var hitTestResults = GetHitTestResults(point);

            // Glass points (points with respect to the graph)
            var transformedPlotPoint = TransformPointToPlotArea(point);
            var relativePlotPoint = ScreenToRelative(transformedPlotPoint);
            return GetHitTestedScales(hitTestResults)
              .Cast <object>()
              .Concat(GetHitTestedCursors(hitTestResults))
              .Concat(GetPlotsAtCore(hitTestResults, relativePlotPoint,transformedPlotPoint))
              .Concat(GetMiscellaneousHitTestedChildren(hitTestResults));
        }

        /// <summary>
        /// Returns the cursor at the specified point.
        /// </summary>
        /// <param name="point">A point in screen coordinates.</param>
        /// <returns>The cursor at the point that is nearest to the user or null if no cursor was found</returns>
        public Primitives.CursorBase GetCursorAt(Point point)
        {
            var hitTestResults = GetHitTestResults(point);
            return GetHitTestedCursors(hitTestResults).FirstOrDefault();
        }

        /// <summary>
        /// Returns the scale at a point in the graph.
        /// </summary>
        /// <param name="point">A point in screen coordinates.</param>
        /// <returns>The scale at the point or null if no scale was found.</returns>
        public IScale GetScaleAt(Point point)
        {
            return SearchAllAxesForScaleAtPoint(point, null);
        }

        /// <summary>
        /// Returns the scale contained by the graph at the specified point.
        /// </summary>
        /// <param name="point">A point in screen coordinates.</param>
        /// <returns>The scale at the point or null if no scale was found.</returns>
        /// <remarks>This method can be overridden by derived scales to filter which scales
        /// are returned.</remarks>
        protected virtual IScale SearchAllAxesForScaleAtPoint(Point point, Orientation? orientation)
        {
            var hitTestResults = GetHitTestResults(point);

            var hitTestedAxes = GetHitTestedScales(hitTestResults);
            if (orientation != null)
            {
                hitTestedAxes = hitTestedAxes.Where(
                    scale => ContainsAxisCore(scale) &&
                             GetOrientationCore(scale) == orientation.Value);
            }
            return hitTestedAxes.FirstOrDefault();
        }

        /// <summary>
        /// Returns the plot at a point in the graph.
        /// </summary>
        /// <param name="point">A point in screen coordinates.</param>
        /// <returns>The plot at the point or null if no scale was found.</returns>
        public IPlot GetPlotAt(Point point)
        {
            var glassPlotPoint = TransformPointToPlotArea(point);
            var relativePlotPoint = ScreenToRelative(glassPlotPoint);
            var hitTestResults = GetHitTestResults(point);
            return GetPlotsAtCore(
                    hitTestResults, 
                    relativePlotPoint, 
                    glassPlotPoint)
                .FirstOrDefault();
        }

        internal virtual IEnumerable<UIElement> GetHitTestResults(Point point)
        {
            // Every element of the graph under the point, topmost first.
            var hitTestResults = new List<UIElement>();
            VisualTreeHelper.HitTest(
                this,
                null,
                result =>
                {
                    var element = result.VisualHit as UIElement;
                    if (element != null)
                    {
                        hitTestResults.Add(element);
                    }

                    return HitTestResultBehavior.Continue;
                },
                new PointHitTestParameters(point));
            return hitTestResults;
        }

        private static IEnumerable<IScale> GetHitTestedScales(IEnumerable<UIElement> hitTestResults)
        {
            foreach (DependencyObject element in hitTestResults)
            {
                for (var parent = element; parent != null && !(parent is LayeredGraph); 
                    parent = VisualTreeHelper.GetParent(parent))
                {
                    var presenter = parent as ScaleHost;
                    if (presenter != null)
                    {
                        yield return presenter.Scale;
                        break;
                    }
                }
            }
        }
        
        private static IEnumerable<Primitives.CursorBase> GetHitTestedCursors(IEnumerable<UIElement> hitTestResults)
        {
            return hitTestResults
                .Select(htr => VectorRenderTarget.GetRenderer(htr) as Primitives.CursorBase)
                .WhereNotNull()
                .Distinct();
        }

        private Point TransformPointToPlotArea(Point graphPoint)
        {
            // Transform point to hit test the point with respect to the plot.
            var transform = TransformToVisual(PlotArea);
            var plotAreaPoint = transform.Transform(new Point(0, 0));
            var glassPlotPoint = new Point(
                graphPoint.X + plotAreaPoint.X,
                graphPoint.Y + plotAreaPoint.Y);
            return glassPlotPoint;
        }

        protected abstract IEnumerable<IPlot> GetHitTestedPlotsWithRenderedInterpolation(
            IEnumerable<UIElement> hitTestResults,
            Point plotPoint);

        internal virtual IEnumerable<IPlot> GetPlotsAtCore(IEnumerable<UIElement> hitTestResults, Point relativePoint, Point plotPoint)
        {
            if (MathUtility.IsVisible(relativePoint))
            {
                var queryArgs = new GraphQueryArgs(
                    PlotsToSearch.Single,
                    SearchDimensions.HorizontalAndVertical,
                    SearchDirections.ForwardAndReverse,
                    true);

                // Find the last plot that contains data points near the current hit test point.
                var searchedPlots = AllPlots
                    .Reverse()
                    .Where(observer => DoesPlotContainPoint(observer, relativePoint, queryArgs))
                    .Select(observer => observer.Value);

                // Returns the last plot that has an interpolation rendered under the cursor
                if (HitTestMode == PlotHitTestMode.DataValuesOnly)
                {
                    return searchedPlots;
                }
                else
                {
                    return searchedPlots
                        .Concat(GetHitTestedPlotsWithRenderedInterpolation(hitTestResults, plotPoint))
                        .OrderBy(plot => -plot.Index)
                        .Distinct();
                }
            }
            return Default<IPlot>.EmptyArray;
        }

        private bool DoesPlotContainPoint(
            IPlotObserver plotObserver,
            Point relativePoint,
            GraphQueryArgs queryArgs)
        {
            // Find the value for the current plot.
            var plotValue = FindNearestValueCore(plotObserver, relativePoint, queryArgs);

            // If a value exists, determine if it has pixel coordinates that are within the specified distance
            // of the cursor.  If a value does not exist, then return false.
            if (plotValue != null)
            {
                var test = DataToRelativeCore(plotObserver,
                    plotValue.Value);

                var relativeDistance = Math.Sqrt(Math.Pow(test.X - relativePoint.X, 2)
                                                 +
                                                 Math.Pow(test.Y - relativePoint.Y, 2));

                var plotAreaSize = GetPlotAreaSize();
                var screenDistance = new Point(relativeDistance * plotAreaSize.Width, relativeDistance * plotAreaSize.Height);
                return screenDistance.X <= MaxPlotHitTestScreenDistance &&
                       screenDistance.Y <= MaxPlotHitTestScreenDistance;

            }

            return false;
        }

        

        private IEnumerable<object> GetMiscellaneousHitTestedChildren(IEnumerable<UIElement> hitTestResults)
        {
            return hitTestResults.Where(htr => Children.Contains(htr)).Cast<object>();
        }
        #endregion

        #region Graph Updates

        private const string UpdateLogCategory = "Layered Graph";
        private PlotDataCache _processedDataCache;
        private ScheduledAction<IndexCollection> _pendingOperation;

        /// <summary>
        /// Gets or sets a value indicating whether the adjusters of the scales are kept from fitting the data, as while
        /// the user zooms or pans.
        /// </summary>
        internal bool SuppressAutoScaling { get; set; }

        /// <summary>
        /// Gets or sets the mouse cursor of the interaction the user is performing on the plot area.
        /// </summary>
        internal System.Windows.Input.Cursor InteractionCursor { get; set; }

        /// <summary>
        /// Gets the processed data of the plots, as last received from the data processor.
        /// </summary>
        internal PlotDataCache ProcessedDataCache => _processedDataCache ?? (_processedDataCache = CreateProcessedDataCache());

        /// <summary>
        /// Creates the cache that holds the processed data of the plots.
        /// </summary>
        internal abstract PlotDataCache CreateProcessedDataCache();

        /// <summary>
        /// Returns the licenser that verifies the licence of this graph; a graph without a licenser of its own
        /// (SmithChart) is verified by the standard licence.
        /// </summary>
        internal virtual IProxyLicenser LicenseCheck()
        {
            return new WpfStandardLicenser(typeof(LayeredGraph));
        }

        /// <summary>
        /// Gets the pending update of the graph's plots, which collects the indices of the plots to update.
        /// </summary>
        internal ScheduledAction<IndexCollection> PendingOperation =>
            _pendingOperation ?? (_pendingOperation = GraphUpdateAction.ForPlots(this, UpdateLogCategory));

        /// <summary>
        /// Invoked once the graph is loaded.
        /// </summary>
        protected virtual void OnGraphLoaded()
        {
        }

        /// <summary>
        /// Creates the default scales of a graph's component manager.
        /// </summary>
        internal static void InitializeDefaultScales<TPlot, TScale>(GraphComponentManager<TPlot, TScale> manager)
            where TPlot : class, IPlot
            where TScale : class, IScale
        {
            manager.InitializeDefaultScales();
        }

        /// <summary>
        /// Makes sure a plot, and so a place for its scales, exists for each index of received data.
        /// </summary>
        internal void EnsurePlotScales<TPlot, TScale>(GraphComponentManager<TPlot, TScale> manager, IEnumerable<int> plotIndices)
            where TPlot : class, IPlot
            where TScale : class, IScale
        {
            manager.VerifyOrCreatePlots(plotIndices);
        }

        /// <summary>
        /// Schedules an update of the plots that <see cref="PendingOperation"/> collects.
        /// </summary>
        internal void ScheduleUpdate(Action<IndexCollection> update, GraphUpdateAction.Priority priority, string reason = null)
        {
            PendingOperation.ChangeUpdateAction(update, priority, reason);
        }

        /// <summary>
        /// Schedules the data of the given plots, or of all plots, to be processed again.
        /// </summary>
        internal void ScheduleRefresh(string reason, IndexSet plotIndices = null)
        {
            PendingOperation.State.UnionWith(plotIndices ?? IndexSet.All);
            ScheduleUpdate(RefreshPlots, GraphUpdateAction.Priority.Refresh, reason);
        }

        /// <summary>
        /// Schedules the data of the given plots to be processed again.
        /// </summary>
        internal void ReprocessPlots(IndexSet plotIndices, bool resetProcessingLevel = true)
        {
            if (resetProcessingLevel)
            {
                foreach (var plotIndex in GetPlotIndices(plotIndices))
                {
                    ResetDataProcessingLevel(plotIndex);
                }
            }

            PendingOperation.State.UnionWith(plotIndices);
            ScheduleUpdate(RefreshPlots, GraphUpdateAction.Priority.ReprocessInvalidatedPlots, "plots invalidated");
        }

        /// <summary>
        /// Makes the next data pass process a plot's data in full.
        /// </summary>
        internal void ResetDataProcessingLevel(int plotIndex)
        {
            if (plotIndex >= 0 && plotIndex < Data.Count)
            {
                DataProcessor.SetDataProcessingLevel(plotIndex, true);
            }
        }

        /// <summary>
        /// Schedules the given plots to be drawn again from their processed data.
        /// </summary>
        internal void InvalidateVisuals(IndexSet plotIndices, bool force)
        {
            if (force)
            {
                PlotArea?.RenderCachedPlotData();
            }

            PendingOperation.State.UnionWith(plotIndices);
            ScheduleUpdate(RedrawVisuallyChangedPlots, GraphUpdateAction.Priority.RedrawInvalidatedPlots, "visuals invalidated");
        }

        /// <summary>
        /// Schedules every plot to be mapped and drawn again.
        /// </summary>
        internal void InvalidateAllData()
        {
            InvalidateVisuals(IndexSet.All, false);
        }

        /// <summary>
        /// Maps the data of the collected plots again, without processing it again, and draws it.
        /// </summary>
        internal void RedrawVisuallyChangedPlots(IndexCollection plotIndices)
        {
            var indices = GetPlotIndices(plotIndices.Indices).ToArray();
            if (indices.Length > 0 && !RemapData(indices))
            {
                ReprocessData(indices);
            }
        }

        /// <summary>
        /// Drops a pending redraw or readjustment that the received data already covers.
        /// </summary>
        internal void CancelDuplicateUpdate(IReadOnlyDictionary<int, PlotData> processedData)
        {
            var operation = _pendingOperation;
            if (operation == null || operation.Priority <= 0 || operation.Priority > (int)GraphUpdateAction.Priority.RedrawInvalidatedPlots)
            {
                return;
            }

            var pending = operation.State.Indices;
            if (pending.Equals(IndexSet.All) || GetPlotIndices(pending).Any(i => !processedData.ContainsKey(i)))
            {
                return;
            }

            operation.Abort("data received");
        }

        /// <summary>
        /// Drops a pending readjustment of the scales.
        /// </summary>
        internal void CancelAnyPendingAdjusterRefresh()
        {
            var operation = _pendingOperation;
            if (operation != null && operation.Priority == (int)GraphUpdateAction.Priority.ReadjustInvalidatedPlots)
            {
                operation.Abort("adjuster refresh cancelled");
            }
        }

        /// <summary>
        /// Fits the scales of the other orientation to the data that is visible after the given axes changed.
        /// </summary>
        internal void AdjustAlternateAxesUsingVisibleData(IList<IScaleObserver> adjustedAxes, Orientation orientation)
        {
            var plotIndices = AllPlots
                .Where(plot => plot.Scales.Any(scale => adjustedAxes.Contains(scale)))
                .Select(plot => plot.Index)
                .Where(index => index >= 0)
                .ToArray();
            if (plotIndices.Length == 0)
            {
                return;
            }

            PendingOperation.State.UnionWith(IndexSet.Create(plotIndices));
            ScheduleUpdate(RefreshPlots, GraphUpdateAction.Priority.ReadjustInvalidatedPlots, orientation + " axes adjusted");
        }

        /// <summary>
        /// Handles a change of a scale's range, mapping or adjuster for the plots that use the scale.
        /// </summary>
        internal void OnScaleDataChange(IScale scale, ObservedChangeEventArgs e, ChangeKinds change)
        {
            if (change.HasFlag(ChangeKinds.Layout))
            {
                InvalidateMeasure();
            }

            var plotIndices = AllPlots
                .Where(plot => plot.Scales.Contains(scale))
                .Select(plot => plot.Index)
                .Where(index => index >= 0)
                .ToArray();
            if (plotIndices.Length == 0)
            {
                return;
            }

            var indexSet = IndexSet.Create(plotIndices);
            if (change.HasFlag(ChangeKinds.AdjustForData))
            {
                ReprocessPlots(indexSet);
            }
            else if (change.HasFlag(ChangeKinds.Data))
            {
                InvalidateVisuals(indexSet, false);
            }
        }

        /// <summary>
        /// Hands the metadata found in a plot's data to the plot.
        /// </summary>
        internal void UpdateMetadata(int plotIndex, ExtendedPropertyDictionary metadata)
        {
            if (plotIndex < 0 || plotIndex >= AllPlots.Count)
            {
                return;
            }

            var plot = AllPlots[plotIndex].Value as ISupportMetadata;
            plot?.UpdateMetadata(metadata);
        }

        private void RefreshPlots(IndexCollection plotIndices)
        {
            ReprocessData(GetPlotIndices(plotIndices.Indices).ToArray());
        }

        private IEnumerable<int> GetPlotIndices(IndexSet plotIndices)
        {
            var count = Math.Max(Data.Count, AllPlots.Count);
            return Enumerable.Range(0, count).Where(plotIndices.Contains);
        }

        #endregion

        #region IDispatchTarget

        bool IDispatchTarget.CanReceiveMessages => IsLoaded || GraphConfiguration.GetProcessUpdatesWhenUnloaded(this);

        AbortOperation IDispatchTarget.BeginInvoke(Delegate method, DispatcherPriority priority, params object[] args)
        {
            return (AbortOperation)Dispatcher.BeginInvoke(method, priority, args);
        }

        #endregion

        #region Methods

        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Access restricted to interface.")]
        void ISupportChildren.AddDependentChild(object child)
        {
            InternalChildren.Add(child);
        }

        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Access restricted to interface.")]
        void ISupportChildren.RemoveDependentChild(object child)
        {
            InternalChildren.Remove(child);
        }

        /// <summary>
        /// Renders the data of the plot area.
        /// </summary>
        protected void RenderData() =>
            PlotArea.IfNotNull(pa => pa.RenderData());

        /// <summary>
        /// Invoked when the plot area template part changes.
        /// </summary>
        /// <param name="oldPlotArea">The previous plot area.</param>
        /// <param name="newPlotArea">The new plot area.</param>
        protected virtual void OnPlotAreaChanged(PlotArea oldPlotArea, PlotArea newPlotArea)
        {
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            Focus();
            base.OnMouseLeftButtonDown(e);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            var oldPlotArea = PlotArea;
            PlotArea = GetTemplateChild("PART_PlotArea") as PlotArea;
            InitializePlotArea(oldPlotArea, PlotArea);
            InitializeTemplateParts();
        }

        private void InitializeInstance()
        {
            Children.CollectionChanging += OnChildrenCollectionChanging;
            InternalChildren.CollectionChanging += OnChildrenCollectionChanging;
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Loaded -= OnLoaded;
            OnGraphLoaded();
        }

        internal virtual Size GetPlotAreaSizeCore() =>
            PlotArea.GetValueOrDefault(a => new Size(a.ActualWidth, a.ActualHeight),Size.Empty);

        [SuppressMessage(
            "NationalInstruments.MeasurementStudio.Libraries",
            "LRM009:ConsiderUsingWeakEventRegistration",
            Justification = "Template parts are guaranteed to be local to the control.")]
        [SuppressMessage(
            "Microsoft.Usage",
            "CA1801:ReviewUnusedParameters",
            Justification = "Partial method definitions are not required to use method parameters.")]
        private void InitializePlotArea(
            PlotArea oldPlotArea,
            PlotArea newPlotArea)
        {
            if (oldPlotArea != null)
            {
                oldPlotArea.RedrawNeeded -= OnPlotAreaRedrawNeeded;
                oldPlotArea.ActualRenderModeChanged -= OnPlotAreaActualRenderModeChanged;
                oldPlotArea.MouseEnter -= RaisePlotAreaMouseEnter;
                oldPlotArea.MouseLeave -= RaisePlotAreaMouseLeave;
                oldPlotArea.MouseMove -= _throttledPlotAreaMouseMove;
                oldPlotArea.MouseLeftButtonUp -= RaisePlotAreaMouseLeftButtonUp;
                oldPlotArea.MouseLeftButtonDown -= RaisePlotAreaMouseLeftButtonDown;
                oldPlotArea.MouseRightButtonUp -= RaisePlotAreaMouseRightButtonUp;
            }

            if (newPlotArea != null)
            {
                newPlotArea.RenderMode = RenderMode;
                newPlotArea.RedrawNeeded += OnPlotAreaRedrawNeeded;
                newPlotArea.ActualRenderModeChanged += OnPlotAreaActualRenderModeChanged;
                newPlotArea.MouseEnter += RaisePlotAreaMouseEnter;
                newPlotArea.MouseLeave += RaisePlotAreaMouseLeave;
                _throttledPlotAreaMouseMove = Throttle.MouseEvent(new EventHandler<MouseEventArgs>(RaisePlotAreaMouseMove));
                newPlotArea.MouseMove += _throttledPlotAreaMouseMove;
                newPlotArea.MouseLeftButtonUp += RaisePlotAreaMouseLeftButtonUp;
                newPlotArea.MouseLeftButtonDown += RaisePlotAreaMouseLeftButtonDown;
                newPlotArea.MouseRightButtonUp += RaisePlotAreaMouseRightButtonUp;

                var binding = this.CreateBinding(PlotAreaCursorProperty);
                binding.Mode = BindingMode.TwoWay;
                newPlotArea.SetBinding(CursorProperty, binding);
            }

            ActualRenderMode = newPlotArea?.ActualRenderMode ?? RenderMode;
            OnPlotAreaChanged(oldPlotArea, newPlotArea);
        }

        private void OnPlotAreaActualRenderModeChanged(object sender, EventArgs e)
        {
            ActualRenderMode = PlotArea?.ActualRenderMode ?? RenderMode;
        }

        /// <summary>
        /// Invoked when the plot area asks for its data to be drawn again.
        /// </summary>
        protected virtual void OnPlotAreaRedrawNeeded(object sender, EventArgs e)
        {
            InvalidateAllData();
        }

        private void InitializeTemplateParts()
        {
            AddChildren(Children);
            AddChildren(InternalChildren);
        }

        private void RaisePlotAreaMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            OnPlotAreaMouseLeftButtonDown(e);
        }

        private void RaisePlotAreaMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            OnPlotAreaMouseLeftButtonUp(e);
        }

        private void RaisePlotAreaMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            OnPlotAreaMouseRightButtonUp(e);
        }

        private void RaisePlotAreaMouseMove(object sender, MouseEventArgs e)
        {
            OnPlotAreaMouseMove(e);
        }

        private void RaisePlotAreaMouseLeave(object sender, MouseEventArgs e)
        {
            OnPlotAreaMouseLeave(e);
        }

        private void RaisePlotAreaMouseEnter(object sender, MouseEventArgs e)
        {
            OnPlotAreaMouseEnter(e);
        }

        private void AddChildren(IEnumerable children)
        {
            foreach (var child in children)
            {
                var dependencyObject = child as DependencyObject;
                var position = dependencyObject == null ? GraphLayerPosition.BelowPlots : GetPosition(dependencyObject) ?? GraphLayerPosition.BelowPlots;
                PlotArea.IfNotNull(a => a.AddChild(child, position));
            }
        }

        private static void PositionChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Gets the position of an element that belongs to a
        /// <see cref="P:NationalInstruments.Controls.LayeredGraph.Children"/> collection.
        /// </summary>
        /// <param name="element">The element whose position will be returned.</param>
        /// <returns>A member of the GraphLayerPosition enumeration that is the
        /// position of the element.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// The element is null.
        /// </exception>
        public static GraphLayerPosition? GetPosition(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (GraphLayerPosition)element.GetValue(PositionProperty);
        }

        /// <summary>
        /// Sets the position of an element that belongs to a
        /// <see cref="P:NationalInstruments.Controls.LayeredGraph.Children"/> collection.
        /// </summary>
        /// <param name="element">The element whose position will be
        /// set.</param>
        /// <param name="value">The position to associate with the
        /// element.</param>
        /// <exception cref="System.ArgumentNullException">
        /// The element is null.
        /// </exception>
        public static void SetPosition(DependencyObject element, GraphLayerPosition? value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // No position (an annotation's arrow without its own layer) leaves the element at its default layer.
            if (value.HasValue)
            {
                element.SetValue(PositionProperty, value.Value);
            }
            else
            {
                element.ClearValue(PositionProperty);
            }
        }

        private static void PositionChangedShim(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var newValue = e.NewValue;

            var isValidEnum =
                DependencyPropertyCallbacks.IsValidEnum<GraphLayerPosition>(newValue);

            if (!isValidEnum)
            {
                d.SetValue(PositionProperty, e.OldValue);

                DalneLix.GuardParam(newValue, "value").Satisfies(
                    false,
                    "'{0}' is not a valid value for property 'Position'.",
                    newValue);
            }

            PositionChanged(d, e);
        }

        private void OnChildrenCollectionChanging(
            object sender,
            NotifyCollectionChangingEventArgs e)
        {
            OnGraphChildrenChanging(sender, e);
            foreach (var item in e.OldItems)
            {
                PlotArea.IfNotNull(pa => pa.RemoveChild(item));

                var uiElement = item as UIElement;
                if (uiElement == null)
                {
                    this.RemoveLogicalChild(item);
                }
            }

            foreach (var item in e.NewItems)
            {
                var uiElement = item as UIElement;
                if (uiElement == null)
                {
                    this.AddLogicalChild(item);
                }
            }

            e.AddChangeCompleteCallback(() => AddChildren(e.NewItems));
        }

        /// <summary>
        /// Invoked when the RenderMode dependency property changes.
        /// </summary>
        protected virtual void OnRenderModeChanged() =>
            PlotArea.IfNotNull(area => area.RenderMode = RenderMode);
        #endregion
    }
}
