using System;
using System.Drawing;

using NationalInstruments;
using NationalInstruments.Design;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing.Design;
using System.ComponentModel.Design;
using NationalInstruments.Restricted;
using PropertyChangedEventArgs = NationalInstruments.Restricted.PropertyChangedEventArgs;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Represents an <see cref="NationalInstruments.UI.XYPlotElementData"/> drawn on an X, Y Cartesian Plot, <see cref="NationalInstruments.UI.XYPlot"/>.
	/// </summary>
	[NIUISerializable(88508270)]
	internal class XYPlotElement : CartesianPlotElement
	{
		/// <summary>
		/// Starts as DefaultDataStateManagement in the constructor; ShouldSerializeValue and
		/// ResetValue compare against and restore that same default.
		/// </summary>
		private XYDataStateManagement dataStateManagement;
		private static readonly XYDataStateManagement DefaultDataStateManagement = XYDataStateManagement.SessionState;

		/// <summary>XYPlotElement constructor.</summary>
		/// <param name="obj">A reference to the object that is used to identify the plot</param>
		public XYPlotElement(object obj) : this(ControlElement.Empty, obj)
		{
		}
		/// <summary>XYPlotElement constructor.</summary>
		/// <param name="parent">A reference to the parent element in the plot element hierarchy</param>
		/// <param name="obj">A reference to the object that is used to identify the plot</param>
		public XYPlotElement(ControlElement parent, object obj) : base(parent, obj)
		{
			// The four handlers are attached only when error bands are enabled at construction
			// time. Dispose detaches under the same condition, so the two checks must stay in
			// step.
			if (ErrorBandsEnabled)
			{
				// Each settings object reports its own generic property keys. The matching handler
				// translates them into this element's axis- and side-specific keys.
				XErrorHighDisplaySettings.PropertyChanged += HandleXErrorHighDisplaySettingsPropertyChanged;
				XErrorLowDisplaySettings.PropertyChanged += HandleXErrorLowDisplaySettingsPropertyChanged;
				YErrorHighDisplaySettings.PropertyChanged += HandleYErrorHighDisplaySettingsPropertyChanged;
				YErrorLowDisplaySettings.PropertyChanged += HandleYErrorLowDisplaySettingsPropertyChanged;
			}
			dataStateManagement = DefaultDataStateManagement;
		}

		/// <summary>
		/// Disposes of this IPlotElement. 
		/// </summary>
		/// <param name="disposing">True to explicitly dispose, false when being disposed by a destructor or Finalize from a dispose, false otherwise</param>
		protected override void Dispose(bool disposing)
		{
			// Handlers are detached only on explicit disposal. The finalizer path skips this and
			// goes straight to the base.
			if (disposing)
			{
				// The lock is held on this instance while the four handlers are removed.
				lock (this)
				{
					if (ErrorBandsEnabled)
					{
						XErrorHighDisplaySettings.PropertyChanged -= HandleXErrorHighDisplaySettingsPropertyChanged;
						XErrorLowDisplaySettings.PropertyChanged -= HandleXErrorLowDisplaySettingsPropertyChanged;
						YErrorHighDisplaySettings.PropertyChanged -= HandleYErrorHighDisplaySettingsPropertyChanged;
						YErrorLowDisplaySettings.PropertyChanged -= HandleYErrorLowDisplaySettingsPropertyChanged;
					}
				}
			}

			// The base is disposed after the handlers are detached, so the settings objects are
			// still reachable while unsubscribing.
			base.Dispose(disposing);
		}

		/// <summary>
		/// The base calls this factory for each axis. Returning XYErrorDataManager is what makes
		/// the "as" casts in XErrorDataManager and YErrorDataManager succeed.
		/// </summary>
		protected override CartesianErrorDataManager CreateErrorDataManager(ICartesianErrorSourceDataProvider sourceDataProvider)
		{
			return new XYErrorDataManager(sourceDataProvider);
		}

		#region Public properties
		// X error
		#region XErrorDataManager
		protected XYErrorDataManager XErrorDataManager
		{
			// The "as" cast yields null if the base holds a manager of another type. Every X
			// data-mode member would then throw NullReferenceException.
			get { return HorizontalErrorDataManager as XYErrorDataManager; }
		}
		#endregion // XErrorDataManager
		#region XErrorDataMode
		/// <summary>Specifies how errors are determined on the Cartesian plot's horizontal (X) axis when <see cref="ErrorBandsEnabled"/> is true.</summary>
		/// <remarks>Use this property to specify how errors are determined on the plot when ErrorBandsEnabled is true.
		/// ErrorDataMode allows you to specify a number of ways that error information can be supplied to the plot.
		/// 
		/// If ErrorDataMode is set to None or the plot's Data property set, no error information is assumed to exist.
		/// Y Data consists of the values you display a plot against.
		/// 
		/// If ErrorDataMode is set to Symmetric, the error information is assumed to be of the number of standard deviations from
		/// the Y Data values, with one deviation above and below each Y Data value.
		/// The plot displays the error information based on the values set for XErrorDisplayMode and the X error high and low line properties.
		/// 
		/// If ErrorDataMode is set to HighAndLow, the error information is assumed to be of the number of standard deviations from
		/// the Y Data values, with independent values for above and below each Y Data value.
		/// The plot displays the error information based on the values set for XErrorDisplayMode and the X error high and low line properties.
		/// 
		/// If ErrorDataMode is set to ExplicitData, the error information is of the number of data values from the Y Data values,
		/// using the independent values for above and below each Y Data value that come from explicit error arrays.  
		/// The plot displays the error information based on the values set for XErrorDisplayMode and the X error high and low line properties.
		/// 
		/// You can call MapXErrorHighData and similar methods to get pixel coordinates of error information.
		/// </remarks>
		[Category("Graph Elements")]
		[DefaultValue(typeof(XYErrorDataMode), "None")]
		[Description("Specifies how error values are determined to display error bands around curves when ErrorBandsEnabled is true.")]
		[DisplayName("Horizontal error data mode")]
		[TypeConverter(typeof(Converters.XYErrorDataModeConverter))]
		public XYErrorDataMode XErrorDataMode
		{
			// The data mode is stored only in the manager; this element keeps no copy of it.
			get { return XErrorDataManager.ErrorDataMode; }
			set
			{
				// Setting the current value again does nothing and raises no events.
				if (!XErrorDataManager.ErrorDataMode.Equals(value))
				{
					// The manager is updated before the redraw and notification. Listeners
					// therefore read the new mode through the getter.
					XErrorDataManager.ErrorDataMode = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyXErrorDataMode);
				}
			}
		}
		#endregion // XErrorDataMode
		#region XErrorHighDisplaySettings
		/// <summary>
		/// This exposes the base's horizontal high-side settings object; its PropertyChanged is
		/// handled by HandleXErrorHighDisplaySettingsPropertyChanged.
		/// </summary>
		protected CartesianErrorDisplaySettings XErrorHighDisplaySettings
		{ get { return HorizontalErrorHighDisplaySettings; } }
		#endregion // XErrorHighDisplaySettings
		#region XErrorLowDisplaySettings
		protected CartesianErrorDisplaySettings XErrorLowDisplaySettings
		{ get { return HorizontalErrorLowDisplaySettings; } }
		#endregion // XErrorLowDisplaySettings
		#region XErrorDisplayMode
		/// <summary>Type of display for error ranges around X axis data points.</summary>
		/// <remarks>Use this property to specify a plot's display of X error data values.
		/// 
		/// Choose Line and the Cartesian plot displays X min and max error values as vertical lines
		/// on either side of each X Error Web XData value.
		/// 
		/// Choose Caps and the plot displays X min and max error values as vertical lines
		/// capped with horizontal lines on either side of each X Error Web XData value.</remarks>
		[Category("Graph Elements")]
		[Description("Specifies how to display X error information for the plot.")]
		[DefaultValue(typeof(ErrorBandDisplayModes), "Caps")]
		[DisplayName("Horizontal error display mode")]
		[Editor("NationalInstruments.Internal.Design.FlagsEditor" + Config.DesignAssembly, typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(EnumConverter))]
		public ErrorBandDisplayModes XErrorDisplayMode
		{
			// The value lives in the base's HorizontalErrorDisplayMode; this property only adds
			// the change check and the events.
			get { return HorizontalErrorDisplayMode; }
			set
			{
				// An unchanged value raises neither the appearance change nor the property change.
				if (!XErrorDisplayMode.Equals(value))
				{
					HorizontalErrorDisplayMode = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyXErrorDisplayMode);
				}
			}
		}
		#endregion // XErrorDisplayMode
		#region XErrorHighLineStyle
		/// <summary>Index representing the type of line drawn for high-side X error bands.</summary>
		/// <remarks>Use this property to specify what type of line to draw for high-side X error bands.
		/// If you select values that are not available on all platforms, your application might not display the same on all systems.
		/// For LabVIEW users, your system has the following values: Solid and Dash.
		/// For Visual Basic users, you can use any value in the LineStyle enumerated type.</remarks> 
		[Category("Graph Elements")]
		[Description("Specifies the line style for the high side error line.")]
		[DisplayName("Horizontal error high line style")]
		public LineStyle XErrorHighLineStyle
		{
			// The setter raises no events here. Notification arrives through the settings object's
			// PropertyChanged, which the constructor subscribed to only when error bands were
			// enabled.
			get { return XErrorHighDisplaySettings.LineStyle; }
			set { XErrorHighDisplaySettings.LineStyle = value; }
		}
		#endregion // XErrorHighLineStyle
		#region XErrorHighLineColor
		/// <summary>Color of the high-side X error band.</summary>
		/// <remarks>Use this property to specify what color you want for the high-side X error band. You can select
		/// from the 16 standard colors, which include the system colors for Windows,
		/// and from the Custom and Web tabs of the color selection dialog box.</remarks>
		[Category("Graph Elements")]
		[Description("Specifies the line color for the high side error line.")]
		[DisplayName("Horizontal error high line color")]
		public Color XErrorHighLineColor
		{
			get { return XErrorHighDisplaySettings.LineColor; }
			set { XErrorHighDisplaySettings.LineColor = value; }
		}
		#endregion // XErrorHighLineColor
		#region XErrorHighLineWidth
		/// <summary>Width of the high-side X error line.</summary>
		/// <remarks>Use this property to specify the width, in pixels, of the high-side X error line.</remarks>
		[Category("Graph Elements")]
		[Description("Specifies the line width for the high side error line.")]
		[DisplayName("Horizontal error high line width")]
		public float XErrorHighLineWidth
		{
			get { return XErrorHighDisplaySettings.LineWidth; }
			set { XErrorHighDisplaySettings.LineWidth = value; }
		}
		#endregion // XErrorHighLineWidth
		#region XErrorHighPointStyle
		/// <summary>Style of the points displayed on the high-side X error line.</summary>
		[Category("Graph Elements")]
		[Description("Specifies the point style for the high side error line.")]
		[DisplayName("Horizontal error high point style")]
		public PointStyle XErrorHighPointStyle
		{
			get { return XErrorHighDisplaySettings.PointStyle; }
			set { XErrorHighDisplaySettings.PointStyle = value; }
		}
		#endregion // XErrorHighPointStyle
		#region XErrorHighPointColor
		/// <summary>Color of points displayed on the high-side X error line.</summary>
		[Category("Graph Elements")]
		[Description("Specifies the point color for the high side error line.")]
		[DisplayName("Horizontal error high point color")]
		public Color XErrorHighPointColor
		{
			get { return XErrorHighDisplaySettings.PointColor; }
			set { XErrorHighDisplaySettings.PointColor = value; }
		}
		#endregion // XErrorHighPointColor
		#region XErrorHighPointSize
		/// <summary>Size of points displayed on high-side X error line.</summary>
		[Category("Graph Elements")]
		[Description("Specifies the point size, in pixels, for the high side error line.")]
		[DisplayName("Horizontal error high point size")]
		public Size XErrorHighPointSize
		{
			get { return XErrorHighDisplaySettings.PointSize; }
			set { XErrorHighDisplaySettings.PointSize = value; }
		}
		#endregion // XErrorHighPointSize
		#region XErrorLowLineStyle
		/// <summary>Index representing the type of line drawn for low-side X error bands.</summary>
		/// <remarks>Use this property to specify what type of line to draw for low-side X error bands.
		/// If you select values that are not available on all platforms, your application might not display the same on all systems.
		/// For LabVIEW users, your system has the following values: Solid and Dash.
		/// For Visual Basic users, you can use any value in the LineStyle enumerated type.</remarks>
		[Category("Graph Elements")]
		[Description("Specifies the line style for the low side error line.")]
		[DisplayName("Horizontal error low line style")]
		public LineStyle XErrorLowLineStyle
		{
			get { return XErrorLowDisplaySettings.LineStyle; }
			set { XErrorLowDisplaySettings.LineStyle = value; }
		}
		#endregion // XErrorLowLineStyle
		#region XErrorLowLineColor
		/// <summary>Color of the low-side X error band.</summary>
		/// <remarks>Use this property to specify what color you want for the low-side X error band. You can select
		/// from the 16 standard colors, which include the system colors for Windows,
		/// and from the Custom and Web tabs of the color selection dialog box.</remarks>
		[Category("Graph Elements")]
		[Description("Specifies the line color for the low side error line.")]
		[DisplayName("Horizontal error low line color")]
		public Color XErrorLowLineColor
		{
			get { return XErrorLowDisplaySettings.LineColor; }
			set { XErrorLowDisplaySettings.LineColor = value; }
		}
		#endregion // XErrorLowLineColor
		#region XErrorLowLineWidth
		/// <summary>Width of the low-side X error line.</summary>
		/// <remarks>Use this property to specify the width, in pixels, of the low-side X error line.</remarks>
		[Category("Graph Elements")]
		[Description("Specifies the line width for the low side error line.")]
		[DisplayName("Horizontal error low line width")]
		public float XErrorLowLineWidth
		{
			get { return XErrorLowDisplaySettings.LineWidth; }
			set { XErrorLowDisplaySettings.LineWidth = value; }
		}
		#endregion // XErrorLowLineWidth
		#region XErrorLowPointStyle
		/// <summary>Style of the points displayed on the low-side X error line.</summary>
		[Category("Graph Elements")]
		[Description("Specifies the point style for the low side error line.")]
		[DisplayName("Horizontal error low point style")]
		public PointStyle XErrorLowPointStyle
		{
			get { return XErrorLowDisplaySettings.PointStyle; }
			set { XErrorLowDisplaySettings.PointStyle = value; }
		}
		#endregion // XErrorLowPointStyle
		#region XErrorLowPointColor
		/// <summary>Color of points displayed on the low-side X error line.</summary>
		[Category("Graph Elements")]
		[Description("Specifies the point color for the low side error line.")]
		[DisplayName("Horizontal error low point color")]
		public Color XErrorLowPointColor
		{
			get { return XErrorLowDisplaySettings.PointColor; }
			set { XErrorLowDisplaySettings.PointColor = value; }
		}
		#endregion // XErrorLowPointColor
		#region XErrorLowPointSize
		/// <summary>Size of points displayed on low-side X error line.</summary>
		[Category("Graph Elements")]
		[Description("Specifies the point size, in pixels, for the low side error line.")]
		[DisplayName("Horizontal error low point size")]
		public Size XErrorLowPointSize
		{
			get { return XErrorLowDisplaySettings.PointSize; }
			set { XErrorLowDisplaySettings.PointSize = value; }
		}
		#endregion // XErrorLowPointSize

		// Y error
		#region YErrorDataManager
		protected XYErrorDataManager YErrorDataManager
		{
			// This is null if the vertical manager is not an XYErrorDataManager, in which case
			// every Y data-mode member throws.
			get { return VerticalErrorDataManager as XYErrorDataManager; }
		}
		#endregion // YErrorDataManager
		#region YErrorDataMode
		/// <summary>Specifies how errors are determined on the Cartesian plot's vertical (Y) axis when <see cref="ErrorBandsEnabled"/> is true.</summary>
		/// <remarks>Use this property to specify how errors are determined on the plot when ErrorBandsEnabled is true.
		/// ErrorDataMode allows you to specify a number of ways that error information can be supplied to the plot.
		/// 
		/// If ErrorDataMode is set to None or the plot's Data property set, no error information is assumed to exist.
		/// Y Data consists of the values you display a plot against.
		/// 
		/// If ErrorDataMode is set to Symmetric, the error information is assumed to be of the number of standard deviations from
		/// the Y Data values, with one deviation above and below each Y Data value.
		/// The plot displays the error information based on the values set for YErrorDisplayMode and the Y error high and low line properties.
		/// 
		/// If ErrorDataMode is set to HighAndLow, the error information is assumed to be of the number of standard deviations from
		/// the Y Data values, with independent values for above and below each Y Data value.
		/// The plot displays the error information based on the values set for YErrorDisplayMode and the Y error high and low line properties.
		/// 
		/// If ErrorDataMode is set to ExplicitData, the error information is of the number of data values from the Y Data values,
		/// using the independent values for above and below each Y Data value that come from explicit error arrays.  
		/// The plot displays the error information based on the values set for YErrorDisplayMode and the Y error high and low line properties.
		/// 
		/// You can call MapYErrorHighData and similar methods to get pixel coordinates of error information.
		/// </remarks>
		[Category("Graph Elements")]
		[DefaultValue(typeof(XYErrorDataMode), "None")]
		[Description("Specifies how error values are determined to display error bands around curves when ErrorBandsEnabled is true.")]
		[DisplayName("Vertical error data mode")]
		[TypeConverter(typeof(Converters.XYErrorDataModeConverter))]
		public XYErrorDataMode YErrorDataMode
		{
			// The data mode is read straight from the vertical manager.
			get { return YErrorDataManager.ErrorDataMode; }
			set
			{
				// Setting the current value again does nothing and raises no events.
				if (!YErrorDataManager.ErrorDataMode.Equals(value))
				{
					YErrorDataManager.ErrorDataMode = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyYErrorDataMode);
				}
			}
		}
		#endregion // YErrorDataMode
		#region YErrorHighDisplaySettings
		protected CartesianErrorDisplaySettings YErrorHighDisplaySettings
		{ get { return VerticalErrorHighDisplaySettings; } }
		#endregion // YErrorHighDisplaySettings
		#region YErrorLowDisplaySettings
		protected CartesianErrorDisplaySettings YErrorLowDisplaySettings
		{ get { return VerticalErrorLowDisplaySettings; } }
		#endregion // YErrorLowDisplaySettings
		#region YErrorDisplayMode
		/// <summary>Type of display for error ranges around Y axis data points.</summary>
		/// <remarks>Use this property to specify a plot's display of Y error data values.
		/// 
		/// Choose Line and the Cartesian plot displays Y min and max error values as horizontal lines
		/// above and below each Y Error Web YData value.
		/// 
		/// Choose Caps and the Cartesian plot displays Y min and max error values as horizontal lines
		/// capped with vertical lines above and below each Y Error Web YData value.</remarks>
		[Category("Graph Elements")]
		[Description("Specifies how to display Y error information for the plot.")]
		[DefaultValue(typeof(ErrorBandDisplayModes), "Caps")]
		[DisplayName("Vertical error display mode")]
		[Editor("NationalInstruments.Internal.Design.FlagsEditor" + Config.DesignAssembly, typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(EnumConverter))]
		public ErrorBandDisplayModes YErrorDisplayMode
		{
			// The value is stored in the base's VerticalErrorDisplayMode.
			get { return VerticalErrorDisplayMode; }
			set
			{
				if (!YErrorDisplayMode.Equals(value))
				{
					VerticalErrorDisplayMode = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyYErrorDisplayMode);
				}
			}
		}
		#endregion // YErrorDisplayMode
		#region YErrorHighLineStyle
		/// <summary>Index representing the type of line drawn for high-side Y error bands.</summary>
		/// <remarks>Use this property to specify what type of line to draw for high-side Y error bands.
		/// If you select values that are not available on all platforms, your application might not display the same on all systems.
		/// For LabVIEW users, your system has the following values: Solid and Dash.
		/// For Visual Basic users, you can use any value in the LineStyle enumerated type.</remarks> 
		[Category("Graph Elements")]
		[Description("Specifies the line style for the high side error line.")]
		[DisplayName("Vertical error high line style")]
		public LineStyle YErrorHighLineStyle
		{
			// Change events for this and the other Y display settings come from
			// HandleYErrorHighDisplaySettingsPropertyChanged and
			// HandleYErrorLowDisplaySettingsPropertyChanged, not from these setters.
			get { return YErrorHighDisplaySettings.LineStyle; }
			set { YErrorHighDisplaySettings.LineStyle = value; }
		}
		#endregion // YErrorHighLineStyle
		#region YErrorHighLineColor
		/// <summary>Color of the high-side Y error band.</summary>
		/// <remarks>Use this property to specify what color you want for the high-side Y error band. You can select
		/// from the 16 standard colors, which include the system colors for Windows,
		/// and from the Custom and Web tabs of the color selection dialog box.</remarks>
		[Category("Graph Elements")]
		[Description("Specifies the line color for the high side error line.")]
		[DisplayName("Vertical error high line color")]
		public Color YErrorHighLineColor
		{
			get { return YErrorHighDisplaySettings.LineColor; }
			set { YErrorHighDisplaySettings.LineColor = value; }
		}
		#endregion // YErrorHighLineColor
		#region YErrorHighLineWidth
		/// <summary>Width of the high-side Y error line.</summary>
		/// <remarks>Use this property to specify the width, in pixels, of the high-side Y error line.</remarks>
		[Category("Graph Elements")]
		[Description("Specifies the line width for the high side error line.")]
		[DisplayName("Vertical error high line width")]
		public float YErrorHighLineWidth
		{
			get { return YErrorHighDisplaySettings.LineWidth; }
			set { YErrorHighDisplaySettings.LineWidth = value; }
		}
		#endregion // YErrorHighLineWidth
		#region YErrorHighPointStyle
		/// <summary>Style of the points displayed on the high-side Y error line.</summary>
		[Category("Graph Elements")]
		[Description("Specifies the point style for the high side error line.")]
		[DisplayName("Vertical error high point style")]
		public PointStyle YErrorHighPointStyle
		{
			get { return YErrorHighDisplaySettings.PointStyle; }
			set { YErrorHighDisplaySettings.PointStyle = value; }
		}
		#endregion // YErrorHighPointStyle
		#region YErrorHighPointColor
		/// <summary>Color of points displayed on the high-side Y error line.</summary>
		[Category("Graph Elements")]
		[Description("Specifies the point color for the high side error line.")]
		[DisplayName("Vertical error high point color")]
		public Color YErrorHighPointColor
		{
			get { return YErrorHighDisplaySettings.PointColor; }
			set { YErrorHighDisplaySettings.PointColor = value; }
		}
		#endregion // YErrorHighPointColor
		#region YErrorHighPointSize
		/// <summary>Size of points displayed on high-side Y error line.</summary>
		[Category("Graph Elements")]
		[Description("Specifies the point size, in pixels, for the high side error line.")]
		[DisplayName("Vertical error high point size")]
		public Size YErrorHighPointSize
		{
			get { return YErrorHighDisplaySettings.PointSize; }
			set { YErrorHighDisplaySettings.PointSize = value; }
		}
		#endregion // YErrorHighPointSize
		#region YErrorLowLineStyle
		/// <summary>Index representing the type of line drawn for low-side Y error bands.</summary>
		/// <remarks>Use this property to specify what type of line to draw for low-side Y error bands.
		/// If you select values that are not available on all platforms, your application might not display the same on all systems.
		/// For LabVIEW users, your system has the following values: Solid and Dash.
		/// For Visual Basic users, you can use any value in the LineStyle enumerated type.</remarks>
		[Category("Graph Elements")]
		[Description("Specifies the line style for the low side error line.")]
		[DisplayName("Vertical error low line style")]
		public LineStyle YErrorLowLineStyle
		{
			get { return YErrorLowDisplaySettings.LineStyle; }
			set { YErrorLowDisplaySettings.LineStyle = value; }
		}
		#endregion // YErrorLowLineStyle
		#region YErrorLowLineColor
		/// <summary>Color of the low-side Y error band.</summary>
		/// <remarks>Use this property to specify what color you want for the low-side Y error band. You can select
		/// from the 16 standard colors, which include the system colors for Windows,
		/// and from the Custom and Web tabs of the color selection dialog box.</remarks>
		[Category("Graph Elements")]
		[Description("Specifies the line color for the low side error line.")]
		[DisplayName("Vertical error low line color")]
		public Color YErrorLowLineColor
		{
			get { return YErrorLowDisplaySettings.LineColor; }
			set { YErrorLowDisplaySettings.LineColor = value; }
		}
		#endregion // YErrorLowLineColor
		#region YErrorLowLineWidth
		/// <summary>Width of the low-side Y error line.</summary>
		/// <remarks>Use this property to specify the width, in pixels, of the low-side Y error line.</remarks>
		[Category("Graph Elements")]
		[Description("Specifies the line width for the low side error line.")]
		[DisplayName("Vertical error low line width")]
		public float YErrorLowLineWidth
		{
			get { return YErrorLowDisplaySettings.LineWidth; }
			set { YErrorLowDisplaySettings.LineWidth = value; }
		}
		#endregion // YErrorLowLineWidth
		#region YErrorLowPointStyle
		/// <summary>Style of the points displayed on the low-side Y error line.</summary>
		[Category("Graph Elements")]
		[Description("Specifies the point style for the low side error line.")]
		[DisplayName("Vertical error low point style")]
		public PointStyle YErrorLowPointStyle
		{
			get { return YErrorLowDisplaySettings.PointStyle; }
			set { YErrorLowDisplaySettings.PointStyle = value; }
		}
		#endregion // YErrorLowPointStyle
		#region YErrorLowPointColor
		/// <summary>Color of points displayed on the low-side Y error line.</summary>
		[Category("Graph Elements")]
		[Description("Specifies the point color for the low side error line.")]
		[DisplayName("Vertical error low point color")]
		public Color YErrorLowPointColor
		{
			get { return YErrorLowDisplaySettings.PointColor; }
			set { YErrorLowDisplaySettings.PointColor = value; }
		}
		#endregion // YErrorLowPointColor
		#region YErrorLowPointSize
		/// <summary>Size of points displayed on low-side Y error line.</summary>
		[Category("Graph Elements")]
		[Description("Specifies the point size, in pixels, for the low side error line.")]
		[DisplayName("Vertical error low point size")]
		public Size YErrorLowPointSize
		{
			get { return YErrorLowDisplaySettings.PointSize; }
			set { YErrorLowDisplaySettings.PointSize = value; }
		}
		#endregion // YErrorLowPointSize

		#region DataStateManagement

		/// <summary>Object containing the properties and methods used to configure DataState feature.</summary>
		[Category("Behavior")]
		[Description("Object containing the properties and methods used to configure the DataState feature.")]
		[DisplayName("Data state management")]
		public XYDataStateManagement DataStateManagement
		{
			// The value is stored locally rather than in an error manager or settings object.
			get { return dataStateManagement; }
			set
			{
				// The comparison uses the type's equality operator, and a repeat assignment raises
				// nothing.
				if (dataStateManagement != value)
				{
					// Unlike the error-mode setters, this raises no appearance change, so no
					// redraw is requested here.
					dataStateManagement = value;
					OnPropertyChanged(PropertyDataStateManagement);
				}
			}
		}
		#endregion // DataStateManagement
		/// <summary>
		/// Bands are reported as displayed only when the base agrees and at least one axis has a
		/// mode other than None. For example, X None and Y Symmetric gives true, while both None
		/// gives false.
		/// </summary>
		protected override bool ErrorBandsDisplayed
		{
			get
			{
				// A fresh None mode is compared with Equals, so the result depends on value
				// equality of XYErrorDataMode rather than on instance identity.
				return (base.ErrorBandsDisplayed &&
					(!XErrorDataManager.ErrorDataMode.Equals(XYErrorDataMode.CreateNoneMode()) ||
					!YErrorDataManager.ErrorDataMode.Equals(XYErrorDataMode.CreateNoneMode())));
			}
		}
		#endregion // Public properties

		#region Public method

		#region GetXErrorHighData
		/// <overloads>Returns arrays representing X-axis error data.</overloads>
		/// <summary>Returns references to the data arrays representing the high-side of the X-axis error band.</summary>
		/// <remarks>If XErrorDataMode is ExplicitData or HighAndLow, the XData value is the first element of the High and Low ErrorData arrays.
		/// If plot is a <see cref="XYWaveformPlot"/>, its XData is derived from the XInterval and StartTime, and if XInterval is 0.0, the XData value is 0..1.
		/// If XErrorDataMode is Symmetric, the XData value is the first element of the Symmetric ErrorData arrays.
		/// If XErrorDataMode is None, the XData and YData arrays will reflect the Data values.</remarks>
		/// <param name="xData">X-axis data from which to calculate locations to display error bands.</param>
		/// <param name="yData">Y-axis data from which to calculate locations to display error bands.</param>
		public void GetXErrorHighData(out double[] xData, out double[] yData)
		{
			// The X manager and the High side select which error arrays GetErrorData returns.
			GetErrorData(XErrorDataManager, ErrorDataType.High, out xData, out yData);
		}
		#endregion // GetXErrorHighData

		#region GetXErrorLowData
		/// <summary>Gets arrays representing the low-side of the X-axis error data.</summary>
		/// <remarks>If XErrorDataMode is ExplicitData or HighAndLow, the XData value is the first element of the High and Low ErrorData arrays.
		/// If plot is a <see cref="XYWaveformPlot"/>, its XData is derived from the XInterval and StartTime, and if XInterval is 0.0, the XData value is 0..1.
		/// If XErrorDataMode is Symmetric, the XData value is the first element of the Symmetric ErrorData arrays.
		/// If XErrorDataMode is None, the XData and YData arrays will reflect the Data values.</remarks>
		/// <param name="xData">X-axis data from which to calculate locations to display error bands.</param>
		/// <param name="yData">Y-axis data from which to calculate locations to display error bands.</param>
		public void GetXErrorLowData(out double[] xData, out double[] yData)
		{
			GetErrorData(XErrorDataManager, ErrorDataType.Low, out xData, out yData);
		}
		#endregion // GetXErrorLowData

		#region GetYErrorHighData
		/// <summary>Returns references to the data arrays representing the high-side of the Y-axis error data.</summary>
		/// <remarks>If YErrorDataMode is ExplicitData or HighAndLow, the XData value is the first element of the High and Low ErrorData arrays.
		/// If plot is a <see cref="XYWaveformPlot"/>, its XData is derived from the XInterval and StartTime, and if XInterval is 0.0, the XData value is 0..1.
		/// If YErrorDataMode is Symmetric, the XData value is the first element of the Symmetric ErrorData arrays.
		/// If YErrorDataMode is None, the XData and YData arrays will reflect the Data values.</remarks>
		/// <param name="xData">X-axis data from which to calculate locations to display error bands.</param>
		/// <param name="yData">Y-axis data from which to calculate locations to display error bands.</param>
		public void GetYErrorHighData(out double[] xData, out double[] yData)
		{
			GetErrorData(YErrorDataManager, ErrorDataType.High, out xData, out yData);
		}
		#endregion // GetYErrorHighData

		#region GetYErrorLowData
		/// <summary>Returns references to the data arrays representing the low-side of the Y-axis error data.</summary>
		/// <remarks>If YErrorDataMode is ExplicitData or HighAndLow, the XData value is the first element of the High and Low ErrorData arrays.
		/// If plot is a <see cref="XYWaveformPlot"/>, its XData is derived from the XInterval and StartTime, and if XInterval is 0.0, the XData value is 0..1.
		/// If YErrorDataMode is Symmetric, the XData value is the first element of the Symmetric ErrorData arrays.
		/// If YErrorDataMode is None, the XData and YData arrays will reflect the Data values.</remarks>
		/// <param name="xData">X-axis data from which to calculate locations to display error bands.</param>
		/// <param name="yData">Y-axis data from which to calculate locations to display error bands.</param>
		public void GetYErrorLowData(out double[] xData, out double[] yData)
		{
			GetErrorData(YErrorDataManager, ErrorDataType.Low, out xData, out yData);
		}
		#endregion // GetYErrorLowData

		#region MapXErrorHighData
		/// <overloads>Returns PointF[] arrays representing mapped error data.</overloads>
		/// <summary>Returns a PointF[] array representing the high-side point coordinates of the X-axis error data mapped to the plot area's bounds.</summary>
		/// <remarks>Call GetXErrorHighData to get the high-side of the data used to map to the plotting area.
		/// Each point in the PointF[] array contains the point locations.</remarks>
		/// <param name="bounds">Rectangular area that PointF data is mapped to.</param>
		public PointF[] MapXErrorHighData(Rectangle bounds)
		{
			// The mapping uses the same manager and side as GetXErrorHighData, so the points
			// correspond to that method's arrays.
			return MapErrorData(XErrorDataManager, ErrorDataType.High, bounds);
		}
		#endregion // MapXErrorHighData

		#region MapXErrorLowData
		/// <summary>Returns a PointF[] array representing the low-side point coordinates of the X-axis error data mapped to the plot area's bounds.</summary>
		/// <remarks>Call GetXErrorLowData to get the low-side of the data used to map to the plotting area.</remarks>
		/// <param name="bounds">Rectangular area that PointF data is mapped to.</param>
		public PointF[] MapXErrorLowData(Rectangle bounds)
		{
			return MapErrorData(XErrorDataManager, ErrorDataType.Low, bounds);
		}
		#endregion // MapXErrorLowData

		#region MapYErrorHighData
		/// <summary>Returns a PointF[] array representing the high-side point coordinates of the Y-axis error data mapped to the plot area's bounds.</summary>
		/// <remarks>Call GetYErrorHighData to get the high-side of the data used to map to the plotting area.
		/// Each point in the PointF[] array contains the point locations.</remarks>
		/// <param name="bounds">Rectangular area that PointF data is mapped to.</param>
		public PointF[] MapYErrorHighData(Rectangle bounds)
		{
			return MapErrorData(YErrorDataManager, ErrorDataType.High, bounds);
		}
		#endregion // MapYErrorHighData

		#region MapYErrorLowData
		/// <summary>Returns a PointF[] array representing the low-side point coordinates of the Y-axis error data mapped to the plot area's bounds.</summary>
		/// <remarks>Call GetYErrorLowData to get the low-side of the data used to map to the plotting area.</remarks>
		/// <param name="bounds">Rectangular area that PointF data is mapped to.</param>
		public PointF[] MapYErrorLowData(Rectangle bounds)
		{
			return MapErrorData(YErrorDataManager, ErrorDataType.Low, bounds);
		}
		#endregion // MapYErrorLowData

		#endregion // Public method

		#region event handler
		/// <summary>
		/// The key is compared by reference against the shared static keys of
		/// CartesianErrorDisplaySettings.
		/// </summary>
		void HandleXErrorHighDisplaySettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// We have to remap PropertyKeys to XYPlotElement
			PropertyKey propertyKey = e.PropertyKey;
			// An unrecognised key raises no property change, but the appearance change below still
			// fires.
			if (propertyKey == CartesianErrorDisplaySettings.PropertyLineStyle)
				OnPropertyChanged(PropertyXErrorHighLineStyle);
			else if (propertyKey == CartesianErrorDisplaySettings.PropertyLineColor)
				OnPropertyChanged(PropertyXErrorHighLineColor);
			else if (propertyKey == CartesianErrorDisplaySettings.PropertyLineWidth)
				OnPropertyChanged(PropertyXErrorHighLineWidth);
			else if (propertyKey == CartesianErrorDisplaySettings.PropertyPointStyle)
				OnPropertyChanged(PropertyXErrorHighPointStyle);
			else if (propertyKey == CartesianErrorDisplaySettings.PropertyPointColor)
				OnPropertyChanged(PropertyXErrorHighPointColor);
			else if (propertyKey == CartesianErrorDisplaySettings.PropertyPointSize)
				OnPropertyChanged(PropertyXErrorHighPointSize);
			// This runs for every change, whichever property it was, so any edit to the settings
			// triggers a redraw.
			OnAppearanceChanged();
		}
		/// <summary>
		/// This is the low-side counterpart; only the target keys differ from the high-side
		/// handler.
		/// </summary>
		void HandleXErrorLowDisplaySettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// We have to remap PropertyKeys to XYPlotElement
			PropertyKey propertyKey = e.PropertyKey;
			// Unmatched keys fall through with no property change.
			if (propertyKey == CartesianErrorDisplaySettings.PropertyLineStyle)
				OnPropertyChanged(PropertyXErrorLowLineStyle);
			else if (propertyKey == CartesianErrorDisplaySettings.PropertyLineColor)
				OnPropertyChanged(PropertyXErrorLowLineColor);
			else if (propertyKey == CartesianErrorDisplaySettings.PropertyLineWidth)
				OnPropertyChanged(PropertyXErrorLowLineWidth);
			else if (propertyKey == CartesianErrorDisplaySettings.PropertyPointStyle)
				OnPropertyChanged(PropertyXErrorLowPointStyle);
			else if (propertyKey == CartesianErrorDisplaySettings.PropertyPointColor)
				OnPropertyChanged(PropertyXErrorLowPointColor);
			else if (propertyKey == CartesianErrorDisplaySettings.PropertyPointSize)
				OnPropertyChanged(PropertyXErrorLowPointSize);
			// A redraw is requested for any change on the low-side X settings.
			OnAppearanceChanged();
		}
		/// <summary>
		/// This handles the vertical high side, with the same remapping as the X handlers.
		/// </summary>
		void HandleYErrorHighDisplaySettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// We have to remap PropertyKeys to XYPlotElement
			PropertyKey propertyKey = e.PropertyKey;
			// Unmatched keys fall through with no property change.
			if (propertyKey == CartesianErrorDisplaySettings.PropertyLineStyle)
				OnPropertyChanged(PropertyYErrorHighLineStyle);
			else if (propertyKey == CartesianErrorDisplaySettings.PropertyLineColor)
				OnPropertyChanged(PropertyYErrorHighLineColor);
			else if (propertyKey == CartesianErrorDisplaySettings.PropertyLineWidth)
				OnPropertyChanged(PropertyYErrorHighLineWidth);
			else if (propertyKey == CartesianErrorDisplaySettings.PropertyPointStyle)
				OnPropertyChanged(PropertyYErrorHighPointStyle);
			else if (propertyKey == CartesianErrorDisplaySettings.PropertyPointColor)
				OnPropertyChanged(PropertyYErrorHighPointColor);
			else if (propertyKey == CartesianErrorDisplaySettings.PropertyPointSize)
				OnPropertyChanged(PropertyYErrorHighPointSize);
			// A redraw is requested for any change on the high-side Y settings.
			OnAppearanceChanged();
		}
		/// <summary>
		/// This handles the vertical low side.
		/// </summary>
		void HandleYErrorLowDisplaySettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// We have to remap PropertyKeys to XYPlotElement
			PropertyKey propertyKey = e.PropertyKey;
			// Unmatched keys fall through with no property change.
			if (propertyKey == CartesianErrorDisplaySettings.PropertyLineStyle)
				OnPropertyChanged(PropertyYErrorLowLineStyle);
			else if (propertyKey == CartesianErrorDisplaySettings.PropertyLineColor)
				OnPropertyChanged(PropertyYErrorLowLineColor);
			else if (propertyKey == CartesianErrorDisplaySettings.PropertyLineWidth)
				OnPropertyChanged(PropertyYErrorLowLineWidth);
			else if (propertyKey == CartesianErrorDisplaySettings.PropertyPointStyle)
				OnPropertyChanged(PropertyYErrorLowPointStyle);
			else if (propertyKey == CartesianErrorDisplaySettings.PropertyPointColor)
				OnPropertyChanged(PropertyYErrorLowPointColor);
			else if (propertyKey == CartesianErrorDisplaySettings.PropertyPointSize)
				OnPropertyChanged(PropertyYErrorLowPointSize);
			// A redraw is requested for any change on the low-side Y settings.
			OnAppearanceChanged();
		}
		#endregion // event handler

		#region Designer support
		#region PropertyKeys
		/// <summary>
		/// Keys are matched by reference in ShouldSerializeValue, ResetValue and the handlers, so
		/// callers must pass these instances. Each name string equals the property name it stands
		/// for.
		/// </summary>
		public static readonly PropertyKey PropertyXErrorDataMode = new PropertyKey("XErrorDataMode");
		public static readonly PropertyKey PropertyXErrorDisplayMode = new PropertyKey("XErrorDisplayMode");
		public static readonly PropertyKey PropertyXErrorHighLineStyle = new PropertyKey("XErrorHighLineStyle");
		public static readonly PropertyKey PropertyXErrorHighLineColor = new PropertyKey("XErrorHighLineColor");
		public static readonly PropertyKey PropertyXErrorHighLineWidth = new PropertyKey("XErrorHighLineWidth");
		public static readonly PropertyKey PropertyXErrorHighPointStyle = new PropertyKey("XErrorHighPointStyle");
		public static readonly PropertyKey PropertyXErrorHighPointColor = new PropertyKey("XErrorHighPointColor");
		public static readonly PropertyKey PropertyXErrorHighPointSize = new PropertyKey("XErrorHighPointSize");
		public static readonly PropertyKey PropertyXErrorLowLineStyle = new PropertyKey("XErrorLowLineStyle");
		public static readonly PropertyKey PropertyXErrorLowLineColor = new PropertyKey("XErrorLowLineColor");
		public static readonly PropertyKey PropertyXErrorLowLineWidth = new PropertyKey("XErrorLowLineWidth");
		public static readonly PropertyKey PropertyXErrorLowPointStyle = new PropertyKey("XErrorLowPointStyle");
		public static readonly PropertyKey PropertyXErrorLowPointColor = new PropertyKey("XErrorLowPointColor");
		public static readonly PropertyKey PropertyXErrorLowPointSize = new PropertyKey("XErrorLowPointSize");
		public static readonly PropertyKey PropertyYErrorDataMode = new PropertyKey("YErrorDataMode");
		public static readonly PropertyKey PropertyYErrorDisplayMode = new PropertyKey("YErrorDisplayMode");
		public static readonly PropertyKey PropertyYErrorHighLineStyle = new PropertyKey("YErrorHighLineStyle");
		public static readonly PropertyKey PropertyYErrorHighLineColor = new PropertyKey("YErrorHighLineColor");
		public static readonly PropertyKey PropertyYErrorHighLineWidth = new PropertyKey("YErrorHighLineWidth");
		public static readonly PropertyKey PropertyYErrorHighPointStyle = new PropertyKey("YErrorHighPointStyle");
		public static readonly PropertyKey PropertyYErrorHighPointColor = new PropertyKey("YErrorHighPointColor");
		public static readonly PropertyKey PropertyYErrorHighPointSize = new PropertyKey("YErrorHighPointSize");
		public static readonly PropertyKey PropertyYErrorLowLineStyle = new PropertyKey("YErrorLowLineStyle");
		public static readonly PropertyKey PropertyYErrorLowLineColor = new PropertyKey("YErrorLowLineColor");
		public static readonly PropertyKey PropertyYErrorLowLineWidth = new PropertyKey("YErrorLowLineWidth");
		public static readonly PropertyKey PropertyYErrorLowPointStyle = new PropertyKey("YErrorLowPointStyle");
		public static readonly PropertyKey PropertyYErrorLowPointColor = new PropertyKey("YErrorLowPointColor");
		public static readonly PropertyKey PropertyYErrorLowPointSize = new PropertyKey("YErrorLowPointSize");
		/// <summary>
		/// This key is also matched by reference, like the error keys above.
		/// </summary>
		public static readonly PropertyKey PropertyDataStateManagement = new PropertyKey("DataStateManagement");
		#endregion // PropertyKeys
		#region ShouldSerializeValue
		/// <summary>
		/// The checks run in order and the first matching key returns; anything unmatched goes to
		/// the base.
		/// </summary>
		public override bool ShouldSerializeValue(object propertyKey)
		{
			// A data mode is serialized only when it differs from the manager's default.
			if (propertyKey == PropertyXErrorDataMode)
				return XErrorDataMode != XYErrorDataManager.DefaultErrorDataMode;
			if (propertyKey == PropertyXErrorDisplayMode)
				return !XErrorDisplayMode.Equals(DefaultErrorDisplayMode);
			// Display-setting keys are forwarded to the settings object under its own generic key,
			// so that object decides what counts as its default.
			if (propertyKey == PropertyXErrorHighLineStyle)
				return XErrorHighDisplaySettings.ShouldSerializeValue(CartesianErrorDisplaySettings.PropertyLineStyle);
			if (propertyKey == PropertyXErrorHighLineColor)
				return XErrorHighDisplaySettings.ShouldSerializeValue(CartesianErrorDisplaySettings.PropertyLineColor);
			if (propertyKey == PropertyXErrorHighLineWidth)
				return XErrorHighDisplaySettings.ShouldSerializeValue(CartesianErrorDisplaySettings.PropertyLineWidth);
			if (propertyKey == PropertyXErrorHighPointStyle)
				return XErrorHighDisplaySettings.ShouldSerializeValue(CartesianErrorDisplaySettings.PropertyPointStyle);
			if (propertyKey == PropertyXErrorHighPointColor)
				return XErrorHighDisplaySettings.ShouldSerializeValue(CartesianErrorDisplaySettings.PropertyPointColor);
			if (propertyKey == PropertyXErrorHighPointSize)
				return XErrorHighDisplaySettings.ShouldSerializeValue(CartesianErrorDisplaySettings.PropertyPointSize);
			if (propertyKey == PropertyXErrorLowLineStyle)
				return XErrorLowDisplaySettings.ShouldSerializeValue(CartesianErrorDisplaySettings.PropertyLineStyle);
			if (propertyKey == PropertyXErrorLowLineColor)
				return XErrorLowDisplaySettings.ShouldSerializeValue(CartesianErrorDisplaySettings.PropertyLineColor);
			if (propertyKey == PropertyXErrorLowLineWidth)
				return XErrorLowDisplaySettings.ShouldSerializeValue(CartesianErrorDisplaySettings.PropertyLineWidth);
			if (propertyKey == PropertyXErrorLowPointStyle)
				return XErrorLowDisplaySettings.ShouldSerializeValue(CartesianErrorDisplaySettings.PropertyPointStyle);
			if (propertyKey == PropertyXErrorLowPointColor)
				return XErrorLowDisplaySettings.ShouldSerializeValue(CartesianErrorDisplaySettings.PropertyPointColor);
			if (propertyKey == PropertyXErrorLowPointSize)
				return XErrorLowDisplaySettings.ShouldSerializeValue(CartesianErrorDisplaySettings.PropertyPointSize);
			if (propertyKey == PropertyYErrorDataMode)
				return YErrorDataMode != XYErrorDataManager.DefaultErrorDataMode;
			if (propertyKey == PropertyYErrorDisplayMode)
				return !YErrorDisplayMode.Equals(DefaultErrorDisplayMode);
			if (propertyKey == PropertyYErrorHighLineStyle)
				return YErrorHighDisplaySettings.ShouldSerializeValue(CartesianErrorDisplaySettings.PropertyLineStyle);
			if (propertyKey == PropertyYErrorHighLineColor)
				return YErrorHighDisplaySettings.ShouldSerializeValue(CartesianErrorDisplaySettings.PropertyLineColor);
			if (propertyKey == PropertyYErrorHighLineWidth)
				return YErrorHighDisplaySettings.ShouldSerializeValue(CartesianErrorDisplaySettings.PropertyLineWidth);
			if (propertyKey == PropertyYErrorHighPointStyle)
				return YErrorHighDisplaySettings.ShouldSerializeValue(CartesianErrorDisplaySettings.PropertyPointStyle);
			if (propertyKey == PropertyYErrorHighPointColor)
				return YErrorHighDisplaySettings.ShouldSerializeValue(CartesianErrorDisplaySettings.PropertyPointColor);
			if (propertyKey == PropertyYErrorHighPointSize)
				return YErrorHighDisplaySettings.ShouldSerializeValue(CartesianErrorDisplaySettings.PropertyPointSize);
			if (propertyKey == PropertyYErrorLowLineStyle)
				return YErrorLowDisplaySettings.ShouldSerializeValue(CartesianErrorDisplaySettings.PropertyLineStyle);
			if (propertyKey == PropertyYErrorLowLineColor)
				return YErrorLowDisplaySettings.ShouldSerializeValue(CartesianErrorDisplaySettings.PropertyLineColor);
			if (propertyKey == PropertyYErrorLowLineWidth)
				return YErrorLowDisplaySettings.ShouldSerializeValue(CartesianErrorDisplaySettings.PropertyLineWidth);
			if (propertyKey == PropertyYErrorLowPointStyle)
				return YErrorLowDisplaySettings.ShouldSerializeValue(CartesianErrorDisplaySettings.PropertyPointStyle);
			if (propertyKey == PropertyYErrorLowPointColor)
				return YErrorLowDisplaySettings.ShouldSerializeValue(CartesianErrorDisplaySettings.PropertyPointColor);
			if (propertyKey == PropertyYErrorLowPointSize)
				return YErrorLowDisplaySettings.ShouldSerializeValue(CartesianErrorDisplaySettings.PropertyPointSize);
			// This compares with the type's inequality operator against the shared static default.
			if (propertyKey == PropertyDataStateManagement)
				return DataStateManagement != DefaultDataStateManagement;
			return base.ShouldSerializeValue(propertyKey);
		}
		#endregion // ShouldSerializeValue
		#region ResetValue
		/// <summary>
		/// The data and display modes are reset through their setters, so events fire only if the
		/// value actually changes.
		/// </summary>
		public override void ResetValue(object propertyKey)
		{
			// Each branch handles exactly one key; an unmatched key falls through to
			// base.ResetValue.
			if (propertyKey == PropertyXErrorDataMode)
				XErrorDataMode = XYErrorDataManager.DefaultErrorDataMode;
			else if (propertyKey == PropertyXErrorDisplayMode)
				XErrorDisplayMode = DefaultErrorDisplayMode;
			else if (propertyKey == PropertyXErrorHighLineStyle)
				XErrorHighDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyLineStyle);
			else if (propertyKey == PropertyXErrorHighLineColor)
				XErrorHighDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyLineColor);
			else if (propertyKey == PropertyXErrorHighLineWidth)
				XErrorHighDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyLineWidth);
			else if (propertyKey == PropertyXErrorHighPointStyle)
				XErrorHighDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyPointStyle);
			else if (propertyKey == PropertyXErrorHighPointColor)
				XErrorHighDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyPointColor);
			else if (propertyKey == PropertyXErrorHighPointSize)
				XErrorHighDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyPointSize);
			else if (propertyKey == PropertyXErrorLowLineStyle)
				XErrorLowDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyLineStyle);
			else if (propertyKey == PropertyXErrorLowLineColor)
				XErrorLowDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyLineColor);
			else if (propertyKey == PropertyXErrorLowLineWidth)
				XErrorLowDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyLineWidth);
			else if (propertyKey == PropertyXErrorLowPointStyle)
				XErrorLowDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyPointStyle);
			else if (propertyKey == PropertyXErrorLowPointColor)
				XErrorLowDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyPointColor);
			else if (propertyKey == PropertyXErrorLowPointSize)
				XErrorLowDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyPointSize);
			else if (propertyKey == PropertyYErrorDataMode)
				YErrorDataMode = XYErrorDataManager.DefaultErrorDataMode;
			else if (propertyKey == PropertyYErrorDisplayMode)
				YErrorDisplayMode = DefaultErrorDisplayMode;
			else if (propertyKey == PropertyYErrorHighLineStyle)
				YErrorHighDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyLineStyle);
			else if (propertyKey == PropertyYErrorHighLineColor)
				YErrorHighDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyLineColor);
			else if (propertyKey == PropertyYErrorHighLineWidth)
				YErrorHighDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyLineWidth);
			else if (propertyKey == PropertyYErrorHighPointStyle)
				YErrorHighDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyPointStyle);
			else if (propertyKey == PropertyYErrorHighPointColor)
				YErrorHighDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyPointColor);
			else if (propertyKey == PropertyYErrorHighPointSize)
				YErrorHighDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyPointSize);
			else if (propertyKey == PropertyYErrorLowLineStyle)
				YErrorLowDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyLineStyle);
			else if (propertyKey == PropertyYErrorLowLineColor)
				YErrorLowDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyLineColor);
			else if (propertyKey == PropertyYErrorLowLineWidth)
				YErrorLowDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyLineWidth);
			else if (propertyKey == PropertyYErrorLowPointStyle)
				YErrorLowDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyPointStyle);
			else if (propertyKey == PropertyYErrorLowPointColor)
				YErrorLowDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyPointColor);
			else if (propertyKey == PropertyYErrorLowPointSize)
				YErrorLowDisplaySettings.ResetValue(CartesianErrorDisplaySettings.PropertyPointSize);
			else if (propertyKey == PropertyDataStateManagement)
				DataStateManagement = DefaultDataStateManagement;
			else
				base.ResetValue(propertyKey);
		}
		#endregion // ResetValue
		#endregion // Designer support
	}
}
