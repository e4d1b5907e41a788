namespace NationalInstruments.UI.Internal
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using NationalInstruments.Restricted;

    // Represents a color scale that maps data values to colors along an axis.
    internal class ColorScaleElement : AxisElement
    {
        #region Declarations
        // default baseline width
        private const int DefaultBaseLineWidth = 1;
        // default border styles of chart
        private static readonly Border DefaultBorder = Border.None;
        // default minimum width of the color scale
        private const int DefaultMinimumWidth = 0;
        // default minimum height of the color scale
        private const int DefaultMinimumHeight = 0;
        // default position of the color scale on the graph
        private static readonly ColorScalePosition DefaultColorScalePosition = ColorScalePosition.Right;
        // default color for the low value of scale
        internal static readonly Color DefaultLowColor = Color.Black;
        // default color for the high value of the scale
        internal static readonly Color DefaultHighColor = Color.White;
        // default color scale minmum and maximum scaling mode when in light world
        private static readonly ColorScaleScaler DefaultColorScaleScaler = ColorScaleScaler.Fixed;
        // default color scale in light world mode
        public const ColorScaleMode DefaultLightWorldColorScaleMode = ColorScaleMode.Fixed;
        // default interpolate color maping
        private const bool DefaultInterpolateColor = true;

        public static readonly PropertyKey PropertyHighColor = new PropertyKey("HighColor");
        public static readonly PropertyKey PropertyLowColor = new PropertyKey("LowColor");
        public static readonly PropertyKey PropertyInterpolateColor = new PropertyKey("InterpolateColor");
        public static readonly PropertyKey PropertyMinimumHeight = new PropertyKey("MinimumHeight");
        public static readonly PropertyKey PropertyMinimumWidth = new PropertyKey("MinimumWidth");
        public static readonly PropertyKey PropertyColorMap = new PropertyKey("ColorMap");
        public static readonly PropertyKey PropertyLeftCaptionOrientation = new PropertyKey("LeftCaptionOrientation");
        public static readonly PropertyKey PropertyRightCaptionOrientation = new PropertyKey("RightCaptionOrientation");

        // color scale position
        private ColorScalePosition _position;
        // general colormap for all of the color scale
        private IntensityColorMap _colorMap;
        // stores the final colormap that we use for rendering
        private IntensityColorMap _finalColorMap;
        // flag set when use specified custom color for high value
        private bool _filteredColorMapContainsHighColor;
        // flag set when user specified custom color for low value
        private bool _filteredColorMapContainsLowColor;
        // the minimum width of the color scale
        private int _minimumWidth;
        // the minimum height of the color scale
        private int _minimumHeight;
        // color scale scaling mode
        private ColorScaleScaler _mode;
        // light world color scale runtime state
        private ColorScaleMode _mapScaleMode;
        // orientation for the left scale caption
        private VerticalCaptionOrientation _leftCaptionOrientation;
        // orientation for the left scale right caption
        private VerticalCaptionOrientation _rightCaptionOrientation;
        // yAxisElement
        private YAxisElement _yAxisElement;
        // XAxisElement
        private XAxisElement _xAxisElement;
        // color for the low value
        private Color _lowColor;
        // color for the high value
        private Color _highColor;
        // interpolate the colors
        private bool _interpolateColor;
        // color scale inner axis element
        private ColorScaleInnerAxisElement _colorScaleInnerAxisElement;
        #endregion

        // The constructor. This constructor is responsible for adding the necessary event handlers. 
        public ColorScaleElement(object obj)
            : base(obj)
        {
            _minimumWidth = DefaultMinimumWidth;
            _minimumHeight = DefaultMinimumWidth;
            _lowColor = DefaultLowColor;
            _highColor = DefaultHighColor;
            _colorMap = new IntensityColorMap();
            _finalColorMap = new IntensityColorMap();
            _filteredColorMapContainsHighColor = false;
            _filteredColorMapContainsLowColor = false;
            _interpolateColor = true;
            _mode = DefaultColorScaleScaler;
            _mapScaleMode = ColorScaleMode.Fixed;
            _yAxisElement = new YAxisElement(obj);
            _xAxisElement = new XAxisElement(obj);

            // Both axes share this element's division objects and custom divisions, so division
            // settings apply to whichever axis is active.
            _xAxisElement.SetMajorDivisions(MajorDivisions as Divisions);
            _xAxisElement.SetMinorDivisions(MinorDivisions as Divisions);
            _yAxisElement.SetMajorDivisions(MajorDivisions as Divisions);
            _yAxisElement.SetMinorDivisions(MinorDivisions as Divisions);
            _xAxisElement.SetCustomDivisionCollection(CustomDivisions);
            _yAxisElement.SetCustomDivisionCollection(CustomDivisions);

            _xAxisElement.CaptionPosition = XAxisPosition.TopBottom;
            _yAxisElement.CaptionPosition = YAxisPosition.LeftRight;
            _position = DefaultColorScalePosition;
            // Places the active axis for the default Right position. It must run after _position
            // is set.
            SetInternalAxisElement();
            _rightCaptionOrientation = VerticalCaptionOrientation.TopToBottom;
            _leftCaptionOrientation = VerticalCaptionOrientation.BottomToTop;
            // The inner element is created after both axes exist and before its draw events are
            // hooked.
            _colorScaleInnerAxisElement = new ColorScaleInnerAxisElement(obj, this, true);
            ColorMap.CollectionChanged += new CollectionChangeEventHandler(OnColorMapCollectionChanged);
            _colorScaleInnerAxisElement.BeforeDraw += new ControlElementDrawEventHandler(OnBeforeDraw);
            _colorScaleInnerAxisElement.AfterDraw += new ControlElementDrawEventHandler(OnAfterDraw);
            // Only the active axis's layout changes are forwarded (see OnYAxisLayoutChanged and
            // OnXAxisLayoutChanged).
            _yAxisElement.LayoutChanged += new EventHandler(OnYAxisLayoutChanged);
            _xAxisElement.LayoutChanged += new EventHandler(OnXAxisLayoutChanged);
            _yAxisElement.PropertyChanged += new NationalInstruments.Restricted.PropertyChangedEventHandler(OnPropertyChanged);
            _xAxisElement.PropertyChanged += new NationalInstruments.Restricted.PropertyChangedEventHandler(OnPropertyChanged);
            // Runs last so the filtered map holds the low and high end colors from the start, even
            // with an empty ColorMap.
            FilterColorMapWithRange();
        }

        #region Public Accessors

        /// <summary>
        /// Returns the control broker if the control element is parented. Otherwise it returns null.
        /// </summary>
        public override ControlBroker Owner
        {
            get
            {
                // Ownership is read from the inner axis element, which is the part actually
                // parented in the chart.
                return _colorScaleInnerAxisElement.Owner;
            }            
        }

        #region Internal Properties

        // Accessor for the YAxisElement and XAxisElement elements
        // Read-only.  
        internal AxisElement InternalAxisElement
        {
            get
            {
                // Left and Right use the Y axis element, and Top and Bottom use the X axis
                // element.
                return IsVerticalAxis ? (AxisElement)_yAxisElement : _xAxisElement;
            }
        }
        #endregion Internal Properties

        // Accessor for the ColorScaleInnerAxisElement element
        // Read-only.  
        public InnerAxisElement InnerAxisElement
        {
            get
            {
                return _colorScaleInnerAxisElement;
            }
        }

        /// <summary>
        /// Collection of ColorMapEntries which represent this color scale
        /// </summary>
        public IntensityColorMap ColorMap
        {
            get
            {
                return _colorMap;
            }
        }

        /// <summary>
        /// Filtered color map with data in the range [min max]
        /// </summary>
        public IntensityColorMap FilteredColorMap
        {
            get
            {
                return _finalColorMap;
            }
        }

        /// <summary>
        /// Check if Colormap has HighColor in its collection
        /// </summary>
        public bool FilteredColorMapContainsHighColor
        {
            get
            {
                return _filteredColorMapContainsHighColor;
            }
        }

        /// <summary>
        /// Check if Colormap has LowColor in its collection
        /// </summary>
        public bool FilteredColorMapContainsLowColor
        {
            get
            {
                return _filteredColorMapContainsLowColor;
            }
        }

        // Identifies if ColorScale is horizontal
        internal bool IsHorizontalAxis
        {
            get
            {
                return (Position == ColorScalePosition.Top || Position == ColorScalePosition.Bottom);
            }
        }

        // Identifies if ColorScale is vertical
        internal bool IsVerticalAxis
        {
            get
            {
                return (Position == ColorScalePosition.Left || Position == ColorScalePosition.Right);
            }
        }

        /// <summary>
        /// Accessor for the position of the Color scale
        /// </summary>
        public ColorScalePosition Position
        {
            get
            {
                return _position;
            }
            set
            {
                if (_position != value)
                {
                    _position = value;
                    SetInternalAxisElement();
                    OnPropertyChanged(PropertyPosition);
                    OnLayoutChanged();
                }
            }
        }
        // Low color of color scale
        public Color LowColor
        {
            get
            {
                return _lowColor;
            }
            set
            {
                if (_lowColor != value)
                {
                    _lowColor = value;
                    FilterColorMapWithRange();
                    OnPropertyChanged(PropertyLowColor);
                    OnAppearanceChanged();
                }
            }
        }
        // High color of color scale
        public Color HighColor
        {
            get
            {
                return _highColor;
            }
            set
            {
                if (_highColor != value)
                {
                    _highColor = value;
                    FilterColorMapWithRange();
                    OnPropertyChanged(PropertyHighColor);
                    OnAppearanceChanged(); 
                }
            }
        }
        // Check or uncheck the interpolate color option
        public bool InterpolateColor
        {
            get
            {
                return _interpolateColor;
            }
            set
            {
                if (_interpolateColor != value)
                {
                    _interpolateColor = value;
                    OnPropertyChanged(PropertyInterpolateColor);
                    OnAppearanceChanged(); 
                }
            }
        }
        
        /// <summary>
        /// Sets a minimum width to be used for the color scale
        /// </summary>
        public int MinimumWidth
        {
            get
            {
                return _minimumWidth;
            }
            set
            {
                if (_minimumWidth != value)
                {
                    _minimumWidth = value;
                    OnPropertyChanged(PropertyMinimumWidth);
                    OnLayoutChanged();
                }
            }
        }
        /// <summary>
        /// Sets a minimum height to be used for the color scale
        /// </summary>
        public int MinimumHeight
        {
            get
            {
                return _minimumHeight;
            }
            set
            {
                if (_minimumHeight != value)
                {
                    _minimumHeight = value;
                    OnPropertyChanged(PropertyMinimumHeight);
                    OnLayoutChanged();
                }
            }
        }
        /// <summary>
        /// Orientation of the left caption of the YAxis
        /// </summary>
        public VerticalCaptionOrientation LeftCaptionOrientation
        {
            get
            {
                return _leftCaptionOrientation;
            }
            set
            {
                if (_leftCaptionOrientation != value)
                {
                    _leftCaptionOrientation = value;
                    _yAxisElement.LeftCaptionOrientation = value;
                    OnPropertyChanged(PropertyLeftCaptionOrientation);
                    OnAppearanceChanged();
                }
            }
        }
        /// <summary>
        /// Orientation of the right caption of YAxis
        /// </summary>
        public VerticalCaptionOrientation RightCaptionOrientation
        {
            get
            {
                return _rightCaptionOrientation;
            }
            set
            {
                if (_rightCaptionOrientation != value)
                {
                    _rightCaptionOrientation = value;
                    _yAxisElement.RightCaptionOrientation = value;
                    OnPropertyChanged(PropertyRightCaptionOrientation);
                    OnAppearanceChanged();
                }
            }
        }
        /// <summary>
        /// Caption position of the color scale.
        /// </summary>
        public ColorScalePosition CaptionPosition
        {
            get
            {
                return this.Position;
            }
        }
        /// <summary>
        /// Sets a runtime state setting to the current Color Scale
        /// </summary>
        public ColorScaleScaler Mode
        {
            get
            {
                return _mode;
            }
            set
            {
                if (_mode != value)
                {
                    _mode = value;
                    OnPropertyChanged(PropertyMode);
                }
            }
        }
        /// <summary>
        /// Sets a runtime color scale mode. 
        /// </summary>
        public ColorScaleMode LightWorldColorScaleMode
        {
            get
            {
                return _mapScaleMode;
            }
            set
            {
                if (_mapScaleMode != value)
                {
                    _mapScaleMode = value;
                    // Each mode sets the matching Mode. A value outside these three changes only
                    // this field and leaves Mode as it was.
                    switch (_mapScaleMode)
                    {
                        case ColorScaleMode.Fixed:
                            {
                                Mode = ColorScaleScaler.Fixed;
                                break;
                            }
                        case ColorScaleMode.AutoScaleLoose:
                            {
                                Mode = ColorScaleScaler.AutoScaleLoose;
                                break;
                            }
                        case ColorScaleMode.AutoScaleExact:
                            {
                                Mode = ColorScaleScaler.AutoScaleExact;
                                break;
                            }
                    }
                    // no change in the size is required
                }
            }
        }

        /// <summary>
        /// Gets or sets scale type, either linear or logarithmic, for this scale element.
        /// </summary>
        [DefaultValue(typeof(ScaleType), "Linear")]
        [Description("Specifies the scale type, either linear or logarithmic, of this scale element.")]
        public override ScaleType ScaleType
        {
            get
            {
                return base.ScaleType;
            }
            set
            {
                if (_scaleType != value)
                {
                    //When the ScaleType of the color scale is changed, also change that of the YAxisElement
                    _scaleType = value;
                    // SetDataDomain runs before the axes are given ActualRange and before
                    // filtering, since both depend on the new scale type.
                    SetDataDomain();

                    _yAxisElement.ScaleType = value;
                    _xAxisElement.ScaleType = value;
                    // Both axes are kept in step even though only one is drawn, so switching
                    // Position needs no resync.
                    _yAxisElement.Range = ActualRange;
                    _xAxisElement.Range = ActualRange;
                    FilterColorMapWithRange();
                    OnPropertyChanged(PropertyScaleType);
                    RaiseLayoutChanged(true);
                }
            }
        }

        /// <summary>
        /// Gets or sets a major interval used in AutoSpacing mode for this scale element.
        /// </summary>
        [DefaultValue(1.0d)]
        [Description("Specifies major interval value for this scale element.")]
        public double AutoSpacingMajorInterval
        {
            get
            {
                return _autoSpacingMajorInterval;
            }

            set
            {
                if (_autoSpacingMajorInterval != value)
                {
                    _autoSpacingMajorInterval = value;
                    _yAxisElement.AutoSpacingMajorInterval = value;
                    _xAxisElement.AutoSpacingMajorInterval = value;
                    // also notify calculated minor interval value has changed
                    OnPropertyChanged(PropertyAutoSpacingMajorInterval);
                    OnPropertyChanged(PropertyAutoSpacingMinorInterval);
                }
            }
        }

        // Accessor for the border styles of the color scale
        [Category(AxisElement.AppearanceCategory)]
        [Description("Specifies the border characteristics of the color scale.")]
        [DefaultValue(typeof(Border), "None")]
        public override Border Border
        {
            get
            {
                return base.Border;
            }
            set
            {
                if (base.Border != value)
                {                    
                    // The inner element receives the border before the base property changes.
                    InnerAxisElement.Border = value;
                    base.Border = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the caption of this color scale.
        /// </summary>
        [Category(AxisElement.BehaviorCategory)]
        [Description("Specifies the caption of the scale."), DefaultValue("")]
        public string Caption
        {
            get
            {
                return CaptionElement.Text;
            }
            set
            {
                if (CaptionElement.Text != value)
                {
                    // Null is replaced by the default caption text, so the getter never returns
                    // null from this setter.
                    string captionValue = (value == null) ? AxisElement.CaptionDefaultText : value;
                    _yAxisElement.Caption = captionValue;
                    _xAxisElement.Caption = captionValue;
                    CaptionElement.Text = captionValue;
                    OnPropertyChanged(PropertyCaption);
                }
            }
        }

        /// <summary>
        /// Gets or sets the font used by the caption of this axis.
        /// </summary>
        [Category(AppearanceCategory)]
        [Description("Specifies the font used by the caption of the axis."), DefaultValue(typeof(Font), "Serif,10.0Pt")]
        public override Font CaptionFont
        {
            get
            {
                return base.CaptionFont;
            }

            set
            {
                if (_captionFont != value)
                {
                    _captionFont = value;
                    _yAxisElement.CaptionFont = value;
                    _xAxisElement.CaptionFont = value;
                    OnPropertyChanged(PropertyCaptionFont);
                    OnLayoutChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the background color of captions of this color scale.
        /// </summary>
        [Category(AppearanceCategory)]
        [Description("Specifies the background color of the caption of the axis."), DefaultValue(typeof(Color), "Control")]
        public override Color CaptionBackColor
        {
            get
            {
                return base.CaptionBackColor;
            }

            set
            {
                if (CaptionBackColor != value)
                {
                    _captionBackColor = value;
                    _yAxisElement.CaptionBackColor = value;
                    _xAxisElement.CaptionBackColor = value;
                    OnPropertyChanged(PropertyCaptionBackColor);
                    OnAppearanceChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the text color of the caption of this axis element.
        /// </summary>
        [Category(AppearanceCategory)]
        [Description("Specifies the text color of the caption of the axis."), DefaultValue(typeof(Color), "ControlText")]
        public override Color CaptionForeColor
        {
            get
            {
                return base.CaptionForeColor;
            }

            set
            {
                if (CaptionForeColor != value)
                {
                    _captionForeColor = value;
                    _yAxisElement.CaptionForeColor = value;
                    _xAxisElement.CaptionForeColor = value;
                    OnPropertyChanged(PropertyCaptionForeColor);
                    OnAppearanceChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the axis should display his caption.
        /// </summary>
        [Category(AppearanceCategory)]
        [Description("Controls if the axis caption should be visible."), DefaultValue(true)]
        public bool CaptionVisible
        {
            get
            {
                return _captionElement.Visible;
            }

            set
            {
                if ((bool)CaptionVisible != value)
                {
                    _yAxisElement.CaptionVisible = value;
                    _xAxisElement.CaptionVisible = value;
                    _captionElement.Visible = value;
                    OnPropertyChanged(PropertyCaptionVisible);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not to always display the labels of the end divisions of the color scale.
        /// </summary>
        [Category(BehaviorCategory)]
        [Description("Controls if the labels of the minimum end divisions of the axis are always visible."), DefaultValue(false)]
        public bool EndLabelsAlwaysVisible
        {
            get
            {
                return _endLabelsAlwaysVisible;
            }

            set
            {
                if (_endLabelsAlwaysVisible != value)
                {
                    _endLabelsAlwaysVisible = value;
                    _yAxisElement.EndLabelsAlwaysVisible = value;
                    _xAxisElement.EndLabelsAlwaysVisible = value;
                    OnPropertyChanged(PropertyEndLabelsAlwaysVisible);
                    OnDivisionsChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the number of minor-divisions to be generated in an automatic spacing mode in an interval between major-divisions.
        /// </summary>
        [Category(AppearanceCategory)]
        [Description("Specifies the number of minor-divisions generated in an automatic spacing mode in an interval between major-divisions."), DefaultValue(5)]
        public int AutoMinorDivisionFrequency
        {
            get
            {
                return _autoMinorDivisionFrequency;
            }

            set
            {
                if (_autoMinorDivisionFrequency != value)
                {
                    _autoMinorDivisionFrequency = value;
                    _yAxisElement.AutoMinorDivisionFrequency = value;
                    _xAxisElement.AutoMinorDivisionFrequency = value;
                    OnPropertyChanged(PropertyAutoMinorDivisionFrequency);
                    if (AutoSpacing)
                    {
                        OnDivisionsChanged();
                        if (ScaleMinorDivisions.GridVisible) OnGridsAppearanceChanged();
                        OnAutoMinorDivisionFrequencyChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the axis divisions' AutoSpacing mode status.
        /// When the color scale range changes, the axis divisions will automatically change.
        /// </summary>
        [Category(BehaviorCategory)]
        [Description("Controls whether or not the axis is in the auto spacing mode."), DefaultValue(true)]
        public override bool AutoSpacing
        {
            get
            {
                return _autoSpacing;
            }

            set
            {
                if (_autoSpacing != value)
                {
                    _autoSpacing = value;
                    _yAxisElement.AutoSpacing = value;
                    _xAxisElement.AutoSpacing = value;
                    OnPropertyChanged(PropertyAutoSpacing);
                    OnLayoutChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of the baseline of this color scale.
        /// </summary>
        [Category(AppearanceCategory)]
        [Description("Specifies the color of the axis line."), DefaultValue(typeof(Color), "ControlText")]        
        public override Color BaseLineColor
        {
            get
            {
                return base.BaseLineColor;
            }

            set
            {
                if (BaseLineColor != value)
                {
                    _baseLineColor = value;
                    _yAxisElement.BaseLineColor = value;
                    _xAxisElement.BaseLineColor = value;
                    OnPropertyChanged(PropertyBaseLineColor);
                    OnAppearanceChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the baseline of the color scale.
        /// </summary>
        [Category(AppearanceCategory)]
        [Description("Controls if the baseline of the axis is visible."), DefaultValue(true)]
        public override bool BaseLineVisible
        {
            get
            {
                return _baseLineVisible;
            }

            set
            {
                if (_baseLineVisible != value)
                {
                    _baseLineVisible = value;
                    _yAxisElement.BaseLineVisible = value;
                    _xAxisElement.BaseLineVisible = value;

                    OnPropertyChanged(PropertyBaseLineVisible);
                    OnLayoutChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the width of the baseline of this color scale.
        /// </summary>
        [Category(AppearanceCategory)]
        [Description("Specifies the width of the axis line."), DefaultValue(DefaultBaseLineWidth)]
        public override int BaseLineWidth
        {
            get
            {
                return _baseLineWidth;
            }

            set
            {
                // Widths below 1 and unchanged values are ignored without any error.
                if (_baseLineWidth != value && value >= DefaultBaseLineWidth)
                {
                    base.BaseLineWidth = value;
                    _yAxisElement.BaseLineWidth = value;
                    _xAxisElement.BaseLineWidth = value;
                    OnLayoutChanged();
                    OnPropertyChanged(PropertyBaseLineWidth);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the EditRangeDateTimeFormatMode mode of this color scale.
        /// </summary>
        [Category(BehaviorCategory)]
        [Description("Controls whether the edit mode DateTime format should be generated automatically or taken from the EditRangeElapsedTimeFormat property."), DefaultValue(typeof(DateTimeFormatMode), "Auto")]
        public override DateTimeFormatMode EditRangeDateTimeFormatMode
        {
            get
            {
                return _editRangeDateTimeFormatMode;
            }
            set
            {
                if (_editRangeDateTimeFormatMode != value)
                {
                    _editRangeDateTimeFormatMode = value;
                    _yAxisElement.EditRangeDateTimeFormatMode = value;
                    _xAxisElement.EditRangeDateTimeFormatMode = value;
                    OnPropertyChanged(PropertyEditRangeDateTimeFormatMode);
                    OnDivisionsChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the EditRangeNumericFormatMode of this color scale.
        /// </summary>
        [Category(BehaviorCategory)]
        [Description("Controls whether the edit mode numeric format should be generated automatically or taken from the EditRangeElapsedTimeFormat property."), DefaultValue(typeof(NumericFormatMode), "Auto")]
        public override NumericFormatMode EditRangeNumericFormatMode
        {
            get
            {
                return _editRangeNumericFormatMode;
            }
            set
            {
                if (_editRangeNumericFormatMode != value)
                {
                    _editRangeNumericFormatMode = value;
                    _yAxisElement.EditRangeNumericFormatMode = value;
                    _xAxisElement.EditRangeNumericFormatMode = value;
                    OnPropertyChanged(PropertyEditRangeNumericFormatMode);
                    OnDivisionsChanged();
                }
            }
        }
        /// <summary>
        /// Gets or sets the format used to display values along the color scale when the EditRangeNumericFormatMode property is set to FormatString.
        /// </summary>
        [Category(BehaviorCategory)]
        [Description("Specifies the format to display values along the axis when the EditRangeNumericFormatMode property is set to FormatString.")]
        [Editor("NationalInstruments.UI.Design.YAxisFormatEditor" + Config.DesignAssembly, typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(Converters.FormatStringConverter))]
        public override FormatString EditRangeElapsedTimeFormat
        {
            get
            {
                return _editRangeElapsedTimeFormat;
            }
            set
            {
                if (_editRangeElapsedTimeFormat != value)
                {
                    _editRangeElapsedTimeFormat = value;
                    _yAxisElement.EditRangeElapsedTimeFormat = value;
                    _xAxisElement.EditRangeElapsedTimeFormat = value;
                    OnPropertyChanged(PropertyEditRangeElapsedTimeFormat);
                    OnDivisionsChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the interaction mode.
        /// It restricts in which interactive modes the bounds of the color scale can be changed.
        /// </summary>
        [Category(BehaviorCategory)]
        [Description("Enables or disables interactivity of scale axis."), DefaultValue(typeof(ScaleInteractionMode), "Default")]
        public ScaleInteractionMode InteractionMode
        {
            get
            {
                return _interactionMode;
            }

            set
            {
                if (_interactionMode != value)
                {
                    _interactionMode = value;
                    _yAxisElement.InteractionMode = value;
                    _xAxisElement.InteractionMode = value;
                    OnPropertyChanged(PropertyInteractionMode);
                    OnDivisionsChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to invert the color scale so that the high values are displayed before the low values.
        /// </summary>
        [Category(BehaviorCategory)]
        [Description("Specifies whether to invert the axis so that the high value is displayed before low value."), DefaultValue(false)]
        public override bool Inverted
        {
            get
            {
                return _inverted;
            }

            set
            {
                if (_inverted != value)
                {
                    _inverted = value;
                    SetDeviceDomain();
                    _yAxisElement.Inverted = value;
                    _xAxisElement.Inverted = value;
                    OnPropertyChanged(PropertyInverted);
                    OnDivisionsChanged();
                }
            }
        }
        // Logbase for logarthimic coloroscale
        [DefaultValue(0)]
        public override double LogBase
        {
            get
            {
                return _logBase;
            }
            set
            {
                if (_logBase != value)
                {
                    _logBase = value;
                    // The log base changes the data domain, and the filter reads ActualRange, so
                    // the order matters as in ScaleType.
                    SetDataDomain();
                    _yAxisElement.LogBase = value;
                    _xAxisElement.LogBase = value;
                    FilterColorMapWithRange();
                    OnPropertyChanged(AxisElement.PropertyLogBase);
                    RaiseLayoutChanged(true);
                }
            }
        }

        /// <summary>
        /// Gets or sets the minimum and maximum value of this color scale.
        /// </summary>
        [Category(BehaviorCategory)]
        [Description("Specifies the minimum and maximum values of this axis."), DefaultValue(typeof(Range), "0 to 1")]
        public override Range Range
        {
            get
            {
                return _range;
            }

            set
            {
                if (!_range.Equals(value))
                {
                    _range = value;
                    // The data domain must be updated before ActualRange is pushed to the axes and
                    // used to filter.
                    SetDataDomain();

                    _yAxisElement.Range = ActualRange;
                    _xAxisElement.Range = ActualRange;
                    FilterColorMapWithRange();
                    OnPropertyChanged(AxisElement.PropertyRange);
                    OnDivisionsChanged();
                    OnRangeChanged();
                }
            }
        }
        #endregion


        #region Public Events

        private void OnBeforeDraw(object sender, ControlElementDrawEventArgs e)
        {
            OnBeforeDraw(e);
        }
        /// <summary>
        /// Raises the BeforeDraw event.
        /// </summary>
        /// <param name="e">Represents the event data associated with the event.</param>
        protected void OnBeforeDraw(ControlElementDrawEventArgs e)
        {
            ControlElementDrawEventHandler handler = (ControlElementDrawEventHandler)(Events[EventBeforeDraw]);
            if (handler != null) handler(this, e);
        }
        private void OnAfterDraw(object sender, ControlElementDrawEventArgs e)
        {
            OnAfterDraw(e);
        }
        /// <summary>
        /// Raises the AfterDraw event.
        /// </summary>
        /// <param name="e">Represents the event data associated with the event.</param>
        protected void OnAfterDraw(ControlElementDrawEventArgs e)
        {
            ControlElementDrawEventHandler handler = (ControlElementDrawEventHandler)(Events[EventAfterDraw]);
            if (handler != null) handler(this, e);
        }
        private void OnPropertyChanged(object sender, NationalInstruments.Restricted.PropertyChangedEventArgs e)
        {
            // Keeps this element's major interval in step when the active axis changes its own.
            // The setter pushes the value back to both axes, but it only does so when the value
            // actually differs.
            if (e.PropertyKey == PropertyAutoSpacingMajorInterval)
                AutoSpacingMajorInterval = InternalAxisElement.AutoSpacingMajorInterval;
        }
        #endregion Public Events


        #region Public Overridden Methods

        /// <summary>
        /// Returns a value indicating whether the value of the specified property should be persisted.
        /// </summary>
        /// <param name="propertyKey">The property to return this information about.</param>
        /// <returns>True if the value for the specified property should be persisted; otherwise False.</returns>
        public override bool ShouldSerializeValue(object propertyKey)
        {
            if (propertyKey == PropertyBorder)
                return Border != DefaultBorder;
            else if (propertyKey == AxisElement.PropertyMode)
                return LightWorldColorScaleMode != DefaultLightWorldColorScaleMode;
            else if (propertyKey == PropertyRightCaptionOrientation)
                return RightCaptionOrientation != VerticalCaptionOrientation.TopToBottom;
            else if (propertyKey == PropertyLeftCaptionOrientation)
                return LeftCaptionOrientation != VerticalCaptionOrientation.BottomToTop;
            else if (propertyKey == PropertyMinimumWidth)
                return MinimumWidth != DefaultMinimumWidth;
            else if (propertyKey == PropertyMinimumHeight)
                return MinimumHeight != DefaultMinimumHeight;
            else if (propertyKey == PropertyInterpolateColor)
                return InterpolateColor != DefaultInterpolateColor;
            else if (propertyKey == PropertyHighColor)
                return HighColor != DefaultHighColor;
            else if (propertyKey == PropertyLowColor)
                return LowColor != DefaultLowColor;
            else if (propertyKey == PropertyPosition)
                return Position != DefaultColorScalePosition;
            else
                return base.ShouldSerializeValue(propertyKey);
        }

        /// <summary>
        /// Resets the value of the specified property to its default value.
        /// </summary>
        /// <param name="propertyKey">The property to reset.</param>
        public override void ResetValue(object propertyKey)
        {
            if (propertyKey == AxisElement.PropertyBorder)
                Border = DefaultBorder;
            else if (propertyKey == AxisElement.PropertyMode)
                LightWorldColorScaleMode = ColorScaleMode.Fixed;
            else if (propertyKey == PropertyRightCaptionOrientation)
                RightCaptionOrientation = VerticalCaptionOrientation.TopToBottom;
            else if (propertyKey == PropertyLeftCaptionOrientation)
                LeftCaptionOrientation = VerticalCaptionOrientation.BottomToTop;
            else if (propertyKey == PropertyMinimumWidth)
                MinimumWidth = DefaultMinimumWidth;
            else if (propertyKey == PropertyMinimumHeight)
                MinimumHeight = DefaultMinimumHeight;
            else if (propertyKey == PropertyInterpolateColor)
                InterpolateColor = DefaultInterpolateColor;
            else if (propertyKey == PropertyHighColor)
                HighColor = DefaultHighColor;
            else if (propertyKey == PropertyLowColor)
                LowColor = DefaultLowColor;
            else if (propertyKey == PropertyPosition)
                Position = DefaultColorScalePosition;
            // The base reset always runs too, including for keys handled above.
            base.ResetValue(propertyKey);
        }
        #endregion

        // Responsible for releasing any user-defined resources. 
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                lock (this)
                {
                    // Each removal uses a new delegate. Delegates compare equal by target and
                    // method, so this detaches the handler added in the constructor.
                    ColorMap.CollectionChanged -= new CollectionChangeEventHandler(OnColorMapCollectionChanged);
                    _colorScaleInnerAxisElement.BeforeDraw -= new ControlElementDrawEventHandler(OnBeforeDraw);
                    _colorScaleInnerAxisElement.AfterDraw -= new ControlElementDrawEventHandler(OnAfterDraw);
                    _yAxisElement.LayoutChanged -= new EventHandler(OnYAxisLayoutChanged);
                    _xAxisElement.LayoutChanged -= new EventHandler(OnXAxisLayoutChanged);
                    // The child axes and inner element are owned here and disposed with this
                    // element.
                    _colorScaleInnerAxisElement.Dispose();
                    _yAxisElement.Dispose();
                    _xAxisElement.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void OnYAxisLayoutChanged(object sender, EventArgs e)
        {
            // Layout changes from the Y axis matter only while the scale is on the left or right.
            if (IsVerticalAxis)
            {
                OnLayoutChanged();
            }
        }

        private void OnXAxisLayoutChanged(object sender, EventArgs e)
        {
            // Layout changes from the X axis matter only while the scale is on the top or bottom.
            if (IsHorizontalAxis)
            {
                OnLayoutChanged();
            }
        }

        // returns correct out of innerAxis depending upon the alignment of the color scale
        public InnerAxisElement GetCorrectInternalInnerAxisElement()
        {
            // Any position other than Right, Left or Top is treated as Bottom.
            if (Position == ColorScalePosition.Right)
                return _yAxisElement.InnerAxisRight;
            else if (Position == ColorScalePosition.Left)
                return _yAxisElement.InnerAxisLeft;
            else if (Position == ColorScalePosition.Top)
                return _xAxisElement.InnerAxisTop;
            else
                return _xAxisElement.InnerAxisBottom;            
        }

        // returns the valid minimum and maximum for this log scale
        internal override void CalculateValidMinMaxValuesForLogCase(out double minimum, out double maximum)
        {
            base.CalculateValidMinMaxValuesForLogCase(out minimum, out maximum);
            // Only a range that reaches zero or below needs help for a log scale. The first
            // positive ColorMap entry may then lower the usable minimum.
            if (Range.Minimum <= 0)
            {
                for (int i = 0; i < this.ColorMap.Count; i++)
                {
                    ColorMapEntry colorEntry = this.ColorMap[i];
                    if (colorEntry.Value > 0)
                    {
                        if (colorEntry.Value < minimum)
                        {
                            minimum = colorEntry.Value;
                        }
                        // Only the first positive entry in collection order is considered. With
                        // ascending entries this is the smallest positive value.
                        break;
                    }
                }
            }
        }

        // positions the inner x or y axis according to the position of the color scale
        private void SetInternalAxisElement()
        {
            // Only the axis for the current orientation is repositioned. The other keeps its last
            // position.
            if (IsVerticalAxis)
            {
                _yAxisElement.Position = GetCorrectYAxisPosition();
                return;
            }
            _xAxisElement.Position = GetCorrectXAxisPosition();
        }

        /// <summary>
        /// Rebuilds the filtered color map from the entries that lie within the actual range,
        /// adding the high and low colors at the range ends when they are missing.
        /// </summary>
        public void FilterColorMapWithRange()
        {
            // ActualRange, not Range, bounds the filter, so on a logarithmic scale the data domain
            // computed by SetDataDomain decides which entries survive.
            Range range = ActualRange;
            // The filtered map and both flags are rebuilt from scratch on every call. Every change
            // to range, scale type, log base, end colors or ColorMap must call this method, or
            // GetColor keeps using stale entries.
            _finalColorMap.Clear();
            _filteredColorMapContainsHighColor = false;
            _filteredColorMapContainsLowColor = false;

            int index = 0;
            // Skips entries below the range minimum. The skip and the break below both assume
            // ColorMap is in ascending value order. An entry that comes after a larger one is
            // judged only by where it sits in that order.
            while (index < _colorMap.Count && _colorMap[index].Value < range.Minimum)
            {
                index++;
            }
            for (; index < _colorMap.Count; index++)
            {
                ColorMapEntry entry = _colorMap[index];
                // The first entry above the maximum ends the copy, so every later entry is left
                // out as well.
                if (entry.Value > range.Maximum)
                    break;
                _finalColorMap.Add(entry);
            }

            // When no entry sits exactly on the maximum, HighColor is added there and the flag
            // records that the end was supplied here rather than by the user's map. Example:
            // entries {0.2, 0.5} with range 0 to 1 give a filtered map holding 0.2, 0.5, 1
            // (HighColor) and 0 (LowColor).
            if (!_finalColorMap.Contains(range.Maximum))
            {
                _finalColorMap.Add(range.Maximum, HighColor);
                _filteredColorMapContainsHighColor = true;
            }
            // Same rule for the minimum end with LowColor. Both ends are therefore always present
            // in the filtered map after this method runs, even when ColorMap is empty.
            if (!_finalColorMap.Contains(range.Minimum))
            {
                _finalColorMap.Add(range.Minimum, LowColor);
                _filteredColorMapContainsLowColor = true;
            }
        }

        private void OnColorMapCollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            // On a log scale the data domain depends on the ColorMap entries (see
            // CalculateValidMinMaxValuesForLogCase), so it and the axes' ranges must be refreshed
            // before filtering.
            if (ScaleType == ScaleType.Logarithmic)
            {
                // For Log case we need to update the data domain as the ColorMap range gets updated
                SetDataDomain();
                // ActualRange is read after SetDataDomain so both axes get the recomputed range.
                _yAxisElement.Range = ActualRange;
                _xAxisElement.Range = ActualRange;
            }
            FilterColorMapWithRange();
            OnPropertyChanged(PropertyColorMap);
        }

        /// <summary>
        /// Returns the color that the color scale assigns to the specified value.
        /// </summary>
        /// <param name="value">The data value.</param>
        /// <returns>The color for the value.</returns>
        public Color GetColor(double value)
        {
            // NaN gets no color of its own and is drawn transparent.
            if (double.IsNaN(value))
                return Color.Transparent;
            // Values outside the range ignore the map entirely and take the end colors, so an
            // entry beyond the range can never show.
            if (value > ActualRange.Maximum)
                return HighColor;
            if (value < ActualRange.Minimum)
                return LowColor;

            for (int i = 0; i < FilteredColorMap.Count; i++)
            {
                // An exact hit returns that entry's color unblended.
                if (value == FilteredColorMap[i].Value)
                    return FilteredColorMap[i].Color;

                // The value lies between the previous entry and this one. Without interpolation
                // the lower entry's color holds until the next entry, giving a stepped scale.
                if (value < FilteredColorMap[i].Value)
                {
                    ColorMapEntry previous = FilteredColorMap[i - 1];
                    ColorMapEntry next = FilteredColorMap[i];
                    if (InterpolateColor)
                        return InterpolateColors(previous.Color, next.Color, previous.Value, next.Value, value);
                    return previous.Color;
                }
            }
            // Reached only when the value is above every filtered entry.
            return Color.Empty;
        }

        /// <summary>
        /// Returns the colors that the color scale assigns to the specified values.
        /// </summary>
        /// <param name="values">The data values.</param>
        /// <returns>The colors for the values.</returns>
        public Color[] GetColors(double[] values)
        {
            // One color per input, in the same order. A null array throws here.
            Color[] colors = new Color[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                colors[i] = GetColor(values[i]);
            }
            return colors;
        }

        // blends two colors according to the position of the value between the two given values
        private Color InterpolateColors(Color startColor, Color endColor, double startValue, double endValue, double value)
        {
            // Channel deltas may be negative. Each channel is blended independently, alpha
            // included.
            int deltaAlpha = endColor.A - startColor.A;
            int deltaRed = endColor.R - startColor.R;
            int deltaGreen = endColor.G - startColor.G;
            int deltaBlue = endColor.B - startColor.B;

            // A scale type that is neither linear nor logarithmic leaves the fraction at 0 and
            // returns the start color.
            double fraction = 0;
            // Linear example: 0 black to 1 white, value 0.25 gives fraction 0.25, so each channel
            // is round(0 + 0.25 * 255) = 64.
            if (ScaleType == ScaleType.Linear)
                fraction = (value - startValue) / (endValue - startValue);
            else if (ScaleType == ScaleType.Logarithmic)
                fraction = (Math.Log(value) - Math.Log(startValue)) / (Math.Log(endValue) - Math.Log(startValue));

            // Math.Round uses round-half-to-even by default, so 127.5 becomes 128 and 126.5
            // becomes 126.
            int alpha = (int)Math.Round(startColor.A + fraction * deltaAlpha);
            int red = (int)Math.Round(startColor.R + fraction * deltaRed);
            int green = (int)Math.Round(startColor.G + fraction * deltaGreen);
            int blue = (int)Math.Round(startColor.B + fraction * deltaBlue);
            return Color.FromArgb(alpha, red, green, blue);
        }

        // draws the axis of the color scale at its current position
        internal void DrawAxis(ComponentDrawArgsInternal args)
        {
            if (!Visible)
                return;

            if (Position == ColorScalePosition.Top)
                _xAxisElement.Draw(args, XAxisPosition.Top);
            else if (Position == ColorScalePosition.Bottom)
                _xAxisElement.Draw(args, XAxisPosition.Bottom);
            else if (Position == ColorScalePosition.Left)
                _yAxisElement.Draw(args, YAxisPosition.Left);
            else if (Position == ColorScalePosition.Right)
                _yAxisElement.Draw(args, YAxisPosition.Right);
        }

        /// <summary>
        /// Draws the color scale at the specified position.
        /// </summary>
        /// <param name="args">The drawing arguments.</param>
        /// <param name="position">The position to draw the color scale at.</param>
        public void Draw(ComponentDrawArgsInternal args, ColorScalePosition position)
        {
            if (!Visible)
                return;

            // Position is swapped only for the duration of this draw so the inner axis element
            // lays out for the requested side. It is then put back. Both changes go through the
            // setter and raise its property and layout notifications.
            ColorScalePosition oldPosition = Position;
            using (GraphicsScope.CreateClipScope(args.Graphics, args.Bounds))
            {
                Position = position;
                int left = args.Bounds.Left;
                int right = args.Bounds.Right;
                // Swapping the device domain ends draws the maximum at the left edge when the
                // scale is inverted.
                if (Inverted)
                    SetDeviceDomain(right, left);
                else
                    SetDeviceDomain(left, right);
                _colorScaleInnerAxisElement.Draw(args);
                Position = oldPosition;
            }
        }

        protected override double CalculateNumberOfLabelsToShow(Graphics graphics, double deviceDomainDelta)
        {
            // The color scale itself always reports a single label. Its child axes handle the real
            // labeling.
            return 1;
        }

        protected override Size CalculateCustomDivisionSize(Graphics graphics, CustomDivision customDivision)
        {
            // The element itself has no division size of its own. The child axes measure divisions
            // in CalculatePreferredSize.
            return Size.Empty;
        }

        protected override Size CalculateMajorOrMinorDivisionSize(LayoutArgs layoutArgs, bool isMajor)
        {
            return Size.Empty;
        }

        // calculates the size of the axis plus the color bar, respecting the minimum size
        internal override Size CalculatePreferredSize(LayoutArgs layoutArgs)
        {
            Size size = Size.Empty;
            if (IsHorizontalAxis)
            {
                // Division data must be calculated before the preferred size, which is measured
                // from it.
                _xAxisElement.CalculateDivisionData(layoutArgs, true);
                size = _xAxisElement.CalculatePreferredSize(layoutArgs);
                // 22 pixels of bar height are added to the axis height.
                size.Height += 22;
            }
            else
            {
                _yAxisElement.CalculateDivisionData(layoutArgs, true);
                size = _yAxisElement.CalculatePreferredSize(layoutArgs);
                // A vertical scale is at least as wide as its widest label, then widened by the
                // 22-pixel bar.
                if (size.Width < _yAxisElement.LargestLabelSize.Width)
                    size.Width = _yAxisElement.LargestLabelSize.Width;
                size.Width += 22;
            }

            // MinimumWidth and MinimumHeight only enlarge the result. A minimum of 0 never changes
            // it.
            if (size.Width < MinimumWidth)
                size.Width = MinimumWidth;
            if (size.Height < MinimumHeight)
                size.Height = MinimumHeight;

            // Bounds is stored as a side effect of measuring, anchored at the client rectangle's
            // location.
            Bounds = new Rectangle(layoutArgs.ClientRectangle.Location, new Size(size.Width, size.Height));
            return size;
        }

        /// <summary>
        /// Returns the size of the color scale if it is shown at the specified position.
        /// </summary>
        /// <param name="position">The position of the color scale.</param>
        /// <returns>The size of the color scale.</returns>
        public Size GetSize(ColorScalePosition position)
        {
            return GetBounds(position).Size;
        }

        /// <summary>
        /// Returns the bounds of the color scale if it is shown at the specified position.
        /// </summary>
        /// <param name="position">The position of the color scale.</param>
        /// <returns>The bounds of the color scale, or an empty rectangle.</returns>
        public Rectangle GetBounds(ColorScalePosition position)
        {
            Rectangle bounds = Rectangle.Empty;
            // Empty unless the element is parented, visible and its container is at the requested
            // position.
            if (_colorScaleInnerAxisElement.Owner != null && _colorScaleInnerAxisElement.ColorScaleContainer.Position == position && Visible)
            {
                bounds = _colorScaleInnerAxisElement.Bounds;
            }
            return bounds;
        }

        /// <summary>
        /// Calculates the bounds the color scale needs beside the given rectangle at the given position.
        /// </summary>
        /// <param name="graphics">The Graphics with which to measure.</param>
        /// <param name="referenceRectangle">The Rectangle to measure in.</param>
        /// <param name="position">The position of the color scale.</param>
        /// <returns>The bounds of the color scale.</returns>
        public Rectangle GetBounds(Graphics graphics, Rectangle referenceRectangle, ColorScalePosition position)
        {
            Rectangle bounds = referenceRectangle;
            ColorScalePosition oldPosition = Position;
            // Position is changed only to measure, so PropertyChanged is suppressed until it is
            // restored. The Position setter still raises its layout notification each time.
            DisableEvents(new object[] { EventPropertyChanged });
            Position = position;

            if (IsVerticalAxis)
            {
                YAxisPosition yPosition = (position == ColorScalePosition.Left) ? YAxisPosition.Left : YAxisPosition.Right;
                bounds = _yAxisElement.GetBounds(graphics, referenceRectangle, yPosition);
                // The axis supplies only the thickness. The extent along the plot is taken from
                // the reference rectangle.
                bounds.Y = referenceRectangle.Y;
                bounds.Height = referenceRectangle.Height;
                // 22 pixels are added for the color bar beside the axis, matching
                // CalculatePreferredSize.
                bounds.Width += 22;
                // A left scale sits entirely outside the reference rectangle's left edge, and a
                // right scale starts at its right edge.
                bounds.X = (position == ColorScalePosition.Left) ? referenceRectangle.X - bounds.Width : referenceRectangle.Right;
            }
            else
            {
                XAxisPosition xPosition = (position == ColorScalePosition.Top) ? XAxisPosition.Top : XAxisPosition.Bottom;
                bounds = _xAxisElement.GetBounds(graphics, referenceRectangle, xPosition);
                bounds.X = referenceRectangle.X;
                bounds.Width = referenceRectangle.Width;
                bounds.Height += 22;
                // A top scale ends at the reference rectangle's top, and a bottom scale starts at
                // its bottom.
                bounds.Y = (position == ColorScalePosition.Top) ? referenceRectangle.Y - bounds.Height : referenceRectangle.Bottom;
            }

            // Restoring before re-enabling keeps both Position changes out of property
            // notifications.
            Position = oldPosition;
            EnableEvents(new object[] { EventPropertyChanged });
            return bounds;
        }

        #region Undo/Redo - Copy/Paste Movement

        /// <summary>
        /// Creates a new instance of the specified component.
        /// </summary>
        /// <returns>A clone of the ColorScaleElement component.</returns>
        protected override ControlElement CreateClone()
        {
            return new ColorScaleElement(null);
        }

        /// <summary>
        /// Copies the properties of the ColorScaleElement component to a 
        /// specified clone.
        /// </summary>
        /// <param name="cloneCopy">The clone of the ColorScaleElement component.</param>
        protected override void CopyTo(ControlElement cloneCopy)
        {
            base.CopyTo(cloneCopy);

            // Position is copied after the axis clones and is then applied with
            // SetInternalAxisElement, so the copy's active axis sits on the right side.
            ColorScaleElement copy = cloneCopy as ColorScaleElement;
            copy._highColor = _highColor;
            copy._lowColor = _lowColor;
            copy._leftCaptionOrientation = _leftCaptionOrientation;
            copy._rightCaptionOrientation = _rightCaptionOrientation;
            copy._mapScaleMode = _mapScaleMode;
            copy._minimumHeight = _minimumHeight;
            copy._minimumWidth = _minimumWidth;
            copy._interpolateColor = _interpolateColor;

            _xAxisElement.Clone(copy._xAxisElement);
            _yAxisElement.Clone(copy._yAxisElement);
            copy._position = _position;

            copy.SetInternalAxisElement();

            // Entries are added to the clone's existing map, which starts empty when created by
            // CreateClone, and then filtered with the clone's range.
            copy._colorMap.AddRange(_colorMap);
            copy.FilterColorMapWithRange();
            _colorScaleInnerAxisElement.Clone(copy._colorScaleInnerAxisElement);
        }

        #endregion Undo/Redo - Copy/Paste Movement

        internal void SetColorScaleDeviceDomain(double start, double end)
        {
            // This element and both axes get the same device domain, so either axis maps values to
            // the same pixels.
            SetDeviceDomain(start, end);
            _yAxisElement.SetDeviceDomain(start, end);
            _xAxisElement.SetDeviceDomain(start, end);
        }
        internal XAxisPosition GetCorrectXAxisPosition()
        {
            if (Position == ColorScalePosition.Top)
                return XAxisPosition.Top;
            else
                return XAxisPosition.Bottom;
        }

        internal YAxisPosition GetCorrectYAxisPosition()
        {
            if (Position == ColorScalePosition.Left)
                return YAxisPosition.Left;
            else
                return YAxisPosition.Right;
        }
        /// <summary>
        /// Rescales the color scale for specified range.
        /// The default colors and the position of the colors is adjusted for the new range.
        /// </summary>
        /// <param name="range">The range with respect to which the colorscale must be adjusted.</param>
        public void ScaleColorScale(Range range)
        {
            // Each entry is mapped proportionally from the current Range into the new one.
            // Example: current 0 to 10, new 0 to 100, entry 5 becomes 0 + (5 - 0) * 100 / 10 = 50.
            // This must run before Range is assigned below, because it reads the old Range.
            IntensityColorMap newMap = new IntensityColorMap();
            for (int i = 0; i < ColorMap.Count; i++)
            {
                Color color = ColorMap[i].Color;
                double value = range.Minimum + ((ColorMap[i].Value - this.Range.Minimum) * range.Interval) / this.Range.Interval;
                ColorMapEntry tmpEntry = new ColorMapEntry(value, color);
                newMap.Add(tmpEntry);
            }
            // Entries are replaced silently so the collection handler does not refilter against
            // the old range.
            ColorMap.ClearAndAddRangeWithoutRaisingCollectionChangedEvent(newMap);
            // Setting Range refilters with the new range and the already remapped entries.
            Range = range;
            // A single change notification then updates the log data domain and the axes once.
            ColorMap.RaiseCollectionChanged();
        }
    }
}
