// Written new: declared nowhere in the tree; the cursor legend creates it (SnapToData, TargetBrush, CrosshairBrush,
// Label), the cursor center button centers it (SetRelativePosition) and the thumbnail adapter copies it (Plot,
// ActualPlot, Value, ValueInternal, TargetSize, TargetShape). Built on CursorBase like MultiPlotCursor beside it: a
// crosshair over one plot, at a point of the plot area, whose data value follows the point.
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a crosshair cursor that marks a value of one plot of a graph.
    /// </summary>
    public class Cursor : CursorBase
    {
        private static readonly RenderTargetOptionsCreator _mouseOptionsCreator = new RenderTargetOptionsCreator();
        private static readonly RenderTargetOptionsCreator _displayOptionsCreator = new RenderTargetOptionsCreator();

        /// <summary>
        /// Identifies the <see cref="Plot"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PlotProperty = DependencyProperty.Register(
            "Plot", typeof(IPlot), typeof(Cursor), new PropertyMetadata(null, (d, e) => ((Cursor)d).UpdateActualPlot()));

        private static readonly DependencyPropertyKey ActualPlotPropertyKey = DependencyProperty.RegisterReadOnly(
            "ActualPlot", typeof(IPlotObserver), typeof(Cursor), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="ActualPlot"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ActualPlotProperty = ActualPlotPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="Value"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(IList), typeof(Cursor),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((Cursor)d).OnValueChanged()));

        /// <summary>
        /// Sets <see cref="Value"/> from a binding without being overwritten by it (a copied cursor follows the
        /// original's value through it).
        /// </summary>
        internal static readonly DependencyProperty ValueInternalProperty = DependencyProperty.Register(
            "ValueInternal", typeof(IList), typeof(Cursor), new PropertyMetadata(null, (d, e) => ((Cursor)d).Value = (IList)e.NewValue));

        /// <summary>
        /// Identifies the <see cref="TargetBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TargetBrushProperty = DependencyProperty.Register(
            "TargetBrush", typeof(Brush), typeof(Cursor), new PropertyMetadata(null, OnVisualPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="TargetSize"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TargetSizeProperty = DependencyProperty.Register(
            "TargetSize", typeof(Size), typeof(Cursor), new PropertyMetadata(new Size(9, 9), OnVisualPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="TargetShape"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TargetShapeProperty = DependencyProperty.Register(
            "TargetShape", typeof(PointShape), typeof(Cursor), new PropertyMetadata(PointShape.Ellipse, OnVisualPropertyChanged));

        private RenderTargetOptions _mouseOptions;
        private RenderTargetOptions _displayOptions;
        private Point _relativePosition = new Point(0.5, 0.5);
        private bool _settingValue;

        static Cursor()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Cursor), new FrameworkPropertyMetadata(typeof(Cursor)));

            _mouseOptionsCreator
                .AddValue(RenderTargetOptionsProperty.Cursor, System.Windows.Input.Cursors.SizeAll)
                .AddProperty(RenderTargetOptionsProperty.StrokeThickness, HitTestCrosshairThicknessProperty)
                .AddProperty(RenderTargetOptionsProperty.ZIndex, ZIndexProperty);

            _displayOptionsCreator
                .AddProperty(RenderTargetOptionsProperty.Fill, TargetBrushProperty)
                .AddProperty(RenderTargetOptionsProperty.Stroke, CrosshairBrushProperty)
                .AddProperty(RenderTargetOptionsProperty.StrokeDashArray, CrosshairDashArrayProperty)
                .AddProperty(RenderTargetOptionsProperty.StrokeThickness, CrosshairThicknessProperty)
                .AddProperty(RenderTargetOptionsProperty.ZIndex, ZIndexProperty)
                .AddValue(RenderTargetOptionsProperty.IsHitTestVisible, false)
                .AddValue(RenderTargetOptionsProperty.SnapsToDevicePixels, true)
                .AddSetting(RenderTargetOptionsSetting.FillRule, FillRule.Nonzero);
        }

        /// <summary>
        /// Gets or sets the plot the cursor marks values of; null marks the graph's default plot.
        /// </summary>
        public IPlot Plot
        {
            get { return (IPlot)GetValue(PlotProperty); }
            set { SetValue(PlotProperty, value); }
        }

        /// <summary>
        /// Gets the observer of the plot the cursor actually marks.
        /// </summary>
        public IPlotObserver ActualPlot
        {
            get { return (IPlotObserver)GetValue(ActualPlotProperty); }
            private set { SetValue(ActualPlotPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets the data value of the cursor, one item per dimension of the plot (for example x and y).
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "A value, not a collection owned by the cursor.")]
        public IList Value
        {
            get { return (IList)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Gets or sets the brush that fills the cursor's target.
        /// </summary>
        public Brush TargetBrush
        {
            get { return (Brush)GetValue(TargetBrushProperty); }
            set { SetValue(TargetBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets the size of the cursor's target.
        /// </summary>
        public Size TargetSize
        {
            get { return (Size)GetValue(TargetSizeProperty); }
            set { SetValue(TargetSizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the shape of the cursor's target; null draws none.
        /// </summary>
        public PointShape TargetShape
        {
            get { return (PointShape)GetValue(TargetShapeProperty); }
            set { SetValue(TargetShapeProperty, value); }
        }

        private RenderTargetOptions MouseOptions =>
            _mouseOptions ?? (_mouseOptions = _mouseOptionsCreator.CreateOptions(this, GetRenderTargetOptionsMouseCallbacks(null)));

        private RenderTargetOptions DisplayOptions =>
            _displayOptions ?? (_displayOptions = _displayOptionsCreator.CreateOptions(this));

        /// <summary>
        /// Gets the position of the cursor relative to the plot area, from (0, 0) at the lower left to (1, 1).
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Mirrors MultiPlotCursor.")]
        public Point GetRelativePosition()
        {
            GuardHasParent();
            return _relativePosition;
        }

        /// <summary>
        /// Moves the cursor to a position relative to the plot area; with <see cref="CursorBase.SnapToData"/> set it
        /// moves on to the nearest value of the allowed plots.
        /// </summary>
        public void SetRelativePosition(Point relativePosition)
        {
            GuardHasParent();
            DalneLix.NotSpecialValue(relativePosition.X.GuardParam("relativePosition"));
            DalneLix.NotSpecialValue(relativePosition.Y.GuardParam("relativePosition"));
            UpdateFromRelativePosition(relativePosition);
        }

        /// <summary>
        /// Gets the screen position of the cursor.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Mirrors MultiPlotCursor.")]
        public Point GetScreenPosition()
        {
            GuardHasParent();
            return GraphParent.RelativeToScreen(_relativePosition);
        }

        /// <summary>
        /// Moves the cursor to a screen position.
        /// </summary>
        public void SetScreenPosition(Point screenPosition)
        {
            GuardHasParent();
            SetRelativePosition(GraphParent.ScreenToRelative(screenPosition));
        }

        /// <inheritdoc />
        protected override void OnParentRegistered()
        {
            GraphParent.DataProcessed += OnParentDataProcessed;
            UpdateActualPlot();
        }

        /// <inheritdoc />
        protected override void OnParentUnregistered(IQueryableGraph oldParent)
        {
            oldParent.DataProcessed -= OnParentDataProcessed;
            ActualPlot = null;
        }

        /// <inheritdoc />
        protected override void RenderGraphCore(RenderArgs args)
        {
            var target = args.RenderTarget;
            var position = new Point(_relativePosition.X.GetScreenSafeRelativeValue(), _relativePosition.Y.GetScreenSafeRelativeValue());
            target.DrawConstantLine(MouseOptions, Orientation.Vertical, position.X);
            target.DrawConstantLine(MouseOptions, Orientation.Horizontal, position.Y);
            target.DrawConstantLine(DisplayOptions, Orientation.Vertical, position.X);
            target.DrawConstantLine(DisplayOptions, Orientation.Horizontal, position.Y);
            DrawTarget(target, position, TargetSize);
        }

        /// <inheritdoc />
        protected override void RenderLegendCore(LegendRenderArgs args)
        {
            var center = new Point(0.5, 0.5);
            args.RenderTarget.DrawConstantLine(DisplayOptions, Orientation.Vertical, center.X);
            args.RenderTarget.DrawConstantLine(DisplayOptions, Orientation.Horizontal, center.Y);
            DrawTarget(args.RenderTarget, center, GetLegendShapeSize(args.GlyphSize, TargetSize, 0.5));
        }

        /// <inheritdoc />
        protected override Point GetCursorDragStartScreenPosition(Point mouseScreenStartPosition, object context)
        {
            return GraphParent.RelativeToScreen(_relativePosition);
        }

        /// <inheritdoc />
        protected override void OnDragMoveCore(Point updatedCursorRelativePosition, object context)
        {
            UpdateFromRelativePosition(updatedCursorRelativePosition);
        }

        /// <inheritdoc />
        protected override void OnSnapToDataChangedCore()
        {
            Refresh();
        }

        /// <inheritdoc />
        protected override void OnAllowablePlotsChangedCore()
        {
            Refresh();
        }

        /// <inheritdoc />
        protected override void OnInterpolationChangedCore()
        {
            Refresh();
        }

        /// <summary>
        /// Moves the cursor to the relative position, or to the nearest value when snapping, and takes the data
        /// value there.
        /// </summary>
        internal void UpdateFromRelativePosition(Point relativePosition)
        {
            var plot = ActualPlot;
            if (!HasParent || plot == null)
            {
                _relativePosition = relativePosition;
                return;
            }

            IList value;
            if (SnapToData)
            {
                var args = GraphQueryArgs.Create(AllowablePlots, SearchDimensions.HorizontalAndVertical, SearchDirections.ForwardAndReverse, Interpolation, true);
                var nearest = GraphParent.FindNearestValue(plot, relativePosition, args);
                if (nearest == null)
                {
                    return;
                }

                if (nearest.PlotObserver != null && !Equals(nearest.PlotObserver, plot))
                {
                    ActualPlot = nearest.PlotObserver;
                }
                relativePosition = nearest.GetRelativePosition();
                value = nearest.Value;
            }
            else
            {
                value = GraphParent.RelativeToData(plot, relativePosition);
            }

            _relativePosition = relativePosition;
            SetValueFromPosition(value);
            OnPositionChanged(System.EventArgs.Empty);
            OnInvalidated(RenderInvalidatedEventArgs.PositionalChange);
        }

        private void GuardHasParent()
        {
            DalneLix.GuardValue(HasParent, "HasParent").IsEqualTo(true, "Cursor must be assigned to a graph");
        }

        private void SetValueFromPosition(IList value)
        {
            _settingValue = true;
            try
            {
                Value = value;
            }
            finally
            {
                _settingValue = false;
            }
        }

        private void OnValueChanged()
        {
            // A value set from outside moves the cursor to it; one the cursor set itself is already in place.
            if (_settingValue || !HasParent || ActualPlot == null || Value == null)
            {
                return;
            }

            _relativePosition = GraphParent.DataToRelative(ActualPlot, Value);
            OnPositionChanged(System.EventArgs.Empty);
            OnInvalidated(RenderInvalidatedEventArgs.PositionalChange);
        }

        private void UpdateActualPlot()
        {
            if (!HasParent)
            {
                return;
            }

            var plot = Plot;
            ActualPlot = plot != null ? GraphParent.GetPlotObserver(plot) : GraphParent.GetDefaultPlot();
            Refresh();
        }

        /// <summary>
        /// New data keeps the cursor on its value when it has one, else on its position.
        /// </summary>
        private void OnParentDataProcessed(object sender, DataProcessedEventArgs e)
        {
            if (Value != null && !SnapToData)
            {
                OnValueChanged();
            }
            else
            {
                Refresh();
            }
        }

        private void Refresh()
        {
            if (HasParent)
            {
                UpdateFromRelativePosition(_relativePosition);
            }
        }

        private void DrawTarget(IRenderTarget target, Point position, Size size)
        {
            var shape = TargetShape;
            if (shape != null && size.Width + size.Height > 0)
            {
                target.DrawShape(DisplayOptions, position, shape, size);
            }
        }
    }
}
