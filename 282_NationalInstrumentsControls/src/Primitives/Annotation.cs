/*
 * Draws a graph annotation, made of a target that subclasses draw, a label, and an arrow between
 * them, on a registered Cartesian graph. Dependency property changes raise Invalidated with a
 * visual, positional or layer change kind, so the owning graph renders again. Render needs a
 * registered parent and a plot area larger than 1 by 1. It refreshes the label alignment state,
 * then draws the target, the arrow, an optional interactive target and the label. Label drags come
 * from mouse handlers on the label presenter and target drags from a drag helper; both end in the
 * subclass's OnDragMoveCore with a relative position. _labelAlignmentArgs is the shared state that
 * places both the label and the arrow tail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Controls.Internal;
using System.Windows.Media;
using NationalInstruments.Controls.Rendering;
using System.Windows.Controls;
using NationalInstruments.Restricted;
using System.Windows.Input;
using System.Windows.Data;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Serves as a base class for an annotation.
    /// </summary>
    public abstract class Annotation :
        FrameworkContentElement,
        IRenderable,
        IGraphChild
    {
        #region Fields

        /// <summary>
        /// Default for ArrowHeadSize: a 10 by 10 box that BuildArrowShapes passes to the head
        /// shape.
        /// </summary>
        internal static readonly Size DefaultArrowHeadSize = new Size(10, 10);

        /// <summary>
        /// Created in the constructor with this class's start, move and complete callbacks. Render
        /// sets its Target to GraphParent while the annotation is visible and clears it when
        /// hidden; UnregisterParent also clears it.
        /// </summary>
        private readonly GraphChildDragHelper _dragHelper;

        /// <summary>
        /// Shows the label. Its content, template, visibility and cursor are bound to this
        /// element's properties, and it is always placed above the plots.
        /// </summary>
        private readonly ContentPresenter _label = new ContentPresenter();
        /// <summary>
        /// The head and tail containers are added to the render target as UI elements. Their layer
        /// position follows ArrowPosition, both at construction and in OnArrowPositionChanged.
        /// </summary>
        private readonly ContentPresenter _arrowHeadContainer = new ContentPresenter();
        private readonly ContentPresenter _arrowTailContainer = new ContentPresenter();

        /// <summary>
        /// The head path rotates about its own center, so turning it keeps it over the target
        /// point.
        /// </summary>
        private readonly System.Windows.Shapes.Path _arrowHead;

        /// <summary>
        /// No RenderTransformOrigin is set here, so WPF rotates this path about its top-left
        /// corner, the default origin (0,0).
        /// </summary>
        private readonly System.Windows.Shapes.Path _arrowTail;

        /// <summary>
        /// Set when Render runs before a parent is registered. RegisterParent reads it and raises
        /// one VisualChange once the parent exists.
        /// </summary>
        private bool _invalidateOnRegister;
        /// <summary>
        /// True between a left-button press on the label with DragLabel enabled and the button
        /// release.
        /// </summary>
        private bool _isLabelDragging;
        private Point _labelMouseDragStart;
        /// <summary>
        /// Offset from the mouse-down point to the label center. Each mouse move adds it to the
        /// cursor so the label center keeps the same distance from the cursor during a drag.
        /// </summary>
        private Vector _labelDraggableScreenPosition;
        /// <summary>
        /// Holds the label's X/Y offsets (LabelAlignment plus any drag deltas), the reference point
        /// (the target's screen position), the context bounds (the plot area) and the item size
        /// (the label's size). Each update reassigns the field with the result of Change.
        /// </summary>
        private AlignmentArgs _labelAlignmentArgs;

        /// <summary>
        /// Maps this class's dependency properties to arrow line render options. InitializeType
        /// fills it once for the type.
        /// </summary>
        private static readonly RenderTargetOptionsCreator _arrowHeadOptionsCreator = new RenderTargetOptionsCreator();

        /// <summary>
        /// Arrow line options built lazily by ArrowHeadOptions; OnArrowPositionChanged sets it to
        /// null so it is rebuilt with the new layer.
        /// </summary>
        private RenderTargetOptions _privateBackingFieldForProperty_ArrowHeadOptions;

        #endregion // Fields

        #region Constructors

        /// <summary>
        /// All dependency properties are registered before InitializeType runs. That method reads
        /// several of these static fields, so it would see null identifiers if it ran earlier.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static Annotation()
        {
            // Label and LabelTemplate changes raise VisualChange. The presenter itself gets the
            // new values through the bindings set in the instance constructor.
            LabelProperty = DependencyProperty.Register("Label", typeof(object), typeof(Annotation),
                new PropertyMetadata(null, OnVisualPropertyChanged));
            LabelTemplateProperty = DependencyProperty.Register("LabelTemplate", typeof(DataTemplate), typeof(Annotation),
                new PropertyMetadata(null, OnVisualPropertyChanged));
            // Null values fail validation. The change callback copies the new offsets into
            // _labelAlignmentArgs, which discards any offset added by dragging.
            LabelAlignmentProperty = DependencyProperty.Register("LabelAlignment", typeof(AnnotationLabelAlignment), typeof(Annotation),
                new PropertyMetadata(new AnnotationLabelAlignment(BoundsAlignment.None, 0d, 25d), LabelAlignmentChangedShim),
                DependencyPropertyCallbacks.IsNotNull<AnnotationLabelAlignment>);
            // No change callback: the visibility reaches the label only through its binding.
            LabelVisibilityProperty = DependencyProperty.Register("LabelVisibility", typeof(Visibility), typeof(Annotation),
                new PropertyMetadata(Visibility.Visible),
                DependencyPropertyCallbacks.IsValidEnum<Visibility>);
            // No callback here. ZIndex is kept in step with Panel.ZIndex by a two-way binding and
            // also feeds the arrow line options.
            ZIndexProperty = DependencyProperty.Register("ZIndex", typeof(int), typeof(Annotation),
                new PropertyMetadata(0));
            // Fill and the Stroke properties below have no change callbacks, so setting them
            // raises no Invalidated from this class.
            FillProperty = DependencyProperty.Register("Fill", typeof(Brush), typeof(Annotation),
                new PropertyMetadata(Brushes.RoyalBlue));
            StrokeProperty = DependencyProperty.Register("Stroke", typeof(Brush), typeof(Annotation),
                new PropertyMetadata(Brushes.LightBlue));
            StrokeThicknessProperty = DependencyProperty.Register("StrokeThickness", typeof(double), typeof(Annotation),
                new PropertyMetadata(1d));
            StrokeDashArrayProperty = DependencyProperty.Register("StrokeDashArray", typeof(DoubleCollection), typeof(Annotation),
                new PropertyMetadata(null));
            StrokeDashOffsetProperty = DependencyProperty.Register("StrokeDashOffset", typeof(double), typeof(Annotation),
                new PropertyMetadata(0d));
            StrokeLineCapProperty = DependencyProperty.Register("StrokeLineCap", typeof(PenLineCap), typeof(Annotation),
                new PropertyMetadata(PenLineCap.Square),
                DependencyPropertyCallbacks.IsValidEnum<PenLineCap>);
            StrokeLineJoinProperty = DependencyProperty.Register("StrokeLineJoin", typeof(PenLineJoin), typeof(Annotation),
                new PropertyMetadata(PenLineJoin.Miter),
                DependencyPropertyCallbacks.IsValidEnum<PenLineJoin>);
            // No callback. The brush reaches the head and tail paths through bindings and the
            // arrow line through the options creator.
            ArrowBrushProperty = DependencyProperty.Register("ArrowBrush", typeof(Brush), typeof(Annotation),
                new PropertyMetadata(Brushes.Black));
            // Null by default. The callback moves both arrow containers to the new layer and drops
            // the cached line options.
            ArrowPositionProperty = DependencyProperty.Register("ArrowPosition", typeof(GraphLayerPosition?), typeof(Annotation),
                new PropertyMetadata(null, ArrowPositionChangedShim),
                DependencyPropertyCallbacks.IsValidNullableEnum<GraphLayerPosition>);
            // Showing or hiding the arrow is a positional change, as is the Visibility property
            // below.
            ArrowVisibilityProperty = DependencyProperty.Register("ArrowVisibility", typeof(Visibility), typeof(Annotation),
                new PropertyMetadata(Visibility.Visible, OnPositionalPropertyChanged),
                DependencyPropertyCallbacks.IsValidEnum<Visibility>);
            // No callback, so a new dash array is used only at the next render that some other
            // change triggers.
            ArrowLineDashArrayProperty = DependencyProperty.Register("ArrowLineDashArray", typeof(DoubleCollection), typeof(Annotation),
                new PropertyMetadata(null));
            // Registered with a default of 2.
            ArrowLineThicknessProperty = DependencyProperty.Register("ArrowLineThickness", typeof(double), typeof(Annotation),
                new PropertyMetadata(2d, OnVisualPropertyChanged));
            // The head geometry is rebuilt from this shape on every DrawArrow call, so a change
            // only needs a visual invalidation.
            ArrowHeadShapeProperty = DependencyProperty.Register("ArrowHeadShape", typeof(PointShape), typeof(Annotation),
                new PropertyMetadata(PointShape.OutwardTriangle, OnVisualPropertyChanged));
            // Routed through the virtual OnArrowHeadSizeChanged, which raises a PositionalChange.
            ArrowHeadSizeProperty = DependencyProperty.Register("ArrowHeadSize", typeof(Size), typeof(Annotation),
                new PropertyMetadata(DefaultArrowHeadSize, ArrowHeadSizeChangedShim));
            // The default enables only label dragging. The change callback toggles the target drag
            // helper and the label cursor binding.
            InteractionModeProperty = DependencyProperty.Register("InteractionMode", typeof(AnnotationInteractionModes), typeof(Annotation),
                new PropertyMetadata(AnnotationInteractionModes.DragLabel, InteractionModeChangedShim),
                DependencyPropertyCallbacks.IsValidEnum<AnnotationInteractionModes>);
            VisibilityProperty = DependencyProperty.Register("Visibility", typeof(Visibility), typeof(Annotation),
                new PropertyMetadata(Visibility.Visible, OnPositionalPropertyChanged),
                DependencyPropertyCallbacks.IsValidEnum<Visibility>);
            // Both axis properties route through virtual hooks that raise PositionalChange.
            HorizontalAxisProperty = DependencyProperty.Register("HorizontalAxis", typeof(IScale), typeof(Annotation),
                new PropertyMetadata(null, HorizontalAxisChangedShim));
            VerticalAxisProperty = DependencyProperty.Register("VerticalAxis", typeof(IScale), typeof(Annotation),
                new PropertyMetadata(null, VerticalAxisChangedShim));

            // Annotations default to a hand cursor, and the label inherits it through its cursor
            // binding.
            FrameworkElement.CursorProperty.OverrideMetadata(typeof(Annotation), new FrameworkPropertyMetadata(Cursors.Hand));
            // The annotation's own layer defaults to below the plots, while the label is always
            // placed above them.
            LayeredGraph.PositionProperty.OverrideMetadata(typeof(Annotation), new FrameworkPropertyMetadata(GraphLayerPosition.BelowPlots));

            // Must stay last, because it reads properties registered above.
            InitializeType();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Annotation"/> class.
        /// </summary>
        protected Annotation()
        {
            // Target dragging uses GetAnnotationDragStartScreenPosition to find where a drag
            // starts, OnTargetDragMove for each move and OnTargetDragComplete at the end.
            // AnnotationDraggableParts.Target is the context passed back.
            _dragHelper = new GraphChildDragHelper(this, GetAnnotationDragStartScreenPosition, OnTargetDragMove,
                OnTargetDragComplete, AnnotationDraggableParts.Target);

            // Seeds the offsets from the current LabelAlignment. The reference point, empty bounds
            // and zero size are placeholders until Render and OnLabelSizeChanged fill them.
            var labelAlignment = LabelAlignment;
            _labelAlignmentArgs = new AlignmentArgs(labelAlignment.XOffset, labelAlignment.YOffset, new Point(), Rect.Empty, new Size());

            // Origin (0.5, 0.5) makes the rotation in DrawArrow turn the head about its center.
            _arrowHead = new System.Windows.Shapes.Path
            {
                CacheMode = null,
                RenderTransformOrigin = new Point(0.5, 0.5),
                RenderTransform = new RotateTransform()
            };
            // Head fill follows ArrowBrush; the tail path below gets the same binding.
            _arrowHead.SetBinding(System.Windows.Shapes.Shape.FillProperty,
                Create.Binding(this, ArrowBrushProperty, null, null, BindingMode.Default));

            _arrowTail = new System.Windows.Shapes.Path
            {
                CacheMode = null,
                RenderTransform = new RotateTransform()
            };
            _arrowTail.SetBinding(System.Windows.Shapes.Shape.FillProperty,
                Create.Binding(this, ArrowBrushProperty, null, null, BindingMode.Default));

            // Both containers are centered on the relative position that DrawArrow gives them, so
            // each arrow end sits centered on its line endpoint.
            _arrowHeadContainer.Content = _arrowHead;
            LayeredGraph.SetPosition(_arrowHeadContainer, ArrowPosition);
            RelativePanel.SetRelativeVerticalAlignment(_arrowHeadContainer, RelativeAlignment.Center);
            RelativePanel.SetRelativeHorizontalAlignment(_arrowHeadContainer, RelativeAlignment.Center);

            _arrowTailContainer.Content = _arrowTail;
            LayeredGraph.SetPosition(_arrowTailContainer, ArrowPosition);
            RelativePanel.SetRelativeVerticalAlignment(_arrowTailContainer, RelativeAlignment.Center);
            RelativePanel.SetRelativeHorizontalAlignment(_arrowTailContainer, RelativeAlignment.Center);

            // The label is always placed above the plots, whatever ArrowPosition or the
            // annotation's own layer is.
            LayeredGraph.SetPosition(_label, GraphLayerPosition.AbovePlots);
            RelativePanel.SetRelativeHorizontalAlignment(_label, RelativeAlignment.Near);
            RelativePanel.SetRelativeVerticalAlignment(_label, RelativeAlignment.Far);
            _label.SetBinding(ContentPresenter.ContentProperty,
                Create.Binding(this, LabelProperty, null, null, BindingMode.Default));
            _label.SetBinding(ContentPresenter.ContentTemplateProperty,
                Create.Binding(this, LabelTemplateProperty, null, null, BindingMode.Default));
            _label.SetBinding(UIElement.VisibilityProperty,
                Create.Binding(this, LabelVisibilityProperty, null, null, BindingMode.Default));
            // This cursor binding is removed and restored by OnInteractionModeChanged when
            // DragLabel is switched off and on.
            _label.SetBinding(FrameworkElement.CursorProperty,
                Create.Binding(this, CursorProperty, null, null, BindingMode.Default));

            // Two-way, so setting either Panel.ZIndex on this element or ZIndex updates the other.
            SetBinding(Panel.ZIndexProperty, Create.Binding(this, ZIndexProperty, null, null, BindingMode.TwoWay));

            // These three handlers implement label dragging; the SizeChanged handler keeps the
            // label's item size current for alignment and arrow math.
            _label.MouseLeftButtonDown += OnLabelMouseLeftButtonDown;
            _label.MouseMove += OnLabelMouseMove;
            _label.MouseLeftButtonUp += OnLabelMouseLeftButtonUp;
            _label.SizeChanged += OnLabelSizeChanged;
        }

        #endregion // Constructors

        #region AUTOGEN WARNING
        #region Dependency Properties

        /// <summary>
        /// Identifies the <see cref="Label"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LabelProperty;

        /// <summary>
        /// Identifies the <see cref="LabelTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LabelTemplateProperty;

        /// <summary>
        /// Identifies the <see cref="LabelAlignment"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LabelAlignmentProperty;

        /// <summary>
        /// Identifies the <see cref="LabelVisibility"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LabelVisibilityProperty;

        /// <summary>
        /// Identifies the <see cref="ZIndex"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ZIndexProperty;

        /// <summary>
        /// Identifies the <see cref="Fill"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FillProperty;

        /// <summary>
        /// Identifies the <see cref="Stroke"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StrokeProperty;

        /// <summary>
        /// Identifies the <see cref="StrokeThickness"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StrokeThicknessProperty;

        /// <summary>
        /// Identifies the <see cref="StrokeDashArray"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StrokeDashArrayProperty;

        /// <summary>
        /// Identifies the <see cref="StrokeDashOffset"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StrokeDashOffsetProperty;

        /// <summary>
        /// Identifies the <see cref="StrokeLineCap"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StrokeLineCapProperty;

        /// <summary>
        /// Identifies the <see cref="StrokeLineJoin"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StrokeLineJoinProperty;

        /// <summary>
        /// Identifies the <see cref="ArrowBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ArrowBrushProperty;

        /// <summary>
        /// Identifies the <see cref="ArrowPosition"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ArrowPositionProperty;

        /// <summary>
        /// Identifies the <see cref="ArrowVisibility"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ArrowVisibilityProperty;

        /// <summary>
        /// Identifies the <see cref="ArrowLineDashArray"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ArrowLineDashArrayProperty;

        /// <summary>
        /// Identifies the <see cref="ArrowLineThickness"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ArrowLineThicknessProperty;

        /// <summary>
        /// Identifies the <see cref="ArrowHeadShape"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ArrowHeadShapeProperty;

        /// <summary>
        /// Identifies the <see cref="ArrowHeadSize"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ArrowHeadSizeProperty;

        /// <summary>
        /// Identifies the <see cref="InteractionMode"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty InteractionModeProperty;

        /// <summary>
        /// Identifies the <see cref="Visibility"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty VisibilityProperty;

        /// <summary>
        /// Identifies the <see cref="HorizontalAxis"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HorizontalAxisProperty;

        /// <summary>
        /// Identifies the <see cref="VerticalAxis"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty VerticalAxisProperty;

        #endregion // Dependency Properties

        #region Public Properties

        /// <summary>
        /// Gets or sets the content displayed as the annotation label. Can be any object. To display a string, bind the object's ToString method to the Text property.
        /// </summary>
        public object Label
        {
            get { return (object)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        /// <summary>
        /// Gets or sets the DataTemplate used to display the annotation label.
        /// </summary>
        public DataTemplate LabelTemplate
        {
            get { return (DataTemplate)GetValue(LabelTemplateProperty); }
            set { SetValue(LabelTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the object that describes how to align the label.
        /// </summary>
        public AnnotationLabelAlignment LabelAlignment
        {
            get { return (AnnotationLabelAlignment)GetValue(LabelAlignmentProperty); }
            set { SetValue(LabelAlignmentProperty, value); }
        }

        /// <summary>
        /// Forwards to the instance, which resets the offsets and raises a PositionalChange.
        /// </summary>
        private static void LabelAlignmentChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Annotation)d).OnLabelAlignmentChanged();
        }

        /// <summary>
        /// Gets or sets a value that enables or disables a label's visibility.
        /// </summary>
        public Visibility LabelVisibility
        {
            get { return (Visibility)GetValue(LabelVisibilityProperty); }
            set { SetValue(LabelVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the z-order of the annotation.
        /// </summary>
        public int ZIndex
        {
            get { return (int)GetValue(ZIndexProperty); }
            set { SetValue(ZIndexProperty, value); }
        }

        /// <summary>
        /// Gets or sets color used to fill the area defined by a target.
        /// </summary>
        public Brush Fill
        {
            get { return (Brush)GetValue(FillProperty); }
            set { SetValue(FillProperty, value); }
        }

        /// <summary>
        /// Gets or sets color which draws the contours of the area enclosed by the annotations target.
        /// </summary>
        public Brush Stroke
        {
            get { return (Brush)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        /// <summary>
        /// Gets or sets width which draws the contours of the area enclosed by the annotations target.
        /// </summary>
        public double StrokeThickness
        {
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        /// <summary>
        /// Gets or sets dash array which draws the contours of the area enclosed by the annotations target.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Following conventions elsewhere in the codebase")]
        public DoubleCollection StrokeDashArray
        {
            get { return (DoubleCollection)GetValue(StrokeDashArrayProperty); }
            set { SetValue(StrokeDashArrayProperty, value); }
        }

        /// <summary>
        /// Gets or sets the dash offset of the path that connects an annotation target and its label.
        /// </summary>
        public double StrokeDashOffset
        {
            get { return (double)GetValue(StrokeDashOffsetProperty); }
            set { SetValue(StrokeDashOffsetProperty, value); }
        }

        /// <summary>
        /// Gets or sets the line cap of the path that connects an annotation target and its label.
        /// </summary>
        public PenLineCap StrokeLineCap
        {
            get { return (PenLineCap)GetValue(StrokeLineCapProperty); }
            set { SetValue(StrokeLineCapProperty, value); }
        }

        /// <summary>
        /// Gets or sets the line join of the path that connects an annotation target and its label.
        /// </summary>
        public PenLineJoin StrokeLineJoin
        {
            get { return (PenLineJoin)GetValue(StrokeLineJoinProperty); }
            set { SetValue(StrokeLineJoinProperty, value); }
        }

        /// <summary>
        /// Gets or sets a brush that describes the arrow's appearance.
        /// </summary>
        public Brush ArrowBrush
        {
            get { return (Brush)GetValue(ArrowBrushProperty); }
            set { SetValue(ArrowBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value determining whether an annotation's arrow pointing to a target attached is drawn above or below the annotation's associated plot.
        /// </summary>
        public GraphLayerPosition? ArrowPosition
        {
            get { return (GraphLayerPosition?)GetValue(ArrowPositionProperty); }
            set { SetValue(ArrowPositionProperty, value); }
        }

        /// <summary>
        /// Passes the typed old and new values to OnArrowPositionChanged.
        /// </summary>
        private static void ArrowPositionChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Annotation)d).OnArrowPositionChanged((GraphLayerPosition?)e.OldValue,
                (GraphLayerPosition?)e.NewValue);
        }

        /// <summary>
        /// Gets or sets a value determining whether an annotation's arrow pointing to a target attached is drawn or not.
        /// </summary>
        public Visibility ArrowVisibility
        {
            get { return (Visibility)GetValue(ArrowVisibilityProperty); }
            set { SetValue(ArrowVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets a dash array according to which a line connecting an annotation and its target should be drawn.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Following conventions elsewhere in the codebase")]
        public DoubleCollection ArrowLineDashArray
        {
            get { return (DoubleCollection)GetValue(ArrowLineDashArrayProperty); }
            set { SetValue(ArrowLineDashArrayProperty, value); }
        }

        /// <summary>
        /// Gets or sets the line width according to which a line connecting an annotation and its target should be drawn.
        /// </summary>
        public double ArrowLineThickness
        {
            get { return (double)GetValue(ArrowLineThicknessProperty); }
            set { SetValue(ArrowLineThicknessProperty, value); }
        }

        /// <summary>
        /// Gets or sets the graph point shape to draw the annotation arrowhead at the target line.
        /// </summary>
        public PointShape ArrowHeadShape
        {
            get { return (PointShape)GetValue(ArrowHeadShapeProperty); }
            set { SetValue(ArrowHeadShapeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the size of the annotation arrowhead at the target line.
        /// </summary>
        public Size ArrowHeadSize
        {
            get { return (Size)GetValue(ArrowHeadSizeProperty); }
            set { SetValue(ArrowHeadSizeProperty, value); }
        }

        /// <summary>
        /// Forwards typed values to the overridable hook.
        /// </summary>
        private static void ArrowHeadSizeChangedShim(DependencyObject d,
                DependencyPropertyChangedEventArgs e)
        {
            ((Annotation)d).OnArrowHeadSizeChanged((Size)e.OldValue, (Size)e.NewValue);
        }

        /// <summary>
        /// Called when ArrowHeadSizeProperty is changed.
        /// </summary>
        protected virtual void OnArrowHeadSizeChanged(Size oldValue, Size newValue)
        {
            // Overrides should call the base method, or a size change will no longer raise
            // Invalidated.
            OnArrowHeadSizeChanged();
        }
        private void OnArrowHeadSizeChanged()
        {
            OnInvalidated(RenderInvalidatedEventArgs.PositionalChange);
        }

        /// <summary>
        /// Gets or sets a value determining whether the target or the label should be hit testable.
        /// </summary>
        public AnnotationInteractionModes InteractionMode
        {
            get { return (AnnotationInteractionModes)GetValue(InteractionModeProperty); }
            set { SetValue(InteractionModeProperty, value); }
        }

        /// <summary>
        /// Forwards to OnInteractionModeChanged, which compares old and new flags.
        /// </summary>
        private static void InteractionModeChangedShim(DependencyObject d,
                DependencyPropertyChangedEventArgs e)
        {
            ((Annotation)d).OnInteractionModeChanged((AnnotationInteractionModes)e.OldValue,
                (AnnotationInteractionModes)e.NewValue);
        }

        /// <summary>
        /// Gets or sets the layer visibility.
        /// </summary>
        public Visibility Visibility
        {
            get { return (Visibility)GetValue(VisibilityProperty); }
            set { SetValue(VisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the horizontal scale associated with the horizontal location of the annotation.
        /// </summary>
        public IScale HorizontalAxis
        {
            get { return (IScale)GetValue(HorizontalAxisProperty); }
            set { SetValue(HorizontalAxisProperty, value); }
        }

        private static void HorizontalAxisChangedShim(DependencyObject d,
                DependencyPropertyChangedEventArgs e)
        {
            ((Annotation)d).OnHorizontalAxisChanged((IScale)e.OldValue, (IScale)e.NewValue);
        }

        /// <summary>
        /// Called when HorizontalAxisProperty is changed.
        /// </summary>
        protected virtual void OnHorizontalAxisChanged(IScale oldValue, IScale newValue)
        {
            // The axis hooks only raise a PositionalChange; overrides that skip the base call lose
            // that invalidation.
            OnHorizontalAxisChanged();
        }
        private void OnHorizontalAxisChanged()
        {
            OnInvalidated(RenderInvalidatedEventArgs.PositionalChange);
        }

        /// <summary>
        /// Gets or sets the vertical scale associated with the vertical location of the annotation.
        /// </summary>
        public IScale VerticalAxis
        {
            get { return (IScale)GetValue(VerticalAxisProperty); }
            set { SetValue(VerticalAxisProperty, value); }
        }

        private static void VerticalAxisChangedShim(DependencyObject d,
                DependencyPropertyChangedEventArgs e)
        {
            ((Annotation)d).OnVerticalAxisChanged((IScale)e.OldValue, (IScale)e.NewValue);
        }

        /// <summary>
        /// Called when VerticalAxisProperty is changed.
        /// </summary>
        protected virtual void OnVerticalAxisChanged(IScale oldValue, IScale newValue)
        {
            OnVerticalAxisChanged();
        }
        private void OnVerticalAxisChanged()
        {
            OnInvalidated(RenderInvalidatedEventArgs.PositionalChange);
        }

        #endregion // Public Properties


        #region Events

        /// <summary>
        /// Occurs when the annotation needs to be rendered again.
        /// </summary>
        public event EventHandler<RenderInvalidatedEventArgs> Invalidated;

        /// <summary>
        /// Handles the Invalidated event.
        /// </summary>
        /// <param name="e">The <see cref="NationalInstruments.Controls.Rendering.RenderInvalidatedEventArgs"/> instance containing the event data.</param>
        protected virtual void OnInvalidated(RenderInvalidatedEventArgs e)
        {
            // Interlocked.CompareExchange with null for both values only reads the delegate field
            // atomically. The handler list is snapshotted once, so a handler removed on another
            // thread between the check and the call cannot cause a null invocation.
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));

            var temp = Interlocked.CompareExchange(ref Invalidated, null, null);
            if (temp != null) temp(this, e);
        }

        #endregion // Events


        #region Properties

        /// <summary>
        /// Built on first read from the current ArrowPosition and cached until
        /// OnArrowPositionChanged sets it to null.
        /// </summary>
        private RenderTargetOptions ArrowHeadOptions
        {
            get
            {
                if (_privateBackingFieldForProperty_ArrowHeadOptions == null)
                {
                    ArrowHeadOptions = GetArrowHeadOptions(ArrowPosition);
                }
                return _privateBackingFieldForProperty_ArrowHeadOptions;
            }
            set
            {
                // Stores the value only when it differs under default equality.
                if (!EqualityComparer<RenderTargetOptions>.Default.Equals(_privateBackingFieldForProperty_ArrowHeadOptions, value))
                {
                    var oldValue = _privateBackingFieldForProperty_ArrowHeadOptions;
                    _privateBackingFieldForProperty_ArrowHeadOptions = value;
                }
            }
        }

        #endregion // Properties
        #endregion // AUTOGEN WARNING

        #region Graph Child

        /// <summary>
        /// Gets the graph this annotation is registered with.
        /// </summary>
        protected IQueryableGraph GraphParent { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this annotation is registered with a graph.
        /// </summary>
        protected bool HasParent
        {
            // Registration state drives Render: without a parent, Render only sets a flag to
            // redraw later.
            get { return GraphParent != null; }
        }

        /// <summary>
        /// Gets the offset of the label from its reference point.
        /// </summary>
        public Vector LabelOffset
        {
            // Reflects the current offsets, including deltas added by UpdateLabelOffset during
            // drags.
            get { return _labelAlignmentArgs.GetValueOrDefault(args => new Vector(args.XOffset, args.YOffset)); }
        }

        /// <summary>
        /// Rejects polar and digital graphs, parents that are not IQueryableGraph and a second
        /// registration. GraphParent is set before OnParentRegistered so the subclass can use it,
        /// and is reset to null if that call throws.
        /// </summary>
        void IGraphChild.RegisterParent(IGraph parent)
        {
            bool isUnsupportedGraph = parent is PolarGraph || parent is DigitalGraph;
            Guard<IQueryableGraph> queryableParent = DalneLix.NotNull(DalneLix.GuardParam(parent, "parent"))
                .Is<IQueryableGraph>()
                .Satisfies(!isUnsupportedGraph, "Only non-digital Cartesian graphs are supported.");
            // Fails when a parent is already registered, so a child belongs to at most one graph.
            GuardExtensions.ParentNotRegistered(DalneLix.GuardValue(GraphParent, "parent"), "Child");

            GraphParent = queryableParent.Value;
            try
            {
                OnParentRegistered();
            }
            catch
            {
                GraphParent = null;
                throw;
            }

            // Runs only after a successful registration, so an invalidation deferred by Render
            // reaches the new parent once.
            if (_invalidateOnRegister)
            {
                _invalidateOnRegister = false;
                OnInvalidated(RenderInvalidatedEventArgs.VisualChange);
            }
        }

        void IGraphChild.Initialize(int index)
        {
        }

        /// <summary>
        /// The parent passed in must be the registered one. The drag target is cleared first so no
        /// drag keeps using the old graph. GraphParent is null before the subclass callback, which
        /// receives the old parent explicitly.
        /// </summary>
        void IGraphChild.UnregisterParent(IGraph parent)
        {
            DalneLix.NotNull(DalneLix.GuardParam(parent, "parent"));
            GuardExtensions.SameParentRegistered(DalneLix.GuardValue(GraphParent, "parent"), parent as IQueryableGraph, "Child");

            _dragHelper.Target = null;
            IQueryableGraph oldParent = GraphParent;
            GraphParent = null;
            OnParentUnregistered(oldParent);
        }

        void IGraphChild.Uninitialize()
        {
        }

        protected abstract void OnParentRegistered();

        protected abstract void OnParentUnregistered(IQueryableGraph oldParent);

        #endregion // Graph Child

        #region Rendering

        /// <summary>
        /// Only vector rendering is offered; Render rejects any other mode.
        /// </summary>
        SupportedRenderModes IRenderable.SupportedRenderModes
        {
            get { return SupportedRenderModes.Vector; }
        }

        /// <summary>
        /// Legend rendering is delegated to the subclass and needs no parent. Plot rendering is
        /// deferred until registration, skipped when hidden, and skipped when the plot area is 1 or
        /// less in width or height.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "By design")]
        void IRenderable.Render(RenderArgs renderArgs)
        {
            DalneLix.NotNull(DalneLix.GuardParam(renderArgs, "renderArgs"));
            DalneLix.IsEqualTo(DalneLix.GuardParam(renderArgs.RenderMode, "renderArgs"), RenderMode.Vector, "Only Vector rendering is supported.");

            // Legend args return early, before the parent check.
            var legendArgs = renderArgs as LegendRenderArgs;
            if (legendArgs != null)
            {
                RenderLegendCore(legendArgs);
                return;
            }

            // Not registered yet: remember to raise a VisualChange when RegisterParent runs.
            if (!HasParent)
            {
                _invalidateOnRegister = true;
                return;
            }

            // Clearing the drag target while hidden keeps an invisible target from being dragged.
            if (Visibility != Visibility.Visible)
            {
                _dragHelper.Target = null;
                return;
            }

            _dragHelper.Target = GraphParent;
            // With a plot area of 1 or less in either dimension nothing is drawn, although the
            // drag target stays set.
            Size plotAreaSize = GraphParent.GetPlotAreaSize(false);
            if (plotAreaSize.Width > 1d && plotAreaSize.Height > 1d)
            {
                Rect contextBounds = new Rect(plotAreaSize);
                // The context bounds are replaced only when the plot area size has changed.
                if (_labelAlignmentArgs.ContextBounds != contextBounds)
                {
                    _labelAlignmentArgs = _labelAlignmentArgs.Change(null, null, null, contextBounds, null);
                }

                // Must come before DrawArrow and DrawLabel, which both place the label from the
                // reference point stored here.
                UpdateLabelReferencePoint(GetTargetScreenPosition());

                var vectorTarget = (IVectorRenderTarget)renderArgs.RenderTarget;
                // Order is the plain target, then the arrow, then the interactive target (only
                // when DragTarget is set), then the label.
                DrawTarget(vectorTarget, false);
                DrawArrow(vectorTarget);
                if (InteractionMode.HasFlag(AnnotationInteractionModes.DragTarget))
                {
                    DrawTarget(vectorTarget, true);
                }
                DrawLabel(vectorTarget);
            }
        }

        protected abstract void DrawTarget(IRenderTarget renderTarget, bool interactive);

        /// <summary>
        /// Gives subclasses the drag helper's mouse callbacks to attach when drawing the
        /// interactive target.
        /// </summary>
        protected RenderTargetOption[] GetTargetMouseCallbacks()
        {
            return _dragHelper.GetMouseCallbacks();
        }

        #endregion // Rendering
        
        #region Private/internal methods

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Result requires calculation.")]
        protected abstract Point GetArrowHeadRelativePosition();

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Result requires calculation.")]
        protected abstract Point GetTargetRelativePosition();

        /// <summary>
        /// Uses the type's display name, so every instance of a subclass prints the same text.
        /// </summary>
        public override string ToString()
        {
            return GetType().GetDisplayName();
        }

        protected abstract void RenderLegendCore(LegendRenderArgs args);

        /// <summary>
        /// Protected so subclasses can register their own properties with a visual-change callback.
        /// </summary>
        protected static void OnVisualPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ((Annotation)sender).OnInvalidated(RenderInvalidatedEventArgs.VisualChange);
        }

        /// <summary>
        /// Label center in screen space: the aligned top-left plus half the label size. Example:
        /// top-left (100, 40) and size 60 by 20 give (130, 50).
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Result requires calculation.")]
        protected Point GetLabelScreenCenter()
        {
            Point labelTopLeft = LabelAlignment.Alignment.AdjustPosition(_labelAlignmentArgs);
            Size labelSize = _labelAlignmentArgs.ItemSize;
            Point labelCenter = new Point(labelTopLeft.X + labelSize.Width / 2, labelTopLeft.Y + labelSize.Height / 2);

            return labelCenter;
        }

        /// <summary>
        /// Adds drag deltas to the offsets in _labelAlignmentArgs only, not to LabelAlignment, and
        /// raises no invalidation. A later LabelAlignment change replaces the offsets.
        /// </summary>
        protected void UpdateLabelOffset(double screenXDelta, double screenYDelta)
        {
            _labelAlignmentArgs = _labelAlignmentArgs.Change(xOffset: _labelAlignmentArgs.XOffset + screenXDelta, 
                yOffset: _labelAlignmentArgs.YOffset + screenYDelta);
        }

        /// <summary>
        /// Moves only the point the label aligns against; offsets, bounds and size are kept.
        /// </summary>
        protected void UpdateLabelReferencePoint(Point screenReference)
        {
            _labelAlignmentArgs = _labelAlignmentArgs.Change(referencePoint: screenReference);
        }

        /// <summary>
        /// Returns MathUtility.InvalidPoint without a parent. Otherwise it starts the tail at the
        /// label center and moves it to the label's edge, facing the arrowhead.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Result requires calculation.")]
        protected Point GetArrowTailRelativePosition()
        {
            IQueryableGraph graphParent = GraphParent;
            if (graphParent == null)
            {
                return MathUtility.InvalidPoint;
            }

            Point arrowHeadScreenPosition = graphParent.RelativeToScreen(GetArrowHeadRelativePosition());
            Point arrowTailScreenPosition = GetLabelScreenCenter();


            return GetArrowTailRelativePosition(arrowHeadScreenPosition, arrowTailScreenPosition);
        }

        /// <summary>
        /// Adding pi turns the tail-to-head direction around so the intercept is taken on the side
        /// of the label that faces the head. Example: head at screen (100, 100), label center (100,
        /// 200), label 60 by 20. The rotation angle is 0, the intercept offset is about (0, -10),
        /// and the tail lands at (100, 190) on the label's top edge.
        /// </summary>
        protected Point GetArrowTailRelativePosition(Point arrowHeadScreenPosition, Point arrowTailScreenPosition)
        {
            IQueryableGraph graphParent = GraphParent;
            if (graphParent == null)
            {
                return MathUtility.InvalidPoint;
            }

            const double p = Math.PI;

            // We need to offset the angle by 180 degrees in order to move the arrowhead from the value position 
            // to the tip of the target.  Otherwise, we draw the whole line from the label position to the target.
            double arrowHeadAngle = GetArrowRotationAngle(arrowHeadScreenPosition, arrowTailScreenPosition) + p;

            Point lineStart = GetTargetIntercept(arrowHeadAngle, new Size(_label.ActualWidth, _label.ActualHeight));
            Point offsetArrowTailPosition =
                new Point(arrowTailScreenPosition.X + lineStart.X, arrowTailScreenPosition.Y + lineStart.Y);

            return graphParent.ScreenToRelative(offsetArrowTailPosition);
        }

        /// <summary>
        /// Returns 0 without a parent; otherwise it uses the arrowhead point and the label center.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Result requires calculation.")]
        protected double GetArrowRotationAngle()
        {
            IQueryableGraph graphParent = GraphParent;
            if (graphParent == null)
            {
                return 0;
            }

            Point arrowHeadScreenPosition = graphParent.RelativeToScreen(GetArrowHeadRelativePosition());
            Point arrowTailScreenPosition = GetLabelScreenCenter();
            return GetArrowRotationAngle(arrowHeadScreenPosition, arrowTailScreenPosition);
        }

        /// <summary>
        /// atan2(dx, -dy) gives the tail-to-head direction measured clockwise from screen up. A
        /// head straight above gives 0 and a head to the right gives pi/2. This matches the
        /// clockwise angles of RotateTransform after conversion to degrees. Returns 0 when the plot
        /// area is 1 or less in either dimension.
        /// </summary>
        protected double GetArrowRotationAngle(Point arrowHeadScreenPosition, Point arrowTailScreenPosition)
        {
            double angle;
            Size plotAreaSize = GraphParent.GetValueOrDefault(gp => gp.GetPlotAreaSize(false));
            if (plotAreaSize.Height > 1d && plotAreaSize.Width > 1d)
            {
                angle = Math.Atan2(arrowHeadScreenPosition.X - arrowTailScreenPosition.X,
                    arrowTailScreenPosition.Y - arrowHeadScreenPosition.Y);

            }
            else
            {
                angle = 0;
            }

            return angle;
        }

        /// <summary>
        /// Returns the offset from a rectangle's center to the point where a ray leaves the
        /// rectangle. The ray's direction uses the clockwise-from-up convention of
        /// GetArrowRotationAngle. An empty size or an angle that IsSpecialValue flags gives a zero
        /// offset.
        /// </summary>
        protected static Point GetTargetIntercept(double arrowHeadAngle, Size targetSize)
        {
            if (targetSize.IsEmpty || arrowHeadAngle.IsSpecialValue())
            {
                return new Point();
            }

            const double p = Math.PI;

            // Shifts by pi back to the original tail-to-head direction, reduced into [0, 2pi). It
            // is then folded into [0, pi), since the half-size math below only needs magnitudes.
            double angle = MathUtility.PositiveModulus(arrowHeadAngle + p, 2d * p);
            double canonicalAngle = angle >= p ? angle - p : angle;
            const double halfPi = p / 2.0;
            // angle2 becomes the ray's angle from the horizontal axis. Example: canonical 2pi/3
            // gives pi/6 through the modulus, and canonical pi/6 gives pi/3 through the branch
            // below.
            double angle2 = canonicalAngle % halfPi;
            if (canonicalAngle < halfPi)
            {
                angle2 = halfPi - canonicalAngle;
            }

            double halfWidth = targetSize.Width / 2.0;
            double halfHeight = targetSize.Height / 2.0;
            // Angle of the rectangle's corner diagonal. At or below it the ray exits through a
            // left or right side, at x = halfWidth; above it the ray exits through the top or
            // bottom, at y = halfHeight.
            double canonicalMin = Math.Atan2(halfHeight, halfWidth);

            Point intercept;
            if (angle2 <= canonicalMin)
            {
                intercept = new Point(halfWidth, halfWidth * Math.Tan(angle2));
            }
            else
            {
                intercept = new Point(halfHeight / Math.Tan(angle2), halfHeight);
            }

            // Signs are restored afterwards: X from the sine of the reduced angle and Y from the
            // cosine of arrowHeadAngle, with a zero sign counted as positive.
            intercept.X *= GetTargetInterceptComponentFactor(angle, true);
            intercept.Y *= GetTargetInterceptComponentFactor(arrowHeadAngle, false);

            return intercept; 
        }

        /// <summary>
        /// Needs a registered parent, since GraphParent is used without a null check.
        /// GetScreenSafeRelativeValue is applied before the conversion to screen space.
        /// </summary>
        protected Point GetTargetScreenPosition()
        {
            return GraphParent.RelativeToScreen(GetTargetRelativePosition().GetScreenSafeRelativeValue());
        }

        /// <summary>
        /// Sign of sine (horizontal) or cosine (vertical); 0 maps to 1 so the component's magnitude
        /// is never zeroed.
        /// </summary>
        private static int GetTargetInterceptComponentFactor(double angle, bool horizontal)
        {
            int factor = Math.Sign(horizontal ? Math.Sin(angle) : Math.Cos(angle));
            return factor == 0 ? 1 : factor;
        }

        /// <summary>
        /// Size changes within AreClose tolerance are ignored, so near-equal sizes raise no
        /// re-render.
        /// </summary>
        private void OnLabelSizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            if (e.NewSize.Width.AreClose(e.PreviousSize.Width) && e.NewSize.Height.AreClose(e.PreviousSize.Height))
            {
                return;
            }

            _labelAlignmentArgs = _labelAlignmentArgs.Change(itemSize: e.NewSize);
            OnInvalidated(RenderInvalidatedEventArgs.VisualChange);
        }
        
        /// <summary>
        /// Cursor plus the saved offset is where the label center should go. It is converted to
        /// relative space and handed to the subclass with the Label context.
        /// </summary>
        private void OnLabelMouseMove(object sender, MouseEventArgs e)
        {
            if (_isLabelDragging)
            {
                Point position = GraphParent.GetPlotAreaPosition(e) + _labelDraggableScreenPosition;
                Point relativePosition = GraphParent.ScreenToRelative(position);
                OnDragMoveCore(relativePosition, AnnotationDraggableParts.Label);
            }
        }
        
        /// <summary>
        /// The drag flag is cleared even when capture was already lost.
        /// </summary>
        private void OnLabelMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_label.IsMouseCaptured)
            {
                _label.ReleaseMouseCapture();
            }

            _isLabelDragging = false;
        }

        /// <summary>
        /// Acts only when DragLabel is set; marking the event handled stops it from routing
        /// further. Example: mouse down at (210, 95) with the label center at (200, 100) stores
        /// (-10, 5). A later cursor at (260, 120) then places the center at (250, 125).
        /// </summary>
        private void OnLabelMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (InteractionMode.HasFlag(AnnotationInteractionModes.DragLabel))
            {
                _label.CaptureMouse();
                e.Handled = true;
                _isLabelDragging = true;
                _labelMouseDragStart = GraphParent.GetPlotAreaPosition(e);
                Point draggableScreenPosition =
                    GetAnnotationDragStartScreenPosition(_labelMouseDragStart, AnnotationDraggableParts.Label);
                _labelDraggableScreenPosition = draggableScreenPosition - _labelMouseDragStart;
            }
        }
        
        /// <summary>
        /// Replaces the offsets with LabelAlignment's own, discarding drag deltas, and raises a
        /// PositionalChange.
        /// </summary>
        private void OnLabelAlignmentChanged()
        {
            var labelAlignment = LabelAlignment;
            _labelAlignmentArgs = _labelAlignmentArgs.Change(xOffset: labelAlignment.XOffset,
                yOffset: labelAlignment.YOffset);
            OnInvalidated(RenderInvalidatedEventArgs.PositionalChange);
        }

        /// <summary>
        /// The drag helper reports screen positions; the subclass receives a relative position and
        /// the Target context.
        /// </summary>
        private void OnTargetDragMove(Point cursorScreenCurrentPosition, object context)
        {
            Point updatedLocalPositionRatio = GraphParent.ScreenToRelative(cursorScreenCurrentPosition);
            OnDragMoveCore(updatedLocalPositionRatio, AnnotationDraggableParts.Target);
        }

        /// <summary>
        /// Subclasses move the target or the label here; context tells them which part, as an
        /// AnnotationDraggableParts value.
        /// </summary>
        protected abstract void OnDragMoveCore(Point updatedAnnotationRelativePosition, object context);

        private void OnTargetDragComplete()
        {
            OnTargetDragCompleteCore();
        }

        /// <summary>
        /// Cancels only a target drag through the helper; a label drag in progress is not affected.
        /// </summary>
        public void CancelDrag()
        {
            _dragHelper.CancelDrag();
        }

        protected virtual void OnTargetDragCompleteCore()
        {
        }

        /// <summary>
        /// Does nothing when the arrow is hidden. Otherwise it rebuilds the head geometry, adds
        /// both containers, and places the head at the subclass's arrow point and the tail on the
        /// label's edge. It then draws the line between them and rotates both ends.
        /// </summary>
        private void DrawArrow(IVectorRenderTarget target)
        {
            if (ArrowVisibility != Visibility.Visible)
            {
                return;
            }

            BuildArrowShapes();
            target.AddUIElement(_arrowHeadContainer, this);
            target.AddUIElement(_arrowTailContainer, this);

            // The same screen-safe point is used for the head container, the line start and the
            // angle, so all three agree.
            Point linePoint1 = GetArrowHeadRelativePosition().GetScreenSafeRelativeValue();
            RelativePanel.SetRelativeVerticalPosition(_arrowHeadContainer, linePoint1.Y);
            RelativePanel.SetRelativeHorizontalPosition(_arrowHeadContainer, linePoint1.X);

            Point arrowHeadScreenPosition = GraphParent.RelativeToScreen(linePoint1);
            Point arrowTailScreenPosition = GetLabelScreenCenter();

            Point arrowTailPosition = GetArrowTailRelativePosition(arrowHeadScreenPosition, arrowTailScreenPosition);
            RelativePanel.SetRelativeVerticalPosition(_arrowTailContainer, arrowTailPosition.Y);
            RelativePanel.SetRelativeHorizontalPosition(_arrowTailContainer, arrowTailPosition.X);

            // The line uses the cached options: ArrowBrush, dash array, thickness, ZIndex and the
            // layer from ArrowPosition.
            target.DrawLine(ArrowHeadOptions, linePoint1, arrowTailPosition);

            double phi = GetArrowRotationAngle(arrowHeadScreenPosition, arrowTailScreenPosition);
            // RotateTransform takes degrees while the angle math works in radians.
            _arrowHead.RenderTransform.AssertType<RotateTransform>().Angle = phi.RadiansToDegrees();

            // The tail faces the opposite way from the head.
            double phiReverse = phi - Math.PI;
            _arrowTail.RenderTransform.AssertType<RotateTransform>().Angle = phiReverse.RadiansToDegrees();
        }

        /// <summary>
        /// The label's top-left comes from the same AdjustPosition call as GetLabelScreenCenter, so
        /// the label and the arrow tail agree.
        /// </summary>
        private void DrawLabel(IVectorRenderTarget target)
        {
            Point screenPosition = LabelAlignment.Alignment.AdjustPosition(_labelAlignmentArgs);
            Point labelPosition = GraphParent.ScreenToRelative(screenPosition);

            RelativePanel.SetRelativeHorizontalPosition(_label, labelPosition.X);
            RelativePanel.SetRelativeVerticalPosition(_label, labelPosition.Y);
            target.AddUIElement(_label, this);
        }

        /// <summary>
        /// Builds new frozen geometry on each call from ArrowHeadShape inside a rectangle at the
        /// origin sized by ArrowHeadSize. The tail path's data is not set here.
        /// </summary>
        private void BuildArrowShapes()
        {
            if (ArrowHeadShape != null)
            {
                System.Windows.Media.StreamGeometry geometry = new StreamGeometry();
                using (StreamGeometryContext ctx = geometry.Open())
                {
                    ArrowHeadShape.DrawShape(ctx, new Rect(ArrowHeadSize));
                }
                geometry.Freeze();

                _arrowHead.Data = geometry;
            }
        }

        /// <summary>
        /// A label drag starts from the label center and a target drag from the target's screen
        /// position; the context must be an AnnotationDraggableParts value.
        /// </summary>
        private Point GetAnnotationDragStartScreenPosition(Point mouseScreenStartPosition, object context)
        {
            AnnotationDraggableParts dragSource = context.AssertType<AnnotationDraggableParts>();
            if (dragSource == AnnotationDraggableParts.Label)
            {
                return GetLabelScreenCenter();
            }

            return GetTargetScreenPosition();
        }

        /// <summary>
        /// The DragTarget flag switches the drag helper, and the DragLabel flag adds or removes the
        /// label cursor binding. A LayerChange is raised only when DragTarget flips, because Render
        /// adds the interactive target layer only then.
        /// </summary>
        private void OnInteractionModeChanged(AnnotationInteractionModes oldValue, AnnotationInteractionModes newValue)
        {
            bool oldIsTargetEnabled = oldValue.HasFlag(AnnotationInteractionModes.DragTarget);
            bool isTargetEnabled = newValue.HasFlag(AnnotationInteractionModes.DragTarget);
            bool oldIsLabelEnabled = oldValue.HasFlag(AnnotationInteractionModes.DragLabel);
            bool isLabelEnabled = newValue.HasFlag(AnnotationInteractionModes.DragLabel);

            _dragHelper.IsDragEnabled = isTargetEnabled;

            if (oldIsLabelEnabled && !isLabelEnabled)
            {
                _label.ClearBinding(FrameworkElement.CursorProperty);
            }
            else if (!oldIsLabelEnabled && isLabelEnabled)
            {
                _label.SetBinding(FrameworkElement.CursorProperty,
                    Create.Binding(this, CursorProperty, null, null, BindingMode.Default));
            }

            if (oldIsTargetEnabled != isTargetEnabled)
            {
                OnInvalidated(RenderInvalidatedEventArgs.LayerChange);
            }
        }

        #region AUTOGEN WARNING
        /// <summary>
        /// ArrowBrush supplies both fill and stroke of the arrow line; dash array, thickness and
        /// ZIndex come from their own properties.
        /// </summary>
        private static void InitializeType()
        {
            _arrowHeadOptionsCreator.AddProperty(RenderTargetOptionsProperty.Fill, ArrowBrushProperty)
            .AddProperty(RenderTargetOptionsProperty.Stroke, ArrowBrushProperty)
            .AddProperty(RenderTargetOptionsProperty.StrokeDashArray, ArrowLineDashArrayProperty)
            .AddProperty(RenderTargetOptionsProperty.StrokeThickness, ArrowLineThicknessProperty)
            .AddProperty(RenderTargetOptionsProperty.ZIndex, ZIndexProperty);
        }

        /// <summary>
        /// Shared callback for properties whose change moves content but does not restyle it.
        /// </summary>
        private static void OnPositionalPropertyChanged(DependencyObject sender,
                DependencyPropertyChangedEventArgs e)
        {
            ((Annotation)sender).OnInvalidated(RenderInvalidatedEventArgs.PositionalChange);
        }

        /// <summary>
        /// Moves both arrow containers to the new layer and drops the cached line options, so the
        /// next DrawArrow rebuilds them with the new layer.
        /// </summary>
        private void OnArrowPositionChanged(GraphLayerPosition? oldValue, GraphLayerPosition? newValue)
        {
            LayeredGraph.SetPosition(_arrowHeadContainer, newValue);
            LayeredGraph.SetPosition(_arrowTailContainer, newValue);
            ArrowHeadOptions = null;
            OnInvalidated(RenderInvalidatedEventArgs.LayerChange);
        }

        /// <summary>
        /// Builds options from the mapped properties plus a graph layer position setting, which may
        /// be null.
        /// </summary>
        private RenderTargetOptions GetArrowHeadOptions(GraphLayerPosition? position)
        {
            RenderTargetOptions options = _arrowHeadOptionsCreator.CreateOptions(this, new RenderTargetOption[]
            {
                RenderTargetOption.CreateSetting(RenderTargetOptionsSetting.GraphLayerPosition, position),
            });
            return options;
        }
        #endregion // AUTOGEN WARNING

        #endregion // Private/internal methods
    }
}
