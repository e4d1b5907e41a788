using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using NationalInstruments;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Represents an element on the CartesianGraph, including its data
	/// members, functions for updating, modifying, and drawing, and 
	/// functions for converting from data coordinates to bounds coordinates.
	/// </summary>
	internal class CartesianPlotElement : PlotElement, IXYFormatProvider,
												IXYDataPersistence, IDefaultValueService
	{
		#region Members
		/// <summary>
		/// This property determines if the plot element has a x axis.
		/// </summary>
		public static readonly PropertyKey PropertyXAxis = new PropertyKey("XAxis");

		/// <summary>
		/// This property determines if the plot element has a y axis.
		/// </summary>
		public static readonly PropertyKey PropertyYAxis = new PropertyKey("YAxis");

		/// <summary>
		/// The default value that determines if the x axis can be scaled.
		/// </summary>
		public const bool DefaultCanScaleXAxis = true;
		/// <summary>
		/// This property determines if the x axis can be scaled.
		/// </summary>
		public static readonly PropertyKey PropertyCanScaleXAxis = new PropertyKey("CanScaleXAxis");

		/// <summary>
		/// The default value that determines if the y axis can be scaled.
		/// </summary>
		public const bool DefaultCanScaleYAxis = true;
		/// <summary>
		/// This property determines if the y axis can be scaled.
		/// </summary>
		public static readonly PropertyKey PropertyCanScaleYAxis = new PropertyKey("CanScaleYAxis");

		/// <summary>
		/// This property determines how lines are drawn: linearly or as stairsteps.
		/// </summary>
		public static readonly PropertyKey PropertyLineStep = new PropertyKey("LineStep");

		/// <summary>
		/// This property determines if indeterminates, plus infinitys, minus infinitys,
		/// and NaNs are processed (ignored) as special values.
		/// </summary>
		public static readonly PropertyKey PropertyProcessSpecialValues = new PropertyKey("ProcessSpecialValues");

		/// <summary>
		/// This property determines how the plot element fills to its base.
		/// </summary>
		public static readonly PropertyKey PropertyFillMode = new PropertyKey("FillMode");

		/// <summary>
		/// This property determines the line to base line style.
		/// </summary>
		public static readonly PropertyKey PropertyLineToBaseStyle = new PropertyKey("LineToBaseStyle");

		/// <summary>
		/// This property determines the line to base color.
		/// </summary>
		public static readonly PropertyKey PropertyLineToBaseColor = new PropertyKey("LineToBaseColor");

		/// <summary>
		/// This property determines the line to base width.
		/// </summary>
		public static readonly PropertyKey PropertyLineToBaseWidth = new PropertyKey("LineToBaseWidth");

		/// <summary>
		/// This property determines the color to fill to base.
		/// </summary>
		public static readonly PropertyKey PropertyFillToBaseColor = new PropertyKey("FillToBaseColor");

		/// <summary>
		/// This property determines the style to fill to base.
		/// </summary>
		public static readonly PropertyKey PropertyFillToBaseStyle = new PropertyKey("FillToBaseStyle");

		/// <summary>
		/// This property determines the x value to use if base type is XValue.
		/// </summary>
		public static readonly PropertyKey PropertyBaseXValue = new PropertyKey("BaseXValue");

		/// <summary>
		/// This property determines the y value to use if base type is YValue.
		/// </summary>
		public static readonly PropertyKey PropertyBaseYValue = new PropertyKey("BaseYValue");

		/// <summary>
		/// This property determines the XY plot to use if base type is Plot.
		/// </summary>
		public static readonly PropertyKey PropertyBasePlot = new PropertyKey("BasePlot");

		/// <summary>
		/// This property determines what we fill to.
		/// </summary>
		public static readonly PropertyKey PropertyFillBase = new PropertyKey("FillBase");

		/// <summary>
		/// This property determines if tooltips appear for this plot.
		/// </summary>
		public static readonly PropertyKey PropertyToolTipsEnabled = new PropertyKey("ToolTipsEnabled");

		/// <summary>
		/// This property determines the format for the tooltips of the x value.
		/// </summary>
		public static readonly PropertyKey PropertyToolTipXFormat = new PropertyKey("ToolTipXFormat");

		/// <summary>
		/// This property determines the format for the tooltips of the y value.
		/// </summary>
		public static readonly PropertyKey PropertyToolTipYFormat = new PropertyKey("ToolTipYFormat");

		/// <summary>
		/// This property determines if output data can be snapped to points on this plot.
		/// </summary>
		public static readonly PropertyKey PropertySnappable = new PropertyKey("Snappable");

		private static readonly XAxisElement DefaultXAxis = null;
		private static readonly YAxisElement DefaultYAxis = null;

		private static readonly LineStepInternal DefaultLineStep = LineStepInternal.None;
		private static readonly Color DefaultLineToBaseColor = Color.BurlyWood;
		private static readonly LineStyle DefaultLineToBaseStyle = LineStyle.Solid;
		private static readonly Color DefaultFillToBaseColor = Color.Firebrick;
		private static readonly FillStyle DefaultFillToBaseStyle = FillStyle.Solid;
		private XYDataManager dataManager;
		private XYDeviceDataManager deviceDataManager;
		private XAxisElement xAxis;
		private YAxisElement yAxis;
		private bool canScaleXAxis;
		private bool canScaleYAxis;
		private PlotFillMode fillMode;
		private XYPlotFillBase fillBase;
		private Color lineToBaseColor;
		private LineStyle lineToBaseStyle;
		private float lineToBaseWidth;
		private Color fillToBaseColor;
		private FillStyle fillToBaseStyle;
		private double xBase;
		private double yBase;
		private CartesianPlotElement basePlot;
		private Brush fillToBaseBrush;
		private Pen lineToBasePen;
		private bool toolTipsEnabled;

		private XYDataFormatter toolTipFormatter;

		private readonly ErrorBandDisplayModes defaultErrorDisplayMode;
		private ErrorBandDisplayModes horizontalErrorDisplayMode;
		private ErrorBandDisplayModes verticalErrorDisplayMode;
		private CartesianErrorDisplaySettings horizontalErrorHighDisplaySettings;
		private CartesianErrorDisplaySettings horizontalErrorLowDisplaySettings;
		private CartesianErrorDisplaySettings verticalErrorHighDisplaySettings;
		private CartesianErrorDisplaySettings verticalErrorLowDisplaySettings;
		private readonly CartesianErrorDataManager horizontalErrorDataManager;
		private readonly CartesianErrorDataManager verticalErrorDataManager;
		private bool snappable;
		#endregion

		/// <summary>
		/// Initializes a new instance of the CartesianPlotElement class.
		/// </summary>
		public CartesianPlotElement(object obj) : this(ControlElement.Empty, obj)
		{
		}

		/// <summary>
		/// Initializes a new instance of the CartesianPlotElement class.
		/// </summary>
		public CartesianPlotElement(ControlElement parent, object obj) : base(parent, obj)
		{
			dataManager = CreateDataManager();
			// The device data manager wraps the raw data manager, so the raw data manager must be
			// created first.
			deviceDataManager = CreateDeviceDataManager(dataManager);

			xAxis = DefaultXAxis;
			yAxis = DefaultYAxis;
			canScaleXAxis = true;
			canScaleYAxis = true;
			lineToBaseColor = DefaultLineToBaseColor;
			lineToBaseStyle = DefaultLineToBaseStyle;
			fillToBaseColor = DefaultFillToBaseColor;
			lineToBaseWidth = 1f;
			fillToBaseStyle = DefaultFillToBaseStyle;
			xBase = 0;
			yBase = 0;

			fillMode = PlotFillMode.None;
			fillBase = XYPlotFillBase.YValue;
			basePlot = null;

			toolTipsEnabled = false;
			toolTipFormatter = CreateToolTipFormatter();

			// The default error mode depends on the virtual ErrorBandsEnabled, which is called
			// from the constructor. A derived override runs before the derived constructor body.
			defaultErrorDisplayMode = ErrorBandsEnabled ? ErrorBandDisplayModes.HighAndLow : ErrorBandDisplayModes.None;
			HorizontalErrorDisplayMode = defaultErrorDisplayMode;
			VerticalErrorDisplayMode = defaultErrorDisplayMode;

			snappable = true;

			// Settings and managers exist only when error bands are enabled. Every use of them
			// elsewhere is guarded by ErrorBandsEnabled.
			if (ErrorBandsEnabled)
			{
				horizontalErrorHighDisplaySettings = new CartesianErrorDisplaySettings(this);
				horizontalErrorLowDisplaySettings = new CartesianErrorDisplaySettings(this);
				verticalErrorHighDisplaySettings = new CartesianErrorDisplaySettings(this);
				verticalErrorLowDisplaySettings = new CartesianErrorDisplaySettings(this);
				horizontalErrorDataManager = CreateErrorDataManager(
					CartesianErrorSourceDataProvider.CreateHorizontalSourceDataProvider(this.dataManager));
				verticalErrorDataManager = CreateErrorDataManager(
					CartesianErrorSourceDataProvider.CreateVerticalSourceDataProvider(this.dataManager));
			}
			else
			{
				horizontalErrorHighDisplaySettings = null;
				horizontalErrorLowDisplaySettings = null;
				verticalErrorHighDisplaySettings = null;
				verticalErrorLowDisplaySettings = null;
				horizontalErrorDataManager = null;
				verticalErrorDataManager = null;
			}

			// Only bounds-independent brushes and pens are created here. Context-dependent ones
			// are created at draw time.
			CreateFillToBaseBrush();
			CreateLineToBasePen();

			// These subscriptions are removed in Dispose. CopyTo repeats them for the clone's own
			// managers.
			dataManager.PlotDataChanged += new PlotDataChangedEventHandler(OnDataChanged);
			dataManager.DataCleared += new EventHandler(OnDataCleared);
		}

		/// <summary>
		/// Gets the device data manager of this plot.
		/// </summary>
		protected XYDeviceDataManager XYDeviceDataManager
		{
			get{ return deviceDataManager; }
		}

		#region Historical Properties

		/// <summary>
		/// Gets or sets the number of data points the plot can hold.
		/// </summary>
		public override int HistoryCapacity
		{
			get{ return dataManager.HistoryCapacity; }
			set
			{ 
				if (HistoryCapacity != value)
				{
					dataManager.HistoryCapacity = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyHistoryCapacity);
				}
			}
		}

		/// <summary>
		/// Gets the number of data points held by the plot.
		/// </summary>
		public override int HistoryCount
		{
			get{ return dataManager.HistoryCount; }
		}

		/// <summary>
		/// Returns the current data being displayed by this PlotElement.
		/// </summary>
		public virtual double[] XData
		{
			get{ return dataManager.XData; }
		}

		/// <summary>
		/// Returns the current data being displayed by this PlotElement.
		/// </summary>
		public virtual double[] YData
		{
			get{ return dataManager.YData; }
		}

		/// <summary>
		/// Gets the minimum value of the x data.
		/// </summary>
		public virtual double XDataMinimum
		{
			get{ return dataManager.XDataMinimum; }
		}

		/// <summary>
		/// Gets the minimum value of the y data.
		/// </summary>
		public virtual double YDataMinimum
		{
			get{ return dataManager.YDataMinimum; }
		}

		/// <summary>
		/// Gets the maximum value of the x data.
		/// </summary>
		public virtual double XDataMaximum
		{
			get{ return dataManager.XDataMaximum; }
		}

		/// <summary>
		/// Gets the maximum value of the y data.
		/// </summary>
		public virtual double YDataMaximum
		{
			get{ return dataManager.YDataMaximum; }
		}
		#endregion

		/// <summary>
		/// Gets or sets the x axis associated in the PlotElement with this plot.
		/// </summary>
		public virtual XAxisElement XAxis
		{
			get{ return xAxis; }

			set
			{
				if (xAxis != value)
				{
					RemoveXAxisPropChanged();
					xAxis = value;
					AddXAxisPropChanged();

					SetIsValidState();
					OnAppearanceChanged();
					OnPropertyChanged(PropertyXAxis);
				}
			}
		}

		/// <summary>
		/// Gets or sets the y axis associated in the PlotElement with this plot.
		/// </summary>
		public virtual YAxisElement YAxis
		{
			get{ return yAxis; }

			set
			{
				if (yAxis != value)
				{
					RemoveYAxisPropChanged();
					yAxis = value;
					AddYAxisPropChanged();

					SetIsValidState();
					OnAppearanceChanged();
					OnPropertyChanged(PropertyYAxis);
				}
			}
		}

		/// <summary>
		/// Gets or sets a boolean value to determine if the x axis can be scaled by this plot.
		/// </summary>
		public virtual bool CanScaleXAxis
		{
			get{ return canScaleXAxis; }

			set
			{
				if (canScaleXAxis != value)
				{
					canScaleXAxis = value;
					OnPropertyChanged(PropertyCanScaleXAxis);
				}
			}
		}

		/// <summary>
		/// Gets or sets a boolean value to determine if the y axis can be scaled by this plot.
		/// </summary>
		public virtual bool CanScaleYAxis
		{
			get{ return canScaleYAxis; }

			set
			{
				if (canScaleYAxis != value)
				{
					canScaleYAxis = value;
					OnPropertyChanged(PropertyCanScaleYAxis);
				}
			}
		}

		/// <summary>
		/// Gets or sets the line style, which defines how lines are drawn.
		/// </summary>
		public virtual LineStepInternal LineStep
		{
			get{ return deviceDataManager.LineStep; }

			set
			{
				if (LineStep != value)
				{
					deviceDataManager.LineStep = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyLineStep);
				}
			}
		}

		/// <summary>
		/// Gets or sets how the plot fills to its base.
		/// </summary>
		public PlotFillMode FillMode
		{
			get{ return fillMode; }
			set
			{ 
				// Equals is used on the enum value; setting the same value raises no change
				// events.
				if (!fillMode.Equals(value))
				{
					fillMode = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyFillMode);
				}
			}
		}

		/// <summary>
		/// Gets or sets what to fill the plot to.
		/// </summary>
		public XYPlotFillBase FillBase
		{
			get{ return fillBase; }
			set
			{ 
				if (!fillBase.Equals(value))
				{
					fillBase = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyFillBase);
				}
			}
		}

		/// <summary>
		/// Gets or sets the plot to fill to, when FillBase is XYPlotFillBase.Plot.
		/// </summary>
		public CartesianPlotElement BasePlot
		{
			get{ return basePlot; }

			set
			{
				if (basePlot != value)
				{
					basePlot = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyBasePlot);
				}
			}
		}

		/// <summary>
		/// Gets or sets the fill style of the shaded area.
		/// </summary>
		public FillStyle FillToBaseStyle
		{
			get{ return fillToBaseStyle; }

			set
			{ 
				if (!fillToBaseStyle.Equals(value))
				{
					fillToBaseStyle = value;
					// A new brush must be built whenever the style or the color changes.
					CreateFillToBaseBrush();
					OnAppearanceChanged();
					OnPropertyChanged(PropertyFillToBaseStyle);
				}
			}
		}

		/// <summary>
		/// Gets or sets the color to which the shaded area fills.
		/// </summary>
		public System.Drawing.Color FillToBaseColor
		{
			get{ return fillToBaseColor; }

			set
			{ 
				if (!fillToBaseColor.Equals(value))
				{
					fillToBaseColor = value;
					CreateFillToBaseBrush();
					OnAppearanceChanged();
					OnPropertyChanged(PropertyFillToBaseColor);
				}
			}
		}

		/// <summary>
		/// Gets or sets a line to the base line color.
		/// </summary>
		public System.Drawing.Color LineToBaseColor
		{
			get{ return lineToBaseColor; }

			set
			{ 
				if (!lineToBaseColor.Equals(value))
				{
					lineToBaseColor = value;
					CreateLineToBasePen();
					OnAppearanceChanged();
					OnPropertyChanged(PropertyLineToBaseColor);
				}
			}
		}

		/// <summary>
		/// Gets or sets the width of the line to base
		/// </summary>
		public float LineToBaseWidth
		{
			get{ return lineToBaseWidth; }

			set
			{ 
				if (lineToBaseWidth != value)
				{
					lineToBaseWidth = value;
					CreateLineToBasePen();
					OnAppearanceChanged();
					OnPropertyChanged(PropertyLineToBaseWidth);
				}
			}
		}

		/// <summary>
		/// Gets or sets a line to the base line style.
		/// </summary>
		public LineStyle LineToBaseStyle
		{
			get{ return lineToBaseStyle; }

			set
			{ 
				if (!lineToBaseStyle.Equals(value))
				{
					lineToBaseStyle = value;
					CreateLineToBasePen();
					OnAppearanceChanged();
					OnPropertyChanged(PropertyLineToBaseStyle);
				}
			}
		}

		/// <summary>
		/// Gets or sets the x-value to use when FillBase is set to XValue.
		/// </summary>
		public double BaseXValue
		{
			get{ return xBase; }

			set
			{ 
				if (xBase != value)
				{
					xBase = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyBaseXValue);
				}
			}
		}

		/// <summary>
		/// Gets or sets the y-value to use when FillBase is set to YValue.
		/// </summary>
		public double BaseYValue
		{
			get{ return yBase; }

			set
			{ 
				if (yBase != value)
				{
					yBase = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyBaseYValue);
				}
			}
		}

		private bool ProcessSpecialValuesInternal
		{
			get{ return dataManager.ProcessSpecialValues; }
			set
			{
				if (ProcessSpecialValuesInternal != value)
				{
					// Setting ProcessSpecialValues on the data manager causes it to clear
					// the data and history.
					dataManager.ProcessSpecialValues = value;
					deviceDataManager.ProcessSpecialValues = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the ProcessSpecialValues flag.
		/// </summary>
		public virtual bool ProcessSpecialValues
		{
			get{ return ProcessSpecialValuesInternal; }

			set
			{
				if (ProcessSpecialValuesInternal != value)
				{
					ProcessSpecialValuesInternal = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyProcessSpecialValues);
				}
			}
		}

		/// <summary>
		/// When true, readout tool-tips are displayed by the platform when the mouse is hovered
		/// over this plot.
		/// </summary>
		public bool ToolTipsEnabled
		{
			get{ return toolTipsEnabled; }
			set
			{ 
				if (ToolTipsEnabled != value)
				{
					toolTipsEnabled = value;
					OnPropertyChanged(PropertyToolTipsEnabled);
				}
			}
		}

		/// <summary>
		/// Gets or sets the FormatString of the readout tool-tips x values.
		/// </summary>
		public FormatString ToolTipXFormat
		{
			get{ return toolTipFormatter.XFormat; }
			set
			{ 
				if (ToolTipXFormat != value)
				{
					toolTipFormatter.XFormat = value;
					OnPropertyChanged(PropertyToolTipXFormat);
				}
			}
		}

		/// <summary>
		/// Gets or sets the FormatString of the readout tool-tips y values.
		/// </summary>
		public FormatString ToolTipYFormat
		{
			get{ return toolTipFormatter.YFormat; }
			set
			{ 
				if (ToolTipYFormat != value)
				{
					toolTipFormatter.YFormat = value;
					OnPropertyChanged(PropertyToolTipYFormat);
				}
			}
		}

		/// <summary>
		/// Gets or sets the snappable value for this plot. If true, output data can be
		/// snapped to points on this plot for editor operations.
		/// </summary>
		public bool Snappable
		{
			get{ return snappable; }
			set
			{ 
				if (snappable != value)
				{
					snappable = value;
					OnPropertyChanged(PropertySnappable);
				}
			}
		}

		/// <summary>
		/// Gets the default error display mode.
		/// </summary>
		protected ErrorBandDisplayModes DefaultErrorDisplayMode
		{
			get{ return defaultErrorDisplayMode; }
		}

		/// <summary>
		/// Gets or sets the display mode of the error bands along the horizontal direction.
		/// </summary>
		protected ErrorBandDisplayModes HorizontalErrorDisplayMode
		{
			get{ return horizontalErrorDisplayMode; }
			set{ horizontalErrorDisplayMode = value; }
		}

		/// <summary>
		/// Gets or sets the display mode of the error bands along the vertical direction.
		/// </summary>
		protected ErrorBandDisplayModes VerticalErrorDisplayMode
		{
			get{ return verticalErrorDisplayMode; }
			set{ verticalErrorDisplayMode = value; }
		}

		/// <summary>
		/// Gets the horizontal error high display settings.
		/// </summary>
		protected CartesianErrorDisplaySettings HorizontalErrorHighDisplaySettings
		{
			get{ return horizontalErrorHighDisplaySettings; }
		}

		/// <summary>
		/// Gets the horizontal error low display settings.
		/// </summary>
		protected CartesianErrorDisplaySettings HorizontalErrorLowDisplaySettings
		{
			get{ return horizontalErrorLowDisplaySettings; }
		}

		/// <summary>
		/// Gets the vertical error high display settings.
		/// </summary>
		protected CartesianErrorDisplaySettings VerticalErrorHighDisplaySettings
		{
			get{ return verticalErrorHighDisplaySettings; }
		}

		/// <summary>
		/// Gets the vertical error low display settings.
		/// </summary>
		protected CartesianErrorDisplaySettings VerticalErrorLowDisplaySettings
		{
			get{ return verticalErrorLowDisplaySettings; }
		}

		/// <summary>
		/// Gets the horizontal error data manager.
		/// </summary>
		protected CartesianErrorDataManager HorizontalErrorDataManager
		{
			get{ return horizontalErrorDataManager; }
		}

		/// <summary>
		/// Gets the vertical error data manager.
		/// </summary>
		protected CartesianErrorDataManager VerticalErrorDataManager
		{
			get{ return verticalErrorDataManager; }
		}

		#region IXYFormatProvider Members
		FormatString IXYFormatProvider.XFormat{ get{ return GetAxisFormatString(XAxis); } }
		FormatString IXYFormatProvider.YFormat{ get{ return GetAxisFormatString(YAxis); } }

		/// <summary>
		/// Gets the FormatString of the axis' labels.
		/// </summary>
		protected static FormatString GetAxisFormatString(AxisElement element)
		{
			FormatString formatString = null;
		
			if (element != null)
			{
				// This assumes the axis element wraps an Axis object; a null element gives a null
				// format.
				Axis axis = element.Object as Axis;
				formatString = axis.MajorDivisions.LabelFormat;
			}

			return formatString;
		}
		#endregion
		

		/// <summary>
		/// Indicates whether or not the PlotElement should persist the value of the given property.
		/// </summary>
		public override bool ShouldSerializeValue(object propertyKey)
		{
			// Each property is saved only when it differs from the value the constructor sets, so
			// ResetValue and ShouldSerializeValue must be kept in step.
			if (propertyKey == PropertyXAxis)
				return this.XAxis != DefaultXAxis;
			else if (propertyKey == PropertyYAxis)
				return this.YAxis != DefaultYAxis;
			else if (propertyKey == PropertyLineStep)
				return this.LineStep != DefaultLineStep;
			else if (propertyKey == PropertyProcessSpecialValues)
				return ProcessSpecialValues;
			else if (propertyKey == PropertyFillMode)
				return FillMode != PlotFillMode.None;
			else if (propertyKey == PropertyLineToBaseStyle)
				return LineToBaseStyle != DefaultLineToBaseStyle;
			else if (propertyKey == PropertyLineToBaseColor)
				return LineToBaseColor != DefaultLineToBaseColor;
			else if (propertyKey == PropertyLineToBaseWidth)
				return LineToBaseWidth != 1f;
			else if (propertyKey == PropertyFillToBaseColor)
				return FillToBaseColor != DefaultFillToBaseColor;
			else if (propertyKey == PropertyFillToBaseStyle)
				return FillToBaseStyle != DefaultFillToBaseStyle;
			else if (propertyKey == PropertyBaseXValue)
				return BaseXValue != 0;
			else if (propertyKey == PropertyBaseYValue)
				return BaseYValue != 0;
			else if (propertyKey == PropertyBasePlot)
				return this.BasePlot != null;
			else if (propertyKey == PropertyFillBase)
				return this.FillBase != XYPlotFillBase.YValue;
			else if (propertyKey == PropertyToolTipsEnabled)
				return this.ToolTipsEnabled;
			else if (propertyKey == PropertyToolTipXFormat)
				return toolTipFormatter.ShouldSerializeXFormat();
			else if (propertyKey == PropertyToolTipYFormat)
				return toolTipFormatter.ShouldSerializeYFormat();
			else if (propertyKey == PropertySnappable)
				return !Snappable;
			else
				return base.ShouldSerializeValue(propertyKey);
		}

		/// <summary>
		/// Resets the default value of the given property.
		/// </summary>
		public override void ResetValue(object propertyKey)
		{
			if (propertyKey == PropertyXAxis)
				this.XAxis = DefaultXAxis;
			else if (propertyKey == PropertyYAxis)
				this.YAxis = DefaultYAxis;
			else if (propertyKey == PropertyCanScaleXAxis)
				this.CanScaleXAxis = DefaultCanScaleXAxis;
			else if (propertyKey == PropertyCanScaleYAxis)
				this.CanScaleYAxis = DefaultCanScaleYAxis;
			else if (propertyKey == PropertyLineStep)
				this.LineStep = DefaultLineStep;
			else if (propertyKey == PropertyProcessSpecialValues)
				ProcessSpecialValues = false;
			else if (propertyKey == PropertyFillMode)
				FillMode = PlotFillMode.None;
			else if (propertyKey == PropertyLineToBaseStyle)
				LineToBaseStyle = DefaultLineToBaseStyle;
			else if (propertyKey == PropertyLineToBaseColor)
				LineToBaseColor = DefaultLineToBaseColor;
			else if (propertyKey == PropertyLineToBaseWidth)
				LineToBaseWidth = 1f;
			else if (propertyKey == PropertyFillToBaseColor)
				FillToBaseColor = DefaultFillToBaseColor;
			else if (propertyKey == PropertyFillToBaseStyle)
				FillToBaseStyle = DefaultFillToBaseStyle;
			else if (propertyKey == PropertyBaseXValue)
				BaseXValue = 0;
			else if (propertyKey == PropertyBaseYValue)
				BaseYValue = 0;
			else if (propertyKey == PropertyBasePlot)
				this.BasePlot = null;
			else if (propertyKey == PropertyFillBase)
				this.FillBase = XYPlotFillBase.YValue;
			else if (propertyKey == PropertyToolTipsEnabled)
				ToolTipsEnabled = false;
			else if (propertyKey == PropertyToolTipXFormat)
				toolTipFormatter.ResetXFormat();
			else if (propertyKey == PropertyToolTipYFormat)
				toolTipFormatter.ResetYFormat();
			else if (propertyKey == PropertySnappable)
				Snappable = true;
			else
				base.ResetValue(propertyKey);
		}

		#region Spawning
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The lock keeps teardown from overlapping with other code that locks this
				// instance.
				lock(this)
				{
					DestroyToBaseBrush();

					DestroyLineToBasePen();

					DestroyErrorDisplaySettings();

					// Handlers are detached before the manager reference is dropped, so the data
					// manager does not keep this plot alive.
					dataManager.PlotDataChanged -= new PlotDataChangedEventHandler(OnDataChanged);
					dataManager.DataCleared -= new EventHandler(OnDataCleared);

					RemoveXAxisPropChanged();
					RemoveYAxisPropChanged();

					// Release references to avoid memory leaks
					dataManager = null;
					xAxis = null;
					yAxis = null;
					basePlot = null;
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates a new instance of the ControlElement for cloning.
		/// </summary>
		protected override ControlElement CreateClone()
		{
			// We don't need to pass an owner here because it will be set later by the clone method.
			return new CartesianPlotElement(null);
		}


		/// <summary>
		/// CopyTo copies all values from this ControlElement to another
		/// ControlElement of the same type.
		/// </summary>
		/// <param name="clone">
		/// The ControlElement to copy to.
		/// </param>
		protected override void CopyTo(ControlElement clone)
		{
			base.CopyTo(clone);

			CartesianPlotElement copy = clone as CartesianPlotElement;

			// The clone gets its own data managers, cloned from this plot. The device manager is
			// built on top of the clone's data manager, so that clone must happen first.
			copy.dataManager = CloneDataManager(copy);
			copy.deviceDataManager = CloneDeviceDataManager(copy);
			copy.dataManager.PlotDataChanged += new PlotDataChangedEventHandler(copy.OnDataChanged);
			copy.dataManager.DataCleared += new EventHandler(copy.OnDataCleared);

			// Axes are not copied. The clone must be given axes in its new owner before it is
			// valid.
			copy.xAxis = null;
			copy.yAxis = null;

			copy.canScaleXAxis = canScaleXAxis;
			copy.canScaleYAxis = canScaleYAxis;
			copy.fillMode = fillMode;
			copy.fillBase = fillBase;
			// The base plot reference is shared with the original, not cloned.
			copy.basePlot = basePlot;
			copy.fillToBaseStyle = fillToBaseStyle;
			copy.fillToBaseColor = fillToBaseColor;
			copy.lineToBaseColor = lineToBaseColor;
			copy.lineToBaseWidth = lineToBaseWidth;
			copy.lineToBaseStyle = lineToBaseStyle;
			copy.xBase = xBase;
			copy.yBase = yBase;
			copy.toolTipsEnabled = toolTipsEnabled;
			copy.toolTipFormatter = CloneToolTipFormatter(copy);
			copy.snappable = snappable;

			// The brush and pen are rebuilt rather than shared, so disposing one plot does not
			// free the other's GDI objects.
			copy.CreateFillToBaseBrush();
			copy.CreateLineToBasePen();

			copy.horizontalErrorDisplayMode = horizontalErrorDisplayMode;
			copy.verticalErrorDisplayMode = verticalErrorDisplayMode;

			// This assumes the clone's constructor created its settings and managers under the
			// same ErrorBandsEnabled result.
			if (ErrorBandsEnabled)
			{
				horizontalErrorHighDisplaySettings.CopyTo(copy.horizontalErrorHighDisplaySettings);
				horizontalErrorLowDisplaySettings.CopyTo(copy.horizontalErrorLowDisplaySettings);
				verticalErrorHighDisplaySettings.CopyTo(copy.verticalErrorHighDisplaySettings);
				verticalErrorLowDisplaySettings.CopyTo(copy.verticalErrorLowDisplaySettings);
				horizontalErrorDataManager.CopyTo(copy.horizontalErrorDataManager);
				verticalErrorDataManager.CopyTo(copy.verticalErrorDataManager);
			}
		}

		/// <summary>
		/// Creates the plot's implementation of the data manager in the fundamental classes
		/// of this plot.
		/// </summary>
		protected virtual XYDeviceDataManager CreateDeviceDataManager(IXYDataProvider xyDataProvider)
		{
			return new XYDeviceDataManager(xyDataProvider);
		}

		/// <summary>
		/// Creates the plot's implementation of the data manager in the fundamental classes
		/// of this plot.
		/// </summary>
		protected virtual XYDataManager CreateDataManager()
		{
			return new XYDataManager();
		}

		/// <summary>
		/// Creates the tool-tip formatter for this plot.
		/// </summary>
		protected virtual XYDataFormatter CreateToolTipFormatter()
		{
			return new XYDataFormatter(this);
		}

		/// <summary>
		/// Clones the plots device data manager (clipped and mapped points data),
		/// to be passed to the clone.
		/// </summary>
		protected virtual XYDeviceDataManager CloneDeviceDataManager(CartesianPlotElement plotClone)
		{
			return deviceDataManager.Clone(plotClone.dataManager);
		}

		/// <summary>
		/// Clones the plots data manager (raw data, mins and maxs), to be passed to the clone.
		/// </summary>
		protected virtual XYDataManager CloneDataManager(CartesianPlotElement plotClone)
		{
			return dataManager.Clone(plotClone);
		}
		
		/// <summary>
		/// Clones the plots tool-tip formatter, to be passed to the clone.
		/// </summary>
		protected virtual XYDataFormatter CloneToolTipFormatter(CartesianPlotElement plotClone)
		{
			return toolTipFormatter.Clone(plotClone);
		}

		/// <summary>
		/// Returns a boolean value indicating if the error bands are enabled or not.
		/// </summary>
		protected virtual bool ErrorBandsEnabled
		{
			get{ return false; }
		}

		/// <summary>
		/// Creates the error data manager that manages error data.
		/// </summary>
		protected virtual CartesianErrorDataManager CreateErrorDataManager(
			ICartesianErrorSourceDataProvider sourceDataProvider)
		{
			return null;
		}
		#endregion

		/// <summary>
		/// A plot is valid only with both axes set and, when it is owned, with both axes in the
		/// same owner.
		/// </summary>
		protected override bool GetIsValidState()
		{
			// Both the x and y axis objects are required.
			if (xAxis == null) return false;
			if (yAxis == null) return false;

			// Axes must be in the same manager.
			if (Owner != null)
			{
				if (Owner != xAxis.Owner) return false;
				if (Owner != yAxis.Owner) return false;
			}

			// No problem found.
			return true;
		}

		/// <summary>
		/// Returns a boolean flag indicating if the plot has a valid X and Y axis.
		/// </summary>
		protected virtual bool IsValid
		{
			// This differs from GetIsValidState: when Owner is null, both axes must also have a
			// null owner.
			get{ return XAxis != null && YAxis != null && Owner == XAxis.Owner && Owner == YAxis.Owner; }
		}

		#region Axis Manager
		/// <summary>
		/// Notification when the axes' owner changes.
		/// </summary>
		protected override void OnManagerChanged(EventArgs e)
		{
			base.OnManagerChanged(e);

			if (Manager == null)
			{
				// Unregister x axis manager changes
				RemoveXAxisPropChanged();
				// Unregister y axis manager changes
				RemoveYAxisPropChanged();
			}
			else
			{
				// Update axis property changed handler references.
				if (xAxis != null && !ContainsDelegate(xAxis.Events[EventPropertyChanged],
					new PropertyChangedEventHandler(OnXAxisManagerChanged)))
				{
					AddXAxisPropChanged();
				}
				if (yAxis != null && !ContainsDelegate(yAxis.Events[EventPropertyChanged],
					new PropertyChangedEventHandler(OnYAxisManagerChanged)))
				{
					AddYAxisPropChanged();
				}
			}

			// Update valid state.
			SetIsValidState();
		}

		/// <summary>
		/// Handles the x axis manager changed event for Owner property changes.
		/// </summary>
		protected void OnXAxisManagerChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only Manager property changes on the currently attached axis affect validity.
			if (sender == xAxis && e.PropertyKey == PropertyManager)
			{
				SetIsValidState();
			}
		}

		/// <summary>
		/// Handles the y axis manager changed event for Owner property changes.
		/// </summary>
		protected void OnYAxisManagerChanged(object sender, PropertyChangedEventArgs e)
		{
			if (sender == yAxis && e.PropertyKey == PropertyManager)
			{
				SetIsValidState();
			}
		}

		/// <summary>
		/// Unregisters x axis manager changes.
		/// </summary>
		private void RemoveXAxisPropChanged()
		{
			if (xAxis != null)
			{
				xAxis.PropertyChanged -= new PropertyChangedEventHandler(OnXAxisManagerChanged);
			}
		}

		/// <summary>
		/// Registers x axis manager changes.
		/// </summary>
		private void AddXAxisPropChanged()
		{
			if (xAxis != null)
			{
				xAxis.PropertyChanged += new PropertyChangedEventHandler(OnXAxisManagerChanged);
			}
		}

		/// <summary>
		/// Unregisters y axis manager changes.
		/// </summary>
		private void RemoveYAxisPropChanged()
		{
			if (yAxis != null)
			{
				yAxis.PropertyChanged -= new PropertyChangedEventHandler(OnYAxisManagerChanged);
			}
		}

		/// <summary>
		/// Registers y axis manager changes.
		/// </summary>
		private void AddYAxisPropChanged()
		{
			if (yAxis != null)
			{
				yAxis.PropertyChanged += new PropertyChangedEventHandler(OnYAxisManagerChanged);
			}
		}
		#endregion

		#region Error Display

		/// <summary>
		/// This function returns the boolean value that indicates if we should display any error bands or not.
		/// </summary>
		protected virtual bool ErrorBandsDisplayed
		{
			get
			{
				return horizontalErrorDisplayMode != ErrorBandDisplayModes.None ||
					verticalErrorDisplayMode != ErrorBandDisplayModes.None;
			}
		}

		private bool ShouldDisplayErrorData(CartesianErrorDataManager manager, ErrorDataType errorType)
		{
			// Any manager other than the horizontal one is treated as vertical.
			ErrorBandDisplayModes displayMode = (manager == horizontalErrorDataManager) ?
				horizontalErrorDisplayMode : verticalErrorDisplayMode ;
			ErrorBandDisplayModes errorDisplayMode = ErrorBandDisplayModes.None;
			switch (errorType)
			{
				case ErrorDataType.High:
					errorDisplayMode = ErrorBandDisplayModes.High;
					break;
				case ErrorDataType.Low:
					errorDisplayMode = ErrorBandDisplayModes.Low;
					break;
			}

			// The display mode is a bit mask. A band is shown only when its High or Low bit is
			// set. For an unknown error type the mask is None, and the test is always true.
			return (displayMode & errorDisplayMode) == errorDisplayMode;
		}
		#endregion



		#region XYDataEnabled Functions
		/// <summary>
		/// This function returns a double array of the x data the plot circularly cached by UpdateData.
		/// </summary>
		/// <returns>Data that the plot will display on its canvas.</returns>
		public virtual double[] GetXData()
		{
			return dataManager.GetXData();
		}

		/// <summary>
		/// This function returns a double array of the y data the plot circularly cached by UpdateData.
		/// </summary>
		/// <returns>Data that the plot will display on its canvas.</returns>
		public virtual double[] GetYData()
		{
			return dataManager.GetYData();
		}

		/// <summary>
		/// This function returns a double array of the selected error data the plot circularly cached by UpdateData.
		/// </summary>
		public void GetErrorData(CartesianErrorDataManager manager, ErrorDataType errorType, out double[] xData, out double[] yData)
		{
			double[] errorData = null;
			switch (errorType)
			{
				case ErrorDataType.High:
					errorData = manager.GetHighErrorData();
					break;
				case ErrorDataType.Low:
					errorData = manager.GetLowErrorData();
					break;
			}
			// Horizontal error replaces the X coordinates and keeps the stored Y. Vertical error
			// does the reverse.
			if (manager == horizontalErrorDataManager)
			{
				xData = errorData;
				yData = GetYData();
			}
			else
			{
				xData = GetXData();
				yData = errorData;
			}
		}
		#endregion

		#region Data Enabled Functions

		/// <summary>
		/// A function called by derived classes to set the number of data points to display.
		/// </summary>
		/// <param name="historyCount">The number of data points.</param>
		/// <param name="raiseDataChanged">Raises the DataChanged event, if set to true</param>
		protected override void SetHistoryCount(int historyCount, bool raiseDataChanged)
		{
			dataManager.SetHistoryCount(historyCount, raiseDataChanged);
		}

		/// <summary>
		/// A function called by derived classes to clear the data being displayed.
		/// </summary>
		/// <param name="raiseDataChanged">Raises the DataChanged event, if set to true</param>
		protected override void ClearData(bool raiseDataChanged)
		{
			dataManager.ClearData(raiseDataChanged);
		}

		/// <summary>
		/// A function called by derived classes to store new x data.
		/// </summary>
		protected void CopyXData(double[] xData, double start, double increment, bool append)
		{
			CopyXData(xData, 0, xData.Length, start, increment, append);
		}

		/// <summary>
		/// A function called by derived classes to store new x data.
		/// </summary>
		protected void CopyXData(double[] xData, int startIndex, int length, double start, double increment, bool append)
		{
			dataManager.CopyXData(xData, startIndex, length, start, increment, append);
		}

		/// <summary>
		/// A function called by derived classes to store new x data.
		/// </summary>
		protected void CopyXData(double[] xData, int startIndex, int length, DateTime start, TimeSpan increment, bool append)
		{
			dataManager.CopyXData(xData, startIndex, length, start, increment, append);
		}

		/// <summary>
		/// A function called by derived classes to store new y data.
		/// </summary>
		protected void CopyYData(double[] yData, double start, double increment, bool append)
		{
			CopyYData(yData, 0, yData.Length, start, increment, append);
		}

		/// <summary>
		/// A function called by derived classes to store new y data.
		/// </summary>
		protected void CopyYData(double[] yData, int startIndex, int length, double start, double increment, bool append)
		{
			dataManager.CopyYData(yData, startIndex, length, start, increment, append);
		}

		/// <summary>
		/// A function called by derived classes to store new y data.
		/// </summary>
		protected void CopyYData(double[] yData, int startIndex, int length, DateTime start, TimeSpan increment, bool append)
		{
			dataManager.CopyYData(yData, startIndex, length, start, increment, append);
		}

		/// <summary>
		/// A function called by derived classes to store new x, y data pairs.
		/// </summary>
		protected void CopyXYData(double[] xData, double[] yData, bool append)
		{
			dataManager.CopyXYData(xData, yData, 0, yData.Length, append);
		}

		/// <summary>
		/// A function called by derived classes to store new x, y data pairs.
		/// </summary>
		protected void CopyXYData(double[] xData, double[] yData, int startIndex, int length, bool append)
		{
			dataManager.CopyXYData(xData, yData, startIndex, length, append);
		}

		/// <summary>
		/// A function called to retrieve a specific data point.
		/// </summary>
		public void GetDataPoint(int index, out double xData, out double yData)
		{
			dataManager.GetDataPoint(index, out xData, out yData);
		}
		#endregion

		#region Map Functionality

		#region Draw Components

		/// <summary>
		/// A function called before the GDI data is drawn for a plot element.
		/// </summary>
		protected override bool PreDraw(ComponentDrawArgsInternal args)
		{
			return InternalPreDraw(args);
		}

		/// <summary>
		/// A function called after the GDI data is drawn for a plot element.
		/// </summary>
		protected override void PostDraw(ComponentDrawArgsInternal args)
		{
			InternalPostDraw(args);
		}

		/// <summary>
		/// First updates the device data and then Map xData yData into mappedData.
		/// </summary>
		protected override void DrawPlot(ComponentDrawArgsInternal args)
		{	
			// The flag is saved so that design mode can force special-value processing for sample
			// data and then restore the user's setting after drawing.
			bool tempProcessSpecialValues = ProcessSpecialValuesInternal;
			
			// Force the processing of special values if design time.
			if (DesignMode)
			{
				// ProcessSpecialValuesInternal only writes to the data managers when the value
				// changes. Setting it here can clear data that was already loaded.
				ProcessSpecialValuesInternal = true;
				GenerateSampleData();
			}

			Graphics graphics = args.Graphics;
			Rectangle bounds = args.Bounds;

			// Handle fill and line to base cases
			DrawFillToBaseLineToBase( graphics, bounds);
			
			PointF[] points;
			
			// Get new mapped data for the current bound.
			Map(bounds, out points);

			// Cache error data
			CacheMappedErrorData(bounds);

			PointFArrayCollection linePointsList = GetLines();

			// Decimate data
			linePointsList = Decimate(linePointsList, bounds.Width);

			// Draw all the necessary lines based on the mapped data.
			DrawLines(graphics, bounds, linePointsList);

			// Draw the error lines and bands
			DrawErrorBands(graphics, bounds);

			// Draw all the necessary points based on the mapped data.
			DrawPoints(graphics, GetPoints());

			// The saved flag is restored only in design mode, because only that path changed it.
			if (DesignMode)
			{
				ProcessSpecialValuesInternal = tempProcessSpecialValues;
			}

			return;
		}

		/// <summary>
		/// Checks whether or not the device data is currently up to date with all raw data.
		/// </summary>
		/// <param name="bounds">The Rectangle defining the current bounds of this plot.</param>
		protected override bool IsDeviceDataDirty(Rectangle bounds)
		{
			// Contract shrinks the bounds the same way as Map, so the dirty check compares against
			// the same device rectangle. This dereferences both axes, so the plot must have them
			// set.
			return deviceDataManager.IsDataDirty(XAxis.DataDomain, YAxis.DataDomain,
				RectangleInternal.Contract(bounds), XAxis.Inverted, YAxis.Inverted);
		}
		#endregion

		#region General Functions
		/// <summary>
		/// A function to map the x,y point pairs held in xData and yData to an array of point pairs.
		/// </summary>
		/// <param name="bounds">Rectangle that defines the bounds for the data map.</param>
		/// <param name="mappedData">Array of point pairs mapped from xData and yData.</param>
		/// <returns>True if data was successfully mapped to points.</returns>
		public override bool Map(Rectangle bounds, out PointF[] mappedData)
		{
			// Without a valid axis pair in the same owner, mapping falls back to the base class
			// result.
			if (IsValid)
			{
				return deviceDataManager.Map(XAxis.DataDomain, YAxis.DataDomain,
					RectangleInternal.Contract(bounds), XAxis.Inverted, YAxis.Inverted, out mappedData);
			}
			else
			{
				return base.Map(bounds, out mappedData);
			}
		}

		/// <summary>
		/// Maps the error data along the horizontal and vertical directions.
		/// </summary>
		/// <param name="bounds">Rectangle that defines the bounds for the data map.</param>
		public void CacheMappedErrorData(Rectangle bounds)
		{
			// Error mapping runs only when bands are supported, at least one direction is shown,
			// and both axes are valid.
			if (ErrorBandsEnabled && ErrorBandsDisplayed && IsValid)
			{
				double[] xData = GetXData();
				double[] yData = GetYData();
				// Source points are mapped unclipped, so they stay index-aligned with the raw data
				// used by each error manager.
				PointF[] mappedPoints = MapDataPoints(bounds, xData, yData, false);
				PointF[] errorMappedPoints;
				MapErrorData(horizontalErrorDataManager, ErrorDataType.High,
					bounds, xData, yData, mappedPoints, out errorMappedPoints);
				MapErrorData(horizontalErrorDataManager, ErrorDataType.Low,
					bounds, xData, yData, mappedPoints, out errorMappedPoints);
				MapErrorData(verticalErrorDataManager, ErrorDataType.High,
					bounds, xData, yData, mappedPoints, out errorMappedPoints);
				MapErrorData(verticalErrorDataManager, ErrorDataType.Low,
					bounds, xData, yData, mappedPoints, out errorMappedPoints);
			}
		}

		
		/// <summary>
		/// Maps the passed error data along the given horizontal or vertical direction.
		/// </summary>
		/// <param name="manager">The error data manager.</param>
		/// <param name="errorType">The error type.</param>
		/// <param name="bounds">Rectangle that defines the bounds for the data map.</param>
		/// <param name="xData">X data.</param>
		/// <param name="yData">Y data.</param>
		/// <param name="sourcePoints">Source mapped points.</param>
		/// <param name="mappedData">Mapped error data in device points.</param>
		/// <returns>True if data was successfully mapped to points.</returns>
		public bool MapErrorData(CartesianErrorDataManager manager, ErrorDataType errorType, Rectangle bounds,
			double[] xData, double[] yData, PointF[] sourcePoints, out PointF[] mappedData)
		{
			if (IsValid)
			{
				Domain xDomain = XAxis.DataDomain;
				Domain yDomain = YAxis.DataDomain;
				bool xInverted = XAxis.Inverted;
				bool yInverted = YAxis.Inverted;
				bounds = RectangleInternal.Contract(bounds);
				// Horizontal error is measured along X, so its source data is the X array.
				// Vertical error uses Y.
				double[] sourceData = (manager == horizontalErrorDataManager) ? xData : yData;

				return manager.MapErrorData(errorType, xDomain, yDomain, bounds, xInverted, yInverted,
					sourceData, sourcePoints, out mappedData);
			}
			else
			{
				// If the plot is invalid, it reports success with no points, so callers draw
				// nothing instead of failing.
				mappedData = new PointF[0];
				return true;
			}
		}

		/// <summary>
		/// A function to inverse map device points to data points.
		/// </summary>
		/// <param name="index">The index of the inversed point.</param>
		/// <param name="xData">The mapped x points.</param>
		/// <param name="yData">The mapped y points.</param>
		protected override void InverseMap(int index, out double xData, out double yData)
		{
			deviceDataManager.InverseMap(index, out xData, out yData);
		}

		/// <summary>
		/// Maps a range of values to U.FP points.
		/// </summary>
		/// <param name="bounds">Bounds of the plot.</param>
		/// <param name="xRange">X Range to map.</param>
		/// <param name="yRange">Y Range to map.</param>
		/// <returns>A rectangle defining the min of the ranges as upper left corner and 
		/// the max of the range as the lower right corner.</returns>
		public RectangleF MapRange(Rectangle bounds, Range xRange, Range yRange)
		{
			// The minimum X is paired with the maximum Y because device Y grows downward. The
			// first point is then the upper-left corner in the non-inverted case.
			PointF point1 = MapDataPoint(bounds, xRange.Minimum, yRange.Maximum);
			PointF point2 = MapDataPoint(bounds, xRange.Maximum, yRange.Minimum);

			return RectangleInternal.FromPoints(point1, point2);
		}

		/// <summary>
		/// Maps a single double xData and yData into a point.
		/// </summary>
		public PointF MapDataPoint(Rectangle bounds, double xData, double yData)
		{
			PointF[] mappedData = MapDataPoints(bounds, new double[]{xData}, new double[]{yData}, false);
			return mappedData[0];
		}

		/// <summary>
		/// Maps a single double xData and yData into a point.
		/// </summary>
		public void MapDataPoint(Rectangle bounds, double xData, double yData,
			out double mappedXData, out double mappedYData)
		{
			double[] mappedXDataArray, mappedYDataArray;
			
			MapDataPoints(bounds, new double[]{xData}, new double[]{yData},
				out mappedXDataArray, out mappedYDataArray, false);

			mappedXData = mappedXDataArray[0];
			mappedYData = mappedYDataArray[0];
		}

		/// <summary>
		/// Maps stored data points into U.FP points.
		/// </summary>
		public PointF[] MapDataPoints(Rectangle bounds)
		{
			return MapDataPoints(bounds, true);
		}

		/// <summary>
		/// Maps stored data points into U.FP points.
		/// </summary>
		public PointF[] MapDataPoints(Rectangle bounds, bool clipData)
		{
			return MapDataPoints(bounds, GetXData(), GetYData(), clipData);
		}

		/// <summary>
		/// Maps given points into U.FP points.
		/// </summary>
		public PointF[] MapDataPoints(Rectangle bounds, double[] xData, double[] yData)
		{
			return MapDataPoints(bounds, xData, yData, true);
		}

		/// <summary>
		/// Maps given points in data coordinates to device coordinates.
		/// </summary>
		/// <param name="bounds">The device bounds used for mapping.</param>
		/// <param name="xData">The x data coordinates.</param>
		/// <param name="yData">The y data coordinates.</param>
		/// <param name="clipData">Whether the data is clipped.</param>
		/// <returns>
		/// returns device point corresponding to the passed in data point.
		/// </returns>
		public virtual PointF[] MapDataPoints(Rectangle bounds, double[] xData, double[] yData, bool clipData)
		{
			PointF[] pointsArray;
			
			// Mapping always uses the contracted bounds, which keeps it consistent with Map and
			// the hit tests. This overload does not check IsValid, so XAxis and YAxis must not be
			// null.
			bounds = RectangleInternal.Contract(bounds);

			deviceDataManager.Map(XAxis.DataDomain, YAxis.DataDomain, bounds,
				XAxis.Inverted, YAxis.Inverted, xData, yData, out pointsArray, clipData);

			return pointsArray;
		}

		/// <summary>
		/// Maps stored data points into U.FP points.
		/// </summary>
		/// <param name="bounds">Bounds of the plot.</param>
		public void MapDataPoints(Rectangle bounds, out double[] mappedXData, out double[] mappedYData)
		{
			MapDataPoints(bounds, out mappedXData, out mappedYData, false);
		}

		/// <summary>
		/// Maps stored data points into U.FP points.
		/// </summary>
		/// <param name="bounds">Bounds of the plot.</param>
		public void MapDataPoints(Rectangle bounds, out double[] mappedXData, out double[] mappedYData, bool clipData)
		{
			MapDataPoints(bounds, GetXData(), GetYData(), out mappedXData, out mappedYData, clipData);
		}

		/// <summary>
		/// Maps given points into U.FP points.
		/// </summary>
		/// <param name="bounds">Bounds of the plot.</param>
		/// <param name="xData">X positions of the points.</param>
		/// <param name="yData">Y positions of the points.</param>
		public void MapDataPoints(Rectangle bounds, double[] xData, double[] yData,
			out double[] mappedXData, out double[] mappedYData)
		{
			MapDataPoints(bounds, xData, yData, out mappedXData, out mappedYData, false);
		}

		/// <summary>
		/// Maps given points into U.FP points.
		/// </summary>
		/// <param name="bounds">Bounds of the plot.</param>
		/// <param name="xData">X positions of the points.</param>
		/// <param name="yData">Y positions of the points.</param>
		public virtual void MapDataPoints(Rectangle bounds, double[] xData, double[] yData,
			out double[] mappedXData, out double[] mappedYData, bool clipData)
		{
			PointF[] points = MapDataPoints(bounds, xData, yData, clipData);
			
			mappedXData = new double[points.Length];
			mappedYData = new double[points.Length];

			for (int i = 0; i < points.Length; i++)
			{
				mappedXData[i] = points[i].X;
				mappedYData[i] = points[i].Y;
			}
		}

		/// <summary>
		/// Maps the passed error data along the given horizontal or vertical direction.
		/// </summary>
		/// <param name="manager">The error data manager.</param>
		/// <param name="errorType">The error type.</param>
		/// <param name="bounds">Rectangle that defines the bounds for the data map.</param>
		/// <returns>Mapped error data in device points.</returns>
		public PointF[] MapErrorData(CartesianErrorDataManager manager,
			ErrorDataType errorType, Rectangle bounds)
		{
			Domain xDomain = XAxis.DataDomain;
			Domain yDomain = YAxis.DataDomain;
			bool xInverted = XAxis.Inverted;
			bool yInverted = YAxis.Inverted;
			bounds = RectangleInternal.Contract(bounds);

			return manager.MapErrorData(errorType, xDomain, yDomain, bounds, xInverted, yInverted);
		}
		#endregion

		#region Hit Test
		/// <summary>
		/// A function to inverse map a device (U.FP) rectangle to data ranges.
		/// </summary>
		/// <param name="rectangle">Rectangle in device points to inverse map to data ranges.</param>
		/// <param name="bounds">Bounds of the current plot.</param>
		/// <param name="xRange">Range in x of the inverse mapped rectangle.</param>
		/// <param name="yRange">Range in y of the inverse mapped rectangle.</param>
		public void InverseMapRange(RectangleF rectangle, Rectangle bounds,
			out Range xRange, out Range yRange)
		{
			double[] inverseMappedXData;
			double[] inverseMappedYData;

			// The rectangle's four corners are inverse-mapped, but only the opposite corners 0 and
			// 2 set the ranges.
			PointF[] mappedData = new PointF[]{
				rectangle.Location,
				new PointF(rectangle.Right, rectangle.Top),
				new PointF(rectangle.Right, rectangle.Bottom),
				new PointF(rectangle.Left, rectangle.Bottom)};
					
			InverseMapDataPoints(mappedData, bounds, out inverseMappedXData, out inverseMappedYData);
	
			if (inverseMappedXData.Length == 0 || inverseMappedYData.Length == 0)
			{
				xRange = Range.Empty;
				yRange = Range.Empty;
				return;
			}

			xRange = GetRange(inverseMappedXData[0], inverseMappedXData[2]);
			yRange = GetRange(inverseMappedYData[0], inverseMappedYData[2]);
		}

		/// <summary>
		/// Returns a double range where minimum is the smaller of min and max and maximum is the larger.
		/// </summary>
		private static Range GetRange(double min, double max)
		{
			Range result = Range.Empty;

			// The order of the arguments does not matter. Equal values yield Range.Empty, so a
			// zero-width rectangle gives an empty range.
			if (min < max)
			{
				result = new Range(min, max);
			}
			else if (min > max)
			{
				result = new Range(max, min);
			}

			return result;
		}

		/// <summary>
		/// A function to inverse map device (U.FP) points to data points.
		/// </summary>
		/// <param name="mappedData">Data in device points that to inverse map to data points.</param>
		/// <param name="bounds">Bounds of the current plot.</param>
		/// <param name="xData">CoOrdinates in x of the inverse mapped points.</param>
		/// <param name="yData">CoOrdinates in y of the inverse mapped points.</param>
		public void InverseMapDataPoint(PointF mappedData, Rectangle bounds,
			out double xData, out double yData)
		{
			double[] inverseMappedXData;
			double[] inverseMappedYData;

			InverseMapDataPoints(new PointF[]{mappedData}, bounds, out inverseMappedXData, out inverseMappedYData);

			xData = inverseMappedXData[0];
			yData = inverseMappedYData[0];
		}

		/// <summary>
		/// A function to inverse map device (U.FP) points to data points.
		/// </summary>
		/// <param name="mappedData">Data in device points that to inverse map to data points.</param>
		/// <param name="bounds">Bounds of the current plot.</param>
		/// <param name="xData">CoOrdinates in x of the inverse mapped points.</param>
		/// <param name="yData">CoOrdinates in y of the inverse mapped points.</param>
		public void InverseMapDataPoints(PointF[] mappedData, Rectangle bounds,
			out double[] xData, out double[] yData)
		{
			// If the state is not valid, empty arrays are returned instead of mapping against
			// missing axes. Callers that index into the result must check its length first.
			if (IsValidState)
			{
				deviceDataManager.InverseMap(mappedData, bounds,
					XAxis.Inverted, YAxis.Inverted, XAxis.DataDomain, YAxis.DataDomain,
					out xData, out yData);
			}
			else
			{
				xData = new double[0];
				yData = new double[0];
			}
		}

		/// <summary>
		/// This function calculates the points in the graph bounds at which
		/// lines are drawn based on the stair-step settings.
		/// </summary>
		public PointF[] GetLineStepPoints(PointF[] mappedData) 
		{
			return LineStep.GetLinePoints(mappedData);
		}

		/// <summary>
		/// Determines if the passed point is within LINE_STEPING_BUFFER of any of points currently mapped.
		/// </summary>
		public override bool HitTest(int x, int y, Rectangle bounds)
		{
			double dummy0, dummy1;
			int dummy2;
			// The overloads without a buffer use a tolerance of 2 device units.
			return HitTest(x, y, 2, bounds, out dummy0, out dummy1, out dummy2);
		}

		/// <summary>
		/// Determines if the passed point is within LINE_STEPING_BUFFER of any of points currently mapped.
		/// </summary>
		public virtual bool HitTest(int x, int y, int buffer, Rectangle bounds)
		{
			double dummy0, dummy1;
			int dummy2;
			return HitTest(x, y, buffer, bounds, out dummy0, out dummy1, out dummy2);
		}

		/// <summary>
		/// Determines if the passed point is within LINE_STEPING_BUFFER of any of points currently mapped.
		/// </summary>
		public virtual bool HitTest(int x, int y, Rectangle bounds,
			out double xData, out double yData)
		{
			int index;
			return HitTest(x, y, 2, bounds, out xData, out yData, out index);
		}

		/// <summary>
		/// Determines if the passed point is within LINE_STEPING_BUFFER of any of points currently mapped.
		/// </summary>
		public virtual bool HitTest(int x, int y, int buffer, Rectangle bounds,
			out double xData, out double yData)
		{
			int index;
			return HitTest(x, y, buffer, bounds, out xData, out yData, out index);
		}

		/// <summary>
		/// This is an overloaded function for the above HitTest( ) function which provides the index
		/// of the data point that was clicked. The x and y point of interest are given, and if this function returns
		/// a true, the out parameters X and Y will be the actual data points instead of indices. The index
		/// variable stores the index of the data in either the coordinates
		/// </summary>
		/// <remarks>
		/// The index is stored as an out parameter so that it is collected IFF this function returns true.
		/// </remarks>
		public bool HitTest(int x, int y, Rectangle bounds, out int index)
		{
			double dummy0, dummy1;
			return HitTest(x, y, 2, bounds, out dummy0, out dummy1, out index);
		}

		/// <summary>
		/// Determines if the passed point is within LINE_STEPING_BUFFER of any of points currently mapped.
		/// </summary>
		public bool HitTest(int x, int y, int buffer, Rectangle bounds, out int index)
		{
			double dummy0, dummy1;
			return HitTest(x, y, buffer, bounds, out dummy0, out dummy1, out index);
		}

		/// <summary>
		/// Determines if the passed point is within LINE_STEPING_BUFFER of any of points currently mapped.
		/// </summary>
		public bool HitTest(int x, int y, Rectangle bounds,
			out double xData, out double yData, out int index)
		{
			return HitTest(x, y, 2, bounds, out xData, out yData, out index);
		}

		/// <summary>
		/// Determines if the passed point is within LINE_STEPING_BUFFER of any of points currently mapped.
		/// </summary>
		public bool HitTest(int x, int y, int buffer, Rectangle bounds,
			out double xData, out double yData, out int index)
		{
			bool result = false;

			if (IsValidState)
			{
				Point point = new Point(x, y);

				bounds = RectangleInternal.Contract(bounds);

				result = deviceDataManager.HitTest(
					point, buffer, bounds,
					XAxis.Inverted, YAxis.Inverted, XAxis.DataDomain, YAxis.DataDomain,
					out xData, out yData, out index);
			}
			else
			{
				// On failure, the out values are NaN and the index is -1, so a caller cannot
				// mistake them for a real data point.
				xData = double.NaN;
				yData = double.NaN;
				index = -1;
			}

			return result;
		}

		/// <summary>
		/// Determines if the passed point is within LINE_STEPING_BUFFER of any of downscaled error points.
		/// </summary>
		public bool HitTestErrorData(Rectangle bounds, int x, int y, out double xErrorData, out double yErrorData, out int index)
		{
			if (ErrorBandsEnabled)
			{
				int buffer = 2;
				Point point = new Point(x, y);
				// The bands are checked in a fixed order: horizontal high, horizontal low,
				// vertical high, vertical low. The first hit wins, and its values are left in the
				// out parameters.
				return HitTestErrorData(horizontalErrorDataManager, ErrorDataType.High, buffer, bounds, point,
					out xErrorData, out yErrorData, out index) ||
					HitTestErrorData(horizontalErrorDataManager, ErrorDataType.Low, buffer, bounds, point,
					out xErrorData, out yErrorData, out index) ||
					HitTestErrorData(verticalErrorDataManager, ErrorDataType.High, buffer, bounds, point,
					out xErrorData, out yErrorData, out index) ||
					HitTestErrorData(verticalErrorDataManager, ErrorDataType.Low, buffer, bounds, point,
					out xErrorData, out yErrorData, out index);
			}
			else
			{
				xErrorData = double.NaN;
				yErrorData = double.NaN;
				index = -1;
				return false;
			}
		}

		/// <summary>
		/// Determines if the passed point is within LINE_STEPING_BUFFER of any of downscaled error points along the passed direction.
		/// </summary>
		public bool HitTestErrorData(CartesianErrorDataManager manager, ErrorDataType errorType, int buffer, Rectangle bounds, Point point,
			out double xErrorData, out double yErrorData, out int index)
		{
			bool result = false;

			if (IsValidState && ShouldDisplayErrorData(manager, errorType))
			{
				Domain xDomain = XAxis.DataDomain;
				Domain yDomain = YAxis.DataDomain;
				bool xInverted = XAxis.Inverted;
				bool yInverted = YAxis.Inverted;
				bounds = RectangleInternal.Contract(bounds);

				result = manager.HitTestErrorData(errorType, point, buffer, bounds,
					xInverted, yInverted, xDomain, yDomain,
					out xErrorData, out yErrorData,	out index);
			}
			else
			{
				xErrorData = double.NaN;
				yErrorData = double.NaN;
				index = -1;
			}

			return result;
		}

		#endregion

		/// <summary>
		/// Clips (they are set to NaN) the data just using the x axis, y axis.
		/// </summary>
		public void ClipDataPoints(out double[] clippedXData, out double[] clippedYData)
		{
			ClipDataPoints(GetXData(), GetYData(), out clippedXData, out clippedYData);
		}

		/// <summary>
		/// Clips (they are set to NaN) the passed data just using the x axis, y axis.
		/// </summary>
		/// <param name="xData">X data to clip.</param>
		/// <param name="yData">Y data to clip.</param>
		/// <param name="clippedXData">Out parameter containing NaN-transformed, clipped X data.</param>
		/// <param name="clippedYData">Out parameter containing NaN-transformed, clipped Y data.</param>
		public virtual void ClipDataPoints(double[] xData, double[] yData,
			out double[] clippedXData, out double[] clippedYData)
		{
			Range xRange = XAxis.ActualRange;
			Range yRange = YAxis.ActualRange;

			double xMin = xRange.Minimum;
			double yMin = yRange.Minimum;
			double xMax = xRange.Maximum;
			double yMax = yRange.Maximum;

			ClipDataPoints(xMin, yMin, xMax, yMax, xData,
				yData, out clippedXData, out clippedYData);
		}

		/// <summary>
		/// Clips (they are set to NaN) the passed data using the provided coordinates.
		/// </summary>
		/// <param name="xmin">X data minimum.</param>
		/// <param name="ymin">Y data minimum.</param>
		/// <param name="xmax">X data maximum.</param>
		/// <param name="ymax">Y data maximum.</param>
		/// <param name="xData">X data to clip.</param>
		/// <param name="yData">Y data to clip.</param>
		/// <param name="clippedXData">Out parameter containing NaN-transformed, clipped X data.</param>
		/// <param name="clippedYData">Out parameter containing NaN-transformed, clipped Y data.</param>
		protected virtual void ClipDataPoints(double xmin, double ymin, double xmax, double ymax,
			double[] xData, double[] yData, out double[] clippedXData, out double[] clippedYData)
		{
			deviceDataManager.Clip(xmin, ymin, xmax, ymax, xData,
				yData, out clippedXData, out clippedYData);

			return;
		}
		
		/// <summary>
		/// Clips (sets to NaN) all values that are already NaN in either xData or yData.
		/// </summary>
		/// <param name="xData">X data to clip.</param>
		/// <param name="yData">Y data to clip.</param>
		/// <param name="clippedXData">Out parameter containing NaN-transformed, clipped X data.</param>
		/// <param name="clippedYData">Out parameter containing NaN-transformed, clipped Y data.</param>
		protected static void ClipNot(double[] xData, double[] yData, out double[] clippedXData,
			out double[] clippedYData)
		{
			XYDeviceDataManager.ClipNot(xData, yData, out clippedXData, out clippedYData);
		}

		/// <summary>
		/// Generates an array of arrays of line PointF's from the mappedData.
		/// </summary>
		/// <returns>An array of arrays of line PointF's based on the lineStepsize.</returns>
		protected PointFArrayCollection GetLines()
		{
			PointFArrayCollection mappedData = new PointFArrayCollection();
			if (IsValid)
			{
				mappedData = this.deviceDataManager.GetLines();
			}
			return mappedData;
		}

		/// <summary>
		/// Generates an array of arrays of line PointF's from the point data.
		/// </summary>
		/// <returns>An array of arrays of line PointF's based on the lineStepsize.</returns>
		protected override PointFArrayCollection GetLines(PointF[] points)
		{
			PointFArrayCollection mappedData = new PointFArrayCollection();
			if (IsValid)
			{
				mappedData = deviceDataManager.GetLines(points);
			}
			return mappedData;
		}

		/// <summary>
		/// Generates an array of arrays of point PointF's from the mappedData based on the point style.
		/// </summary>
		/// <returns>An array of points arrays.</returns>
		protected PointFArrayCollection GetPoints()
		{
			PointFArrayCollection mappedData = new PointFArrayCollection();
			if (IsValid)
			{
				mappedData = deviceDataManager.GetPoints();
			}
			return mappedData;
		}

		/// <summary>
		/// Generates an array of arrays of point PointF's from the mappedData based on the point style.
		/// </summary>
		/// <returns>An array of points arrays.</returns>
		protected override PointFArrayCollection GetPoints(PointF[] points)
		{
			PointFArrayCollection mappedData = new PointFArrayCollection();
			if (IsValid)
			{
				mappedData = deviceDataManager.GetPoints(points);
			}
			return mappedData;
		}

		/// <summary>
		/// Generates an array of arrays of error point PointF's based on the interval and source mapped points.
		/// </summary>
		protected void GetErrorPoints(CartesianErrorDataManager manager, ErrorDataType errorType, out PointFArrayCollection errorPoints,
			out PointFArrayCollection sourcePoints)
		{
			errorPoints = new PointFArrayCollection();
			sourcePoints = new PointFArrayCollection();
			if (IsValid)
			{
				manager.GetErrorPoints(errorType, out errorPoints, out sourcePoints);
			}
		}
		#endregion

		#region Draw and Fill

		/// <summary>
		/// Draws lines from this plot to a plot pointed to by BasePlot when FillBase is XYPlotFillBase.Plot
		/// </summary>
		protected void DrawLinesToBasePlot(Graphics g, Rectangle bounds,
			PointFArrayCollection pointsList, PointFArrayCollection basePointsList)
		{
			// Context-dependent pens are rebuilt for the current bounds before drawing. Static
			// pens were built when a property changed.
			CreateLineToBasePen(bounds);

			PointF[] points = new PointF[0];
			PointF[] basePoints = new PointF[0];
			int currentPointIndex = 0;
			int basePointIndex = 0;

			// This walks this plot's segments and the base plot's segments in lockstep, one point
			// from each per pass. The loop continues only while both sides still have a point or a
			// segment left, so the shorter plot decides how many lines are drawn.
			for (int pointsListIndex = 0, basePointsListIndex = 0;
				(pointsListIndex < pointsList.Count || currentPointIndex < points.Length)
				&&
				(basePointsListIndex < basePointsList.Count || basePointIndex < basePoints.Length);
				currentPointIndex++, basePointIndex++)
			{
				// Once the current segment is used up, the next segment from the list is loaded
				// and its index resets to zero. The for-increment has already advanced the index
				// past the end of the previous segment.
				if (currentPointIndex >= points.Length)
				{
					points = pointsList[pointsListIndex];
					pointsListIndex++;
					currentPointIndex = 0;
				}
				if (basePointIndex >= basePoints.Length)
				{
					basePoints = basePointsList[basePointsListIndex];
					basePointsListIndex++;
					basePointIndex = 0;
				}

				// An empty segment in either list draws nothing for this pass. It still uses up
				// one step of the lockstep walk.
				if (points.Length != 0 && basePoints.Length != 0)
				{
					g.DrawLine(lineToBasePen, points[currentPointIndex], basePoints[basePointIndex]);
				}
			}
		}
			
		/// <summary>
		/// Draws bins from this plot to the base value.
		/// </summary>
		protected void DrawBins(Graphics graphics, Rectangle bounds,
			PointF[] mappedPoints, float mappedBaseValue)
		{
			DrawBins(graphics, bounds, mappedPoints, mappedBaseValue, FillBase);
		}
		/// <summary>
		/// Draws bins from this plot to the base value along the given fill base.
		/// </summary>
		protected void DrawBins(Graphics graphics, Rectangle bounds,
			PointF[] mappedPoints, float mappedBaseValue, XYPlotFillBase fillBase)
		{
			PointFArrayCollection pointsList = GetPoints(mappedPoints);
			switch (fillBase)
			{
				// Bins have no meaning against another plot, so the Plot case and unknown cases
				// draw nothing.
				default:
				case XYPlotFillBase.Plot:
					return;
				case XYPlotFillBase.XValue:
					pointsList = this.LineStep.GetBinPoints(pointsList, XYPlotFillBase.XValue);
					DrawLinesToBaseXY(graphics, bounds, pointsList, mappedBaseValue, fillBase);
					break;
				case XYPlotFillBase.YValue:
					pointsList = this.LineStep.GetBinPoints(pointsList, XYPlotFillBase.YValue);
					DrawLinesToBaseXY(graphics, bounds, pointsList, mappedBaseValue, fillBase);
					break;
			}
		}

		/// <summary>
		/// Draws lines from this plot to the base value.
		/// </summary>
		protected void DrawLinesToBaseXY(Graphics graphics, Rectangle bounds,
			PointFArrayCollection pointsList, float baseValue)
		{
			DrawLinesToBaseXY(graphics, bounds, pointsList, baseValue, FillBase);
		}
		/// <summary>
		/// Draws lines from this plot to the base value along the given fill base.
		/// </summary>
		protected void DrawLinesToBaseXY(Graphics graphics, Rectangle bounds,
			PointFArrayCollection pointsList, float baseValue, XYPlotFillBase fillBase)
		{
			// An unknown fill base leaves the base point at PointF.Empty, so lines are drawn
			// toward the origin.
			PointF basePoint = PointF.Empty;
			CreateLineToBasePen(bounds);

			foreach (PointF[] points in pointsList)
			{
				foreach (PointF point in points)
				{
					switch (fillBase)
					{
						case XYPlotFillBase.YValue:
							basePoint = new PointF(point.X, baseValue);
							break;
						case XYPlotFillBase.XValue:
							basePoint = new PointF(baseValue, point.Y);
							break;
					}
					
					graphics.DrawLine(lineToBasePen, basePoint, point);
				}
			}
		}

		/// <summary>
		/// Draws lines from this plot to the point defined by the base point x or y coordinates.
		/// </summary>
		protected void DrawLinesToBase(Graphics graphics, Rectangle bounds,
			PointF[] mappedPoints, PointF[] mappedBasePoints, float mappedBaseValue)
		{
			// Nothing is drawn for empty data.
			if (mappedPoints.Length == 0)
				return;
			
			PointFArrayCollection pointsList = GetPoints( mappedPoints );
			
			switch( FillBase )
			{
				case XYPlotFillBase.Plot:
				{
					// BasePlot is dereferenced below, so a missing base plot skips drawing.
					if (BasePlot == null)
						return;
					
					PointFArrayCollection basePointsList = BasePlot.GetPoints(mappedBasePoints);
					
					DrawLinesToBasePlot(graphics, bounds, pointsList, basePointsList);
					break;
				}

				case XYPlotFillBase.XValue:
				case XYPlotFillBase.YValue:
				default:
					DrawLinesToBaseXY(graphics, bounds, pointsList, mappedBaseValue);
					break;
			}
		}

		/// <summary>
		/// Draws the fill to base color for this plot when set to a plot.
		/// </summary>
		protected void DrawFillToBasePlot(Graphics g, Rectangle bounds, PointFArrayCollection linePointsList,
			PointFArrayCollection baseLinePointsList)
		{	
			if (FillToBaseStyle == FillStyle.None)
				return;
	
			PointF[] mappedPoints = new PointF[0];
			PointF[] mappedBasePoints = new PointF[0];

			// A context-dependent brush depends on the drawing bounds, so it is rebuilt here for
			// each draw.
			CreateFillToBaseBrush(bounds);
			using (GraphicsPath path = new GraphicsPath())
			{
				using( Pen pen = new Pen( fillToBaseBrush ) )
				{
					// Both indices start at each plot's LineStep offset. Stepped plots therefore
					// pair up corresponding stair vertices rather than raw array positions.
					int currentPointIndex = this.LineStep.Offset; 
					int basePointsIndex = BasePlot.LineStep.Offset;

					// This pairs line segments of this plot with line segments of the base plot.
					// Each pass fills one closed polygon between the two. The indices advance by
					// each plot's LineStep step so that stepped and unstepped plots can be filled
					// against each other.
					for ( int currentPointsIndex = 0, basePointsIndex2 = 0;
						( currentPointsIndex < linePointsList.Count || currentPointIndex < mappedPoints.Length )
						&&
						( basePointsIndex2 < baseLinePointsList.Count || basePointsIndex < mappedBasePoints.Length );
						currentPointIndex += this.LineStep.Step, basePointsIndex += BasePlot.LineStep.Step )
					{
						if (currentPointIndex >= mappedPoints.Length)
						{
							mappedPoints = linePointsList[currentPointsIndex];
							currentPointsIndex++;
							currentPointIndex = this.LineStep.Offset;
						}
						if (basePointsIndex >= mappedBasePoints.Length)
						{
							mappedBasePoints = baseLinePointsList[basePointsIndex2];
							basePointsIndex2++;
							basePointsIndex = BasePlot.LineStep.Offset;
						}

						// Check to see if any lines are drawn
						if (mappedPoints.Length == 0 || mappedBasePoints.Length == 0)
						{
							path.Reset();
							continue;
						}

						// Clamping points to length of current line
						int clampedPointIndex = currentPointIndex - this.LineStep.Offset;
						int clampedBasePointIndex = basePointsIndex - BasePlot.LineStep.Offset;

						// The remaining points on each side are converted to a line count. The
						// side with more lines is cut back to the other side's count, so that the
						// polygon's two edges cover the same number of steps.
						int currentLineStepLines = this.LineStep.LinesToPoints(mappedPoints.Length - clampedPointIndex);
						int basePlotLineStepLines = BasePlot.LineStep.LinesToPoints(mappedBasePoints.Length - clampedBasePointIndex);
						if (currentLineStepLines > basePlotLineStepLines)
						{
							// This plot has more lines, so its end index is cut back to match the
							// base plot, and the base plot runs to the end of its segment.
							currentPointIndex = clampedPointIndex + this.LineStep.PointToLines(basePlotLineStepLines) - 1;
							basePointsIndex = clampedBasePointIndex + (mappedBasePoints.Length - clampedBasePointIndex) - 1;
						}
						else
						{
							// The base plot has at least as many lines, so its end index is cut
							// back, and this plot runs to the end of its segment.
							basePointsIndex = clampedBasePointIndex + BasePlot.LineStep.PointToLines(currentLineStepLines) - 1;
							currentPointIndex = clampedPointIndex + (mappedPoints.Length - clampedPointIndex ) - 1;
						}

						// Draw the first segment of the graph.
						path.Reset();
						PointF p1 = mappedBasePoints[clampedBasePointIndex];
						PointF p2 = mappedPoints[clampedPointIndex];
						
						// Draw base point segment
						path.AddLine(p1, p2);

						for (int index = clampedPointIndex; index < currentPointIndex; index++)
						{
							// Draw segment
							path.AddLine(mappedPoints[index], mappedPoints[index + 1]);
						}

						PointF p3 = mappedBasePoints[basePointsIndex];
						PointF p4 = mappedPoints[currentPointIndex];
						
						// Draw segment
						path.AddLine(p4, p3);

						// Draw segment
						for (int index = basePointsIndex; index > clampedBasePointIndex; index--)
						{
							path.AddLine(mappedBasePoints[index], mappedBasePoints[index - 1]);
						}

						g.FillPath(fillToBaseBrush, path);
											
						// The outline is drawn only when the polygon has some extent. If both the
						// end points match the start points, the shape has collapsed to a line,
						// and drawing it would only add a stray stroke.
						if (p4 != p2 || p3 != p1)
						{
							g.DrawLines( pen, path.PathPoints );
						}

						// Reset indexes to fill algorithm
						currentPointIndex = ( ( currentPointIndex == 0 ) ? currentPointIndex + this.LineStep.Offset : currentPointIndex - this.LineStep.Offset );
						basePointsIndex = ( ( basePointsIndex == 0 ) ? basePointsIndex + BasePlot.LineStep.Offset : basePointsIndex - BasePlot.LineStep.Offset );
					}
				}
			}
		}

		/// <summary>
		/// Draws a fill from this plot to the point defined by the base point x or y coordinates.
		/// </summary>
		protected void DrawFillToBaseXY(Graphics graphics, Rectangle bounds,
			PointFArrayCollection linePointsList, float mappedBaseValue)
		{
			DrawFillToBaseXY(graphics, bounds, linePointsList, mappedBaseValue, FillBase);
		}

		/// <summary>
		/// Draws a fill from this plot to the point defined by the base point x or y coordinates.
		/// </summary>
		protected void DrawFillToBaseXY(Graphics graphics, Rectangle bounds,
			PointFArrayCollection linePointsList, float mappedBaseValue, XYPlotFillBase fillBase)
		{
			if (FillToBaseStyle == FillStyle.None)
				return;

			CreateFillToBaseBrush(bounds);

			PointF firstPoint = PointF.Empty;
			PointF lastPoint = PointF.Empty;
			// checked because we expect fillToBaseBrush to be initialized in CreateFillToBaseBrush above
			if (fillToBaseBrush != null)
			{
				using (GraphicsPath path = new GraphicsPath())
				{
					using (Pen pen = new Pen(fillToBaseBrush))
					{
						// Each segment is filled on its own. Gaps between segments therefore stay
						// unfilled.
						foreach (PointF[] pointsArray in linePointsList)
						{
							if (pointsArray.Length == 0)
								continue;
							
							// Reset path
							path.Reset();
							
							switch (fillBase)
							{
								case XYPlotFillBase.YValue:
									firstPoint = new PointF(pointsArray[0].X, mappedBaseValue);
									lastPoint = new PointF(pointsArray[pointsArray.Length - 1].X, mappedBaseValue);
									break;
								case XYPlotFillBase.XValue:
									firstPoint = new PointF(mappedBaseValue, pointsArray[0].Y);
									lastPoint = new PointF(mappedBaseValue, pointsArray[pointsArray.Length - 1].Y);
									break;
							}

							// Build clockwise path
							path.AddLine(firstPoint, pointsArray[0]);
							path.AddLines(pointsArray);
							path.AddLine(pointsArray[pointsArray.Length - 1], lastPoint);
							path.AddLine(lastPoint, firstPoint);

							// Fill path
							graphics.FillPath(fillToBaseBrush, path);
						
							// Outline path, except for rectangle case, due to rounding errors in GDI with lines with a slope of zero.
							if (firstPoint != lastPoint)
							{
								graphics.DrawLines(pen, path.PathPoints);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Draws a fill from this plot to its base.
		/// </summary>
		protected void DrawFillToBase(Graphics graphics, Rectangle bounds,
			PointF[] mappedPoints, PointF[] mappedBasePoints, float mappedBaseValue)
		{
			if (mappedPoints.Length == 0)
				return;
			
			PointFArrayCollection linePointsList = GetLines( mappedPoints );
			
			switch( FillBase )
			{
				case XYPlotFillBase.Plot:
				{
					if (BasePlot == null)
						return;

					PointFArrayCollection baseLinePointsList = BasePlot.GetLines(mappedBasePoints);

					DrawFillToBasePlot(graphics, bounds,
						linePointsList, baseLinePointsList);

					break;
				}

				case XYPlotFillBase.XValue:
				case XYPlotFillBase.YValue:
				default:
					DrawFillToBaseXY(graphics, bounds,
						linePointsList, mappedBaseValue);
					break;
			}
		}

		/// <summary>
		/// A function to calculate the mapped points, base points and base value to use with the filling functions.
		/// </summary>
		/// <param name="points">The mapped points of this plot.</param>
		/// <param name="basePoints">The mapped points of the base plot.</param>
		/// <param name="baseValue">The mapped base value.</param>
		/// <param name="bounds">The bounds of the screen.</param>
		protected void GetFillToBaseLineToBaseMappedPoints(out PointF[] points, out PointF[] basePoints,
			ref float baseValue, Rectangle bounds)
		{
			points = new PointF[0];
			basePoints = new PointF[0];

			if (IsValidState)
			{
				// Points are mapped unclipped, so that fills reach to the edge of the bounds
				// instead of stopping at the last visible point.
				points = MapDataPoints( bounds, false );

				switch( FillBase )
				{
					case XYPlotFillBase.Plot:
					{
						// If the base plot is missing or invalid, the base points stay empty. The
						// fill and line routines then draw nothing.
						if (BasePlot == null || !BasePlot.IsValidState)
							return;

						if (DesignMode)
						{
							// The base plot needs sample data at design time too. Otherwise the
							// fill would have nothing to close against.
							BasePlot.GenerateSampleData();
						}
						basePoints = BasePlot.MapDataPoints(bounds, false);

						break;
					}

					case XYPlotFillBase.YValue:
					{		
						// Only the mapped Y of this point is used; the X value of 0 is a
						// placeholder. The X case below mirrors this.
						PointF[] basePoint = 
							MapDataPoints(bounds, new double[] { 0 }, new double[] { BaseYValue }, false);
						baseValue = basePoint[0].Y;

						break;
					}

					case XYPlotFillBase.XValue:
					{
						PointF[] basePoint =
							MapDataPoints(bounds, new double[] { BaseXValue }, new double[] { 0 }, false);
						baseValue = basePoint[0].X;

						break;
					}
				}
			}
		}

		/// <summary>
		/// This function is used to draw the error bands.
		/// </summary>
		/// <param name="graphics">The graphics object used to draw error bands.</param>
		/// <param name="bounds">The device bounds used for general mapping.</param>
		protected void DrawErrorBands(Graphics graphics, Rectangle bounds)
		{
			if (ErrorBandsEnabled && ErrorBandsDisplayed)
			{
				DrawErrorBands(horizontalErrorDataManager, horizontalErrorLowDisplaySettings,
				ErrorDataType.Low, graphics, bounds);
				DrawErrorBands(horizontalErrorDataManager, horizontalErrorHighDisplaySettings,
				ErrorDataType.High, graphics, bounds);
				DrawErrorBands(verticalErrorDataManager, verticalErrorLowDisplaySettings, 
				ErrorDataType.Low, graphics, bounds);
				DrawErrorBands(verticalErrorDataManager, verticalErrorHighDisplaySettings,
				ErrorDataType.High, graphics, bounds);
			}
		}

		/// <summary>
		/// This function is used to draw the error bands along a particular direction.
		/// </summary>
		/// <param name="manager">The error data manager.</param>
		/// <param name="settings">The error display settings.</param>
		/// <param name="errorType">The error type.</param>
		/// <param name="graphics">The graphics object used to draw error bands.</param>
		/// <param name="bounds">The device bounds used for general mapping.</param>
		protected void DrawErrorBands(CartesianErrorDataManager manager, CartesianErrorDisplaySettings settings, 
			ErrorDataType errorType, Graphics graphics, Rectangle bounds)
		{
			if (ShouldDisplayErrorData(manager, errorType))
			{
				PointFArrayCollection errorPoints, sourcePoints;
				GetErrorPoints(manager, errorType, out errorPoints, out sourcePoints);
				DrawErrorBands(manager, settings, errorType, graphics, bounds, errorPoints, sourcePoints);
			}
		}

		/// <summary>
		/// This function is used to draw the error bands along a particular direction.
		/// </summary>
		/// <param name="manager">The error data manager.</param>
		/// <param name="settings">The error display settings.</param>
		/// <param name="errorType">The error type.</param>
		/// <param name="graphics">The graphics object used to draw error bands.</param>
		/// <param name="bounds">The device bounds used for general mapping.</param>
		/// <param name="errorPoints">The mapped points of the error.</param>
		/// <param name="sourcePoints">The mapped points of the source.</param>
		protected void DrawErrorBands(CartesianErrorDataManager manager, CartesianErrorDisplaySettings settings, 
			ErrorDataType errorType, Graphics graphics, Rectangle bounds, PointFArrayCollection errorPoints, PointFArrayCollection sourcePoints)
		{
			if (ShouldDisplayErrorData(manager, errorType))
			{
				// Get error point bounds
				int pointWidth = settings.PointSize.Width;
				int pointHeight = settings.PointSize.Height;

				Pen pen = settings.GetLinePen(Object, bounds);
				Image mappedPointImage = settings.GetPointImage(Object);

				// Value-dependent point styles redraw the point image for every error point from
				// its inverse-mapped data value. Static styles reuse one image for all points.
				if (settings.PointStyle.IsValueDependent)
				{
					double xValue, yValue;
					int index = 0;
					// The point image is redrawn in place through this Graphics for each point. It
					// is disposed at the end, not per point.
					using (Graphics tempMappedPointImageGraphic = Graphics.FromImage(mappedPointImage))
					{
						tempMappedPointImageGraphic.SmoothingMode = SmoothingMode.HighSpeed;

						// Errors and sources are indexed together. The two collections must have
						// the same segment count and the same segment lengths.
						for (int i = 0; i < errorPoints.Count; i++)
						{
							PointF[] mappedErrorArray = errorPoints[i];
							PointF[] sourceMappedArray = sourcePoints[i];

							for (int j = 0; j < mappedErrorArray.Length; j++)
							{
								PointF mappedErrorPoint = mappedErrorArray[j];
								PointF sourceMappedPoint = sourceMappedArray[j];

								// Draw lines for error bands
								graphics.DrawLine(pen, sourceMappedPoint, mappedErrorPoint);

								// Draw point rectangle
								manager.InverseMapErrorData(errorType, index + j, out xValue, out yValue);
								settings.DrawValueDependentPointImage(Object, tempMappedPointImageGraphic, xValue, yValue);
								// The image is centred on the error point by shifting it by half
								// its size. Integer division loses a pixel on odd sizes; for
								// example, a width of 5 shifts by 2.
								GraphicsInternal.DrawImage(graphics, mappedPointImage,
									mappedErrorPoint.X - (pointWidth / 2), mappedErrorPoint.Y - (pointHeight / 2));
							}
							// Index tracks the position of the error point across all segments. An
							// empty segment still advances it by one, so the inverse map stays
							// aligned with the error data manager's numbering.
							index += mappedErrorArray.Length == 0 ? 1 : mappedErrorArray.Length;
						}
					}
				}
				else
				{
					for (int i = 0; i < errorPoints.Count; i++)
					{
						PointF[] mappedErrorArray = errorPoints[i];
						PointF[] sourceMappedArray = sourcePoints[i];

						for (int j = 0; j < mappedErrorArray.Length; j++)
						{
							PointF mappedErrorPoint = mappedErrorArray[j];
							PointF sourceMappedPoint = sourceMappedArray[j];

							// Draw lines for error bands
							graphics.DrawLine(pen, sourceMappedPoint, mappedErrorPoint);

							// Draw point rectangle
							GraphicsInternal.DrawImage(graphics, mappedPointImage,
								mappedErrorPoint.X - (pointWidth / 2), mappedErrorPoint.Y - (pointHeight / 2));
						}
					}
				}
			}
		}

		/// <summary>
		/// Renders the plot in the passed in bounds.
		/// </summary>
		public override void DrawLines(ComponentDrawArgsInternal args)
		{
			using (GraphicsScope.CreateClipScope(args.Graphics, args.Bounds))
			{
				PointF[] mappedData;
				Map(args.Bounds, out mappedData);
				DrawLines(args.Graphics, args.Bounds, GetLines(mappedData));
			}
		}

		/// <summary>
		/// Renders the plot in the passed in bounds.
		/// </summary>
		public override void DrawPoints(ComponentDrawArgsInternal args)
		{
			using (GraphicsScope.CreateClipScope(args.Graphics, args.Bounds))
			{
				PointF[] mappedData;
				Map(args.Bounds, out mappedData);
				DrawPoints(args.Graphics, GetPoints(mappedData));
			}
		}
	
		/// <summary>
		/// Renders the plot in the passed in bounds.
		/// </summary>
		public void DrawFillToBase(ComponentDrawArgsInternal args)
		{
			using (GraphicsScope.CreateClipScope(args.Graphics, args.Bounds))
			{
				// Only the fill part of a combined mode is drawn here. The lines or bins part is
				// left to DrawLinesToBase.
				if (FillMode == PlotFillMode.Fill
					||
					FillMode == PlotFillMode.FillAndLines
					||
					FillMode == PlotFillMode.FillAndBins)
				{
					DrawFillToBaseLineToBase(args.Graphics, args.Bounds, PlotFillMode.Fill);
				}
			}
		}

		/// <summary>
		/// Renders the plot in the passed in bounds.
		/// </summary>
		public void DrawLinesToBase(ComponentDrawArgsInternal args)
		{
			using (GraphicsScope.CreateClipScope(args.Graphics, args.Bounds))
			{
				// Bins take priority: FillAndBins draws bins, and FillAndLines draws lines.
				if (FillMode == PlotFillMode.Bins || FillMode == PlotFillMode.FillAndBins)
				{
					DrawFillToBaseLineToBase(args.Graphics, args.Bounds, PlotFillMode.Bins);
				}
				else if (FillMode == PlotFillMode.Lines || FillMode == PlotFillMode.FillAndLines)
				{
					DrawFillToBaseLineToBase(args.Graphics, args.Bounds, PlotFillMode.Lines);
				}
			}
		}

		/// <summary>
		/// Renders the plot in the passed in bounds.
		/// </summary>
		public void DrawErrorBands(ComponentDrawArgsInternal args)
		{
			Graphics graphics = args.Graphics;
			Rectangle bounds = args.Bounds;
			using (GraphicsScope.CreateClipScope(graphics, bounds))
			{
				CacheMappedErrorData(bounds);
				DrawErrorBands(graphics, bounds);
			}
		}



		/// <summary>
		/// Formats a tool-tip for a specific data point.
		/// </summary>
		/// <param name="xData">X data to format.</param>
		/// <param name="yData">Y data to format.</param>
		/// <returns>string containing completely formatted tool-tip for data.</returns>
		public string FormatDataToolTip(double xData, double yData)
		{
			return toolTipFormatter.FormatXY(xData, yData);
		}
		/// <summary>
		/// A function to fill this plot to its base using the current fill mode.
		/// </summary>
		protected void DrawFillToBaseLineToBase(Graphics graphics, Rectangle bounds)
		{
			DrawFillToBaseLineToBase(graphics, bounds, FillMode);
		}
		/// <summary>
		/// A function to fill this plot to its base using the given fill mode.
		/// </summary>
		protected void DrawFillToBaseLineToBase(
			Graphics graphics, Rectangle bounds, PlotFillMode fillMode)
		{
			PointF[] mappedPoints = new PointF[0];
			PointF[] mappedBasePoints = new PointF[0];
			float mappedBaseValue = 0;
			// This returns early, so no mapping work is done when fills are off.
			if (fillMode == PlotFillMode.None)
			{
				return;
			}

			this.GetFillToBaseLineToBaseMappedPoints(out mappedPoints,
				out mappedBasePoints, ref mappedBaseValue, bounds);

			switch (fillMode)
			{
				case PlotFillMode.Fill:
					DrawFillToBase(graphics, bounds, mappedPoints, mappedBasePoints, mappedBaseValue);
					break;
				case PlotFillMode.Bins:
					DrawBins(graphics, bounds, mappedPoints, mappedBaseValue);
					break;
				case PlotFillMode.Lines:
					DrawLinesToBase(graphics, bounds, mappedPoints, mappedBasePoints, mappedBaseValue);
					break;
				case PlotFillMode.FillAndBins:
					DrawFillToBase(graphics, bounds, mappedPoints, mappedBasePoints, mappedBaseValue);
					DrawBins(graphics, bounds, mappedPoints, mappedBaseValue);
					break;
				case PlotFillMode.FillAndLines:
					DrawFillToBase(graphics, bounds, mappedPoints, mappedBasePoints, mappedBaseValue);
					DrawLinesToBase(graphics, bounds, mappedPoints, mappedBasePoints, mappedBaseValue);
					break;
			}
		}
		protected override void DrawLegendFillToBaseLineToBase(
			Graphics g, Rectangle bounds, PointF[] dataPoints, PointF[] linePoints)
		{
			if ( FillMode == PlotFillMode.None )
			{
				return;
			}

			PointFArrayCollection mappedPointsCollection = new PointFArrayCollection();
			mappedPointsCollection.Add( dataPoints );

			PointFArrayCollection mappedLinesCollection = new PointFArrayCollection();
			mappedLinesCollection.Add( linePoints );

			switch (FillMode)
			{
				case PlotFillMode.Fill:
					// The legend always fills down to the bottom of its swatch, whatever the
					// plot's real fill base is.
					this.DrawFillToBaseXY( g, bounds, mappedLinesCollection, (float)bounds.Bottom, XYPlotFillBase.YValue );
					break;
				case PlotFillMode.Bins:
					this.DrawBins( g, bounds, dataPoints, (float)bounds.Bottom, XYPlotFillBase.YValue );
					break;
				case PlotFillMode.Lines:
					this.DrawLinesToBaseXY( g, bounds, mappedPointsCollection, (float)bounds.Bottom, XYPlotFillBase.YValue );
					break;
				case PlotFillMode.FillAndBins:
					this.DrawFillToBaseXY( g, bounds, mappedLinesCollection, (float)bounds.Bottom, XYPlotFillBase.YValue );
					this.DrawBins( g, bounds, dataPoints, (float)bounds.Bottom, XYPlotFillBase.YValue );
					break;
				case PlotFillMode.FillAndLines:
					this.DrawFillToBaseXY( g, bounds, mappedLinesCollection, (float)bounds.Bottom, XYPlotFillBase.YValue );
					this.DrawLinesToBaseXY( g, bounds, mappedPointsCollection, (float)bounds.Bottom, XYPlotFillBase.YValue );
					break;
			}
		}

		/// <summary>
		/// A function to construct the fill brush depending on context dependent values and the current fill style
		/// </summary>
		/// <param name="bounds">The bounds of whatever we are filling</param>
		private void CreateFillToBaseBrushInternal(Rectangle bounds)
		{
			// The old brush is disposed before it is replaced, so GDI handles do not build up
			// across style or color changes.
			DestroyToBaseBrush();

			Color backColor = GraphicsInternal.GetFillStyleBackColor(FillToBaseColor);

			fillToBaseBrush = FillToBaseStyle.CreateValidBrush(Object,
				new FillStyleDrawArgs(bounds, FillToBaseColor, backColor) );
		}

		private void CreateFillToBaseBrush()
		{
			// Brushes that do not depend on bounds are built once here. Context-dependent brushes
			// wait until the drawing bounds are known.
			if (!FillToBaseStyle.IsContextDependent)
			{
				CreateFillToBaseBrushInternal(Rectangle.Empty);
			}
		}

		private void CreateFillToBaseBrush(Rectangle bounds)
		{
			if (FillToBaseStyle.IsContextDependent)
			{
				CreateFillToBaseBrushInternal(bounds);
			}
		}

		private void DestroyToBaseBrush()
		{
			if (fillToBaseBrush != null)
			{
				fillToBaseBrush.Dispose();
				fillToBaseBrush = null;
			}
		}

		private void CreateLineToBasePen()
		{
			if (!LineToBaseStyle.IsContextDependent)
			{
				// The previous pen is disposed before a new one is assigned.
				DestroyLineToBasePen();

				this.lineToBasePen = LineToBaseStyle.CreateValidPen(Object,
					new LineStyleDrawArgs(LineToBaseColor, lineToBaseWidth));
			}
		}

		private void CreateLineToBasePen(Rectangle bounds)
		{
			if (LineToBaseStyle.IsContextDependent)
			{
				DestroyLineToBasePen();

				this.lineToBasePen = LineToBaseStyle.CreateValidPen(Object,
					new LineStyleDrawArgs(bounds, LineToBaseColor, lineToBaseWidth));
			}
		}
		
		private void DestroyLineToBasePen()
		{
			if (lineToBasePen != null)
			{
				lineToBasePen.Dispose();
				lineToBasePen = null;
			}
		}

		private void DestroyErrorDisplaySettings()
		{
			if (this.horizontalErrorHighDisplaySettings != null)
			{
				this.horizontalErrorHighDisplaySettings.Dispose();
				this.horizontalErrorHighDisplaySettings = null;
			}
			if (this.horizontalErrorLowDisplaySettings != null)
			{
				this.horizontalErrorLowDisplaySettings.Dispose();
				this.horizontalErrorLowDisplaySettings = null;
			}
			if (this.verticalErrorHighDisplaySettings != null)
			{
				this.verticalErrorHighDisplaySettings.Dispose();
				this.verticalErrorHighDisplaySettings = null;
			}
			if (this.verticalErrorLowDisplaySettings != null)
			{
				this.verticalErrorLowDisplaySettings.Dispose();
				this.verticalErrorLowDisplaySettings = null;
			}
		}
		#endregion

		/// <summary>
		/// Gets the point in Pt coordinates for the line to be drawn in legend
		/// </summary>
		protected override PointF[] GetLegendLinePoints(PointF[] points)
		{
			return LineStep.GetLinePoints(points);
		}

		private void OnDataChanged(object sender, PlotDataChangedEventArgs e)
		{
			OnDataChanged();
		}

		private void OnDataCleared(object sender, EventArgs e)
		{
			OnDataCleared();
		}


		#region Generate data functions
		/// <summary>
		/// This function generate sample data for design time use.
		/// </summary>
		protected virtual void GenerateSampleData()
		{
			if (Parent != null)
			{
				// The plot's position among its siblings is passed so that each plot gets its own
				// sample data.
				int index = Parent.Children.IndexOf(this);

				if (XAxis != null && YAxis != null)
				{
					Range xRange = XAxis.ActualRange;
					Range yRange = YAxis.ActualRange;

					dataManager.GenerateSampleData(index, xRange.Minimum, yRange.Minimum, xRange.Maximum, yRange.Maximum);
				}
				else
				{
					dataManager.GenerateSampleData(index);
				}
			}
		}
		#endregion

		/// <summary>
		/// Reserved for validating the x and y axes in debug builds.
		/// </summary>
		[System.Diagnostics.Conditional("DEBUG")]
		protected void ValidateAxes()
		{
		}

		#region Private Methods
		#region Decimation
		/// <summary>
		/// Decimates a collection of point collections down to a width of twice the bounds width.
		/// </summary>
		protected static PointFArrayCollection Decimate(PointFArrayCollection points, int boundsWidth)
		{
			PointFArrayCollection decimatedPoints = new PointFArrayCollection();
			foreach (PointF[] pointArray in points)
			{
				decimatedPoints.Add(Decimate(pointArray, boundsWidth));
			}
			return decimatedPoints;
		}

		/// <summary>
		/// Decimates a set of points down to a width of twice the bounds width.
		/// </summary>
		/// <param name="points">Array of pts.</param>
		/// <param name="boundsWidth">Pixel width of displayed signal.</param>
		/// <returns>
		/// Array of pts that has been decimated to be no larger than 2 times the bounds width.  The
		/// decimation preserves min and max values for each x value and preserves all original points.
		/// </returns>
		/// <remarks>
		/// This method is called when the data has a bunch of points at the same x-value.&nbsp; Decimation
		/// ensures that this section of the signal is drawn without using a million points.&nbsp; The
		/// decimation attempts to be lossless without allocating a buffer of potentially large size.
		/// </remarks>
		protected static PointF[] Decimate(PointF[] points, int boundsWidth)
		{
			// Arrays shorter than twice the bounds width are returned as is, with no copy. For
			// example, with a width of 300 pixels, any array of fewer than 600 points is drawn
			// unchanged.
			if (points.Length < boundsWidth << 1)
			{
				return points;
			}

			// The working buffer holds half the input length. Writing stops once it is full, so
			// the output can never exceed that size. For example, 2000 input points give a buffer
			// of 1000 entries.
			PointF[] decimatedPoints = new PointF[points.Length >> 1];

			int writeIndex = 0;
			
			for (int i = 0; i < points.Length && writeIndex < decimatedPoints.Length; ++i)
			{
				// The first point of every pixel column is always written. This keeps the point
				// where the trace enters the column.
				decimatedPoints[writeIndex++] = points[i];

				// if the next pt is also in the same pixel column, we need to do some decimation
				if (i + 1 < points.Length && points[i].X == points[i + 1].X)
				{
					float x = points[i].X;
					float start = points[i].Y;
					float max = start;
					float last = start;
					float min = start;

					// This loop consumes every following point that shares the exact same X as the
					// entry point. It tracks the running minimum, the running maximum and the last
					// Y in the column. When the loop ends, i indexes the last point of the run.
					do
					{
						last = points[i + 1].Y;
						min = Math.Min(min, last);
						max = Math.Max(max, last);
						++i;
					}
					while (i + 1 < points.Length && x == points[i + 1].X);

					// always add max if it's different from start
					if (writeIndex < decimatedPoints.Length && max != start && max != last && max != min)
					{
						decimatedPoints[writeIndex++] = new PointF(x, max);
					}

					// always add min since we can be sure it is different from max
					// if min is identical to start, we know it is different from last as a result
					// of previous check of if the last element was to be added
					if (writeIndex < decimatedPoints.Length && min != start && min != last)
					{
						decimatedPoints[writeIndex++] = new PointF(x, min);
					}

					// only add last if there are more elements and last is not identical to
					// any of the previous elements (enter and max/min), again we know
					// max!=min because we wouldn't have decimation if the min==max
					if (writeIndex < decimatedPoints.Length && (last != start || last != max || last != min))
					{
						decimatedPoints[writeIndex++] = new PointF(x, last);
					}
				}
			}

			// A full buffer means decimation did not shrink the data enough. In that case the
			// original array is returned so that no point is lost.
			if( writeIndex >= decimatedPoints.Length )
			{
				// just return the whole array; no point in creating
				// an array that is the same size, but a copy
				return points;
			}

			// shrink the array to its final desired size
			PointF[] finalArray = new PointF[writeIndex];
			Array.Copy(decimatedPoints, finalArray, writeIndex);

			return finalArray;
		}
		#endregion

		#endregion

		#region IXYDataPersistence Implementation
		void IXYDataPersistence.Save(out double[] xData, out double[] yData)
		{
			xData = GetXData();
			yData = GetYData();
		}

		void IXYDataPersistence.Load(double[] xData, double[] yData)
		{
			// Null arrays or arrays of unequal length are ignored without notice, and the current
			// data is kept.
			if (xData != null && yData != null)
			{
				if (xData.Length == yData.Length)
				{
					dataManager.LoadXYData(xData, yData);
				}
			}
		}
		#endregion

		#region IDefaultValueService Members

		object IDefaultValueService.GetDefaultValue(object context, object propertyKey)
		{
	        if (propertyKey == CartesianErrorDisplaySettings.PropertyPointSize)
            {
                // Horizontal error points default to narrow and tall, and vertical ones to wide
                // and short, matching the direction of their bars.
                if (context == horizontalErrorHighDisplaySettings)
                    return new Size(2, 5);
                else if (context == horizontalErrorLowDisplaySettings)
                    return new Size(2, 5);
                else if (context == verticalErrorHighDisplaySettings)
                    return new Size(5, 2);
                else if (context == verticalErrorLowDisplaySettings)
                    return new Size(5, 2);
            }

			// A null result tells the caller there is no default for this property or context.
			return null;
		}
		#endregion
	}
}
