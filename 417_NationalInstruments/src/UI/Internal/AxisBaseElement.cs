using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
    //Axis
    /// <summary>Adds characteristics specific to axes to <see cref="ScaleElement"/>. Add characteristics that
    /// are not specific to axes to <see cref="ScaleElement"/>.</summary>
    internal class AxisBaseElement : ScaleElement
    {
        /// <summary>A member of <see cref="AxisScaler.AutoScaleLoose"/>.</summary>
        private static readonly AxisScaler defaultMode = AxisScaler.AutoScaleLoose;
        /// <summary>The default <see cref="AxisMode"/> of <see cref="LightWorldAxisMode"/>.</summary>
        public const AxisMode DefaultLightWorldAxisMode = AxisMode.AutoScaleLoose;
        /// <summary>A member of <see cref="LineStyle.Solid"/>.</summary>
        private static readonly LineStyle DefaultOriginLineStyle = LineStyle.Solid;
        /// <summary>The default color of the origin line.</summary>
        private static readonly Color DefaultOriginLineColor = Color.FromArgb(0, 102, 0);
        /// <summary>Whether to display an origin line by default.</summary>
        private const bool DefaultShowOriginLine = false;
        /// <summary>The default width of the origin line.</summary>
        private const float DefaultOriginLineWidth = 1.0f;
        /// <summary>The default spacing of minor divisions.</summary>
        private const float DefaultAutoSpacingMinorInterval = 0.0f;

        /// <summary>The scaling mode of the axis.</summary>
        private AxisScaler scale = defaultMode;
        /// <summary>Axis-specific spacing of major divisions in data space.</summary>
        protected double _autoSpacingMajorInterval;
        /// <summary>The LightWorld mode of the axis.</summary>
        private AxisMode lightWorldAxisMode = DefaultLightWorldAxisMode;
        /// <summary>Whether to display an origin line at 0.0</summary>
        private bool showOriginLine = DefaultShowOriginLine;
        /// <summary>The style of the origin line.</summary>
        private LineStyle originLineStyle = DefaultOriginLineStyle;
        /// <summary>The color of the origin line.</summary>
        private Color originLineColor = DefaultOriginLineColor;
        /// <summary>The width of the origin line.</summary>
        private float originLineWidth = DefaultOriginLineWidth;

        /// <summary>Identifies the <see cref="OriginLineAppearanceChanged"/> event.</summary>
        public static readonly object EventOriginLineAppearanceChanged = new object();
        /// <summary>Identifies the <see cref="AxisBaseElement.Mode"/>.</summary>
        public static readonly PropertyKey PropertyMode = new PropertyKey("Mode");
        /// <summary>Identifies the <see cref="AxisBaseElement.OriginLineVisible"/>.</summary>
        public static readonly PropertyKey PropertyOriginLineVisible = new PropertyKey("OriginLineVisible");
        /// <summary>Identifies the <see cref="AxisBaseElement.OriginLineStyle"/>.</summary>
        public static readonly PropertyKey PropertyOriginLineStyle = new PropertyKey("OriginLineStyle");
        /// <summary>Identifies the <see cref="AxisBaseElement.OriginLineColor"/>.</summary>
        public static readonly PropertyKey PropertyOriginLineColor = new PropertyKey("OriginLineColor");
        /// <summary>Identifies the <see cref="AxisBaseElement.OriginLineWidth"/>.</summary>
        public static readonly PropertyKey PropertyOriginLineWidth = new PropertyKey("OriginLineWidth");
        /// <summary>Identifies the <see cref="AutoSpacingMajorInterval"/>.</summary>
        public static readonly PropertyKey PropertyAutoSpacingMajorInterval = new PropertyKey("AutoSpacingMajorInterval");
        /// <summary>Identifies the <see cref="AutoSpacingMinorInterval"/>.</summary>
        public static readonly PropertyKey PropertyAutoSpacingMinorInterval = new PropertyKey("AutoSpacingMinorInterval");

        /// <summary>Initializes a new instance of the <see cref="AxisBaseElement"/> class that is a child
        /// of <see cref="ControlElement.Empty"/>.</summary>
        /// <param name="obj">The object passed on to the base element.</param>
        public AxisBaseElement(object obj) :
            this(ControlElement.Empty, obj)
        {}

        /// <summary>Initializes a new instance of the <see cref="AxisBaseElement"/> class with the specified
        /// parent.</summary>
        /// <param name="parent">The object to use as the element's parent.</param>
        /// <param name="obj">The object passed on to the base element.</param>
        public AxisBaseElement(ControlElement parent, object obj) :
            base(parent, obj)
        {}

        #region Public Properties
        /// <summary>Gets or sets whether to display an origin line.</summary>
        public bool OriginLineVisible
        {
            get
            {
                return showOriginLine;
            }

            set
            {
                // Events are raised only on a real change, so assigning the current value notifies
                // no one. The appearance event is raised before the property-change notification.
                if(value != showOriginLine)
                {
                    showOriginLine = value;
                    OnOriginLineAppearanceChanged();
                    OnPropertyChanged(PropertyOriginLineVisible);
                }
            }
        }

        /// <summary>Gets or sets the axis spacing between adjacent major divisions
        /// on the axis.</summary>
        public double AutoSpacingMajorInterval
        {
            get
            {
                return _autoSpacingMajorInterval;
            }

            set
            {
                if(_autoSpacingMajorInterval != value)
                {
                    // The minor interval is derived from this value, so listeners of both
                    // properties are notified.
                    _autoSpacingMajorInterval = value;
                    OnPropertyChanged(PropertyAutoSpacingMajorInterval);
                    OnPropertyChanged(PropertyAutoSpacingMinorInterval);
                }
            }
        }

        /// <summary>Gets the axis spacing between adjacent minor divisions on the axis, derived from
        /// <see cref="AutoSpacingMajorInterval"/> and <see cref="ScaleElement.AutoMinorDivisionFrequency"/>.</summary>
        public double AutoSpacingMinorInterval
        {
            get
            {
                // Each major division is split into frequency + 1 parts. For example, a major
                // interval of 10 with a frequency of 4 gives 10 / 5 = 2.
                return AutoSpacingMajorInterval / (AutoMinorDivisionFrequency + 1);
            }
        }

        /// <summary>Callback for when <see cref="ScaleElement.AutoMinorDivisionFrequency"/> has changed.</summary>
        protected override void OnAutoMinorDivisionFrequencyChanged()
        {
            // The minor interval has no field of its own, so a change in frequency must be
            // reported here for listeners to see the new derived value.
            OnPropertyChanged(PropertyAutoSpacingMinorInterval);
        }

        /// <summary>Gets or sets the origin line's line style.</summary>
        public LineStyle OriginLineStyle
        {
            get
            {
                return originLineStyle;
            }

            set
            {
                // Same rule as the other origin-line setters: the appearance event is raised
                // first, then the property change, and only when the value differs.
                if(originLineStyle != value)
                {
                    originLineStyle = value;
                    OnOriginLineAppearanceChanged();
                    OnPropertyChanged(PropertyOriginLineStyle);
                }
            }
        }

        /// <summary>Gets or sets the origin line's color.</summary>
        public Color OriginLineColor
        {
            get
            {
                return originLineColor;
            }

            set
            {
                if(originLineColor != value)
                {
                    originLineColor = value;
                    OnOriginLineAppearanceChanged();
                    OnPropertyChanged(PropertyOriginLineColor);
                }
            }
        }

        /// <summary>Gets or sets the origin line's width, in pixels.</summary>
        public float OriginLineWidth
        {
            get
            {
                return originLineWidth;
            }

            set
            {
                if(originLineWidth != value)
                {
                    originLineWidth = value;
                    OnOriginLineAppearanceChanged();
                    OnPropertyChanged(PropertyOriginLineWidth);
                }
            }
        }

        /// <summary>Gets or sets the scaling mode of the axis.</summary>
        public virtual AxisScaler Mode
        {
            get
            {
                return scale;
            }

            set
            {
                // Only the property change is raised here. The origin line is unaffected by the
                // scaling mode.
                if(scale != value)
                {
                    scale = value;
                    OnPropertyChanged(PropertyMode);
                }
            }
        }

        /// <summary>Gets or sets the LightWorld mode of the axis. Setting this property sets <see cref="Mode"/>
        /// to the appropriate value.</summary>
        public virtual AxisMode LightWorldAxisMode
        {
            get
            {
                return lightWorldAxisMode;
            }

            set
            {
                // The switch runs only on a change. Mode is set through its property, so its own
                // change notification also fires, or does not fire if the mapped value already
                // matches.
                if(lightWorldAxisMode != value)
                {
                    lightWorldAxisMode = value;
                    // Each AxisMode maps to the AxisScaler member of the same name. For an
                    // unlisted value Mode keeps its previous value while lightWorldAxisMode still
                    // takes the new one.
                    switch(lightWorldAxisMode)
                    {
                        case AxisMode.AutoScaleLoose:
                            Mode = AxisScaler.AutoScaleLoose;
                            break;
                        case AxisMode.AutoScaleExact:
                            Mode = AxisScaler.AutoScaleExact;
                            break;
                        case AxisMode.Fixed:
                            Mode = AxisScaler.Fixed;
                            break;
                        case AxisMode.ScopeChart:
                            Mode = AxisScaler.ScopeChart;
                            break;
                        case AxisMode.StripChart:
                            Mode = AxisScaler.StripChart;
                            break;
                        case AxisMode.AutoScaleVisibleLoose:
                            Mode = AxisScaler.AutoScaleVisibleLoose;
                            break;
                        case AxisMode.AutoScaleVisibleExact:
                            Mode = AxisScaler.AutoScaleVisibleExact;
                            break;
                        default: break;
                    }
                }
            }
        }
        #endregion

        #region Public Methods

        /// <summary>copy this object's properties to the instance referenced by
        /// <paramref name="cloneCopy"/></summary>
        /// <param name="cloneCopy">Instance of <see cref="ControlElement"/> that is to receive
        /// this objects properties.</param>
        protected override void CopyTo(ControlElement cloneCopy)
        {
            // The base copies its own state first. This method then overwrites only the axis
            // fields listed below.
            base.CopyTo(cloneCopy);
            // cloneCopy must be an AxisBaseElement or the cast yields null and the next line
            // throws.
            AxisBaseElement asAxis = cloneCopy as AxisBaseElement;
            // Fields are assigned directly, so the clone raises no change events while being
            // filled.
            asAxis.scale = scale;
            asAxis.lightWorldAxisMode = lightWorldAxisMode;
            asAxis.originLineColor = originLineColor;
            asAxis.originLineStyle = originLineStyle;
            asAxis.showOriginLine = showOriginLine;
            asAxis.originLineWidth = originLineWidth;
        }

        /// <summary>
        /// Returns whether a property's value has changed from the default.
        /// </summary>
        /// <param name="propertyKey">The property of interest.</param>
        /// <returns>true if the property's value has changed from the default; otherwise, false.</returns>
        public override bool ShouldSerializeValue(object propertyKey)
        {
            // Keys are compared by reference against the static PropertyKey instances. Mode is
            // judged by lightWorldAxisMode rather than scale, since that is the value whose setter
            // drives Mode.
            if(propertyKey == PropertyMode)
                return (lightWorldAxisMode != DefaultLightWorldAxisMode);
            else if(propertyKey == PropertyOriginLineVisible)
                return showOriginLine;
            else if(propertyKey == PropertyOriginLineStyle)
                return originLineStyle != DefaultOriginLineStyle;
            else if(propertyKey == PropertyOriginLineColor)
                return originLineColor != DefaultOriginLineColor;
            else if(propertyKey == PropertyOriginLineWidth)
                return originLineWidth != DefaultOriginLineWidth;
            else
                return base.ShouldSerializeValue(propertyKey);
        }

        /// <summary>
        /// Resets the value of a property.
        /// </summary>
        /// <param name="propertyKey">The property of interest.</param>
        public override void ResetValue(object propertyKey)
        {
            // Mode is reset through the LightWorldAxisMode property so that Mode is remapped and
            // notifications fire. The origin-line fields below are set directly and raise no
            // events.
            if(propertyKey == PropertyMode)
                LightWorldAxisMode = DefaultLightWorldAxisMode;
            else if(propertyKey == PropertyOriginLineVisible)
                showOriginLine = DefaultShowOriginLine;
            else if(propertyKey == PropertyOriginLineStyle)
                originLineStyle = DefaultOriginLineStyle;
            else if(propertyKey == PropertyOriginLineColor)
                originLineColor = DefaultOriginLineColor;
            else if(propertyKey == PropertyOriginLineWidth)
                originLineWidth = DefaultOriginLineWidth;
            else
                base.ResetValue(propertyKey);
        }
        #endregion

        #region Event Accessors and Invokers

        /// <summary>Raises the <see cref="OriginLineAppearanceChanged"/> event with
        /// <paramref name="sender"/> and <paramref name="e"/>.</summary>
        protected virtual void OnOriginLineAppearanceChanged(object sender, ControlElementEventArgs e)
        {
            // Handlers are kept in the shared Events store under the static key. The result is
            // null when nothing has subscribed.
            ControlElementEventHandler eventHandler = (ControlElementEventHandler) Events[EventOriginLineAppearanceChanged];
            if(eventHandler != null)
                eventHandler(sender, e);
        }

        /// <summary>Raises the <see cref="OriginLineAppearanceChanged"/> event with the default values.</summary>
        public void OnOriginLineAppearanceChanged()
        {
            // The element itself is both sender and event argument.
            OnOriginLineAppearanceChanged(this, new ControlElementEventArgs(this));
        }

        /// <summary>Raised when the visibility, line style, color or width
        /// of the origin line has changed.</summary>
        public event ControlElementEventHandler OriginLineAppearanceChanged
        {
            add
            {
                // Subscriptions go into the Events store under the same key that the raiser reads.
                AddEventHandler(EventOriginLineAppearanceChanged, value);
            }

            remove
            {
                RemoveEventHandler(EventOriginLineAppearanceChanged, value);
            }
        }
        #endregion
        
        /// <summary>Gets the drawing information to draw the origin line. This object is drawing library agnostic.</summary>
        public OriginLineDrawingInfo GetOriginLineDrawingInfo()
        {
            // An origin line is produced only when 0.0 lies inside the range, inclusive at both
            // ends. A logarithmic scale is excluded, and null means there is nothing to draw.
            if(0.0 >= Range.Minimum && 0.0 <= Range.Maximum && ScaleType != ScaleType.Logarithmic)
            {
                // 0.0 is converted to a device coordinate on this axis, and that coordinate is
                // passed on as the line's Y position.
                double deviceOriginY = GetDeviceTickValue(0.0);
                return new OriginLineDrawingInfo(OriginLineVisible, OriginLineStyle, OriginLineColor,
                    OriginLineWidth, (float) deviceOriginY);
            }
            else
                return null;
        }
    }
}
