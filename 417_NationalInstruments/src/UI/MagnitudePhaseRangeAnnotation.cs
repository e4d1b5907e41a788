/*
 * Exposes a complex-plane annotation, bounded by a start magnitude, a magnitude and a phase arc,
 * as a public wrapper around a MagnitudePhaseRangeAnnotationElement that holds all the state. Each
 * public property checks for disposal, validates the incoming value where rules apply, and then
 * forwards it to the element. Each property also has a private ShouldSerialize/Reset pair that
 * delegates to the element's per-property key, so design-time persistence and defaults are decided
 * by the element. The constructor subscribes to the element's generic draw notifications and turns
 * them into typed BeforeDraw and AfterDraw events stored in the base event store, and Dispose
 * removes those subscriptions before base cleanup. Cloning builds a default instance and has the
 * source element copy its state into the new element.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
    /// <include file='XmlReferences/Annotations.xml' path='Annotations/Annotation[@name="MagnitudePhaseRangeAnnotation"]/Docs/*'/>
    [
    Editor("NationalInstruments.UI.Internal.Design.MagnitudePhaseRangeAnnotationEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor)),
    Designer("NationalInstruments.UI.Internal.Design.MagnitudePhaseRangeAnnotationDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")
    ]
    public class MagnitudePhaseRangeAnnotation : ComplexAnnotation, ICloneable
    {
        /// <include file='XmlReferences/Annotations.xml' path='Annotations/Annotation[@name="MagnitudePhaseRangeAnnotation"]/Docs/*'/>
        public MagnitudePhaseRangeAnnotation()
            : this(null, null)
        {
        }

        /// <include file='XmlReferences/Annotations.xml' path='Annotations/Annotation[@name="MagnitudePhaseRangeAnnotation"]/Docs/MagnitudePhaseRangeAnnotation_st_pa_mp_pl.html' />
        public MagnitudePhaseRangeAnnotation(ComplexXAxis complexXAxis, ComplexYAxis complexYAxis)
            : this(complexXAxis, complexYAxis, 3.0, 2.0, MagnitudePhaseRangeAnnotationElement.DefaultPhase)
        {
        }

        /// <include file='XmlReferences/Annotations.xml' path='Annotations/Annotation[@name="MagnitudePhaseRangeAnnotation"]/Docs/MagnitudePhaseRangeAnnotation_st_pa_mp_pl.html' />
        /// <param name="startMagnitude">
        /// The initial start magnitude of the annotation.
        /// </param>
        /// <param name="magnitude">
        /// The initial magnitude of the annotation.
        /// </param>
        /// <param name="phase">
        /// The initial phase of the annotation.
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="startMagnitude"/> is less than 0 or is 
        /// special (NaN or infinity).</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="magnitude"/> is less than 0 or is 
        /// special (NaN or infinity).</exception>
        /// <exception cref="ArgumentNullException"><paramref name="phase"/> is null.</exception>
        public MagnitudePhaseRangeAnnotation(ComplexXAxis complexXAxis, ComplexYAxis complexYAxis, double startMagnitude, double magnitude, Arc phase)
            : base(complexXAxis, complexYAxis)
        {
            // Every argument is validated before any element state is touched, so a rejected
            // argument leaves no draw handlers subscribed and no values assigned; zero is accepted
            // and only strictly negative values throw here.
            if (startMagnitude < 0d)
                throw ExceptionBuilder.ArgumentOutOfRangeNegative("startMagnitude");
            // NaN fails the < 0 comparison above, so it reaches this check; negative infinity is
            // already rejected as negative, which leaves NaN and positive infinity for this test.
            if (MathInternal.IsSpecialValue(startMagnitude))
                throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("startMagnitude");
            if (magnitude < 0.0)
                throw ExceptionBuilder.ArgumentOutOfRangeNegative("magnitude");
            if (MathInternal.IsSpecialValue(magnitude))
                throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("magnitude");
            // The null check keeps the element from ever starting with a missing Arc, matching the
            // rule the Phase setter enforces later.
            if (phase == null)
                throw ExceptionBuilderBase.ArgumentNull("phase");
            // These two subscriptions route the element's draw notifications through this
            // wrapper's typed events; Dispose removes exactly these handlers, so adding another
            // one here needs a matching removal there.
            this.MagnitudePhaseRangeAnnotationElement.BeforeDraw += OnElementBeforeDraw;
            this.MagnitudePhaseRangeAnnotationElement.AfterDraw += OnElementAfterDraw;
            // Values go straight to the element and bypass the public setters, which is why the
            // constructor repeats the setters' range checks above.
            this.MagnitudePhaseRangeAnnotationElement.StartMagnitude = startMagnitude;
            this.MagnitudePhaseRangeAnnotationElement.Magnitude = magnitude;
            this.MagnitudePhaseRangeAnnotationElement.Phase = phase;
        }

        /// <summary>
        /// The base class calls this factory to create the element that every member forwards to;
        /// the private accessor below casts Element back with as, so returning a different element
        /// type would make every forwarded call see null.
        /// </summary>
        internal override ControlElement CreateElement()
        {
            return new MagnitudePhaseRangeAnnotationElement(this);
        }

        /// <include file='XmlReferences/Annotations.xml' path='Annotations/Annotation[@name="MagnitudePhaseRangeAnnotation"]/Docs/Clone.html'/>
        public virtual object Clone()
        {
            // Cloning a disposed annotation throws before any new instance is created.
            ThrowExceptionIfDisposed();
            // The copy comes from the parameterless constructor, so it starts with null axes,
            // start magnitude 3.0, magnitude 2.0 and the element's default phase; any state the
            // element's Clone does not copy stays at these values.
            MagnitudePhaseRangeAnnotation copy = new MagnitudePhaseRangeAnnotation();
            // The source element writes its state into the copy's element, while the copy keeps
            // the draw handlers its own constructor subscribed, so events on the copy are raised
            // by the copy.
            MagnitudePhaseRangeAnnotationElement.Clone(copy.MagnitudePhaseRangeAnnotationElement);
            return copy;
        }

        /// <summary>
        /// Reads the base Element and casts it on every access instead of caching a reference; the
        /// result is null if the base holds an element of another type.
        /// </summary>
        private MagnitudePhaseRangeAnnotationElement MagnitudePhaseRangeAnnotationElement
        {
            get
            {
                return Element as MagnitudePhaseRangeAnnotationElement;
            }
        }

        #region Properties
        #region Behavior

        /// <include file='XmlReferences/Annotations.xml' path='Annotations/Annotation[@name="MagnitudePhaseRangeAnnotation"]/Properties/Center/*'/>
        [
        Editor("NationalInstruments.Internal.Design.WindowsForms.ComplexDoubleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor)),
        Description("The center of the phase range annotation."),
        Category("Behavior")
        ]
        public ComplexDouble Center
        {
            get
            {
                ThrowExceptionIfDisposed();
                return this.MagnitudePhaseRangeAnnotationElement.Center;
            }
            set
            {
                // Center is forwarded without any range check at this layer, unlike the magnitude
                // setters.
                ThrowExceptionIfDisposed();
                this.MagnitudePhaseRangeAnnotationElement.Center = value;
            }
        }

        /// <summary>
        /// The component model finds this method by its name pattern; returning false keeps the
        /// designer from persisting Center, and the element decides this from the value stored
        /// under its Center key.
        /// </summary>
        private bool ShouldSerializeCenter()
        {
            return MagnitudePhaseRangeAnnotationElement.ShouldSerializeValue(MagnitudePhaseRangeAnnotationElement.PropertyCenter);
        }

        /// <summary>
        /// The property grid's Reset command calls this by name; it restores whatever default the
        /// element keeps for the Center key.
        /// </summary>
        private void ResetCenter()
        {
            MagnitudePhaseRangeAnnotationElement.ResetValue(MagnitudePhaseRangeAnnotationElement.PropertyCenter);
        }




        /// <include file='XmlReferences/Annotations.xml' path='Annotations/Annotation[@name="MagnitudePhaseRangeAnnotation"]/Properties/StartMagnitude/*'/>
        [
        Description("The start magnitude of the magnitude range of the annotation."),
        Category("Behavior")
        ]
        public double StartMagnitude
        {
            get
            {
                ThrowExceptionIfDisposed();
                return MagnitudePhaseRangeAnnotationElement.StartMagnitude;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Same rules as the constructor; for example -0.5 fails here with a negative-value
                // error, while NaN passes this comparison (it is false) and is caught by the
                // special-value test next.
                if (value < 0.0)
                    throw ExceptionBuilder.ArgumentOutOfRangeNegative("startMagnitude");
                if (MathInternal.IsSpecialValue(value))
                    throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("startMagnitude");
                // This line runs only when both checks pass, so this setter never hands the
                // element a negative, NaN or infinite start magnitude.
                MagnitudePhaseRangeAnnotationElement.StartMagnitude = value;
            }
        }

        /// <summary>
        /// Follows the same name-based serialization pattern as Center, keyed by the element's
        /// start magnitude property.
        /// </summary>
        private bool ShouldSerializeStartMagnitude()
        {
            return MagnitudePhaseRangeAnnotationElement.ShouldSerializeValue(MagnitudePhaseRangeAnnotationElement.PropertyStartMagnitude);
        }

        private void ResetStartMagnitude()
        {
            MagnitudePhaseRangeAnnotationElement.ResetValue(MagnitudePhaseRangeAnnotationElement.PropertyStartMagnitude);
        }


        /// <include file='XmlReferences/Annotations.xml' path='Annotations/Annotation[@name="MagnitudePhaseRangeAnnotation"]/Properties/Magnitude/*'/>
        [
        Description("The magnitude range of the annotation."),
        Category("Behavior")
        ]
        public double Magnitude
        {
            get
            {
            	ThrowExceptionIfDisposed();
                  return MagnitudePhaseRangeAnnotationElement.Magnitude;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Magnitude uses the same checks as StartMagnitude, but nothing here relates the
                // two values, so any combination of non-negative finite values is accepted at this
                // layer.
                if (value < 0.0)
                    throw ExceptionBuilder.ArgumentOutOfRangeNegative("magnitude");
                if (MathInternal.IsSpecialValue(value))
                    throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("magnitude");
                MagnitudePhaseRangeAnnotationElement.Magnitude = value;
            }
        }

        /// <summary>
        /// Serialization of Magnitude is decided by the element's stored-value key, like every
        /// other property here.
        /// </summary>
        private bool ShouldSerializeMagnitude()
        {
            return MagnitudePhaseRangeAnnotationElement.ShouldSerializeValue(MagnitudePhaseRangeAnnotationElement.PropertyMagnitude);
        }

        private void ResetMagnitude()
        {
            MagnitudePhaseRangeAnnotationElement.ResetValue(MagnitudePhaseRangeAnnotationElement.PropertyMagnitude);
        }

        /// <include file='XmlReferences/Annotations.xml' path='Annotations/Annotation[@name="MagnitudePhaseRangeAnnotation"]/Properties/ArrowHeadMagnitude/*'/>
        [
        Description("The magnitude of the arrow head data point."),
        Category("Arrow")
        ]
        public double ArrowHeadMagnitude
        {
            get
            {
                ThrowExceptionIfDisposed();
                return MagnitudePhaseRangeAnnotationElement.ArrowHeadMagnitude;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // The arrow head magnitude follows the same non-negative, finite rule; it is not
                // compared with StartMagnitude or Magnitude here, so for example 10 is accepted
                // while Magnitude is 2.
                if (value < 0.0)
                    throw ExceptionBuilder.ArgumentOutOfRangeNegative("arrowHeadMagnitude");
                if (MathInternal.IsSpecialValue(value))
                    throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("arrowHeadMagnitude");
                MagnitudePhaseRangeAnnotationElement.ArrowHeadMagnitude = value;
            }
        }

        /// <summary>
        /// Lets the designer skip persisting the arrow head magnitude when the element reports it
        /// at its default.
        /// </summary>
        private bool ShouldSerializeArrowHeadMagnitude()
        {
            return MagnitudePhaseRangeAnnotationElement.ShouldSerializeValue(MagnitudePhaseRangeAnnotationElement.PropertyArrowHeadMagnitude);
        }

        private void ResetArrowHeadMagnitude()
        {
            MagnitudePhaseRangeAnnotationElement.ResetValue(MagnitudePhaseRangeAnnotationElement.PropertyArrowHeadMagnitude);
        }




        /// <include file='XmlReferences/Annotations.xml' path='Annotations/Annotation[@name="MagnitudePhaseRangeAnnotation"]/Properties/ArrowHeadDataValuePhase/*'/>
        [
        Description("The phase of the arrow head data point in degrees."),
        Category("Arrow")
        ]
        public float ArrowHeadPhase
        {
            get
            {
                ThrowExceptionIfDisposed();
                return MagnitudePhaseRangeAnnotationElement.ArrowHeadPhase;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Special values are tested first because NaN fails both comparisons below and
                // would otherwise slip through the range test.
                if (MathInternal.IsSpecialValue(value))
                    throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("arrowHeadPhase");
                // The range is inclusive at both ends: 0f and 360f pass, while 360.5f or -0.1f
                // throw a plain out-of-range error.
                if (value > 360f || value < 0f)
                    throw ExceptionBuilderBase.ArgumentOutOfRange("arrowHeadPhase");
                MagnitudePhaseRangeAnnotationElement.ArrowHeadPhase = value;
            }
        }

        /// <summary>
        /// Persistence of the arrow head phase is decided by the element's key for that property.
        /// </summary>
        private bool ShouldSerializeArrowHeadPhase()
        {
            return MagnitudePhaseRangeAnnotationElement.ShouldSerializeValue(MagnitudePhaseRangeAnnotationElement.PropertyArrowHeadPhase);
        }

        private void ResetArrowHeadPhase()
        {
            MagnitudePhaseRangeAnnotationElement.ResetValue(MagnitudePhaseRangeAnnotationElement.PropertyArrowHeadPhase);
        }




        /// <include file='XmlReferences/Annotations.xml' path='Annotations/Annotation[@name="MagnitudePhaseRangeAnnotation"]/Properties/Phase/*'/>
        [
        Description("The Arc that represents the phase range of the annotation."),
        Category("Behavior")
        ]
        public Arc Phase
        {
            get
            {
                ThrowExceptionIfDisposed();
                return MagnitudePhaseRangeAnnotationElement.Phase;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Null is rejected, so the element keeps holding an Arc after construction.
                if (value == null)
                    throw ExceptionBuilderBase.ArgumentNull("value");
                MagnitudePhaseRangeAnnotationElement.Phase = value;
            }
        }

        /// <summary>
        /// Lets the designer skip persisting Phase when the element reports it unchanged from its
        /// default.
        /// </summary>
        private bool ShouldSerializePhase()
        {
            return MagnitudePhaseRangeAnnotationElement.ShouldSerializeValue(MagnitudePhaseRangeAnnotationElement.PropertyPhase);
        }

        private void ResetPhase()
        {
            MagnitudePhaseRangeAnnotationElement.ResetValue(MagnitudePhaseRangeAnnotationElement.PropertyPhase);
        }
        #endregion

        #region Appearance

        /// <include file='XmlReferences/Annotations.xml' path='Annotations/Annotation[@name="MagnitudePhaseRangeAnnotation"]/Properties/AutoHide/*'/>
        [
        Description("A value indicating if the annotation is hidden when the range of interest is not located inside the plot area bounds."),
        Category("Appearance"),
        RefreshProperties(RefreshProperties.Repaint)
        ]
        public bool AutoHide
        {
            get
            {
            	ThrowExceptionIfDisposed();
                return MagnitudePhaseRangeAnnotationElement.AutoHide;
            }
            set
            {
            	ThrowExceptionIfDisposed();
                // No validation applies to a bool; the Repaint attribute on this property makes
                // the property grid redraw after the value changes.
                MagnitudePhaseRangeAnnotationElement.AutoHide = value;
            }
        }

        private bool ShouldSerializeAutoHide()
        {
            return MagnitudePhaseRangeAnnotationElement.ShouldSerializeValue(MagnitudePhaseRangeAnnotationElement.PropertyAutoHide);
        }

        private void ResetAutoHide()
        {
            MagnitudePhaseRangeAnnotationElement.ResetValue(MagnitudePhaseRangeAnnotationElement.PropertyAutoHide);
        }
 
        /// <include file='XmlReferences/Annotations.xml' path='Annotations/Annotation[@name="MagnitudePhaseRangeAnnotation"]/Properties/RangeFillColor/*'/>
        [
        Description("The color used to fill the range area."),
        Category("Range"),
        RefreshProperties(RefreshProperties.Repaint)
        ]
        public Color RangeFillColor
        {
            get
            {
                ThrowExceptionIfDisposed();
                return MagnitudePhaseRangeAnnotationElement.RangeFillColor;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Color is a struct, so no null check is needed, unlike the style properties; the
                // value is forwarded as is.
                MagnitudePhaseRangeAnnotationElement.RangeFillColor = value;
            }
        }

        private bool ShouldSerializeRangeFillColor()
        {
            return MagnitudePhaseRangeAnnotationElement.ShouldSerializeValue(MagnitudePhaseRangeAnnotationElement.PropertyRangeFillColor);
        }

        private void ResetRangeFillColor()
        {
            MagnitudePhaseRangeAnnotationElement.ResetValue(MagnitudePhaseRangeAnnotationElement.PropertyRangeFillColor);
        }


        /// <include file='XmlReferences/Annotations.xml' path='Annotations/Annotation[@name="MagnitudePhaseRangeAnnotation"]/Properties/RangeFillStyle/*'/>
        [
        Editor("NationalInstruments.UI.Internal.Design.MagnitudePhaseRangeAnnotationRangeFillStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor)),
        Description("The style used to draw the fill color of the range area."),
        Category("Range"),
        RefreshProperties(RefreshProperties.Repaint)
        ]
        public FillStyle RangeFillStyle
        {
            get
            {
                ThrowExceptionIfDisposed();
                return MagnitudePhaseRangeAnnotationElement.RangeFillStyle;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // A null fill style is rejected before the element sees it, so drawing code
                // reading RangeFillStyle from the element is never given null by this setter.
                if (value == null)
                    throw ExceptionBuilderBase.ArgumentNull("value");
                MagnitudePhaseRangeAnnotationElement.RangeFillStyle = value;
            }
        }

        private bool ShouldSerializeRangeFillStyle()
        {
            return MagnitudePhaseRangeAnnotationElement.ShouldSerializeValue(MagnitudePhaseRangeAnnotationElement.PropertyRangeFillStyle);
        }

        private void ResetRangeFillStyle()
        {
            MagnitudePhaseRangeAnnotationElement.ResetValue(MagnitudePhaseRangeAnnotationElement.PropertyRangeFillStyle);
        }

        /// <include file='XmlReferences/Annotations.xml' path='Annotations/Annotation[@name="MagnitudePhaseRangeAnnotation"]/Properties/RangeLineColor/*'/>
        [
        Description("The color of the line that borders the range area."),
        Category("Range"),
        RefreshProperties(RefreshProperties.Repaint)
        ]
        public Color RangeLineColor
        {
            get
            {
                ThrowExceptionIfDisposed();
                return MagnitudePhaseRangeAnnotationElement.RangeLineColor;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Forwarded without checks, like RangeFillColor.
                MagnitudePhaseRangeAnnotationElement.RangeLineColor = value;
            }
        }

        private bool ShouldSerializeRangeLineColor()
        {
            return MagnitudePhaseRangeAnnotationElement.ShouldSerializeValue(MagnitudePhaseRangeAnnotationElement.PropertyRangeLineColor);
        }

        private void ResetRangeLineColor()
        {
            MagnitudePhaseRangeAnnotationElement.ResetValue(MagnitudePhaseRangeAnnotationElement.PropertyRangeLineColor);
        }


        /// <include file='XmlReferences/Annotations.xml' path='Annotations/Annotation[@name="MagnitudePhaseRangeAnnotation"]/Properties/RangeLineStyle/*'/>
        [
        Editor("NationalInstruments.UI.Internal.Design.MagnitudePhaseRangeAnnotationRangeLineStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor)),
        Description("The style of the line that borders the range area."),
        Category("Range"),
        RefreshProperties(RefreshProperties.Repaint)
        ]
        public LineStyle RangeLineStyle
        {
            get
            {
                ThrowExceptionIfDisposed();
                return MagnitudePhaseRangeAnnotationElement.RangeLineStyle;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Same null rule as RangeFillStyle, applied to the border line style.
                if (value == null)
                    throw ExceptionBuilderBase.ArgumentNull("value");
                MagnitudePhaseRangeAnnotationElement.RangeLineStyle = value;
            }
        }

        private bool ShouldSerializeRangeLineStyle()
        {
            return MagnitudePhaseRangeAnnotationElement.ShouldSerializeValue(MagnitudePhaseRangeAnnotationElement.PropertyRangeLineStyle);
        }

        private void ResetRangeLineStyle()
        {
            MagnitudePhaseRangeAnnotationElement.ResetValue(MagnitudePhaseRangeAnnotationElement.PropertyRangeLineStyle);
        }

        /// <include file='XmlReferences/Annotations.xml' path='Annotations/Annotation[@name="MagnitudePhaseRangeAnnotation"]/Properties/RangeLineWidth/*'/>
        [
        Description("The width of the line that borders the range area."),
        Category("Range")
        ]
        public float RangeLineWidth
        {
            get
            {
            	ThrowExceptionIfDisposed();
                return MagnitudePhaseRangeAnnotationElement.RangeLineWidth;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Zero and negatives, including negative infinity, get the line-width specific
                // error; for example 0f throws here while 0.5f passes.
                if (value <= 0)
                    throw ExceptionBuilder.LineWidthOutOfRange("value");
                // NaN compares false against 0 and so passes the first test, and positive infinity
                // is greater than 0; this check catches both before the element sees them.
                if (float.IsNaN(value) || float.IsNegativeInfinity(value) || float.IsPositiveInfinity(value))
                    throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
                MagnitudePhaseRangeAnnotationElement.RangeLineWidth = value;
            }
        }

        /// <summary>
        /// Lets the designer skip persisting the line width when the element reports it at its
        /// default.
        /// </summary>
        private bool ShouldSerializeRangeLineWidth()
        {
            return MagnitudePhaseRangeAnnotationElement.ShouldSerializeValue(MagnitudePhaseRangeAnnotationElement.PropertyRangeLineWidth);
        }

        private void ResetRangeLineWidth()
        {
            MagnitudePhaseRangeAnnotationElement.ResetValue(MagnitudePhaseRangeAnnotationElement.PropertyRangeLineWidth);
        }

        /// <include file='XmlReferences/Annotations.xml' path='Annotations/Annotation[@name="MagnitudePhaseRangeAnnotation"]/Properties/RangeZOrder/*'/>
        [
        Description("A value indicating if the range area is drawn above or below all plots."),
        Category("Range")
        ]
        public AnnotationZOrder RangeZOrder
        {
            get
            {
            	ThrowExceptionIfDisposed();
                return MagnitudePhaseRangeAnnotationElement.RangeZOrder;
            }
            set
            {
            	ThrowExceptionIfDisposed();
                // Any int can be cast to the enum, so IsDefined rejects values such as
                // (AnnotationZOrder)99 that match no named member before they reach the element.
                if (!Enum.IsDefined(typeof(AnnotationZOrder), value))
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value,
                        typeof(AnnotationZOrder));
                MagnitudePhaseRangeAnnotationElement.RangeZOrder = value;
            }
        }

        /// <summary>
        /// Persistence of the z-order is decided by the element's key for this property.
        /// </summary>
        private bool ShouldSerializeRangeZOrder()
        {
            return MagnitudePhaseRangeAnnotationElement.ShouldSerializeValue(MagnitudePhaseRangeAnnotationElement.PropertyRangeZOrder);
        }

        private void ResetRangeZOrder()
        {
            MagnitudePhaseRangeAnnotationElement.ResetValue(MagnitudePhaseRangeAnnotationElement.PropertyRangeZOrder);
        }
        #endregion

        #region Arrow

        /// <include file='XmlReferences/Annotations.xml' path='Annotations/Annotation[@name="MagnitudePhaseRangeAnnotation"]/Properties/ArrowHeadPosition/*'/>
        [
        Description("The position of the arrow head."),
        Category("Arrow")
        ]
        public ComplexArrowHeadPosition ArrowHeadPosition
        {
            get
            {
                ThrowExceptionIfDisposed();
                return MagnitudePhaseRangeAnnotationElement.ArrowHeadPosition;
            }
            set
            {
            	ThrowExceptionIfDisposed();
                // Same guard as RangeZOrder: a cast integer with no named ComplexArrowHeadPosition
                // member is rejected with an invalid-enum error that reports its numeric value.
                if (!Enum.IsDefined(typeof(ComplexArrowHeadPosition), value))
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value,
                        typeof(ComplexArrowHeadPosition));
                MagnitudePhaseRangeAnnotationElement.ArrowHeadPosition = value;
            }
        }

        /// <summary>
        /// Lets the designer skip persisting the arrow head position when the element reports it
        /// unchanged.
        /// </summary>
        private bool ShouldSerializeArrowHeadPosition()
        {
            return MagnitudePhaseRangeAnnotationElement.ShouldSerializeValue(MagnitudePhaseRangeAnnotationElement.PropertyArrowHeadPosition);
        }

        private void ResetArrowHeadPosition()
        {
            MagnitudePhaseRangeAnnotationElement.ResetValue(MagnitudePhaseRangeAnnotationElement.PropertyArrowHeadPosition);
        }
        #endregion

        #region ToolTip
        /// <include file='XmlReferences/Annotations.xml' path='Annotations/Annotation[@name="MagnitudePhaseRangeAnnotation"]/Properties/ToolTipMagnitudeFormat/*'/>
        [
        ControlType(ControlType.WindowsForms),
        Description("The format string used to format the magnitude data value displayed in the tooltip."),
        Category("Behavior")
        ]
        public FormatString ToolTipMagnitudeFormat
        {
            get
            {
            	ThrowExceptionIfDisposed();
                return MagnitudePhaseRangeAnnotationElement.ToolTipMagnitudeFormat;
            }
            set
            {
            	ThrowExceptionIfDisposed();
                // A null format is rejected, so the element always has a format to apply to the
                // magnitude shown in the tooltip.
                if (value == null)
                    throw ExceptionBuilderBase.ArgumentNull("toolTipMagnitudeFormat");
                MagnitudePhaseRangeAnnotationElement.ToolTipMagnitudeFormat = value;
            }
        }

        /// <summary>
        /// Lets the designer skip persisting the magnitude format when the element reports it at
        /// its default.
        /// </summary>
        private bool ShouldSerializeToolTipMagnitudeFormat()
        {
            return MagnitudePhaseRangeAnnotationElement.ShouldSerializeValue(MagnitudePhaseRangeAnnotationElement.PropertyToolTipMagnitudeFormat);
        }

        private void ResetToolTipMagnitudeFormat()
        {
            MagnitudePhaseRangeAnnotationElement.ResetValue(MagnitudePhaseRangeAnnotationElement.PropertyToolTipMagnitudeFormat);
        }
        
        /// <include file='XmlReferences/Annotations.xml' path='Annotations/Annotation[@name="MagnitudePhaseRangeAnnotation"]/Properties/ToolTipPhaseFormat/*'/>
        [
        ControlType(ControlType.WindowsForms),
        Description("The format string used to format the phase data value displayed in the tooltip."),
        Category("Behavior")
        ]
        public FormatString ToolTipPhaseFormat
        {
            get
            {
            	ThrowExceptionIfDisposed();
                return MagnitudePhaseRangeAnnotationElement.ToolTipPhaseFormat;
            }
            set
            {
            	ThrowExceptionIfDisposed();
                // Same null rule as the magnitude format, applied to the phase part of the
                // tooltip.
                if (value == null)
                    throw ExceptionBuilderBase.ArgumentNull("toolTipPhaseFormat");
                MagnitudePhaseRangeAnnotationElement.ToolTipPhaseFormat = value;
            }
        }

        /// <summary>
        /// Lets the designer skip persisting the phase format when the element reports it at its
        /// default.
        /// </summary>
        private bool ShouldSerializeToolTipPhaseFormat()
        {
            return MagnitudePhaseRangeAnnotationElement.ShouldSerializeValue(MagnitudePhaseRangeAnnotationElement.PropertyToolTipPhaseFormat);
        }

        private void ResetToolTipPhaseFormat()
        {
        	MagnitudePhaseRangeAnnotationElement.ResetValue(MagnitudePhaseRangeAnnotationElement.PropertyToolTipPhaseFormat);
        }
        #endregion
        #endregion

        /// <include file='XmlReferences/Annotations.xml' path='Annotations/Annotation[@name="MagnitudePhaseRangeAnnotation"]/Methods/FormatDataToolTip/*'/>
        public string FormatDataToolTip(double startMagnitude, double magnitude, Arc phase)
        {
            // Formats the values passed in, not the annotation's current ones, and skips the range
            // and null checks the properties apply, so any handling of negative, special or null
            // input is left to the element.
            ThrowExceptionIfDisposed();
            return MagnitudePhaseRangeAnnotationElement.FormatDataToolTip(startMagnitude, magnitude, phase);
        }

        /// <summary>
        /// Releases all unmanaged and managed resources used by the <see cref="MagnitudePhaseRangeAnnotation"/>.
        /// </summary>
        /// <param name="disposing">
        /// <see langword="true"/> to release both managed and unmanaged resources; <see langword="false"/> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Handler removal belongs to the managed cleanup path only; on a finalizer call
            // (disposing false) this block is skipped and only the base cleanup runs.
            if (disposing)
            {
                // IsDisposed is read under the lock, so once it reports true, later Dispose calls
                // skip the unsubscription and do not touch the element's events again.
                lock (this)
                {
                    if (!IsDisposed)
                    {
                        MagnitudePhaseRangeAnnotationElement.BeforeDraw -= OnElementBeforeDraw;
                        MagnitudePhaseRangeAnnotationElement.AfterDraw -= OnElementAfterDraw;
                    }
                }
            }
            // Base cleanup runs on both paths and runs last, so the element is still reached
            // through Element while the handlers above are removed.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Raises the <see cref="MagnitudePhaseRangeAnnotation.BeforeDraw"/> event.
        /// </summary>
        /// <param name="e">
        /// A <see cref="BeforeDrawMagnitudePhaseRangeAnnotationEventArgs"/> that contains the event data.
        /// </param>
        protected virtual void OnBeforeDraw(BeforeDrawMagnitudePhaseRangeAnnotationEventArgs e)
        {
            // Raises through the base event store under ControlElement.EventBeforeDraw, the same
            // key the BeforeDraw accessors register with; a subclass override that does not call
            // this suppresses the event for all subscribers.
            ThrowExceptionIfDisposed();
            RaiseEvent(ControlElement.EventBeforeDraw, e);
        }

        /// <summary>
        /// Adapts the element's generic notification into the typed event: it wraps the graphics,
        /// bounds, cancel flag and draw arguments in
        /// BeforeDrawMagnitudePhaseRangeAnnotationEventArgs, raises it, and copies back the result.
        /// </summary>
        private void OnElementBeforeDraw(object sender, ControlElementDrawEventArgs e)
        {
            ComplexAnnotation annotation = e.Element.Object as ComplexAnnotation;
            // Graphics.Transform returns a new Matrix on each read, so it is wrapped in using to
            // release it once its offsets have been read.
            using (System.Drawing.Drawing2D.Matrix transform = e.Graphics.Transform)
                annotation.GetBounds().Offset((int)-transform.OffsetX, (int)-transform.OffsetY);

            // The as cast yields null when the notification carries draw arguments of another
            // type, and the event arguments are then built with null.
            MagnitudePhaseRangeAnnotationDrawArgs args = e.Object as MagnitudePhaseRangeAnnotationDrawArgs;
            BeforeDrawMagnitudePhaseRangeAnnotationEventArgs evArgs =
                new BeforeDrawMagnitudePhaseRangeAnnotationEventArgs(e.Graphics, e.Bounds, e.Cancel, args);
            OnBeforeDraw(evArgs);
            // The subscriber's decision is copied back onto the element's event arguments, so a
            // cancellation set in a BeforeDraw handler reaches the code that raised the
            // notification.
            e.Cancel = evArgs.Cancel;
        }

        /// <summary>
        /// Raises the <see cref="MagnitudePhaseRangeAnnotation.AfterDraw"/> event.
        /// </summary>
        /// <param name="e">
        /// A <see cref="AfterDrawMagnitudePhaseRangeAnnotationEventArgs"/> that contains the event data.
        /// </param>
        protected virtual void OnAfterDraw(AfterDrawMagnitudePhaseRangeAnnotationEventArgs e)
        {
            // Uses the same event store as OnBeforeDraw, keyed by ControlElement.EventAfterDraw,
            // and throws if the annotation is already disposed.
            ThrowExceptionIfDisposed();
            RaiseEvent(ControlElement.EventAfterDraw, e);
        }

        /// <summary>
        /// Mirrors the before-draw adapter, but the after-draw arguments carry no cancel flag, so
        /// nothing is copied back to the element's notification.
        /// </summary>
        private void OnElementAfterDraw(object sender, ControlElementDrawEventArgs e)
        {
            ComplexAnnotation annotation = e.Element.Object as ComplexAnnotation;
            using (System.Drawing.Drawing2D.Matrix transform = e.Graphics.Transform)
                annotation.GetBounds().Offset((int)-transform.OffsetX, (int)-transform.OffsetY);

            MagnitudePhaseRangeAnnotationDrawArgs args = e.Object as MagnitudePhaseRangeAnnotationDrawArgs;
            OnAfterDraw(new AfterDrawMagnitudePhaseRangeAnnotationEventArgs(e.Graphics,
                e.Bounds, args));
        }

        /// <include file='XmlReferences/Annotations.xml' path='Annotations/Annotation[@name="MagnitudePhaseRangeAnnotation"]/Events/BeforeDraw/*'/>
        [Category("Appearance"),
        Description("Occurs before the range annotation is drawn.")]
        public event BeforeDrawMagnitudePhaseRangeAnnotationEventHandler BeforeDraw
        {
            add
            {
                // Handlers live in the base event store under the key OnBeforeDraw raises, not in
                // a field of this class, so registering here is what makes OnBeforeDraw reach
                // them.
                AddEventHandler(ControlElement.EventBeforeDraw, value);
            }
            remove
            {
                RemoveEventHandler(ControlElement.EventBeforeDraw, value);
            }
        }

        /// <include file='XmlReferences/Annotations.xml' path='Annotations/Annotation[@name="MagnitudePhaseRangeAnnotation"]/Events/AfterDraw/*'/>
        [Category("Appearance"),
        Description("Occurs after the range annotation has been drawn.")]
        public event AfterDrawMagnitudePhaseRangeAnnotationEventHandler AfterDraw
        {
            add
            {
                // Registers under ControlElement.EventAfterDraw, the key OnAfterDraw raises, so
                // removal must use the same key for a handler to stop receiving calls.
                AddEventHandler(ControlElement.EventAfterDraw, value);
            }
            remove
            {
                RemoveEventHandler(ControlElement.EventAfterDraw, value);
            }
        }
    }
}
