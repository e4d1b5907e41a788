using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Drawing;

using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal;

using ControlType = NationalInstruments.UI.Internal.ControlType;

using ControlTypeAttribute = NationalInstruments.UI.Internal.ControlTypeAttribute;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Represents a magnitude circle annotation in a complex plot.
    /// </summary>
    [Designer("NationalInstruments.UI.Internal.Design.MagnitudeCircleAnnotationDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
    [Editor("NationalInstruments.UI.Internal.Design.MagnitudeCircleAnnotationEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor))]
    public class MagnitudeCircleAnnotation : ComplexAnnotation, ICloneable
    {
        #region Constructors

        /// <summary>
        /// Creates a new instance of the <see cref="MagnitudeCircleAnnotation" /> class with default values.
        /// </summary>
        public MagnitudeCircleAnnotation()
            : this(null, null)
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="MagnitudeCircleAnnotation" /> class with default values
        /// for the specified x-axis and y-axis.
        /// </summary>
        /// <param name="complexXAxis">
        /// A <see cref="ComplexXAxis" /> object that represents the x-axis of the magnitude
        /// circle annotation.
        /// </param>
        /// <param name="complexYAxis">
        /// A <see cref="ComplexYAxis" /> object that represents the y-axis of the magnitude
        /// circle annotation.
        /// </param>
        public MagnitudeCircleAnnotation(ComplexXAxis complexXAxis, ComplexYAxis complexYAxis)
            : this(complexXAxis, complexYAxis, 2)
        {
        }

        /// <summary>
        /// Creates a new instance of the <b>MagnitudeCircleAnnotation</b> class with most of the properties
        /// set to default values, with the exception of the magnitude which will
        /// be set to the provided parameter.
        /// </summary>		
        /// <param name="complexXAxis">
        /// A <see cref="ComplexXAxis" /> object that represents the x-axis of the magnitude
        /// circle annotation.
        /// </param>
        /// <param name="complexYAxis">
        /// A <see cref="ComplexYAxis" /> object that represents the y-axis of the magnitude
        /// circle annotation.
        /// </param>                
        /// <param name="magnitude">
        /// The magnitude of the complex numbers that form the circle
        /// </param>        
        public MagnitudeCircleAnnotation(
            ComplexXAxis complexXAxis,
            ComplexYAxis complexYAxis,
            double magnitude)
            : base(complexXAxis, complexYAxis)
        {
            // NaN compares false with every number, so it gets past this check and is rejected by
            // IsSpecialValue below. Negative infinity is already caught here.
            if (magnitude < 0)
            {
                throw ExceptionBuilder.ArgumentOutOfRangeNegative("magnitude");
            }
            if (MathInternal.IsSpecialValue(magnitude))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("magnitude");
            }

            // The element raises its own draw events and this object relays them to its public
            // BeforeDraw and AfterDraw. Dispose removes these same two handlers, so any handler
            // added here must also be removed there.
            MagnitudeCircleAnnotationElement.BeforeDraw += new ControlElementDrawEventHandler(OnElementBeforeDraw);
            MagnitudeCircleAnnotationElement.AfterDraw += new ControlElementDrawEventHandler(OnElementAfterDraw);

            // This is set after the handlers are attached, and only once the value has been
            // validated. The element never holds a negative, NaN or infinite magnitude.
            MagnitudeCircleAnnotationElement.Magnitude = magnitude;
        }

        #endregion

        #region Protected and Internal Overrides

        internal override ControlElement CreateElement()
        {
            // The base class calls this to build the element that stores all the state. The
            // properties below reach it through the MagnitudeCircleAnnotationElement cast, so it
            // must return this exact type.
            return new MagnitudeCircleAnnotationElement(this);
        }

        #endregion

        /// <summary>
        /// Creates a new object that is a clone of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a clone of this instance.
        /// </returns>
        public virtual object Clone()
        {
            ThrowExceptionIfDisposed();
            // The clone starts from the parameterless constructor, with null axes and magnitude 2.
            // The element's Clone then copies this element's state onto it.
            MagnitudeCircleAnnotation clone = new MagnitudeCircleAnnotation();
            MagnitudeCircleAnnotationElement.Clone(clone.MagnitudeCircleAnnotationElement);            
            return clone;
        }

        #region MagnitudeCircleAnnotation Specific

        private MagnitudeCircleAnnotationElement MagnitudeCircleAnnotationElement
        {
            get
            {
                // This is null if Element is not a MagnitudeCircleAnnotationElement. Every
                // accessor below would then throw a NullReferenceException.
                return Element as MagnitudeCircleAnnotationElement;
            }
        }

        /// <summary>
        ///  Gets or sets a value indicating the center of the circle in the complex plane.
        /// </summary>                
        /// <remarks>
        /// The complex plane consists of two axes: The <c>Real</c> axis which is the horizontal axis of the complex plane, 
        /// and the <c>Imaginary</c> axis which is the vertical axis of the complex plane. 
        /// Any point represented in the complex plane consists of the coordinate pair {Real, Imaginary}. 
        /// For example: 1 + 2i is represented in the complex plane with the coordinates {1, 2}.
        /// </remarks>        
        [Description("The center of the circle annotation.")]
        [Category("Behavior")]
        [Editor("NationalInstruments.Internal.Design.WindowsForms.ComplexDoubleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
        public ComplexDouble Center
        {
            get
            {
                ThrowExceptionIfDisposed();
                return MagnitudeCircleAnnotationElement.Center;
            }

            set
            {
                ThrowExceptionIfDisposed();
                MagnitudeCircleAnnotationElement.Center = value;
            }
        }

        /// <summary>
        /// The designer serializer finds this method and ResetCenter by name through reflection, so
        /// both must stay private and keep their names even though nothing calls them. The same
        /// holds for every ShouldSerializeX and ResetX pair below.
        /// </summary>
        private bool ShouldSerializeCenter()
        {
            return MagnitudeCircleAnnotationElement.ShouldSerializeValue(MagnitudeCircleAnnotationElement.PropertyCenter);
        }

        private void ResetCenter()
        {
            MagnitudeCircleAnnotationElement.ResetValue(MagnitudeCircleAnnotationElement.PropertyCenter);
        }

        /// <summary>
        ///  Gets or sets a value indicating the magnitude of the complex numbers that 
        ///  form the circle in the complex plane.
        /// </summary>                
        /// <remarks>
        /// The complex plane consists of two axes: The <c>Real</c> axis which is the horizontal axis of the complex plane, 
        /// and the <c>Imaginary</c> axis which is the vertical axis of the complex plane. 
        /// Any point represented in the complex plane consists of the coordinate pair {Real, Imaginary}. 
        /// For example: 1 + 2i is represented in the complex plane with the coordinates {1, 2}.
        /// </remarks>
        [Category("Behavior")]
        [Description("The magnitude of the complex numbers that form the circle in the complex plane.")]
        public double Magnitude
        {
            get
            {
                ThrowExceptionIfDisposed();
                return MagnitudeCircleAnnotationElement.Magnitude;
            }

            set
            {
                ThrowExceptionIfDisposed();
                // This applies the same rules as the constructor, so a magnitude of zero is
                // allowed but a negative, NaN or infinite one is not.
                if (value < 0)
                {
                    throw ExceptionBuilder.ArgumentOutOfRangeNegative("magnitude");
                }
                if (MathInternal.IsSpecialValue(value))
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("magnitude");
                }

                MagnitudeCircleAnnotationElement.Magnitude = value;
            }
        }

        private bool ShouldSerializeMagnitude()
        {
            return MagnitudeCircleAnnotationElement.ShouldSerializeValue(MagnitudeCircleAnnotationElement.PropertyMagnitude);
        }

        private void ResetMagnitude()
        {
            MagnitudeCircleAnnotationElement.ResetValue(MagnitudeCircleAnnotationElement.PropertyMagnitude);
        }

        /// <summary>
        /// Gets or sets a value indicating whether to hide the annotation when the range of interest
        /// is not within the current display range of the plot area.
        /// </summary>
        [Description("A value indicating if the annotation is hidden when the range of interest is not located inside the plot area bounds.")]
        [Category("Appearance")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool AutoHide
        {
            get
            {
                ThrowExceptionIfDisposed();
                return MagnitudeCircleAnnotationElement.AutoHide;
            }
            set
            {
                ThrowExceptionIfDisposed();
                MagnitudeCircleAnnotationElement.AutoHide = value;
            }
        }

        private bool ShouldSerializeAutoHide()
        {
            return MagnitudeCircleAnnotationElement.ShouldSerializeValue(MagnitudeCircleAnnotationElement.PropertyAutoHide);
        }

        private void ResetAutoHide()
        {
            MagnitudeCircleAnnotationElement.ResetValue(MagnitudeCircleAnnotationElement.PropertyAutoHide);
        }

        /// <summary>
        /// Gets or sets a value indicating the color of the circle shape.
        /// </summary>        
        [Description("The color of the circle shape.")]
        [Category("Shape")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color CircleLineColor
        {
            get
            {
                ThrowExceptionIfDisposed();
                return MagnitudeCircleAnnotationElement.CircleLineColor;
            }

            set
            {
                ThrowExceptionIfDisposed();
                MagnitudeCircleAnnotationElement.CircleLineColor = value;
            }
        }

        private bool ShouldSerializeCircleLineColor()
        {
            return MagnitudeCircleAnnotationElement.ShouldSerializeValue(MagnitudeCircleAnnotationElement.PropertyCircleLineColor);
        }

        private void ResetCircleLineColor()
        {
            MagnitudeCircleAnnotationElement.ResetValue(MagnitudeCircleAnnotationElement.PropertyCircleLineColor);
        }

        /// <summary>
        /// Gets or sets a <see cref="LineStyle">LineStyle</see> object that defines the line 
        /// style of the circle.
        /// </summary>        
        [RefreshProperties(RefreshProperties.Repaint)]
        [Editor("NationalInstruments.UI.Internal.Design.MagnitudeCircleAnnotationCircleLineStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
        [Description("The style of the circle shape.")]
        [Category("Shape")]
        public LineStyle CircleLineStyle
        {
            get
            {
                ThrowExceptionIfDisposed();
                return MagnitudeCircleAnnotationElement.CircleLineStyle;
            }

            set
            {
                ThrowExceptionIfDisposed();
                // A null style is rejected here, so the element always has a line style to draw
                // with.
                if (null == value) throw ExceptionBuilderBase.ArgumentNull("value");
                MagnitudeCircleAnnotationElement.CircleLineStyle = value;
            }
        }

        private bool ShouldSerializeCircleLineStyle()
        {
            return MagnitudeCircleAnnotationElement.ShouldSerializeValue(MagnitudeCircleAnnotationElement.PropertyCircleLineStyle);
        }

        private void ResetCircleLineStyle()
        {
            MagnitudeCircleAnnotationElement.ResetValue(MagnitudeCircleAnnotationElement.PropertyCircleLineStyle);
        }

        /// <summary>
        /// Gets or sets a value indicating the width of the circle shape.
        /// </summary>        
        [Description("The width of the circle shape.")]
        [Category("Shape")]
        public float CircleLineWidth
        {
            get
            {
                ThrowExceptionIfDisposed();
                return MagnitudeCircleAnnotationElement.CircleLineWidth;
            }

            set
            {
                ThrowExceptionIfDisposed();
                // This rejects zero, negative values and negative infinity. NaN compares false
                // here and is caught by the next check, which also rejects positive infinity.
                if (value <= 0)
                {
                    throw ExceptionBuilder.LineWidthOutOfRange("value");
                }
                if (float.IsNaN(value) || float.IsNegativeInfinity(value) || float.IsPositiveInfinity(value))
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
                }

                MagnitudeCircleAnnotationElement.CircleLineWidth = value;
            }
        }

        private bool ShouldSerializeCircleLineWidth()
        {
            return MagnitudeCircleAnnotationElement.ShouldSerializeValue(MagnitudeCircleAnnotationElement.PropertyCircleLineWidth);
        }

        private void ResetCircleLineWidth()
        {
            MagnitudeCircleAnnotationElement.ResetValue(MagnitudeCircleAnnotationElement.PropertyCircleLineWidth);
        }

        /// <summary>
        /// Gets or sets a value indicating if the circle is drawn above or below all plots.
        /// </summary>
        [Category("Shape")]
        [Description("A value indicating if the circle is drawn above or below all plots.")]
        public AnnotationZOrder CircleZOrder
        {
            get
            {
                ThrowExceptionIfDisposed();
                return MagnitudeCircleAnnotationElement.CircleZOrder;
            }

            set
            {
                ThrowExceptionIfDisposed();
                // A cast such as (AnnotationZOrder)99 is a valid enum value in C# but is not a
                // defined member. This check stops such values from reaching the drawing code.
                if (!Enum.IsDefined(typeof(AnnotationZOrder), value))
                {
                    throw ExceptionBuilderBase.InvalidEnumArgument(
                        "value", (int)value, typeof(AnnotationZOrder));
                }
                MagnitudeCircleAnnotationElement.CircleZOrder = value;
            }
        }

        private bool ShouldSerializeCircleZOrder()
        {
            return MagnitudeCircleAnnotationElement.ShouldSerializeValue(MagnitudeCircleAnnotationElement.PropertyCircleZOrder);
        }

        private void ResetCircleZOrder()
        {
            MagnitudeCircleAnnotationElement.ResetValue(MagnitudeCircleAnnotationElement.PropertyCircleZOrder);
        }

        /// <summary>
        ///  Gets or sets a value indicating the position of the arrow head built by 
        ///  the <see cref="MagnitudeCircleAnnotation" /> class.         
        /// </summary>                
        /// <remarks>
        /// The complex plane consists of two axes: The <c>Real</c> axis which is the horizontal axis of the complex plane, 
        /// and the <c>Imaginary</c> axis which is the vertical axis of the complex plane. 
        /// Any complex number represented in the complex plane consists of the coordinate pair {Real, Imaginary}. 
        /// For example: 1 + 2i is represented in the complex plane with the coordinates {1, 2}.
        /// </remarks>
        [Category("Arrow")]
        [Description("The position of the arrow head.")]
        public ComplexArrowHeadPosition ArrowHeadPosition
        {
            get
            {
                ThrowExceptionIfDisposed();
                return MagnitudeCircleAnnotationElement.ArrowHeadPosition;
            }

            set
            {
                ThrowExceptionIfDisposed();
                // Casts to undefined ComplexArrowHeadPosition values are rejected here, in the
                // same way as for CircleZOrder.
                if (!Enum.IsDefined(typeof(ComplexArrowHeadPosition), value))
                {
                    throw ExceptionBuilderBase.InvalidEnumArgument(
                        "value", (int)value, typeof(ComplexArrowHeadPosition));
                }
                MagnitudeCircleAnnotationElement.ArrowHeadPosition = value;
            }
        }

        private bool ShouldSerializeArrowHeadPosition()
        {
            return MagnitudeCircleAnnotationElement.ShouldSerializeValue(MagnitudeCircleAnnotationElement.PropertyArrowHeadPosition);
        }

        private void ResetArrowHeadPosition()
        {
            MagnitudeCircleAnnotationElement.ResetValue(MagnitudeCircleAnnotationElement.PropertyArrowHeadPosition);
        }

        /// <summary>
        ///  Gets or sets a value indicating the magnitude of the arrow head complex number.
        ///  This value is absolute.
        /// </summary>                
        /// <remarks>
        /// The complex plane consists of two axes: The <c>Real</c> axis which is the horizontal axis of the complex plane, 
        /// and the <c>Imaginary</c> axis which is the vertical axis of the complex plane. 
        /// Any point represented in the complex plane consists of the coordinate pair {Real, Imaginary}. 
        /// For example: 1 + 2i is represented in the complex plane with the coordinates {1, 2}.
        /// </remarks>
        [Category("Arrow")]
        [Description("The magnitude of the arrow head data point.")]
        public double ArrowHeadMagnitude
        {
            get
            {
                ThrowExceptionIfDisposed();
                return MagnitudeCircleAnnotationElement.ArrowHeadMagnitude;
            }

            set
            {
                ThrowExceptionIfDisposed();
                // Zero is allowed. Negative values are rejected before the NaN and infinity check.
                if (value < 0)
                {
                    throw ExceptionBuilder.ArgumentOutOfRangeNegative("arrowHeadMagnitude");
                }
                if (MathInternal.IsSpecialValue(value))
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("arrowHeadMagnitude");
                }
                MagnitudeCircleAnnotationElement.ArrowHeadMagnitude = value;
            }
        }

        private bool ShouldSerializeArrowHeadMagnitude()
        {
            return MagnitudeCircleAnnotationElement.ShouldSerializeValue(MagnitudeCircleAnnotationElement.PropertyArrowHeadMagnitude);
        }

        private void ResetArrowHeadMagnitude()
        {
            MagnitudeCircleAnnotationElement.ResetValue(MagnitudeCircleAnnotationElement.PropertyArrowHeadMagnitude);
        }

        /// <summary>
        ///  Gets or sets a value indicating the phase of the arrow head complex number,
        ///  in degrees.
        /// </summary>
        /// <remarks>
        /// The complex plane consists of two axes: The <c>Real</c> axis which is the horizontal axis of the complex plane, 
        /// and the <c>Imaginary</c> axis which is the vertical axis of the complex plane. 
        /// Any point represented in the complex plane consists of the coordinate pair {Real, Imaginary}. 
        /// For example: 1 + 2i is represented in the complex plane with the coordinates {1, 2}.
        /// </remarks>
        [Description("The phase of the arrow head data point in degrees.")]
        [Category("Arrow")]
        public float ArrowHeadPhase
        {
            get
            {
                ThrowExceptionIfDisposed();
                return MagnitudeCircleAnnotationElement.ArrowHeadPhase;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // This check comes first because NaN would pass the range test below, since every
                // comparison with NaN is false.
                if (MathInternal.IsSpecialValue(value))
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("arrowHeadPhase");
                }
                // Both ends are inclusive, so 0 and 360 are accepted even though they give the
                // same direction. A value such as 370 or -10 is not wrapped into range but
                // rejected.
                if (value > 360 || value < 0)
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRange("arrowHeadPhase");
                }
                MagnitudeCircleAnnotationElement.ArrowHeadPhase = value;
            }
        }

        private bool ShouldSerializeArrowHeadPhase()
        {
            return MagnitudeCircleAnnotationElement.ShouldSerializeValue(MagnitudeCircleAnnotationElement.PropertyArrowHeadPhase);
        }

        private void ResetArrowHeadPhase()
        {
            MagnitudeCircleAnnotationElement.ResetValue(MagnitudeCircleAnnotationElement.PropertyArrowHeadPhase);
        }

        /// <summary>
        /// Gets or sets a value indicating the format string to format the magnitude data value displayed in the tooltip.
        /// </summary>
        [Category("Behavior")]
        [Description("The format string used to format the magnitude data value displayed in the tooltip.")]
        [ControlType(ControlType.WindowsForms)]
        public FormatString ToolTipMagnitudeFormat
        {
            get
            {
                ThrowExceptionIfDisposed();
                return MagnitudeCircleAnnotationElement.ToolTipMagnitudeFormat;
            }

            set
            {
                ThrowExceptionIfDisposed();
                // A null format is rejected, so FormatDataToolTip always has a format to apply.
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("toolTipMagnitudeFormat");
                }
                MagnitudeCircleAnnotationElement.ToolTipMagnitudeFormat = value;
            }
        }

        private bool ShouldSerializeToolTipMagnitudeFormat()
        {
            return MagnitudeCircleAnnotationElement.ShouldSerializeValue(MagnitudeCircleAnnotationElement.PropertyToolTipMagnitudeFormat);
        }

        private void ResetToolTipMagnitudeFormat()
        {
            MagnitudeCircleAnnotationElement.ResetValue(MagnitudeCircleAnnotationElement.PropertyToolTipMagnitudeFormat);
        }

        /// <summary>
        /// Returns the formatted magnitude data value for the tooltip.
        /// </summary>
        public string FormatDataToolTip(double magnitude)
        {
            ThrowExceptionIfDisposed();
            // The value is passed to the element's formatter as given, with no range check.
            return MagnitudeCircleAnnotationElement.FormatDataToolTip(magnitude);
        }

        #endregion

        #region MagnitudeCircleAnnotation Specific Protected and internal

        /// <summary>Releases the unmanaged resources used by the annotation and its underlying resources, and optionally releases the managed resources.</summary>
        /// <param name="disposing">True to release both managed and unmanaged resources, otherwise false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The lock and the IsDisposed check make sure the handlers are removed once only,
                // even if Dispose runs more than once or on two threads. Removal must happen
                // before base.Dispose, while the element can still be reached.
                lock (this)
                {
                    if (!IsDisposed)
                    {
                        // A new delegate with the same target and method is equal to the one added
                        // in the constructor, so this removes that subscription.
                        MagnitudeCircleAnnotationElement.BeforeDraw -= new ControlElementDrawEventHandler(OnElementBeforeDraw);
                        MagnitudeCircleAnnotationElement.AfterDraw -= new ControlElementDrawEventHandler(OnElementAfterDraw);
                    }
                }
            }
            // This runs for both the disposing and finalizer paths. Only managed event
            // unsubscription depends on the disposing flag.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Raises the <see cref="BeforeDraw">BeforeDraw</see> event.
        /// </summary>
        /// <param name="e">Data describing the event.</param>
        protected virtual void OnBeforeDraw(BeforeDrawMagnitudeCircleAnnotationEventArgs e)
        {
            // Raising an event on a disposed annotation throws here, rather than calling
            // subscribers on a dead object.
            ThrowExceptionIfDisposed();
            RaiseEvent(ControlElement.EventBeforeDraw, e);
        }

        /// <devdoc>
        /// Occurs when the element is drawn.
        /// </devdoc>
        private void OnElementBeforeDraw(object sender, ControlElementDrawEventArgs e)
        {
            // The graphics transform offset is subtracted so the bounds are in the same
            // coordinates as the transformed Graphics.
            ComplexAnnotation annotation = e.Element.Object as ComplexAnnotation;
            System.Drawing.Rectangle drawBounds = annotation.GetBounds();
            using (System.Drawing.Drawing2D.Matrix transform = e.Graphics.Transform)
                drawBounds.Offset(-(int)transform.OffsetX, -(int)transform.OffsetY);
            MagnitudeCircleAnnotationDrawArgs drawArgs = e.Object as MagnitudeCircleAnnotationDrawArgs;
            // The element's current Cancel value is passed in, so a handler sees whether drawing
            // was already cancelled and can either keep or clear that state.
            BeforeDrawMagnitudeCircleAnnotationEventArgs beforeDrawArgs = new BeforeDrawMagnitudeCircleAnnotationEventArgs(
                                                                                e.Graphics, e.Bounds, e.Cancel, drawArgs);
            OnBeforeDraw(beforeDrawArgs);
            // Copying Cancel back is the only way a BeforeDraw subscriber can stop the element
            // from drawing. Without it, setting Cancel in a handler would have no effect.
            e.Cancel = beforeDrawArgs.Cancel;
        }

        /// <summary>
        /// Raises the <see cref="AfterDraw">AfterDraw</see> event.
        /// </summary>
        /// <param name="e">Data describing the event.</param>
        protected virtual void OnAfterDraw(AfterDrawMagnitudeCircleAnnotationEventArgs e)
        {
            ThrowExceptionIfDisposed();
            RaiseEvent(ControlElement.EventAfterDraw, e);
        }

        /// <devdoc>
        /// Occurs when the element has been drawn.
        /// </devdoc>
        private void OnElementAfterDraw(object sender, ControlElementDrawEventArgs e)
        {
            // This mirrors OnElementBeforeDraw, except that AfterDraw has no Cancel to pass back
            // because drawing has already happened.
            ComplexAnnotation annotation = e.Element.Object as ComplexAnnotation;
            System.Drawing.Rectangle drawBounds = annotation.GetBounds();
            using (System.Drawing.Drawing2D.Matrix transform = e.Graphics.Transform)
                drawBounds.Offset(-(int)transform.OffsetX, -(int)transform.OffsetY);
            MagnitudeCircleAnnotationDrawArgs drawArgs = e.Object as MagnitudeCircleAnnotationDrawArgs;
            OnAfterDraw(new AfterDrawMagnitudeCircleAnnotationEventArgs(e.Graphics, e.Bounds, drawArgs));
        }

        #endregion

        #region MagnitudeCircleAnnotation Specific Events

        /// <summary>
        /// Occurs before the circle annotation is drawn.
        /// </summary>
        [Description("Occurs before the circle annotation is drawn.")]
        [Category("Appearance")]
        public event BeforeDrawMagnitudeCircleAnnotationEventHandler BeforeDraw
        {
            add
            {
                // Handlers are stored under the shared ControlElement key rather than in a field.
                // OnBeforeDraw raises them through RaiseEvent with that same key, so the two must
                // match.
                AddEventHandler(ControlElement.EventBeforeDraw, value);
            }

            remove
            {
                RemoveEventHandler(ControlElement.EventBeforeDraw, value);
            }
        }

        /// <summary>
        /// Occurs after the circle annotation has been drawn.
        /// </summary>
        [Category("Appearance")]
        [Description("Occurs after the circle annotation has been drawn.")]
        public event AfterDrawMagnitudeCircleAnnotationEventHandler AfterDraw
        {
            add
            {
                // This uses the AfterDraw key that OnAfterDraw raises with.
                AddEventHandler(ControlElement.EventAfterDraw, value);
            }

            remove
            {
                RemoveEventHandler(ControlElement.EventAfterDraw, value);
            }
        }

        #endregion
    }
}
