namespace NationalInstruments.UI
{
    /// <summary>
    /// Represents an annotation point that is associated with a <see cref="ComplexYAxis"/>
    /// and that is outlined in a shape of rectangle, round rectangle, ellipse, arrow, triangle,
    ///  up-arrow, down-arrow, left-arrow or right-arrow.
    /// </summary>
    [System.ComponentModel.Editor("NationalInstruments.UI.Internal.Design.ComplexPointAnnotationEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor))]
    [System.ComponentModel.Designer("NationalInstruments.UI.Internal.Design.ComplexPointAnnotationDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
    public class ComplexPointAnnotation : ComplexAnnotation, System.ICloneable
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ComplexPointAnnotation"/> class.
        /// </summary>
        public ComplexPointAnnotation() : this(null, null)
        {
        }

        /// <overload>
        /// Initializes a new instance of the
        /// <see cref="ComplexPointAnnotation"/> class.
        /// </overload>
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ComplexPointAnnotation"/> class with the specified source
        /// x-axis and source y-axis.
        /// </summary>
        /// <param name="complexXAxis">
        /// The x-axis with which to associate this annotation.
        /// </param>
        /// <param name="complexYAxis">
        /// The y-axis with which to associate this annotation.
        /// </param>
        public ComplexPointAnnotation(ComplexXAxis complexXAxis, ComplexYAxis complexYAxis) : this(complexXAxis, complexYAxis, Internal.ComplexPointAnnotationElement.DefaultPosition)
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ComplexPointAnnotation"/> class with the specified source
        /// x-axis, source y-axis, and position.
        /// </summary>
        /// <param name="complexXAxis">
        /// The x-axis with which to associate this annotation.
        /// </param>
        /// <param name="complexYAxis">
        /// The y-axis with which to associate this annotation.
        /// </param>
        /// <param name="position">
        /// The position of this annotation in data coordinates.
        /// </param>
        public ComplexPointAnnotation(ComplexXAxis complexXAxis, ComplexYAxis complexYAxis, ComplexDouble position) : base(complexXAxis, complexYAxis)
        {
            // Both parts of the position are checked because the element takes the value
            // unchecked; NaN or an infinity in either the real or the imaginary part is rejected
            // before any handler is attached or any state is stored.
            if (Restricted.MathInternal.IsSpecialValue(position.Real) || Restricted.MathInternal.IsSpecialValue(position.Imaginary))
            {
                throw Restricted.ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("position");
            }

            // The annotation keeps its own handlers on the element's draw events so it can wrap
            // the element's arguments in the public event argument types; Dispose removes these
            // same two handlers, so any handler added here must also be removed there.
            ComplexPointAnnotationElement.BeforeDraw += OnElementBeforeDraw;
            ComplexPointAnnotationElement.AfterDraw += OnElementAfterDraw;

            // The position is stored only after the draw handlers are attached, and only once
            // validation has passed, so a throwing constructor leaves no stored position.
            ComplexPointAnnotationElement.Position = position;
        }

        internal override Restricted.ControlElement CreateElement()
        {
            // The element holds all state for this annotation; the public members here validate
            // input and then forward to it.
            return new Internal.ComplexPointAnnotationElement(this);
        }

        /// <summary>
        /// Creates a new <see cref="ComplexPointAnnotation"/> that is a copy of the current
        /// <see cref="ComplexPointAnnotation"/>.
        /// </summary>
        /// <returns>
        /// A new <see cref="ComplexPointAnnotation"/> that is a copy of the current instance.
        /// </returns>
        public virtual object Clone()
        {
            // Cloning a disposed annotation throws instead of copying an element that has been
            // released.
            ThrowExceptionIfDisposed();

            var clone = new ComplexPointAnnotation();

            // The clone starts from the parameterless constructor, so it has no axes of its own;
            // everything copied comes from the element's Clone into the clone's element. Event
            // subscribers are not carried over because handlers are stored through the
            // annotation's own AddEventHandler.
            ComplexPointAnnotationElement.Clone(clone.ComplexPointAnnotationElement);

            return clone;
        }

        /// <inheritdoc/>
        protected override object GetService(System.Type service)
        {
            object result = base.GetService(service);

            // A service supplied by the base class wins; the element answers only for the property
            // value filter service and only when the base returned null.
            if (result == null && service == typeof(Restricted.IPropertyValueFilterService))
            {
                // The element itself acts as the property value filter service, so it can decide
                // which properties the designer shows.
                result = Element;
            }

            return result;
        }

        /// <summary>
        /// Every property and method below goes through this cast. It relies on CreateElement
        /// returning a ComplexPointAnnotationElement; if CreateElement were changed to return
        /// another element type, this would be null and every member would throw.
        /// </summary>
        private Internal.ComplexPointAnnotationElement ComplexPointAnnotationElement => Element as Internal.ComplexPointAnnotationElement;

        #region Position

        /// <summary>
        /// Gets or sets the location of the annotation in data coordinates.
        /// </summary>
        /// <value>
        /// The position of the annotation in data coordinates. The default is the
        /// result of <see cref="Internal.ComplexPointAnnotationElement.DefaultPosition"/>.
        /// </value>
        [System.ComponentModel.Description("The location of the annotation in data coordinates.")]
        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.Editor("NationalInstruments.Internal.Design.WindowsForms.ComplexDoubleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor))]
        public ComplexDouble Position
        {
            get
            {
                ThrowExceptionIfDisposed();
                return ComplexPointAnnotationElement.Position;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // This repeats the constructor's check; a position whose real or imaginary part is
                // NaN or infinite throws and leaves the stored position unchanged.
                if (Restricted.MathInternal.IsSpecialValue(value.Real) || Restricted.MathInternal.IsSpecialValue(value.Imaginary))
                {
                    throw Restricted.ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
                }
                ComplexPointAnnotationElement.Position = value;
            }
        }

        /// <summary>
        /// ShouldSerialize and Reset methods are found by name by the Windows Forms designer and
        /// serializer; they defer to the element, which tracks whether the property still holds its
        /// default.
        /// </summary>
        private bool ShouldSerializePosition()
        {
            return ComplexPointAnnotationElement.ShouldSerializeValue(Internal.ComplexPointAnnotationElement.PropertyPosition);
        }

        /// <summary>
        /// Reset returns the property to the element's default rather than to any value set
        /// earlier.
        /// </summary>
        private void ResetPosition()
        {
            ComplexPointAnnotationElement.ResetValue(Internal.ComplexPointAnnotationElement.PropertyPosition);
        }

        #endregion

        #region AutoHide

        /// <summary>
        /// Gets or sets a value indicating if the annotation is hidden when the point of interest is
        /// not located inside the plot area bounds.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if the annotation is hidden when the point of interest is not located inside the plot area bounds;
        /// otherwise, <see langword="false"/>. The default is the
        /// result of <see cref="Internal.ComplexPointAnnotationElement.DefaultAutoHide"/>.
        /// </value>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("A value indicating if the annotation is hidden when the point of interest is not located inside the plot area bounds.")]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        public bool AutoHide
        {
            get
            {
                ThrowExceptionIfDisposed();
                return ComplexPointAnnotationElement.AutoHide;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // The value is passed to the element as given; whether the annotation is hidden is
                // decided when it is drawn.
                ComplexPointAnnotationElement.AutoHide = value;
            }
        }

        private bool ShouldSerializeAutoHide()
        {
            return ComplexPointAnnotationElement.ShouldSerializeValue(Internal.ComplexPointAnnotationElement.PropertyAutoHide);
        }

        private void ResetAutoHide()
        {
            ComplexPointAnnotationElement.ResetValue(Internal.ComplexPointAnnotationElement.PropertyAutoHide);
        }

        #endregion

        #region ArrowHeadPosition

        /// <summary>
        /// Gets or sets a value indicating the position of the arrow head relative to the bounds of
        /// the shape.
        /// </summary>
        /// <value>
        /// One of the <see cref="ComplexArrowHeadPosition"/> values. The default is the result of
        /// <see cref="Internal.ComplexPointAnnotationElement.DefaultComplexArrowHeadPosition"/>.
        /// </value>
        [System.ComponentModel.Description("The position of the arrow head relative to the bounds of the shape.")]
        [System.ComponentModel.Category("Arrow")]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        public ComplexArrowHeadPosition ArrowHeadPosition
        {
            get
            {
                ThrowExceptionIfDisposed();
                return ComplexPointAnnotationElement.ComplexArrowHeadPosition;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Enum.IsDefined is needed because any integer can be cast to the enum type; an
                // undefined value throws instead of reaching the element.
                if (!System.Enum.IsDefined(typeof(ComplexArrowHeadPosition), value))
                {
                    throw Restricted.ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(ComplexArrowHeadPosition));
                }
                ComplexPointAnnotationElement.ComplexArrowHeadPosition = value;
            }
        }

        private bool ShouldSerializeArrowHeadPosition()
        {
            return ComplexPointAnnotationElement.ShouldSerializeValue(Internal.ComplexPointAnnotationElement.PropertyComplexArrowHeadPosition);
        }

        private void ResetArrowHeadPosition()
        {
            ComplexPointAnnotationElement.ResetValue(Internal.ComplexPointAnnotationElement.PropertyComplexArrowHeadPosition);
        }
        #endregion

        #region ShapeFillColor

        /// <summary>
        /// Gets or sets a <see cref="System.Drawing.Color"/> that represents the fill color of the shape.
        /// </summary>
        /// <value>
        /// A <see cref="System.Drawing.Color"/> that represents the color of the fill color of the shape.
        /// The default is the result of <see cref="Internal.ComplexPointAnnotationElement.DefaultShapeFillColor"/>.
        /// </value>
        [System.ComponentModel.Category("Shape")]
        [System.ComponentModel.Description("The color used to fill the shape.")]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        public System.Drawing.Color ShapeFillColor
        {
            get
            {
                ThrowExceptionIfDisposed();
                return ComplexPointAnnotationElement.ShapeFillColor;
            }
            set
            {
                ThrowExceptionIfDisposed();
                ComplexPointAnnotationElement.ShapeFillColor = value;
            }
        }

        private bool ShouldSerializeShapeFillColor()
        {
            return ComplexPointAnnotationElement.ShouldSerializeValue(Internal.ComplexPointAnnotationElement.PropertyShapeFillColor);
        }

        private void ResetShapeFillColor()
        {
            ComplexPointAnnotationElement.ResetValue(Internal.ComplexPointAnnotationElement.PropertyShapeFillColor);
        }
        #endregion

        #region ShapeFillStyle

        /// <summary>
        /// Gets or sets the style used to draw the fill color of the shape.
        /// </summary>
        /// <value>
        /// A <see cref="FillStyle"/> that represents the style of the fill color.
        /// The default is the result of <see cref="Internal.ComplexPointAnnotationElement.DefaultShapeFillStyle"/>.
        /// </value>
        [System.ComponentModel.Category("Shape")]
        [System.ComponentModel.Editor("NationalInstruments.UI.Internal.Design.ComplexPointAnnotationShapeFillStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [System.ComponentModel.Description("The style used to draw the fill color of the shape.")]
        public FillStyle ShapeFillStyle
        {
            get
            {
                ThrowExceptionIfDisposed();
                return ComplexPointAnnotationElement.ShapeFillStyle;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Null is rejected because the element is handed the fill style directly and later
                // drawing depends on it.
                if (value == null)
                {
                    throw Restricted.ExceptionBuilderBase.ArgumentNull("value");
                }
                ComplexPointAnnotationElement.ShapeFillStyle = value;
            }
        }

        private bool ShouldSerializeShapeFillStyle()
        {
            return ComplexPointAnnotationElement.ShouldSerializeValue(Internal.ComplexPointAnnotationElement.PropertyShapeFillStyle);
        }

        private void ResetShapeFillStyle()
        {
            ComplexPointAnnotationElement.ResetValue(Internal.ComplexPointAnnotationElement.PropertyShapeFillStyle);
        }
        #endregion

        #region ShapeLineColor

        /// <summary>
        /// Gets or sets a <see cref="System.Drawing.Color"/> that represents the color of the line that
        /// outlines the shape.
        /// </summary>
        /// <value>
        /// A <see cref="System.Drawing.Color"/> that represents the color of the line that outlines the shape.
        /// The default is the result of <see cref="Internal.ComplexPointAnnotationElement.DefaultShapeLineColor"/>.
        /// </value>
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [System.ComponentModel.Description("The color of the line that outlines the shape.")]
        [System.ComponentModel.Category("Shape")]
        public System.Drawing.Color ShapeLineColor
        {
            get
            {
                ThrowExceptionIfDisposed();
                return ComplexPointAnnotationElement.ShapeLineColor;
            }
            set
            {
                ThrowExceptionIfDisposed();
                ComplexPointAnnotationElement.ShapeLineColor = value;
            }
        }

        private bool ShouldSerializeShapeLineColor()
        {
            return ComplexPointAnnotationElement.ShouldSerializeValue(Internal.ComplexPointAnnotationElement.PropertyShapeLineColor);
        }

        private void ResetShapeLineColor()
        {
            ComplexPointAnnotationElement.ResetValue(Internal.ComplexPointAnnotationElement.PropertyShapeLineColor);
        }

        #endregion

        #region ShapeLineStyle

        /// <summary>
        /// Gets or sets the style of the line that outlines the shape.
        /// </summary>
        /// <value>
        /// A <see cref="LineStyle"/> that represents the style of the line that outlines the shape.
        /// The default is the result of <see cref="Internal.ComplexPointAnnotationElement.DefaultShapeLineStyle"/>.
        /// </value>
        [System.ComponentModel.Editor("NationalInstruments.UI.Internal.Design.ComplexPointAnnotationShapeLineStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [System.ComponentModel.Description("The style of the line that outlines the shape.")]
        [System.ComponentModel.Category("Shape")]
        public LineStyle ShapeLineStyle
        {
            get
            {
                ThrowExceptionIfDisposed();
                return ComplexPointAnnotationElement.ShapeLineStyle;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Null is rejected here; the element is given the line style as passed.
                if (value == null)
                {
                    throw Restricted.ExceptionBuilderBase.ArgumentNull("value");
                }
                ComplexPointAnnotationElement.ShapeLineStyle = value;
            }
        }

        private bool ShouldSerializeShapeLineStyle()
        {
            return ComplexPointAnnotationElement.ShouldSerializeValue(Internal.ComplexPointAnnotationElement.PropertyShapeLineStyle);
        }

        private void ResetShapeLineStyle()
        {
            ComplexPointAnnotationElement.ResetValue(Internal.ComplexPointAnnotationElement.PropertyShapeLineStyle);
        }

        #endregion

        #region ShapeLineWidth

        /// <summary>
        /// Gets or sets the width of the line that outlines the shape.
        /// </summary>
        /// <value>
        /// The width, in pixels, of the line that outlines the shape. The default is the result
        /// of <see cref="Internal.ComplexPointAnnotationElement.DefaultShapeLineWidth"/>.
        /// </value>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// The value is less than or equal to zero.
        /// </exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// The value is not a number.
        /// </exception>
        [System.ComponentModel.Description("The width of the line that outlines the shape.")]
        [System.ComponentModel.Category("Shape")]
        public float ShapeLineWidth
        {
            get
            {
                ThrowExceptionIfDisposed();
                return ComplexPointAnnotationElement.ShapeLineWidth;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Zero and negative widths are rejected first with a line-width error; NaN
                // compares false against zero and so falls through to the next check, which gives
                // NaN and the infinities their own error. Negative infinity is already caught by
                // this first check.
                if (value <= 0)
                {
                    throw Internal.ExceptionBuilder.LineWidthOutOfRange("value");
                }
                // Positive infinity and NaN reach this check; both are rejected because the
                // element stores the width unchecked.
                if (float.IsNaN(value) || float.IsNegativeInfinity(value) || float.IsPositiveInfinity(value))
                {
                    throw Restricted.ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
                }
                ComplexPointAnnotationElement.ShapeLineWidth = value;
            }
        }

        private bool ShouldSerializeShapeLineWidth()
        {
            return ComplexPointAnnotationElement.ShouldSerializeValue(Internal.ComplexPointAnnotationElement.PropertyShapeLineWidth);
        }

        private void ResetShapeLineWidth()
        {
            ComplexPointAnnotationElement.ResetValue(Internal.ComplexPointAnnotationElement.PropertyShapeLineWidth);
        }

        #endregion

        #region ShapeZOrder
        /// <summary>
        /// Gets or sets a value indicating if the shape is drawn above or below all plots.
        /// </summary>
        /// <value>
        /// An <see cref="Annotation.AnnotationZOrder"/> that represents the shape Z-Order.
        /// </value>
        [System.ComponentModel.Description("A value indicating if the shape is drawn above or below all plots.")]
        [System.ComponentModel.Category("Shape")]
        public AnnotationZOrder ShapeZOrder
        {
            get
            {
                ThrowExceptionIfDisposed();
                return ComplexPointAnnotationElement.ShapeZOrder;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Any integer can be cast to AnnotationZOrder, so undefined values are rejected
                // here before the element sees them.
                if (!System.Enum.IsDefined(typeof(AnnotationZOrder), value))
                {
                    throw Restricted.ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(AnnotationZOrder));
                }
                ComplexPointAnnotationElement.ShapeZOrder = value;
            }
        }

        private bool ShouldSerializeShapeZOrder()
        {
            return ComplexPointAnnotationElement.ShouldSerializeValue(Internal.ComplexPointAnnotationElement.PropertyShapeZOrder);
        }

        private void ResetShapeZOrder()
        {
            ComplexPointAnnotationElement.ResetValue(Internal.ComplexPointAnnotationElement.PropertyShapeZOrder);
        }
        #endregion

        #region ShapeSize
        /// <summary>
        /// Gets or sets the size of the shape.
        /// </summary>
        /// <value>
        /// A <see cref="System.Drawing.Size"/> that represents the shape size. The shape size cannot
        /// be empty or negative.
        /// </value>
        [System.ComponentModel.Description("The size of the shape.")]
        [System.ComponentModel.Category("Shape")]
        public System.Drawing.Size ShapeSize
        {
            get
            {
                ThrowExceptionIfDisposed();
                return ComplexPointAnnotationElement.ShapeSize;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // A size counts as empty when both width and height are zero, so 0 x 0 is rejected
                // while 0 x 5 passes; any negative width or height is rejected on its own.
                if (value.IsEmpty || value.Width < 0 || value.Height < 0)
                {
                    throw Internal.ExceptionBuilder.SizeOutOfRange("value");
                }
                ComplexPointAnnotationElement.ShapeSize = value;
            }
        }

        private bool ShouldSerializeShapeSize()
        {
            return ComplexPointAnnotationElement.ShouldSerializeValue(Internal.ComplexPointAnnotationElement.PropertyShapeSize);
        }

        private void ResetShapeSize()
        {
            ComplexPointAnnotationElement.ResetValue(Internal.ComplexPointAnnotationElement.PropertyShapeSize);
        }
        #endregion

        #region ShapeStyle
        /// <summary>
        /// Gets or sets the style of the shape.
        /// </summary>
        /// <value>
        /// A <c>ShapeStyle</c> that represents the style of the shape.
        /// </value>
        [System.ComponentModel.Category("Shape")]
        [System.ComponentModel.Editor("NationalInstruments.UI.Internal.Design.ComplexPointAnnotationShapeStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Description("The style of the shape.")]
        public ShapeStyle ShapeStyle
        {
            get
            {
                ThrowExceptionIfDisposed();
                return ComplexPointAnnotationElement.ShapeStyle;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Null is rejected; only a non-null shape style reaches the element.
                if (value == null)
                {
                    throw Restricted.ExceptionBuilderBase.ArgumentNull("value");
                }
                ComplexPointAnnotationElement.ShapeStyle = value;
            }
        }

        private bool ShouldSerializeShapeStyle()
        {
            return ComplexPointAnnotationElement.ShouldSerializeValue(Internal.ComplexPointAnnotationElement.PropertyShapeStyle);
        }

        private void ResetShapeStyle()
        {
            ComplexPointAnnotationElement.ResetValue(Internal.ComplexPointAnnotationElement.PropertyShapeStyle);
        }
        #endregion

        #region ShapeXOffset

        /// <summary>
        /// Gets or sets the x offset of the shape.
        /// </summary>
        /// <value>
        /// The x offset of the shape. The default is the result of
        /// <see cref="Internal.ComplexPointAnnotationElement.DefaultShapeXOffset"/>.
        /// </value>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// The value is not a number.
        /// </exception>
        [System.ComponentModel.Category("Shape")]
        [System.ComponentModel.Description("The x offset of the shape.")]
        public float ShapeXOffset
        {
            get
            {
                ThrowExceptionIfDisposed();
                return ComplexPointAnnotationElement.ShapeXOffset;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Only finite offsets are accepted; negative and zero offsets are valid.
                if (float.IsNaN(value) || float.IsNegativeInfinity(value) || float.IsPositiveInfinity(value))
                {
                    throw Restricted.ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
                }
                ComplexPointAnnotationElement.ShapeXOffset = value;
            }
        }

        private bool ShouldSerializeShapeXOffset()
        {
            return ComplexPointAnnotationElement.ShouldSerializeValue(Internal.ComplexPointAnnotationElement.PropertyShapeXOffset);
        }

        private void ResetShapeXOffset()
        {
            ComplexPointAnnotationElement.ResetValue(Internal.ComplexPointAnnotationElement.PropertyShapeXOffset);
        }
        #endregion

        #region ShapeYOffset

        /// <summary>
        /// Gets or sets the y offset of the shape.
        /// </summary>
        /// <value>
        /// The y offset of the shape. The value must be a real number (not infinity or NaN).
        /// The default is the result of
        /// <see cref="Internal.ComplexPointAnnotationElement.DefaultShapeYOffset"/>.
        /// </value>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// The value is not a number.
        /// </exception>
        [System.ComponentModel.Description("The y offset of the shape.")]
        [System.ComponentModel.Category("Shape")]
        public float ShapeYOffset
        {
            get
            {
                ThrowExceptionIfDisposed();
                return ComplexPointAnnotationElement.ShapeYOffset;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Only finite offsets are accepted; the sign of the offset is not restricted.
                if (float.IsNaN(value) || float.IsNegativeInfinity(value) || float.IsPositiveInfinity(value))
                {
                    throw Restricted.ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
                }
                ComplexPointAnnotationElement.ShapeYOffset = value;
            }
        }

        private bool ShouldSerializeShapeYOffset()
        {
            return ComplexPointAnnotationElement.ShouldSerializeValue(Internal.ComplexPointAnnotationElement.PropertyShapeYOffset);
        }

        private void ResetShapeYOffset()
        {
            ComplexPointAnnotationElement.ResetValue(Internal.ComplexPointAnnotationElement.PropertyShapeYOffset);
        }
        #endregion

        #region ShapeRotation

        /// <summary>
        /// Gets or sets the angle at which to rotate the shape.
        /// </summary>
        /// <value>
        /// The angle at which to rotate the shape. The value must be a real number (not infinity or
        /// NaN). The default is the result of
        /// <see cref="Internal.ComplexPointAnnotationElement.DefaultShapeRotation"/>.
        /// </value>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// The value is not a number.
        /// </exception>
        [System.ComponentModel.Description("The angle at which to rotate the shape.")]
        [System.ComponentModel.Category("Shape")]
        public float ShapeRotation
        {
            get
            {
                ThrowExceptionIfDisposed();
                return ComplexPointAnnotationElement.ShapeRotation;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Any finite angle is accepted, with no range limit on its size or sign.
                if (float.IsNaN(value) || float.IsNegativeInfinity(value) || float.IsPositiveInfinity(value))
                {
                    throw Restricted.ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
                }
                ComplexPointAnnotationElement.ShapeRotation = value;
            }
        }

        private bool ShouldSerializeShapeRotation()
        {
            return ComplexPointAnnotationElement.ShouldSerializeValue(Internal.ComplexPointAnnotationElement.PropertyShapeRotation);
        }

        private void ResetShapeRotation()
        {
            ComplexPointAnnotationElement.ResetValue(Internal.ComplexPointAnnotationElement.PropertyShapeRotation);
        }
        #endregion

        #region ShapeVisible
        /// <summary>
        /// Gets or sets a value indicating if the shape is visible.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if the shape is visible; otherwise, <see langword="false"/>.
        /// The default is the result of
        /// <see cref="Internal.ComplexPointAnnotationElement.DefaultShapeVisible"/>.
        /// </value>
        [System.ComponentModel.Description("A value indicating if the shape is visible.")]
        [System.ComponentModel.Category("Shape")]
        public bool ShapeVisible
        {
            get
            {
                ThrowExceptionIfDisposed();
                return ComplexPointAnnotationElement.ShapeVisible;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Any boolean is accepted; the element decides how an invisible shape is handled
                // when drawing.
                ComplexPointAnnotationElement.ShapeVisible = value;
            }
        }

        private bool ShouldSerializeShapeVisible()
        {
            return ComplexPointAnnotationElement.ShouldSerializeValue(Internal.ComplexPointAnnotationElement.PropertyShapeVisible);
        }

        private void ResetShapeVisible()
        {
            ComplexPointAnnotationElement.ResetValue(Internal.ComplexPointAnnotationElement.PropertyShapeVisible);
        }
        #endregion

        #region ToolTipFormatString

        /// <overloads>
        /// Gets or sets the format string that is used to format the ComplexPointAnnotation
        /// tool tip.
        /// </overloads>
        /// <summary>
        /// Gets or sets the format string that is used to format a
        /// ComplexPointAnnotation tool tip.
        /// </summary>
        /// <value>
        /// The default is the result of
        /// <see cref="Internal.ComplexPointAnnotationElement.DefaultToolTipFormatString"/>.
        /// </value>
        /// <remarks>
        /// For a list of format specifiers, see <see cref="FormatDataToolTip"/>.
        /// </remarks>
        /// <seealso cref="ComplexPointAnnotationElement.ToolTipFormatString"/>
        [System.ComponentModel.Description("The format string that is used to format the ComplexPointAnnotation tool tip.")]
        [System.ComponentModel.Category("Behavior")]
        [Internal.ControlType(Internal.ControlType.WindowsForms)]
        [System.ComponentModel.Editor("NationalInstruments.UI.Internal.Design.ComplexFormatStringEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor))]
        public string ToolTipFormatString
        {
            get
            {
                ThrowExceptionIfDisposed();
                return ComplexPointAnnotationElement.ToolTipFormatString;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // The format string is parsed here so that a malformed string is rejected when it
                // is set, not later when a tool tip is formatted.
                if (!Restricted.ComplexDataFormatter.TryParse(value))
                {
                    // Nothing is stored when parsing fails, so the previous format string stays in
                    // effect.
                    throw Restricted.ExceptionBuilderBase.Format("ComplexPointAnnotation.ToolTipFormatString is not well-formed");
                }
                ComplexPointAnnotationElement.ToolTipFormatString = value;
            }
        }

        private bool ShouldSerializeToolTipFormatString()
        {
            return ComplexPointAnnotationElement.ShouldSerializeValue(Internal.ComplexPointAnnotationElement.PropertyToolTipFormatString);
        }

        private void ResetToolTipFormatString()
        {
            ComplexPointAnnotationElement.ResetValue(Internal.ComplexPointAnnotationElement.PropertyToolTipFormatString);
        }
        #endregion

        /// <summary>
        /// Sets the position in data coordinates.
        /// </summary>
        /// <param name="position">
        /// The position in data coordinates.
        /// </param>
        public void SetPosition(ComplexDouble position)
        {
            // This forwards to the element's Position setter directly.
            ThrowExceptionIfDisposed();
            if (Restricted.MathInternal.IsSpecialValue(position.Real) || Restricted.MathInternal.IsSpecialValue(position.Imaginary))
            {
                throw Restricted.ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("position");
            }
            ComplexPointAnnotationElement.Position = position;
        }

        /// <overloads>
        /// Formats the annotation location used as the annotation tool tip.
        /// </overloads>
        /// <summary>
        /// Gets a string that represents the specified data using the specified format string.
        /// This method uses the default culture to format the string.
        /// </summary>
        /// <param name="data">
        /// The annotation location to format.
        /// </param>
        /// <returns>
        /// A string that represents the specified data.
        /// </returns>
        /// <example>
        /// <para>
        /// The <c>FormatDataToolTip</c> methods use the following custom specifiers, which
        /// are denoted in applicable alphabetical order.
        /// </para>
        /// <para>For sample code, see
        /// <see cref="Programming__Customizing_the_Control_Behavior.htm#Format_Traces_Cursors_and_Annotations_in_Charts_and_Graphs" >
        /// Format Traces, Cursors, and Annotations in Charts and Graphs</see>.
        /// </para>
        /// <para>
        /// <list type="table">
        /// <listheader>
        /// <term>Specifier</term>
        /// <description>Description / Examples</description>
        /// </listheader>
        /// <item>
        /// <term>X</term>
        /// <description>
        /// The annotation point (as a Double). You can specify multiple occurrences of the specifier
        /// to change the number of places to which the value is rounded.
        /// </description>
        /// </item>
        /// <item>
        /// <term>Y</term>
        /// <description>
        /// The annotation point (as a Double). You can specify multiple occurrences of the specifier
        /// to change the number of places to which the value is rounded.
        /// </description>
        /// </item>
        /// </list>
        /// </para>
        /// </example>
        public string FormatDataToolTip(ComplexDouble data)
        {
            // Formatting uses the element's current ToolTipFormatString; the data passed in does
            // not have to be the annotation's own position.
            ThrowExceptionIfDisposed();
            return ComplexPointAnnotationElement.FormatDataToolTip(data);
        }

        #region Dispose
        /// <summary>
        /// Releases the unmanaged resources used by the
        /// <see cref="ComplexPointAnnotation"/> and optionally releases
        /// the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <see langword="true"/> to release both managed and unmanaged resources;
        /// <see langword="false"/> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Locking on the instance keeps two concurrent Dispose calls from both running the
                // unsubscription; the IsDisposed check inside makes a repeated Dispose skip it.
                lock (this)
                {
                    if (!IsDisposed)
                    {
                        // Unsubscribing before base.Dispose runs ensures these handlers are
                        // removed while the element is still reachable through Element.
                        ComplexPointAnnotationElement.BeforeDraw -= OnElementBeforeDraw;
                        ComplexPointAnnotationElement.AfterDraw -= OnElementAfterDraw;
                    }
                }
            }
            // The base call runs for both true and false disposing, so the base class always gets
            // to release its own resources.
            base.Dispose(disposing);
        }
        #endregion

        #region BeforeDraw

        /// <summary>
        /// Raises the <see cref="ComplexPointAnnotation.BeforeDraw" /> event.
        /// </summary>
        /// <param name="e">
        /// An <see cref="BeforeDrawComplexPointAnnotationEventArgs" /> that contains data for the event.
        /// </param>
        protected virtual void OnBeforeDraw(BeforeDrawComplexPointAnnotationEventArgs e)
        {
            ThrowExceptionIfDisposed();
            // Raising goes through the event storage keyed by EventBeforeDraw, the same key the
            // BeforeDraw accessors use; a different key would leave subscribers uncalled.
            RaiseEvent(Restricted.ControlElement.EventBeforeDraw, e);
        }

        private void OnElementBeforeDraw(object sender, Restricted.ControlElementDrawEventArgs e)
        {
            // The element's owning object is expected to be a ComplexAnnotation; the cast uses
            // "as", so any other owner gives null and the following GetBounds call throws.
            var complexAnnotation = e.Element.Object as ComplexAnnotation;
            var bounds = complexAnnotation.GetBounds();
            // Subtracting the graphics transform's translation moves the bounds from the
            // transformed drawing space back to untranslated coordinates. For example, with a
            // transform offset of (10, 20), bounds at (50, 60) become (40, 40). The offsets are
            // truncated to whole pixels by the int cast.
            using (var transform = e.Graphics.Transform)
            {
                bounds.Offset(-(int)transform.OffsetX, -(int)transform.OffsetY);
            }

            // The draw-specific data travels in the element's generic Object slot; if it is not
            // ComplexPointAnnotationDrawArgs, the event receives null for it.
            var pointAnnotationDrawArgs = e.Object as Restricted.ComplexPointAnnotationDrawArgs;
            // The event args start with the element's current Cancel value, so a cancel already
            // requested earlier in the draw is visible to subscribers.
            var ea = new BeforeDrawComplexPointAnnotationEventArgs(e.Graphics, e.Bounds, e.Cancel, pointAnnotationDrawArgs);
            OnBeforeDraw(ea);
            // Copying Cancel back is what lets a BeforeDraw subscriber stop the element from
            // drawing; without this line a subscriber's cancel would have no effect.
            e.Cancel = ea.Cancel;
        }

        #endregion

        #region AfterDraw

        /// <summary>
        /// Raises the <see cref="ComplexPointAnnotation.AfterDraw" /> event.
        /// </summary>
        /// <param name="e">
        /// An <see cref="AfterDrawComplexPointAnnotationEventArgs" /> that contains data for the event.
        /// </param>
        protected virtual void OnAfterDraw(AfterDrawComplexPointAnnotationEventArgs e)
        {
            ThrowExceptionIfDisposed();
            // The key here must match the one used by the AfterDraw add and remove accessors.
            RaiseEvent(Restricted.ControlElement.EventAfterDraw, e);
        }

        private void OnElementAfterDraw(object sender, Restricted.ControlElementDrawEventArgs e)
        {
            // Same owner lookup as in the before-draw handler; a non-ComplexAnnotation owner gives
            // null here and GetBounds throws.
            var complexAnnotation = e.Element.Object as ComplexAnnotation;
            var bounds = complexAnnotation.GetBounds();
            // The offset converts the bounds to untranslated coordinates exactly as in the
            // before-draw handler.
            using (var transform = e.Graphics.Transform)
            {
                bounds.Offset(-(int)transform.OffsetX, -(int)transform.OffsetY);
            }

            var pointAnnotationDrawArgs = e.Object as Restricted.ComplexPointAnnotationDrawArgs;
            // AfterDraw carries no Cancel because drawing has already happened; the arguments pass
            // the graphics, bounds and draw data only.
            OnAfterDraw(new AfterDrawComplexPointAnnotationEventArgs(e.Graphics, e.Bounds, pointAnnotationDrawArgs));
        }
        #endregion

        #region Events

        /// <summary>
        /// Occurs before the point annotation is drawn.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Occurs before the point annotation is drawn.")]
        public event BeforeDrawComplexPointAnnotationEventHandler BeforeDraw
        {
            add
            {
                // Handlers are kept in the shared event storage, not in a field, so OnBeforeDraw
                // finds them through the same key.
                AddEventHandler(Restricted.ControlElement.EventBeforeDraw, value);
            }
            remove
            {
                RemoveEventHandler(Restricted.ControlElement.EventBeforeDraw, value);
            }
        }

        /// <summary>
        /// Occurs after the point annotation has been drawn.
        /// </summary>
        [System.ComponentModel.Description("Occurs after the point annotation has been drawn.")]
        [System.ComponentModel.Category("Appearance")]
        public event AfterDrawComplexPointAnnotationEventHandler AfterDraw
        {
            add
            {
                // Stored under EventAfterDraw, the key OnAfterDraw raises.
                AddEventHandler(Restricted.ControlElement.EventAfterDraw, value);
            }
            remove
            {
                RemoveEventHandler(Restricted.ControlElement.EventAfterDraw, value);
            }
        }
        #endregion
    }
}
