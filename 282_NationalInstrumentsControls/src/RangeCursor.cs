/*
 * Draws and drives a rectangular range cursor on a Cartesian graph, storing each edge both as a
 * relative plot position (the _relative fields, NaN while unset) and as a data range in the
 * read-only ActualHorizontalRange and ActualVerticalRange properties. User ranges, axis changes
 * and processed data go through UpdateFromAxisChanges and UpdateFromDataChange, which resolve the
 * actual axes, optionally snap to plot data and, when a range changed, rewrite the relative edges
 * from it. Public setters, screen ranges and mouse drags go the other way: they write relative
 * edges first, then UpdateFromRelativePositionChange converts them to data, snaps, and realigns
 * the edges to the result. Rendering reads only the relative edges, clamps them, and draws fills,
 * edge lines or templated edge presenters, a label and value presenters. Render options and edge
 * presenters are built lazily per instance from shared static option creators and cached until
 * cleared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Displays a range on a <see cref="Graph"/>.
    /// </summary>
    public class RangeCursor : CursorBase
    {
        /// <summary>
        /// Clamp bounds for relative edges at render time, so an edge dragged or set far off the
        /// plot is still drawn at most half a plot beyond either side. They also serve as the
        /// fallback for an unset (NaN) edge, making an inactive dimension span past both plot
        /// borders.
        /// </summary>
        private const double RelativeMinimum = -0.5d;
        private const double RelativeMaximum = 1.5d;
        /// <summary>
        /// Snapshot of all four edges taken when a fill drag starts; each move applies the mouse
        /// delta to these starting values rather than to the current ones, so rounding from
        /// snapping does not accumulate.
        /// </summary>
        private double _dragStartRelativeLeft, _dragStartRelativeRight;
        private double _dragStartRelativeTop, _dragStartRelativeBottom;
        /// <summary>
        /// Relative mouse position at the start of a fill drag, the origin for the delta computed
        /// in OnDragMoveCore.
        /// </summary>
        private Point _dragStartRelativePosition;
        /// <summary>
        /// Relative span used by AdjustRange to build a starting range when an active axis has
        /// neither a data range nor a relative edge yet, so a fresh cursor covers the middle fifth
        /// of the axis.
        /// </summary>
        internal const double DefaultRelativeMinimum = 0.4d;
        internal const double DefaultRelativeMaximum = 0.6d;

        /// <summary>
        /// Shared, type-level recipes that map this type's dependency properties onto render
        /// options; each instance calls CreateOptions on them to get its own options object, filled
        /// in once by InitializeType from the static constructor.
        /// </summary>
        private static readonly RenderTargetOptionsCreator _mouseBorderOptionsCreator = new RenderTargetOptionsCreator();
        private static readonly RenderTargetOptionsCreator _displayBorderOptionsCreator = new RenderTargetOptionsCreator();
        private static readonly RenderTargetOptionsCreator _fillOptionsCreator = new RenderTargetOptionsCreator();
        private static readonly RenderTargetOptionsCreator _outsideFillOptionsCreator = new RenderTargetOptionsCreator();
        private static readonly RenderTargetOptionsCreator _legendOptionsCreator = new RenderTargetOptionsCreator();

        #region Fields

        /// <summary>
        /// Edge positions in relative plot coordinates, with top as the larger vertical value and
        /// bottom the smaller. NaN means the edge has never been placed; GetRelative*Range returns
        /// null in that case and rendering falls back to RelativeMinimum or RelativeMaximum.
        /// </summary>
        private double _relativeLeft = double.NaN;
        private double _relativeRight = double.NaN;
        private double _relativeTop = double.NaN;
        private double _relativeBottom = double.NaN;
        /// <summary>
        /// Per-axis helpers that create and convert ranges in the data type of the actual axis;
        /// they are reset to NullImplementation whenever their dimension becomes inactive.
        /// </summary>
        private CursorDataTypeHelper _horizontalHelper = CursorDataTypeHelper.NullImplementation;
        private CursorDataTypeHelper _verticalHelper = CursorDataTypeHelper.NullImplementation;

        /// <summary>
        /// Result of the last axis validation; when false, rendering draws nothing and every public
        /// method fails its guard.
        /// </summary>
        private bool _validAxes;
        /// <summary>
        /// Which dimensions the cursor spans, decided in UpdateFromAxisChanges: vertical when a
        /// vertical axis or range is given, horizontal when not vertical or when a horizontal axis
        /// or range is given, so a cursor with nothing set is horizontal only.
        /// </summary>
        private bool _isVertical;
        private bool _isHorizontal;

        /// <summary>
        /// Value presenters created on first render by DrawRanges and dropped when the parent is
        /// unregistered, so the next parent gets fresh ones.
        /// </summary>
        private Primitives.SingleValuePresenter _horizontalPresenter;
        private Primitives.SingleValuePresenter _verticalPresenter;

        #endregion

        #region Dependency Properties

        /// <summary>
        /// Read-only so only this class can set the resolved axis; its change callback moves the
        /// observer Change subscription from the old axis to the new one.
        /// </summary>
        private static readonly DependencyPropertyKey ActualHorizontalAxisPropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(ActualHorizontalAxis),
                typeof(IScaleObserver),
                typeof(RangeCursor),
                new PropertyMetadata(
                    null,
                    OnActualAxisChanged));

        /// <summary>
        /// Gets the actual horizontal axis of the cursor, AKA the axis that the cursor is bound to.
        /// </summary>
        /// <value>The actual horizontal axis.</value>
        public IScaleObserver ActualHorizontalAxis
        {
            get { return (IScaleObserver)GetValue(ActualHorizontalAxisProperty); }
            private set { SetValue(ActualHorizontalAxisPropertyKey, value); }
        }

        /// <summary>
        /// Identifies the <see cref="ActualHorizontalAxis"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ActualHorizontalAxisProperty =
            ActualHorizontalAxisPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey ActualVerticalAxisPropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(ActualVerticalAxis),
                typeof(IScaleObserver),
                typeof(RangeCursor),
                new PropertyMetadata(
                    null,
                    OnActualAxisChanged));

        /// <summary>
        /// Gets the actual vertical axis of the cursor, AKA the axis that the cursor is bound to.
        /// </summary>
        /// <value>The actual vertical axis.</value>
        public IScaleObserver ActualVerticalAxis
        {
            get { return (IScaleObserver)GetValue(ActualVerticalAxisProperty); }
            private set { SetValue(ActualVerticalAxisPropertyKey, value); }
        }

        /// <summary>
        /// Identifies the <see cref="ActualVerticalAxis"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ActualVerticalAxisProperty =
            ActualVerticalAxisPropertyKey.DependencyProperty;

        /// <summary>
        /// Resolved data range that all rendering and value presenters follow; it is written only
        /// through TrySetActualHorizontalRangeInternal or on parent and range changes, and cleared
        /// when the dimension is inactive.
        /// </summary>
        private static readonly DependencyPropertyKey ActualHorizontalRangePropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(ActualHorizontalRange),
                typeof(IRange),
                typeof(RangeCursor),
                new PropertyMetadata(null));

        /// <summary>
        /// Gets the actual horizontal range of the cursor, AKA the Range that the cursor is bound to.
        /// </summary>
        /// <value>The actual horizontal range.</value>
        public IRange ActualHorizontalRange
        {
            get { return (IRange)GetValue(ActualHorizontalRangeProperty); }
            private set { SetValue(ActualHorizontalRangePropertyKey, value); }
        }

        /// <summary>
        /// Identifies the ActualHorizontalRange dependency property.
        /// </summary>
        public static readonly DependencyProperty ActualHorizontalRangeProperty =
            ActualHorizontalRangePropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey ActualVerticalRangePropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(ActualVerticalRange),
                typeof(IRange),
                typeof(RangeCursor),
                new PropertyMetadata(null));

        /// <summary>
        /// Gets the actual vertical range of the cursor, AKA the Range that the cursor is bound to.
        /// </summary>
        /// <value>The actual vertical range.</value>
        public IRange ActualVerticalRange
        {
            get { return (IRange)GetValue(ActualVerticalRangeProperty); }
            private set { SetValue(ActualVerticalRangePropertyKey, value); }
        }

        /// <summary>
        /// Identifies the ActualVerticalRange dependency property.
        /// </summary>
        public static readonly DependencyProperty ActualVerticalRangeProperty =
            ActualVerticalRangePropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="HorizontalAxis"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HorizontalAxisProperty =
            DependencyProperty.Register(
                nameof(HorizontalAxis),
                typeof(IScale),
                typeof(RangeCursor),
                new PropertyMetadata(
                    null,
                    HorizontalAxisChangedShim));

        /// <summary>
        /// Routes changes of the user-declared axis to the instance, which re-resolves axes only
        /// while a parent is attached.
        /// </summary>
        private static void HorizontalAxisChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e) =>
            ((RangeCursor)d).OnHorizontalAxisChanged();

        /// <summary>
        /// Identifies the <see cref="VerticalAxis"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty VerticalAxisProperty =
            DependencyProperty.Register(
                nameof(VerticalAxis),
                typeof(IScale),
                typeof(RangeCursor),
                new PropertyMetadata(
                    null,
                    VerticalAxisChangedShim));

        private static void VerticalAxisChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e) =>
            ((RangeCursor)d).OnVerticalAxisChanged();

        /// <summary>
        /// Identifies the <see cref="HorizontalRange"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HorizontalRangeProperty =
            DependencyProperty.Register(
                nameof(HorizontalRange),
                typeof(IRange),
                typeof(RangeCursor),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    HorizontalRangeChangedShim));

        /// <summary>
        /// Routes a user-set range to the instance; the value is copied into ActualHorizontalRange
        /// before the axis update so UpdateFromAxisChanges converts and snaps the new range rather
        /// than the old one.
        /// </summary>
        private static void HorizontalRangeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e) =>
            ((RangeCursor)d).OnHorizontalRangeChanged();

        /// <summary>
        /// Identifies the <see cref="VerticalRange"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty VerticalRangeProperty =
            DependencyProperty.Register(
                nameof(VerticalRange),
                typeof(IRange),
                typeof(RangeCursor),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    VerticalRangeChangedShim));

        private static void VerticalRangeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e) =>
            ((RangeCursor)d).OnVerticalRangeChanged();

        /// <summary>
        /// Identifies the <see cref="HorizontalCursor"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HorizontalCursorProperty =
            DependencyProperty.Register(
                nameof(HorizontalCursor),
                typeof(System.Windows.Input.Cursor),
                typeof(RangeCursor),
                new PropertyMetadata(Cursors.SizeWE));

        /// <summary>
        /// Identifies the <see cref="VerticalCursor"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty VerticalCursorProperty =
            DependencyProperty.Register(
                nameof(VerticalCursor),
                typeof(System.Windows.Input.Cursor),
                typeof(RangeCursor),
                new PropertyMetadata(Cursors.SizeNS));

        /// <summary>
        /// Identifies the <see cref="EdgeTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EdgeTemplateProperty =
            DependencyProperty.Register(
                nameof(EdgeTemplate),
                typeof(DataTemplate),
                typeof(RangeCursor),
                new PropertyMetadata(
                    null,
                    OnEdgeTemplateChanged));

        /// <summary>
        /// Identifies the <see cref="MouseInteractionAreas"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MouseInteractionAreasProperty =
            DependencyProperty.Register(
                nameof(MouseInteractionAreas),
                typeof(RangeCursorMouseInteractionAreas),
                typeof(RangeCursor),
                new PropertyMetadata(
                    RangeCursorMouseInteractionAreas.All,
                    MouseInteractionAreasChangedShim),
                DependencyPropertyCallbacks.IsValidEnum<RangeCursorMouseInteractionAreas>);

        /// <summary>
        /// Routes changes of the enabled interaction areas so cached mouse options are rebuilt with
        /// the new flags.
        /// </summary>
        private static void MouseInteractionAreasChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e) =>
            ((RangeCursor)d).OnMouseInteractionAreasChanged();

        /// <summary>
        /// Gets or sets the horizontal axis that the cursor is bound to.
        /// </summary>
        /// <value>The horizontal axis.</value>
        public IScale HorizontalAxis
        {
            get { return (IScale)GetValue(HorizontalAxisProperty); }
            set { SetValue(HorizontalAxisProperty, value); }
        }

        /// <summary>
        /// Gets or sets the vertical axis that the cursor is bound to.
        /// </summary>
        /// <value>The vertical axis.</value>
        public IScale VerticalAxis
        {
            get { return (IScale)GetValue(VerticalAxisProperty); }
            set { SetValue(VerticalAxisProperty, value); }
        }

        /// <summary>
        /// Gets or sets the horizontal range of the cursor.
        /// </summary>
        /// <value>The horizontal range.</value>
        [Browsable(false)]
        public IRange HorizontalRange
        {
            get { return (IRange)GetValue(HorizontalRangeProperty); }
            set { SetValue(HorizontalRangeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the vertical range of the cursor.
        /// </summary>
        /// <value>The vertical range.</value>
        [Browsable(false)]
        public IRange VerticalRange
        {
            get { return (IRange)GetValue(VerticalRangeProperty); }
            set { SetValue(VerticalRangeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the cursor displayed when the user can move the vertical edges of the range cursor.
        /// </summary>
        /// <value>The horizontal cursor, used when the left or right edges can be dragged.</value>
        public System.Windows.Input.Cursor HorizontalCursor
        {
            get { return (System.Windows.Input.Cursor)GetValue(HorizontalCursorProperty); }
            set { SetValue(HorizontalCursorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the cursor displayed when the user can move the horizontal edges of the range cursor.
        /// </summary>
        /// <value>The vertical cursor, used when the lower and upper edges can be dragged.</value>
        public System.Windows.Input.Cursor VerticalCursor
        {
            get { return (System.Windows.Input.Cursor)GetValue(VerticalCursorProperty); }
            set { SetValue(VerticalCursorProperty, value); }
        }

        /// <summary>
        /// Gets or sets a custom display for the edge of the range.
        /// </summary>
        /// <value>A template, which receives the full raw value that the parent <see cref="ValuePresenter"/> receives.</value>
        /// <remarks>When this value is set, <see cref="CursorBase.CrosshairThickness"/> is not respected.
        /// Additionally, a single axis presentation is not possible along a given axis. Instead, setting template makes the range cursor draw
        /// ranges (not just values) for both of the axes its bound to.
        /// </remarks>
        public DataTemplate EdgeTemplate
        {
            get { return (DataTemplate)GetValue(EdgeTemplateProperty); }
            set { SetValue(EdgeTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets which areas of the range cursor are usable for mouse interaction.
        /// </summary>
        /// <value>The valid mouse interaction areas.</value>
        public RangeCursorMouseInteractionAreas MouseInteractionAreas
        {
            get { return (RangeCursorMouseInteractionAreas)GetValue(MouseInteractionAreasProperty); }
            set { SetValue(MouseInteractionAreasProperty, value); }
        }

        /// <summary>
        /// Only a switch between no template and some template changes how DrawEdges renders (lines
        /// versus presenters), so only that case raises a visual change; swapping one template for
        /// another reaches the presenters through their ContentTemplate binding.
        /// </summary>
        private static void OnEdgeTemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            //If we change from null to not null or not null to null, we need to update some other properties.
            var oldTemplateIsNull = e.OldValue == null;
            var newTemplateIsNull = e.NewValue == null;

            if (oldTemplateIsNull != newTemplateIsNull)
            {
                OnVisualPropertyChanged(d, e);
            }
        }

        /// <summary>
        /// Clearing the cached presenters and mouse options makes their lazy getters rebuild them,
        /// so GetMouseCallbacksAndProperties reapplies the new area flags on the next render.
        /// </summary>
        private void OnMouseInteractionAreasChanged()
        {
            LeftEdgePresenter = null;
            RightEdgePresenter = null;
            TopEdgePresenter = null;
            BottomEdgePresenter = null;

            MouseLeftOptions = null;
            MouseRightOptions = null;
            MouseTopOptions = null;
            MouseBottomOptions = null;
            MouseFillOptions = null;
            // A drag in progress may belong to an area that is no longer enabled, so it is stopped
            // before the visual change is raised.
            CancelDrag();
            OnInvalidated(RenderInvalidatedEventArgs.VisualChange);
        }

        /// <summary>
        /// Identifies the <see cref="IsFillHitTestVisible"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsFillHitTestVisibleProperty =
            DependencyProperty.Register(
                nameof(IsFillHitTestVisible),
                typeof(bool),
                typeof(RangeCursor),
                new PropertyMetadata(
                    true));

        /// <summary>
        /// Identifies the <see cref="FillBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FillBrushProperty =
            DependencyProperty.Register(
                nameof(FillBrush),
                typeof(Brush),
                typeof(RangeCursor),
                new PropertyMetadata(
                    new SolidColorBrush(new Color { A = 16, G = 255 })));

        /// <summary>
        /// Identifies the <see cref="OutsideFillBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty OutsideFillBrushProperty =
            DependencyProperty.Register(
                nameof(OutsideFillBrush),
                typeof(Brush),
                typeof(RangeCursor),
                new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets a value indicating whether the user can click on the fill region of the graph.
        /// </summary>
        /// <value><see langword="true"/> if the fill region is hit test visible; otherwise, <see langword="false"/>.</value>
        public bool IsFillHitTestVisible
        {
            get { return (bool)GetValue(IsFillHitTestVisibleProperty); }
            set { SetValue(IsFillHitTestVisibleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the brush used to fill the cursor.
        /// </summary>
        /// <value>The brush that fills the inside of the cursor, or <see langword="null" /> if the inside of the cursor should not be filled.</value>
        public Brush FillBrush
        {
            get { return (Brush)GetValue(FillBrushProperty); }
            set { SetValue(FillBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets the brush used to fill the outside of the cursor.
        /// </summary>
        /// <value>The brush that fills the outside of the cursor, or <see langword="null" /> if the outside of the cursor should not be filled.</value>
        public Brush OutsideFillBrush
        {
            get { return (Brush)GetValue(OutsideFillBrushProperty); }
            set { SetValue(OutsideFillBrushProperty, value); }
        }

        /// Initializes static members of the <see cref="RangeCursor"/> class.
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static RangeCursor()
        {
            // Gives the type its own default style and turns data snapping off by default for
            // range cursors before the shared option creators are configured.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RangeCursor), new FrameworkPropertyMetadata(typeof(RangeCursor)));
            SnapToDataProperty.OverrideMetadata(typeof(RangeCursor), new FrameworkPropertyMetadata(false));
            InitializeType();
        }

        private static void InitializeType()
        {
            // Hit-test edges: thickness follows HitTestCrosshairThickness and no stroke brush is
            // configured here, so these lines serve mouse input while DisplayBorderOptions draws
            // the visible edge on the same points.
            _mouseBorderOptionsCreator
               .AddProperty(RenderTargetOptionsProperty.StrokeThickness, HitTestCrosshairThicknessProperty)
               .AddProperty(RenderTargetOptionsProperty.ZIndex, ZIndexProperty)
               .AddValue(RenderTargetOptionsProperty.StrokeStartLineCap, PenLineCap.Square)
               .AddValue(RenderTargetOptionsProperty.StrokeEndLineCap, PenLineCap.Square)
               .AddSetting(RenderTargetOptionsSetting.IsClosed, true);

            // Visible edges, bound to the crosshair brush, thickness and dash pattern inherited
            // from the base cursor.
            _displayBorderOptionsCreator
               .AddProperty(RenderTargetOptionsProperty.Stroke, CrosshairBrushProperty)
               .AddProperty(RenderTargetOptionsProperty.StrokeThickness, CrosshairThicknessProperty)
               .AddProperty(RenderTargetOptionsProperty.StrokeDashArray, CrosshairDashArrayProperty)
               .AddProperty(RenderTargetOptionsProperty.ZIndex, ZIndexProperty)
               .AddValue(RenderTargetOptionsProperty.StrokeStartLineCap, PenLineCap.Square)
               .AddValue(RenderTargetOptionsProperty.StrokeEndLineCap, PenLineCap.Square)
               .AddSetting(RenderTargetOptionsSetting.IsClosed, true);

            // Shared by display and mouse fills; the fill brush is added per instance only for the
            // display fill through GetFillDisplayProperties, so the mouse fill carries callbacks
            // but no brush.
            _fillOptionsCreator
               .AddProperty(RenderTargetOptionsProperty.IsHitTestVisible, IsFillHitTestVisibleProperty)
               .AddProperty(RenderTargetOptionsProperty.StrokeThickness, CrosshairThicknessProperty)
               .AddProperty(RenderTargetOptionsProperty.ZIndex, ZIndexProperty)
               .AddSetting(RenderTargetOptionsSetting.IsClosed, true);

            // Shade outside the range: never hit-test visible and with zero stroke, so it neither
            // blocks clicks on the plot nor draws outlines between its four rectangles.
            _outsideFillOptionsCreator
               .AddProperty(RenderTargetOptionsProperty.Fill, OutsideFillBrushProperty)
               .AddProperty(RenderTargetOptionsProperty.ZIndex, ZIndexProperty)
               .AddValue(RenderTargetOptionsProperty.IsHitTestVisible, false)
               .AddValue(RenderTargetOptionsProperty.StrokeThickness, 0.0)
               .AddSetting(RenderTargetOptionsSetting.IsClosed, true);

            // Legend swatch uses both fill and stroke properties so it resembles the cursor on the
            // plot, and ignores the mouse.
            _legendOptionsCreator
               .AddProperty(RenderTargetOptionsProperty.Fill, FillBrushProperty)
               .AddProperty(RenderTargetOptionsProperty.Stroke, CrosshairBrushProperty)
               .AddProperty(RenderTargetOptionsProperty.StrokeDashArray, CrosshairDashArrayProperty)
               .AddProperty(RenderTargetOptionsProperty.StrokeThickness, CrosshairThicknessProperty)
               .AddValue(RenderTargetOptionsProperty.IsHitTestVisible, false)
               .AddValue(RenderTargetOptionsProperty.StrokeStartLineCap, PenLineCap.Square)
               .AddValue(RenderTargetOptionsProperty.StrokeEndLineCap, PenLineCap.Square)
               .AddSetting(RenderTargetOptionsSetting.IsClosed, true);
        }

        private ContentPresenter _privateBackingFieldForProperty_LeftEdgePresenter;

        /// <summary>
        /// Each cached member below follows one pattern: the getter builds the value on first read,
        /// and setting it to null forces a rebuild on the next read.
        /// </summary>
        private ContentPresenter LeftEdgePresenter
        {
            get
            {                
                if (_privateBackingFieldForProperty_LeftEdgePresenter == null)
                {
                    LeftEdgePresenter = InitializeEdgePresenter(RangeCursorMouseInteractionAreas.Left);
                }
                return _privateBackingFieldForProperty_LeftEdgePresenter;
            }
            set
            {
                // Stores only when the reference actually changes; null is how callers discard the
                // cached value.
                if (!System.Collections.Generic.EqualityComparer<ContentPresenter>.Default.Equals(_privateBackingFieldForProperty_LeftEdgePresenter , value))
                {
                    _privateBackingFieldForProperty_LeftEdgePresenter = value;
                }
            }
        }

        private ContentPresenter _privateBackingFieldForProperty_RightEdgePresenter;

        private ContentPresenter RightEdgePresenter
        {
            get
            {                
                if (_privateBackingFieldForProperty_RightEdgePresenter == null)
                {
                    RightEdgePresenter = InitializeEdgePresenter(RangeCursorMouseInteractionAreas.Right);
                }
                return _privateBackingFieldForProperty_RightEdgePresenter;
            }
            set
            {
                if (!System.Collections.Generic.EqualityComparer<ContentPresenter>.Default.Equals(_privateBackingFieldForProperty_RightEdgePresenter , value))
                {
                    _privateBackingFieldForProperty_RightEdgePresenter = value;
                }
            }
        }

        private ContentPresenter _privateBackingFieldForProperty_TopEdgePresenter;

        private ContentPresenter TopEdgePresenter
        {
            get
            {                
                if (_privateBackingFieldForProperty_TopEdgePresenter == null)
                {
                    TopEdgePresenter = InitializeEdgePresenter(RangeCursorMouseInteractionAreas.Top);
                }
                return _privateBackingFieldForProperty_TopEdgePresenter;
            }
            set
            {
                if (!System.Collections.Generic.EqualityComparer<ContentPresenter>.Default.Equals(_privateBackingFieldForProperty_TopEdgePresenter , value))
                {
                    _privateBackingFieldForProperty_TopEdgePresenter = value;
                }
            }
        }

        private ContentPresenter _privateBackingFieldForProperty_BottomEdgePresenter;

        private ContentPresenter BottomEdgePresenter
        {
            get
            {                
                if (_privateBackingFieldForProperty_BottomEdgePresenter == null)
                {
                    BottomEdgePresenter = InitializeEdgePresenter(RangeCursorMouseInteractionAreas.Bottom);
                }
                return _privateBackingFieldForProperty_BottomEdgePresenter;
            }
            set
            {
                if (!System.Collections.Generic.EqualityComparer<ContentPresenter>.Default.Equals(_privateBackingFieldForProperty_BottomEdgePresenter , value))
                {
                    _privateBackingFieldForProperty_BottomEdgePresenter = value;
                }
            }
        }

        private RenderTargetOptions _privateBackingFieldForProperty_LegendDisplayOptions;

        /// <summary>
        /// Options for the legend glyph, bound to this instance's brushes on first use.
        /// </summary>
        private RenderTargetOptions LegendDisplayOptions
        {
            get
            {                
                if (_privateBackingFieldForProperty_LegendDisplayOptions == null)
                {
                    LegendDisplayOptions = _legendOptionsCreator.CreateOptions(this);
                }
                return _privateBackingFieldForProperty_LegendDisplayOptions;
            }
            set
            {
                if (!System.Collections.Generic.EqualityComparer<RenderTargetOptions>.Default.Equals(_privateBackingFieldForProperty_LegendDisplayOptions , value))
                {
                    _privateBackingFieldForProperty_LegendDisplayOptions = value;
                }
            }
        }

        private RenderTargetOptions _privateBackingFieldForProperty_DisplayFillOptions;

        /// <summary>
        /// Display fill options combine the shared fill recipe with a per-instance binding of Fill
        /// to FillBrush.
        /// </summary>
        private RenderTargetOptions DisplayFillOptions
        {
            get
            {                
                if (_privateBackingFieldForProperty_DisplayFillOptions == null)
                {
                    DisplayFillOptions = _fillOptionsCreator.CreateOptions(this, GetFillDisplayProperties());
                }
                return _privateBackingFieldForProperty_DisplayFillOptions;
            }
            set
            {
                if (!System.Collections.Generic.EqualityComparer<RenderTargetOptions>.Default.Equals(_privateBackingFieldForProperty_DisplayFillOptions , value))
                {
                    _privateBackingFieldForProperty_DisplayFillOptions = value;
                }
            }
        }

        private RenderTargetOptions _privateBackingFieldForProperty_DisplayOutsideFillOptions;

        /// <summary>
        /// Options for the shaded region outside the range; only used when OutsideFillBrush is not
        /// null.
        /// </summary>
        private RenderTargetOptions DisplayOutsideFillOptions
        {
            get
            {                
                if (_privateBackingFieldForProperty_DisplayOutsideFillOptions == null)
                {
                    DisplayOutsideFillOptions = _outsideFillOptionsCreator.CreateOptions(this);
                }
                return _privateBackingFieldForProperty_DisplayOutsideFillOptions;
            }
            set
            {
                if (!System.Collections.Generic.EqualityComparer<RenderTargetOptions>.Default.Equals(_privateBackingFieldForProperty_DisplayOutsideFillOptions , value))
                {
                    _privateBackingFieldForProperty_DisplayOutsideFillOptions = value;
                }
            }
        }

        private RenderTargetOptions _privateBackingFieldForProperty_DisplayBorderOptions;

        private RenderTargetOptions DisplayBorderOptions
        {
            get
            {                
                if (_privateBackingFieldForProperty_DisplayBorderOptions == null)
                {
                    DisplayBorderOptions = _displayBorderOptionsCreator.CreateOptions(this);
                }
                return _privateBackingFieldForProperty_DisplayBorderOptions;
            }
            set
            {
                if (!System.Collections.Generic.EqualityComparer<RenderTargetOptions>.Default.Equals(_privateBackingFieldForProperty_DisplayBorderOptions , value))
                {
                    _privateBackingFieldForProperty_DisplayBorderOptions = value;
                }
            }
        }

        private RenderTargetOptions _privateBackingFieldForProperty_MouseFillOptions;

        /// <summary>
        /// Fill hit area; when the Fill flag is not set in MouseInteractionAreas it gets no
        /// callbacks or cursor, so dragging the body is disabled.
        /// </summary>
        private RenderTargetOptions MouseFillOptions
        {
            get
            {                
                if (_privateBackingFieldForProperty_MouseFillOptions == null)
                {
                    MouseFillOptions = _fillOptionsCreator.CreateOptions(this, GetMouseCallbacksAndProperties(RangeCursorMouseInteractionAreas.Fill));
                }
                return _privateBackingFieldForProperty_MouseFillOptions;
            }
            set
            {
                if (!System.Collections.Generic.EqualityComparer<RenderTargetOptions>.Default.Equals(_privateBackingFieldForProperty_MouseFillOptions , value))
                {
                    _privateBackingFieldForProperty_MouseFillOptions = value;
                }
            }
        }

        private RenderTargetOptions _privateBackingFieldForProperty_MouseTopOptions;

        /// <summary>
        /// Each edge gets its own mouse options so the callback context identifies which edge was
        /// grabbed in OnDragMoveCore.
        /// </summary>
        private RenderTargetOptions MouseTopOptions
        {
            get
            {                
                if (_privateBackingFieldForProperty_MouseTopOptions == null)
                {
                    MouseTopOptions = _mouseBorderOptionsCreator.CreateOptions(this, GetMouseCallbacksAndProperties(RangeCursorMouseInteractionAreas.Top));
                }
                return _privateBackingFieldForProperty_MouseTopOptions;
            }
            set
            {
                if (!System.Collections.Generic.EqualityComparer<RenderTargetOptions>.Default.Equals(_privateBackingFieldForProperty_MouseTopOptions , value))
                {
                    _privateBackingFieldForProperty_MouseTopOptions = value;
                }
            }
        }

        private RenderTargetOptions _privateBackingFieldForProperty_MouseBottomOptions;

        private RenderTargetOptions MouseBottomOptions
        {
            get
            {                
                if (_privateBackingFieldForProperty_MouseBottomOptions == null)
                {
                    MouseBottomOptions = _mouseBorderOptionsCreator.CreateOptions(this, GetMouseCallbacksAndProperties(RangeCursorMouseInteractionAreas.Bottom));
                }
                return _privateBackingFieldForProperty_MouseBottomOptions;
            }
            set
            {
                if (!System.Collections.Generic.EqualityComparer<RenderTargetOptions>.Default.Equals(_privateBackingFieldForProperty_MouseBottomOptions , value))
                {
                    _privateBackingFieldForProperty_MouseBottomOptions = value;
                }
            }
        }

        private RenderTargetOptions _privateBackingFieldForProperty_MouseLeftOptions;

        private RenderTargetOptions MouseLeftOptions
        {
            get
            {                
                if (_privateBackingFieldForProperty_MouseLeftOptions == null)
                {
                    MouseLeftOptions = _mouseBorderOptionsCreator.CreateOptions(this, GetMouseCallbacksAndProperties(RangeCursorMouseInteractionAreas.Left));
                }
                return _privateBackingFieldForProperty_MouseLeftOptions;
            }
            set
            {
                if (!System.Collections.Generic.EqualityComparer<RenderTargetOptions>.Default.Equals(_privateBackingFieldForProperty_MouseLeftOptions , value))
                {
                    _privateBackingFieldForProperty_MouseLeftOptions = value;
                }
            }
        }

        private RenderTargetOptions _privateBackingFieldForProperty_MouseRightOptions;

        private RenderTargetOptions MouseRightOptions
        {
            get
            {                
                if (_privateBackingFieldForProperty_MouseRightOptions == null)
                {
                    MouseRightOptions = _mouseBorderOptionsCreator.CreateOptions(this, GetMouseCallbacksAndProperties(RangeCursorMouseInteractionAreas.Right));
                }
                return _privateBackingFieldForProperty_MouseRightOptions;
            }
            set
            {
                if (!System.Collections.Generic.EqualityComparer<RenderTargetOptions>.Default.Equals(_privateBackingFieldForProperty_MouseRightOptions , value))
                {
                    _privateBackingFieldForProperty_MouseRightOptions = value;
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Retrieves all of the values that lie within the cursor's range.
        /// </summary>
        /// <param name="plot">The plot to retrieve the values from; must belong to the parent of the range cursor.</param>
        /// <returns>All the values of the plot between <see cref="RangeCursor.ActualHorizontalRange"/> and <see cref="ActualVerticalRange"/> .</returns>
        public BufferCollection RetrieveValues(IPlot plot)
        {
            // Fails unless the cursor has a parent and valid axes, then checks that the plot is
            // non-null, belongs to the parent, and uses each actual axis that is set.
            GuardHasParentAndValidAxes();
            var horAxis = ActualHorizontalAxis;
            var verAxis = ActualVerticalAxis;
            // A null actual axis skips its check, so on a horizontal-only cursor any plot on the
            // horizontal axis passes regardless of its vertical axis.
            DalneLix.NotNull(DalneLix.GuardParam(plot, nameof(plot)))
                .Satisfies(GraphParent.ContainsPlot(plot), "Parent must contain the plot")
                .Satisfies(horAxis == null || GraphParent.GetPlots(horAxis).Any(o => o.Equals(plot)), "Plot must use the actual horizontal axis.")
                .Satisfies(verAxis == null || GraphParent.GetPlots(verAxis).Any(o => o.Equals(plot)), "Plot must use the actual vertical axis.");
            // Values are searched within the resolved data ranges rather than the relative edges,
            // so snapping and type conversion already apply.
            return GraphParent.FindValues(plot, ActualHorizontalRange, ActualVerticalRange, true);
        }

        /// <summary>
        /// Gets the range produced by that cursor's relative positions on the horizontal axis.
        /// </summary>
        /// <returns></returns>
        [SuppressMessage(
            "Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate",
            Justification = "By design")]
        public Range<double>? GetRelativeHorizontalRange()
        {
            GuardHasParentAndValidAxes();
            // Only the left edge is tested for NaN; a null result means the horizontal edges have
            // not been placed yet. Example: a fresh cursor before any range exists returns null.
            return !double.IsNaN(_relativeLeft) ? (Range<double>?)new Range<double>(_relativeLeft, _relativeRight) : null;
        }

        /// <summary>
        /// Gets the range produced by that cursor's relative positions on the vertical axis.
        /// </summary>
        /// <returns></returns>
        [SuppressMessage(
            "Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate",
            Justification = "By design")]
        public Range<double>? GetRelativeVerticalRange()
        {
            GuardHasParentAndValidAxes();
            // Vertical ranges run from bottom (minimum) to top (maximum) in relative coordinates.
            return !double.IsNaN(_relativeBottom) ? (Range<double>?)new Range<double>(_relativeBottom, _relativeTop) : null;
        }

        /// <summary>
        /// Sets the horizontal range of the cursor.
        /// </summary>
        /// <param name="range">The new relative range.</param>
        public void SetRelativeHorizontalRange(Range<double> range)
        {
            GuardHasParentAndValidAxes();
            // Stores the relative edges first; the update then converts them to data, snaps, and
            // may move them to match the resulting range.
            _relativeLeft = range.Minimum;
            _relativeRight = range.Maximum;
            // Horizontal is forced so the range is computed even when the cursor is vertical only;
            // the vertical range is recomputed only when vertical is active and otherwise set to
            // null.
            UpdateFromRelativePositionChange(SearchDimensions.Horizontal);
        }

        /// <summary>
        /// Sets the vertical range of the cursor.
        /// </summary>
        /// <param name="range">The new relative range.</param>
        public void SetRelativeVerticalRange(Range<double> range)
        {
            GuardHasParentAndValidAxes();
            _relativeBottom = range.Minimum;
            _relativeTop = range.Maximum;
            UpdateFromRelativePositionChange(SearchDimensions.Vertical);
        }

        /// <summary>
        /// Sets the horizontal and vertical range of the cursor.
        /// </summary>
        /// <param name="horizontalRange">The new horizontal range.</param>
        /// <param name="verticalRange">The new vertical range.</param>
        public void SetRelativeRanges(Range<double> horizontalRange, Range<double> verticalRange)
        {
            // Both dimensions are forced, so a single call produces both data ranges and at most
            // one position-changed notification.
            GuardHasParentAndValidAxes();
            _relativeLeft = horizontalRange.Minimum;
            _relativeRight = horizontalRange.Maximum;
            _relativeBottom = verticalRange.Minimum;
            _relativeTop = verticalRange.Maximum;
            // If a supplied minimum is larger than its maximum, GetDataRange swaps the pair before
            // converting.
            UpdateFromRelativePositionChange(SearchDimensions.HorizontalAndVertical);
        }

        /// <summary>
        /// Gets the screen position of the minimum vertex.
        /// </summary>
        /// <value>The screen position.</value>
        [SuppressMessage(
            "Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate",
            Justification = "Result requires calculation.")]
        public Point GetScreenMinimumPosition()
        {
            GuardHasParentAndValidAxes();
            // Min is applied to the X and Y of all four screen corners separately, so the result
            // does not depend on the screen Y axis running opposite to relative Y.
            return GetScreenPosition(values => values.Min());
        }

        /// <summary>
        /// Gets the screen position of the maximum vertex.
        /// </summary>
        /// <value>The screen position.</value>
        [SuppressMessage(
            "Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate",
            Justification = "Result requires calculation.")]
        public Point GetScreenMaximumPosition()
        {
            GuardHasParentAndValidAxes();
            // Same corner set as the minimum, reduced with Max per coordinate.
            return GetScreenPosition(values => values.Max());
        }

        /// <summary>
        /// Sets the screen minimum and maximum range.
        /// </summary>
        /// <param name="minimum">The minimum screen position.</param>
        /// <param name="maximum">The maximum screen position.</param>
        public void SetScreenRange(Point minimum, Point maximum)
        {
            GuardHasParentAndValidAxes();
            //Use relative values, since that's what we store in.
            var relativePositions = new[] { GraphParent.ScreenToRelative(minimum), GraphParent.ScreenToRelative(maximum) };
            // Only active dimensions are changed, and each is ordered with Min and Max, so the two
            // points may come in any order. Example: screen points (100,50) and (20,80) give the
            // same horizontal edges as (20,80) and (100,50).
            if (_isHorizontal)
            {
                _relativeLeft = relativePositions.Select(pt => pt.X).Min();
                _relativeRight = relativePositions.Select(pt => pt.X).Max();
            }
            if (_isVertical)
            {
                _relativeBottom = relativePositions.Select(pt => pt.Y).Min();
                _relativeTop = relativePositions.Select(pt => pt.Y).Max();
            }
            // None forces nothing, so inactive dimensions are recomputed to null ranges instead of
            // being made active.
            UpdateFromRelativePositionChange(SearchDimensions.None);
        }

        #endregion
         
        #region CursorBase Overrides

        /// <summary>
        /// Called when this cursor has a new parent.
        /// </summary>
        protected override void OnParentRegistered()
        {
            //RangeCursor only supports Cartesian graphs for now
            var cartesian = (GraphParent is PolarGraph) == false;
            // Polar graphs are rejected before any subscription, so a failed registration leaves
            // no handlers attached to the parent.
            DalneLix.GuardParam(GraphParent, "parent")
                       .Satisfies(cartesian, "non-Cartesian graphs are not supported.");

            // Scale collection changes and processed data both feed back into axis resolution and
            // snapping while the cursor is attached.
            GraphParent.AllScales.CollectionChanging += OnParentScalesChanging;
            GraphParent.DataProcessed += OnParentDataProcessed;
            // Seeds the resolved ranges from the user ranges so UpdateFromAxisChanges converts and
            // snaps them for the new parent's axes.
            ActualHorizontalRange = HorizontalRange;
            ActualVerticalRange = VerticalRange;
            UpdateFromAxisChanges();
        }

        /// <summary>
        /// Called when this cursor has lost its parent.
        /// </summary>
        /// <param name="oldParent">The parent the cursor had. May be <see langword="null"/>.</param>
        protected override void OnParentUnregistered(IQueryableGraph oldParent)
        {
            // Handlers are removed from the old parent passed in, not from GraphParent, which no
            // longer points at it.
            oldParent.AllScales.CollectionChanging -= OnParentScalesChanging;
            oldParent.DataProcessed -= OnParentDataProcessed;
            // Setting the actual axes to null also runs OnActualAxisChanged, which detaches this
            // cursor from the old axis observers.
            ActualHorizontalAxis = null;
            ActualHorizontalRange = null;
            ActualVerticalAxis = null;
            ActualVerticalRange = null;
            // Presenters carry axis proxies and panel wrappers tied to the old graph; dropping
            // them makes DrawRanges build new ones.
            _horizontalPresenter = null;
            _verticalPresenter = null;
        }

        [SuppressMessage(
            "Microsoft.Design", "SA1503:Braces must not be omitted",
            Justification = "Moving to roslyn")]
        protected override void RenderGraphCore(RenderArgs args)
        {
            // Nothing is drawn while axes are invalid or the plot area has no size, because the
            // pixel snapping below divides by the plot width and height.
            if (!_validAxes)
            {
                return;
            }
            var plotSize = GraphParent.GetPlotAreaSize(false);
            if (plotSize.Width <= 0 || plotSize.Height <= 0)
            {
                return;
            }
            // Edges are snapped to whole pixels and offset by half the crosshair thickness so
            // lines of any width start on a pixel boundary; unset left and bottom edges fall back
            // to -0.5, unset right and top to 1.5.
            var halfThickness = CrosshairThickness / 2.0;
            var actualLeft = GetActualRelativeValue(_relativeLeft, RelativeMinimum, plotSize.Width, halfThickness);
            var actualRight = GetActualRelativeValue(_relativeRight, RelativeMaximum, plotSize.Width, halfThickness);
            var actualTop = GetActualRelativeValue(_relativeTop, RelativeMaximum, plotSize.Height, halfThickness);
            var actualBottom = GetActualRelativeValue(_relativeBottom, RelativeMinimum, plotSize.Height, halfThickness);

            var target = args.RenderTarget;
            // The four corners are listed bottom-left, top-left, top-right, bottom-right, forming
            // one closed rectangle.
            using (var borderX = new double[] { actualLeft, actualLeft, actualRight, actualRight }.ToBuffer())
            using (var borderY = new double[] { actualBottom, actualTop, actualTop, actualBottom }.ToBuffer())
            {
                // The same rectangle is drawn twice: once with the fill brush for display and once
                // with the hit-test callbacks, so clicking the body can start a fill drag.
                target.DrawArea(DisplayFillOptions, borderX, borderY);
                target.DrawArea(MouseFillOptions, borderX, borderY);
            }
            if (OutsideFillBrush != null)
            {
                // Four rectangles separated by NaN entries cover the relative plot outside the
                // range: the strip left of the range, the strip right of it, the part above it,
                // and the part below it.
                using (var borderX = new double[] { 0, 0, actualLeft, actualLeft, double.NaN, actualRight, actualRight, 1, 1, double.NaN, actualLeft, actualLeft, actualRight, actualRight, double.NaN, actualLeft, actualLeft, actualRight, actualRight }.ToBuffer())
                using (var borderY = new double[] { 0, 1, 1, 0, double.NaN, 0, 1, 1, 0, double.NaN, actualTop, 1, 1, actualTop, double.NaN, 0, actualBottom, actualBottom, 0 }.ToBuffer())
                {
                    target.DrawArea(DisplayOutsideFillOptions, borderX, borderY);
                }
            }
            // Non-vector targets yield null here; DrawLabel and DrawRanges then return early.
            var vectorTarget = target as IVectorRenderTarget;
            DrawEdges(vectorTarget, actualLeft, actualTop, actualRight, actualBottom);
            DrawLabel(vectorTarget, actualLeft, actualTop, actualRight, actualBottom);
            DrawRanges(vectorTarget, actualLeft, actualTop, actualRight, actualBottom);
        }

        [SuppressMessage(
            "Microsoft.Design", "SA1503:Braces must not be omitted",
            Justification = "Moving to roslyn")]
        protected override void RenderLegendCore(LegendRenderArgs args)
        {
            // Each active dimension spans the middle half of the legend box, while an inactive one
            // runs from -1 to 2, past the box, so a horizontal-only cursor shows as a vertical
            // band just as it does on the plot.
            using (var x = (_isHorizontal ? new[] { .25, .25, .75, .75 } : new[] { -1d, -1d, 2d, 2d }).ToBuffer())
            using (var y = (_isVertical ? new[] { .25, .75, .75, .25 } : new[] { -1d, 2d, 2d, -1d }).ToBuffer())
            {
                args.RenderTarget.DrawArea(LegendDisplayOptions, x, y);
            }
        }

        /// <summary><see cref="CursorBase.OnSnapToDataChangedCore"/></summary>
        protected override void OnSnapToDataChangedCore()
        {
            // Snapping, allowed plots and interpolation all change which data the ranges snap to,
            // so the current ranges are re-snapped; false keeps the relative edges unless the
            // snapped range actually differs.
            UpdateFromDataChange(false);
        }

        /// <summary><see cref="CursorBase.OnAllowablePlotsChangedCore"/></summary>
        protected override void OnAllowablePlotsChangedCore()
        {
            UpdateFromDataChange(false);
        }

        /// <summary><see cref="CursorBase.OnInterpolationChangedCore"/></summary>
        protected override void OnInterpolationChangedCore()
        {
            UpdateFromDataChange(false);
        }

        protected override Point GetCursorDragStartScreenPosition(Point mouseScreenStartPosition, object context)
        {
            // Only fill drags need a snapshot, since edge drags move one edge straight to the
            // mouse; the mouse position is returned unchanged so the cursor does not jump at the
            // start of the drag.
            if ((RangeCursorMouseInteractionAreas)context == RangeCursorMouseInteractionAreas.Fill)
            {
                _dragStartRelativePosition = GraphParent.ScreenToRelative(mouseScreenStartPosition);
                _dragStartRelativeLeft = _relativeLeft;
                _dragStartRelativeRight = _relativeRight;
                _dragStartRelativeTop = _relativeTop;
                _dragStartRelativeBottom = _relativeBottom;
            }
            return mouseScreenStartPosition;
        }

        protected override void OnDragMoveCore(Point updatedCursorRelativePosition, object context)
        {
            // The context carries the interaction area that began the drag. An edge drag puts that
            // edge at the mouse's relative coordinate, even past the opposite edge; GetDataRange
            // later swaps the pair back into order.
            switch ((RangeCursorMouseInteractionAreas)context)
            {
                case RangeCursorMouseInteractionAreas.Left:
                    _relativeLeft = updatedCursorRelativePosition.X;
                    break;
                case RangeCursorMouseInteractionAreas.Right:
                    _relativeRight = updatedCursorRelativePosition.X;
                    break;
                case RangeCursorMouseInteractionAreas.Top:
                    _relativeTop = updatedCursorRelativePosition.Y;
                    break;
                case RangeCursorMouseInteractionAreas.Bottom:
                    _relativeBottom = updatedCursorRelativePosition.Y;
                    break;
                case RangeCursorMouseInteractionAreas.Fill:
                    // A fill drag moves both edges of each active dimension by the same delta.
                    // Example: start mouse X 0.30 with edges 0.40 and 0.60; at mouse X 0.35 the
                    // delta is 0.05, giving edges 0.45 and 0.65.
                    if (_isHorizontal)
                    {
                        var xDelta = updatedCursorRelativePosition.X - _dragStartRelativePosition.X;
                        _relativeLeft = _dragStartRelativeLeft + xDelta;
                        _relativeRight = _dragStartRelativeRight + xDelta;
                    }
                    if (_isVertical)
                    {
                        var yDelta = updatedCursorRelativePosition.Y - _dragStartRelativePosition.Y;
                        _relativeBottom = _dragStartRelativeBottom + yDelta;
                        _relativeTop = _dragStartRelativeTop + yDelta;
                    }
                    break;
            }
            // Converts the moved edges to data ranges, which also applies snapping and realigns
            // the edges to snapped values.
            UpdateFromRelativePositionChange(SearchDimensions.None);
        }

        #endregion

        #region Dependency Property Callbacks

        #region Axes and Ranges

        /// <summary>
        /// Guard used by every public method: the cursor must be attached and its axes must have
        /// passed the last validation.
        /// </summary>
        private void GuardHasParentAndValidAxes()
        {
            DalneLix.IsEqualTo(DalneLix.GuardValue(HasParent, nameof(HasParent)), true, "Cursor must be a child of a graph");
            DalneLix.IsEqualTo(DalneLix.GuardValue(_validAxes, nameof(_validAxes)), true, "HorizontalAxis and VerticalAxis must be null or belong to graph.");
        }

        /// <summary>
        /// A null axis is valid and means the parent's default axis will be used; any other axis
        /// must belong to the parent and have the expected orientation.
        /// </summary>
        private bool IsValidAxis(IScale axis, Orientation expectedOrientation)
        {
            if (axis == null)
            {
                return true;
            }
            return GraphParent.ContainsAxis(axis) && GraphParent.GetOrientation(axis) == expectedOrientation;
        }

        /// <summary>
        /// Central re-evaluation run on attachment, axis or range changes, scale collection changes
        /// and axis observer changes: validates axes, decides active dimensions, resolves axes and
        /// helpers, then re-snaps ranges and rewrites relative edges.
        /// </summary>
        private void UpdateFromAxisChanges()
        {
            var horizAxis = HorizontalAxis;
            var vertAxis = VerticalAxis;

            // Both axes must pass; otherwise every actual axis and range is cleared while the
            // active dimension flags keep their old values.
            _validAxes = IsValidAxis(horizAxis, Orientation.Horizontal)
                      && IsValidAxis(vertAxis, Orientation.Vertical);

            if (_validAxes)
            {
                // Vertical is decided first because horizontal depends on it: with nothing set the
                // cursor is horizontal only, and with only a vertical axis or range it is vertical
                // only.
                _isVertical = vertAxis != null || VerticalRange != null;
                if (_isVertical)
                {
                    ActualVerticalAxis = GetActualAxis(Orientation.Vertical, vertAxis);
                    // The resolved observer's underlying scale replaces the user axis so the
                    // helper is built for the axis actually in use, including the default axis
                    // when none was given.
                    vertAxis = ActualVerticalAxis.Value;
                    _verticalHelper = CursorDataTypeHelper.ChangeHelper(GraphParent, vertAxis, _verticalHelper);
                    // The existing resolved range is converted into the new helper's data type, so
                    // a range that came from a different axis type still fits the new axis.
                    TrySetActualVerticalRangeInternal(_verticalHelper.ConvertRange(ActualVerticalRange));
                }
                else
                {
                    ActualVerticalAxis = null;
                    _verticalHelper = CursorDataTypeHelper.NullImplementation;
                    ActualVerticalRange = null;
                }

                // Horizontal is active when vertical is not, or when a horizontal axis or range is
                // given; so both flags are true only when something was set for each dimension.
                _isHorizontal = (_isVertical == false || horizAxis != null || HorizontalRange != null);
                if (_isHorizontal)
                {
                    ActualHorizontalAxis = GetActualAxis(Orientation.Horizontal, horizAxis);
                    horizAxis = ActualHorizontalAxis.Value;
                    _horizontalHelper = CursorDataTypeHelper.ChangeHelper(GraphParent, horizAxis, _horizontalHelper);
                    TrySetActualHorizontalRangeInternal(_horizontalHelper.ConvertRange(ActualHorizontalRange));
                }
                else
                {
                    ActualHorizontalAxis = null;
                    _horizontalHelper = CursorDataTypeHelper.NullImplementation;
                    ActualHorizontalRange = null;
                }

                //We may or may not have gotten new ranges at this point. But there might be new axes.
                //In which case we need to apply any processing the axes have to the already-set range.
                UpdateFromDataChange(true);
            }
            else
            {
                // With invalid axes, clearing the resolved axes also removes their observer
                // subscriptions through OnActualAxisChanged.
                ActualHorizontalAxis = null;
                ActualHorizontalRange = null;
                ActualVerticalAxis = null;
                ActualVerticalRange = null;
            }
        }

        /// <summary>
        /// Resolves which parent scale to use: the parent's own entry for the declared axis if
        /// present, otherwise the previous actual axis while it is still valid, otherwise the
        /// parent's default for the orientation.
        /// </summary>
        private IScaleObserver GetActualAxis(Orientation orientation, IScale userDeclaredAxis)
        {
            IScaleObserver result;
            var index = GraphParent.AllScales.IndexOf(userDeclaredAxis); //Null is legal, but will always return -1 here, so we're fine.
            if (index >= 0)
            { //User-declared axis exists in this parent. Use that.
                result = GraphParent.AllScales[index];
            }
            else
            { //Axis does not exist in this parent.
               //First see if we were previuosly using this orientation, and if so, if that is still valid.
                var actual = orientation.IsVertical() ? ActualVerticalAxis : ActualHorizontalAxis;
                // Keeping a still-valid previous axis avoids jumping back to the default when an
                // unrelated change re-runs this method; the axis changed handlers clear it first
                // so a new declaration is honoured.
                result = actual != null && IsValidAxis(actual, orientation)
                    ? actual
                    : GraphParent.GetDefaultAxis(orientation);
            }
            return result;
        }

        /// <summary>
        /// Re-snaps both resolved ranges and, for each range that changed or when rangesChanged is
        /// true, recomputes the relative edges from it; otherwise the edges keep their positions
        /// between data points. Invalidation and the position event are raised on every call with
        /// valid axes.
        /// </summary>
        private void UpdateFromDataChange(bool rangesChanged)
        {
            if (_validAxes)
            {
                // AdjustRange returns the current range unchanged for a missing axis, builds one
                // from the relative edges or the 0.4 to 0.6 default when the range is null, and
                // snaps when SnapToData is on.
                var p = AdjustRange(SearchDimensions.Horizontal, ActualHorizontalRange);
                var scale = ActualHorizontalAxis;
                // The range setter runs first so that its result, combined with rangesChanged,
                // decides whether the edges below are recomputed from data.
                var hRangeChanged = TrySetActualHorizontalRangeInternal(p) || rangesChanged;
                // Example: a fresh horizontal cursor has no range, so AdjustRange builds one from
                // relative 0.4 and 0.6; the range changes from null, and both edges are set back
                // from its data minimum and maximum.
                _relativeLeft = GetRelativeValue(p, scale, _relativeLeft, hRangeChanged, true);
                _relativeRight = GetRelativeValue(p, scale, _relativeRight, hRangeChanged, false);
                //Edge case; we're currently between data values, and the relative change pushed _relativeLeft past _relativeRight. Fix that.
                if (_relativeLeft > _relativeRight)
                {
                    Pair.Swap(ref _relativeLeft, ref _relativeRight);
                }

                // The vertical dimension repeats the same steps with bottom as the minimum and top
                // as the maximum.
                var y = AdjustRange(SearchDimensions.Vertical, ActualVerticalRange);
                scale = ActualVerticalAxis;
                var vRangeChanged = TrySetActualVerticalRangeInternal(y) || rangesChanged;
                _relativeBottom = GetRelativeValue(y, scale, _relativeBottom, vRangeChanged, true);
                _relativeTop = GetRelativeValue(y, scale, _relativeTop, vRangeChanged, false);
                if (_relativeBottom > _relativeTop)
                {
                    Pair.Swap(ref _relativeBottom, ref _relativeTop);
                }

                // Rendering reads the relative edges, so it is invalidated after both dimensions
                // are updated, followed by the position event.
                OnInvalidated(RenderInvalidatedEventArgs.PositionalChange);
                OnPositionChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Keeps the existing relative edge when the range did not change, avoiding a round trip
        /// through data that would move it to a data value; a changed null range resets the edge to
        /// NaN, meaning unplaced.
        /// </summary>
        private double GetRelativeValue(IRange range, IScale axis, double fallbackValue, bool rangeChanged, bool useRangeMinimum)
        {
            if (rangeChanged == false)
            {
                return fallbackValue;
            }
            if (range == null)
            {
                return double.NaN;
            }
            return GraphParent.DataToRelative(axis, useRangeMinimum ? range.GetMinimum() : range.GetMaximum());
        }

        /// <summary>
        /// Converts the relative edges to data ranges for each active or forced dimension; an
        /// inactive, unforced dimension gets a null range. Notifications are raised only when at
        /// least one resolved range actually changed.
        /// </summary>
        private void UpdateFromRelativePositionChange(SearchDimensions dimensionsToAlwaysSet)
        {
            // GetDataRange takes the edges by reference because it reorders them and realigns them
            // to the resulting, possibly snapped, range.
            var hRange = (dimensionsToAlwaysSet & SearchDimensions.Horizontal) == SearchDimensions.Horizontal || _isHorizontal ? GetDataRange(SearchDimensions.Horizontal, ref _relativeLeft, ref _relativeRight) : null;
            var hRangeChanged = TrySetActualHorizontalRangeInternal(hRange);

            var vRange = (dimensionsToAlwaysSet & SearchDimensions.Vertical) == SearchDimensions.Vertical || _isVertical ? GetDataRange(SearchDimensions.Vertical, ref _relativeBottom, ref _relativeTop) : null;
            var vRangeChanged = TrySetActualVerticalRangeInternal(vRange);

            // A drag that stays within the same snapped values changes no range, so no redraw or
            // position event is raised for it.
            if (hRangeChanged || vRangeChanged)
            {
                OnInvalidated(RenderInvalidatedEventArgs.PositionalChange);
                OnPositionChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Converts a pair of relative edges to a data range, snaps it, and writes the range's
        /// bounds back as relative edges; the edges are ordered before conversion and again after,
        /// since snapping can invert them.
        /// </summary>
        private IRange GetDataRange(SearchDimensions dimension, ref double relativeMinimum, ref double relativeMaximum)
        {
            var scale = dimension == SearchDimensions.Horizontal ? ActualHorizontalAxis : ActualVerticalAxis;
            var helper = dimension == SearchDimensions.Horizontal ? _horizontalHelper : _verticalHelper;
            if (relativeMinimum > relativeMaximum)
            {
                Pair.Swap(ref relativeMinimum, ref relativeMaximum);
            }
            // The ordered relative edges are converted through the actual axis, then turned into a
            // range of the axis data type by the helper.
            var minimum = GraphParent.RelativeToData(scale, relativeMinimum);
            var maximum = GraphParent.RelativeToData(scale, relativeMaximum);
            var result = AdjustRange(dimension, helper.CreateRange(minimum, maximum));

            // Writing the edges back is what snaps the visible cursor: with snapping on, a drag to
            // relative 0.43 becomes whatever relative position the nearest data value has.
            relativeMinimum = GraphParent.DataToRelative(scale, result.GetMinimum());
            relativeMaximum = GraphParent.DataToRelative(scale, result.GetMaximum());
            //Realign of data may have created an inversion.
            if (relativeMinimum > relativeMaximum)
            {
                Pair.Swap(ref relativeMinimum, ref relativeMaximum);
            }
            return result;
        }

        /// <summary>
        /// Nearest-value searches take relative coordinates, so the data value is first mapped onto
        /// the axis.
        /// </summary>
        private IEnumerable<PlotValue> FindNearestValues(IScale axis, object startingDataValue, GraphQueryArgs args)
        {
            var startingRelative = GraphParent.DataToRelative(axis, startingDataValue);
            return GraphParent.FindNearestValues(axis, startingRelative, args);
        }

        /// <summary>
        /// Returns the range to use for one dimension: the given range, or one built from the
        /// relative edges or the defaults when it is null, then replaced by the nearest plot values
        /// when snapping finds data.
        /// </summary>
        private IRange AdjustRange(SearchDimensions dimension, IRange startingDataRange)
        {
            var isHoriz = dimension == SearchDimensions.Horizontal;
            var axis = isHoriz ? ActualHorizontalAxis : ActualVerticalAxis;
            if (axis == null)
            {
                return startingDataRange;
            }

            //If we have a starting range, we always want to be able to return it.
            var helper = isHoriz ? _horizontalHelper : _verticalHelper;
            // Unplaced edges fall back to the 0.4 and 0.6 defaults, so a cursor with neither a
            // range nor edges still starts with a valid range.
            if (startingDataRange == null)
            {
                var relativeMinimum = isHoriz ? _relativeLeft : _relativeBottom;
                var relativeMaximum = isHoriz ? _relativeRight : _relativeTop;
                var minimum = GraphParent.RelativeToData(axis, double.IsNaN(relativeMinimum) ? DefaultRelativeMinimum : relativeMinimum);
                var maximum = GraphParent.RelativeToData(axis, double.IsNaN(relativeMaximum) ? DefaultRelativeMaximum : relativeMaximum);
                startingDataRange = helper.CreateRange(minimum, maximum);
            }

            IRange snappedRange = null;
            // Nearest values are searched in both directions from each end using the allowed plots
            // and interpolation; the value's first component serves the horizontal dimension and
            // the second the vertical.
            if (SnapToData)
            {
                var args = GraphQueryArgs.Create(AllowablePlots, dimension, SearchDirections.ForwardAndReverse, Interpolation, true);
                var minimumValue = FindNearestValues(axis, startingDataRange.GetMinimum(), args).FirstOrDefault();
                if (minimumValue != null)
                {
                    // Snapping happens only when a nearest value exists for the minimum; otherwise
                    // the unsnapped starting range is kept.
                    var maximumValue = FindNearestValues(axis, startingDataRange.GetMaximum(), args).First();
                    snappedRange = helper.CreateRange(
                        minimumValue.Value[isHoriz ? 0 : 1],
                        maximumValue.Value[isHoriz ? 0 : 1]);
                }
            }
            return snappedRange ?? startingDataRange;
        }

        /// <summary>
        /// Sets the resolved range only when it differs under object Equals and reports whether it
        /// did; callers use the result to decide whether to move the edges and raise notifications.
        /// </summary>
        private bool TrySetActualHorizontalRangeInternal(IRange newRange)
        {
            var rangeChanged = !Equals(ActualHorizontalRange, newRange);
            if (rangeChanged)
            {
                ActualHorizontalRange = newRange;
            }
            return rangeChanged;
        }

        private bool TrySetActualVerticalRangeInternal(IRange newRange)
        {
            var rangeChanged = !Equals(ActualVerticalRange, newRange);
            if (rangeChanged)
            {
                ActualVerticalRange = newRange;
            }
            return rangeChanged;
        }

        #endregion

        #region Size Retrieval

        /// <summary>
        /// Maps a stored edge to the value used for drawing: NaN becomes the fallback, otherwise it
        /// is clamped to -0.5 to 1.5. With a pixel size, it is rounded to the nearest pixel,
        /// shifted by the half thickness, and divided back into relative units.
        /// </summary>
        private static double GetActualRelativeValue(double original, double fallback, double pixels = double.NaN, double halfThickness = double.NaN)
        {
            var clampedRelativeLocation = double.IsNaN(original) ? fallback : MathUtility.Clamp(original, RelativeMinimum, RelativeMaximum);

            // Example: edge 0.4, width 501 pixels, thickness 1: 0.4 × 501 = 200.4, floor(200.9) =
            // 200, plus 0.5 gives 200.5, and 200.5 / 501 ≈ 0.4002.
            return double.IsNaN(pixels) ? clampedRelativeLocation : ((Math.Floor((clampedRelativeLocation * pixels) + 0.5) + halfThickness) / pixels); //For some reason a simple Round causes distortions. theory is cast truncation, but thats not clear.
        }

        /// <summary>
        /// Builds the four corners from the relative edges, with fallbacks 0 and 1 for unplaced
        /// edges, maps each to screen space, and reduces X and Y independently with the selector.
        /// </summary>
        private Point GetScreenPosition(Func<IEnumerable<double>, double> selector)
        {
            var relativeMinX = GetActualRelativeValue(_relativeLeft, 0);
            var relativeMaxX = GetActualRelativeValue(_relativeRight, 1);
            var relativeMinY = GetActualRelativeValue(_relativeTop, 0);
            var relativeMaxY = GetActualRelativeValue(_relativeBottom, 1);
            var positions = new[]
                                {
                                    GraphParent.RelativeToScreen(new Point(relativeMinX, relativeMinY)),
                                    GraphParent.RelativeToScreen(new Point(relativeMaxX, relativeMinY)),
                                    GraphParent.RelativeToScreen(new Point(relativeMinX, relativeMaxY)),
                                    GraphParent.RelativeToScreen(new Point(relativeMaxX, relativeMaxY))
                                };
            // The selector runs on X and Y separately, so the result pairs the extreme X with the
            // extreme Y.
            var minX = selector(positions.Select(pt => pt.X));
            var minY = selector(positions.Select(pt => pt.Y));
            return new Point(minX, minY);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Axis re-evaluation is deferred until the collection change completes, so the parent's
        /// scale list already holds the new entries when axes are resolved.
        /// </summary>
        private void OnParentScalesChanging(object sender, NotifyCollectionChangingEventArgs e)
        {
            e.AddChangeCompleteCallback(UpdateFromAxisChanges);
        }

        /// <summary>
        /// With snapping, new data can move the nearest values, so both ranges are re-snapped;
        /// without it the ranges stay put and only the displayed values are refreshed.
        /// </summary>
        private void OnParentDataProcessed(object sender, DataProcessedEventArgs e)
        {
            if (SnapToData)
            {
                UpdateFromDataChange(true);
            }
            else
            {
                _horizontalPresenter.IfNotNull(presenter => presenter.Refresh());
                _verticalPresenter.IfNotNull(presenter => presenter.Refresh());
            }
        }

        /// <summary>
        /// Clearing the actual axis first stops GetActualAxis from keeping the previous axis when
        /// the new declaration is null or not in the parent.
        /// </summary>
        private void OnHorizontalAxisChanged()
        {
            if (HasParent)
            {
                ActualHorizontalAxis = null; //Always drop down to default and reevaluate
                UpdateFromAxisChanges();
            }
        }

        private void OnVerticalAxisChanged()
        {
            if (HasParent)
            {
                ActualVerticalAxis = null; //Always drop down to default and reevaluate
                UpdateFromAxisChanges();
            }
        }

        /// <summary>
        /// The user range replaces the resolved range before re-evaluation, which also makes a
        /// range set alone activate its dimension.
        /// </summary>
        private void OnHorizontalRangeChanged()
        {
            if (HasParent)
            {
                ActualHorizontalRange = HorizontalRange;
                UpdateFromAxisChanges();
            }
        }

        private void OnVerticalRangeChanged()
        {
            if (HasParent)
            {
                ActualVerticalRange = VerticalRange;
                UpdateFromAxisChanges();
            }
        }

        #endregion

        /// <summary>
        /// Moves the Change handler from the old observer to the new one, so only the axis in use
        /// can trigger re-evaluation and a cleared axis leaves no handler behind.
        /// </summary>
        private static void OnActualAxisChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var self = d.AssertType<RangeCursor>();
            var oldAxis = e.OldValue.AssertTypeOrNull<IScaleObserver>();
            var newAxis = e.NewValue.AssertTypeOrNull<IScaleObserver>();
            oldAxis.IfNotNull(r => r.Change -= self.OnActualAxisObserverChange);
            newAxis.IfNotNull(r => r.Change += self.OnActualAxisObserverChange);
        }

        /// <summary>
        /// Observer property changes and any event other than Invalidated re-run axis and range
        /// resolution; Invalidated events are ignored so plain redraw requests do not re-run it.
        /// </summary>
        private void OnActualAxisObserverChange(object sender, ObservedChangeEventArgs e)
        {
            if (e.Source == ObservedChangeSource.ObserverProperty || (e.Source == ObservedChangeSource.Event && !Restricted.CommonExtensions.OrdinalEqual(e.MemberName, nameof(Invalidated))))
            {
                UpdateFromAxisChanges();
            }
        }

        #endregion

        #region Edge presenter immutables

        /// <summary>
        /// Builds the element that stands in for one edge when an EdgeTemplate is set: centred on
        /// its position, with the edge value as content and the resize cursor, template and graph
        /// layer bound to this cursor.
        /// </summary>
        private ContentPresenter InitializeEdgePresenter(RangeCursorMouseInteractionAreas edge)
        {
            var presenter = new ContentPresenter { Content = edge };
            RelativePanel.SetRelativeHorizontalAlignment(presenter, RelativeAlignment.Center);
            RelativePanel.SetRelativeVerticalAlignment(presenter, RelativeAlignment.Center);
            var property = edge == RangeCursorMouseInteractionAreas.Left || edge == RangeCursorMouseInteractionAreas.Right
                ? HorizontalCursorProperty
                : VerticalCursorProperty;
            presenter.SetBinding(FrameworkElement.CursorProperty, Create.Binding(this, property));
            presenter.SetBinding(ContentPresenter.ContentTemplateProperty, Create.Binding(this, EdgeTemplateProperty));
            presenter.SetBinding(LayeredGraph.PositionProperty, Create.Binding(this, LayeredGraph.PositionProperty));
            // Only event options are copied onto the presenter, giving it the same mouse callbacks
            // as the edge line it replaces, so dragging the templated edge moves that edge.
            foreach (var option in GetRenderTargetOptionsMouseCallbacks(edge).Where(option => option.IsEvent))
            {
                option.Set(presenter, null);
            }
            return presenter;
        }

        /// <summary>
        /// Draws the edges of each active dimension: without a template, a visible line and a
        /// hit-test line per edge; with one, an edge presenter placed in relative coordinates.
        /// </summary>
        private void DrawEdges(IVectorRenderTarget target, double left, double top, double right, double bottom)
        {
            var topLeft = new Point(left, top);
            var topRight = new Point(right, top);
            var bottomLeft = new Point(left, bottom);
            var bottomRight = new Point(right, bottom);

            // Horizontal cursors have left and right edges, drawn as vertical lines from top to
            // bottom.
            if (_isHorizontal)
            {
                if (EdgeTemplate == null)
                {
                    target.DrawLine(DisplayBorderOptions, topLeft, bottomLeft);
                    target.DrawLine(DisplayBorderOptions, topRight, bottomRight);
                    target.DrawLine(MouseLeftOptions, topLeft, bottomLeft);
                    target.DrawLine(MouseRightOptions, topRight, bottomRight);
                }
                else
                {
                    // A templated edge spans the cursor's height when vertical is also active;
                    // otherwise it is centred at 0.5 with height 1, covering the whole plot.
                    var verticalCenter = _isVertical ? (top + bottom) / 2 : .5;
                    RelativePanel.SetRelativeVerticalPosition(LeftEdgePresenter, verticalCenter);
                    RelativePanel.SetRelativeVerticalPosition(RightEdgePresenter, verticalCenter);
                    var height = _isVertical ? Math.Abs(top - bottom) : 1;
                    RelativePanel.SetRelativeHeight(LeftEdgePresenter, height);
                    RelativePanel.SetRelativeHeight(RightEdgePresenter, height);
                    RelativePanel.SetRelativeHorizontalPosition(LeftEdgePresenter, left);
                    target.AddUIElement(LeftEdgePresenter, this);
                    RelativePanel.SetRelativeHorizontalPosition(RightEdgePresenter, right);
                    target.AddUIElement(RightEdgePresenter, this);
                }
            }
            // Vertical cursors have top and bottom edges, drawn as horizontal lines across the
            // cursor's width.
            if (_isVertical)
            {
                if (EdgeTemplate == null)
                {
                    target.DrawLine(DisplayBorderOptions, topLeft, topRight);
                    target.DrawLine(DisplayBorderOptions, bottomLeft, bottomRight);
                    target.DrawLine(MouseTopOptions, topLeft, topRight);
                    target.DrawLine(MouseBottomOptions, bottomLeft, bottomRight);
                }
                else
                {
                    var horizontalCenter = _isHorizontal ? (left + right) / 2 : .5;
                    RelativePanel.SetRelativeHorizontalPosition(TopEdgePresenter, horizontalCenter);
                    RelativePanel.SetRelativeHorizontalPosition(BottomEdgePresenter, horizontalCenter);
                    var width = _isHorizontal ? Math.Abs(right - left) : 1;
                    RelativePanel.SetRelativeWidth(TopEdgePresenter, width);
                    RelativePanel.SetRelativeWidth(BottomEdgePresenter, width);
                    RelativePanel.SetRelativeVerticalPosition(TopEdgePresenter, top);
                    target.AddUIElement(TopEdgePresenter, this);
                    RelativePanel.SetRelativeVerticalPosition(BottomEdgePresenter, bottom);
                    target.AddUIElement(BottomEdgePresenter, this);
                }
            }
        }

        #endregion

        #region Label Drawing

        /// <summary>
        /// Places the label panel against the edge nearer the plot centre along the cursor's main
        /// dimension, centred on the cursor along the other dimension.
        /// </summary>
        private void DrawLabel(IVectorRenderTarget target, double left, double top, double right, double bottom)
        {
            if (target == null || LabelVisibility != Visibility.Visible)
            {
                return;
            }
            var label = GetPanel(LabelPresenter);
            LabelPresenter.Margin = GetLabelMargin();
            var centerX = (left + right) / 2;
            var centerY = (top + bottom) / 2;

            // For horizontal cursors the label is anchored on the left or right edge; purely
            // vertical cursors anchor it on the top or bottom edge.
            if (_isHorizontal)
            {
                RelativePanel.SetRelativeVerticalAlignment(label, RelativeAlignment.Center);
                RelativePanel.SetRelativeVerticalPosition(label, centerY);
                // Example: edges 0.7 and 0.9 give a centre of 0.8, past the middle, so the label
                // is anchored at the left edge at 0.7.
                if (centerX > .5)
                {
                    RelativePanel.SetRelativeHorizontalPosition(label, left);
                    RelativePanel.SetRelativeHorizontalAlignment(label, RelativeAlignment.Near);
                }
                else
                {
                    RelativePanel.SetRelativeHorizontalPosition(label, right);
                    RelativePanel.SetRelativeHorizontalAlignment(label, RelativeAlignment.Far);
                }
            }
            else
            {
                RelativePanel.SetRelativeHorizontalAlignment(label, RelativeAlignment.Center);
                RelativePanel.SetRelativeHorizontalPosition(label, centerX);
                if (centerY > .5)
                {
                    RelativePanel.SetRelativeVerticalPosition(label, bottom);
                    RelativePanel.SetRelativeVerticalAlignment(label, RelativeAlignment.Near);
                }
                else
                {
                    RelativePanel.SetRelativeVerticalPosition(label, top);
                    RelativePanel.SetRelativeVerticalAlignment(label, RelativeAlignment.Far);
                }
            }
            target.AddUIElement(label, this);
        }

        #endregion
        #region Ranges Drawing
        /// <summary>
        /// Shows the resolved range of each active dimension next to the edge nearer the plot
        /// centre, using the opposite alignment from DrawLabel on that same edge.
        /// </summary>
        private void DrawRanges(IVectorRenderTarget target, double left, double top, double right, double bottom)
        {
            if (target == null || ValueVisibility != Visibility.Visible)
            {
                return;
            }

            var centerX = (left + right) / 2;
            var centerY = (top + bottom) / 2;

            if (_isHorizontal)
            {
                UIElement horizPanel;
                // Presenters and panels are created once and reused on every render; only their
                // positions and alignments are updated afterwards.
                if (_horizontalPresenter == null)
                {
                    _horizontalPresenter = CreateSingleValuePresenter(ActualHorizontalRangeProperty, Orientation.Horizontal);
                    horizPanel = GetPanel(_horizontalPresenter);
                    LayeredGraph.SetPosition(horizPanel, GraphLayerPosition.AbovePlots);
                    RelativePanel.SetRelativeVerticalAlignment(horizPanel, RelativeAlignment.Center);
                }
                else
                {
                    horizPanel = GetPanel(_horizontalPresenter);
                }
                // Same edge choice as DrawLabel, but Far at the left edge and Near at the right
                // edge.
                if (centerX > .5)
                {
                    RelativePanel.SetRelativeHorizontalPosition(horizPanel, left);
                    RelativePanel.SetRelativeHorizontalAlignment(horizPanel, RelativeAlignment.Far);
                }
                else
                {
                    RelativePanel.SetRelativeHorizontalPosition(horizPanel, right);
                    RelativePanel.SetRelativeHorizontalAlignment(horizPanel, RelativeAlignment.Near);
                }
                RelativePanel.SetRelativeVerticalPosition(horizPanel, centerY);
                target.AddUIElement(horizPanel, this);
            }
            if (_isVertical)
            {
                UIElement vertPanel;
                if (_verticalPresenter == null)
                {
                    _verticalPresenter = CreateSingleValuePresenter(ActualVerticalRangeProperty, Orientation.Vertical);
                    _verticalPresenter.HorizontalContentAlignment = HorizontalAlignment.Center;
                    vertPanel = GetPanel(_verticalPresenter);
                    LayeredGraph.SetPosition(vertPanel, GraphLayerPosition.AbovePlots);
                    RelativePanel.SetRelativeHorizontalAlignment(vertPanel, RelativeAlignment.Center);
                }
                else
                {
                    vertPanel = GetPanel(_verticalPresenter);
                }
                if (centerY > .5)
                {
                    RelativePanel.SetRelativeVerticalPosition(vertPanel, bottom);
                    RelativePanel.SetRelativeVerticalAlignment(vertPanel, RelativeAlignment.Far);
                }
                else
                {
                    RelativePanel.SetRelativeVerticalPosition(vertPanel, top);
                    RelativePanel.SetRelativeVerticalAlignment(vertPanel, RelativeAlignment.Near);
                }
                RelativePanel.SetRelativeHorizontalPosition(vertPanel, centerX);
                target.AddUIElement(vertPanel, this);
            }
        }

        /// <summary>
        /// The wrapper panel is cached in the presenter's Tag, so each presenter is wrapped once
        /// and the same panel is handed to the render target on every render.
        /// </summary>
        private static UIElement GetPanel(FrameworkElement presenter)
        {
            var result = (presenter.Tag as UIElement) ?? CreatePanel(presenter);
            presenter.Tag = result;
            return result;
        }

        // Wraps the presenter in a Grid so that the element handed to the render target
        // already has a parent of its own.
        private static UIElement CreatePanel(FrameworkElement presenter)
        {
            var result = new Grid { Children = { presenter } };
            result.SetBinding(LayeredGraph.PositionProperty, Create.Binding(presenter, LayeredGraph.PositionProperty));
            return result;
        }

        /// <summary>
        /// The presenter's value is bound to the resolved range, so shown values follow snapping
        /// and conversion; it ignores hit tests so clicks reach the graph, and gets its axis
        /// through an AxisProxy.
        /// </summary>
        private Primitives.SingleValuePresenter CreateSingleValuePresenter(DependencyProperty property, Orientation orientation)
        {
            var presenter = new Primitives.SingleValuePresenter
                            {
                                Context = new AxisProxy(this, orientation),
                                IsHitTestVisible = false,
                                Margin = GetLabelMargin()
                            };
            // The value presenter is bound to the cursor's ValuePresenter property, so changing it
            // on the cursor also changes the range display.
            presenter.SetBinding(Primitives.SingleValuePresenter.ValueProperty, Create.Binding(this, property));
            presenter.SetBinding(Primitives.SingleValuePresenter.ValuePresenterProperty, Create.Binding(this, ValuePresenterProperty));
            return presenter;
        }

        #endregion

        /// <summary>
        /// Keeps text clear of the crosshair: half the thickness plus two units on each side.
        /// Example: thickness 2 gives 3 on every side.
        /// </summary>
        private Thickness GetLabelMargin()
        {
            var horizontalMargin = CrosshairThickness / 2 + 2;
            var verticalMargin = CrosshairThickness / 2 + 2;
            return new Thickness(horizontalMargin, verticalMargin, horizontalMargin, verticalMargin);
        }

        /// <summary>
        /// Per-instance addition for the display fill only; the mouse fill uses the same recipe
        /// without a brush.
        /// </summary>
        private static RenderTargetOption[] GetFillDisplayProperties()
        {
            return new[]
                   {
                       RenderTargetOption.CreateBinding(RenderTargetOptionsProperty.Fill, FillBrushProperty),
                   };
        }

        /// <summary>
        /// An enabled area gets the base mouse callbacks plus a cursor binding for that area; a
        /// disabled one gets no options, so it neither reacts to the mouse nor changes the cursor.
        /// </summary>
        private IEnumerable<RenderTargetOption> GetMouseCallbacksAndProperties(RangeCursorMouseInteractionAreas interactionArea)
        {
            if ((interactionArea & MouseInteractionAreas) != 0)
            {
                return GetRenderTargetOptionsMouseCallbacks(interactionArea)
                       .Concat(new[]
                               {
                                   RenderTargetOption.CreateBinding(RenderTargetOptionsProperty.Cursor, GetCursorProperty(interactionArea))
                               });
            }
            return Default<RenderTargetOption>.EmptyArray;
        }

        /// <summary>
        /// Left and right edges use HorizontalCursor and top and bottom edges use VerticalCursor;
        /// any other value, including combined flags, throws an argument-out-of-range error.
        /// </summary>
        private static DependencyProperty GetCursorProperty(RangeCursorMouseInteractionAreas interactionArea)
        {
            switch (interactionArea)
            {
                case RangeCursorMouseInteractionAreas.Left:
                case RangeCursorMouseInteractionAreas.Right:
                    return HorizontalCursorProperty;
                case RangeCursorMouseInteractionAreas.Top:
                case RangeCursorMouseInteractionAreas.Bottom:
                    return VerticalCursorProperty;
                case RangeCursorMouseInteractionAreas.Fill:
                    return FrameworkContentElement.CursorProperty;
                default:
                    throw ExceptionBuilderBase.ArgumentOutOfRange("interactionArea");
            }
        }

        #region AxisProxy

        /// <summary>
        /// Read-only proxy that gives a value presenter the scale the cursor currently uses for one
        /// orientation.
        /// </summary>
        private sealed class AxisProxy : IProxy<IScale>
        {
            private readonly RangeCursor _parent;
            private readonly Orientation _orientation;

            public AxisProxy(RangeCursor parent, Orientation orientation)
            {
                _parent = parent;
                _orientation = orientation;
            }

            public bool CanUpdate =>
                false;

            /// <summary>
            /// Read on each access, so after axis re-resolution the presenter sees the new scale
            /// without being recreated; the observer wrapper is removed before returning.
            /// </summary>
            public IScale Value =>
                (_orientation.IsHorizontal() ? _parent.ActualHorizontalAxis : _parent.ActualVerticalAxis).UnwrapObserver();

            public void Update(IScale value) =>
                throw ExceptionBuilderBase.NotSupported();
        }

        #endregion
    }
}
