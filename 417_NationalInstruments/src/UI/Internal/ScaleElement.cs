using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Globalization;
using System.Collections;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments.Restricted;
using NationalInstruments.UI;

using PropertyChangedEventHandler = NationalInstruments.Restricted.PropertyChangedEventHandler;
using PropertyChangedEventArgs = NationalInstruments.Restricted.PropertyChangedEventArgs;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Represents the element that manages the collection of sub objects for the <see cref="UI.Scale"/>.
	/// </summary>
	internal class ScaleElement : NationalInstruments.Restricted.ControlElement
	{
        internal class Divisions : DivisionBase
        {
            private double _intervalForScale;
            private double _intervalForPlot;		
            private double _intervalForActual;

            private const double DefaultMajorInterval = 5.0;
            private const double DefaultMinorInterval = 1.0;

            /// <summary>
            /// Specifies the default <see cref="Base"/> of the scale.
            /// </summary>
            public const double DefaultBase = 0.0;

            /// <summary>
            /// Initializes a new instance of the <see cref="Divisions"/> class.
            /// </summary>
            /// <param name="obj"></param>
            /// <param name="container"></param>
            /// <param name="divisionType"></param>
            public Divisions(object obj, ScaleElement container, DivisionType divisionType)
                : base(obj, container, divisionType)
            {
                Base = DefaultBase;

                switch (divisionType)
                {
                    case DivisionType.Major:
                        _intervalForPlot = DefaultMajorInterval;
                        break;
                    case DivisionType.Minor:
                        _intervalForPlot = DefaultMinorInterval;
                        break;
                }

                // The actual interval starts equal to the configured one, and spacing calculations
                // may replace it later.
                _intervalForActual = _intervalForPlot;                
            }

            /// <summary>
            /// Specifies the property key for the <see cref="Interval"/> property.
            /// </summary>
            public static readonly PropertyKey PropertyInterval = new PropertyKey("Interval");

            /// <summary>
            /// Specifies the property key for the <see cref="Base"/> property.
            /// </summary>
            public static readonly PropertyKey PropertyBase = new PropertyKey("Base");
            
            /// <summary>
            /// Specifies the base value of the scale.
            /// </summary>
            public double Base
            {
                get
                {
                    return _intervalForScale;
                }
                set
                {
                    // Base is stored in the scale interval field. A layout change is raised only
                    // under manual spacing, because auto spacing ignores Base.
                    if (_intervalForScale != value)
                    {
                        _intervalForScale = value;
                        if (Container != null)
                        {
                            if (!Container.AutoSpacing)
                            {
                                OnLayoutChanged();
                            }
                        }
                        OnPropertyChanged(PropertyBase);
                    }
                }                
            }

            /// <summary>
            /// Specifies the interval between divisions.
            /// </summary>
            public double Interval
            {
                get
                {
                    return (_intervalForPlot);
                }
                set
                {
                    if (_intervalForPlot != value)
                    {
                        _intervalForPlot = value;
                        if (!Container.AutoSpacing)
                        {
                            OnLayoutChanged();
                        }
                        OnPropertyChanged(PropertyInterval);
                    }
                }
            }

            /// <summary>
            /// Actual interval is the interval which is used while drawing
            /// and positioning the grids.
            /// </summary>
            public double ActualInterval
            {
                get
                {
                    return _intervalForActual;
                }
                set
                {
                    _intervalForActual = value;
                }
            }
            /// <summary>
            /// Specifies the color of the grid.
            /// </summary>
            public override Pen GridPen
            {
                get
                {
                    if (DivisionType == DivisionType.Major)
                    {
                        return Container.MajorGridPen;
                    }
                    else if (DivisionType == DivisionType.Minor)
                    {
                        return Container.MinorGridPen;
                    }
                    return (base.GridPen);
                }
            }
            /// <summary>
            /// Indicates if the specified property should be persisted.
            /// </summary>
            /// <param name="propertyKey"></param>
            /// <returns></returns>
            public override bool ShouldSerializeValue(object propertyKey)
            {
                if (propertyKey == PropertyInterval)
                {
                    if (DivisionType == DivisionType.Major)
                    {
                        return Interval != DefaultMajorInterval;
                    }
                    else if (DivisionType == DivisionType.Minor)
                    {
                        return Interval != DefaultMinorInterval;
                    }
                    return base.ShouldSerializeValue(propertyKey);
                }
                if (propertyKey == PropertyBase)
                {
                    return Base != DefaultBase;
                }
                return base.ShouldSerializeValue(propertyKey);
            }


            /// <summary>
            /// Used to reset the property to its default value.
            /// </summary>
            /// <param name="propertyKey"></param>
            public override void ResetValue(object propertyKey)
            {
                if (propertyKey == PropertyInterval)
                {
                    if (DivisionType == DivisionType.Major)
                    {
                        Interval = DefaultMajorInterval;
                    }
                    else if (DivisionType == DivisionType.Minor)
                    {
                        Interval = DefaultMinorInterval;
                    }
                    else
                    {
                        base.ResetValue(propertyKey);
                    }
                }
                else if (propertyKey == PropertyBase)
                {
                    Base = Divisions.DefaultBase;
                }                
                else
                {
                    base.ResetValue(propertyKey);
                }
            }

            /// <summary>
            /// Copy all data to a ScaleDivisions instance
            /// </summary>
            /// <param name="clone"></param>
            protected override void CopyTo(DivisionBase clone)
            {
                base.CopyTo(clone);
                Divisions cloneCopy = clone as Divisions;
                // The actual interval is not copied, so a clone starts from its own default until
                // the layout is recalculated.
                cloneCopy._intervalForScale = _intervalForScale;
                cloneCopy._intervalForPlot = _intervalForPlot;
            }
        }

        #region Fields
        private Size _largestLabelSize;
        protected CaptionElement _captionElement;
        protected Color _captionForeColor;
        protected Color _captionBackColor;
        protected Font _captionFont;
        protected ScaleType _scaleType;
        private Domain _dataDomain;
        private Domain _previousDataDomain;
        private Domain _deviceDomain;
        private Domain _previousDeviceDomain;
        protected bool _inverted;
        protected bool _baseLineVisible;
        protected Color _baseLineColor;
        protected int _baseLineWidth;
        protected int _baseLineWidthInternal;
        private Divisions _majorDivisions;
        private Divisions _minorDivisions;
        protected bool _autoSpacing;
        private int _minimumDimension;
        protected Range _range;
        protected int _autoMinorDivisionFrequency;
        protected double _logBase;
        private ValueTableContainer _valueTable;
        private double _previousLogLabelTopYScreenPosition;
        private double _previousLogLabelBottomYScreenPosition;
        private double _previousLogLabelLeftXScreenPosition;
        private double _previousLogLabelRightXScreenPosition;
        private Hashtable _customDivisionGridInfo;
        private Hashtable _majorDivisionGridInfo;
        private Hashtable _minorDivisionGridInfo;
        private ValueTableContainer _gridInfoToAddToGridDataStore;
        private Pen _majorGridPen;
        private Pen _minorGridPen;
        private CustomDivisionCollection _customDivisions;
        private LinearTickGridInfoPopulator _linearTickGridPopulator;
        protected NumericFormatMode _editRangeNumericFormatMode;
        protected DateTimeFormatMode _editRangeDateTimeFormatMode;
        protected FormatString _editRangeElapsedTimeFormat;
        protected ScaleInteractionMode _interactionMode;
        private RangeFillCollection _rangeFills;
        private bool _forcedAutoSpacing;
        protected double _minLabelStart;
        protected double _minLabelEnd;
        protected double _maxLabelStart;
        protected double _maxLabelEnd;
        protected bool _endLabelsAlwaysVisible;
        #endregion

		/// <summary>
		/// Constructs a default instance of the <see cref="ScaleElement"/> ControlElement.
        /// </summary>
        /// <param name="obj">The instance that is considered the owner of this object.</param>
        public ScaleElement(object obj)
            : this(Empty, obj)
        {
        }

        /// <summary>
        /// Constructs a default instance of the <see cref="ScaleElement"/> ControlElement.
		/// </summary>
		/// <param name="parent">ScaleElement to use as parent if not Empty.</param>
        /// <param name="obj">The instance that is considered the owner of this object.</param>
		public ScaleElement(NationalInstruments.Restricted.ControlElement parent, object obj)
            :base(parent, obj)
        {
            _baseLineVisible = DefaultBaseLineVisible;
            _baseLineColor = DefaultBaseLineColor;
            _baseLineWidth = DefaultBaseLineWidth;
			
            _largestLabelSize = Size.Empty;

            _scaleType = ScaleType.Linear;
            _dataDomain = new LinearDomain(0,10);  // this is the data domain that was mapped to _deviceDomain
            _previousDataDomain = null;         
            _deviceDomain = new LinearDomain(0,10);
            _previousDeviceDomain = null;

            _range = new Range(0,10);

            _inverted = DefaultInverted;

            _logBase = DefaultLogBase;			

            _minimumDimension = 0;

            _majorDivisions = CreateMajorDivisions() as Divisions;
            _minorDivisions = CreateMinorDivisions() as Divisions;

            _majorDivisions.AppearanceChanged += new EventHandler(OnDivisionsAppearanceChanged);
            _majorDivisions.LayoutChanged += new EventHandler(OnChildLayoutChanged);
            _majorDivisions.GridsAppearanceChanged += new EventHandler(OnDivisionsGridsAppearanceChanged);
            _majorDivisions.GridsChanged += new EventHandler(OnDivisionsGridsChanged);

            _minorDivisions.AppearanceChanged += new EventHandler(OnDivisionsAppearanceChanged);
            _minorDivisions.LayoutChanged += new EventHandler(OnChildLayoutChanged);
            _minorDivisions.GridsAppearanceChanged += new EventHandler(OnDivisionsGridsAppearanceChanged);
            _minorDivisions.GridsChanged += new EventHandler(OnDivisionsGridsChanged);

            _autoSpacing = true;

            _captionForeColor = DefaultCaptionForeColor;
            _captionBackColor = DefaultCaptionBackColor;
            _captionFont = DefaultCaptionFont;

            _captionElement = CreateCaptionElement();
            _captionElement.LayoutChanged += new EventHandler(OnCaptionLayoutChanged);

            DrawPhases = DrawPhases.None;
			
            // Log Scale actual div setup
            _autoMinorDivisionFrequency = 1;

            _valueTable = new ValueTableContainer();
            _customDivisionGridInfo = new Hashtable();
            _majorDivisionGridInfo = new Hashtable();
            _minorDivisionGridInfo = new Hashtable();

            _gridInfoToAddToGridDataStore = new ValueTableContainer();

            _previousLogLabelTopYScreenPosition = 0.0;
            _previousLogLabelRightXScreenPosition = 0.0;
            _previousLogLabelBottomYScreenPosition = 0.0;
            _previousLogLabelLeftXScreenPosition = 0.0;

            _customDivisions = new CustomDivisionCollection();
            _customDivisions.CollectionChanged += new CollectionChangeEventHandler(OnCustomDivisionsChanged); 

            _linearTickGridPopulator = CreateTickGridPopulator();

            InitializeMajorGridPen();
            InitializeMinorGridPen();

            _editRangeNumericFormatMode = DefaultEditRangeNumericFormatMode;
            _editRangeDateTimeFormatMode = DefaultEditRangeDateTimeFormatMode;
            _editRangeElapsedTimeFormat = DefaultEditRangeElapsedTimeFormat;
            _interactionMode = DefaultInterationMode;

            InitializeEditRangeVariables();

            _rangeFills = new RangeFillCollection();
            _rangeFills.CollectionChanged += new CollectionChangeEventHandler(OnRangeFillsCollectionChanged);

            _forcedAutoSpacing = false;

            _minLabelStart = DefaultMinLabelStart;
            _minLabelEnd = DefaultMinLabelEnd;
            _maxLabelStart = DefaultMaxLabelStart;
            _maxLabelEnd = DefaultMaxLabelEnd;

            _endLabelsAlwaysVisible = DefaultEndLabelsAlwaysVisible;
        }

        /// <summary>
        /// Returns the fills associated with the scale.
        /// </summary>
        public RangeFillCollection RangeFills
        {
            get
            {
                return _rangeFills;
            }
        }

        /// <summary>
        /// Is used to set the appearance changed on the owner control when range fill is added or removed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRangeFillsCollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            RangeFill rangeFill = e.Element as RangeFill;
            if (rangeFill != null)
            {
                switch (e.Action)
                {
                    case CollectionChangeAction.Add:
                        rangeFill.AppearanceChanged += new EventHandler(OnRangeFillAppearanceChange);
                        rangeFill.PropertyChanged += new PropertyChangedEventHandler(OnRangeFillPropertyChanged);
                        rangeFill.AmbientValueRequested += new AmbientValueRequestedEventHandler(OnRangeFillAmbientValueRequested);
                        // A range fill is owned by the control, not by the scale, and it is
                        // released on removal so that it does not keep the control alive.
                        rangeFill.Owner = GetControlContext();
                        OnAppearanceChanged();
                        break;
                    case CollectionChangeAction.Remove:
                        rangeFill.AppearanceChanged -= new EventHandler(OnRangeFillAppearanceChange);
                        rangeFill.PropertyChanged -= new PropertyChangedEventHandler(OnRangeFillPropertyChanged);
                        rangeFill.AmbientValueRequested -= new AmbientValueRequestedEventHandler(OnRangeFillAmbientValueRequested);
                        rangeFill.Owner = null;
                        OnAppearanceChanged();
                        break;
                }
            }
        }

        /// <summary>
        /// Invokes the appearance change on the owner control when range fill is changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRangeFillAppearanceChange(object sender, EventArgs e)
        {
            OnAppearanceChanged();
        }

        private void OnRangeFillPropertyChanged(object source, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Sets the ambient values for the range fill.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="args"></param>
        private void OnRangeFillAmbientValueRequested(object source, AmbientValueRequestedEventArgs args)
        {
            if (args.PropertyKey == RangeFill.PropertyWidth)
            {
                // A range fill without its own width defaults to the major tick length.
                args.AmbientValue = ScaleMajorDivisions.TickLength;
            }
        }

        /// <summary>
        /// Gets the owner of scale.
        /// </summary>
        /// <returns></returns>
        private object GetControlContext()
        {
            if (Owner != null)
            {
                return Owner.Control;
            }
            return null;
        }

        /// <summary>
        /// The value of the minimum device tick.
        /// </summary>
        public double MinDeviceTickValue
        {
            get
            {
                return _minDeviceTickValue;
            }
            set
            {
                _minDeviceTickValue = value;
            }
        }

        /// <summary>
        /// The value of the maximum device tick.
        /// </summary>
        public double MaxDeviceTickValue
        {
            get
            {
                return _maxDeviceTickValue;
            }
            set
            {
                _maxDeviceTickValue = value;
            }
        }

        private double _minDeviceTickValue; // The value of the minimum device tick.
        private double _maxDeviceTickValue; // The value of the maximum device tick.

        /// <summary>
        /// Indicates whether a minor tick's label should be displayed if it is close to the last tick's label.
        /// </summary>
        /// <remarks>
        /// If this property is <b>true</b>, a minor tick's label is displayed only if it does not overlap with the label of the last major tick. If this property is <b>false</b>, 
        /// a minor tick's label is displayed only if it does not overlap with the labels of the end ticks. Note that in many cases <b>EndLabelsAlwaysVisible</b> will be true, and this property
        /// will have no noticeable affect.
        /// </remarks>
        /// <seealso cref="ScaleElement.EndLabelsAlwaysVisible"/>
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

                    OnDivisionsChanged();
                    OnPropertyChanged(PropertyEndLabelsAlwaysVisible);

                    return;
                }
            }
        }

        /// <summary>
        /// The top screen position of the previous logarithmic label.
        /// </summary>
        protected double PreviousLogLabelTopYScreenPosition
        {
            get
            {
                return _previousLogLabelTopYScreenPosition;
            }
            set
            {
                _previousLogLabelTopYScreenPosition = value;
            }
        }

        /// <summary>
        /// The bottom screen position of the previous logarithmic label.
        /// </summary>
        protected double PreviousLogLabelBottomYScreenPosition
        {
            get
            {
                return _previousLogLabelBottomYScreenPosition;
            }
            set
            {
                _previousLogLabelBottomYScreenPosition = value;
            }
        }

        /// <summary>
        /// The left screen position of the previous logarithmic label.
        /// </summary>
        protected double PreviousLogLabelLeftXScreenPosition
        {
            get
            {
                return _previousLogLabelLeftXScreenPosition;
            }
            set
            {
                _previousLogLabelLeftXScreenPosition = value;
            }
        }

        /// <summary>
        /// The right screen position of the previous logarithmic label.
        /// </summary>
        protected double PreviousLogLabelRightXScreenPosition
        {
            get
            {
                return _previousLogLabelRightXScreenPosition;
            }
            set
            {
                _previousLogLabelRightXScreenPosition = value;
            }
        }

        /// <summary>
        /// Gets the populator used to calculate the linear ticks and grids.
        /// </summary>
        protected LinearTickGridInfoPopulator LinearTickGridPopulator
        {
            get
            {
                return _linearTickGridPopulator;
            }
        }

        /// <summary>
        /// Gets the grid information of the custom divisions.
        /// </summary>
        protected Hashtable CustomDivisionGridInfo
        {
            get
            {
                return _customDivisionGridInfo;
            }
        }

        /// <summary>
        /// Gets the grid information of the major divisions.
        /// </summary>
        protected Hashtable MajorDivisionsGridInfo
        {
            get
            {
                return _majorDivisionGridInfo;
            }
        }

        /// <summary>
        /// Gets the grid information of the minor divisions.
        /// </summary>
        protected Hashtable MinorDivisionsGridInfo
        {
            get
            {
                return _minorDivisionGridInfo;
            }
        }

        /// <summary>
        /// Gets or sets the interaction mode of the scale.
        /// </summary>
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
                    OnDivisionsChanged();
                    OnPropertyChanged(PropertyInteractionMode);
                }
            }
        }

        /// <summary>
        /// Gets the edit range mode that corresponds to the label format of the major divisions.
        /// </summary>
        public EditRangeMode EditRangeMode
        {
            get
            {
                if (ScaleMajorDivisions.LabelFormat.Mode == FormatStringMode.DateTime)
                {
                    return EditRangeMode.DateTime;
                }
                if (ScaleMajorDivisions.LabelFormat.Mode == FormatStringMode.ElapsedTime)
                {
                    return EditRangeMode.ElapsedTime;
                }
                return EditRangeMode.Numeric;
            }
        }

        /// <summary>
        /// Gets or sets the numeric format mode used when the range is edited.
        /// </summary>
        public virtual NumericFormatMode EditRangeNumericFormatMode
        {
            get
            {
                return _editRangeNumericFormatMode;
            }
            set
            {
                if ((object)_editRangeNumericFormatMode != (object)value)
                {
                    _editRangeNumericFormatMode = value;
                    OnDivisionsChanged();
                    OnPropertyChanged(PropertyEditRangeNumericFormatMode);
                }
            }
        }

        /// <summary>
        /// Gets or sets the date time format mode used when the range is edited.
        /// </summary>
        public virtual DateTimeFormatMode EditRangeDateTimeFormatMode
        {
            get
            {
                return _editRangeDateTimeFormatMode;
            }
            set
            {
                if ((object)_editRangeDateTimeFormatMode != (object)value)
                {
                    _editRangeDateTimeFormatMode = value;
                    OnDivisionsChanged();
                    OnPropertyChanged(PropertyEditRangeDateTimeFormatMode);
                }
            }
        }

        /// <summary>
        /// Gets or sets the elapsed time format used when the range is edited.
        /// </summary>
        public virtual FormatString EditRangeElapsedTimeFormat
        {
            get
            {
                return _editRangeElapsedTimeFormat;
            }
            set
            {
                if ((object)_editRangeElapsedTimeFormat != (object)value)
                {
                    _editRangeElapsedTimeFormat = value;
                    OnDivisionsChanged();
                    OnPropertyChanged(PropertyEditRangeElapsedTimeFormat);
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of the scale.
        /// </summary>
        public virtual ScaleType ScaleType
        {
            get
            {
                return _scaleType;
            }
            set
            {
                if (_scaleType != value)
                {
                    _scaleType = value;
                    SetDataDomain();
                    RaiseLayoutChanged(true);
                    OnPropertyChanged(PropertyScaleType);
                }
            }
        }

        /// <summary>
        /// Gets the caption element of the scale.
        /// </summary>
        public CaptionElement CaptionElement
        {
            get
            {
                return _captionElement;
            }
        }

        /// <summary>
        /// Gets or sets the caption text of the scale.
        /// </summary>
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
                    // A null caption is stored as the default text, so the getter never returns
                    // null.
                    CaptionElement.Text = value == null ? CaptionDefaultText : value;
                    OnPropertyChanged(PropertyCaption);
                }
            }
        }

        /// <summary>
        /// Gets or sets the font of the caption.
        /// </summary>
        public virtual Font CaptionFont
        {
            get
            {
                if (_captionFont == null)
                {
                    return GetAmbientFont();
                }
                return _captionFont;
            }
            set
            {
                if ((object)_captionFont != (object)value)
                {
                    _captionFont = value;
                    OnLayoutChanged();
                    OnPropertyChanged(PropertyCaptionFont);
                }
            }
        }

        /// <summary>
        /// Gets or sets the foreground color of the caption.
        /// </summary>
        public virtual Color CaptionForeColor
        {
            get
            {
                if (_captionForeColor == Color.Empty)
                {
                    return GetAmbientForeColor();
                }
                return _captionForeColor;
            }
            set
            {
                if (CaptionForeColor != value)
                {
                    _captionForeColor = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyCaptionForeColor);
                }
            }
        }

        /// <summary>
        /// Gets or sets the background color of the caption.
        /// </summary>
        public virtual Color CaptionBackColor
        {
            get
            {
                if (_captionBackColor == Color.Empty)
                {
                    return GetAmbientBackColor();
                }
                return _captionBackColor;
            }
            set
            {
                if (CaptionBackColor != value)
                {
                    _captionBackColor = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyCaptionBackColor);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the caption is visible.
        /// </summary>
        public bool CaptionVisible
        {
            get
            {
                return _captionElement.Visible;
            }
            set
            {
                if (CaptionVisible != value)
                {
                    _captionElement.Visible = value;
                    OnPropertyChanged(PropertyCaptionVisible);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the divisions are spaced automatically.
        /// </summary>
        public virtual bool AutoSpacing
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
                    OnLayoutChanged();
                    OnPropertyChanged(PropertyAutoSpacing);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether auto spacing is forced during the current calculation.
        /// </summary>
        public bool ForcedAutoSpacing
        {
            get
            {
                return _forcedAutoSpacing;
            }
            set
            {
                _forcedAutoSpacing = value;
            }
        }

        /// <summary>
        /// Gets the start of the minimum label.
        /// </summary>
        public double MinLabelStart
        {
            get
            {
                return _minLabelStart;
            }
        }

        /// <summary>
        /// Gets the end of the minimum label.
        /// </summary>
        public double MinLabelEnd
        {
            get
            {
                return _minLabelEnd;
            }
        }

        /// <summary>
        /// Gets the start of the maximum label.
        /// </summary>
        public double MaxLabelStart
        {
            get
            {
                return _maxLabelStart;
            }
        }

        /// <summary>
        /// Gets the end of the maximum label.
        /// </summary>
        public double MaxLabelEnd
        {
            get
            {
                return _maxLabelEnd;
            }
        }

        /// <summary>
        /// Gets the major divisions of the scale.
        /// </summary>
        public Divisions ScaleMajorDivisions
        {
            get
            {
                return MajorDivisions as Divisions;
            }
        }

        /// <summary>
        /// Gets the major divisions object.
        /// </summary>
        public object MajorDivisions
        {
            get
            {
                return _majorDivisions;
            }
        }

        /// <summary>
        /// Sets the major divisions of the scale.
        /// </summary>
        /// <param name="majorDivisions"></param>
        public void SetMajorDivisions(Divisions majorDivisions)
        {
            _majorDivisions = majorDivisions;
        }

        /// <summary>
        /// Gets the minor divisions of the scale.
        /// </summary>
        public Divisions ScaleMinorDivisions
        {
            get
            {
                return MinorDivisions as Divisions;
            }
        }

        /// <summary>
        /// Gets the minor divisions object.
        /// </summary>
        public object MinorDivisions
        {
            get
            {
                return _minorDivisions;
            }
        }

        /// <summary>
        /// Sets the minor divisions of the scale.
        /// </summary>
        /// <param name="minorDivisions"></param>
        public void SetMinorDivisions(Divisions minorDivisions)
        {
            _minorDivisions = minorDivisions;
        }

        /// <summary>
        /// Gets or sets the range of the scale.
        /// </summary>
        public virtual Range Range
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
                    SetDataDomain();
                    OnDivisionsChanged();
                    OnRangeChanged();
                    OnPropertyChanged(PropertyRange);
                }
            }
        }

        /// <summary>
        /// Gets the range that corresponds to the data domain.
        /// </summary>
        public Range ActualRange
        {
            get
            {
                return new Range(DataDomain.Start, DataDomain.End);
            }
        }

        /// <summary>
        /// Gets or sets whether the scale is inverted.
        /// </summary>
        public virtual bool Inverted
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
                    OnDivisionsChanged();
                    OnPropertyChanged(PropertyInverted);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the base line is visible.
        /// </summary>
        public virtual bool BaseLineVisible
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
                    OnLayoutChanged();
                    OnPropertyChanged(PropertyBaseLineVisible);
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of the base line.
        /// </summary>
        public virtual Color BaseLineColor
        {
            get
            {
                if (_baseLineColor == Color.Empty)
                {
                    return GetAmbientForeColor();
                }
                return _baseLineColor;
            }
            set
            {
                if (BaseLineColor != value)
                {
                    _baseLineColor = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyBaseLineColor);
                }
            }
        }

        /// <summary>
        /// Gets or sets the width of the base line.
        /// </summary>
        public virtual int BaseLineWidth
        {
            get
            {
                return _baseLineWidth;
            }
            set
            {
                // Widths below 1 are ignored and do not raise an error.
                if (_baseLineWidth != value && 1 <= value)
                {
                    _baseLineWidth = value;
                    _baseLineWidthInternal = value;
                    OnLayoutChanged();
                    OnPropertyChanged(PropertyBaseLineWidth);
                }
            }
        }

        /// <summary>
        /// Gets the previous data domain.
        /// </summary>
        public Domain PreviousDataDomain
        {
            get
            {
                return _previousDataDomain;
            }
        }

        /// <summary>
        /// Gets the data domain.
        /// </summary>
        public Domain DataDomain
        {
            get
            {
                return _dataDomain;
            }
        }

        /// <summary>
        /// Gets the previous device domain.
        /// </summary>
        public Domain PreviousDeviceDomain
        {
            get
            {
                return _previousDeviceDomain;
            }
        }

        /// <summary>
        /// Gets or sets the device domain.
        /// </summary>
        public Domain DeviceDomain
        {
            get
            {
                return _deviceDomain;
            }
            set
            {
                _deviceDomain = value;
            }
        }

        /// <summary>
        /// Gets or sets the table holding the tick drawing information.
        /// </summary>
        public ValueTableContainer ValueTable
        {
            get
            {
                return _valueTable;
            }
            set
            {
                _valueTable = value;
            }
        }

        /// <summary>
        /// Gets or sets the base of the logarithmic scale.
        /// </summary>
        public virtual double LogBase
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
                    SetDataDomain();
                    RaiseLayoutChanged(true);
                    OnPropertyChanged(PropertyLogBase);
                }
            }
        }

        /// <summary>
        /// Gets or sets the size of the largest label.
        /// </summary>
        public Size LargestLabelSize
        {
            get
            {
                return _largestLabelSize;
            }
            set
            {
                _largestLabelSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum dimension of the scale.
        /// </summary>
        public int MinimumDimension
        {
            get
            {
                return _minimumDimension;
            }
            set
            {
                if (_minimumDimension != value)
                {
                    _minimumDimension = value;
                    OnLayoutChanged();
                    OnPropertyChanged(PropertyMinimumDimension);
                }
            }
        }

        /// <summary>
        /// Gets the pen used to draw the major grid.
        /// </summary>
        public Pen MajorGridPen
        {
            get
            {
                return _majorGridPen;
            }
        }

        /// <summary>
        /// Gets the pen used to draw the minor grid.
        /// </summary>
        public Pen MinorGridPen
        {
            get
            {
                return _minorGridPen;
            }
        }

        /// <summary>
        /// Gets the custom divisions of the scale.
        /// </summary>
        public CustomDivisionCollection CustomDivisions
        {
            get
            {
                return _customDivisions;
            }
        }

        /// <summary>
        /// Sets the custom divisions collection.
        /// </summary>
        /// <param name="customDivisions"></param>
        public void SetCustomDivisionCollection(CustomDivisionCollection customDivisions)
        {
            _customDivisions = customDivisions;
        }

        /// <summary>
        /// Gets or sets the number of minor divisions between major divisions when auto spacing is on.
        /// </summary>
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
                    if (AutoSpacing)
                    {
                        OnDivisionsChanged();
                        if (ScaleMinorDivisions.GridVisible)
                        {
                            OnGridsAppearanceChanged();
                        }
                        OnAutoMinorDivisionFrequencyChanged();
                    }
                    OnPropertyChanged(PropertyAutoMinorDivisionFrequency);
                }
            }
        }

        /// <summary>
        /// Is called when the <see cref="AutoMinorDivisionFrequency"/> changes while auto spacing is on.
        /// </summary>
        protected virtual void OnAutoMinorDivisionFrequencyChanged()
        {
        }

        /// <summary>
        /// Returns the ambient foreground color.
        /// </summary>
        /// <returns></returns>
        protected virtual Color GetAmbientForeColor()
        {
            return Parent.ForeColor;
        }

        /// <summary>
        /// Returns the ambient background color.
        /// </summary>
        /// <returns></returns>
        protected virtual Color GetAmbientBackColor()
        {
            return Parent.BackColor;
        }

        /// <summary>
        /// Returns the ambient font.
        /// </summary>
        /// <returns></returns>
        protected virtual Font GetAmbientFont()
        {
            return Parent.Font;
        }

        /// <summary>
        /// Initializes the variables used when the range is edited.
        /// </summary>
        protected void InitializeEditRangeVariables()
        {
            // The sentinels are inverted extremes, so any real device tick lies between them.
            // Until they are replaced, no tick counts as an end tick.
            _minDeviceTickValue = double.MaxValue;
            _maxDeviceTickValue = double.MinValue;
        }

        /// <summary>
        /// Creates the caption element of the scale.
        /// </summary>
        /// <returns></returns>
        protected virtual CaptionElement CreateCaptionElement()
        {
            return new CaptionElement();
        }

        /// <summary>
        /// Creates the populator used to calculate the linear ticks and grids.
        /// </summary>
        /// <returns></returns>
        protected virtual LinearTickGridInfoPopulator CreateTickGridPopulator()
        {
            return new LinearTickGridInfoPopulator();
        }

        /// <summary>
        /// Creates the major divisions.
        /// </summary>
        /// <returns></returns>
        protected virtual object CreateMajorDivisions()
        {
            return new Divisions(null, this, DivisionType.Major);
        }

        /// <summary>
        /// Creates the minor divisions.
        /// </summary>
        /// <returns></returns>
        protected virtual object CreateMinorDivisions()
        {
            return new Divisions(null, this, DivisionType.Minor);
        }

        /// <summary>
        /// Specifies the <see cref="ScaleType"/> property key.
        /// </summary>
        public static readonly PropertyKey PropertyScaleType = new PropertyKey("ScaleType");

        /// <summary>
        /// Specifies the <see cref="Inverted"/> property key.
        /// </summary>
        public static readonly PropertyKey PropertyInverted = new PropertyKey("Inverted");

        /// <summary>
        /// Specifies the <see cref="Range"/> property key.
        /// </summary>
        public static readonly PropertyKey PropertyRange = new PropertyKey("Range");

        private static readonly object EventDivisionsChanged  = new object();
        private static readonly object EventGridsChanged = new object();
        private static readonly object EventGridsAppearanceChanged = new object();
        
        /// <summary>
        /// Specifies the event key for the <see cref="RangeChanged"/> event.
        /// </summary>
        public static readonly object EventRangeChanged = new object();
        #region Public Properties

        /// <summary>
        /// Specifies the <see cref="AutoSpacing"/> property key.
        /// </summary>
        public static readonly PropertyKey PropertyAutoSpacing = new PropertyKey("AutoSpacing");

        /// <summary>
        /// Specifies the <see cref="LogBase"/> property key.
        /// </summary>
        public static readonly PropertyKey PropertyLogBase = new PropertyKey("LogBase");

        /// <summary>
        /// Specifies the <see cref="AutoMinorDivisionFrequency"/> property key.
        /// </summary>
        public static readonly PropertyKey PropertyAutoMinorDivisionFrequency
            = new PropertyKey("AutoMinorDivisionFrequency");

        /// <summary>
        /// Specifies the <see cref="MinimumDimension"/> property key.
        /// </summary>
        public static readonly PropertyKey PropertyMinimumDimension = new PropertyKey("MinimumDimension");

        /// <summary>
        /// Specifies the <see cref="BaseLineVisible"/> property key.
        /// </summary>
        public static readonly PropertyKey PropertyBaseLineVisible = new PropertyKey("BaseLineVisible");

        /// <summary>
        /// Specifies the <see cref="BaseLineColor"/> property key.
        /// </summary>
        public static readonly PropertyKey PropertyBaseLineColor = new PropertyKey("BaseLineColor");

        /// <summary>
        /// Specifies the <see cref="BaseLineWidth"/> property key.
        /// </summary>
        public static readonly PropertyKey PropertyBaseLineWidth = new PropertyKey("BaseLineWidth");

        /// <summary>
        /// Specifies the <see cref="Caption"/> property key.
        /// </summary>
        public static readonly PropertyKey PropertyCaption = new PropertyKey("Caption");

        /// <summary>
        /// Specifies the <see cref="CaptionFont"/> property key.
        /// </summary>
        public static readonly PropertyKey PropertyCaptionFont = new PropertyKey("CaptionFont");

        /// <summary>
        /// Specifies the <see cref="CaptionForeColor"/> property key.
        /// </summary>
        public static readonly PropertyKey PropertyCaptionForeColor = new PropertyKey("CaptionForeColor");

        /// <summary>
        /// Specifies the <see cref="CaptionBackColor"/> property key.
        /// </summary>
        public static readonly PropertyKey PropertyCaptionBackColor = new PropertyKey("CaptionBackColor");

        /// <summary>
        /// Specifies the <see cref="CaptionVisible"/> property key.
        /// </summary>
        public static readonly PropertyKey PropertyCaptionVisible = new PropertyKey("CaptionVisible");

        /// <summary>
        /// Specifies the <see cref="EditRangeNumericFormatMode"/> property key.
        /// </summary>
        public static readonly PropertyKey PropertyEditRangeNumericFormatMode
            = new PropertyKey("EditRangeNumericFormatMode");

        /// <summary>
        /// Specifies the <see cref="EditRangeDateTimeFormatMode"/> property key.
        /// </summary>
        public static readonly PropertyKey PropertyEditRangeDateTimeFormatMode
            = new PropertyKey("EditRangeDateTimeFormatMode");

        /// <summary>
        /// Specifies the <see cref="EditRangeElapsedTimeFormat"/> property key.
        /// </summary>
        public static readonly PropertyKey PropertyEditRangeElapsedTimeFormat
            = new PropertyKey("EditRangeElapsedTimeFormat");

        /// <summary>
        /// Specifies the <see cref="InteractionMode"/> property key.
        /// </summary>
        public static readonly PropertyKey PropertyInteractionMode = new PropertyKey("InteractionMode");

        /// <summary>
        /// Specifies the <see cref="EndLabelsAlwaysVisible"/> property key.
        /// </summary>
        public static readonly PropertyKey PropertyEndLabelsAlwaysVisible = new PropertyKey("EndLabelsAlwaysVisible");

		/// <summary>
		/// Represents the default value of the <see cref="BaseLineVisible"/> property.
		/// </summary>
		public const bool DefaultBaseLineVisible = false;

		
		/// <summary>
		/// Represents the default value of the <see cref="BaseLineColor"/> property.
		/// </summary>
		public static readonly Color DefaultBaseLineColor = Color.Empty;
		
		/// <summary>
		/// Represents the default value of the BaseLine pen width.
		/// </summary>
		public const int DefaultBaseLineWidth = 1;

		/// <summary>
		/// The default value for the <see cref="ScaleType"/> property.
		/// </summary>
		protected const ScaleType DefaultScaleType = ScaleType.Linear;

		/// <summary>
		/// The default value for the <see cref="LogBase"/> property.
		/// </summary>
		protected const double DefaultLogBase = 10.0;

		/// <summary>
		/// The default value for the <see cref="Range.Minimum"/> of the <see cref="Range"/> property.
		/// </summary>
		protected const double DefaultDomainStart = 0.0;

		/// <summary>
		/// The default value for the <see cref="Range.Maximum"/> of the <see cref="Range"/> proeprty.
		/// </summary>
		protected const double DefaultDomainEnd = 10.0;

		/// <summary>
		/// The default value for the <see cref="Inverted"/> property.
		/// </summary>
		protected const bool DefaultInverted = false;

		/// <summary>
		/// The default value used to test the format of device numerics 
		/// in the case that the <see cref="Range"/> is infinite.
		/// </summary>
		protected const double DefaultFormatTesterValue = 100.0;

		/// <summary>
		/// The default value for the <see cref="FormatString.Format"/> property.
		/// </summary>
		protected const String DefaultLabelFormat = "G5";

		/// <summary>
		/// Represents the number of significant digits.
		/// </summary>
		protected const int NumberOfSignificantDigits = 15; // parameter in Round(value, numberOfSignificantDigits) method

		/// <summary>
		/// Represents the default value of the actual minor divisions interval.
		/// </summary>
		private const double DefaultActualMinorDivisionsInterval = 1.0;

		/// <summary>
		/// Represents the default value of the auto spacing property.
		/// </summary>
		private const bool DefaultAutoSpacing = true;

		/// <summary>
		/// Represents the fraction of the scaled delta below which grid lines are considered equal.
		/// </summary>
		private const double GridVisibilityThresholdPercentage = 1e-06;

		/// <summary>
		/// Represents the initial values of the previous logarithmic label screen positions.
		/// </summary>
		private const double DefaultPreviousLogLabelTopYScreenPosition = 200000.0;
		private const double DefaultPreviousLogLabelBottomYScreenPosition = -200000.0;
		private const double DefaultPreviousLogLabelLeftXScreenPosition = 200000.0;
		private const double DefaultPreviousLogLabelRightXScreenPosition = -200000.0;

		/// <summary>
		/// Represents the initial values of the minimum and maximum label positions.
		/// </summary>
		private const double DefaultMinLabelStart = -200020.0;
		private const double DefaultMinLabelEnd = -200000.0;
		private const double DefaultMaxLabelStart = 20000.0;
		private const double DefaultMaxLabelEnd = 200020.0;

		/// <summary>
		/// Represents the default value of the <see cref="CaptionElement.ForeColor"/> property.
		/// </summary>
		private static readonly Color DefaultCaptionForeColor = Color.Empty;

		/// <summary>
		/// Specifies the default value of the <see cref="CaptionBackColor"/> property.
		/// </summary>
		private static readonly Color DefaultCaptionBackColor = Color.Empty;

		/// <summary>
		/// Specifies the default <see cref="CaptionElement.Font"/> property.
		/// </summary>
		private static readonly Font DefaultCaptionFont = null;

		/// <summary>
		/// Represents the default value of the <see cref="CaptionElement.Text"/> property.
		/// </summary>
		protected static readonly string CaptionDefaultText = string.Empty;

		/// <summary>
		/// Represents the default value of the <see cref="MinimumDimension"/> property.
		/// </summary>
		private static readonly Size DefaultMinimumDimension = Size.Empty;

		/// <summary>
		/// Represents the default value of the <see cref="EditRangeNumericFormatMode"/> property.
		/// </summary>
        public static readonly NumericFormatMode DefaultEditRangeNumericFormatMode =
            NumericFormatMode.CreateGenericMode(DefaultLabelFormat, CultureInfo.CurrentCulture);

		/// <summary>
		/// Represents the default value of the <see cref="EditRangeDateTimeFormatMode"/> property.
		/// </summary>
        public static readonly DateTimeFormatMode DefaultEditRangeDateTimeFormatMode =
            DateTimeFormatMode.CreateShortTimeMode(CultureInfo.CurrentCulture);

		/// <summary>
		/// Represents the default value of the <see cref="EditRangeElapsedTimeFormat"/> property.
		/// </summary>
        internal static readonly FormatString DefaultEditRangeElapsedTimeFormat =
            new FormatString(FormatStringMode.ElapsedTime, "G");

		/// <summary>
		/// Represents the default value of the <see cref="ScaleElement.InteractionMode"/> property.
		/// </summary>
		private const ScaleInteractionMode DefaultInterationMode = ScaleInteractionMode.EditRange;

		/// <summary>
		/// Represents the default value of the <see cref="ScaleMinorDivisions.LabelVisible"/> property.
		/// </summary>
		private const bool MinorDivisionsDefaultLabelVisible = false;

		/// <summary>
		/// Represents the default value of the <see cref="AutoMinorDivisionFrequency"/> property.
		/// </summary>
		private const int DefaultAutoMinorDivisionFrequency = 1;

		/// <summary>
		/// Represents the default value of the <see cref="EndLabelsAlwaysVisible"/> property.
		/// </summary>
		private const bool DefaultEndLabelsAlwaysVisible = true;

        /// <summary>
        /// Is used when the widest label between the start and end labels is determined.
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="labelFormatter"></param>
        /// <param name="font"></param>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <returns></returns>
        public static string CalculateWidestFormattedString(Graphics graphics, FormatString labelFormatter, Font font, double value1, double value2)
        {
            string valuestring1 = labelFormatter.FormatDouble(value1);
            string valuestring2 = labelFormatter.FormatDouble(value2);

            SizeF label1 = graphics.MeasureString(valuestring1, font);
            SizeF label2 = graphics.MeasureString(valuestring2, font);

            if (label1.Width > label2.Width)
            {
                return valuestring1;
            }
            else
            {
                return valuestring2;
            }
        }

        /// <summary>
        /// Is used when the widest label between the start and end labels is determined.
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="labelFormatter"></param>
        /// <param name="font"></param>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <param name="value3"></param>
        /// <param name="value4"></param>
        /// <returns></returns>
        public static string CalculateWidestFormattedString(Graphics graphics, FormatString labelFormatter, Font font, double value1, double value2, double value3, double value4)
        {
            string valuestring1 = labelFormatter.FormatDouble(value1);
            string valuestring2 = labelFormatter.FormatDouble(value2);
            string valuestring3 = labelFormatter.FormatDouble(value3);
            string valuestring4 = labelFormatter.FormatDouble(value4);

            SizeF label1 = graphics.MeasureString(valuestring1, font);
            SizeF label2 = graphics.MeasureString(valuestring2, font);
            SizeF label3 = graphics.MeasureString(valuestring3, font);
            SizeF label4 = graphics.MeasureString(valuestring4, font);

            if (label1.Width > label2.Width)
            {
                if (label1.Width > label3.Width)
                {
                    if (label1.Width > label4.Width)
                    {
                        return valuestring1;
                    }
                    else
                    {
                        return valuestring4;
                    }
                }
                else if (label3.Width > label4.Width)
                {
                    return valuestring3;
                }
                else
                {
                    return valuestring4;
                }
            }
            else if (label2.Width > label3.Width)
            {
                if (label2.Width > label4.Width)
                {
                    return valuestring2;
                }
                else
                {
                    return valuestring4;
                }
            }
            else if (label3.Width > label4.Width)
            {
                return valuestring3;
            }
            else
            {
                return valuestring4;
            }
        }
        #endregion        

        /// <summary>
        /// Subscribes to the LayoutChangedEvent
        /// </summary>
        public event EventHandler LayoutCompleted
        {
            add
            {
                AddEventHandler(NationalInstruments.Restricted.ControlElement.EventLayoutChanged, value);
            }
            remove
            {
                RemoveEventHandler(NationalInstruments.Restricted.ControlElement.EventLayoutChanged, value);
            }
        }

        /// <summary>
        /// Is raised when the divisions of the scale change.
        /// </summary>
        public event ControlElementEventHandler DivisionsChanged
        {
            add
            {
                AddEventHandler(EventDivisionsChanged, value);
            }
            remove
            {
                RemoveEventHandler(EventDivisionsChanged, value);
            }
        }
		/// <summary>
		/// Is raised when the grids of major or minor divisions is changed.
		/// </summary>
		public event ControlElementEventHandler GridsAppearanceChanged
		{
			add
			{
				AddEventHandler(EventGridsAppearanceChanged, value);
			}
			remove
			{
				RemoveEventHandler(EventGridsAppearanceChanged, value);
			}
		}

		/// <summary>
		/// The ScaleElement raises this event whenever the Range is changed.
		/// </summary>
		public event ControlElementEventHandler RangeChanged
		{
			add
			{
				AddEventHandler(EventRangeChanged, value);
			}
			remove
			{
				RemoveEventHandler(EventRangeChanged, value);
			}
		}

		#region Private Data
		private static readonly object EventLayoutCompleted = new object();

		/// <summary>
		/// Is used to clone the scale element.
		/// </summary>
		/// <returns></returns>
		protected override NationalInstruments.Restricted.ControlElement CreateClone()
		{
			ScaleElement clone = new ScaleElement(null);
			return clone;
		}

		/// <summary>
		/// Called by Clone to initialize the member variables of the <see cref="ScaleElement"/>'s clone
		/// </summary>
		/// <param name="cloneCopy">The clone-in-progress.</param>
		protected override void CopyTo(NationalInstruments.Restricted.ControlElement cloneCopy)
		{
			base.CopyTo(cloneCopy);
			ScaleElement scaleCloneCopy = cloneCopy as ScaleElement;
			// The clone gets its own data domain copy. The device domain is not copied and keeps
			// the clone's constructor value.
			scaleCloneCopy._dataDomain = _dataDomain.Clone();
			scaleCloneCopy._logBase = _logBase;
			scaleCloneCopy._scaleType = _scaleType;
			scaleCloneCopy._autoSpacing = _autoSpacing;
			_captionElement.Clone(scaleCloneCopy._captionElement);
			scaleCloneCopy._inverted = _inverted;
			_majorDivisions.Clone(scaleCloneCopy._majorDivisions);
			_minorDivisions.Clone(scaleCloneCopy._minorDivisions);
			scaleCloneCopy._range = _range;
			scaleCloneCopy._captionBackColor = _captionBackColor;
			scaleCloneCopy._captionForeColor = _captionForeColor;
			scaleCloneCopy._largestLabelSize = _largestLabelSize;
			scaleCloneCopy._minimumDimension = _minimumDimension;
			scaleCloneCopy._baseLineColor = _baseLineColor;
			scaleCloneCopy._baseLineVisible = _baseLineVisible;
			scaleCloneCopy._baseLineWidth = _baseLineWidth;
			scaleCloneCopy._baseLineWidthInternal = _baseLineWidthInternal;
			scaleCloneCopy._interactionMode = _interactionMode;
			scaleCloneCopy._editRangeDateTimeFormatMode = _editRangeDateTimeFormatMode;
			scaleCloneCopy._editRangeNumericFormatMode = _editRangeNumericFormatMode;
			scaleCloneCopy._editRangeElapsedTimeFormat = _editRangeElapsedTimeFormat;
			scaleCloneCopy._autoMinorDivisionFrequency = _autoMinorDivisionFrequency;
			scaleCloneCopy._endLabelsAlwaysVisible = _endLabelsAlwaysVisible;
			// A null font means the ambient font, so the clone copies a font only when one has
			// been set explicitly.
			if (_captionFont != null)
			{
				scaleCloneCopy._captionFont = _captionFont.Clone() as Font;
			}
		}
		#endregion
		#region Methods used to calculate log values
		/// <summary>
		/// Calculates the value of the smallest tick.
		/// </summary>
		/// <param name="baseVal">Base value around which the ticks are spaced.</param>
		/// <param name="minimum">The absolute minimum value (e.g. the Range.Minimum)</param>
		/// <param name="interval">The interval between ticks.</param>
		/// <returns>The value of the smallest tick to display in the domain.</returns>
		public static double CalculateSmallestTickValue(double baseVal, double minimum, double interval)
		{
			// Ticks sit on whole multiples of the interval counted from the base. For example,
			// base 0, minimum 2.3 and interval 1 give ceiling(2.3) = 3, so the first tick is 3.
			double intervalCount = System.Math.Ceiling((minimum - baseVal) / interval);
			double smallestTickValue = baseVal + interval * intervalCount;
			return smallestTickValue;
		}
		#endregion		
        #region Methods that are used to populate the Hashtable having the formatted ticks

		/// <summary>
		/// Populate the value table for the case when both major and minor tick values are infinity
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="division">Is any one of the ScaleDivision</param>
		protected void PopulateValueTableForInfinityCase(System.Drawing.Graphics graphics, DivisionBase division)
		{
			AddValueToHashtable(DataDomain.Start, DeviceDomain.Start, division, graphics);
			AddValueToHashtable(DataDomain.End, DeviceDomain.End, division, graphics);
		}
		#endregion	
        
        /// <summary>
		/// This function calculates the number of ticks according to the given interval and the first tick value.
		/// This finction should be called after calculating the first tick value.
		/// </summary>		
		/// <param name="firstTickValue">First tick value which is visible in the scale.</param>
		/// <param name="divisionInterval">Axis tick interval.</param>
		/// <returns>Returns the number of ticks.</returns>
		protected int CalculateNumberOfTicks(double firstTickValue, double divisionInterval)
		{
            // Rounding absorbs floating-point drift in the quotient. For example, a maximum of 10,
            // a first tick of 0 and an interval of 2.5 give 1+4 = 5 ticks.
            return 1 + (int)MathInternal.Round((Range.Maximum - firstTickValue) / divisionInterval);
		}

		/// <summary>
		/// Calculates the actual minor division interval when auto spacing is efective.
		/// </summary>
		/// <param name="majorDivisionsActualInterval"></param>
		/// <returns>Calculated minor division interval value.</returns>
		protected double CalculateAutoMinorDivisionsInterval(double majorDivisionsActualInterval)
		{
			// Since tickValue is calculated with this minorDivisionsInterval, we need one more minor tick
			// after each major tick hence +1 is added to the autoMinorTicksFrequency
			return majorDivisionsActualInterval / (AutoMinorDivisionFrequency + 1);
		}

		/// <summary>
		/// Calculates the divisions interval value(s) when auto spacing is efective.
		/// </summary>
		/// <param name="majorDivisionInterval">Reference for the major division's interval value.</param>
		/// <param name="minorDivisionInterval">Reference for the minor division's interval value.</param>
		/// <param name="graphics">Graphics instance used to calculate axis parameters.</param>
		protected virtual void CalculateDivisionsAutoInterval(Graphics graphics, out double majorDivisionInterval, out double minorDivisionInterval)
		{
            majorDivisionInterval = 0;
            minorDivisionInterval = 0;
		}

		/// <summary>
		/// Adjust the actual values of first major and minor tick values, number of major divisions and etc. again if necessary.
		/// </summary>
		/// <param name="graphics">Graphics instance used to perform calculations.</param>
		/// <param name="numberOfMajorTicks">Number of major divisions on the axis.</param>
		/// <returns>Returns whether the adjustment is made already or not.</returns>
		protected bool AdjustDivisionsTickInfoIfNecessary(System.Drawing.Graphics graphics, int numberOfMajorTicks)
		{
			return HasExcessiveTicks(graphics, numberOfMajorTicks);
		}

		/// <summary>
		/// Determines whether the major divisions has excessive ticks on scale axis.
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="numberOfMajorTicks"></param>
		/// <returns></returns>
		protected virtual bool HasExcessiveTicks(System.Drawing.Graphics graphics, int numberOfMajorTicks)
		{
			return true;
		}

		/// <summary>
		/// Is used to add the end labels to the hashtables.
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		protected virtual double AddEndLabelValueToHashtable(Graphics graphics, double value)
		{
			double deviceValue = GetDeviceTickValue(value);
			AddValueToHashtable(value, deviceValue, ScaleMajorDivisions, graphics, true);
			return deviceValue;
		}

		/// <summary>
		/// Adds the end label for the given value and updates the largest label size.
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="value"></param>
		private void AddDeviceLabels(Graphics graphics, double value)
		{
			if (_endLabelsAlwaysVisible)
			{
				AddEndLabelValueToHashtable(graphics, value);
				string label = ScaleMajorDivisions.LabelFormat.FormatDouble(value);
				SizeF labelSize = graphics.MeasureString(label, ScaleMajorDivisions.LabelFont);
				UpdateLabelSize(labelSize);
			}
		}

		/// <summary>
		/// Adds the end label for the given value in the logarithmic case and updates the largest label size.
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="value"></param>
		/// <param name="division"></param>
		private void AddDeviceLabels(Graphics graphics, double value, Divisions division)
		{
			if (_endLabelsAlwaysVisible)
			{
				string labelString;
				SizeF labelSize;
				double labelStart, labelEnd;
				double deviceTickValue = AddEndLabelValueToHashtable(graphics, value);
				CalculateLabelInfo(value, deviceTickValue, division, graphics, out labelString, out labelSize, out labelStart, out labelEnd);
				UpdateLabelSize(labelSize);
				ResetLogVariables();
			}
		}

		/// <summary>
		/// Calculates the label start and end of the minimum and maximum labels.
		/// </summary>
		/// <param name="minValue"></param>
		/// <param name="maxValue"></param>
		/// <param name="division"></param>
		/// <param name="graphics"></param>
		/// <param name="minimumLabelStart"></param>
		/// <param name="minimumLabelEnd"></param>
		/// <param name="maximumLabelStart"></param>
		/// <param name="maximumLabelEnd"></param>
		private void CalculateEndLabelsInfo(double minValue, double maxValue, Divisions division, Graphics graphics,
			out double minimumLabelStart, out double minimumLabelEnd, out double maximumLabelStart, out double maximumLabelEnd)
		{
			minimumLabelStart = minimumLabelEnd = 0;
			maximumLabelStart = maximumLabelEnd = 0;
			if (_endLabelsAlwaysVisible)
			{
				CalculateLabelInfo(minValue, GetDeviceTickValue(minValue), division, graphics, out minimumLabelStart, out minimumLabelEnd);
				CalculateLabelInfo(maxValue, GetDeviceTickValue(maxValue), division, graphics, out maximumLabelStart, out maximumLabelEnd);
			}
		}

		/// <summary>
		/// Adds endlabels to hashtable.
		/// </summary>
		/// <param name="graphics"></param>
		protected void AddEndLabels(Graphics graphics)
		{
			switch (ScaleType)
			{
				case ScaleType.Linear:
					AddDeviceLabels(graphics, Range.Minimum);
					AddDeviceLabels(graphics, Range.Maximum);
					break;
				case ScaleType.Logarithmic:
					ResetLogVariables();
					SetDataDomain();

					double minValue = ActualRange.Minimum;
					double maxValue = ActualRange.Maximum;

					AddDeviceLabels(graphics, minValue, ScaleMajorDivisions);
					AddDeviceLabels(graphics, maxValue, ScaleMajorDivisions);
					break;
			}
		}

		/// <summary>
		/// Calculate the first tick values of minor and major divisions when auto spacing is not efective.
		/// </summary>
		/// <param name="baseValue">Value of the base, which the divisions start with.</param>
		/// <param name="range">Range of the scale axis.</param>
		/// <param name="majorDivisionInterval">The interval value of the major divisions.</param>
		/// <param name="minorDivisionInterval">The interval value of the minor divisions.</param>
		/// <param name="firstMajorTickValue">First major tick value on the scale axis.</param>
		/// <param name="firstMinorTickValue">First minor tick value on the scale axis.</param>
		protected void CalculateFirstMajorMinorTickValues(double baseValue, 
			Range range, 
			double majorDivisionInterval, 
			double minorDivisionInterval,
			out double firstMajorTickValue,
			out double firstMinorTickValue)
		{
			if (AutoSpacing)
			{
				firstMajorTickValue = CalculateSmallestTickValue(
					0,
					Range.Minimum,
					majorDivisionInterval);
				firstMinorTickValue = CalculateSmallestTickValue(
					0,
					Range.Minimum,
					minorDivisionInterval);
			}
			else
			{
				firstMajorTickValue = CalculateSmallestTickValue(
					ScaleMajorDivisions.Base,
					Range.Minimum,
					majorDivisionInterval);
				firstMinorTickValue = CalculateSmallestTickValue(
					ScaleMinorDivisions.Base,
					Range.Minimum,
					minorDivisionInterval);
			}
		}

		private void CalculateNumberOfMajorTicks(Graphics graphics, int numberOfMajorTicks, out int newNumberOfMajorTicks,
			out double firstMajorTickValue, out double firstMinorTickValue,
			double majorDivisionIntervalAdjusted,
			out double majorDivisionIntervalAdjustedNew, double minorDivisionIntervalAdjusted, out double minorDivisionIntervalAdjustedNew)
		{
			// This is set before the auto-interval calculation runs so that overrides can see that
			// auto spacing is being forced. It is cleared when the calculation finishes.
			_forcedAutoSpacing = true;
			majorDivisionIntervalAdjustedNew = majorDivisionIntervalAdjusted;
			minorDivisionIntervalAdjustedNew = minorDivisionIntervalAdjusted;
			CalculateDivisionsAutoInterval(graphics, out majorDivisionIntervalAdjustedNew, 
				out minorDivisionIntervalAdjustedNew);
			
			firstMajorTickValue = CalculateSmallestTickValue(
				0,
				Range.Minimum,
				majorDivisionIntervalAdjustedNew);
			firstMinorTickValue = CalculateSmallestTickValue(
				0,
				Range.Minimum,
				minorDivisionIntervalAdjustedNew);
			newNumberOfMajorTicks = CalculateNumberOfTicks(firstMajorTickValue, majorDivisionIntervalAdjustedNew);
		}

		/// <summary>
		/// Calculate the first tick values and divisions numbers by considering the axis type (need scaling or not)
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="majorDivisionInterval"></param>
		/// <param name="minorDivisionInterval"></param>
		/// <param name="firstMajorTickValue"></param>
		/// <param name="firstMinorTickValue"></param>
		/// <param name="numberOfMajorTicks"></param>
		/// <param name="majorDivisionIntervalAdjusted"></param>
		/// <param name="minorDivisionIntervalAdjusted"></param>
		protected void CalculateFirstTicksAndNumberofTicks(Graphics graphics, double majorDivisionInterval, double minorDivisionInterval, out double firstMajorTickValue, out double firstMinorTickValue, out int numberOfMajorTicks, out double majorDivisionIntervalAdjusted, out double minorDivisionIntervalAdjusted)
		{
			majorDivisionIntervalAdjusted = majorDivisionInterval;
			minorDivisionIntervalAdjusted = minorDivisionInterval;

			// Calculate first major and minor tick values.
            CalculateFirstMajorMinorTickValues(0, Range,
					majorDivisionInterval, minorDivisionInterval,
					out firstMajorTickValue, out firstMinorTickValue);
			// Calculate # of divisions
			numberOfMajorTicks = CalculateNumberOfTicks(firstMajorTickValue, majorDivisionInterval);

			if (!AutoSpacing)
			{
				// With manual spacing and too many major ticks, this branch falls back to
				// auto-computed intervals counted from zero instead of from the division Base.
				if (AdjustDivisionsTickInfoIfNecessary(graphics, numberOfMajorTicks))
				{
					CalculateNumberOfMajorTicks(graphics, numberOfMajorTicks, out numberOfMajorTicks,
						out firstMajorTickValue, out firstMinorTickValue, majorDivisionIntervalAdjusted,
						out majorDivisionIntervalAdjusted, 
						minorDivisionIntervalAdjusted, out minorDivisionIntervalAdjusted);
				}
			}
		}
		
		/// <summary>
		/// CalculateLinearDivisionData also checks if the first major tick is equal to the scale's minimum.  If the minor tick interval is
		/// smaller than the major tick interval, a minor tick can extend below the scale minimum.
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="majorDivisionInterval"></param>
		/// <param name="minorDivisionInterval"></param>
		protected virtual void CalculateLinearDivisionData(Graphics graphics, double majorDivisionInterval, double minorDivisionInterval)
		{
			// Continue the operation if the DataDomain is not infinity and the intervals of the devisions are not infinity.
			bool doMajor = true;
			bool doMinor = true;

			if (double.IsPositiveInfinity(DataDomain.ScaledDelta) || double.IsPositiveInfinity(majorDivisionInterval))
			{
				doMajor = false;
				PopulateValueTableForInfinityCase(graphics, ScaleMajorDivisions);
			}

			if (double.IsPositiveInfinity(DataDomain.ScaledDelta) || double.IsPositiveInfinity(minorDivisionInterval))
			{
				doMinor = false;
				PopulateValueTableForInfinityCase(graphics, ScaleMinorDivisions);
			}

			// Return if any one of them is infinity. Else continue the execution
			if (!(doMajor && doMinor))
			{
                // Forced auto spacing lasts for one calculation only and has to be cleared on
                // every exit path, including this early return.
                _forcedAutoSpacing = false;
				return;
			}

			bool majorIsVisible = false;
			bool minorIsVisible = false;

			if (ScaleMajorDivisions.TickVisible || ScaleMajorDivisions.LabelVisible)
			{
				majorIsVisible = true;
			}
			if (ScaleMinorDivisions.TickVisible)
			{
				minorIsVisible = true;
			}

			int header;
			double firstMajorTickValue = 0;
			double firstMinorTickValue = 0;
			
			CalculateFirstTicksAndNumberofTicks(graphics, 
				majorDivisionInterval, 
				minorDivisionInterval, 
				out firstMajorTickValue,
				out firstMinorTickValue,
				out header,
				out majorDivisionInterval,
				out minorDivisionInterval);

			// Check whether DataDomain.ScaledDelta exceeds it s limit or not.
			double visibilityThreshold = DataDomain.ScaledDelta * GridVisibilityThresholdPercentage;

			if (majorIsVisible)
			{
				if (minorIsVisible)
				{
					if (ScaleMajorDivisions.GridVisible)
					{
						if (ScaleMinorDivisions.GridVisible)
						{
							LinearTickGridInfoPopulator.NonLogDivisionMajorVisibleMinorVisibleMajorGridVisibleMinorGridVisible(graphics,
								this,
								header,
								firstMajorTickValue,
								ref firstMinorTickValue,
								majorDivisionInterval,
								minorDivisionInterval,
								visibilityThreshold,
								MajorDivisionsGridInfo,
								MinorDivisionsGridInfo,
								ScaleMajorDivisions,
								ScaleMinorDivisions);
						}
						else
						{
							LinearTickGridInfoPopulator.NonLogDivisionMajorVisibleMinorVisibleMajorGridVisibleMinorGridNotVisible(graphics,
								this,
								header,
								firstMajorTickValue,
								firstMinorTickValue,
								majorDivisionInterval,
								minorDivisionInterval,
								visibilityThreshold,
								MajorDivisionsGridInfo,
								ScaleMajorDivisions,
								ScaleMinorDivisions);
						}
					}
					else
					{
						if (ScaleMinorDivisions.GridVisible)
						{
							LinearTickGridInfoPopulator.NonLogDivisionMajorVisibleMinorVisibleMajorGridNotVisibleMinorGridVisible(graphics,
								this,
								header,
								firstMajorTickValue,
								firstMinorTickValue,
								majorDivisionInterval,
								minorDivisionInterval,
								visibilityThreshold,
								MinorDivisionsGridInfo,
								ScaleMajorDivisions,
								ScaleMinorDivisions);
						}
						else
						{
							LinearTickGridPopulator.NonLogDivisionMajorVisibleMinorVisibleMajorGridNotVisibleMinorGridNotVisible(graphics,
								this,
								header,
								firstMajorTickValue,
								firstMinorTickValue,
								majorDivisionInterval,
								minorDivisionInterval,
								visibilityThreshold,
								ScaleMajorDivisions,
								ScaleMinorDivisions);
						}
					}
				}
				else
				{
					if (ScaleMajorDivisions.GridVisible)
					{
						if (ScaleMinorDivisions.GridVisible)
						{
							LinearTickGridInfoPopulator.NonLogDivisionMajorVisibleMinorNotVisibleMajorGridVisibleMinorGridVisible(
								graphics,
								this,
								header,
								firstMajorTickValue,
								firstMinorTickValue,
								majorDivisionInterval,
								minorDivisionInterval,
								visibilityThreshold,
								MajorDivisionsGridInfo,
								MinorDivisionsGridInfo,
								ScaleMajorDivisions,
								ScaleMinorDivisions);
						}
						else
						{
							LinearTickGridInfoPopulator.NonLogDivisionMajorVisibleMinorNotVisibleMajorGridVisibleMinorGridNotVisible(
								graphics,
								this,
								header,
								firstMajorTickValue,
								firstMinorTickValue,
								majorDivisionInterval,
								minorDivisionInterval,
								visibilityThreshold,
								MajorDivisionsGridInfo,
								MinorDivisionsGridInfo,
								ScaleMajorDivisions,
								ScaleMinorDivisions);
						}
					}
					else
					{
						if (ScaleMinorDivisions.GridVisible)
						{
							LinearTickGridInfoPopulator.NonLogDivisionMajorVisibleMinorNotVisibleMajorGridNotVisibleMinorGridVisible(
								graphics,
								this,
								header,
								firstMajorTickValue,
								firstMinorTickValue,
								majorDivisionInterval,
								minorDivisionInterval,
								visibilityThreshold,
								MajorDivisionsGridInfo,
								MinorDivisionsGridInfo,
								ScaleMajorDivisions,
								ScaleMinorDivisions);
						}
						else
						{
							LinearTickGridPopulator.NonLogDivisionMajorVisibleMinorNotVisibleMajorGridNotVisibleMinorGridNotVisible(
								graphics,
								this,
								header,
								firstMajorTickValue,
								firstMinorTickValue,
								majorDivisionInterval,
								minorDivisionInterval,
								visibilityThreshold,
								ScaleMajorDivisions,
								ScaleMinorDivisions);
						}
					}
				}
			}
			else
			{
				if (minorIsVisible)
				{
					if (ScaleMajorDivisions.GridVisible)
					{
						if (ScaleMinorDivisions.GridVisible)
						{
							LinearTickGridInfoPopulator.NonLogDivisionMajorNotVisibleMinorVisibleMajorGridVisibleMinorGridVisible(
								graphics,
								this,
								header,
								firstMajorTickValue,
								firstMinorTickValue,
								majorDivisionInterval,
								minorDivisionInterval,
								visibilityThreshold,
								MajorDivisionsGridInfo,
								MinorDivisionsGridInfo,
								ScaleMajorDivisions,
								ScaleMinorDivisions);
						}
						else
						{
							LinearTickGridInfoPopulator.NonLogDivisionMajorNotVisibleMinorVisibleMajorGridVisibleMinorGridNotVisible(
								graphics,
								this,
								header,
								firstMajorTickValue,
								firstMinorTickValue,
								majorDivisionInterval,
								minorDivisionInterval,
								visibilityThreshold,
								MajorDivisionsGridInfo,
								ScaleMajorDivisions,
								ScaleMinorDivisions);
						}
					}
					else
					{
						if (!ScaleMajorDivisions.GridVisible && ScaleMinorDivisions.GridVisible)
						{
							int newNumberOfMinorDivision = CalculateNumberOfTicks(firstMinorTickValue, minorDivisionInterval);
							LinearTickGridInfoPopulator.NonLogDivisionMajorNotVisibleMinorVisibleMajorGridNotVisibleMinorGridVisible(
								graphics,
								this,
								newNumberOfMinorDivision,
								firstMinorTickValue,
								minorDivisionInterval,
								visibilityThreshold,
								MinorDivisionsGridInfo,
								ScaleMinorDivisions);
						}
						else
						{
							int newNumberOfMinorDivision = CalculateNumberOfTicks(firstMinorTickValue, minorDivisionInterval);
							LinearTickGridInfoPopulator.NonLogDivisionMajorNotVisibleMinorVisibleMajorGridNotVisibleMinorGridNotVisible(
								graphics,
								this,
								newNumberOfMinorDivision,
								firstMinorTickValue,
								minorDivisionInterval,
								visibilityThreshold,
								ScaleMinorDivisions);
						}
					}
				}
				else
				{
					if (ScaleMajorDivisions.GridVisible)
					{
						if (ScaleMinorDivisions.GridVisible)
						{
							LinearTickGridInfoPopulator.NonLogDivisionMajorNotVisibleMinorNotVisibleMajorGridVisibleMinorGridVisible(
								graphics,
								this,
								header,
								firstMajorTickValue,
								firstMinorTickValue,
								majorDivisionInterval,
								minorDivisionInterval,
								visibilityThreshold,
								MajorDivisionsGridInfo,
								MinorDivisionsGridInfo,
								ScaleMajorDivisions,
								ScaleMinorDivisions);
						}
						else
						{
							LinearTickGridInfoPopulator.NonLogDivisionMajorNotVisibleMinorNotVisibleMajorGridVisibleMinorGridNotVisible(
								graphics,
								this,
								header,
								firstMajorTickValue,
								firstMinorTickValue,
								majorDivisionInterval,
								minorDivisionInterval,
								visibilityThreshold,
								MajorDivisionsGridInfo,
								ScaleMajorDivisions);
						}
					}
					else
					{
						if (!ScaleMajorDivisions.GridVisible && ScaleMinorDivisions.GridVisible)
						{
							int newNumberOfMinorDivision = CalculateNumberOfTicks(firstMinorTickValue, minorDivisionInterval);
							LinearTickGridInfoPopulator.NonLogDivisionMajorNotVisibleMinorNotVisibleMajorGridNotVisibleMinorGridVisible(
								graphics,
								this,
								newNumberOfMinorDivision,
								firstMinorTickValue,
								minorDivisionInterval,
								visibilityThreshold,
								MinorDivisionsGridInfo,
								ScaleMinorDivisions);
						}
					}
				}
			}
            _forcedAutoSpacing = false;
		}

		/// <summary>
		/// Calculates the min and max values for log case to prevent 0 being on the scale.
		/// </summary>
		/// <param name="minimum">Value of the minimum.</param>
		/// <param name="maximum">Value of the maximum.</param>
		internal virtual void CalculateValidMinMaxValuesForLogCase(out double minimum, out double maximum)
		{
			CalculateAdjustedValueForLogCase(Range.Minimum, Range.Maximum, LogBase, out minimum, out maximum);
		}

		/// <summary>
		/// Adjusts the minimum value and maximum value to prevent ln(0).
		/// </summary>
		/// <param name="minValue">The minimum value to adjust.</param>
		/// <param name="maxValue">The maximum value to adjust.</param>
		/// <param name="logBase">The log base to use in the calculation.</param>
		/// <param name="minimum">The adjusted minimum.</param>
		/// <param name="maximum">The adjusted maximum</param>
		internal static void CalculateAdjustedValueForLogCase(double minValue, double maxValue, double logBase, out double minimum, out double maximum)
		{
			minimum = minValue;
			maximum = maxValue;

			// A log domain cannot contain zero or negative values, so the minimum is replaced by
			// 1/logBase, which is 0.1 for base 10. When the maximum does not exceed that new
			// minimum, it becomes logBase, giving a range of 0.1 to 10.
			if (minimum <= 0)
			{
				minimum = Math.Pow(logBase, -1);

				if (maximum <= minimum)
				{
					maximum = logBase;
				}
			}
		}

		/// <summary>
		/// Used to calculate the adjusted value in the log case if the value is 0 or negative.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="scaleElement"></param>
		/// <returns></returns>
		protected static double CalculateAdjustedValueForLogCase(double value, ScaleElement scaleElement)
		{
			if (scaleElement.ScaleType == ScaleType.Logarithmic)
			{
				// For logarithmic scales all the values for are replaced for which the value is less
				// or equal to zero.
				if (value <= 0 || value < scaleElement.DataDomain.Start)
				{
					value = scaleElement.DataDomain.Start;
				}
			}

			return value;
		}

        /// <summary>
        /// Resets the log variables.
        /// </summary>
        private void ResetLogVariables()
        {
            PreviousLogLabelTopYScreenPosition = DefaultPreviousLogLabelTopYScreenPosition;
            PreviousLogLabelBottomYScreenPosition = DefaultPreviousLogLabelBottomYScreenPosition;
            PreviousLogLabelLeftXScreenPosition = DefaultPreviousLogLabelLeftXScreenPosition;
            PreviousLogLabelRightXScreenPosition = DefaultPreviousLogLabelRightXScreenPosition;
        }
		/// <summary>
		/// Populates the variables used to calculate the log values for the scale.
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="division"></param>
		/// <param name="isMajor"></param>
		protected virtual void CalculateLogDivisionData(Graphics graphics, Divisions division, bool isMajor)
		{
			ResetLogVariables();
			SetDataDomain();

			// First find the minimum value and maximum value		
			double minValue = ActualRange.Minimum;
			double maxValue = ActualRange.Maximum;

			// Log ticks sit at whole scaled indices, so the first one is the ceiling of the scaled
			// minimum and the last one is the floor of the scaled maximum. Rounding to 15
			// significant digits first stops a value such as 2.0000000000000004 from being pushed
			// up to index 3.
			double tickIndex = Math.Ceiling(Math.Round(DataDomain.GetScaledValue(minValue), NumberOfSignificantDigits));
			double maxTicksIndex = Math.Floor(Math.Round(DataDomain.GetScaledValue(maxValue), NumberOfSignificantDigits));

			double firstTickValue = DataDomain.GetUnscaledValue(tickIndex);
			double lastTickValue = DataDomain.GetUnscaledValue(maxTicksIndex);

			// Calculate the number of decades
			double decadeCount = maxTicksIndex - tickIndex;

			// This is the decade boundary at or below the minimum. For a base-10 scale with
			// minimum 3, the scaled value is about 0.477, its floor is 0, and the boundary is 1.
			double containingDecade = DataDomain.GetUnscaledValue(Math.Floor(DataDomain.GetScaledValue(minValue)));

			int header = 0;
			double tickValueLogMajor = containingDecade;
			
			double tickDelta = 0;

			double yTopLabelPosition = 0;
			double yBottomLabelPosition = 0;
			double xLeftLabelPosition = 0;
			double xRightLabelPosition = 0;
			
			if (isMajor)
	        {         
				// Header is the number of labels found in the range
				header = (int)decadeCount + 1;

				CalculateEndLabelsInfo(minValue, maxValue, division, graphics,
					out yTopLabelPosition, out yBottomLabelPosition, out xLeftLabelPosition, out xRightLabelPosition);

				// The major loop multiplies by LogBase before it adds each tick. Stepping back one
				// decade when the minimum is exactly on a boundary keeps that boundary tick from
				// being skipped.
				if (containingDecade == minValue)
				{
					tickValueLogMajor = tickValueLogMajor/LogBase;	
				}

				bool isTickValueMajorZero = false;
						
				// A zero start would stay zero under repeated multiplication, so the walk restarts
				// from the decade above the minimum.
				if (tickValueLogMajor == 0)
				{
					tickValueLogMajor = DataDomain.GetUnscaledValue(Math.Floor(DataDomain.GetScaledValue(minValue)) + 1 );
					isTickValueMajorZero = true;

					}

				if(isTickValueMajorZero)
				{
					double deviceTickValueForVerticalCase = 0;
					for (long i = 0; i < header; i++)
					{
						tickValueLogMajor = tickValueLogMajor*LogBase;

						// Starting from the decade above the minimum can push the last steps past
						// the maximum, so those steps are dropped.
						if (tickValueLogMajor <= maxValue)
						{
						
							deviceTickValueForVerticalCase = GetDeviceTickValue(tickValueLogMajor);
						
							if (!MajorDivisionsGridInfo.ContainsKey(deviceTickValueForVerticalCase))
							{
								MajorDivisionsGridInfo.Add(deviceTickValueForVerticalCase, new GridDrawingInfo(deviceTickValueForVerticalCase, division));
							}

							if (!HandleAutospacingLogCase(header, tickValueLogMajor, deviceTickValueForVerticalCase, 
								yTopLabelPosition, yBottomLabelPosition,
						xLeftLabelPosition, xRightLabelPosition, division, graphics))
							{
								AddValueToHashtable(tickValueLogMajor,
									deviceTickValueForVerticalCase,
									division,
									graphics);
							}
						}
					}

				}
				else
				{
					double deviceTickValueForVerticalCase = 0;
					for (long i = 0; i < header; i++)
					{
						tickValueLogMajor = tickValueLogMajor*LogBase;

						deviceTickValueForVerticalCase = GetDeviceTickValue(tickValueLogMajor);
						
						if (!MajorDivisionsGridInfo.ContainsKey(deviceTickValueForVerticalCase))
						{
							MajorDivisionsGridInfo.Add(deviceTickValueForVerticalCase, new GridDrawingInfo(deviceTickValueForVerticalCase, division));
						}

						if (!HandleAutospacingLogCase(header, tickValueLogMajor, deviceTickValueForVerticalCase, 
							yTopLabelPosition, yBottomLabelPosition,
							xLeftLabelPosition, xRightLabelPosition, division, graphics))
						{
							AddValueToHashtable(tickValueLogMajor,
								deviceTickValueForVerticalCase,
								division,
								graphics);
						}
					
					}
				}

				// The grid lines at the two device ends are removed here because the ends are
				// drawn separately. This also keeps doubled lines off the corners.
				RemoveCornerGridLines(MajorDivisionsGridInfo);
			}
			else
			{
				// Header is the number of lines found in range. A decade is divided into LogBase minor ticks
				header = (int)(decadeCount + 1 + decadeCount * (LogBase - 2));

				if (containingDecade == 0)
				{
					containingDecade = DataDomain.GetUnscaledValue(Math.Floor(DataDomain.GetScaledValue(minValue)) + 1 );
				}
				
				tickDelta = Math.Ceiling((minValue / containingDecade)) * containingDecade;

				if (tickDelta == 0)
				{
					tickDelta = DataDomain.GetUnscaledValue(Math.Floor(DataDomain.GetScaledValue(minValue)) + 1 );
				}
				
				// Some additional adjustments for minimum and maximums lying in same decade
				int decadeplus = 0;
				if (minValue < firstTickValue)
				{
					// When the minimum sits below the first whole decade, extra minor steps are
					// added to cover the partial decade. For example, a minimum of 0.5 with a
					// first tick of 1 in base 10 adds floor(0.5/1*10) = 5 steps.
					decadeplus = (int)Math.Floor((firstTickValue - minValue) / firstTickValue * LogBase);
					header +=  decadeplus;
				}

				if (maxValue > lastTickValue)
				{
					header += 
						(int)((maxValue - lastTickValue)/lastTickValue);
				}

				double sum = firstTickValue;
				double delta = sum/LogBase;

				// We ignore tickDelta for the moment because there is some conflict as 
				// at the zeroeth iteration the tick value will the first tickValue. 
				// Afterwards the delta will be LogBase times less than the first tickValue.
				if (delta == 0) delta = tickDelta;
				
				double tickValueLog = 0;
				double oldDeviceTickValueLog = 0;
				int minimumDeviceTickValueToDrawOn = MathInternal.RoundUp(GetDeviceTickValue(minValue));
				int maximumDeviceTickValueToDrawOn = MathInternal.RoundUp(GetDeviceTickValue(maxValue));
				for (int i = 0; i < header; i++)
				{
					// The next minor tick value is calculated in the function with 
					// the device value.
					tickValueLog = GetDeviceTickValue(tickDelta);
					// The loop stops as soon as a tick falls outside the device span between the
					// minimum and the maximum. Both orders are checked so that inverted device
					// domains are handled too.
					if(tickValueLog > maximumDeviceTickValueToDrawOn &&  tickValueLog > minimumDeviceTickValueToDrawOn 
						|| tickValueLog < maximumDeviceTickValueToDrawOn && tickValueLog < minimumDeviceTickValueToDrawOn)
					{
						break;
					}
					// A tick within one device unit of the last one drawn is skipped, so crowded
					// minor ticks do not stack on the same pixel.
					if (Math.Abs(tickValueLog - oldDeviceTickValueLog) > 1 || i == 0)
					{

						if (!MinorDivisionsGridInfo.ContainsKey(tickValueLog))
						{
							MinorDivisionsGridInfo.Add(tickValueLog, new GridDrawingInfo(tickValueLog, division));
						}

						AddValueToHashtable(tickDelta, 
							tickValueLog,
							division,
							graphics);
						oldDeviceTickValueLog = tickValueLog;
					}

					double tickToolTemp = tickDelta + delta;
					// When the running tick reaches the next decade, or the partial-decade count
					// runs out, delta is multiplied by LogBase. This makes minor steps in the next
					// decade LogBase times larger.
					if (decadeplus == 0 || MathInternal.DoubleLessThan
						(Math.Abs(sum - tickToolTemp), delta, GridVisibilityThresholdPercentage))
					{
						// decadeplus, i.e if decadeplus is 0 then, minimum and maximum does not lie on a same decade or have been traversed
						decadeplus = (int)LogBase - 1;
						delta = delta * LogBase;
						tickDelta = delta;
						sum = delta * LogBase;
					}
					else tickDelta = tickToolTemp;

					decadeplus --;
				}
			
				RemoveCornerGridLines(MinorDivisionsGridInfo);
			}	
		}

		/// <summary>
		/// Calculates the custom division data.
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="customDivision"></param>
		protected void CalculateCustomDivisionData(Graphics graphics, CustomDivision customDivision)
		{
			double minValue = Range.Minimum;
			double maxValue = Range.Maximum;

			if (ScaleType == ScaleType.Logarithmic)
			{
				CalculateValidMinMaxValuesForLogCase(out minValue, out maxValue);
			}
		
			// Display the custom division only if it is between the maximum and minimum of the scale.
			if (customDivision.Value >= minValue && customDivision.Value <= maxValue)
			{
				// Calculate device tick value for custom division and add it in CustomDivisionGridInfo
				double deviceTickValue = GetDeviceTickValue(customDivision.Value);

				if (!CustomDivisionGridInfo.ContainsKey(deviceTickValue))
				{
					CustomDivisionGridInfo.Add(deviceTickValue, new GridDrawingInfo(deviceTickValue, customDivision));
				}

				// Create a custom division hashtable with deviceTickValue and axisInfo and draw tick marks.
				AddValueToHashtable(customDivision.Value, deviceTickValue, customDivision, graphics);
			}

			// Remove CustomDivisionGridInfo for corners
			RemoveCornerGridLines(CustomDivisionGridInfo);
		}

		/// <summary>
		/// Handles the autospacing for the ticks.
		/// </summary>
		/// <param name="numberOfTicks"></param>
		/// <param name="tickValue"></param>
		/// <param name="deviceTickValue"></param>
		/// <param name="minimumLabelStart"></param>
		/// <param name="minimumLabelEnd"></param>
		/// <param name="maximumLabelStart"></param>
		/// <param name="maximumLabelEnd"></param>
		/// <param name="division"></param>
		/// <param name="graphics"></param>
		/// <returns></returns>
		protected virtual bool HandleAutospacingLogCase(int numberOfTicks, double tickValue, double deviceTickValue, 
			double minimumLabelStart, double minimumLabelEnd, double maximumLabelStart, double maximumLabelEnd,
			Divisions division, Graphics graphics)
		{
			if (!ValueTable.ContainsKey(deviceTickValue))
			{
				string strLabel;
				SizeF labelSize;
				double labelStart, labelEnd;
				CalculateLabelInfo(tickValue, deviceTickValue, division, graphics, out strLabel, out labelSize, out labelStart, out labelEnd);

				if (!LabelOverlapsWithMinOrMaxLabel(labelStart,
					labelEnd,
					minimumLabelStart,
					minimumLabelEnd,
					maximumLabelStart,
					maximumLabelEnd,
					tickValue,
					division,
					labelSize,
					graphics))
				{
					AddValueToHashtable(tickValue,
						deviceTickValue,
						division,
						graphics);
				
				}
				else if (TickFarFromEndTick(deviceTickValue))
				{
					ValueTable.MajorDivisionsHashTable.Add(deviceTickValue, new AxisDrawingInfo(deviceTickValue,
						labelStart,
						tickValue,
						string.Empty,
						new SizeF(),
						division));
				}

				return true;
			}
			return false;
		}

		/// <summary>
		/// Calculates the label start and end.
		/// </summary>
		/// <param name="tickValue"></param>
		/// <param name="deviceTickValue"></param>
		/// <param name="division"></param>
		/// <param name="graphics"></param>
		/// <param name="labelString"></param>
		/// <param name="labelSize"></param>
		/// <param name="labelStart"></param>
		/// <param name="labelEnd"></param>
		public void CalculateLabelInfo(double tickValue, double deviceTickValue, Divisions division, Graphics graphics,
			out string labelString, out SizeF labelSize, out double labelStart, out double labelEnd)
		{
			labelString = division.LabelFormat.FormatDouble(tickValue);
			labelSize = graphics.MeasureString(labelString, division.LabelFont);
			labelStart = CalculateLabelStart(graphics, deviceTickValue, labelSize);
			labelEnd = CalculateLabelEnd(graphics, deviceTickValue, labelSize);
		}

		/// <summary>
		/// Obtains the label start and label sizes for the tick value and device tick.
		/// </summary>
		/// <param name="tickValue"></param>
		/// <param name="deviceTickValue"></param>
		/// <param name="division"></param>
		/// <param name="graphics"></param>
		/// <param name="labelStart"></param>
		/// <param name="labelEnd"></param>
		public void CalculateLabelInfo(double tickValue, double deviceTickValue, Divisions division, Graphics graphics,
			out double labelStart, out double labelEnd)
		{
			string labelString; 
			SizeF labelSize;
			CalculateLabelInfo(tickValue, deviceTickValue, division, graphics, out labelString, out labelSize, out labelStart, out labelEnd);
		}

		/// <summary>
		/// Is used to return the labelsize for the tick with the given value.
		/// </summary>
		/// <param name="tickValue"></param>
		/// <param name="division"></param>
		/// <param name="graphics"></param>
		/// <returns></returns>
		public static SizeF CalculateLabelInfo(double tickValue, 
			DivisionBase division, Graphics graphics)
		{			
			string strLabel = division.LabelFormat.FormatDouble(tickValue);
			SizeF labelSize = graphics.MeasureString(strLabel, division.LabelFont);            

			return labelSize;
		}

		/// <summary>
		/// Calculates label info for division and returns labelstart.
		/// </summary>
		/// <param name="tickValue"></param>
		/// <param name="deviceTickValue"></param>
		/// <param name="division"></param>
		/// <param name="graphics"></param>
		/// <returns></returns>
		public double CalculateLabelInfo(double tickValue, double deviceTickValue, Divisions division, Graphics graphics)
		{
			SizeF labelSize = CalculateLabelInfo(tickValue, division,graphics);
			double labelStart = CalculateLabelStart(graphics, deviceTickValue, labelSize);
			return labelStart;
		}
		#region Grid Drawing Code

		/// <summary>
		/// Populate value table for major and minor divisions.
		/// </summary>
		/// <param name="gridDataStore"></param>
		public void UpdateGridInfo(GridDataStore gridDataStore)
		{
            System.Collections.IDictionaryEnumerator iterator = CustomDivisionGridInfo.GetEnumerator();
			_gridInfoToAddToGridDataStore.Clear();

			while (iterator.MoveNext())
			{
				GridDrawingInfo gridDrawingInfo = (GridDrawingInfo)(iterator.Value);
				if (gridDrawingInfo.Division.GridVisible)
				{
					_gridInfoToAddToGridDataStore.CustomDivisionsHashTable.Add(gridDrawingInfo.GridScreenValue, gridDrawingInfo);
				}
			}

			if (ScaleMajorDivisions.GridVisible)
			{
				System.Collections.IDictionaryEnumerator majorDivisionIterator = MajorDivisionsGridInfo.GetEnumerator();

				while (majorDivisionIterator.MoveNext())
				{
					GridDrawingInfo gridDrawingInfo = (GridDrawingInfo)(majorDivisionIterator.Value);
					// Custom grids are added first and take precedence. Major and minor grids then
					// fill only the screen positions not already used, with majors ahead of
					// minors.
					if (!_gridInfoToAddToGridDataStore.ContainsKey(gridDrawingInfo.GridScreenValue))
					{
						_gridInfoToAddToGridDataStore.MajorDivisionsHashTable.Add(gridDrawingInfo.GridScreenValue, gridDrawingInfo);
					}
				}
			}
			if (ScaleMinorDivisions.GridVisible)
			{
				System.Collections.IDictionaryEnumerator minorDivisionIterator = MinorDivisionsGridInfo.GetEnumerator();

				while (minorDivisionIterator.MoveNext())
				{
					GridDrawingInfo gridDrawingInfo = (GridDrawingInfo)(minorDivisionIterator.Value);
					if (!_gridInfoToAddToGridDataStore.ContainsKey(gridDrawingInfo.GridScreenValue))
					{
						_gridInfoToAddToGridDataStore.MinorDivisionsHashTable.Add(gridDrawingInfo.GridScreenValue, gridDrawingInfo);
					}
				}
			}

			// The same container instance is reused and cleared on each call, so the store
			// receives it only when it holds something.
			if (_gridInfoToAddToGridDataStore.Count > 0)
			{
				gridDataStore.Add(_gridInfoToAddToGridDataStore);
			}
		}	

		/// <summary>
		/// Returns the label start.
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="deviceTickValue"></param>
		/// <param name="labelSize"></param>
		/// <returns></returns>
		public virtual double CalculateLabelStart(Graphics graphics, double deviceTickValue, SizeF labelSize)
		{
			return 0;
		}

		/// <summary>
		/// Returns the label end.
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="deviceTickValue"></param>
		/// <param name="labelSize"></param>
		/// <returns></returns>
		public virtual double CalculateLabelEnd(Graphics graphics, double deviceTickValue, SizeF labelSize)
		{
			return 0;
		}

		/// <summary>
		/// Used to remove the corner grid lines.
		/// </summary>
		/// <param name="divisionsGridInfo"></param>
		protected void RemoveCornerGridLines(Hashtable divisionsGridInfo)
		{
			// remove end corner multiple grid lines
			divisionsGridInfo.Remove(DeviceDomain.Start);
			divisionsGridInfo.Remove(DeviceDomain.End);
		}
		#endregion		
		/// <summary>
		/// Finds out if the given rectangle overlaps with any of the custom label bounds.
		/// </summary>
		/// <param name="labelBounds">Label bounds to check the custom label overlaps</param>
		/// <param name="customLabelBounds">String containing the custom label bounds</param>
		/// <returns>True if the rectangles overlap, false otherwise.</returns>
		public static bool LabelOverlapWithCustom(RectangleF labelBounds, RectangleF[] customLabelBounds)
		{
			// to prevent too much overlap, the label bounds are made smaller by the lineFraction
			float xFraction = 0.1f;
			float lineFraction = 0.25f;
			// Both rectangles are shrunk by 10% of their width and 25% of their height, so small
			// edge contact is not reported as overlap.
			labelBounds.Inflate(-labelBounds.Width * xFraction, -labelBounds.Height * lineFraction);

			foreach (RectangleF customLabelBound in customLabelBounds)
			{				
				RectangleF customLabelBoundTemp = new RectangleF(customLabelBound.X, customLabelBound.Y, customLabelBound.Width, customLabelBound.Height);
				customLabelBoundTemp.Inflate(-customLabelBoundTemp.Width * xFraction, -customLabelBoundTemp.Height * lineFraction);

				if (labelBounds.IntersectsWith(customLabelBoundTemp))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Determines whether the given label overlaps with either of the minimum and maximum labels.
		/// </summary>
		/// <param name="labelTopOrLeftPosition">Label's top position (top in case of vertical scales, and left in case of horizontal scales).</param>
		/// <param name="labelBottomOrRightPosition">Label's bottom position (bottom in case of vertical scales, and right in case of horizontal scales).</param>
		/// <param name="minimumLabelTopOrLeftPosition">Minimum label's top position (top in case of vertical scales, and left in case of horizontal scales).</param>
		/// <param name="minimumLabelBottomOrRightPosition">Minimum label's bottom position (bottom in case of vertical scales, and right in case of horizontal scales).</param>
		/// <param name="maximumLabelTopOrLeftPosition">Maximum label's top position (top in case of vertical scales, and left in case of horizontal scales).</param>
		/// <param name="maximumLabelBottomOrRightPosition">Maximum label's bottom position (bottom in case of vertical scales, and right in case of horizontal scales).</param>
		/// <param name="tickValue"></param>
		/// <param name="division"></param>
		/// <param name="labelSize"></param>
		/// <param name="graphics"></param>
		/// <returns>True if the given overlaps with either the minimum or maximum label, false otherwise.</returns>
		public virtual bool LabelOverlapsWithMinOrMaxLabel(
			double labelTopOrLeftPosition, 
			double labelBottomOrRightPosition, 
			double minimumLabelTopOrLeftPosition, 
			double minimumLabelBottomOrRightPosition, 
			double maximumLabelTopOrLeftPosition, 
			double maximumLabelBottomOrRightPosition,
			double tickValue,
			DivisionBase division,
			SizeF labelSize,
			Graphics graphics)
		{
			if (_endLabelsAlwaysVisible && (ScaleMajorDivisions.LabelVisible))
			{
				// Two spans overlap when an edge of either one lies strictly inside the other.
				// Edges that merely touch do not count.
				if ((
					(labelTopOrLeftPosition > minimumLabelTopOrLeftPosition && labelTopOrLeftPosition < minimumLabelBottomOrRightPosition) ||
					(labelBottomOrRightPosition > minimumLabelTopOrLeftPosition && labelBottomOrRightPosition < minimumLabelBottomOrRightPosition) ||
					(labelTopOrLeftPosition > maximumLabelTopOrLeftPosition && labelTopOrLeftPosition < maximumLabelBottomOrRightPosition) ||
					(labelBottomOrRightPosition > maximumLabelTopOrLeftPosition && labelBottomOrRightPosition < maximumLabelBottomOrRightPosition) ||
					(minimumLabelTopOrLeftPosition > labelTopOrLeftPosition && minimumLabelTopOrLeftPosition < labelBottomOrRightPosition) ||
					(minimumLabelBottomOrRightPosition > labelTopOrLeftPosition && minimumLabelBottomOrRightPosition < labelBottomOrRightPosition) ||
					(maximumLabelTopOrLeftPosition > labelTopOrLeftPosition && maximumLabelTopOrLeftPosition < labelBottomOrRightPosition) ||
					(maximumLabelBottomOrRightPosition > labelTopOrLeftPosition && maximumLabelBottomOrRightPosition < labelBottomOrRightPosition)
					))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Sees whether the tick value overlaps with corner or not.
		/// </summary>
        /// <param name="labelTopOrLeftPosition"></param>
        /// <param name="labelBottomOrRightPosition"></param>
        /// <param name="PreviousLogLabelTopYScreenPosition"></param>
        /// <param name="PreviousLogLabelBottomYScreenPosition"></param>
        /// <param name="PreviousLogLabelLeftXScreenPosition"></param>
        /// <param name="PreviousLogLabelRightXScreenPosition"></param>
        /// <returns></returns>
		protected virtual bool LabelsOverlap(double labelTopOrLeftPosition, double labelBottomOrRightPosition, 
			double PreviousLogLabelTopYScreenPosition, double PreviousLogLabelBottomYScreenPosition, 
			double PreviousLogLabelLeftXScreenPosition, double PreviousLogLabelRightXScreenPosition)
		{
			return false;
		}
		/// <summary>
		/// Gets the NumericFormattedLabelsHashtable data and formats the label for edit range.		
		/// </summary>
		/// <param name="formatStringMode">Format string mode of scale divisions used in dialog.</param>
		/// <param name="tickValue">Key for the hashtable which is the combination of physical 
		/// and corresponding numeric values separated by '_'</param>
		/// <returns>Formatted label.</returns>
		public string GetEditRangeFormattedLabel(FormatStringMode formatStringMode, double tickValue)
		{
			string strLabel = string.Empty;
			switch (formatStringMode)
			{
				case FormatStringMode.DateTime:
                    DateTime tickValueDateTime = (DateTime)DataConverter.Convert(tickValue, typeof(DateTime));
					strLabel = EditRangeDateTimeFormatMode.FormatValue(this, new DateTimeFormatModeArgs(tickValueDateTime));
					break;
				case FormatStringMode.ElapsedTime:
					strLabel = EditRangeElapsedTimeFormat.FormatDouble(tickValue);
					break;
				case FormatStringMode.Numeric:
				case FormatStringMode.Engineering:
                    strLabel = EditRangeNumericFormatMode.FormatValue(this, new NumericFormatModeArgs(tickValue, NumericFormatState.Display));
					break;
			}
			return strLabel;
		}

		/// <summary>
		/// Tries to parse the new label and initialize the <paramref name="value"/>'.
		/// </summary>
		/// <param name="newLabel">New label which edited by the user.</param>
		/// <param name="value">Will be equal to the true value if the new label can be parsed.</param>
		/// <returns>True if the new label can be parsed, false otherwise.</returns>
		public bool TryParseEditRangeLabel(string newLabel, out double value)
		{
			value = 0;
			bool parsed = false;

			switch (EditRangeMode)
			{
				case EditRangeMode.DateTime:
                    DateTime newDateTime;
                    if (EditRangeDateTimeFormatMode.TryParse(newLabel, out newDateTime))
                    {
                        parsed = true;
                        value = (double)DataConverter.Convert(newDateTime, typeof(double));
                    }
					break;
				case EditRangeMode.Numeric:
					if (EditRangeNumericFormatMode.TryParse(newLabel, out value))
					{
						parsed = true;
					}
					break;
				case EditRangeMode.ElapsedTime:
                    TimeSpan elapsedTime;
					if (NationalInstruments.Internal.ElapsedTimeHelper.TryParse(newLabel, out elapsedTime))
					{
						parsed = true;
                        value = (double)DataConverter.Convert(elapsedTime, typeof(double));
					}
					break;
			}

			return parsed;
		}

		/// <summary>
		/// Is used to calculate the new range based upon the edit range minimum or maximum value.
		/// </summary>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		/// <param name="editRangeValue">The value indicating if we are calculating the range for the minimum or maximum value.</param>
		/// <param name="range">The newly calculated range.</param>
		/// <returns></returns>
		public bool CalculateNewRange(double oldValue, double newValue, EditRangeValue editRangeValue, out Range range)
		{
			bool rangeSet = false;
			range = Range;

			if (oldValue != newValue)
			{
				switch (editRangeValue)
				{
					case EditRangeValue.Minimum:
						if (newValue >= Range.Maximum)
						{
							// Change the maximum otherwise ScaleElement's range setter will throw an exception.
							range = new Range(newValue, newValue + Range.Interval);
							rangeSet = true;
						}
						else
						{
							range = new Range(newValue, Range.Maximum);
							rangeSet = true;
						}
						break;
					case EditRangeValue.Maximum:
						if (newValue <= Range.Minimum)
						{
							// Change the minimum otherwise ScaleElement's range setter will throw an exception.
							range = new Range(newValue - Range.Interval, newValue);
							rangeSet = true;
						}
						else
						{
							range = new Range(Range.Minimum, newValue);
							rangeSet = true;
						}
						break;
				}
			}
			return rangeSet;
		}        

		/// <summary>
		/// Is used to retrieve the minimum and max drawing info.
		/// </summary>
		/// <param name="deviceTickValue"></param>
		/// <returns></returns>
		public AxisDrawingInfo GetMinMaxDrawingInfo(double deviceTickValue)
		{
			AxisDrawingInfo adi = null;

			if (!ScaleMajorDivisions.LabelVisible)
			{
				return adi;
			}

			//If a custom or major division exists at this tick, use that.
			if (ValueTable.CustomDivisionsHashTable.ContainsKey(deviceTickValue))
			{
				adi = (AxisDrawingInfo)ValueTable.CustomDivisionsHashTable[deviceTickValue];
			}
			else if (ValueTable.MajorDivisionsHashTable.ContainsKey(deviceTickValue))
			{
				adi = (AxisDrawingInfo)ValueTable.MajorDivisionsHashTable[deviceTickValue];
			}
			else if (!_endLabelsAlwaysVisible)
			{
				// Only the exact minimum device tick counts as the minimum. Any other value passed
				// here is treated as the maximum end.
				bool isMinimumTick = deviceTickValue == MinDeviceTickValue;
				Range actualRange = ActualRange;
				double minimumAndMaximum = isMinimumTick ? actualRange.Minimum : actualRange.Maximum;
                double nearestCustomDivisionTickValue = double.PositiveInfinity;
                double nearestCustomDivisionTickValueDistance = double.PositiveInfinity;

				foreach (CustomDivision customDivision in CustomDivisions)
				{
					double distance = Math.Abs(customDivision.Value - minimumAndMaximum);
					if (distance < nearestCustomDivisionTickValueDistance && actualRange.Contains(customDivision.Value))
					{
						nearestCustomDivisionTickValueDistance = distance;
						nearestCustomDivisionTickValue = customDivision.Value;
					}
				}

                double nearestMajorDivisionTickValue = double.PositiveInfinity;

                if (ScaleType == ScaleType.Logarithmic)
                {
                    double logBase = LogBase;
                    // On a log scale the nearest major tick is the decade rounded inward. For
                    // example, a minimum of 3 in base 10 gives 10.
                    double logarithm = Math.Log(minimumAndMaximum, logBase);
                    logarithm = isMinimumTick ? Math.Ceiling(logarithm) : Math.Floor(logarithm);
                    nearestMajorDivisionTickValue = Math.Pow(logBase, logarithm);
                }
                else
                {
                    double actualInterval = ScaleMajorDivisions.ActualInterval;
                    // The nearest major tick inside the range is found by rounding the count of
                    // intervals inward. For example, a minimum of 2.3 with an interval of 1 gives
                    // the tick at 3.
                    double divisionsCount = minimumAndMaximum / actualInterval;
                    divisionsCount = isMinimumTick ? Math.Ceiling(divisionsCount) : Math.Floor(divisionsCount);
                    nearestMajorDivisionTickValue = divisionsCount * actualInterval;
                }

                double nearestMajorDivisionTickValueDistance = actualRange.Contains(nearestMajorDivisionTickValue) ? Math.Abs(nearestMajorDivisionTickValue - minimumAndMaximum) : double.PositiveInfinity;

                // On a tie, the custom division wins over the major tick.
                if (nearestMajorDivisionTickValueDistance < nearestCustomDivisionTickValueDistance)
                {
                    deviceTickValue = GetDeviceTickValue(nearestMajorDivisionTickValue);
                    if (ValueTable.MajorDivisionsHashTable.ContainsKey(deviceTickValue))
                    {
                        adi = (AxisDrawingInfo)ValueTable.MajorDivisionsHashTable[deviceTickValue];
                    }
                }
				else
				{
					deviceTickValue = GetDeviceTickValue(nearestCustomDivisionTickValue);
					if (ValueTable.CustomDivisionsHashTable.ContainsKey(deviceTickValue))
					{
						adi = (AxisDrawingInfo)ValueTable.CustomDivisionsHashTable[deviceTickValue];
					}
				}
			}
			
			
			return adi;
		}

		/// <summary>
		/// Returns true if tick is far away from end tick otherwise returns false.
		/// </summary>
		/// <param name="deviceTickValue"></param>
		/// <returns></returns>
		public bool TickFarFromEndTick(double deviceTickValue)
		{
			// The test is true when the tick lies more than one device unit from both end ticks.
			// When end labels are not kept, it is always true.
			return (!_endLabelsAlwaysVisible || (Math.Abs(deviceTickValue - _minDeviceTickValue) > 1 && Math.Abs(deviceTickValue - _maxDeviceTickValue) > 1));
		}

		/// <summary>
		/// Adds tickValue to the valueTable object.
		/// </summary>
		/// <param name="tickValue"></param>
		/// <param name="deviceTickValue"></param>
		/// <param name="division"></param>
		/// <param name="graphics"></param>
		/// <returns></returns>
		public bool AddValueToHashtable(double tickValue,
			double deviceTickValue,
			DivisionBase division,
			Graphics graphics)
		{
			return AddValueToHashtable(tickValue, deviceTickValue, division, graphics, false);
		}

		/// <summary>
		/// Adds tickValue to the valueTable object.
		/// </summary>
		/// <param name="tickValue"></param>
		/// <param name="deviceTickValue"></param>
		/// <param name="division"></param>
		/// <param name="graphics"></param>
		/// <param name="isEndLabel"></param>
		/// <returns></returns>
		public bool AddValueToHashtable(double tickValue,
			double deviceTickValue,
			DivisionBase division,
			Graphics graphics,
			bool isEndLabel)
		{
			// Device values are the table keys, so a second tick that maps to the same rounded
			// device position is rejected and the first one added is kept.
			if (ValueTable.ContainsKey(deviceTickValue))
			{
				return false;
			}

			double labelStart = 0, labelEnd = 0;

			string strLabel = string.Empty;

			System.Drawing.SizeF sizeLabel = System.Drawing.SizeF.Empty;

			switch (division.DivisionType)
			{
				case DivisionType.Custom:
					CustomDivision customDivision = (CustomDivision)division;

					if (customDivision.DisplayStyle == CustomDivisionDisplayStyle.ShowValue)
					{
						strLabel = customDivision.LabelFormat
							.FormatDouble(customDivision.Value);
					}
                    else 
					{
						strLabel = customDivision.Text;
					}

					sizeLabel = graphics.MeasureString(strLabel,
						customDivision.LabelFont);
					labelStart = CalculateLabelStart(graphics,
						deviceTickValue,
						sizeLabel);

					labelEnd = CalculateLabelEnd(graphics,
						deviceTickValue,
						sizeLabel);

					// If the custom division overlaps with either the minimum or maximum labels we dont display any labels.
					// If autospecing is switch on and the custom division is on either end tick dont show the custom division label.
					if(!LabelOverlapsWithMinOrMaxLabel(labelStart,
						labelEnd,
						_minLabelStart,
						_minLabelEnd,
						_maxLabelStart,
						_maxLabelEnd,
						tickValue,
						division,
						sizeLabel,
						graphics) || deviceTickValue == _minDeviceTickValue || deviceTickValue == _maxDeviceTickValue) 
					{
						ValueTable.CustomDivisionsHashTable.Add(deviceTickValue,
							new AxisDrawingInfo(deviceTickValue,
							labelStart,
							customDivision.Value,
							strLabel,
							sizeLabel,
							division));
					}
					else if(TickFarFromEndTick(deviceTickValue))
						{
						ValueTable.CustomDivisionsHashTable.Add(deviceTickValue,
							new AxisDrawingInfo(deviceTickValue,
							labelStart,
							customDivision.Value,
							string.Empty,
							new SizeF(),
							division));
					}
					break;

				case DivisionType.Major:
					strLabel = division.LabelFormat.FormatDouble(tickValue);
					sizeLabel = graphics.MeasureString(strLabel,
						division.LabelFont);
					labelStart = CalculateLabelStart(graphics,
						deviceTickValue,
						sizeLabel);

					// Check whether ScaleType is logarithmic and AutoSpacing is true.
					if (ScaleType == ScaleType.Logarithmic &&
						AutoSpacing)
					{
						if (isEndLabel)
						{
							if(_endLabelsAlwaysVisible)
							{
								ValueTable.MajorDivisionsHashTable.Add(deviceTickValue,
								new AxisDrawingInfo(deviceTickValue,
								labelStart,
								tickValue,
								strLabel,
								sizeLabel,
								division));
							}
						}
						else
						{
							if(TickFarFromEndTick(deviceTickValue))
							{
								labelEnd = CalculateLabelEnd(graphics,
									deviceTickValue,
									sizeLabel);
								if (!_endLabelsAlwaysVisible || !LabelsOverlap(labelStart, labelEnd,
									PreviousLogLabelTopYScreenPosition, PreviousLogLabelBottomYScreenPosition,
									PreviousLogLabelLeftXScreenPosition, PreviousLogLabelRightXScreenPosition))
								{
									ValueTable.MajorDivisionsHashTable.Add(deviceTickValue,
										new AxisDrawingInfo(deviceTickValue,
										labelStart,
										tickValue,
										strLabel,
										sizeLabel,
										division));

									// These bounds keep a 3-pixel margin around the label,
									// measured from the tick, along both axes. The next log label
									// is checked against them for overlap.
									PreviousLogLabelTopYScreenPosition = deviceTickValue - 3 - sizeLabel.Height/2;
									PreviousLogLabelBottomYScreenPosition = deviceTickValue + 3 + sizeLabel.Height/2;
									PreviousLogLabelLeftXScreenPosition = deviceTickValue - 3 - sizeLabel.Width/2;
									PreviousLogLabelRightXScreenPosition = deviceTickValue + 3 + sizeLabel.Width/2;
								}
								else
								{
									ValueTable.MajorDivisionsHashTable.Add(deviceTickValue,
										new AxisDrawingInfo(deviceTickValue,
										labelStart,
										tickValue,
										string.Empty,
										new SizeF(),
										division));
								}
							}
						}
					}
					else
					{
						// If the major tick overlaps with either the minimum or maximum labels we dont display any labels.
						if (isEndLabel)
						{
							if(_endLabelsAlwaysVisible)
							{
								ValueTable.MajorDivisionsHashTable.Add(deviceTickValue,
								new AxisDrawingInfo(deviceTickValue,
								labelStart,
								tickValue,
								strLabel,
								sizeLabel,
								division));
							}
						}
						else
						{
							if (TickFarFromEndTick(deviceTickValue))
							{
								labelEnd = CalculateLabelEnd(graphics,
									deviceTickValue,
									sizeLabel);
								if (!_endLabelsAlwaysVisible || !LabelOverlapsWithMinOrMaxLabel(labelStart, 
									labelEnd, 
									_minLabelStart, 
									_minLabelEnd, 
									_maxLabelStart, 
									_maxLabelEnd,
									tickValue,
									division,
									sizeLabel,
									graphics))
								{
									ValueTable.MajorDivisionsHashTable.Add(deviceTickValue,
										new AxisDrawingInfo(deviceTickValue,
										labelStart,
										tickValue,
										strLabel,
										sizeLabel,
										division));
								}
								else
								{
									ValueTable.MajorDivisionsHashTable.Add(deviceTickValue,
										new AxisDrawingInfo(deviceTickValue,
										labelStart,
										tickValue,
										string.Empty,
										new SizeF(),
										division));
								}
							}
						}
					}
					break;

				case DivisionType.Minor:
					if (isEndLabel)
					{
						ValueTable.MinorDivisionsHashTable.Add(deviceTickValue,
							new AxisDrawingInfo(deviceTickValue,
							labelStart,
							tickValue,
							strLabel,
							sizeLabel,
							division));
					}
					else
					{
						if (TickFarFromEndTick(deviceTickValue))
						{
							ValueTable.MinorDivisionsHashTable.Add(deviceTickValue, 
							new AxisDrawingInfo(deviceTickValue, 
							labelStart, 
							tickValue,
							strLabel, 
							sizeLabel, 
							division));
						}
					}
					break;			
			}
			if (_endLabelsAlwaysVisible || !isEndLabel)
			{
				UpdateLargestLabelSize(sizeLabel, division.DivisionType);
			}
			return true;
		}

		/// <summary>
		/// This method is to be overriden by derived classes and used to update the labelsizes as required.
		/// </summary>
		/// <param name="labelSize"></param>
		/// <param name="divisionType"></param>
		protected virtual void UpdateLargestLabelSize(SizeF labelSize, DivisionType divisionType)
		{
		}

		/// <summary>
		/// Updates the largest label size if the given label is wider.
		/// </summary>
		/// <param name="labelSize"></param>
		protected void UpdateLabelSize(SizeF labelSize)
		{
			if (labelSize.Width > _largestLabelSize.Width)
			{
				int Width = MathInternal.RoundUp(labelSize.Width);
				int Height = MathInternal.RoundUp(labelSize.Height);
				_largestLabelSize = new Size(Width, Height);
			}
		}

		/// <summary>
		/// Handles dispose
		/// </summary>
		/// <param name="disposing">Whether it is being called from Dispose or from the finalizer.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				lock (this)
				{
					DisposeMajorGridPen();
					DisposeMinorGridPen();
					
					_majorDivisions.LayoutChanged -= new EventHandler(OnChildLayoutChanged);
					_majorDivisions.AppearanceChanged -= new EventHandler(OnDivisionsAppearanceChanged);
					_majorDivisions.GridsAppearanceChanged -= new EventHandler(OnDivisionsGridsAppearanceChanged);
					_majorDivisions.GridsChanged -= new EventHandler(OnDivisionsGridsChanged);

					_minorDivisions.LayoutChanged -= new EventHandler(OnChildLayoutChanged);
					_minorDivisions.AppearanceChanged -= new EventHandler(OnDivisionsAppearanceChanged);
					_minorDivisions.GridsAppearanceChanged -= new EventHandler(OnDivisionsGridsAppearanceChanged);
					_minorDivisions.GridsChanged -= new EventHandler(OnDivisionsGridsChanged);

					_captionElement.LayoutChanged  -= new EventHandler(OnCaptionLayoutChanged);                	
					_customDivisions.CollectionChanged -= new CollectionChangeEventHandler(OnCustomDivisionsChanged);

					_rangeFills.CollectionChanged -= new CollectionChangeEventHandler(OnRangeFillsCollectionChanged);					
				}
			}
			
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets the range without raising the divisions changed even.
		/// </summary>
		/// <param name="newRange"></param>
		public void SetRangeWithoutDivisionChangedEvent(Range newRange)
		{
			// Only the DivisionsChanged event is suppressed. The range, property and appearance
			// notifications still fire.
			DisableEvents(new object[] {EventDivisionsChanged});
			Range = newRange;
			EnableEvents(new object[] {EventDivisionsChanged});
		}

		/// <summary>
		/// Sets the Data Domain for the Scale.
		/// </summary>
		protected void SetDataDomain()
		{
			// Save the current DataDomain in the previous one
			_previousDataDomain = _dataDomain;
			// The previous domain is kept so that callers can compare the old mapping with the new
			// one.
			_dataDomain = CreateDomain(_range.Minimum, _range.Maximum);
		}

		/// <summary>
		/// Is used to create the domain with the new start and ends.
		/// </summary>
		/// <param name="start"></param>
		/// <param name="end"></param>
		/// <returns></returns>
		protected Domain CreateDomain(double start, double end)
		{
			// Create the actual new DataDomain
			if (_scaleType == ScaleType.Linear)
			{
				return new LinearDomain(start, end);
			}
			else if (_scaleType == ScaleType.Logarithmic)
			{
				// For logarithmic scales all the values are replaced for which the value is less
				// or equal to zero.				
				CalculateValidMinMaxValuesForLogCase(out start, out end);

				return new LogarithmicDomain(start, end, _logBase);		
			}
			return null;
		}

		/// <summary>
		/// Sets the DeviceDomain for the Scale.
		/// </summary>
		public void SetDeviceDomain()
		{
			// Swap the start and end of the current DeviceDomain
			SetDeviceDomain(_deviceDomain.End, _deviceDomain.Start);
		}

		/// <summary>
		/// Sets the DeviceDomain to the specified domain.
		/// </summary>
		/// <param name="start"></param>
		/// <param name="end"></param>
		public void SetDeviceDomain(double start, double end)
		{
			// Save the current DeviceDomain in the previous one
			_previousDeviceDomain = _deviceDomain;
			// Create the actual new DeviceDomain
			_deviceDomain = new LinearDomain(start, end);
		}

		#region AutoScale Code

		internal override Size CalculatePreferredSize(LayoutArgs args)
		{
			return Size.Empty;
		}
		
		protected override ControlElementCollection CreateChildrenCollection()
		{
			return new ControlSubObjectCollection();
		}


		#endregion

		/// <summary>
		/// <see cref="ControlElement.ShouldSerializeValue"/>
		/// </summary>
		/// <param name="propertyKey"></param>
		/// <returns></returns>
		public override bool ShouldSerializeValue(object propertyKey)
		{
			if (propertyKey == PropertyScaleType)
			{
				return ScaleType != DefaultScaleType;
			}
			else if (propertyKey == PropertyInverted)
			{
				return Inverted;
			}
			else if (propertyKey == PropertyLogBase)
			{
				return !(LogBase == DefaultLogBase);
			}
			else if (propertyKey == PropertyRange)
			{
				// The default range of 0 to 10 is not persisted.
				return !(Range.Minimum == 0.0 && Range.Maximum == 10.0);
			}

			else if (propertyKey == PropertyAutoSpacing)
			{
				return !AutoSpacing;
			}
			else if (propertyKey == PropertyAutoMinorDivisionFrequency)
			{
				return !(AutoMinorDivisionFrequency == DefaultAutoMinorDivisionFrequency);
			}
			else if (propertyKey == PropertyBackColor)
			{
				return _captionBackColor != DefaultCaptionBackColor;
			}
			else if (propertyKey == PropertyForeColor)
			{
				return _captionForeColor != DefaultCaptionForeColor;
			}
			else if (propertyKey == PropertyFont)
			{
				return _captionFont != DefaultCaptionFont;
			}
			else if (propertyKey == PropertyCaptionVisible)
			{
				return !CaptionVisible;
			}
			else if (propertyKey == PropertyBaseLineColor)
			{
				return _baseLineColor != DefaultBaseLineColor;
			}
			else if (propertyKey == PropertyBaseLineVisible)
			{
				return BaseLineVisible;
			}
			else if (propertyKey == PropertyBaseLineWidth)
			{
				return BaseLineWidth != DefaultBaseLineWidth;
			}
			else if (propertyKey == CaptionElement.PropertyText)
			{
				return CaptionElement.ShouldSerializeValue(propertyKey);
			}
			else if (propertyKey == PropertyMinimumDimension)
			{
				return MinimumDimension != DefaultMinimumDimension.Width;
			}
            else if (propertyKey == PropertyEditRangeNumericFormatMode)
            {
                return !(EditRangeNumericFormatMode.Equals(DefaultEditRangeNumericFormatMode));
            }
            else if (propertyKey == PropertyEditRangeDateTimeFormatMode)
            {
                return !(EditRangeDateTimeFormatMode.Equals(DefaultEditRangeDateTimeFormatMode));
            }
            else if (propertyKey == PropertyEditRangeElapsedTimeFormat)
            {
                return ((EditRangeElapsedTimeFormat.Format != DefaultEditRangeElapsedTimeFormat.Format) ||
                    (EditRangeElapsedTimeFormat.Mode != DefaultEditRangeElapsedTimeFormat.Mode));
            }
			else if (propertyKey == PropertyInteractionMode)
			{
				return !(InteractionMode == DefaultInterationMode);
			}
			else if (propertyKey == PropertyEndLabelsAlwaysVisible)
			{
				return !(EndLabelsAlwaysVisible);
			}
			else
			{
				return base.ShouldSerializeValue(propertyKey);
			}
		}

		/// <summary>
		/// Resets the supplied property to its default value.
		/// </summary>
		public override void ResetValue(object propertyKey)
		{
			if (propertyKey == PropertyScaleType)
			{
				ScaleType = DefaultScaleType;
			}
			else if (propertyKey == PropertyInverted)
			{
				Inverted = DefaultInverted;
			}
			else if (propertyKey == PropertyLogBase)
			{
				LogBase = DefaultLogBase;
			}
			else if (propertyKey == PropertyRange)
			{
				Range = new Range(DefaultDomainStart, DefaultDomainEnd);
			}

			else if (propertyKey == PropertyAutoSpacing)
			{
				AutoSpacing = DefaultAutoSpacing;
			}
			else if (propertyKey == PropertyAutoMinorDivisionFrequency)
			{
				AutoMinorDivisionFrequency = DefaultAutoMinorDivisionFrequency;
			}
			else if (propertyKey == PropertyBackColor)
			{
				CaptionBackColor = DefaultCaptionBackColor;
			}
			else if (propertyKey == PropertyForeColor)
			{
				CaptionForeColor = DefaultCaptionForeColor;
			}
			else if (propertyKey == PropertyFont)
			{
				CaptionFont = DefaultCaptionFont;
			}
			else if (propertyKey == PropertyCaptionVisible)
			{
				CaptionVisible = true;
			}
			else if (propertyKey == PropertyBaseLineColor)
			{
				BaseLineColor = DefaultBaseLineColor;           
			}
			else if (propertyKey == PropertyBaseLineVisible)
			{
				BaseLineVisible = DefaultBaseLineVisible;
			}
			else if (propertyKey == PropertyBaseLineWidth)
			{
				BaseLineWidth = DefaultBaseLineWidth;
			}
			else if (propertyKey == CaptionElement.PropertyText)
			{
				CaptionElement.ResetValue(propertyKey);
			}
			else if (propertyKey == PropertyMinimumDimension)
			{
				MinimumDimension = DefaultMinimumDimension.Width;
			}
            else if (propertyKey == PropertyEditRangeNumericFormatMode)
            {
                EditRangeNumericFormatMode = DefaultEditRangeNumericFormatMode;
            }
            else if (propertyKey == PropertyEditRangeDateTimeFormatMode)
            {
                EditRangeDateTimeFormatMode = DefaultEditRangeDateTimeFormatMode;
            }
            else if (propertyKey == PropertyEditRangeElapsedTimeFormat)
            {
                EditRangeElapsedTimeFormat = DefaultEditRangeElapsedTimeFormat;
            }
			else if (propertyKey == PropertyInteractionMode)
			{
				InteractionMode = DefaultInterationMode;
			}
			else if (propertyKey == PropertyEndLabelsAlwaysVisible)   
			{
				EndLabelsAlwaysVisible = DefaultEndLabelsAlwaysVisible;
			}
			else
			{
				base.ResetValue(propertyKey);
			}
		}

		/// <summary>
		/// Called when the manager changes.
		/// </summary>
		protected override void OnManagerChanged(EventArgs e)
		{
			base.OnManagerChanged(e);

			IDefaultValueService service =  GetService(typeof(IDefaultValueService)) as IDefaultValueService;
			if (service != null)
			{
				// The minor tick default comes from the host service because it can differ between
				// horizontal and vertical scales.
				object tickVisibleDefaultValue = service.GetDefaultValue(_minorDivisions, DivisionBase.PropertyTickVisible);
				if (tickVisibleDefaultValue != null)
				{
					_minorDivisions.TickVisible = (bool)tickVisibleDefaultValue;
				}
			}
		}

		/// <summary>
		/// Raises the <see cref="DivisionsChanged"/> event
		/// </summary>
		protected virtual void OnDivisionsChanged(object sender, ControlElementEventArgs e)
		{
			ControlElementEventHandler divhandler = Events[EventDivisionsChanged] as ControlElementEventHandler;
			if (divhandler != null)
			{
				divhandler(sender, e);
			}
		}

		/// <summary>
		/// Raises the <see cref="DivisionsChanged"/> event
		/// </summary>
		protected void OnDivisionsChanged(ControlElementEventArgs e)
		{
			OnDivisionsChanged(this, e);
		}

		/// <summary>
		/// Raises the <see cref="DivisionsChanged"/> event
		/// </summary>
		protected void OnDivisionsChanged()
		{
			OnDivisionsChanged(new ControlElementEventArgs(this));
			OnAppearanceChanged();
		}

		/// <summary>
		/// Raises the <see cref="GridsAppearanceChanged"/> event.
		/// </summary>
		protected virtual void OnGridsAppearanceChanged(object sender, ControlElementEventArgs e)
		{
			ControlElementEventHandler handler =	Events[EventGridsAppearanceChanged] as ControlElementEventHandler;
			if ( handler != null )
			{
				handler(sender, e);
			}
		}

		/// <summary>
		/// Raises the <see cref="GridsAppearanceChanged"/> event.
		/// </summary>
		protected void OnGridsAppearanceChanged(ControlElementEventArgs e)
		{
			OnGridsAppearanceChanged(this, e);
		}

		/// <summary>
		/// Raises the <see cref="GridsAppearanceChanged"/> event.
		/// </summary>
		protected void OnGridsAppearanceChanged()
		{
			OnGridsAppearanceChanged(new ControlElementEventArgs(this));
		}
        /// <summary>
		/// Get all divisions data.
		/// </summary>
		/// <returns></returns>
		public virtual double[] GetDivisionData()
		{
			double[] innerArray = new double[ValueTable.MajorDivisionsHashTable.Count
				+ ValueTable.MinorDivisionsHashTable.Count
				+ ValueTable.CustomDivisionsHashTable.Count];

			int index = 0;

			if (Visible)
			{
				if (ScaleMajorDivisions.TickVisible || ScaleMajorDivisions.LabelVisible)
				{
					System.Collections.IDictionaryEnumerator majorIterator = ValueTable.MajorDivisionsHashTable.GetEnumerator();
					while (majorIterator.MoveNext())
					{
						AxisDrawingInfo axisInfo = (AxisDrawingInfo)majorIterator.Value;
						innerArray[index++] = axisInfo.TickValue;
					}
				}
				if (ScaleMinorDivisions.TickVisible)
				{
					System.Collections.IDictionaryEnumerator minorIterator = ValueTable.MinorDivisionsHashTable.GetEnumerator();
					while (minorIterator.MoveNext())
					{
						AxisDrawingInfo axisInfo = (AxisDrawingInfo)minorIterator.Value;
						innerArray[index++] = axisInfo.TickValue;
					}
				}
				System.Collections.IDictionaryEnumerator customIterator = ValueTable.CustomDivisionsHashTable.GetEnumerator();
				while (customIterator.MoveNext())
				{
					AxisDrawingInfo axisInfo = (AxisDrawingInfo)customIterator.Value;
					if (axisInfo.Division.TickVisible || axisInfo.Division.LabelVisible)
					{
						innerArray[index++] = axisInfo.TickValue;
					}
				}
			}
			// The array was sized for every table entry, but hidden kinds are skipped, so it is
			// trimmed to the filled length before sorting.
			if (innerArray.Length > index)
			{
				double[] divisionData = new double[index];
				Array.Copy(innerArray, 0, divisionData, 0, index);
				innerArray = divisionData;
			}
			Array.Sort(innerArray);
			return innerArray;
		}

		void OnChildLayoutChanged(object sender, System.EventArgs e)
		{
			OnLayoutChanged();
			OnLayoutCompleted(e);
		}

		/// <summary>
		/// Raises the LayoutCompleted Event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnLayoutCompleted(System.EventArgs e)
		{
			EventHandler handler = Events[EventLayoutCompleted] as EventHandler;
			if( handler != null )
			{
				handler(this, e);
			}
		}

		/// <summary>
		/// Fires the Range Changed Event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public virtual void OnRangeChanged(object sender, ControlElementEventArgs e)
		{
			ControlElementEventHandler handler = 
				Events[EventRangeChanged] as ControlElementEventHandler;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		/// <summary>
		/// Fires the Range Changed Event.
		/// </summary>
		/// <param name="e"></param>
		public void OnRangeChanged(ControlElementEventArgs e)
		{
			OnRangeChanged(this, e);
		}

		/// <summary>
		/// Fires the Range Changed Event with this instance of ScaleElement as the sender.
		/// </summary>
		public void OnRangeChanged()
		{
			OnRangeChanged(new ControlElementEventArgs(this));
		}

		/// <summary>
		/// This method is invoked when the appearance has changed on the majordivisions and minordivisions.
		/// </summary>
		/// <param name="o"></param>
		/// <param name="e"></param>
		public void OnDivisionsAppearanceChanged(object o, System.EventArgs e)
		{
			OnAppearanceChanged();
		}

		/// <summary>
		/// Is invoked when the grids on major or minor divisions are changed.
		/// </summary>
		/// <param name="o"></param>
		/// <param name="e"></param>
		public void OnDivisionsGridsChanged(object o, System.EventArgs e)
		{
			OnDivisionsChanged();
			OnGridsAppearanceChanged();
		}

		/// <summary>
		/// Is invoked when the grid appearance of major or minor divisions changes.
		/// </summary>
		/// <param name="o"></param>
		/// <param name="e"></param>
		public void OnDivisionsGridsAppearanceChanged(object o, System.EventArgs e)
		{
			OnGridsAppearanceChanged();
		}

		private void OnCaptionLayoutChanged(object o, System.EventArgs e)
		{
			BubbleLayoutChanged(o, e);
		}

		#region ICollection Event handlers for _customDivisions

		/// <summary>
		/// Provides events that are raised when certain CustomScaleDivision instances are added or removed from the _customDivisions collection.
		/// </summary>
		protected void OnCustomDivisionsChanged(object sender, CollectionChangeEventArgs e)
		{
			CustomDivision customDivision = e.Element as CustomDivision;

			bool raiseLayoutChanged = false;
			if (customDivision != null)
			{
				switch (e.Action)
				{
					case CollectionChangeAction.Add:
						raiseLayoutChanged = OnCustomDivisionsAdded(sender, e);
						break;
					case CollectionChangeAction.Remove:
						raiseLayoutChanged = OnCustomDivisionsRemoved(sender, e);
						break;
				}

				if (raiseLayoutChanged)
				{
					OnLayoutChanged();						
				}
			}
		}

		/// <summary>
		/// Hook up event handlers to listen to the custom divisions
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual bool OnCustomDivisionsAdded(object sender, CollectionChangeEventArgs e)
		{
			CustomDivision customDivision = e.Element as CustomDivision;
			customDivision.Container = this;

			customDivision.AppearanceChanged += new System.EventHandler(OnDivisionsAppearanceChanged);
			customDivision.LayoutChanged += new System.EventHandler(OnChildLayoutChanged);
			customDivision.GridsAppearanceChanged += new System.EventHandler(OnDivisionsGridsAppearanceChanged);
			customDivision.GridsChanged += new System.EventHandler(OnDivisionsGridsChanged);

			return true;
		}

		/// <summary>
		/// Removes the event handlers which were attached prior to it's addition to the custom divisions collection.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual bool OnCustomDivisionsRemoved(object sender, CollectionChangeEventArgs e)
		{
			CustomDivision customDivision = e.Element as CustomDivision;
			customDivision.Container = null;

			customDivision.AppearanceChanged -= new System.EventHandler(OnDivisionsAppearanceChanged);
			customDivision.LayoutChanged -= new System.EventHandler(OnChildLayoutChanged);
			customDivision.GridsAppearanceChanged -= new System.EventHandler(OnDivisionsGridsAppearanceChanged);
			customDivision.GridsChanged -= new System.EventHandler(OnDivisionsGridsChanged);

			return true;
		}

		#endregion

		/// <summary>
		/// Creates the pen used to draw the major grid.
		/// </summary>
		public void InitializeMajorGridPen()
		{
			// Context-dependent line styles cannot be built ahead of time, so in that case the old
			// pen is kept and no new one is created.
			if (!_majorDivisions.GridLineStyle.IsContextDependent)
			{
				DisposeMajorGridPen();
				_majorGridPen = _majorDivisions.GridLineStyle.CreateValidPen(Object, new LineStyleDrawArgs(_majorDivisions.GridColor, _majorDivisions.LineWidth));
			}
		}

		private void DisposeMajorGridPen()
		{
			if (_majorGridPen != null)
			{
				_majorGridPen.Dispose();
				_majorGridPen = null;
			}
		}

		/// <summary>
		/// Creates the pen used to draw the minor grid.
		/// </summary>
		public void InitializeMinorGridPen()
		{
			if (!_minorDivisions.GridLineStyle.IsContextDependent)
			{
				DisposeMinorGridPen();
				_minorGridPen = _minorDivisions.GridLineStyle.CreateValidPen(Object, new LineStyleDrawArgs(_minorDivisions.GridColor, _minorDivisions.LineWidth));
			}
		}

		/// <summary>
		/// Maps the tick value to the device domain.
		/// </summary>
		/// <param name="tickValue"></param>
		/// <returns></returns>
		public virtual double GetDeviceTickValue(double tickValue)
		{
			// Device positions are rounded, so values within half a unit of each other share one
			// hash key.
			return MathInternal.Round(DataDomain.Map(tickValue, DeviceDomain));
		}

		private void DisposeMinorGridPen()
		{
			if (_minorGridPen != null)
			{
				_minorGridPen.Dispose();
				_minorGridPen = null;
			}
		}

		internal class CustomDivision : DivisionBase
		{
            /// <summary>
            /// Specifies the property key for the <see cref="Value"/> property.
            /// </summary>
			public static readonly PropertyKey PropertyValue = new PropertyKey("Value");
            
            /// <summary>
            /// Specifies the property key for the <see cref="Text"/> text.
            /// </summary>
			public static readonly PropertyKey PropertyText = new PropertyKey("Text");

            /// <summary>
            /// Specifies the property key for the <see cref="DisplayStyle"/> property.
            /// </summary>
            public static readonly PropertyKey PropertyDisplayStyle = new PropertyKey("DisplayStyle");
            
			protected const double DefaultValue = 0.0;
			protected static readonly string DefaultText = string.Empty;
			protected const CustomDivisionDisplayStyle DefaultDisplayStyle = CustomDivisionDisplayStyle.ShowText;

			/// <summary>
			/// Initializes a new instance of the CustomDivision with a specific <paramref name="obj"/> value.
			/// </summary>
			/// <param name="obj"></param>
			public CustomDivision(object obj)
				: this(obj, DefaultValue, DefaultText, DefaultDisplayStyle)
			{
			}

			/// <summary>
			/// Initializes a new instance of the CustomDivision with a specific <paramref name="Value"/>
			/// and <paramref name="Text"/>
			/// </summary>
            /// <param name="obj"></param>
            /// <param name="value"></param>
            /// <param name="text"></param>
			public CustomDivision(object obj, double value, string text)
				: this(obj, value, text, DefaultDisplayStyle)
			{
			}

			/// <summary>
			/// Initializes a new instance of the CustomDivision with a specific <paramref name="Value"/>,
			/// <paramref name="Text"/> and <paramref name="DisplayStyle"/>.
			/// </summary>
			/// <param name="obj"></param>
			/// <param name="value"></param>
			/// <param name="text"></param>
			/// <param name="displayStyle"></param>
			public CustomDivision(object obj, double value, string text, CustomDivisionDisplayStyle displayStyle)
				: base(obj, null, DivisionType.Custom)
			{
				_value = value;
				_text = text;
				_displayStyle = displayStyle;
			}
			
			private double _value;
			private string _text;
			private CustomDivisionDisplayStyle _displayStyle;

			/// <summary>
			/// Gets or sets the value of the custom division.
			/// value can range from minimum to maximum. 
			/// </summary>			
			public double Value
			{
				get
				{
					return _value;
				}
				set
				{
					if (_value != value)
					{
						_value = value;
						OnLayoutChanged();
						OnPropertyChanged(PropertyValue);
					}
				}
			}

			/// <summary>
			/// Specifies displayed text if DisplayStyle is set to ShowText
			/// </summary>
			public string Text
			{
				get
				{
					return _text;
				}
				set
				{
					if (_text != value)
					{
						_text = value == null ? DefaultText : value;
						OnLayoutChanged();
						OnPropertyChanged(PropertyText);
					}
				}
			}

			/// <summary>
			/// Specifies whether to use the Value or the Text property for the
			/// label of the division.
			/// </summary>
			public CustomDivisionDisplayStyle DisplayStyle
			{
				get
				{
					return _displayStyle;
				}
				set
				{
					// MarkAndLabel (a tick labelled with its value) is stored as ShowValue
					if (value == CustomDivisionDisplayStyle.MarkAndLabel)
						value = CustomDivisionDisplayStyle.ShowValue;
					if (_displayStyle != value)
					{
						_displayStyle = value;
						OnLayoutChanged();
						OnPropertyChanged(PropertyDisplayStyle);
					}
				}
			}

			/// <summary>
			/// <see cref="ControlElement.ShouldSerializeValue"/>
			/// </summary>
			/// <param name="propertyKey"></param>
			/// <returns></returns>
			public override bool ShouldSerializeValue(object propertyKey)
			{
				if (propertyKey == PropertyText)
				{
					return Text != DefaultText;
				}
				if (propertyKey == PropertyValue)
				{
					return Value != DefaultValue;
				}
				if (propertyKey == PropertyDisplayStyle)
				{
					return DisplayStyle != DefaultDisplayStyle;
				}
				else
				{
					return base.ShouldSerializeValue(propertyKey);
				}
			}

			/// <summary>
			/// Used to reset the property to its default value.
			/// </summary>
			/// <param name="propertyKey"></param>
			public override void ResetValue(object propertyKey)
			{
				if (propertyKey == PropertyText)
				{
					Text = DefaultText;
				}
				else if (propertyKey == PropertyValue)
				{
					Value = DefaultValue;
				}
				else if (propertyKey == PropertyDisplayStyle)
				{
					DisplayStyle = DefaultDisplayStyle;
				}
				else
				{
					base.ResetValue(propertyKey);
				}
			}

			/// <summary>
			/// Copy all data to a custom divisions instance
			/// </summary>
			/// <param name="clone"></param>
			protected override void CopyTo(DivisionBase clone)
			{
				base.CopyTo(clone);
				CustomDivision clonecopy = clone as CustomDivision;
				clonecopy._value = _value;
				if (_text != null)
				{
					clonecopy._text = string.Copy(_text);
				}
				clonecopy._displayStyle = _displayStyle;
			}
		}

		internal class DivisionBase : UnsitedObjectProvider, IServiceProvider
		{
            /// <summary>
            /// Specifies the property key for the <see cref="TickColor"/> property.
            /// </summary>
			public static readonly PropertyKey PropertyTickColor = new PropertyKey("TickColor");

            /// <summary>
            /// Specifies the property key for the <see cref="TickVisible"/> property.
            /// </summary>
			public static readonly PropertyKey PropertyTickVisible = new PropertyKey("TickVisible");

            /// <summary>
            /// Specifies the property key for the <see cref="TickLength"/> property.
            /// </summary>
			public static readonly PropertyKey PropertyTickLength = new PropertyKey("TickLength");

            /// <summary>
            /// Specifies the property key for the <see cref="LabelForeColor"/> property.
            /// </summary>
			public static readonly PropertyKey PropertyLabelForeColor = new PropertyKey("LabelForeColor");
            
            /// <summary>
            /// Specifies the property key for the <see cref="LabelBackColor"/> property.
            /// </summary>
			public static readonly PropertyKey PropertyLabelBackColor = new PropertyKey("LabelBackColor");

            /// <summary>
            /// Specifies the property key for the <see cref="LabelFont"/> property.
            /// </summary>
			public static readonly PropertyKey PropertyLabelFont = new PropertyKey("LabelFont");

            /// <summary>
            /// Specifies the property key for the <see cref="LabelVisible"/> property.
            /// </summary>
			public static readonly PropertyKey PropertyLabelVisible = new PropertyKey("LabelVisible");

            /// <summary>
            /// Specifies the property key for the <see cref="LabelAlignment"/> property.
            /// </summary>
			public static readonly PropertyKey PropertyLabelAlignment = new PropertyKey("LabelAlignment");

            /// <summary>
            /// Specifies the property key for the <see cref="LineWidth"/> property.
            /// </summary>
			public static readonly PropertyKey PropertyLineWidth = new PropertyKey("LineWidth");

            /// <summary>
            /// Specifies the property key for the <see cref="LabelFormat"/> property.
            /// </summary>
			public static readonly PropertyKey PropertyLabelFormat = new PropertyKey("LabelFormat");

            /// <summary>
            /// Specifies the property key for the <see cref="GridVisible"/> property.
            /// </summary>
            public static readonly PropertyKey PropertyGridVisible = new PropertyKey("GridVisible");

            /// <summary>
            /// Specifies the property key for the <see cref="GridColor"/> property.
            /// </summary>
            public static readonly PropertyKey PropertyGridColor = new PropertyKey("GridColor");

            /// <summary>
            /// Specifies the property key for the <see cref="GridLineStyle"/> property.
            /// </summary>
            public static readonly PropertyKey PropertyGridLineStyle = new PropertyKey("GridLineStyle");
            
			// The type of the divisions
			private DivisionType _divisionType;
			protected static readonly Color DefaultTickColor = System.Drawing.Color.Empty;    // see GetAmbientForeColor()

			#region Members Used in Tick Appearance

			private static readonly Color CustomDivisionDefaultTickColor = Color.Red;
			protected static readonly Color DefaultLabelForeColor = System.Drawing.Color.Empty;
			protected static readonly Color DefaultLabelBackColor = System.Drawing.Color.Empty;
			protected static readonly Font DefaultLabelFont = null;
			private const bool DefaultLabelVisible = true;
			private const bool MinorDivisionsDefaultLabelVisible = false;
			private const CaptionPosition DefaultLabelAlignment = CaptionPosition.Top;
			protected const FormatStringMode DefaultLabelFormatMode = FormatStringMode.Numeric;
			private const float DefaultLineWidth = 1.0F;
			private const float MajorDivisionsDefaultTickLength = 5f;
			private const float MinorDivisionsDefaultTickLength = 3f;
			private const float CustomDivisionDefaultTickLength = 5f;

			private float _lineWidth;				// The width of the major divisions.
			private float _tickLength;
			private bool _tickVisible;
			private Color _tickColor;
			private bool _labelVisible;
			private Color _labelForeColor;
			private Color _labelBackColor;
			private Font _labelFont;
			private FormatString _labelFormat;
			private CaptionPosition _labelAlignment;
			#endregion

			private const bool DefaultGridVisible = false;
			private bool _gridVisible;
			private Color _gridColor;
			private static readonly LineStyle DefaultGridLineStyle  = LineStyle.Solid;
			private LineStyle _lineStyle;

			// From UnsitedComponentProvider
			private object _object;
            private EventHandlerList _eventHandlerList;

			// The scale owning this object
			private ScaleElement _container;

			// Grid Colors
			private static readonly Color DefaultMajorGridColor = Color.Olive;
            private static readonly Color DefaultMinorGridColor = Color.FromArgb(76, 76, 0);
			private static readonly Color DefaultCustomGridColor = Color.SteelBlue;

			private static readonly object EventLayoutChanged = new object();                
			private static readonly object EventAppearanceChanged = new object();

			/// <summary>
			/// Notify listeners of changes to any property
			/// </summary>
			public event PropertyChangedEventHandler PropertyChanged;

			/// <summary>
			/// Class constructor. Initializes an instance of the ScaleDivision class
			/// </summary>
			/// <param name="obj"></param>
			/// <param name="container">The Scale owning this division</param>
			/// <param name="divisionType"></param>
			public DivisionBase(object obj, ScaleElement container, DivisionType divisionType)
			{           
				_object = obj;

				_lineWidth = DefaultLineWidth;

				_labelForeColor = DefaultLabelForeColor;
				_labelBackColor = DefaultLabelBackColor;
				_labelFont = DefaultLabelFont;
				_labelAlignment = DefaultLabelAlignment;
				_labelFormat = new FormatString(DefaultLabelFormatMode, DefaultLabelFormat);

				_gridVisible = DefaultGridVisible;
				_lineStyle = DefaultGridLineStyle;

				_container = container;

				switch (divisionType)
				{
					case DivisionType.Major:
						_divisionType = DivisionType.Major;
						_tickLength = MajorDivisionsDefaultTickLength;
						_tickColor = DefaultTickColor;
						_tickVisible = true;
						_labelVisible = DefaultLabelVisible;
						_gridColor = DefaultMajorGridColor;
						break;
					case DivisionType.Minor:
                        _divisionType = DivisionType.Minor;
						_tickLength = MinorDivisionsDefaultTickLength;
						_tickColor = DefaultTickColor;
						_tickVisible = false;
						_labelVisible = MinorDivisionsDefaultLabelVisible;
						_gridColor = DefaultMinorGridColor;
						break;

					case DivisionType.Custom:
						_divisionType = DivisionType.Custom;
						_tickLength = CustomDivisionDefaultTickLength;
						_tickColor = CustomDivisionDefaultTickColor;
						_tickVisible = true;
						_labelVisible = DefaultLabelVisible;
						_gridColor = DefaultCustomGridColor;
						break;         
				}
				_eventHandlerList = new EventHandlerList();
			}

			#region Public Properties
			/// <summary>
			/// Gets or sets the FormatString object used to format tick labels.
			/// </summary>
			/// 
			public FormatString LabelFormat
			{
				get
				{
					return (_labelFormat);
				}
				set
				{
					IPropertyValueFilterService service = GetService(typeof(IPropertyValueFilterService)) as IPropertyValueFilterService;
					// Format modes that the host filters out are rejected with an exception before
					// the value is stored.
					if (service != null && service.ShouldFilterPropertyValue(value.Mode))
					{
						throw ExceptionBuilder.FormatStringModeNotSupported(value.Mode.ToString());
					}
					if (_labelFormat != value)
					{
						_labelFormat = value;
						OnLayoutChanged();
						OnPropertyChanged(PropertyLabelFormat);
					}
				}
			}

			/// <summary>
			/// Gets or sets the displayed length of the division ticks
			/// </summary>			
			public float TickLength
			{
				get
				{
					return _tickLength;
				}
				set
				{
					if (_tickLength != value)
					{
						_tickLength = value;
						OnLayoutChanged();
						OnPropertyChanged(PropertyTickLength);
					}
				}
			}

			/// <summary>
			/// Gets or sets the displayed color of the ticks.
			/// </summary>
			public virtual Color TickColor
			{
				get
				{
					if (_tickColor == DefaultTickColor)
					{
						if (Container == null)
						{
							return NationalInstruments.Restricted.ControlElement.Empty.ForeColor;
						}
						else
						{
							return Container.GetAmbientForeColor();
						}
					}
					return (_tickColor);
				}
				set
				{
					if (TickColor != value)
					{
						_tickColor = value;
						OnAppearanceChanged();
						OnPropertyChanged(PropertyTickColor);
					}
				}
			}

			/// <summary>
			/// Gets or sets the visibility of the ticks.
			/// </summary>
			public bool TickVisible
			{
				get
				{
					return (_tickVisible);
				}
				set
				{
					if (_tickVisible != value)
					{
						_tickVisible = value;
						OnLayoutChanged();
						OnPropertyChanged(PropertyTickVisible);
					}
				}
			}

			/// <summary>
			/// Gets or sets the alignment of the labels.
			/// </summary>
			public CaptionPosition LabelAlignment
			{
				get
				{
					return (_labelAlignment);
				}
				set
				{
					if (_labelAlignment != value)
					{
						_labelAlignment = value;
						OnLayoutChanged();
						OnPropertyChanged(PropertyLabelAlignment);
					}
				}
			}


			/// <summary>
			/// Gets or sets the displayed color for the labels.
			/// </summary>
			public virtual Color LabelForeColor
			{
				get
				{
					if (_labelForeColor == DefaultLabelForeColor)
					{
						if (Container == null)
						{
							return NationalInstruments.Restricted.ControlElement.Empty.ForeColor;
						}
						else
						{
							return Container.GetAmbientForeColor();
						}
					}
					return (_labelForeColor);

				}
				set
				{
					if (LabelForeColor != value)
					{
						_labelForeColor = value;
						OnAppearanceChanged();
						OnPropertyChanged(PropertyLabelForeColor);
					}
				}
			}

			/// <summary>
			/// Gets or sets the displayed color for the labels.
			/// </summary>
			public virtual Color LabelBackColor
			{
				get
				{
					if (_labelBackColor == DefaultLabelBackColor)
					{
						if (Container == null)
						{
							return NationalInstruments.Restricted.ControlElement.Empty.BackColor;
						}
						else
						{
							return Container.GetAmbientBackColor();
						}
					}
					return (_labelBackColor);
				}
				set
				{
					if (LabelBackColor != value)
					{
						_labelBackColor = value;
						OnAppearanceChanged();
						OnPropertyChanged(PropertyLabelBackColor);
					}
				}
			}

			/// <summary>
			/// Gets or sets the displayed font for the labels.
			/// </summary>
			public virtual Font LabelFont
			{
				get
				{
					if (_labelFont == DefaultLabelFont)
					{
						if (Container == null)
						{
							return NationalInstruments.Restricted.ControlElement.Empty.Font;
						}
						else
						{
							return Container.GetAmbientFont();
						}
					}
					return (_labelFont);
				}
				set
				{
					if (_labelFont != value)
					{
						_labelFont = value;
						OnLayoutChanged();
						OnPropertyChanged(PropertyLabelFont);
					}
				}
			}


			/// <summary>
			/// Gets or sets the visibility of the tick labels.
			/// </summary>
			public bool LabelVisible
			{
				get
				{
					return (_labelVisible);
				}
				set
				{
					if (_labelVisible != value)
					{
						_labelVisible = value;
						OnLayoutChanged();
						OnPropertyChanged(PropertyLabelVisible);
					}
				}
			}

			/// <summary>
			/// Gets or sets the thickness of the divisions.
			/// </summary>
			/// 
			public float LineWidth
			{
				get
				{
					return (_lineWidth);
				}
				set
				{
					if (_lineWidth != value)
					{
						_lineWidth = value;

						InitializeGridPen();
						
						OnAppearanceChanged();
						OnGridsAppearanceChanged();
						OnPropertyChanged(PropertyLineWidth);
					}
				}
			}

			/// <summary>
			/// Gets the DivisionType enum value corresponding to this division.
			/// </summary>
			/// <value></value>
			public DivisionType DivisionType
			{
				get
				{
					return (_divisionType);
				}
			}

			/// <summary>
			/// Gets or sets the area between the ticks is shaded to display grids.
			/// </summary>
			public virtual bool GridVisible
			{
				get
				{
					return _gridVisible;
				}
				set
				{
					if (_gridVisible != value)
					{
						_gridVisible = value;
						OnGridsChanged();
                        OnPropertyChanged(PropertyGridVisible);
					}
				}
			}

			/// <summary>
			/// Gets or sets the grid color.
			/// </summary>
			public Color GridColor
			{
				get
				{
					return (_gridColor);
				}
				set
				{
					if (_gridColor != value)
					{
						_gridColor = value;

						InitializeGridPen();

						OnGridsAppearanceChanged();
						OnPropertyChanged(PropertyGridColor);
					}
				}
			}

			/// <summary>
			/// Gets or sets the line pattern for drawing the divisions.
			/// </summary>
			public LineStyle GridLineStyle
			{
				get
				{
					return _lineStyle;
				}
				set
				{
					if (_lineStyle != value)
					{
						_lineStyle = value;

						InitializeGridPen();

						OnGridsAppearanceChanged();
						OnPropertyChanged(PropertyGridLineStyle);
					}
				}
			}
			#endregion

			/// <summary>
			/// Returns the pen used to draw the grid
			/// </summary>
			/// <value></value>
			public virtual System.Drawing.Pen GridPen
			{
				get
				{
					return null;
				}
			}

			#region Shorthand properties
			/// <summary>
			/// Returns the Event Handler to the Client component.
			/// </summary>
			public EventHandlerList Events
			{
				get
				{
					return _eventHandlerList;
				}
			}

			/// <summary>
			/// Returns the Client Component object .
			/// </summary>
			public object Object
			{
				get
				{
					return _object;
				}
			}

			/// <summary>
			/// Returns the ScaleElement associated with this instance
			/// </summary>
			public ScaleElement Container
			{
				get
				{
					return _container;
				}
				set
				{
					_container = value;
				}
			}

			/// <summary>
			/// Get the ControlBroker owning this ScaleDivision.
			/// </summary>
			/// <value>Returns the control broker that owns this object, 
			/// null if the division has no container.</value>
			public NationalInstruments.Restricted.ControlBroker Owner
			{
				get
				{
					ScaleElement container = Container;
					return container == null ? null : container.Owner;
				}
			}

			#endregion
			
			protected void OnPropertyChanged(PropertyKey propertyKey)
			{
				OnPropertyChanged(new PropertyChangedEventArgs(propertyKey));
			}

			protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
			{
				if (PropertyChanged != null)
				{
					PropertyChanged(this, e);
				}
			}

			/// <summary>
			/// Used to copy the current instance of the <see cref="DivisionBase"/> to the <paramref name="controlElementClone"/>.
			/// </summary>
			/// <param name="controlElementClone"></param>
			public void Clone(DivisionBase controlElementClone)
			{
				CopyTo(controlElementClone);
			}

			/// <summary>
			/// Copy all data to a ScaleDivisions instance
			/// </summary>
			/// <param name="clone"></param>
			protected virtual void CopyTo(DivisionBase clone)
			{
				clone._divisionType = _divisionType;
				clone._lineWidth = _lineWidth;
				clone._tickLength = _tickLength;
				clone._tickVisible = _tickVisible;
				clone._tickColor = _tickColor;
				clone._labelVisible = _labelVisible;
				clone._labelForeColor = _labelForeColor;
				clone._labelBackColor = _labelBackColor;
				clone._labelFont = _labelFont;
				if (_labelFormat != null)
				{
					clone._labelFormat = new FormatString(_labelFormat.Mode, _labelFormat.Format);
				}
				clone._labelAlignment = _labelAlignment;
				clone._gridColor = _gridColor;
				clone._lineStyle = _lineStyle;
				clone._gridVisible = _gridVisible;

				clone.InitializeGridPen();
			}

			/// <summary>
			/// Indicates if the specified property should be persisted.
			/// </summary>
			/// <param name="propertyKey"></param>
			/// <returns></returns>
			public virtual bool ShouldSerializeValue(object propertyKey)
			{
				if (propertyKey == PropertyTickColor)
				{
					if (DivisionType == DivisionType.Major)
						return _tickColor != DefaultTickColor;
					else if (DivisionType == DivisionType.Minor)
						return _tickColor != DefaultTickColor;
					return DivisionType == DivisionType.Custom && _tickColor != CustomDivisionDefaultTickColor;
				}
				else if (propertyKey == PropertyTickVisible)
				{
					if (DivisionType == DivisionType.Major)
						return !_tickVisible;
					else if (DivisionType == DivisionType.Minor)
					{
						bool tickVisibleDefaultValue = false;
						IDefaultValueService service =  GetService(typeof(IDefaultValueService)) as IDefaultValueService;
						if (service != null)
						{
							object obj = service.GetDefaultValue(this, PropertyTickVisible);
							if (obj != null)
							{
								tickVisibleDefaultValue = (bool)obj;
							}
						}
						return _tickVisible != tickVisibleDefaultValue;
					}
					return DivisionType == DivisionType.Custom && !_tickVisible;
				}
				else if (propertyKey == PropertyTickLength)
				{
					if (DivisionType == DivisionType.Major)
						return _tickLength != MajorDivisionsDefaultTickLength;
					else if (DivisionType == DivisionType.Minor)
						return _tickLength != MinorDivisionsDefaultTickLength;
					return DivisionType == DivisionType.Custom && _tickLength != CustomDivisionDefaultTickLength;
				}
				else if (propertyKey == PropertyLabelForeColor)
				{
					return _labelForeColor != DefaultLabelForeColor;
				}
				else if (propertyKey == PropertyLabelBackColor)
				{
					return _labelBackColor != DefaultLabelBackColor;
				}
				else if (propertyKey == PropertyLabelFont)
				{
					return _labelFont != DefaultLabelFont;
				}
				else if (propertyKey == PropertyLabelVisible)
				{
					if (DivisionType == DivisionType.Major)
						return !_labelVisible;
					else if (DivisionType == DivisionType.Minor)
						return _labelVisible;
					return DivisionType == DivisionType.Custom && !_labelVisible;
				}
				else if (propertyKey == PropertyLabelAlignment)
				{
					return _labelAlignment != DefaultLabelAlignment;
				}
				else if (propertyKey == PropertyLineWidth)
				{
					return _lineWidth != DefaultLineWidth;
				}
				else if (propertyKey == PropertyLabelFormat)
				{
					return _labelFormat.Format != DefaultLabelFormat || _labelFormat.Mode != DefaultLabelFormatMode;
				}
				else if (propertyKey == PropertyGridVisible)
				{
					return GridVisible;
				}
				else if (propertyKey == PropertyGridColor)
				{
					if (DivisionType == DivisionType.Major)
					{
						return _gridColor != DefaultMajorGridColor;
					}
					else if (DivisionType == DivisionType.Minor)
					{
						return _gridColor != DefaultMinorGridColor;
					}
					return DivisionType == DivisionType.Custom && _gridColor != DefaultCustomGridColor;
				}
				else if (propertyKey == PropertyGridLineStyle)
				{
					return GridLineStyle != DefaultGridLineStyle;
				}
				return true;
			}

			/// <summary>
			/// Used to reset the property to its default value.
			/// </summary>
			/// <param name="propertyKey"></param>
			public virtual void ResetValue(object propertyKey)
			{
				if (propertyKey == PropertyTickColor)
				{
					if (DivisionType == DivisionType.Major)
						TickColor = DefaultTickColor;
					else if (DivisionType == DivisionType.Minor)
						TickColor = DefaultTickColor;
					else if (DivisionType == DivisionType.Custom)
						TickColor = CustomDivisionDefaultTickColor;
				}
				else if (propertyKey == PropertyTickVisible)
				{
					if (DivisionType == DivisionType.Major)
						TickVisible = true;
					else if (DivisionType == DivisionType.Minor)
					{
						// the scale minor divisions tick visible property has a different default depending
						// on whether the scale is horizontal or vertical.
						bool tickVisibleDefaultValue = false;
						IDefaultValueService service =  GetService(typeof(IDefaultValueService)) as IDefaultValueService;
						if (service != null)
						{
							object obj = service.GetDefaultValue(this, PropertyTickVisible);
							if (obj != null)
							{
								tickVisibleDefaultValue = (bool)obj;
							}
						}
						TickVisible = tickVisibleDefaultValue;
					}
					else if (DivisionType == DivisionType.Custom)
						TickVisible = true;
				}
				else if (propertyKey == PropertyTickLength)
				{
					if (DivisionType == DivisionType.Major)
						TickLength = MajorDivisionsDefaultTickLength;
					else if (DivisionType == DivisionType.Minor)
						TickLength = MinorDivisionsDefaultTickLength;
					else if (DivisionType == DivisionType.Custom)
						TickLength = CustomDivisionDefaultTickLength;
				}
				else if (propertyKey == PropertyLabelForeColor)
				{
					LabelForeColor = DefaultLabelForeColor;
				}
				else if (propertyKey == PropertyLabelBackColor)
				{
					LabelBackColor = DefaultLabelBackColor;
				}
				else if (propertyKey == PropertyLabelFont)
				{
					LabelFont = DefaultLabelFont;
				}
				else if (propertyKey == PropertyLabelVisible)
				{
					if (DivisionType == DivisionType.Major)
						LabelVisible = DefaultLabelVisible;
					else if (DivisionType == DivisionType.Minor)
						LabelVisible = MinorDivisionsDefaultLabelVisible;
					else if (DivisionType == DivisionType.Custom)
						LabelVisible = DefaultLabelVisible;
				}
				else if (propertyKey == PropertyLabelAlignment)
				{
					LabelAlignment = DefaultLabelAlignment;
				}
				else if (propertyKey == PropertyLineWidth)
				{
					LineWidth = DefaultLineWidth;
				}
				else if (propertyKey == PropertyLabelFormat)
				{
					LabelFormat = new FormatString(DefaultLabelFormatMode, DefaultLabelFormat);
				}
				else if (propertyKey == PropertyGridVisible)
				{
					GridVisible = DefaultGridVisible;
				}
				else if (propertyKey == PropertyGridColor)
				{
					if (DivisionType == DivisionType.Major)
					{
						GridColor = DefaultMajorGridColor;
					}
					else if (DivisionType == DivisionType.Minor)
					{
						GridColor = DefaultMinorGridColor;
					}
					else if (DivisionType == DivisionType.Custom)
					{
						GridColor = DefaultCustomGridColor;
					}

				}
				else if (propertyKey == PropertyGridLineStyle)
				{
					GridLineStyle = DefaultGridLineStyle;
				}
			}

			/// <summary>
			/// Gets a Standard Type, if the type is assignable from this service instance, then this instance
			/// is returned, else, this instances container is queried for the service.
			/// </summary>
			/// <param name="serviceType"></param>
			/// <returns></returns>
			public object GetService(System.Type serviceType)
			{
				object service = null;
				
				if (null != serviceType)
				{
					// The division answers requests for its own type and passes every other
					// request to its container scale. Without a container it returns null.
					if (serviceType.IsInstanceOfType(this))
						service = this;
					else if (null != Container)
						service = Container.GetService(serviceType);
				}
				
				return service;
			}

			/// <summary>
			/// Returns the site for this component. Overrides UnsitedComponentProvider.Site
			/// </summary>
			public override ISite Site
			{
				get
				{               
					ISite site = null;

					if (null != Container && Container.Object is IComponent)
					{
						IComponent comp = Container.Object as IComponent;
						site = comp.Site;
					}
					return site;
				}
			}

			/// <summary>
			/// Fires when grids are added or removed
			/// </summary>
			public event EventHandler GridsChanged
			{
				add
				{
					lock (this)
					{
						Events.AddHandler(ScaleElement.EventGridsChanged, value);
					}
				}
				remove
				{
					lock (this)
					{
						Events.RemoveHandler(ScaleElement.EventGridsChanged, value);
					}
				}
			}

			/// <summary>
			/// Raises the GridsChanged event
			/// </summary>
			/// <param name="e"></param>
			protected virtual void OnGridsChanged(EventArgs e)
			{
				EventHandler handler = Events[ScaleElement.EventGridsChanged] as EventHandler;
				if (handler != null)
				{
					handler(this, e);
				}
			}

			/// <summary>
			/// Raises the GridsChanged event
			/// </summary>
			protected virtual void OnGridsChanged()
			{
				OnGridsChanged(EventArgs.Empty);
			}

			/// <summary>
			/// Fires when grid appearance are changed.
			/// </summary>
			public event EventHandler GridsAppearanceChanged
			{
				add
				{
					lock (this)
					{
						Events.AddHandler(ScaleElement.EventGridsAppearanceChanged, value);
					}
				}
				remove
				{
					lock (this)
					{
						Events.RemoveHandler(ScaleElement.EventGridsAppearanceChanged, value);
					}
				}
			}

			/// <summary>
			/// Raises the <see cref="GridsAppearanceChanged"/> event.
			/// </summary>
			/// <param name="e"></param>
			protected virtual void OnGridsAppearanceChanged(EventArgs e)
			{
				EventHandler handler = Events[ScaleElement.EventGridsAppearanceChanged] as EventHandler;
				if (handler != null)
				{
					handler(this, e);
				}
			}

			/// <summary>
			/// Raises the <see cref="GridsAppearanceChanged"/> event.
			/// </summary>
			protected virtual void OnGridsAppearanceChanged()
			{
				OnGridsAppearanceChanged(EventArgs.Empty);
			}

			/// <summary>
			/// Fires when the layout of this division changes.
			/// </summary>
			public event System.EventHandler LayoutChanged
			{
				add
				{
					lock(this)
					{
						Events.AddHandler(EventLayoutChanged, value);
					}
				}
				remove
				{
					lock(this)
					{
						Events.RemoveHandler(EventLayoutChanged, value);
					}
				}
			}

			/// <summary>
			/// Protected method to Raise the LayoutChanged event
			/// </summary>
			protected virtual void OnLayoutChanged(EventArgs e)
			{
				EventHandler h = (EventHandler)Events[EventLayoutChanged];
				if (h != null)
					h(this, e);
			}

			/// <summary>
			/// Protected method to raise the LayoutChanged event with System.EventArgs.Empty
			/// </summary>
			protected virtual void OnLayoutChanged()
			{
				OnLayoutChanged(System.EventArgs.Empty);
			}

			/// <summary>
			/// Fires when the appearance of this division changes
			/// </summary>
			public event System.EventHandler AppearanceChanged
			{
				add
				{
					lock(this)
					{
						Events.AddHandler(EventAppearanceChanged, value);
					}
				}
				remove
				{
					lock(this)
					{
						Events.RemoveHandler(EventAppearanceChanged, value);
					}
				}
			}

			/// <summary>
			/// Raises the AppearanceChanged event
			/// </summary>
			protected virtual void OnAppearanceChanged(EventArgs e)
			{
				EventHandler h = (EventHandler)Events[EventAppearanceChanged];
				if (h != null)
					h(this, e);
			}

			/// <summary>
			/// Raises the AppearanceChanged event using System.EventArgs.Empty
			/// </summary>
			protected virtual void OnAppearanceChanged()
			{
				OnAppearanceChanged(System.EventArgs.Empty);
			}

			/// <summary>
			/// The grid pens belong to the container scale, so a division needs a container before
			/// its line style, color or width can be changed.
			/// </summary>
			private void InitializeGridPen()
			{
				if (_divisionType == DivisionType.Major)
				{
					Container.InitializeMajorGridPen();
				}
				else if (_divisionType == DivisionType.Minor)
				{
					Container.InitializeMinorGridPen();
				}
			}
		}		
	}
}
