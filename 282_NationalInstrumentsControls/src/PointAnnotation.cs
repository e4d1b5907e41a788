using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using ShapeType = NationalInstruments.Controls.ShapeType;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// An <see cref="Annotation"/> that can be positioned with data coordinates. It is represented by
    /// a given shape (e.g. an arrow), accompanied by an optional label
    /// </summary>
    public class PointAnnotation : Annotation
    {
        /// <summary>
        /// Identifies the <see cref="TargetShape"/> property.
        /// </summary>
        public static readonly DependencyProperty TargetShapeProperty = DependencyProperty.Register(
            "TargetShape", 
            typeof(PointShape), 
            typeof(PointAnnotation),
            new PropertyMetadata(PointShape.Rectangle, OnVisualPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="TargetSize"/> property.
        /// </summary>
        public static readonly DependencyProperty TargetSizeProperty = DependencyProperty.Register(
            "TargetSize", 
            typeof(Size), 
            typeof(PointAnnotation),
            new PropertyMetadata(new Size(25, 25), OnVisualPropertyChanged));
        
        /// <summary>
        /// Identifies the <see cref="HorizontalPosition"/> property.
        /// </summary>
        public static readonly DependencyProperty HorizontalPositionProperty = DependencyProperty.Register(
            "HorizontalPosition",
            typeof(object),
            typeof(PointAnnotation),
            new PropertyMetadata((object)null, HorizontalPositionChangedShim));

        /// <summary>
        /// Identifies the <see cref="VerticalPosition"/> property.
        /// </summary>
        public static readonly DependencyProperty VerticalPositionProperty = DependencyProperty.Register(
            "VerticalPosition",
            typeof(object),
            typeof(PointAnnotation),
            new PropertyMetadata((object)null, VerticalPositionChangedShim));

        /// <summary>
        /// Identifies the <see cref="ArrowHeadPosition"/> property.
        /// </summary>
        public static readonly DependencyProperty ArrowHeadPositionProperty = DependencyProperty.Register(
            "ArrowHeadPosition", 
            typeof(ArrowHeadPosition), 
            typeof(PointAnnotation),
            new PropertyMetadata(ArrowHeadPosition.ShapeCenter, OnVisualPropertyChanged),
            DependencyPropertyCallbacks.IsValidEnum<ArrowHeadPosition>);

        /// <summary>
        /// Registers the default style key and fills the two static option creators once per type,
        /// before any instance can ask for its target options.
        /// </summary>
        static PointAnnotation()
        {
            FrameworkContentElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PointAnnotation), new FrameworkPropertyMetadata(typeof(PointAnnotation)));

            InitializeType();
        }

        private static void InitializeType()
        {
            // Options for the interactive target: it keeps hit testing and a cursor so the shape
            // can be grabbed, but has no fill or stroke mapping of its own.
            _mouseTargetOptionsCreator
                .AddProperty(RenderTargetOptionsProperty.Cursor, FrameworkContentElement.CursorProperty)
                .AddProperty(RenderTargetOptionsProperty.StrokeThickness, StrokeThicknessProperty)
                .AddProperty(RenderTargetOptionsProperty.ZIndex, ZIndexProperty);

            // Options for the displayed target: hit testing is always off, so the legend and
            // non-interactive rendering never catch mouse input.
            _displayTargetOptionsCreator
                .AddValue(RenderTargetOptionsProperty.IsHitTestVisible, false)
                .AddProperty(RenderTargetOptionsProperty.Fill, FillProperty)
                .AddProperty(RenderTargetOptionsProperty.Stroke, StrokeProperty)
                .AddProperty(RenderTargetOptionsProperty.StrokeThickness, StrokeThicknessProperty)
                .AddProperty(RenderTargetOptionsProperty.ZIndex, ZIndexProperty);
        }

        /// <summary>
        /// Creates a new <see cref="PointAnnotation"/>.
        /// </summary>
        public PointAnnotation()
        {
        }

        #region properties

        /// <summary>
        /// Gets or sets the shape used to target a single point at the specified <see cref="HorizontalPosition"/>, <see cref="VerticalPosition"/>.
        /// </summary>
        /// <remarks>
        /// Setting this property to <c>null</c> will disable drawing of the target.
        /// </remarks>
        public PointShape TargetShape
        {
            get { return (PointShape)GetValue(TargetShapeProperty); }
            set { SetValue(TargetShapeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the size of the shape to be used in the annotation.
        /// </summary>
        public Size TargetSize
        {
            get { return (Size)GetValue(TargetSizeProperty); }
            set { SetValue(TargetSizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the horizontal position of the target
        /// </summary>
        public object HorizontalPosition
        {
            get { return GetValue(HorizontalPositionProperty); }
            set { SetValue(HorizontalPositionProperty, value); }
        }

        private static void HorizontalPositionChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((PointAnnotation)d).OnHorizontalPositionChanged();
        }

        /// <summary>
        /// Gets or sets the vertical position of the target
        /// </summary> 
        public object VerticalPosition
        {
            get { return GetValue(VerticalPositionProperty); }
            set { SetValue(VerticalPositionProperty, value); }
        }

        private static void VerticalPositionChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((PointAnnotation)d).OnVerticalPositionChanged();
        }

        /// <summary>
        /// Gets or sets the position of the arrowhead in relation to the line 
        /// segment sourced at <see cref="Annotation.LabelScreenCenter"/>.
        /// </summary>
        /// <remarks>
        /// This property has no effect if <see cref="Annotation.Label"/> is null or if either 
        /// <see cref="HorizontalPosition"/> or <see cref="VerticalPosition"/> are null.
        /// </remarks>
        public ArrowHeadPosition ArrowHeadPosition
        {
            get { return (ArrowHeadPosition)GetValue(ArrowHeadPositionProperty); }
            set { SetValue(ArrowHeadPositionProperty, value); }
        }

        /// <summary>
        /// Gets the horizontal <see cref="IScale"/> that the <see cref="Annotation"/> is currently rendered against (in data coordinates),
        /// created by either the <see cref="Annotation.HorizontalAxis"/> property (if set) or
        /// by <see cref="Annotation.GraphParent"/> (if not).
        /// </summary>
        private IScale ActualHorizontalAxis
        {
            get
            {
                // A null backing field means "not resolved yet", so clearing it through
                // ResetActualAxes makes the next read pick up the explicit axis or the graph's
                // current default axis.
                if (_privateBackingFieldForProperty_ActualHorizontalAxis == null) 
                {
                    // With no explicit axis and no GraphParent this stays null, and every read
                    // retries the lookup.
                    ActualHorizontalAxis = HorizontalAxis ?? GraphParent?.GetDefaultAxis(Orientation.Horizontal);
                }
                return _privateBackingFieldForProperty_ActualHorizontalAxis;
            }
            set
            {
                // Assigning the same scale again does nothing, so the data mapper listener is not
                // moved needlessly.
                if (System.Collections.Generic.EqualityComparer<IScale>.Default.Equals(_privateBackingFieldForProperty_ActualHorizontalAxis, value) == false)
                {
                    var oldValue = _privateBackingFieldForProperty_ActualHorizontalAxis;
                    _privateBackingFieldForProperty_ActualHorizontalAxis = value;
                    ActualHorizontalAxisChanged(oldValue);
                }
            }
        }
        
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        private void ActualHorizontalAxisChanged(IScale oldValue)
        {
            // Reads the backing field, so when the value was just reset to null the listener is
            // removed and the default axis is only resolved on the next read.
            var newValue = _privateBackingFieldForProperty_ActualHorizontalAxis;
                OnActualAxisChanged(oldValue, newValue);
        }

        /// <summary>
        /// Gets the vertical <see cref="IScale"/> that the <see cref="Annotation"/> is currently rendered against (in data coordinates),
        /// created by either the <see cref="Annotation.VerticalAxis"/> property (if set) or
        /// by <see cref="Annotation.GraphParent"/> (if not).
        /// </summary>
        private IScale ActualVerticalAxis
        {
            get
            {
                if (_privateBackingFieldForProperty_ActualVerticalAxis == null) 
                {
                    ActualVerticalAxis = VerticalAxis ?? GraphParent?.GetDefaultAxis(Orientation.Vertical);
                }
                return _privateBackingFieldForProperty_ActualVerticalAxis;
            }
            set
            {
                if (System.Collections.Generic.EqualityComparer<IScale>.Default.Equals(_privateBackingFieldForProperty_ActualVerticalAxis, value) == false)
                {
                    var oldValue = _privateBackingFieldForProperty_ActualVerticalAxis;
                    _privateBackingFieldForProperty_ActualVerticalAxis = value;
                    ActualVerticalAxisChanged(oldValue);
                }
            }
        }
        
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        private void ActualVerticalAxisChanged(IScale oldValue)
        {
            var newValue = _privateBackingFieldForProperty_ActualVerticalAxis;
                OnActualAxisChanged(oldValue, newValue);
        }

        private RenderTargetOptions DisplayTargetOptions
        {
            get
            {
                // Built lazily on first use and then cached for the life of the instance.
                if (_privateBackingFieldForProperty_DisplayTargetOptions == null) 
                {
                    DisplayTargetOptions = _displayTargetOptionsCreator.CreateOptions(this);
                }
                return _privateBackingFieldForProperty_DisplayTargetOptions;
            }
            set
            {
                if (System.Collections.Generic.EqualityComparer<RenderTargetOptions>.Default.Equals(_privateBackingFieldForProperty_DisplayTargetOptions, value) == false)
                {
                    var oldValue = _privateBackingFieldForProperty_DisplayTargetOptions;
                    _privateBackingFieldForProperty_DisplayTargetOptions = value;
                }
            }
        }

        private RenderTargetOptions MouseTargetOptions
        {
            get
            {
                if (_privateBackingFieldForProperty_MouseTargetOptions == null) 
                {
                    // The mouse callbacks are bound when these options are first built; later
                    // changes to those callbacks are not picked up.
                    MouseTargetOptions = _mouseTargetOptionsCreator.CreateOptions(this, GetTargetMouseCallbacks());
                }
                return _privateBackingFieldForProperty_MouseTargetOptions;
            }
            set
            {
                if (System.Collections.Generic.EqualityComparer<RenderTargetOptions>.Default.Equals(_privateBackingFieldForProperty_MouseTargetOptions, value) == false)
                {
                    var oldValue = _privateBackingFieldForProperty_MouseTargetOptions;
                    _privateBackingFieldForProperty_MouseTargetOptions = value;
                }
            }
        }

        private IWeakEventListener<IDataMapper> AxisDataMapperChangedListener
        {
            get
            {
                if (_privateBackingFieldForProperty_AxisDataMapperChangedListener == null) 
                {
                    // A weak listener, so the axis data mapper does not keep this annotation
                    // alive.
                    AxisDataMapperChangedListener = WeakEvent.CreateDataMapperChangedListener(OnAxisDataMapperChanged);
                }
                return _privateBackingFieldForProperty_AxisDataMapperChangedListener;
            }
            set
            {
                if (System.Collections.Generic.EqualityComparer<IWeakEventListener<IDataMapper>>.Default.Equals(_privateBackingFieldForProperty_AxisDataMapperChangedListener, value) == false)
                {
                    var oldValue = _privateBackingFieldForProperty_AxisDataMapperChangedListener;
                    _privateBackingFieldForProperty_AxisDataMapperChangedListener = value;
                }
            }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Gets the relative position of the target.
        /// </summary>
        /// <returns>Coordinates relative to the parent Graph's panel where 0,0 is the upper left and 1,1 is the bottom right.</returns>
        protected override Point GetTargetRelativePosition()
        {
            return _relativeTargetCenter;
        }

        /// <summary>
        /// Gets the relative position of the arrow head.
        /// </summary>
        /// <returns>Coordinates relative to the parent Graph's panel where 0,0 is the upper left and 1,1 is the bottom right.</returns>
        protected override Point GetArrowHeadRelativePosition()
        {
            // Walks from the target center along the line toward the label by half the arrow head
            // size, plus half the target size for RectangleEdge, so the arrow head sits just clear
            // of the shape.
            var targetScreenPosition = GetTargetScreenPosition();
            var labelScreenPosition = GetLabelScreenCenter();
            var angle = GetArrowRotationAngle(targetScreenPosition, labelScreenPosition);
            // Clamped to a minimum size so that a zero size cannot produce a zero intercept and a
            // division by zero below.
            var effectiveTargetSize = MathUtility.Max(TargetSize, MathUtility.MinimumShapeSize);
            var effectiveArrowSize = MathUtility.Max(ArrowHeadSize, MathUtility.MinimumShapeSize);

            // The relative Y is flipped before the conversion to screen space and flipped back at
            // the end, because relative data Y grows upward while screen Y grows downward.
            var targetPosition = new Point(_relativeTargetCenter.X, 1 - _relativeTargetCenter.Y);
            var graphPosition = GraphParent.RelativeToScreen(targetPosition);

            var intercept = GetTargetIntercept(angle, effectiveTargetSize);
            // The intercept's Y is negated because screen Y grows downward. A zero intercept gives
            // 0/0, which is NaN, and is treated as a vertical line.
            var m = -intercept.Y / intercept.X; // Slope of line
            var offsetX = 0.0;
            var offsetY = 0.0;
            if (Double.IsNaN(m))
            {
                m = Double.PositiveInfinity;
            }

            var pointDirectionX = effectiveTargetSize.Width/2;
            // If the intercept lies on a vertical side of the target, the step is taken along X
            // and Y follows from the slope; otherwise the step is taken along Y and X follows from
            // the slope.
            if (MathUtility.AreClose(Math.Abs(intercept.X), pointDirectionX))
            {
                var interceptDirectionX = effectiveArrowSize.Width/2;
                var directionX = Math.Sign(intercept.X);
                // For example, an arrow 10 wide with a slope of 0.5 and the intercept to the right
                // gives an offset of (5, 2.5).
                offsetX = directionX*interceptDirectionX;
                offsetY = directionX*interceptDirectionX*m;

                if (ArrowHeadPosition == ArrowHeadPosition.RectangleEdge)
                {
                    offsetX += directionX*pointDirectionX;
                    offsetY += directionX*pointDirectionX*m;
                }
            }
            else
            {
                var interceptDirectionY = effectiveArrowSize.Height/2;
                var directionY = -Math.Sign(intercept.Y);
                // With m infinite, dividing by m gives an X offset of 0, so a vertical line moves
                // only in Y.
                offsetX = directionY*interceptDirectionY/m;
                offsetY = directionY*interceptDirectionY;
                if (ArrowHeadPosition == ArrowHeadPosition.RectangleEdge)
                {
                    var pointDirectionY = effectiveTargetSize.Height/2;
                    offsetX += directionY*pointDirectionY/m;
                    offsetY += directionY*pointDirectionY;
                }
            }

            var screenPosition = new Point(
                graphPosition.X + offsetX,
                graphPosition.Y + offsetY);

            var relativePosition = GraphParent.ScreenToRelative(screenPosition);
            relativePosition.Y = 1 - relativePosition.Y;
            return relativePosition;
        }

        /// <summary>
        /// Renders the <see cref="PointAnnotation"/> to a <see cref="Legend"/>,
        /// </summary>
        /// <param name="args">Arguments containing the <see cref="IRenderTarget"/> to render to and size of the rendering area.</param>
        /// <remarks>
        /// Only the Target Shape is rendered in the Legend, not the arrow or the label.
        /// </remarks>
        protected override void RenderLegendCore(LegendRenderArgs args)
        {
            var renderTarget = args.RenderTarget;
            var relativeCenter = new Point(0.5, 0.5);
            // The shape is kept within 80% of the legend glyph, with its aspect ratio preserved.
            var legendShapeSize = GetLegendShapeSize(args.GlyphSize, TargetSize, 0.8);
            DrawTargetCore(renderTarget, DisplayTargetOptions, relativeCenter, TargetShape, legendShapeSize);
        }

        /// <summary>
        /// Draws the target on the provided <see cref="IRenderTarget"/>.
        /// </summary>
        /// <param name="renderTarget">Render target to draw the target on.</param>
        /// <param name="interactive">Indicates whether this target is user interactive (i.e. draggable). If so, the original shape should be shown.</param>
        protected override void DrawTarget(IRenderTarget renderTarget, bool interactive)
        {
            DrawTargetCore(renderTarget, 
                interactive ? MouseTargetOptions : DisplayTargetOptions, 
                _relativeTargetCenter, 
                TargetShape, 
                TargetSize);
        }

        /// <summary>
        /// Provides a way to update the position of this <see cref="Element"/> during a drag operation.
        /// </summary>
        /// <param name="updatedAnnotationRelativePosition">The rendered position of this <see cref="Element"/> in the coordinate system of its parent panel. This ranges from 0 to 1 and represents percentages of width from the left edge and percentage of height from the top edge.</param>
        /// <param name="context">Additional information provided by this instance for verifying drag operation.</param>
        protected override void OnDragMoveCore(Point updatedAnnotationRelativePosition, object context)
        {
            // The context is a boxed AnnotationDraggableParts or something else; any value other
            // than Target, including null, is handled as a label drag.
            var parts = context as AnnotationDraggableParts?;

            if (parts == AnnotationDraggableParts.Target)
            {
                // The dragged position is stored before the data values are written back, so the
                // marker follows the pointer exactly even if inverse mapping rounds or fails.
                _relativeTargetCenter = updatedAnnotationRelativePosition;
                UpdateLabelReferencePoint(GraphParent.RelativeToScreen(_relativeTargetCenter));

                object horizontalPosition;
                ActualHorizontalAxis.GetDataMapper(GraphParent).UnsafeTryInverseMap(_relativeTargetCenter.X, out horizontalPosition);
                object verticalPosition;
                ActualVerticalAxis.GetDataMapper(GraphParent).UnsafeTryInverseMap(_relativeTargetCenter.Y, out verticalPosition);

                // Raising the flag keeps the two position writes from each invalidating; one
                // positional invalidation is raised at the end of this method instead.
                using (_delayInvalidate.SetFlag())
                {
                    // SafeSetCurrentValue is used so that any binding on the position properties
                    // is kept.
                    this.SafeSetCurrentValue(HorizontalPositionProperty, horizontalPosition);
                    this.SafeSetCurrentValue(VerticalPositionProperty, verticalPosition);
                }
            }
            else
            {
                var labelScreenCenter = GetLabelScreenCenter();
                var updatedElementScreenPosition = GraphParent.RelativeToScreen(updatedAnnotationRelativePosition);
                UpdateLabelOffset(updatedElementScreenPosition.X - labelScreenCenter.X,
                                  updatedElementScreenPosition.Y - labelScreenCenter.Y); ;
            }

            OnInvalidated(RenderInvalidatedEventArgs.PositionalChange);
        }

        /// <summary>
        /// This method is called when the value of the <see cref="Annotation.GraphParent"/> property changes when the instance is transitioning from 
        /// not being a part of a visual tree to being a part of a visual tree.
        /// </summary>
        /// <remarks>
        /// Target will be unregistered when it is removed from the visual tree. Arrow and Label are disposed when the GraphParent is null and the Label does not
        /// have any logical children.
        /// </remarks>
        protected override void OnParentRegistered()
        {
            // The axes are resolved again against the new parent.
            ResetActualAxes();

            // A position left null is placed at the center of the axis range, so a new annotation
            // first appears in the middle of the plot.
            if (HorizontalPosition == null)
            {
                var horizontalCenterPosition = GraphParent.RelativeToData(ActualHorizontalAxis, 0.5);
                this.SafeSetCurrentValue(HorizontalPositionProperty, horizontalCenterPosition);
            }

            if (VerticalPosition == null)
            {
                var verticalCenterPosition = GraphParent.RelativeToData(ActualVerticalAxis, 0.5);
                this.SafeSetCurrentValue(VerticalPositionProperty, verticalCenterPosition);
            }

            // The subscription is removed in OnParentUnregistered; the axes are reset before the
            // collection changes, and the center is remapped only once the change is complete.
            GraphParent.AllScales.CollectionChanging += OnAxesCollectionChanging;
            UpdateRelativeTargetCenter();
        }

        /// <summary>
        /// This method is called when the value of the <see cref="Annotation.GraphParent"/> property changes while transitioning from
        /// being a part of a visual tree to not being a part of a visual tree.
        /// </summary>
        /// <remarks>
        /// Target will be unregistered when it is removed from the visual tree.
        /// </remarks>
        protected override void OnParentUnregistered(IQueryableGraph oldParent)
        {
            oldParent.AllScales.CollectionChanging -= OnAxesCollectionChanging;

            ResetActualAxes();
        }

        protected override void OnHorizontalAxisChanged(IScale oldValue, IScale newValue)
        {
            base.OnHorizontalAxisChanged(oldValue, newValue);
            ActualHorizontalAxis = newValue;
        }

        protected override void OnVerticalAxisChanged(IScale oldValue, IScale newValue)
        {
            base.OnVerticalAxisChanged(oldValue, newValue);

            ActualVerticalAxis = newValue;
        }

        #endregion

        
        private static void DrawTargetCore(
            IRenderTarget renderTarget,
            RenderTargetOptions options,
            Point relativeCenter,
            PointShape targetShape,
            Size targetSize)
        {
            // A null shape or a non-positive width or height draws nothing.
            if(targetShape != null && targetSize.Width > 0.0 && targetSize.Height > 0.0)
            {
                renderTarget.DrawShape(
                    options, 
                    relativeCenter,
                    targetShape,
                    targetSize);
            }
        }

        internal static Size GetLegendShapeSize(Size glyphSize, Size targetSize, double maximumTargetRelativeSize)
        {
            // Negative sizes are treated as 0. The single smallest factor is applied to both
            // sides, for example a 40x20 target in a 25x25 glyph at 0.8 gives factor 0.5 and a
            // size of 20x10.
            var width = Math.Max(0, targetSize.Width);
            var height = Math.Max(0, targetSize.Height);
            var factor = 1.0;

            var maxWidth = glyphSize.Width*maximumTargetRelativeSize;
            if (width > maxWidth)
            {
                factor = maxWidth/width;
            }
            var maxHeight = glyphSize.Height*maximumTargetRelativeSize;            
            if (height > maxHeight)
            {
                factor = Math.Min(factor, maxHeight/height);
            }

            height = height*factor;
            width = width*factor;
            return new Size(width, height);
        }

        private void OnActualAxisChanged(IScale oldValue, IScale newValue)
        {
            var parentGraph = GraphParent;
            if (parentGraph != null)
            {
                var oldDataMapper = oldValue?.GetDataMapper(parentGraph);
                var newDataMapper = newValue?.GetDataMapper(parentGraph);
                // Moves the data mapper subscription from the old axis to the new one, so a change
                // in the range or mapping of the current axis moves the marker.
                AxisDataMapperChangedListener.Replace(oldDataMapper, newDataMapper);
            }
        }

        private void ResetActualAxes()
        {
            ActualHorizontalAxis = null;
            ActualVerticalAxis = null;
        }

        private void OnAxesCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
        {
            ResetActualAxes();

            // The center is only remapped after the axes collection has finished changing, when
            // the new default axes can be resolved.
            e.AddChangeCompleteCallback(UpdateRelativeTargetCenter);
        }

        private void UpdateRelativeTargetCenter()
        {
            // The marker keeps its last relative center until both positions and a parent exist.
            if (HorizontalPosition == null || VerticalPosition == null || GraphParent == null) 
            {
                return;
            }
            var horizontalDataMapper = ActualHorizontalAxis.GetDataMapper(GraphParent);
            // The stored position is converted to the mapper's data type first, so values of
            // another type, such as ones set from XAML, can still be mapped.
            var target = ConversionUtility.ConvertToType(HorizontalPosition, horizontalDataMapper.DataType);
            _relativeTargetCenter.X = horizontalDataMapper.UnsafeMap(target);

            var verticalDataMapper = ActualVerticalAxis.GetDataMapper(GraphParent);
            var target2 = ConversionUtility.ConvertToType(VerticalPosition, verticalDataMapper.DataType);
            _relativeTargetCenter.Y = verticalDataMapper.UnsafeMap(target2);

            UpdateLabelReferencePoint(GraphParent.RelativeToScreen(_relativeTargetCenter));

            // Skipped during a drag, because OnDragMoveCore invalidates once itself.
            if (!_delayInvalidate.IsSet)
            {
                OnInvalidated(RenderInvalidatedEventArgs.PositionalChange);
            }
        }

        private void OnHorizontalPositionChanged()
        {
            UpdateRelativeTargetCenter();
        }

        private void OnVerticalPositionChanged()
        {
            UpdateRelativeTargetCenter();
        }

        private void OnAxisDataMapperChanged(object sender, DataMapperChangedEventArgs e)
        {
            UpdateRelativeTargetCenter();
        }

        /// <summary>
        /// Raised only while a drag writes the position properties back.
        /// </summary>
        private readonly ScopedFlag _delayInvalidate = new ScopedFlag("Delay PointAnnotation position change invalidation");
        /// <summary>
        /// The center of the plot, in relative coordinates, until real positions are mapped.
        /// </summary>
        private Point _relativeTargetCenter = new Point(0.5, 0.5);

        #region Property Backers

        private static readonly NationalInstruments.Controls.Internal.RenderTargetOptionsCreator _mouseTargetOptionsCreator = new NationalInstruments.Controls.Internal.RenderTargetOptionsCreator();
        private static readonly NationalInstruments.Controls.Internal.RenderTargetOptionsCreator _displayTargetOptionsCreator = new NationalInstruments.Controls.Internal.RenderTargetOptionsCreator();

        private IScale _privateBackingFieldForProperty_ActualHorizontalAxis;
        private IScale _privateBackingFieldForProperty_ActualVerticalAxis;
        private RenderTargetOptions _privateBackingFieldForProperty_DisplayTargetOptions;
        private RenderTargetOptions _privateBackingFieldForProperty_MouseTargetOptions;
        private IWeakEventListener<IDataMapper> _privateBackingFieldForProperty_AxisDataMapperChangedListener;

        #endregion
    }
}
