using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Represents an XY plot on an XY graph that plots 
	/// points from two arrays of data specifying x and y values. This can be 
	/// used to plot generic (x,y) data where a time axis for the x axis is 
	/// not relevant (e.g. plotting frequency vs. amplitude).
	/// </summary>
	[Designer("NationalInstruments.UI.Internal.Design.XYPlotDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(IDesigner))]
	[DebuggerDisplay("\\{XAxis={XAxis} YAxis={YAxis}}")]
	public class XYPlot : CartesianPlot
	{
		#region Data members

		VirtualProxyDescriptor _virtualProxyDescriptor = VirtualProxyDescriptor.None;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="XYPlot"/> class.
		/// </summary>
		protected XYPlot()
			: base()
		{
			// The plot forwards the element's draw notifications as its own BeforeDraw and
			// AfterDraw events. Dispose detaches both handlers, so any handler added here must
			// also be removed there.
			XYPlotElement.BeforeDraw += OnBeforeDraw;
			XYPlotElement.AfterDraw += OnAfterDraw;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="XYPlot"/> class as a
		/// member of a collection.
		/// </summary>
		/// <param name="collectionName">Collection name from which the child control is being accessed.</param>
		/// <param name="index">Index of the child control in the collection.</param>
		private XYPlot(string collectionName, int index)
			: this()
		{
			// GetService hands this descriptor out. Instances built through other constructors
			// keep VirtualProxyDescriptor.None.
			_virtualProxyDescriptor = new VirtualProxyDescriptor(collectionName, index);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="XYPlot"/> class with the specified 
		/// x-axis and y-axis.
		/// </summary>
		/// <param name="xAxis">The x-axis of the plot.</param>
		/// <param name="yAxis">The y-axis of the plot.</param>
		protected XYPlot(XAxis xAxis, YAxis yAxis)
			: this()
		{
			// Both axes are checked before either is assigned, so a null argument leaves the plot
			// without a partly set axis pair.
			if (xAxis == null)
				throw ExceptionBuilder.ArgumentNull("xAxis");
			if (yAxis == null)
				throw ExceptionBuilder.ArgumentNull("yAxis");

			// The axes are stored as their elements on XYPlotElement, not as fields of this
			// object.
			this.XAxis = xAxis;
			this.YAxis = yAxis;
		}

		#endregion

		#region IDisposable implementation

		/// <include file='InheritDoc.xml' path='InheritDoc/Methods/def[@name="Dispose"]/*' />
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The lock and the IsDisposed check ensure the draw handlers are detached at most
				// once, even if Dispose runs more than once.
				lock(this)
				{
					if (!this.IsDisposed)
					{
						// Handlers are removed before base.Dispose runs, while XYPlotElement is
						// still reachable.
						XYPlotElement.BeforeDraw -= OnBeforeDraw;
						XYPlotElement.AfterDraw -= OnAfterDraw;
					}
				}
			}

			// Always called, so the base cleanup runs for both disposing and finalizing paths.
			base.Dispose (disposing);
		}
		#endregion

		#region IServiceProvider implementation

		/// <include file='InheritDoc.xml' path='InheritDoc/Methods/def[@name="GetService"]/*' />
		protected override object GetService(System.Type service)
		{
			object serviceObject = null;
			// VirtualProxyDescriptor is checked first. IXYDataPersistence requests are then
			// answered by the element itself, and any other type falls through to the base
			// provider.
			if (typeof(VirtualProxyDescriptor).IsAssignableFrom(service))
				serviceObject = _virtualProxyDescriptor;
			else if (typeof(IXYDataPersistence).IsAssignableFrom(service))
				serviceObject = XYPlotElement;
			else
				serviceObject = base.GetService(service);

			return serviceObject;
		}

		#endregion

		#region Internal members

		internal override NationalInstruments.Restricted.ControlElement CreateElement()
		{
			// This is the element that XYPlotElement later casts back from Element.
			return new XYPlotElement(this);
		}

		internal NationalInstruments.UI.Internal.XYPlotElement XYPlotElement
		{
			get
			{
				// The as-cast yields null if Element is some other element type. Every property
				// below would then throw a NullReferenceException.
				return Element as NationalInstruments.UI.Internal.XYPlotElement;
			}
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the x-axis for the plot.
		/// </summary>
		/// <remarks>
		/// The x-axis can be selected from the XAxes property of the owning XYGraph.
		/// </remarks>
		[TypeConverter(typeof(NationalInstruments.UI.Converters.XYPlotXAxisConverter))]
		[Description("The x-axis for the plot.")]
		[Category("Axes")]
		public XAxis XAxis
		{
			get
			{
                ThrowExceptionIfDisposed();

				// The element stores an axis element. The public XAxis is recovered through its
				// Object, and the result is null when no axis is assigned.
				if (XYPlotElement.XAxis != null)
					return XYPlotElement.XAxis.Object as XAxis;
				return null;
			}
			set
			{
                ThrowExceptionIfDisposed();

				// A null value clears the element's axis. ValidatePlot then throws until an axis
				// is set again.
				if (value != null)
					XYPlotElement.XAxis = value.Element as NationalInstruments.UI.Internal.XAxisElement;
				else
					XYPlotElement.XAxis = null;
			}
		}

		bool ShouldSerializeXAxis()
		{
			// Serialization is decided by the element's own property store, not by comparing with
			// a default value here.
			return XYPlotElement.ShouldSerializeValue(CartesianPlotElement.PropertyXAxis);
		}

		void ResetXAxis()
		{
			// Resetting prefers the owning graph's first x-axis. The stored default is used only
			// when there is no IXYGraph owner or that owner has no x-axes.
			IXYGraph owner = Owner as IXYGraph;
			if (owner != null && owner.XAxes.Count > 0)
				XAxis = owner.XAxes[0];
			else
				XYPlotElement.ResetValue(CartesianPlotElement.PropertyXAxis);
		}

		/// <summary>
		/// Gets or sets the y-axis for the plot.
		/// </summary>
		/// <remarks>
		/// The y-axis can be selected from the YAxes property of the owning XYGraph.
		/// </remarks>
		[TypeConverter(typeof(NationalInstruments.UI.Converters.XYPlotYAxisConverter))]
		[Category("Axes")]
		[Description("The y-axis for the plot.")]
		public YAxis YAxis
		{
			get
			{
                ThrowExceptionIfDisposed();

				// The getter returns null when no axis element is assigned.
				if (XYPlotElement.YAxis != null)
					return XYPlotElement.YAxis.Object as YAxis;
				return null;
			}
			set
			{
                ThrowExceptionIfDisposed();

				// A null value clears the element's axis. ValidatePlot then throws until an axis
				// is set again.
				if (value != null)
					XYPlotElement.YAxis = value.Element as NationalInstruments.UI.Internal.YAxisElement;
				else
					XYPlotElement.YAxis = null;
			}
		}

		bool ShouldSerializeYAxis()
		{
			return XYPlotElement.ShouldSerializeValue(CartesianPlotElement.PropertyYAxis);
		}

		void ResetYAxis()
		{
			// Resetting prefers the owning graph's first y-axis. The stored default is used only
			// when there is no IXYGraph owner or that owner has no y-axes.
			IXYGraph owner = Owner as IXYGraph;
			if (owner != null && owner.YAxes.Count > 0)
				YAxis = owner.YAxes[0];
			else
				XYPlotElement.ResetValue(CartesianPlotElement.PropertyYAxis);
		}
		
		/// <summary>
		/// Gets or sets the style for connecting two consecutive data points on the plot.
		/// </summary>
		/// <exception cref="System.ArgumentException">value is not a member of <see cref="NationalInstruments.UI.LineStep"/>.</exception>
		/// <remarks>
		/// If this property is set to a value besides "None", consecutive data points will be connected 
		/// using the specified line style. The LineStep property allows you to select the specific 
		/// step algorithm that is used to draw the line.
		/// </remarks>
		[Editor("NationalInstruments.UI.Internal.Design.LineStepEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4",
			typeof(System.Drawing.Design.UITypeEditor)),
		Category("Appearance")]
		[Description("The style for connecting two consecutive data points on the plot.")]
		public LineStep LineStep
		{
			get
			{
				ThrowExceptionIfDisposed();

				// The element keeps an internal step representation. The value is converted in
				// both directions, so the two enums must stay in step.
				return LineStepInternal.ToLineStep(XYPlotElement.LineStep);
			}
			set 
			{
				ThrowExceptionIfDisposed();

				// Enum.IsDefined rejects any integer cast to LineStep that has no named member,
				// before the value is converted.
				if(!Enum.IsDefined(typeof(LineStep), value))
					throw ExceptionBuilder.InvalidEnumArgument("value", (int)value, typeof(LineStep));
				
				XYPlotElement.LineStep = LineStepInternal.ToLineStepInternal(value);
			}
		}

		bool ShouldSerializeLineStep()
		{
			return XYPlotElement.ShouldSerializeValue(CartesianPlotElement.PropertyLineStep);
		}

		void ResetLineStep()
		{
			XYPlotElement.ResetValue(CartesianPlotElement.PropertyLineStep);
		}

		/// <summary>
		/// Gets or sets the base to which the plot draws or fills.
		/// </summary>
		[Category("Fill/Lines To Base"),
		Editor("NationalInstruments.UI.Internal.Design.XYPlotFillBaseEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor))]
		[Description("The base to which the plot draws or fills")]
		public XYPlotFillBase FillBase
		{
			get
			{
				ThrowExceptionIfDisposed();

				return XYPlotElement.FillBase;
			}
			set
			{
				ThrowExceptionIfDisposed();

				// Values with no named XYPlotFillBase member are rejected before they reach the
				// element.
				if(!Enum.IsDefined(typeof(XYPlotFillBase), value))
					throw ExceptionBuilder.InvalidEnumArgument("value", (int)value, typeof(XYPlotFillBase));
				
				XYPlotElement.FillBase = value;
			}
		}

		bool ShouldSerializeFillBase()
		{
			return XYPlotElement.ShouldSerializeValue(CartesianPlotElement.PropertyFillBase);
		}

		void ResetFillBase()
		{
			XYPlotElement.ResetValue(CartesianPlotElement.PropertyFillBase);
		}

		/// <summary>
		/// Gets or sets the base plot used by fill or lines to base. <strong>Null</strong> refers to 
		/// a base of y-value zero.
		/// </summary>
		[Category("Fill/Lines To Base"),
		TypeConverter(typeof(NationalInstruments.UI.Converters.XYPlotBasePlotConverter)),
		Description("The base plot used for fill or lines to base")]
		public XYPlot BasePlot
		{
			get
			{
                ThrowExceptionIfDisposed();

				// The getter returns null when no base plot is set, which the summary documents as
				// a base of y-value zero.
				if (XYPlotElement.BasePlot != null)
					return XYPlotElement.BasePlot.Object as XYPlot;
				return null;
			}
			set
			{
                ThrowExceptionIfDisposed();

				// A plot cannot use itself as its base. Only direct self-reference is checked
				// here.
				if (value == this)
					throw ExceptionBuilder.ValueCannotEqualCurrentInstance("value", this.GetType());

				// A null value clears the base. A non-null value is stored as that plot's element.
				XYPlotElement.BasePlot = (null == value) ? null : value.Element as XYPlotElement;
			}
		}

		bool ShouldSerializeBasePlot()
		{
			return XYPlotElement.ShouldSerializeValue(CartesianPlotElement.PropertyBasePlot);
		}

		void ResetBasePlot()
		{
			XYPlotElement.ResetValue(CartesianPlotElement.PropertyBasePlot);
		}

		/// <summary>
		/// Gets or sets a value indicating whether or not data tooltips are shown when the mouse 
		/// hovers over a data point.
		/// </summary>
		[ControlTypeAttribute(ControlType.WindowsForms)]
		[Description("Determines if plot data tooltips are shown when the mouse hovers over a data point.")]
		[Category("Behavior")]
		public bool ToolTipsEnabled
		{
			get
			{
                ThrowExceptionIfDisposed();

				return XYPlotElement.ToolTipsEnabled;
			}
			set 
			{
                ThrowExceptionIfDisposed();

				XYPlotElement.ToolTipsEnabled = value;
			}
		}

		bool ShouldSerializeToolTipsEnabled()
		{
			return XYPlotElement.ShouldSerializeValue(CartesianPlotElement.PropertyToolTipsEnabled);
		}

		void ResetToolTipsEnabled()
		{
			XYPlotElement.ResetValue(CartesianPlotElement.PropertyToolTipsEnabled);
		}

		/// <summary>
		/// Gets or sets the format of the x data value in a plot data tooltip. <strong>Null</strong> is the default value, indicating
		/// that the setting should be inherited from a parent control or, ultimately, the ambient graph setting.
		/// </summary>
		/// <seealso cref="XYGraph.ToolTipXFormat"/>
		[Description("Specifies the format of the x data value in a plot data tooltip.")]
		[ControlTypeAttribute(ControlType.WindowsForms)]
		[AmbientValue(null)]
		[Category("Behavior")]
		public FormatString ToolTipXFormat
		{
			get
			{
                ThrowExceptionIfDisposed();

				return XYPlotElement.ToolTipXFormat;
			}
			set 
			{
                ThrowExceptionIfDisposed();

				XYPlotElement.ToolTipXFormat = value;
			}
		}

		bool ShouldSerializeToolTipXFormat()
		{
			return XYPlotElement.ShouldSerializeValue(CartesianPlotElement.PropertyToolTipXFormat);
		}

		void ResetToolTipXFormat()
		{
			XYPlotElement.ResetValue(CartesianPlotElement.PropertyToolTipXFormat);
		}

		/// <summary>
		/// Gets or sets the format of the y data value in a plot data tooltip. <strong>Null</strong> is the default value, indicating
		/// that the setting should be inherited from a parent control or, ultimately, the ambient graph setting.
		/// </summary>
		/// <seealso cref="XYGraph.ToolTipYFormat"/>
		[ControlTypeAttribute(ControlType.WindowsForms)]
		[Description("Specifies the format of the y data value in a plot data tooltip.")]
		[AmbientValue(null)]
		[Category("Behavior")]
		public FormatString ToolTipYFormat
		{
			get
			{
                ThrowExceptionIfDisposed();

				return XYPlotElement.ToolTipYFormat;
			}
			set 
			{
                ThrowExceptionIfDisposed();

				XYPlotElement.ToolTipYFormat = value;
			}
		}

		bool ShouldSerializeToolTipYFormat()
		{
			return XYPlotElement.ShouldSerializeValue(CartesianPlotElement.PropertyToolTipYFormat);
		}

		void ResetToolTipYFormat()
		{
			XYPlotElement.ResetValue(CartesianPlotElement.PropertyToolTipYFormat);
		}

		/// <summary>
		/// Specifies the data state management strategy for the XY data of the 
		/// XYPlot.
		/// </summary>
		[ControlTypeAttribute(ControlType.WebForms)]
		[Description("The data state management strategy for the XY data of the XYPlot.")]
		[Category("Behavior")]
		public XYDataStateManagement DataStateManagement
		{
            get
            {
                ThrowExceptionIfDisposed();

                return XYPlotElement.DataStateManagement;
            }
            set
            {
                ThrowExceptionIfDisposed();

                // Null is rejected. A null strategy cannot be used to restore the default;
                // ResetDataStateManagement does that.
                if (value == null)
					throw ExceptionBuilder.ArgumentNull("value");

                XYPlotElement.DataStateManagement = value;
            }
		}

		bool ShouldSerializeDataStateManagement()
		{
			return XYPlotElement.ShouldSerializeValue(XYPlotElement.PropertyDataStateManagement);
		}

		void ResetDataStateManagement()
		{
			XYPlotElement.ResetValue(XYPlotElement.PropertyDataStateManagement);
		}
        #endregion
		#region Public methods

		/// <summary>
		/// Verifies that this plot is valid.
		/// </summary>
		/// <exception cref="System.InvalidOperationException"><see cref="XAxis"/> is not set.</exception>
		/// <exception cref="System.InvalidOperationException"><see cref="YAxis"/> is not set.</exception>
		/// <exception cref="System.InvalidOperationException"><see cref="CartesianPlot.Owner"/> is not null, but does not equal <see cref="XAxis"/>'s "Owner".</exception>
		/// <exception cref="System.InvalidOperationException"><see cref="CartesianPlot.Owner"/> is not null, but does not equal <see cref="YAxis"/>'s "Owner".</exception>
		internal override void ValidatePlot()
		{
			// The order of checks decides which error is reported: missing x-axis, then missing
			// y-axis, then ownership mismatch.
			if (XAxis == null)
				throw ExceptionBuilder.PlotXAxisNull();
			if (YAxis == null)
				throw ExceptionBuilder.PlotYAxisNull();
			// A plot with no owner is valid as long as both axes are set. The ownership check
			// applies only once the plot belongs to a graph.
			if (Owner != null)
			{
				if (Owner != XAxis.Owner)
					throw ExceptionBuilder.PlotXAxisOwnerMismatch();
				if (Owner != YAxis.Owner)
					throw ExceptionBuilder.PlotYAxisOwnerMismatch();
			}
		}

		internal override void DrawInternal(ComponentDrawArgs args)
		{
			// Validation runs before any base drawing, so a plot without valid axes throws instead
			// of drawing.
			ValidatePlot();

			base.DrawInternal (args);
		}

		/// <summary>
		/// Gets or sets the data mode for x error data on the plot.
		/// </summary>
		[Category("X Error Data"),
		Editor("NationalInstruments.UI.Internal.Design.ErrorDataModeEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4",
			typeof(System.Drawing.Design.UITypeEditor)),
		Description("The data mode for x error data on the plot.")]
		public XYErrorDataMode XErrorDataMode
		{
			get 
			{
                ThrowExceptionIfDisposed();

				return XYPlotElement.XErrorDataMode;
			}
			set 
			{
                ThrowExceptionIfDisposed();

				// Null is rejected. ResetXErrorDataMode is the way to return to the default.
				if (value == null)
					throw ExceptionBuilder.ArgumentNull("value");

				XYPlotElement.XErrorDataMode = value;
			}
		}

		bool ShouldSerializeXErrorDataMode()
		{
			return XYPlotElement.ShouldSerializeValue(XYPlotElement.PropertyXErrorDataMode);
		}

		void ResetXErrorDataMode()
		{
			XYPlotElement.ResetValue(XYPlotElement.PropertyXErrorDataMode);
		}

		/// <summary>
		/// Gets or sets the display mode for x error data on the plot.
		/// </summary>
		/// <exception cref="System.ArgumentException">value is not a member of <see cref="ErrorBandDisplayModes"/>.</exception>
		[Description("The display mode for x error data on the plot."),
		Category("X Error Data")]
		public ErrorBandDisplayModes XErrorDisplayMode
		{
			get 
			{
                ThrowExceptionIfDisposed();

				return XYPlotElement.XErrorDisplayMode;
			}
			set 
			{
                ThrowExceptionIfDisposed();

				// Only values with a name in ErrorBandDisplayModes pass Enum.IsDefined.
				if(!Enum.IsDefined(typeof(ErrorBandDisplayModes), value))
					throw ExceptionBuilder.InvalidEnumArgument("value", (int)value, typeof(ErrorBandDisplayModes));
				
				XYPlotElement.XErrorDisplayMode = value;
			}
		}

		bool ShouldSerializeXErrorDisplayMode()
		{
			return XYPlotElement.ShouldSerializeValue(XYPlotElement.PropertyXErrorDisplayMode);
		}

		void ResetXErrorDisplayMode()
		{
			XYPlotElement.ResetValue(XYPlotElement.PropertyXErrorDisplayMode);
		}

		/// <summary>
		/// Gets or sets the style of the high error band line for x error data on the plot.
		/// </summary>
		[Description("The style of the high error band line for x error data on the plot."),
		Category("X Error Data"),
		Editor("NationalInstruments.UI.Internal.Design.CartesianHorizontalErrorHighLineStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4",
			typeof(System.Drawing.Design.UITypeEditor))]
		public LineStyle XErrorHighLineStyle
		{
			get 
			{
                ThrowExceptionIfDisposed();

				return XYPlotElement.XErrorHighLineStyle;
			}
			set 
			{
                ThrowExceptionIfDisposed();

				if (value == null)
					throw ExceptionBuilder.ArgumentNull("value");

				XYPlotElement.XErrorHighLineStyle = value;
			}
		}

		bool ShouldSerializeXErrorHighLineStyle()
		{
			return XYPlotElement.ShouldSerializeValue(XYPlotElement.PropertyXErrorHighLineStyle);
		}

		void ResetXErrorHighLineStyle()
		{
			XYPlotElement.ResetValue(XYPlotElement.PropertyXErrorHighLineStyle);
		}

		/// <summary>
		/// Gets or sets the color of the high error band line for x error data on the plot.
		/// </summary>
		[Description("The color of the high error band line for x error data on the plot."),
		Category("X Error Data"),
		RefreshProperties(RefreshProperties.Repaint)]
		public Color XErrorHighLineColor
		{
			get 
			{
                ThrowExceptionIfDisposed();

				return XYPlotElement.XErrorHighLineColor;
			}
			set 
			{
                ThrowExceptionIfDisposed();

				XYPlotElement.XErrorHighLineColor = value;
			}
		}

		bool ShouldSerializeXErrorHighLineColor()
		{
			return XYPlotElement.ShouldSerializeValue(XYPlotElement.PropertyXErrorHighLineColor);
		}

		void ResetXErrorHighLineColor()
		{
			XYPlotElement.ResetValue(XYPlotElement.PropertyXErrorHighLineColor);
		}

		/// <summary>
		/// Gets or sets the width of the high error band line for x error data on the plot.
		/// </summary>
		/// <exception cref="System.ArgumentOutOfRangeException">value is non-positive or exceed the expected bounds.</exception>
		[Description("The width of the high error band line for x error data on the plot."),
		Category("X Error Data"),
		RefreshProperties(RefreshProperties.Repaint)]
		public float XErrorHighLineWidth
		{
			get 
			{
                ThrowExceptionIfDisposed();

				return XYPlotElement.XErrorHighLineWidth;
			}
			set 
			{
                ThrowExceptionIfDisposed();

				// Zero and negative widths are rejected first. NaN fails every comparison, so it
				// passes this test and needs the check below. Positive infinity passes this test
				// as well.
				if (value <= 0)
					throw ExceptionBuilder.LineWidthOutOfRange("value");
				// This catches NaN and positive infinity, which the <= 0 test lets through.
				// Negative infinity was already rejected above.
				if (float.IsNaN(value) || float.IsNegativeInfinity(value) || float.IsPositiveInfinity(value))
					throw ExceptionBuilder.ArgumentOutOfRangeNaNOrInfinity("value");

				XYPlotElement.XErrorHighLineWidth = value;
			}
		}

		bool ShouldSerializeXErrorHighLineWidth()
		{
			return XYPlotElement.ShouldSerializeValue(XYPlotElement.PropertyXErrorHighLineWidth);
		}

		void ResetXErrorHighLineWidth()
		{
			XYPlotElement.ResetValue(XYPlotElement.PropertyXErrorHighLineWidth);
		}
		
		/// <summary>
		/// Gets or sets the style of the high error point for x error data on the plot.
		/// </summary>
		[Description("The style of the high error point for x error data on the plot."),
		Category("X Error Data"),
		Editor("NationalInstruments.UI.Internal.Design.CartesianHorizontalErrorHighPointStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4",
			typeof(System.Drawing.Design.UITypeEditor))]
		public PointStyle XErrorHighPointStyle
		{
			get 
			{
                ThrowExceptionIfDisposed();

				return XYPlotElement.XErrorHighPointStyle;
			}
			set 
			{
                ThrowExceptionIfDisposed();

				if (value == null)
					throw ExceptionBuilder.ArgumentNull("value");

				XYPlotElement.XErrorHighPointStyle = value;
			}
		}

		bool ShouldSerializeXErrorHighPointStyle()
		{
			return XYPlotElement.ShouldSerializeValue(XYPlotElement.PropertyXErrorHighPointStyle);
		}

		void ResetXErrorHighPointStyle()
		{
			XYPlotElement.ResetValue(XYPlotElement.PropertyXErrorHighPointStyle);
		}

		/// <summary>
		/// Gets or sets the color of the high error point for x error data on the plot.
		/// </summary>
		[Description("The color of the high error point for x error data on the plot."),
		Category("X Error Data"),
		RefreshProperties(RefreshProperties.Repaint)]
		public Color XErrorHighPointColor
		{
			get 
			{
                ThrowExceptionIfDisposed();

				return XYPlotElement.XErrorHighPointColor;
			}
			set 
			{
                ThrowExceptionIfDisposed();

				XYPlotElement.XErrorHighPointColor = value;
			}
		}
		
		bool ShouldSerializeXErrorHighPointColor()
		{
			return XYPlotElement.ShouldSerializeValue(XYPlotElement.PropertyXErrorHighPointColor);
		}

		void ResetXErrorHighPointColor()
		{
			XYPlotElement.ResetValue(XYPlotElement.PropertyXErrorHighPointColor);
		}

		/// <summary>
		/// Gets or sets the size of the high error point for x error data on the plot.
		/// </summary>
		/// <exception cref="System.ArgumentOutOfRangeException">value is non-positive or exceed the expected bounds.</exception>
		[Description("The size of the high error point for x error data on the plot."),
		Category("X Error Data"),
		RefreshProperties(RefreshProperties.Repaint)]
		public Size XErrorHighPointSize
		{
			get 
			{
                ThrowExceptionIfDisposed();

				return XYPlotElement.XErrorHighPointSize;
			}
			set 
			{
                ThrowExceptionIfDisposed();

				// Zero width or height is accepted, so a point can be sized to 0x0. Only negative
				// dimensions throw.
				if (value.Width < 0 || value.Height < 0)
					throw ExceptionBuilder.SizeOutOfRange("value");

				XYPlotElement.XErrorHighPointSize = value;
			}
		}

		bool ShouldSerializeXErrorHighPointSize()
		{
			return XYPlotElement.ShouldSerializeValue(XYPlotElement.PropertyXErrorHighPointSize);
		}

		void ResetXErrorHighPointSize()
		{
			XYPlotElement.ResetValue(XYPlotElement.PropertyXErrorHighPointSize);
		}

		/// <summary>
		/// Gets or sets the style of the low error band line for x error data on the plot.
		/// </summary>
		[Description("The style of the low error band line for x error data on the plot."),
		Category("X Error Data"),
		Editor("NationalInstruments.UI.Internal.Design.CartesianHorizontalErrorLowLineStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4",
			typeof(System.Drawing.Design.UITypeEditor))]
		public LineStyle XErrorLowLineStyle
		{
			get 
			{
                ThrowExceptionIfDisposed();

				return XYPlotElement.XErrorLowLineStyle;
			}
			set 
			{
                ThrowExceptionIfDisposed();

				if (value == null)
					throw ExceptionBuilder.ArgumentNull("value");

				XYPlotElement.XErrorLowLineStyle = value;
			}
		}

		bool ShouldSerializeXErrorLowLineStyle()
		{
			return XYPlotElement.ShouldSerializeValue(XYPlotElement.PropertyXErrorLowLineStyle);
		}

		void ResetXErrorLowLineStyle()
		{
			XYPlotElement.ResetValue(XYPlotElement.PropertyXErrorLowLineStyle);
		}

		/// <summary>
		/// Gets or sets the color of the low error band line for x error data on the plot.
		/// </summary>
		[Description("The color of the low error band line for x error data on the plot."),
		Category("X Error Data"),
		RefreshProperties(RefreshProperties.Repaint)]
		public Color XErrorLowLineColor
		{
			get 
			{
                ThrowExceptionIfDisposed();

				return XYPlotElement.XErrorLowLineColor;
			}
			set 
			{
                ThrowExceptionIfDisposed();

				XYPlotElement.XErrorLowLineColor = value;
			}
		}

		bool ShouldSerializeXErrorLowLineColor()
		{
			return XYPlotElement.ShouldSerializeValue(XYPlotElement.PropertyXErrorLowLineColor);
		}

		void ResetXErrorLowLineColor()
		{
			XYPlotElement.ResetValue(XYPlotElement.PropertyXErrorLowLineColor);
		}

		/// <summary>
		/// Gets or sets the width of the low error band line for x error data on the plot.
		/// </summary>
		/// <exception cref="System.ArgumentOutOfRangeException">value is non-positive or exceed the expected bounds.</exception>
		[Description("The width of the low error band line for x error data on the plot."),
		Category("X Error Data"),
		RefreshProperties(RefreshProperties.Repaint)]
		public float XErrorLowLineWidth
		{
			get 
			{
                ThrowExceptionIfDisposed();

				return XYPlotElement.XErrorLowLineWidth;
			}
			set 
			{
                ThrowExceptionIfDisposed();

				// Zero and negative widths are rejected first. NaN fails every comparison, so it
				// passes this test and needs the check below.
				if (value <= 0)
					throw ExceptionBuilder.LineWidthOutOfRange("value");
				if (float.IsNaN(value) || float.IsNegativeInfinity(value) || float.IsPositiveInfinity(value))
					throw ExceptionBuilder.ArgumentOutOfRangeNaNOrInfinity("value");

				XYPlotElement.XErrorLowLineWidth = value;
			}
		}

		bool ShouldSerializeXErrorLowLineWidth()
		{
			return XYPlotElement.ShouldSerializeValue(XYPlotElement.PropertyXErrorLowLineWidth);
		}

		void ResetXErrorLowLineWidth()
		{
			XYPlotElement.ResetValue(XYPlotElement.PropertyXErrorLowLineWidth);
		}
		
		/// <summary>
		/// Gets or sets the style of the low error point for x error data on the plot.
		/// </summary>
		[Description("The style of the low error point for x error data on the plot."),
		Category("X Error Data"),
		Editor("NationalInstruments.UI.Internal.Design.CartesianHorizontalErrorLowPointStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4",
			typeof(System.Drawing.Design.UITypeEditor))]
		public PointStyle XErrorLowPointStyle
		{
			get 
			{
                ThrowExceptionIfDisposed();

				return XYPlotElement.XErrorLowPointStyle;
			}
			set 
			{
                ThrowExceptionIfDisposed();

				if (value == null)
					throw ExceptionBuilder.ArgumentNull("value");

				XYPlotElement.XErrorLowPointStyle = value;
			}
		}

		bool ShouldSerializeXErrorLowPointStyle()
		{
			return XYPlotElement.ShouldSerializeValue(XYPlotElement.PropertyXErrorLowPointStyle);
		}

		void ResetXErrorLowPointStyle()
		{
			XYPlotElement.ResetValue(XYPlotElement.PropertyXErrorLowPointStyle);
		}

		/// <summary>
		/// Gets or sets the color of the low error point for x error data on the plot.
		/// </summary>
		[Description("The color of the low error point for x error data on the plot."),
		Category("X Error Data"),
		RefreshProperties(RefreshProperties.Repaint)]
		public Color XErrorLowPointColor
		{
			get 
			{
                ThrowExceptionIfDisposed();

				return XYPlotElement.XErrorLowPointColor;
			}
			set 
			{
                ThrowExceptionIfDisposed();

				XYPlotElement.XErrorLowPointColor = value;
			}
		}

		bool ShouldSerializeXErrorLowPointColor()
		{
			return XYPlotElement.ShouldSerializeValue(XYPlotElement.PropertyXErrorLowPointColor);
		}

		void ResetXErrorLowPointColor()
		{
			XYPlotElement.ResetValue(XYPlotElement.PropertyXErrorLowPointColor);
		}
		
		/// <summary>
		/// Gets or sets the size of the low error point for x error data on the plot.
		/// </summary>
		/// <exception cref="System.ArgumentOutOfRangeException">value is non-positive or exceed the expected bounds.</exception>
		[Description("The size of the low error point for x error data on the plot."),
		Category("X Error Data"),
		RefreshProperties(RefreshProperties.Repaint)]
		public Size XErrorLowPointSize
		{
			get 
			{
                ThrowExceptionIfDisposed();

				return XYPlotElement.XErrorLowPointSize;
			}
			set 
			{
                ThrowExceptionIfDisposed();

				// Zero width or height is accepted. Only negative dimensions throw.
				if (value.Width < 0 || value.Height < 0)
					throw ExceptionBuilder.SizeOutOfRange("value");

				XYPlotElement.XErrorLowPointSize = value;
			}
		}

		bool ShouldSerializeXErrorLowPointSize()
		{
			return XYPlotElement.ShouldSerializeValue(XYPlotElement.PropertyXErrorLowPointSize);
		}

		void ResetXErrorLowPointSize()
		{
			XYPlotElement.ResetValue(XYPlotElement.PropertyXErrorLowPointSize);
		}
		
		/// <summary>
		/// Gets or sets the data mode for y error data on the plot.
		/// </summary>
		[Category("Y Error Data"),
		Editor("NationalInstruments.UI.Internal.Design.ErrorDataModeEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4",
			typeof(System.Drawing.Design.UITypeEditor)),
		Description("The data mode for y error data on the plot.")]
		public XYErrorDataMode YErrorDataMode
		{
			get 
			{
                ThrowExceptionIfDisposed();

				return XYPlotElement.YErrorDataMode;
			}
			set 
			{
                ThrowExceptionIfDisposed();

				if (value == null)
					throw ExceptionBuilder.ArgumentNull("value");

				XYPlotElement.YErrorDataMode = value;
			}
		}

		bool ShouldSerializeYErrorDataMode()
		{
			return XYPlotElement.ShouldSerializeValue(XYPlotElement.PropertyYErrorDataMode);
		}

		void ResetYErrorDataMode()
		{
			XYPlotElement.ResetValue(XYPlotElement.PropertyYErrorDataMode);
		}

		/// <summary>
		/// Gets or sets the display mode for y error data on the plot.
		/// </summary>
		/// <exception cref="System.ArgumentException">value is not a member of <see cref="ErrorBandDisplayModes"/>.</exception>
		[Description("The display mode for y error data on the plot."),
		Category("Y Error Data")]
		public ErrorBandDisplayModes YErrorDisplayMode
		{
			get 
			{
                ThrowExceptionIfDisposed();

				return XYPlotElement.YErrorDisplayMode;
			}
			set 
			{
                ThrowExceptionIfDisposed();

				if(!Enum.IsDefined(typeof(ErrorBandDisplayModes), value))
					throw ExceptionBuilder.InvalidEnumArgument("value", (int)value, typeof(ErrorBandDisplayModes));
				
				XYPlotElement.YErrorDisplayMode = value;
			}
		}

		bool ShouldSerializeYErrorDisplayMode()
		{
			return XYPlotElement.ShouldSerializeValue(XYPlotElement.PropertyYErrorDisplayMode);
		}

		void ResetYErrorDisplayMode()
		{
			XYPlotElement.ResetValue(XYPlotElement.PropertyYErrorDisplayMode);
		}
		
		/// <summary>
		/// Gets or sets the style of the high error band line for y error data on the plot.
		/// </summary>
		[Description("The style of the high error band line for y error data on the plot."),
		Category("Y Error Data"),
		Editor("NationalInstruments.UI.Internal.Design.CartesianVerticalErrorHighLineStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4",
			typeof(System.Drawing.Design.UITypeEditor))]
		public LineStyle YErrorHighLineStyle
		{
			get 
			{
                ThrowExceptionIfDisposed();

				return XYPlotElement.YErrorHighLineStyle;
			}
			set 
			{
                ThrowExceptionIfDisposed();

				if (value == null)
					throw ExceptionBuilder.ArgumentNull("value");

				XYPlotElement.YErrorHighLineStyle = value;
			}
		}

		bool ShouldSerializeYErrorHighLineStyle()
		{
			return XYPlotElement.ShouldSerializeValue(XYPlotElement.PropertyYErrorHighLineStyle);
		}

		void ResetYErrorHighLineStyle()
		{
			XYPlotElement.ResetValue(XYPlotElement.PropertyYErrorHighLineStyle);
		}

		/// <summary>
		/// Gets or sets the color of the high error band line for y error data on the plot.
		/// </summary>
		[Description("The color of the high error band line for y error data on the plot."),
		Category("Y Error Data"),
		RefreshProperties(RefreshProperties.Repaint)]
		public Color YErrorHighLineColor
		{
			get 
			{
                ThrowExceptionIfDisposed();

				return XYPlotElement.YErrorHighLineColor;
			}
			set 
			{
                ThrowExceptionIfDisposed();

				XYPlotElement.YErrorHighLineColor = value;
			}
		}

		bool ShouldSerializeYErrorHighLineColor()
		{
			return XYPlotElement.ShouldSerializeValue(XYPlotElement.PropertyYErrorHighLineColor);
		}

		void ResetYErrorHighLineColor()
		{
			XYPlotElement.ResetValue(XYPlotElement.PropertyYErrorHighLineColor);
		}

		/// <summary>
		/// Gets or sets the width of the high error band line for y error data on the plot.
		/// </summary>
		/// <exception cref="System.ArgumentOutOfRangeException">value is non-positive or exceed the expected bounds.</exception>
		[Description("The width of the high error band line for y error data on the plot."),
		Category("Y Error Data"),
		RefreshProperties(RefreshProperties.Repaint)]
		public float YErrorHighLineWidth
		{
			get 
			{
                ThrowExceptionIfDisposed();

				return XYPlotElement.YErrorHighLineWidth;
			}
			set 
			{
                ThrowExceptionIfDisposed();

				// Zero and negative widths are rejected first. NaN fails every comparison, so it
				// passes this test and needs the check below.
				if (value <= 0)
					throw ExceptionBuilder.LineWidthOutOfRange("value");
				if (float.IsNaN(value) || float.IsNegativeInfinity(value) || float.IsPositiveInfinity(value))
					throw ExceptionBuilder.ArgumentOutOfRangeNaNOrInfinity("value");

				XYPlotElement.YErrorHighLineWidth = value;
			}
		}

		bool ShouldSerializeYErrorHighLineWidth()
		{
			return XYPlotElement.ShouldSerializeValue(XYPlotElement.PropertyYErrorHighLineWidth);
		}

		void ResetYErrorHighLineWidth()
		{
			XYPlotElement.ResetValue(XYPlotElement.PropertyYErrorHighLineWidth);
		}

		/// <summary>
		/// Gets or sets the style of the high error point for y error data on the plot.
		/// </summary>
		[Description("The style of the high error point for y error data on the plot."),
		Category("Y Error Data"),
		Editor("NationalInstruments.UI.Internal.Design.CartesianVerticalErrorHighPointStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4",
			typeof(System.Drawing.Design.UITypeEditor))]
		public PointStyle YErrorHighPointStyle
		{
			get 
			{
                ThrowExceptionIfDisposed();

				return XYPlotElement.YErrorHighPointStyle;
			}
			set 
			{
                ThrowExceptionIfDisposed();

				if (value == null)
					throw ExceptionBuilder.ArgumentNull("value");

				XYPlotElement.YErrorHighPointStyle = value;
			}
		}

		bool ShouldSerializeYErrorHighPointStyle()
		{
			return XYPlotElement.ShouldSerializeValue(XYPlotElement.PropertyYErrorHighPointStyle);
		}

		void ResetYErrorHighPointStyle()
		{
			XYPlotElement.ResetValue(XYPlotElement.PropertyYErrorHighPointStyle);
		}
		
		/// <summary>
		/// Gets or sets the color of the high error point for y error data on the plot.
		/// </summary>
		[Description("The color of the high error point for y error data on the plot."),
		Category("Y Error Data"),
		RefreshProperties(RefreshProperties.Repaint)]
		public Color YErrorHighPointColor
		{
			get 
			{
                ThrowExceptionIfDisposed();

				return XYPlotElement.YErrorHighPointColor;
			}
			set 
			{
                ThrowExceptionIfDisposed();

				XYPlotElement.YErrorHighPointColor = value;
			}
		}

		bool ShouldSerializeYErrorHighPointColor()
		{
			return XYPlotElement.ShouldSerializeValue(XYPlotElement.PropertyYErrorHighPointColor);
		}

		void ResetYErrorHighPointColor()
		{
			XYPlotElement.ResetValue(XYPlotElement.PropertyYErrorHighPointColor);
		}

		/// <summary>
		/// Gets or sets the size of the high error point for y error data on the plot.
		/// </summary>
		/// <exception cref="System.ArgumentOutOfRangeException">value is non-positive or exceed the expected bounds.</exception>
		[Description("The size of the high error point for y error data on the plot."),
		Category("Y Error Data"),
		RefreshProperties(RefreshProperties.Repaint)]
		public Size YErrorHighPointSize
		{
			get 
			{
                ThrowExceptionIfDisposed();

				return XYPlotElement.YErrorHighPointSize;
			}
			set 
			{
                ThrowExceptionIfDisposed();

				// Zero width or height is accepted. Only negative dimensions throw.
				if (value.Width < 0 || value.Height < 0)
					throw ExceptionBuilder.SizeOutOfRange("value");

				XYPlotElement.YErrorHighPointSize = value;
			}
		}

		bool ShouldSerializeYErrorHighPointSize()
		{
			return XYPlotElement.ShouldSerializeValue(XYPlotElement.PropertyYErrorHighPointSize);
		}

		void ResetYErrorHighPointSize()
		{
			XYPlotElement.ResetValue(XYPlotElement.PropertyYErrorHighPointSize);
		}

		/// <summary>
		/// Gets or sets the style of the low error band line for y error data on the plot.
		/// </summary>
		[Description("The style of the low error band line for y error data on the plot."),
		Category("Y Error Data"),
		Editor("NationalInstruments.UI.Internal.Design.CartesianVerticalErrorLowLineStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4",
			typeof(System.Drawing.Design.UITypeEditor))]
		public LineStyle YErrorLowLineStyle
		{
			get 
			{
                ThrowExceptionIfDisposed();

				return XYPlotElement.YErrorLowLineStyle;
			}
			set 
			{
                ThrowExceptionIfDisposed();

				if (value == null)
					throw ExceptionBuilder.ArgumentNull("value");

				XYPlotElement.YErrorLowLineStyle = value;
			}
		}

		bool ShouldSerializeYErrorLowLineStyle()
		{
			return XYPlotElement.ShouldSerializeValue(XYPlotElement.PropertyYErrorLowLineStyle);
		}

		void ResetYErrorLowLineStyle()
		{
			XYPlotElement.ResetValue(XYPlotElement.PropertyYErrorLowLineStyle);
		}

		/// <summary>
		/// Gets or sets the color of the low error band line for y error data on the plot.
		/// </summary>
		[Description("The color of the low error band line for y error data on the plot."),
		Category("Y Error Data"),
		RefreshProperties(RefreshProperties.Repaint)]
		public Color YErrorLowLineColor
		{
			get 
			{
                ThrowExceptionIfDisposed();

				return XYPlotElement.YErrorLowLineColor;
			}
			set 
			{
                ThrowExceptionIfDisposed();

				XYPlotElement.YErrorLowLineColor = value;
			}
		}

		bool ShouldSerializeYErrorLowLineColor()
		{
			return XYPlotElement.ShouldSerializeValue(XYPlotElement.PropertyYErrorLowLineColor);
		}

		void ResetYErrorLowLineColor()
		{
			XYPlotElement.ResetValue(XYPlotElement.PropertyYErrorLowLineColor);
		}

		/// <summary>
		/// Gets or sets the width of the low error band line for y error data on the plot.
		/// </summary>
		/// <exception cref="System.ArgumentOutOfRangeException">value is non-positive or exceed the expected bounds.</exception>
		[Description("The width of the low error band line for y error data on the plot."),
		Category("Y Error Data"),
		RefreshProperties(RefreshProperties.Repaint)]
		public float YErrorLowLineWidth
		{
			get 
			{
                ThrowExceptionIfDisposed();

				return XYPlotElement.YErrorLowLineWidth;
			}
			set 
			{
                ThrowExceptionIfDisposed();

				// Zero and negative widths are rejected first. NaN fails every comparison, so it
				// passes this test and needs the check below.
				if (value <= 0)
					throw ExceptionBuilder.LineWidthOutOfRange("value");
				if (float.IsNaN(value) || float.IsNegativeInfinity(value) || float.IsPositiveInfinity(value))
					throw ExceptionBuilder.ArgumentOutOfRangeNaNOrInfinity("value");

				XYPlotElement.YErrorLowLineWidth = value;
			}
		}

		bool ShouldSerializeYErrorLowLineWidth()
		{
			return XYPlotElement.ShouldSerializeValue(XYPlotElement.PropertyYErrorLowLineWidth);
		}

		void ResetYErrorLowLineWidth()
		{
			XYPlotElement.ResetValue(XYPlotElement.PropertyYErrorLowLineWidth);
		}
		
		/// <summary>
		/// Gets or sets the style of the low error point for y error data on the plot.
		/// </summary>
		[Description("The style of the low error point for y error data on the plot."),
		Category("Y Error Data"),
		Editor("NationalInstruments.UI.Internal.Design.CartesianVerticalErrorLowPointStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4",
			typeof(System.Drawing.Design.UITypeEditor))]
		public PointStyle YErrorLowPointStyle
		{
			get 
			{
                ThrowExceptionIfDisposed();

				return XYPlotElement.YErrorLowPointStyle;
			}
			set 
			{
                ThrowExceptionIfDisposed();

				if (value == null)
					throw ExceptionBuilder.ArgumentNull("value");

				XYPlotElement.YErrorLowPointStyle = value;
			}
		}

		bool ShouldSerializeYErrorLowPointStyle()
		{
			return XYPlotElement.ShouldSerializeValue(XYPlotElement.PropertyYErrorLowPointStyle);
		}

		void ResetYErrorLowPointStyle()
		{
			XYPlotElement.ResetValue(XYPlotElement.PropertyYErrorLowPointStyle);
		}
		
		/// <summary>
		/// Gets or sets the color of the low error point for y error data on the plot.
		/// </summary>
		[Description("The color of the low error point for y error data on the plot."),
		Category("Y Error Data"),
		RefreshProperties(RefreshProperties.Repaint)]
		public Color YErrorLowPointColor
		{
			get 
			{
                ThrowExceptionIfDisposed();

				return XYPlotElement.YErrorLowPointColor;
			}
			set 
			{
                ThrowExceptionIfDisposed();

				XYPlotElement.YErrorLowPointColor = value;
			}
		}

		bool ShouldSerializeYErrorLowPointColor()
		{
			return XYPlotElement.ShouldSerializeValue(XYPlotElement.PropertyYErrorLowPointColor);
		}

		void ResetYErrorLowPointColor()
		{
			XYPlotElement.ResetValue(XYPlotElement.PropertyYErrorLowPointColor);
		}
		
		/// <summary>
		/// Gets or sets the size of the low error point for y error data on the plot.
		/// </summary>
		/// <exception cref="System.ArgumentOutOfRangeException">value is non-positive or exceed the expected bounds.</exception>
		[Description("The size of the low error point for y error data on the plot."),
		Category("Y Error Data"),
		RefreshProperties(RefreshProperties.Repaint)]
		public Size YErrorLowPointSize
		{
			get 
			{
                ThrowExceptionIfDisposed();

				return XYPlotElement.YErrorLowPointSize;
			}
			set 
			{
                ThrowExceptionIfDisposed();

				// Zero width or height is accepted. Only negative dimensions throw.
				if (value.Width < 0 || value.Height < 0)
					throw ExceptionBuilder.SizeOutOfRange("value");

				XYPlotElement.YErrorLowPointSize = value;
			}
		}

		bool ShouldSerializeYErrorLowPointSize()
		{
			return XYPlotElement.ShouldSerializeValue(XYPlotElement.PropertyYErrorLowPointSize);
		}

		void ResetYErrorLowPointSize()
		{
			XYPlotElement.ResetValue(XYPlotElement.PropertyYErrorLowPointSize);
		}

		/// <summary>Gets or sets a value indicating whether cursors can snap to this plot.
		/// </summary>
		[Description("A value indicating whether cursors can snap to this plot."),
		Category("Behavior")]
		public bool Snappable
		{
			get 
			{
                ThrowExceptionIfDisposed();

				return XYPlotElement.Snappable;
			}
			set 
			{
                ThrowExceptionIfDisposed();

				XYPlotElement.Snappable = value;
			}
		}

		bool ShouldSerializeSnappable()
		{
			return XYPlotElement.ShouldSerializeValue(CartesianPlotElement.PropertySnappable);
		}

		void ResetSnappable()
		{
			XYPlotElement.ResetValue(CartesianPlotElement.PropertySnappable);
		}

		#endregion

		#region Data methods

		/// <summary>
		/// Gets the x coordinates of the data points, stored in an array.
		/// </summary>
		/// <returns>An array containing the x coordinate values.</returns>
		public double[] GetXData()
		{
            ThrowExceptionIfDisposed();

			// The data is read from the element. Whether the array is a copy depends on
			// XYPlotElement.
			return XYPlotElement.GetXData();
		}

		/// <summary>
		/// Gets the y coordinates of the data points, stored in an array.
		/// </summary>
		/// <returns>An array containing the y coordinate values.</returns>
		public double[] GetYData()
		{
            ThrowExceptionIfDisposed();

            return XYPlotElement.GetYData();
		}

		/// <summary>
		/// Gets the high x coordinates and associated y coordinates of the data points, stored in arrays.
		/// </summary>
		/// <param name="xData">An array containing the high x coordinates.</param>
		/// <param name="yData">An array containing the associated y coordinates.</param>
		public void GetXErrorHighData(out double[] xData, out double[] yData)
		{
            ThrowExceptionIfDisposed();

			XYPlotElement.GetXErrorHighData(out xData, out yData);
		}

        /// <summary>
        /// Gets the low x coordinates and associated y coordinates of the data points, stored in arrays.
        /// </summary>
        /// <param name="xData">An array containing the low x coordinates.</param>
        /// <param name="yData">An array containing the associated y coordinates.</param>
        public void GetXErrorLowData(out double[] xData, out double[] yData)
        {
            ThrowExceptionIfDisposed();

            XYPlotElement.GetXErrorLowData(out xData, out yData);
        }

		/// <summary>
		/// Gets the x coordinates and associated high y coordinates of the data points, stored in arrays.
		/// </summary>
		/// <param name="xData">An array containing the x coordinates.</param>
		/// <param name="yData">An array containing the associated high y coordinates.</param>
		public void GetYErrorHighData(out double[] xData, out double[] yData)
		{
            ThrowExceptionIfDisposed();

			XYPlotElement.GetYErrorHighData(out xData, out yData);
		}

		/// <summary>
		/// Gets the x coordinates and associated low y coordinates of the data points, stored in arrays.
		/// </summary>
		/// <param name="xData">An array containing the x coordinates.</param>
		/// <param name="yData">An array containing the associated low y coordinates.</param>
		public void GetYErrorLowData(out double[] xData, out double[] yData)
		{
            ThrowExceptionIfDisposed();

			XYPlotElement.GetYErrorLowData(out xData, out yData);
		}

        /// <summary>
        /// Draws the error bands of the plot.
        /// </summary>
        /// <param name="args">Provides information for drawing the object to the control surface, for example, the graphics context, the bounding rectangle, and so on.</param>
        /// <exception cref="System.ArgumentNullException"><i>args</i> is null.</exception>
        public void DrawErrorBands(ComponentDrawArgs args)
        {
            ThrowExceptionIfDisposed();

            // Plot validation runs before the argument check. A plot without axes reports the axis
            // error even when args is null.
            ValidatePlot();

            if (args == null)
                throw ExceptionBuilder.ArgumentNull("args");

            // The public draw arguments are wrapped in the internal type that the element expects.
            XYPlotElement.DrawErrorBands(new ComponentDrawArgsInternal(args));
        }

		/// <summary>
		/// Gets the x and y coordinates of a data point by index.
		/// </summary>
		/// <param name="xData">The x coordinate of the data point.</param>
		/// <param name="yData">The y coordinate of the data point.</param>
		/// <param name="index">The zero-based index of the data point.</param>
		/// <exception cref="System.ArgumentOutOfRangeException"><i>index</i> is outside the valid range.</exception>
		public void GetDataPoint(int index, out double xData, out double yData)
		{
            ThrowExceptionIfDisposed();

			// Valid indexes are 0 to HistoryCount - 1. For example, with 5 stored points, indexes
			// 0 to 4 are accepted and 5 throws.
			if(index < 0 || index >= HistoryCount)
				throw ExceptionBuilder.DataIndexOutOfRange("index");
			XYPlotElement.GetDataPoint(index, out xData, out yData);
		}

		/// <summary>
		/// Determines the data values at a specified screen coordinate point.
		/// </summary>
		/// <param name="bounds">A bound rectangle that relates the data point values to the specified screen coordinates.</param>
		/// <param name="point">A point through which a data point should be plotted.</param>
		/// <param name="xData">The x data value that corresponds to the specified screen coordinate point.</param>
		/// <param name="yData">The y data value that corresponds to the specified screen coordinate point.</param>
		/// <exception cref="System.InvalidOperationException">One or more of the following conditions are true:
		/// <i>bounds</i> is not greater than zero,
		/// <i>point</i> is not within the range of the bounds argument,
		/// or xData and/or yData is not within the scale range.</exception>
		public void InverseMapDataPoint(Rectangle bounds, PointF point, out double xData, out double yData)
		{
            ThrowExceptionIfDisposed();

			ValidatePlot();
			// The element takes point before bounds, which is the reverse of this method's
			// parameter order.
			XYPlotElement.InverseMapDataPoint(point, bounds, out xData, out yData);
		}
		
		/// <summary>
		/// Determines the data values for all of the screen coordinate points in the specified array.
		/// </summary>
		/// <param name="bounds">A bound rectangle that relates the data point values to the specified screen coordinates.</param>
		/// <param name="points">An array of screen point values that represent each available <see cref="System.Drawing.PointF"/>.</param>
		/// <param name="xData">The x array data points that correspond to the specified screen coordinate point.</param>
		/// <param name="yData">The y array data points that correspond to the specified screen coordinate point.</param>
		/// <exception cref="System.InvalidOperationException">One or more of the following conditions are true:
		/// <i>bounds</i> is not greater than zero,
		/// <i>points</i> is not within the range of the bounds argument,
        /// or xData and/or yData is not within the scale range.</exception>
		/// <exception cref="System.ArgumentNullException"><i>points</i> is null.</exception>
		public void InverseMapDataPoints(Rectangle bounds, PointF[] points, out double[] xData, out double[] yData)
		{
            ThrowExceptionIfDisposed();

			ValidatePlot();

			// Validation of the plot comes before the null check on points.
			if (points == null)
				throw ExceptionBuilder.ArgumentNull("points");
			XYPlotElement.InverseMapDataPoints(points, bounds, out xData, out yData);
		}

		/// <summary>
		/// Maps an x coordinate and a y coordinate to a screen coordinate.
		/// </summary>
		/// <param name="bounds">A bound rectangle that relates the specified coordinate values to the screen coordinates.</param>
		/// <param name="xData">The x coordinate of the specified data value.</param>
		/// <param name="yData">The y coordinate of the specified data value.</param>
		/// <returns>A System.Drawing.PointF representing the coordinates of the point.</returns>
		/// <exception cref="System.InvalidOperationException"><i>bounds</i> is not greater than zero.</exception>
		public PointF MapDataPoint(Rectangle bounds, double xData, double yData)
		{
			// Unlike the other mapping methods, this one calls no ThrowExceptionIfDisposed before
			// validating.
			ValidatePlot();
			return XYPlotElement.MapDataPoint(bounds, xData, yData);
		}

		/// <include file='InheritDoc.xml' path='InheritDoc/MemberGroups/def[@name="MapDataPoint"]/*' />
		[Obsolete("Use the MapDataPoint method to achieve the same functionality.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
		public PointF MapPoint(Rectangle bounds, double xData, double yData)
		{
			// Kept only as a forwarder. It behaves exactly like MapDataPoint.
			return MapDataPoint(bounds, xData, yData);
		}

		/// <include file='InheritDoc.xml' path='InheritDoc/MemberGroups/def[@name="MapData"]/*' />
		[Obsolete("Use the MapDataPoints method to achieve the same functionality.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
		public PointF[] MapData(Rectangle bounds)
		{
			return MapDataPoints(bounds);
		}

		/// <include file='InheritDoc.xml' path='InheritDoc/MemberGroups/def[@name="MapData"]/*' />
		[Obsolete("Use the MapDataPoints method to achieve the same functionality.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
		public PointF[] MapData(Rectangle bounds, bool clipData)
		{
			return MapDataPoints(bounds, clipData);
		}

		/// <summary>
		/// Maps arrays of x coordinates and y coordinates to an array of screen coordinates, one pair for each coordinate.
		/// </summary>
		/// <param name="bounds">A bound rectangle that relates the specified coordinate values to the screen coordinates.</param>
		/// <param name="xData">An array of x coordinates.</param>
		/// <param name="yData">An array of y coordinates.</param>
		/// <returns>An array of System.Drawing.PointF points representing the screen coordinates of the available points.</returns>
		/// <exception cref="System.InvalidOperationException"><i>bounds</i> is not greater than zero.</exception>
		/// <exception cref="System.ArgumentNullException"><i>xData</i> is null.</exception>
		/// <exception cref="System.ArgumentNullException"><i>yData</i> is null.</exception>
		/// <exception cref="System.ArgumentException"><i>xData</i> and <i>yData</i> are unequal in length.</exception>
		public PointF[] MapDataPoints(Rectangle bounds, double[] xData, double[] yData)
		{
            ThrowExceptionIfDisposed();

			ValidatePlot();

			if (xData == null)
				throw ExceptionBuilder.ArgumentNull("xData");
			if (yData == null)
				throw ExceptionBuilder.ArgumentNull("yData");
			// The arrays are paired by index, so lengths must match. For example, 3 x values with
			// 4 y values throw before any mapping.
			if (xData.Length != yData.Length)
				throw ExceptionBuilder.DataLengthMismatch("xData", "yData");
			return XYPlotElement.MapDataPoints(bounds, xData, yData);
		}

		/// <include file='InheritDoc.xml' path='InheritDoc/MemberGroups/def[@name="MapData"]/*' />
		[Obsolete("Use the MapDataPoints method to achieve the same functionality.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
		public PointF[] MapData(Rectangle bounds, double[] xData, double[] yData)
		{
			return MapDataPoints(bounds, xData, yData);
		}

		/// <summary>
		/// Maps arrays of x coordinates and y coordinates to an array of screen coordinates, one pair for each coordinate. 
		/// Clipping can then be performed.
		/// </summary>
		/// <param name="bounds">A bound rectangle that relates the specified coordinate values to the screen coordinates.</param>
		/// <param name="xData">An array of x coordinates.</param>
		/// <param name="yData">An array of y coordinates.</param>
		/// <param name="clipData">Indicates whether or not to clip the data.</param>
		/// <returns>An array of System.Drawing.PointF points representing the clipped screen coordinates of the available points.</returns>
		/// <exception cref="System.InvalidOperationException"><i>bounds</i> is not greater than zero.</exception>
		/// <exception cref="System.ArgumentNullException"><i>xData</i> is null.</exception>
		/// <exception cref="System.ArgumentNullException"><i>yData</i> is null.</exception>
		/// <exception cref="System.ArgumentException"><i>xData</i> and <i>yData</i> are unequal in length.</exception>
		public PointF[] MapDataPoints(Rectangle bounds, double[] xData, double[] yData, bool clipData)
		{
            ThrowExceptionIfDisposed();

			ValidatePlot();

			if (xData == null)
				throw ExceptionBuilder.ArgumentNull("xData");
			if (yData == null)
				throw ExceptionBuilder.ArgumentNull("yData");
			// The arrays are paired by index, so lengths must match before mapping and optional
			// clipping.
			if (xData.Length != yData.Length)
				throw ExceptionBuilder.DataLengthMismatch("xData", "yData");
			return XYPlotElement.MapDataPoints(bounds, xData, yData, clipData);
		}

		/// <include file='InheritDoc.xml' path='InheritDoc/MemberGroups/def[@name="MapData"]/*' />
		[Obsolete("Use the MapDataPoints method to achieve the same functionality.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
		public PointF[] MapData(Rectangle bounds, double[] xData, double[] yData, bool clipData)
		{
			return MapDataPoints(bounds, xData, yData, clipData);
		}

		/// <summary>
		/// Maps an array of x high error bar points to an array of screen coordinates, one for each coordinate.
		/// </summary>
		/// <param name="bounds">A bound rectangle that relates the specified coordinate values to the screen coordinates.</param>
		/// <returns>An array of System.Drawings.PointF points representing the coordinates of the available points.</returns>
		/// <exception cref="System.InvalidOperationException"><i>bounds</i> is not greater than zero.</exception>
		public PointF[] MapXErrorHighData(Rectangle bounds)
		{
            ThrowExceptionIfDisposed();

			ValidatePlot();
			return XYPlotElement.MapXErrorHighData(bounds);
		}

		/// <summary>
		/// Maps an array of x low error bar points to an array of screen coordinates, one for each coordinate.
		/// </summary>
		/// <param name="bounds">A bound rectangle that relates the specified coordinate values to the screen coordinates.</param>
		/// <returns>An array of System.Drawings.PointF points representing the coordinates of the available points.</returns>
		/// <exception cref="System.InvalidOperationException"><i>bounds</i> is not greater than zero.</exception>
		public PointF[] MapXErrorLowData(Rectangle bounds)
		{
            ThrowExceptionIfDisposed();

			ValidatePlot();
			return XYPlotElement.MapXErrorLowData(bounds);
		}

		/// <summary>
		/// Maps an array of y high error bar points to an array of screen coordinates, one for each coordinate.
		/// </summary>
		/// <param name="bounds">A bound rectangle that relates the specified coordinate values to the screen coordinates.</param>
		/// <returns>An array of System.Drawing.PointF points representing the coordinates of the available points.</returns>
		/// <exception cref="System.InvalidOperationException"><i>bounds</i> is not greater than zero.</exception>
		public PointF[] MapYErrorHighData(Rectangle bounds)
		{
            ThrowExceptionIfDisposed();

			ValidatePlot();
			return XYPlotElement.MapYErrorHighData(bounds);
		}

		/// <summary>
		/// Maps an array of y low error bar points to an array of screen coordinates, one for each coordinate.
		/// </summary>
		/// <param name="bounds">A bound rectangle that relates the specified coordinate values to the screen coordinates.</param>
		/// <returns>An array of System.Drawing.PointF points representing the coordinates of the available points.</returns>
		/// <exception cref="System.InvalidOperationException"><i>bounds</i> is not greater than zero.</exception>
		public PointF[] MapYErrorLowData(Rectangle bounds)
		{
            ThrowExceptionIfDisposed();

			ValidatePlot();
			return XYPlotElement.MapYErrorLowData(bounds);
		}

		/// <summary>
		/// Returns the x and y data values for all of the visible rows within the range of the x axis scale. 
		/// </summary>
		/// <param name="clippedXData">The clipped x array values.</param>
		/// <param name="clippedYData">The clipped y array values.</param>
		/// <exception cref="System.InvalidOperationException">The XAxis is not valid.</exception>
		/// <exception cref="System.InvalidOperationException">The YAxis is not valid.</exception>
		/// <exception cref="System.InvalidOperationException"><see cref="CartesianPlot.Owner"/> is not null, but does not equal <see cref="XAxis"/>'s "Owner".</exception>
		/// <exception cref="System.InvalidOperationException"><see cref="CartesianPlot.Owner"/> is not null, but does not equal <see cref="YAxis"/>'s "Owner".</exception>
		public void ClipDataPoints(out double[] clippedXData, out double[] clippedYData)
		{
            ThrowExceptionIfDisposed();

			ValidatePlot();
			// This overload clips the plot's stored data, not caller-supplied arrays.
			XYPlotElement.ClipDataPoints(out clippedXData, out clippedYData);
		}
		
		/// <include file='InheritDoc.xml' path='InheritDoc/MemberGroups/def[@name="ClipData"]/*' />
		[Obsolete("Use the ClipDataPoints method to achieve the same functionality.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
		public void ClipData(out double[] clippedXData, out double[] clippedYData)
		{
			ClipDataPoints(out clippedXData, out clippedYData);
		}

		/// <summary>
		/// Clips the x and y data to the range of the x and y axes.
		/// </summary>
		/// <param name="xData">A double[] of data that will be clipped.</param>
		/// <param name="yData">A double[] of data that will be clipped.</param>
		/// <param name="clippedXData">The clipped x array values.</param>
		/// <param name="clippedYData">The clipped y array values.</param>
		/// <exception cref="System.InvalidOperationException">The XAxis is not valid.</exception>
		/// <exception cref="System.InvalidOperationException">The YAxis is not valid.</exception>
		/// <exception cref="System.ArgumentNullException"><i>xData</i> is null.</exception>
		/// <exception cref="System.ArgumentNullException"><i>yData</i> is null.</exception>
		/// <exception cref="System.ArgumentException"><i>xData</i> and <i>yData</i> are unequal in length.</exception>
		public void ClipDataPoints(double[] xData, double[] yData, out double[] clippedXData, out double[] clippedYData)
		{
            ThrowExceptionIfDisposed();

			ValidatePlot();

			if (xData == null)
				throw ExceptionBuilder.ArgumentNull("xData");
			if (yData == null)
				throw ExceptionBuilder.ArgumentNull("yData");
			// The arrays are paired by index. Lengths must match before clipping removes points.
			if (xData.Length != yData.Length)
				throw ExceptionBuilder.DataLengthMismatch("xData", "yData");

			XYPlotElement.ClipDataPoints(xData, yData, out clippedXData, out clippedYData);
		}

		/// <include file='InheritDoc.xml' path='InheritDoc/MemberGroups/def[@name="ClipData"]/*' />
		[Obsolete("Use the ClipDataPoints method to achieve the same functionality.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
		public void ClipData(double[] xData, double[] yData, out double[] clippedXData, out double[] clippedYData)
		{
			ClipDataPoints(xData, yData, out clippedXData, out clippedYData);
		}

		/// <summary>
		/// Breaks data sent by MapData into steps when the LineStep property is set to
		/// a step style.
		/// </summary>
		/// <param name="mappedData">The screen points that the data points are mapped to.</param>
		/// <returns>An array of System.Drawing.PointF points which can be passed to Graphics.DrawLines.</returns>
		/// <exception cref="System.ArgumentNullException"><i>mappedData</i> is null.</exception>
		public PointF[] GetLineStepPoints(PointF[] mappedData)
		{
            ThrowExceptionIfDisposed();

			// The step expansion is computed by the element from the current LineStep setting.
			if (mappedData == null)
				throw ExceptionBuilder.ArgumentNull("mappedData");
			return XYPlotElement.GetLineStepPoints(mappedData);
		}
		
		#endregion

		#region Tooltip methods
		/// <summary>
		/// Formats x and y data values in a plot's format, and then returns them as
		/// a string. This method is useful when you want to process the formatted 
		/// string yourself, or more simply display it in a tooltip window.
		/// </summary>
		/// <param name="xData">The x data value to format into a tooltip string.</param>
		/// <param name="yData">The y data value to format into a tooltip string.</param>
		/// <returns>A string containing the formatted x and y data values.</returns>
		public string FormatDataToolTip(double xData, double yData) 
		{ 
            ThrowExceptionIfDisposed();

			return XYPlotElement.FormatDataToolTip(xData, yData);
		}

		#endregion

        #region Virtual proxy methods

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static XYPlot CreateVirtualProxy(string collectionName, int index)
        {
            XYPlot xyPlot = new XYPlot(collectionName, index);
            // Both proxy axes use index 0 of the same collection name, so the proxy plot always
            // points at the first axes.
            xyPlot.XAxis = XAxis.CreateVirtualProxy(collectionName, 0);
            xyPlot.YAxis = YAxis.CreateVirtualProxy(collectionName, 0);
            return xyPlot;
        }

        #endregion

		#region Custom events

        /// <summary>
        /// Raises the <see cref="BeforeDraw"/> event.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected virtual void OnBeforeDraw(BeforeDrawXYPlotEventArgs e)
        {
            ThrowExceptionIfDisposed();

            // Handlers registered through the BeforeDraw accessor are stored in the base event
            // list under EventBeforeDraw.
            RaiseEvent(ControlElement.EventBeforeDraw, e);
        }

        private void OnBeforeDraw(object sender, ControlElementDrawEventArgs e)
        {
            BeforeDrawXYPlotEventArgs drawEventArgs = GetBeforeEventArgs(e);
            // The public event is raised with the element's Cancel value already copied in.
            OnBeforeDraw(drawEventArgs);
            // A handler's Cancel is copied back so the element can skip drawing. Without this
            // line, cancelling in BeforeDraw would have no effect.
            e.Cancel = drawEventArgs.Cancel;
        }

        private static BeforeDrawXYPlotEventArgs GetBeforeEventArgs(ControlElementDrawEventArgs args)
        {
            // The sender plot is recovered from the element's Object. It is null if that object is
            // not an XYPlot.
            return new BeforeDrawXYPlotEventArgs(args.Element.Object as XYPlot, args.Graphics, args.Bounds, args.Cancel);
        }

        /// <summary>
        /// Raises the <see cref="AfterDraw"/> event.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected virtual void OnAfterDraw(AfterDrawXYPlotEventArgs e)
        {
            ThrowExceptionIfDisposed();

            RaiseEvent(ControlElement.EventAfterDraw, e);
        }

        private void OnAfterDraw(object sender, ControlElementDrawEventArgs e)
        {
            // AfterDraw has no cancel to copy back, so the arguments are built and the event is
            // raised with no further step.
            OnAfterDraw(GetAfterEventArgs(e));
        }

        private static AfterDrawXYPlotEventArgs GetAfterEventArgs(ControlElementDrawEventArgs args)
        {
            return new AfterDrawXYPlotEventArgs(args.Element.Object as XYPlot, args.Graphics, args.Bounds);
        }
       
        /// <summary>
		/// Occurs before the plot is drawn.
		/// </summary>
		[Description("Occurs before the plot is drawn.")]
        [Category("Appearance")]
		public event BeforeDrawXYPlotEventHandler BeforeDraw
		{
			// Handlers share the keyed event store of the base class rather than a field.
			// OnBeforeDraw raises them by the same key.
			add { AddEventHandler(ControlElement.EventBeforeDraw, value); }
			remove { RemoveEventHandler(ControlElement.EventBeforeDraw, value); }
		}

		/// <summary>
		/// Occurs after the plot has been drawn.
		/// </summary>
		[Description("Occurs after the plot has been drawn.")]
        [Category("Appearance")]
		public event AfterDrawXYPlotEventHandler AfterDraw
		{
			add { AddEventHandler(ControlElement.EventAfterDraw, value); }
			remove { RemoveEventHandler(ControlElement.EventAfterDraw, value); }
		}

		#endregion
	}
}
