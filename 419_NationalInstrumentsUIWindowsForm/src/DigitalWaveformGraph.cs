using System;
using System.ComponentModel;
using System.Drawing;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms.Internal;

namespace NationalInstruments.UI.WindowsForms
{
	/// <summary>
	/// Represents the Measurement Studio Windows Forms control that accepts DigitalWaveform data.
	/// </summary>
	[Designer("NationalInstruments.UI.Internal.Design.WindowsForms.DigitalWaveformGraphDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
	// The LicenseProvider attribute indicates that the WindowsFormsLicenseProvider is used
	// to control the licensing of this component.
	[LicenseProvider(typeof(WindowsFormsLicenseProvider))]
	[ToolboxItem(true)]
	[Description("Represents the class for Measurement Studio Windows Forms graphs that accept DigitalWaveform data.")]
	[DefaultProperty("Plots")]
	[DefaultEvent("DataChanged")]
	public class DigitalWaveformGraph : Graph, IDigitalWaveformGraph
	{
		private static readonly Color DefaultGroupLineColor = SystemColors.ControlDark;
		private static readonly Color DefaultGroupNodeColor = SystemColors.WindowText;

		private DigitalWaveformPlotCollection plots;
		private GraphInteractionHelper mouseHandler;
		private ToolTipController toolTipHandler;

		/// <summary>
		/// Initializes a new instance of the <see cref="DigitalWaveformGraph"/> class.
		/// </summary>
		public DigitalWaveformGraph()
		{
			// Validate throws when no valid license is found, so construction stops before any
			// plots or handlers exist. The returned license is not needed afterwards, so it is
			// disposed at once.
			LicenseManager.Validate(typeof(DigitalWaveformGraph), this).Dispose();

			// The plots collection wraps the manager's own waveform plot list, so the manager must
			// already exist here. Manager comes from the CreateManager override.
			plots = new DigitalWaveformPlotCollection(DigitalWaveformGraphManager.WaveformPlots);
			mouseHandler = new GraphInteractionHelper( this, DigitalWaveformGraphManager );
			// The router listens to this control's mouse events and turns them into tooltip show
			// and hide requests for the controller.
			toolTipHandler = new ToolTipController(new PlotAreaEventRouter(this));

			// Each manager property key maps to the matching On...Changed method, which raises the
			// public event stored under that same key. Dispose removes this same set, so add and
			// remove the pairs together.
			PropertyChangedEvents.AddHandler(DigitalWaveformGraphManager.PropertyDisplayMode, new PropertyChangedNotificationHandler(OnDisplayModeChanged));
			PropertyChangedEvents.AddHandler(DigitalWaveformGraphManager.PropertyShowGroupLines, new PropertyChangedNotificationHandler(OnShowGroupLinesChanged));
			PropertyChangedEvents.AddHandler(DigitalWaveformGraphManager.PropertyScrollBarStyle, new PropertyChangedNotificationHandler(OnScrollBarStyleChanged));
			PropertyChangedEvents.AddHandler(DigitalWaveformGraphManager.PropertyScrollBarBackColor, new PropertyChangedNotificationHandler(OnScrollBarBackColorChanged));
			PropertyChangedEvents.AddHandler(DigitalWaveformGraphManager.PropertyScrollBarForeColor, new PropertyChangedNotificationHandler(OnScrollBarForeColorChanged));
			PropertyChangedEvents.AddHandler(DigitalWaveformGraphManager.PropertyVerticalScrollMode, new PropertyChangedNotificationHandler(OnVerticalScrollModeChanged));
			PropertyChangedEvents.AddHandler(DigitalWaveformGraphManager.PropertyVerticalScrollPosition, new PropertyChangedNotificationHandler(OnVerticalScrollPositionChanged));
			PropertyChangedEvents.AddHandler(DigitalWaveformGraphManager.PropertyHorizontalScrollMode, new PropertyChangedNotificationHandler(OnHorizontalScrollModeChanged));
			PropertyChangedEvents.AddHandler(DigitalWaveformGraphManager.PropertyHorizontalScrollPosition, new PropertyChangedNotificationHandler(OnHorizontalScrollPositionChanged));
			PropertyChangedEvents.AddHandler(DigitalWaveformGraphManager.PropertyWaveformPlotPadding, new PropertyChangedNotificationHandler(OnWaveformPlotPaddingChanged));
			PropertyChangedEvents.AddHandler(DigitalWaveformGraphManager.PropertySignalPlotPadding, new PropertyChangedNotificationHandler(OnSignalPlotPaddingChanged));
			PropertyChangedEvents.AddHandler(DigitalWaveformGraphManager.PropertyPlotHeight, new PropertyChangedNotificationHandler(OnPlotHeightChanged));
			PropertyChangedEvents.AddHandler(DigitalWaveformGraphManager.PropertyGroupLineColor, new PropertyChangedNotificationHandler(OnGroupLineColorChanged));
			PropertyChangedEvents.AddHandler(DigitalWaveformGraphManager.PropertyGroupNodeColor, new PropertyChangedNotificationHandler(OnGroupNodeColorChanged));
			PropertyChangedEvents.AddHandler(DigitalWaveformGraphManager.PropertyPlotLabelMode, new PropertyChangedNotificationHandler(OnPlotLabelModeChanged));
			PropertyChangedEvents.AddHandler(DigitalWaveformGraphManager.PropertyPlotHeightIncrement, new PropertyChangedNotificationHandler(OnPlotHeightIncrementChanged));

			// The manager raises these cancelable expand and collapse notifications. The handlers
			// below wrap them in the public event argument types.
			DigitalWaveformGraphManager.BeforeCollapseWaveform += new ControlElementActionCancelEventHandler(OnBeforeCollapseWaveform);
			DigitalWaveformGraphManager.BeforeExpandWaveform += new ControlElementActionCancelEventHandler(OnBeforeExpandWaveform);
			DigitalWaveformGraphManager.AfterCollapseWaveform += new ControlElementActionCancelEventHandler(OnAfterCollapseWaveform);
			DigitalWaveformGraphManager.AfterExpandWaveform += new ControlElementActionCancelEventHandler(OnAfterExpandWaveform);
			// YAxisMouseHover and YAxisMouseMove are subscribed below but are not in Dispose's
			// removal list.
			DigitalWaveformGraphManager.DataChanged += new EventHandler(HandleDataChanged);
			DigitalWaveformGraphManager.YAxisMouseHover += new EventHandler(HandleYAxisMouseHover);
			DigitalWaveformGraphManager.YAxisMouseMove += new System.Windows.Forms.MouseEventHandler(HandleYAxisMouseMove);
		}

		/// <summary>
		/// Gets the manager that holds the state of the graph.
		/// </summary>
		private DigitalWaveformGraphManager DigitalWaveformGraphManager
		{
			// The 'as' cast yields null if Manager is of another type, and every member that goes
			// through this property would then throw.
			get { return Manager as DigitalWaveformGraphManager; }
		}

		/// <summary>
		/// Gets the collection of digital waveform plots on the control.
		/// </summary>
		/// <remarks>
		/// The Plots collection enables you to customize the appearance of the plots
		/// using the properties exposed by the <see cref="DigitalWaveformPlot"/> class.
		/// </remarks>
		[Category("Graph")]
		[Description("The collection of digital waveform plots on the graph.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[MergableProperty(false)]
		public DigitalWaveformPlotCollection Plots
		{
			get
			{
				ThrowExceptionIfDisposed();
				return plots;
			}
		}

		/// <summary>
		/// Gets the waveform plot template to use for creating new waveform plots.
		/// </summary>
		[Category("Graph")]
		[Description("The waveform plot template to use for creating new waveform plots.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter("NationalInstruments.UI.Converters.UnsitedObjectConverter, NationalInstruments.UI, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
		[Editor("NationalInstruments.Restricted.ExpandableObjectEditor, NationalInstruments.UI, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor))]
		public DigitalWaveformPlot WaveformPlotTemplate
		{
			get
			{
				ThrowExceptionIfDisposed();
				return DigitalWaveformGraphManager.WaveformPlotTemplate;
			}
		}

		/// <summary>
		/// Gets the signal plot template for the current <see cref="DigitalWaveformGraph"/> instance. 
		/// </summary>
		/// <remarks>
		/// The values of the template are used to create new signal plots when the waveform plots are created.
		/// </remarks>
		[Category("Graph")]
		[Description("The signal plot template to use as a template for creating new signal plots.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter("NationalInstruments.UI.Converters.UnsitedObjectConverter, NationalInstruments.UI, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
		[Editor("NationalInstruments.Restricted.ExpandableObjectEditor, NationalInstruments.UI, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor))]
		public DigitalSignalPlot SignalPlotTemplate
		{
			get
			{
				ThrowExceptionIfDisposed();
				return DigitalWaveformGraphManager.SignalPlotTemplate;
			}
		}

		/// <summary>
		/// Gets or sets whether to display only signals or to display waveforms and signals.
		/// </summary>
		[Category("Appearance")]
		[Description("Determines whether the graph displays waveforms and signals or displays only signals.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public DigitalWaveformGraphDisplayMode DisplayMode
		{
			get
			{
				ThrowExceptionIfDisposed();
				return DigitalWaveformGraphManager.DisplayMode;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Enum.IsDefined accepts only declared values, so a cast integer outside the enum
				// is rejected before it reaches the manager.
				if (!Enum.IsDefined(typeof(DigitalWaveformGraphDisplayMode), value))
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(DigitalWaveformGraphDisplayMode));

				DigitalWaveformGraphManager.DisplayMode = value;
			}
		}

		/// <summary>
		/// The designer finds ShouldSerialize and Reset methods by name through reflection, so they
		/// can stay private. The manager decides whether the stored value differs from its default.
		/// </summary>
		private bool ShouldSerializeDisplayMode()
		{
			return DigitalWaveformGraphManager.ShouldSerializeValue(DigitalWaveformGraphManager.PropertyDisplayMode);
		}

		private void ResetDisplayMode()
		{
			DigitalWaveformGraphManager.ResetValue(DigitalWaveformGraphManager.PropertyDisplayMode);
		}

		/// <summary>
		/// Gets or sets whether to show the group lines that identify the signals included under a waveform, when the waveform plots are expanded.
		/// </summary>
		[Category("Appearance")]
		[Description("Determines whether the lines that group the signals of the waveform are displayed.")]
		public bool ShowGroupLines
		{
			get
			{
				ThrowExceptionIfDisposed();
				return DigitalWaveformGraphManager.ShowGroupLines;
			}
			set
			{
				ThrowExceptionIfDisposed();
				DigitalWaveformGraphManager.ShowGroupLines = value;
			}
		}

		private bool ShouldSerializeShowGroupLines()
		{
			return DigitalWaveformGraphManager.ShouldSerializeValue(DigitalWaveformGraphManager.PropertyShowGroupLines);
		}

		private void ResetShowGroupLines()
		{
			DigitalWaveformGraphManager.ResetValue(DigitalWaveformGraphManager.PropertyShowGroupLines);
		}

		/// <summary>
		/// Gets or sets the interaction mode for the graph.
		/// </summary>
		[Category("Behavior")]
		[Description("The user interactions that are supported by the graph.")]
		public DigitalWaveformGraphInteractionModes InteractionMode
		{
			get
			{
				ThrowExceptionIfDisposed();
				return DigitalWaveformGraphManager.InteractionMode;
			}
			set
			{
				ThrowExceptionIfDisposed();
				DigitalWaveformGraphManager.InteractionMode = value;
			}
		}

		private bool ShouldSerializeInteractionMode()
		{
			return DigitalWaveformGraphManager.ShouldSerializeValue(GraphManager.PropertyInteractionMode);
		}

		private void ResetInteractionMode()
		{
			DigitalWaveformGraphManager.ResetValue(GraphManager.PropertyInteractionMode);
		}

		/// <summary>
		/// Gets the mouse cursors to show when interactions are enabled.
		/// </summary>
		[Category("Appearance")]
		[Description("The mouse cursors used for different interactions with the digital waveform graph control.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public DigitalWaveformGraphInteractionMouseCursors InteractionMouseCursors
		{
			get
			{
				ThrowExceptionIfDisposed();
				return DigitalWaveformGraphManager.InteractionMouseCursors;
			}
		}

		/// <summary>
		/// Gets or sets the default mouse interaction mode of the graph.
		/// </summary>
		[Category("Behavior")]
		[Description("The user interaction that is enabled on the graph without the use of a modifier key.")]
		public DigitalWaveformGraphDefaultInteractionMode InteractionModeDefault
		{
			get
			{
				ThrowExceptionIfDisposed();
				return DigitalWaveformGraphManager.InteractionModeDefault;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (!Enum.IsDefined(typeof(DigitalWaveformGraphDefaultInteractionMode), value))
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(DigitalWaveformGraphDefaultInteractionMode));

				DigitalWaveformGraphManager.InteractionModeDefault = value;
			}
		}

		private bool ShouldSerializeInteractionModeDefault()
		{
			return DigitalWaveformGraphManager.ShouldSerializeValue(GraphManager.PropertyInteractionModeDefault);
		}

		private void ResetInteractionModeDefault()
		{
			DigitalWaveformGraphManager.ResetValue(GraphManager.PropertyInteractionModeDefault);
		}

		/// <summary>
		/// Gets the x-axis of the digital waveform graph control.
		/// </summary>
		[Category("Graph")]
		[Description("The x-axis for the digital waveform graph.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public DigitalXAxis XAxis
		{
			get
			{
				ThrowExceptionIfDisposed();
				return DigitalWaveformGraphManager.DigitalXAxis;
			}
		}

		/// <summary>
		/// Gets the y-axis of the digital waveform graph control.
		/// </summary>
		[Category("Graph")]
		[Description("The y-axis for the digital waveform graph.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public DigitalYAxis YAxis
		{
			get
			{
				ThrowExceptionIfDisposed();
				return DigitalWaveformGraphManager.DigitalYAxis;
			}
		}

		/// <summary>
		/// Gets or sets the background color of the horizontal and vertical scroll bars.
		/// </summary>
		[Category("ScrollBars")]
		[Description("The background color of the horizontal or vertical scroll bar.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[AmbientValue(typeof(Color), "")]
		public Color ScrollBarBackColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return DigitalWaveformGraphManager.ScrollBarBackColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				DigitalWaveformGraphManager.ScrollBarBackColor = value;
			}
		}

		private bool ShouldSerializeScrollBarBackColor()
		{
			return DigitalWaveformGraphManager.ShouldSerializeValue(DigitalWaveformGraphManager.PropertyScrollBarBackColor);
		}

		private void ResetScrollBarBackColor()
		{
			DigitalWaveformGraphManager.ResetValue(DigitalWaveformGraphManager.PropertyScrollBarBackColor);
		}

		/// <summary>
		/// Gets or sets the foreground color of the horizontal and vertical scroll bars.
		/// </summary>
		[Category("ScrollBars")]
		[Description("The foreground color of the horizontal or vertical scroll bar.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[AmbientValue(typeof(Color), "")]
		public Color ScrollBarForeColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return DigitalWaveformGraphManager.ScrollBarForeColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				DigitalWaveformGraphManager.ScrollBarForeColor = value;
			}
		}

		private bool ShouldSerializeScrollBarForeColor()
		{
			return DigitalWaveformGraphManager.ShouldSerializeValue(DigitalWaveformGraphManager.PropertyScrollBarForeColor);
		}

		private void ResetScrollBarForeColor()
		{
			DigitalWaveformGraphManager.ResetValue(DigitalWaveformGraphManager.PropertyScrollBarForeColor);
		}

		/// <summary>
		/// Gets or sets the graph scroll bar style.  
		/// </summary>
		[Category("ScrollBars")]
		[Description("The style of the horizontal or vertical scroll bar.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[Editor("NationalInstruments.UI.Internal.Design.DigitalWaveformGraphScrollBarStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor))]
		public ScrollBarStyle ScrollBarStyle
		{
			get
			{
				ThrowExceptionIfDisposed();
				return DigitalWaveformGraphManager.ScrollBarStyle;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// A null style is rejected here rather than left for the manager to handle.
				if (value == null)
					throw ExceptionBuilderBase.ArgumentNull("ScrollBarStyle");

				DigitalWaveformGraphManager.ScrollBarStyle = value;
			}
		}

		private bool ShouldSerializeScrollBarStyle()
		{
			return DigitalWaveformGraphManager.ShouldSerializeValue(DigitalWaveformGraphManager.PropertyScrollBarStyle);
		}

		private void ResetScrollBarStyle()
		{
			DigitalWaveformGraphManager.ResetValue(DigitalWaveformGraphManager.PropertyScrollBarStyle);
		}

		/// <summary>
		/// Gets or sets the position of the vertical scroll bar, to the left or right of the plot area of the DigitalWaveformGraph control.
		/// </summary>
		[Category("ScrollBars")]
		[Description("The scroll position of the vertical scroll bar to the left or right of the plot area.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[Editor("NationalInstruments.UI.Internal.Design.DigitalWaveformGraphVerticalScrollPositionEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor))]
		public VerticalScrollPosition VerticalScrollPosition
		{
			get
			{
				ThrowExceptionIfDisposed();
				return DigitalWaveformGraphManager.VerticalScrollPosition;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (!Enum.IsDefined(typeof(VerticalScrollPosition), value))
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(VerticalScrollPosition));

				DigitalWaveformGraphManager.VerticalScrollPosition = value;
			}
		}

		private bool ShouldSerializeVerticalScrollPosition()
		{
			return DigitalWaveformGraphManager.ShouldSerializeValue(DigitalWaveformGraphManager.PropertyVerticalScrollPosition);
		}

		private void ResetVerticalScrollPosition()
		{
			DigitalWaveformGraphManager.ResetValue(DigitalWaveformGraphManager.PropertyVerticalScrollPosition);
		}

		/// <summary>
		/// Gets or sets whether the vertical scroll bar of the graph control is enabled. 
		/// </summary>
		/// <remarks>
		/// The location of the vertical scroll bar is retrieved or set in the <see cref="VerticalScrollPosition"/> property.
		/// </remarks>
		[Category("ScrollBars")]
		[Description("Determines whether the vertical scroll bar is enabled or disabled.")]
		public ScrollMode VerticalScrollMode
		{
			get
			{
				ThrowExceptionIfDisposed();
				return DigitalWaveformGraphManager.VerticalScrollMode;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (!Enum.IsDefined(typeof(ScrollMode), value))
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(ScrollMode));

				DigitalWaveformGraphManager.VerticalScrollMode = value;
			}
		}

		private bool ShouldSerializeVerticalScrollMode()
		{
			return DigitalWaveformGraphManager.ShouldSerializeValue(DigitalWaveformGraphManager.PropertyVerticalScrollMode);
		}

		private void ResetVerticalScrollMode()
		{
			DigitalWaveformGraphManager.ResetValue(DigitalWaveformGraphManager.PropertyVerticalScrollMode);
		}

		/// <summary>
		/// Gets or sets the position of the horizontal scroll bar, at the top or bottom of the plot area of the DigitalWaveformGraph control.
		/// </summary>
		[Category("ScrollBars")]
		[Description("The scroll position of the horizontal scroll bar at the top or bottom of the plot area.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[Editor("NationalInstruments.UI.Internal.Design.DigitalWaveformGraphHorizontalScrollPositionEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor))]
		public HorizontalScrollPosition HorizontalScrollPosition
		{
			get
			{
				ThrowExceptionIfDisposed();
				return DigitalWaveformGraphManager.HorizontalScrollPosition;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (!Enum.IsDefined(typeof(HorizontalScrollPosition), value))
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(HorizontalScrollPosition));

				DigitalWaveformGraphManager.HorizontalScrollPosition = value;
			}
		}

		private bool ShouldSerializeHorizontalScrollPosition()
		{
			return DigitalWaveformGraphManager.ShouldSerializeValue(DigitalWaveformGraphManager.PropertyHorizontalScrollPosition);
		}

		private void ResetHorizontalScrollPosition()
		{
			DigitalWaveformGraphManager.ResetValue(DigitalWaveformGraphManager.PropertyHorizontalScrollPosition);
		}

		/// <summary>
		/// Gets or sets whether the horizontal scroll bar of the graph control is enabled.
		/// </summary>
		/// <remarks>
		/// The location of the horizontal scroll bar is retrieved or set in the <see cref="HorizontalScrollPosition"/> property.
		/// </remarks>
		[Category("ScrollBars")]
		[Description("Determines whether the horizontal scroll bar is enabled or disabled.")]
		public ScrollMode HorizontalScrollMode
		{
			get
			{
				ThrowExceptionIfDisposed();
				return DigitalWaveformGraphManager.HorizontalScrollMode;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (!Enum.IsDefined(typeof(ScrollMode), value))
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(ScrollMode));

				DigitalWaveformGraphManager.HorizontalScrollMode = value;
			}
		}

		private bool ShouldSerializeHorizontalScrollMode()
		{
			return DigitalWaveformGraphManager.ShouldSerializeValue(DigitalWaveformGraphManager.PropertyHorizontalScrollMode);
		}

		private void ResetHorizontalScrollMode()
		{
			DigitalWaveformGraphManager.ResetValue(DigitalWaveformGraphManager.PropertyHorizontalScrollMode);
		}

		/// <summary>
		/// Gets or sets value in pixels the space between signal plots.
		/// </summary>
		[Category("Appearance")]
		[Description("The amount of space in pixels between the signal plots.")]
		public int SignalPlotPadding
		{
			get
			{
				ThrowExceptionIfDisposed();
				return DigitalWaveformGraphManager.SignalPlotPadding;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Zero is allowed, which places signal plots with no gap between them.
				if (value < 0)
					throw ExceptionBuilder.ArgumentOutOfRangeNegative("SignalPlotPadding");

				DigitalWaveformGraphManager.SignalPlotPadding = value;
			}
		}

		private bool ShouldSerializeSignalPlotPadding()
		{
			return DigitalWaveformGraphManager.ShouldSerializeValue(DigitalWaveformGraphManager.PropertySignalPlotPadding);
		}

		private void ResetSignalPlotPadding()
		{
			DigitalWaveformGraphManager.ResetValue(DigitalWaveformGraphManager.PropertySignalPlotPadding);
		}

		/// <summary>
		/// Gets or sets value in pixels the space between waveform plots.
		/// </summary>
		[Category("Appearance")]
		[Description("The amount of space in pixels between the waveform plots.")]
		public int WaveformPlotPadding
		{
			get
			{
				ThrowExceptionIfDisposed();
				return DigitalWaveformGraphManager.WaveformPlotPadding;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (value < 0)
					throw ExceptionBuilder.ArgumentOutOfRangeNegative("WaveformPlotPadding");

				DigitalWaveformGraphManager.WaveformPlotPadding = value;
			}
		}

		private bool ShouldSerializeWaveformPlotPadding()
		{
			return DigitalWaveformGraphManager.ShouldSerializeValue(DigitalWaveformGraphManager.PropertyWaveformPlotPadding);
		}

		private void ResetWaveformPlotPadding()
		{
			DigitalWaveformGraphManager.ResetValue(DigitalWaveformGraphManager.PropertyWaveformPlotPadding);
		}

		/// <summary>
		/// Gets or sets the height of the signal plots in pixels.
		/// </summary>
		[Category("Appearance")]
		[Description("The height of the digital plot in pixels.")]
		public int PlotHeight
		{
			get
			{
				ThrowExceptionIfDisposed();
				return DigitalWaveformGraphManager.PlotHeight;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Zero passes this check; only negative heights are rejected.
				if (value < 0)
					throw ExceptionBuilder.ArgumentOutOfRangeNegative("value");

				DigitalWaveformGraphManager.PlotHeight = value;
			}
		}

		private bool ShouldSerializePlotHeight()
		{
			return DigitalWaveformGraphManager.ShouldSerializeValue(DigitalWaveformGraphManager.PropertyPlotHeight);
		}

		private void ResetPlotHeight()
		{
			DigitalWaveformGraphManager.ResetValue(DigitalWaveformGraphManager.PropertyPlotHeight);
		}

		/// <summary>
		/// Gets or sets the value that the graph uses to expand or collapse the plot view.
		/// </summary>
		[Category("Appearance")]
		[Description("The value the graph uses to increase or decrease the plot height of the digital waveform graph.")]
		public int PlotHeightIncrement
		{
			get
			{
				ThrowExceptionIfDisposed();
				return DigitalWaveformGraphManager.PlotHeightIncrement;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Zero passes this check; only negative increments throw.
				if (value < 0)
					throw ExceptionBuilderBase.ArgumentOutOfRange("value");

				DigitalWaveformGraphManager.PlotHeightIncrement = value;
			}
		}

		private bool ShouldSerializePlotHeightIncrement()
		{
			return DigitalWaveformGraphManager.ShouldSerializeValue(DigitalWaveformGraphManager.PropertyPlotHeightIncrement);
		}

		private void ResetPlotHeightIncrement()
		{
			DigitalWaveformGraphManager.ResetValue(DigitalWaveformGraphManager.PropertyPlotHeightIncrement);
		}

		/// <summary>
		/// Gets or sets the color of the group lines that identify the signals contained inside such a group.
		/// </summary>
		[Category("Appearance")]
		[Description("The color of the lines that group the signals of the waveform.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color GroupLineColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return DigitalWaveformGraphManager.GroupLineColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				DigitalWaveformGraphManager.GroupLineColor = value;
			}
		}

		/// <summary>
		/// Color equality compares the name as well as the ARGB value. A named system color and an
		/// equal ARGB color therefore count as different, and the property is serialized.
		/// </summary>
		private bool ShouldSerializeGroupLineColor()
		{
			return (GroupLineColor != DefaultGroupLineColor);
		}

		private void ResetGroupLineColor()
		{
			// This goes through the public setter, so the disposed check and the change
			// notification both apply.
			GroupLineColor = DefaultGroupLineColor;
		}

		/// <summary>
		/// Gets or sets the color of the node that is next to the waveform plot and that can be selected to expand or collapse the signals of the waveform.
		/// </summary>
		[Category("Appearance")]
		[Description("The color of the node next to the waveform plot that expands or collapses the signals of the waveform.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color GroupNodeColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return DigitalWaveformGraphManager.GroupNodeColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				DigitalWaveformGraphManager.GroupNodeColor = value;
			}
		}

		private bool ShouldSerializeGroupNodeColor()
		{
			return (GroupNodeColor != DefaultGroupNodeColor);
		}

		private void ResetGroupNodeColor()
		{
			GroupNodeColor = DefaultGroupNodeColor;
		}

		/// <summary>
		/// Gets or sets the <see cref="DigitalPlotLabelMode"/> that determines where the labels for the digital plots come from.
		/// </summary>
		[Category("Appearance")]
		[Description("The plot label mode that determines where the labels for the digital plots come from.")]
		public DigitalPlotLabelMode PlotLabelMode
		{
			get
			{
				ThrowExceptionIfDisposed();
				return DigitalWaveformGraphManager.PlotLabelMode;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// A null label mode is rejected before it reaches the manager.
				if (value == null)
					throw ExceptionBuilderBase.ArgumentNull("value");

				DigitalWaveformGraphManager.PlotLabelMode = value;
			}
		}

		private bool ShouldSerializePlotLabelMode()
		{
			return DigitalWaveformGraphManager.ShouldSerializeValue(DigitalWaveformGraphManager.PropertyPlotLabelMode);
		}

		private void ResetPlotLabelMode()
		{
			DigitalWaveformGraphManager.ResetValue(DigitalWaveformGraphManager.PropertyPlotLabelMode);
		}

		/// <summary>
		/// Gets all the waveforms currently displayed on the graph.
		/// </summary>
		/// <returns>
		/// An array of all the waveforms currently plotted on the graph.
		/// </returns>
		public DigitalWaveform[] GetWaveforms()
		{
			ThrowExceptionIfDisposed();
			return DigitalWaveformGraphManager.GetWaveforms();
		}

		/// <summary>
		/// Expands all the signals under all the waveforms on the graph. This is unsupported in <see cref="DigitalWaveformGraphDisplayMode"/> DigitalSignals.
		/// </summary>
		public void ExpandSignals()
		{
			ThrowExceptionIfDisposed();
			DigitalWaveformGraphManager.ExpandSignals();
		}

		/// <summary>
		/// Collapses all the signals under all the waveforms on the graph. This is unsupported in <see cref="DigitalWaveformGraphDisplayMode"/> DigitalSignals.
		/// </summary>
		public void CollapseSignals()
		{
			ThrowExceptionIfDisposed();
			DigitalWaveformGraphManager.CollapseSignals();
		}

		/// <summary>
		/// Returns the type of graph element that is underneath the mouse point on the graph.
		/// </summary>
		/// <param name="x">
		/// The x coordinate of the point relative to the graph control.
		/// </param>
		/// <param name="y">
		/// The y coordinate of the point relative to the graph control.
		/// </param>
		/// <returns>
		/// The type of the graph element under the mouse pointer on the graph control.
		/// </returns>
		/// <remarks>
		/// This method is useful inside custom event handlers.
		/// </remarks>
		public DigitalWaveformGraphHitTestInfo HitTest(int x, int y)
		{
			ThrowExceptionIfDisposed();
			return DigitalWaveformGraphManager.HitTestDigitalGraph(x, y);
		}

		/// <summary>
		/// Both null and the ControlElement.Empty sentinel mean nothing was hit, and each maps to a
		/// null plot. An element holding another object type also gives null because of the 'as'
		/// cast.
		/// </summary>
		static DigitalSignalPlot GetSignalPlotFromElement(ControlElement element)
		{
			DigitalSignalPlot plot = null;
			if ((element != null) && (element != ControlElement.Empty))
				plot = element.Object as DigitalSignalPlot;
			return plot;
		}

		/// <summary>
		/// Retrieves the digital signal plot placed at a specified point on the graph.
		/// </summary>
		/// <param name="x">
		/// The x position of where to look for a signal elment, in pixels relative to the control.
		/// </param>
		/// <param name="y">
		/// The y position of where to look for a signal elment, in pixels relative to the control.
		/// </param>
		/// <returns>
		/// The digital signal plot associated with the given position. <see langword="null" /> Nothing if the sample
		/// is not under the point
		/// </returns>
		public DigitalSignalPlot GetSignalPlotAt(int x, int y)
		{
			ThrowExceptionIfDisposed();
			return GetSignalPlotFromElement(DigitalWaveformGraphManager.GetSignalPlotAt(x, y));
		}

		/// <summary>
		/// Retrieves the digital signal plot and the state of the signal placed at a specified point on the graph.
		/// </summary>
		/// <param name="x">
		/// The x position of where to look for a signal elment, in pixels relative to the control.
		/// </param>
		/// <param name="y">
		/// The y position of where to look for a signal elment, in pixels relative to the control.
		/// </param>
		/// <param name="state">
		/// Out indicating the state of the signal at the given position.
		/// </param>
		/// <returns>
		/// The digital signal plot associated with the given position. <see langword="null" /> Nothing if the signal
		/// is not under the given point.
		/// </returns>
		public DigitalSignalPlot GetSignalPlotAt(int x, int y, out DigitalState state)
		{
			ThrowExceptionIfDisposed();
			// Only the state is returned; the index outputs required by the manager overload are
			// discarded.
			int waveformIndex, sampleIndex, signalInde;
			return GetSignalPlotFromElement(DigitalWaveformGraphManager.GetSignalPlotAt(x, y, out state, out waveformIndex, out sampleIndex, out signalInde));
		}

		/// <summary>
		/// Retrieves the digital signal plot placed at a specified point on the graph.
		/// </summary>
		/// <param name="x">
		/// The x position of where to look for a signal element, in pixels relative the the control.
		/// </param>
		/// <param name="y">
		/// The y position of where to look for a signal element, in pixels relative the the control.
		/// </param>
		/// <param name="waveformIndex">Out signal the index of the waveform that the signal is under.</param>
		/// <param name="sampleIndex">Out signal the index of the sample the signal is found in.</param>
		/// <param name="signalIndex">Out signal the index of the signal that the point is located over.</param>
		/// <returns>
		/// The digital signal plot that the given point is over. <see langword="null" /> Nothing if the signal is not under
		/// the given point.
		/// </returns>
		public DigitalSignalPlot GetSignalPlotAt(int x, int y, out int waveformIndex, out int sampleIndex, out int signalIndex)
		{
			ThrowExceptionIfDisposed();
			return GetSignalPlotFromElement(DigitalWaveformGraphManager.GetSignalPlotAt(x, y, out waveformIndex, out sampleIndex, out signalIndex));
		}

		/// <summary>
		/// Retrieves the digital signal plot and the state of the signal placed at a specified point on the graph.
		/// </summary>
		/// <param name="x">
		/// The x position of where to look for a signal element, in pixels relative the the control.
		/// </param>
		/// <param name="y">
		/// The y position of where to look for a signal element, in pixels relative the the control.
		/// </param>
		/// <param name="state">
		/// The state of the signal at the given point.
		/// </param>
		/// <param name="waveformIndex">
		/// The index of the waveform that the point is located over.
		/// </param>
		/// <param name="sampleIndex">
		/// The index of the sample that the point is located over.
		/// </param>
		/// <param name="signalIndex">
		/// The index of the signal that the point is located over.
		/// </param>
		/// <returns>
		/// The digital signal plot that the given point is over. <see langword="null" /> Nothing if the signal is not under
		/// the given point.
		/// </returns>
		public DigitalSignalPlot GetSignalPlotAt(int x, int y, out DigitalState state, out int waveformIndex, out int sampleIndex, out int signalIndex)
		{
			ThrowExceptionIfDisposed();
			return GetSignalPlotFromElement(DigitalWaveformGraphManager.GetSignalPlotAt(x, y, out state, out waveformIndex, out sampleIndex, out signalIndex));
		}

		static DigitalWaveformPlot GetWaveformPlotFromElement(ControlElement element)
		{
			DigitalWaveformPlot plot = null;
			if ((element != null) && (element != ControlElement.Empty))
				plot = element.Object as DigitalWaveformPlot;
			return plot;
		}

		/// <summary>
		/// Retrieves the digital waveform plot placed at a specified point on the graph.
		/// </summary>
		/// <param name="x">
		/// The x position of where to look for a waveform element, in pixels relative the the control.
		/// </param>
		/// <param name="y">
		/// The y position of where to look for a waveform element, in pixels relative the the control.
		/// </param>
		/// <returns>
		/// The digital waveform plot associated with the given position. <see langword="null" /> Nothing if the waveform
		/// is not under the point
		/// </returns>
		public DigitalWaveformPlot GetWaveformPlotAt(int x, int y)
		{
			ThrowExceptionIfDisposed();
			return GetWaveformPlotFromElement(DigitalWaveformGraphManager.GetWaveformPlotAt(x, y));
		}

		/// <summary>
		/// Retrieves the digital waveform plot and the sample of the waveform placed at a specified point on the graph.
		/// </summary>
		/// <param name="x">
		/// The x position of where to look for a waveform element, in pixels relative to the control.
		/// </param>
		/// <param name="y">
		/// The y position of where to look for a waveform element, in pixels relative to the control.
		/// </param>
		/// <param name="sample">
		/// Out indicating the sample at the given position.
		/// </param>
		/// <returns>
		/// The digital waveform plot associated with the given position. <see langword="null" /> Nothing if the
		/// sample is not under the given point.
		/// </returns>
		public DigitalWaveformPlot GetWaveformPlotAt(int x, int y, out DigitalWaveformSample sample)
		{
			ThrowExceptionIfDisposed();
			// The indices are discarded; only the sample is handed back to the caller.
			int waveformIndex, sampleIndex;
			return GetWaveformPlotFromElement(DigitalWaveformGraphManager.GetWaveformPlotAt(x, y, out sample, out waveformIndex, out sampleIndex));
		}

		/// <summary>
		/// Retrieves the digital waveform plot placed at a specified point on the graph.
		/// </summary>
		/// <param name="x">
		/// The x position of where to look for a waveform element, in pixels relative the the control.
		/// </param>
		/// <param name="y">
		/// The y position of where to look for a waveform element, in pixels relative the the control.
		/// </param>
		/// <param name="waveformIndex">
		/// The out signal index of the waveform that the sample is under.
		/// </param>
		/// <param name="sampleIndex">Out signal the index of the sample the point was found in</param>
		/// <returns>
		/// The digital waveform plot that the given point is over. <see langword="null" /> Nothing if the waveform is
		/// not under the given point.
		/// </returns>
		public DigitalWaveformPlot GetWaveformPlotAt(int x, int y, out int waveformIndex, out int sampleIndex)
		{
			ThrowExceptionIfDisposed();
			return GetWaveformPlotFromElement(DigitalWaveformGraphManager.GetWaveformPlotAt(x, y, out waveformIndex, out sampleIndex));
		}

		/// <summary>
		/// Retrieves the digital waveform plot and sample placed at a specified point on the graph.
		/// </summary>
		/// <param name="x">
		/// The x position of where to look for a waveform element, in pixels relative the the control.
		/// </param>
		/// <param name="y">
		/// The y position of where to look for a waveform element, in pixels relative the the control.
		/// </param>
		/// <param name="sample">
		/// The sample at the given point.
		/// </param>
		/// <param name="waveformIndex">
		/// The index of the waveform that the point is located over.
		/// </param>
		/// <param name="sampleIndex">
		/// The index of the sample that the point is located over.
		/// </param>
		/// <returns>
		/// the digital waveform plot that the given point is over. <see langword="null" /> Nothing if the waveform is not under
		/// the given point.
		/// </returns>
		public DigitalWaveformPlot GetWaveformPlotAt(int x, int y, out DigitalWaveformSample sample, out int waveformIndex, out int sampleIndex)
		{
			ThrowExceptionIfDisposed();
			return GetWaveformPlotFromElement(DigitalWaveformGraphManager.GetWaveformPlotAt(x, y, out sample, out waveformIndex, out sampleIndex));
		}

		/// <summary>
		/// The base class calls this to build the manager. The broker gives the manager access back
		/// to this control.
		/// </summary>
		internal override NationalInstruments.Restricted.ControlBaseManager CreateManager()
		{
			return new DigitalWaveformGraphManager( new WindowsFormsControlBroker( this ) );
		}

		/// <summary> Gets the manager of an the object type specified.
		/// This object is used to retrieve additional indirect references for various controls.
		/// </summary>
		/// <remarks>
		/// The implementation of this property conceptually corresponds to the following code:
		/// <code>
		/// if (serviceType == typeof(Manager))
		///   return Manager;
		/// else
		///   return null;
		/// </code>
		/// </remarks>
		protected override object GetService(System.Type serviceType)
		{
			object result = null;
			// A null service type returns null without asking the base class. Only the digital
			// manager type is answered here; everything else goes to the base implementation.
			if (serviceType != null)
			{
				if (serviceType == typeof(DigitalWaveformGraphManager))
					result = DigitalWaveformGraphManager;
				else
					result = base.GetService(serviceType);
			}
			return result;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The IsDisposed check inside the lock makes a second Dispose call skip the
				// teardown and go straight to the base call.
				lock (this)
				{
					if (!IsDisposed)
					{
						// The manager is flagged first, so the work it does during the teardown
						// below can tell the control is going away.
						DigitalWaveformGraphManager.IsControlDisposing = true;

						if (mouseHandler != null)
						{
							mouseHandler.Dispose();
							mouseHandler = null;
						}

						// These removals mirror the constructor's registrations one for one. Each
						// new delegate matches the original by target and method, so removal works
						// without keeping the first instance.
						PropertyChangedEvents.RemoveHandler(DigitalWaveformGraphManager.PropertyDisplayMode, new PropertyChangedNotificationHandler(OnDisplayModeChanged));
						PropertyChangedEvents.RemoveHandler(DigitalWaveformGraphManager.PropertyShowGroupLines, new PropertyChangedNotificationHandler(OnShowGroupLinesChanged));
						PropertyChangedEvents.RemoveHandler(DigitalWaveformGraphManager.PropertyScrollBarStyle, new PropertyChangedNotificationHandler(OnScrollBarStyleChanged));
						PropertyChangedEvents.RemoveHandler(DigitalWaveformGraphManager.PropertyScrollBarBackColor, new PropertyChangedNotificationHandler(OnScrollBarBackColorChanged));
						PropertyChangedEvents.RemoveHandler(DigitalWaveformGraphManager.PropertyScrollBarForeColor, new PropertyChangedNotificationHandler(OnScrollBarForeColorChanged));
						PropertyChangedEvents.RemoveHandler(DigitalWaveformGraphManager.PropertyVerticalScrollMode, new PropertyChangedNotificationHandler(OnVerticalScrollModeChanged));
						PropertyChangedEvents.RemoveHandler(DigitalWaveformGraphManager.PropertyVerticalScrollPosition, new PropertyChangedNotificationHandler(OnVerticalScrollPositionChanged));
						PropertyChangedEvents.RemoveHandler(DigitalWaveformGraphManager.PropertyHorizontalScrollMode, new PropertyChangedNotificationHandler(OnHorizontalScrollModeChanged));
						PropertyChangedEvents.RemoveHandler(DigitalWaveformGraphManager.PropertyHorizontalScrollPosition, new PropertyChangedNotificationHandler(OnHorizontalScrollPositionChanged));
						PropertyChangedEvents.RemoveHandler(DigitalWaveformGraphManager.PropertyWaveformPlotPadding, new PropertyChangedNotificationHandler(OnWaveformPlotPaddingChanged));
						PropertyChangedEvents.RemoveHandler(DigitalWaveformGraphManager.PropertySignalPlotPadding, new PropertyChangedNotificationHandler(OnSignalPlotPaddingChanged));
						PropertyChangedEvents.RemoveHandler(DigitalWaveformGraphManager.PropertyPlotHeight, new PropertyChangedNotificationHandler(OnPlotHeightChanged));
						PropertyChangedEvents.RemoveHandler(DigitalWaveformGraphManager.PropertyGroupLineColor, new PropertyChangedNotificationHandler(OnGroupLineColorChanged));
						PropertyChangedEvents.RemoveHandler(DigitalWaveformGraphManager.PropertyGroupNodeColor, new PropertyChangedNotificationHandler(OnGroupNodeColorChanged));
						PropertyChangedEvents.RemoveHandler(DigitalWaveformGraphManager.PropertyPlotLabelMode, new PropertyChangedNotificationHandler(OnPlotLabelModeChanged));
						PropertyChangedEvents.RemoveHandler(DigitalWaveformGraphManager.PropertyPlotHeightIncrement, new PropertyChangedNotificationHandler(OnPlotHeightIncrementChanged));

						DigitalWaveformGraphManager.BeforeCollapseWaveform -= new ControlElementActionCancelEventHandler(OnBeforeCollapseWaveform);
						DigitalWaveformGraphManager.BeforeExpandWaveform -= new ControlElementActionCancelEventHandler(OnBeforeExpandWaveform);
						DigitalWaveformGraphManager.AfterCollapseWaveform -= new ControlElementActionCancelEventHandler(OnAfterCollapseWaveform);
						DigitalWaveformGraphManager.AfterExpandWaveform -= new ControlElementActionCancelEventHandler(OnAfterExpandWaveform);
						DigitalWaveformGraphManager.DataChanged -= new EventHandler(HandleDataChanged);

						// Event lock: the plot disposals below happen with manager notifications
						// held back until EndEventLock.
						DigitalWaveformGraphManager.BeginEventLock();

						// The loop walks backward, so a plot that leaves the collection when
						// disposed does not shift the indices still to be visited.
						for (int i = plots.Count - 1; i >= 0; i--)
							plots[i].Dispose();

						if (toolTipHandler != null)
						{
							toolTipHandler.Dispose();
							toolTipHandler = null;
						}

						DigitalWaveformGraphManager.EndEventLock();
					}
				}
			}

			// The base dispose always runs, including when disposing is false or the control was
			// already disposed.
			base.Dispose(disposing);
		}

		/// <summary>
		/// This makes sure there is at least one waveform plot per waveform and at least one signal
		/// plot per signal, all under an event lock. It only grows the collections; extra plots are
		/// kept. Example: with 3 plots and 5 waveforms, 2 template clones are added. If waveform 0
		/// has 8 signals and its plot has 6 signal plots, 2 signal clones are added. Every element
		/// of waveforms must be non-null, because its Signals are read.
		/// </summary>
		private void InitializeCollectionsWithWaveform(DigitalWaveform[] waveforms)
		{
			DigitalWaveformGraphManager.BeginEventLock();
			try
			{

			if (Plots.Count < waveforms.Length)
			{
				int n = waveforms.Length - Plots.Count;
				for (int i = 0; i < n; i++)
				{
					// Each new plot is its own clone of the template, so later changes to one plot
					// do not reach the template or the other plots.
					DigitalWaveformPlot plot = WaveformPlotTemplate.Clone() as DigitalWaveformPlot;
					Plots.Add(plot);
				}
			}

			// By this point Plots.Count is at least waveforms.Length, so Plots[i] is valid for
			// every i.
			for (int i = 0; i < waveforms.Length; i++)
			{
				if (Plots[i].SignalPlots.Count < waveforms[i].Signals.Count)
				{
					int n = waveforms[i].Signals.Count - Plots[i].SignalPlots.Count;
					for (int j = 0; j < n; j++)
					{
						DigitalSignalPlot plot = SignalPlotTemplate.Clone() as DigitalSignalPlot;
						Plots[i].SignalPlots.Add(plot);
					}
				}
			}

			}
			finally
			{
				DigitalWaveformGraphManager.EndEventLock();
			}
		}

		/// <summary>
		/// Plots a digital waveform on the graph.
		/// </summary>
		/// <param name="waveform">
		/// The waveform to display on the graph.
		/// </param>
		public void PlotWaveform(DigitalWaveform waveform)
		{
			// The default of false means the caller's waveform is used directly rather than
			// copied.
			PlotWaveform(waveform, false);
		}

		/// <summary>
		/// Plots a digital waveform on the graph.
		/// </summary>
		/// <param name="waveform">
		/// The waveform to display on the graph.
		/// </param>
		/// <param name="copyWaveform">
		/// If true, the waveform provided will be copied to ensure there are no reference changes. If false, the waveform will
		/// be used directly. False by default.
		/// </param>
		public void PlotWaveform(DigitalWaveform waveform, bool copyWaveform)
		{
			ThrowExceptionIfDisposed();
			if (waveform == null)
				throw ExceptionBuilderBase.ArgumentNull("waveform");

			// A single waveform goes through the array path, so plot creation and manager plotting
			// follow one route.
			PlotWaveforms(new DigitalWaveform[] { waveform }, copyWaveform);
		}

		/// <summary>
		/// Plots a set of digital waveforms on the graph using appropriate waveform plots and signal plots.
		/// </summary>
		/// <param name="waveforms">
		/// The set of waveforms to display on the graph.
		/// </param>
		/// <remarks>
		/// If one or more waveform plots needs to be created to bind to the waveform, clones of all the waveform plots are created by cloning the WaveformPlotTemplate.
		/// If a signal plot needs to be created to bind to a signal, clones of all the signal plots are created by cloning the SignalPlotTemplate.
		/// </remarks>
		public void PlotWaveforms(DigitalWaveform[] waveforms)
		{
			PlotWaveforms(waveforms, false);
		}

		/// <summary>
		/// Plots a set of digital waveforms on the graph using appropriate waveform plots and signal plots.
		/// </summary>
		/// <param name="waveforms">
		/// The set of waveforms to display on the graph.
		/// </param>
		/// <param name="copyWaveforms">
		/// Whether or not to copy the given waveforms.
		/// </param>
		/// <remarks>
		/// If one or more waveform plots needs to be created to bind to the waveform, clones of all the waveform plots are created by cloning the WaveformPlotTemplate.
		/// If a signal plot needs to be created to bind to a signal, clones of all the signal plots are created by cloning the SignalPlotTemplate.
		/// If copyWaveforms is true, the waveforms will be copied first to ensure there are no reference changes. If copyWaveforms is false, the waveforms will be used directly.
		/// </remarks>
		public void PlotWaveforms(DigitalWaveform[] waveforms, bool copyWaveforms)
		{
			ThrowExceptionIfDisposed();
			if (waveforms == null)
				throw ExceptionBuilderBase.ArgumentNull("waveforms");

			// The plots must exist before the manager binds the data, so every waveform and signal
			// finds a plot to draw on. An empty array creates nothing and is still passed on to
			// the manager.
			InitializeCollectionsWithWaveform(waveforms);
			DigitalWaveformGraphManager.PlotWaveform(waveforms, copyWaveforms);
		}

		/// <summary>
		/// Gets or sets an object that references this control via a managed binding mechanism.
		/// This object will not normally be visible to consumers of this control, however
		/// containers or IDEs may for example change its value during code generation.        
		/// </summary> 
		/// <remarks>
		/// Invalid values (of an invalid type) should result in a null reference.
		/// Getting the property returns null since this is a output only control.
		/// </remarks>
		/// <value>An array of <see cref="NationalInstruments.DigitalWaveform"/>.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Bindable(true)]
		public object BindingData
		{
			get
			{
				ThrowExceptionIfDisposed();
				// The getter always returns null because the control only takes data in through
				// binding.
				return null;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Null and values that convert to neither type are ignored without an exception.
				if (value != null)
				{
					// A single waveform is tried first; the array conversion is attempted only
					// when that conversion fails.
					if (DataConverter.CanConvert(value, typeof(DigitalWaveform)))
					{
						DigitalWaveform waveform = (DigitalWaveform)DataConverter.Convert(value, typeof(DigitalWaveform));
						PlotWaveform(waveform);
					}
					else if (DataConverter.CanConvert(value, typeof(DigitalWaveform[])))
					{
						DigitalWaveform[] waveforms = (DigitalWaveform[])DataConverter.Convert(value, typeof(DigitalWaveform[]));
						PlotWaveforms(waveforms);
					}
				}
			}
		}

		#region Event Handling
		/// <summary>
		/// Occurs when the <see cref="DisplayMode"/> property value changes.
		/// </summary>
		/// <remarks>
		/// Occurs when the <see cref="DisplayMode"/> property value changes.
		/// </remarks>
		[Category("Property Changed")]
		[Description("Occurs when the display mode changes.")]
		public event EventHandler DisplayModeChanged
		{
			// Handlers are stored under the manager's property key, the same key the matching
			// On...Changed method raises.
			add { AddEventHandler(DigitalWaveformGraphManager.PropertyDisplayMode, value); }
			remove { RemoveEventHandler(DigitalWaveformGraphManager.PropertyDisplayMode, value); }
		}
		/// <summary>
		/// Raises the <see cref="DisplayModeChanged"/> event.
		/// Occurs when the <see cref="DisplayMode"/> property value changes.
		/// </summary>
		/// <param name="e">
		/// An <see cref="EventArgs"/> that contains the event data.
		/// </param>
		/// <remarks>
		/// Raises the <see cref="DisplayModeChanged"/> event.
		/// Occurs when the <see cref="DisplayMode"/> property value changes.
		/// </remarks>
		protected virtual void OnDisplayModeChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseEvent(e, DigitalWaveformGraphManager.PropertyDisplayMode);
		}

		/// <summary>
		/// Occurs when the <see cref="ShowGroupLines"/> property value changes.
		/// </summary>
		/// <remarks>
		/// Occurs when the <see cref="ShowGroupLines"/> property value changes.
		/// </remarks>
		[Category("Property Changed")]
		[Description("Occurs when the ShowGroupLines changes.")]
		public event EventHandler ShowGroupLinesChanged
		{
			add { AddEventHandler(DigitalWaveformGraphManager.PropertyShowGroupLines, value); }
			remove { RemoveEventHandler(DigitalWaveformGraphManager.PropertyShowGroupLines, value); }
		}
		/// <summary>
		/// Raises the <see cref="ShowGroupLinesChanged"/> event.
		/// Occurs when the <see cref="ShowGroupLines"/> property value changes.
		/// </summary>
		/// <param name="e">
		/// An <see cref="EventArgs"/> that contains the event data.
		/// </param>
		/// <remarks>
		/// Raises the <see cref="ShowGroupLinesChanged"/> event.
		/// Occurs when the <see cref="ShowGroupLines"/> property value changes.
		/// </remarks>
		protected virtual void OnShowGroupLinesChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseEvent(e, DigitalWaveformGraphManager.PropertyShowGroupLines);
		}

		/// <summary>
		/// Occurs when the <see cref="ScrollBarStyle"/> property value changes.
		/// </summary>
		/// <remarks>
		/// Occurs when the <see cref="ScrollBarStyle"/> property value changes.
		/// </remarks>
		[Category("Property Changed")]
		[Description("Occurs when the scroll bar style changes.")]
		public event EventHandler ScrollBarStyleChanged
		{
			add { AddEventHandler(DigitalWaveformGraphManager.PropertyScrollBarStyle, value); }
			remove { RemoveEventHandler(DigitalWaveformGraphManager.PropertyScrollBarStyle, value); }
		}
		/// <summary>
		/// Raises the <see cref="ScrollBarStyleChanged"/> event.
		/// Occurs when the <see cref="ScrollBarStyle"/> property value changes.
		/// </summary>
		/// <param name="e">
		/// An <see cref="EventArgs"/> that contains the event data.
		/// </param>
		/// <remarks>
		/// Raises the <see cref="ScrollBarStyleChanged"/> event.
		/// Occurs when the <see cref="ScrollBarStyle"/> property value changes.
		/// </remarks>
		protected virtual void OnScrollBarStyleChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseEvent(e, DigitalWaveformGraphManager.PropertyScrollBarStyle);
		}

		/// <summary>
		/// Occurs when the <see cref="ScrollBarBackColor"/> property value changes.
		/// </summary>
		/// <remarks>
		/// Occurs when the <see cref="ScrollBarBackColor"/> property value changes.
		/// </remarks>
		[Category("Property Changed")]
		[Description("Occurs when the scroll bar back color changes.")]
		public event EventHandler ScrollBarBackColorChanged
		{
			add { AddEventHandler(DigitalWaveformGraphManager.PropertyScrollBarBackColor, value); }
			remove { RemoveEventHandler(DigitalWaveformGraphManager.PropertyScrollBarBackColor, value); }
		}
		/// <summary>
		/// Raises the <see cref="ScrollBarBackColorChanged"/> event.
		/// Occurs when the <see cref="ScrollBarBackColor"/> property value changes.
		/// </summary>
		/// <param name="e">
		/// An <see cref="EventArgs"/> that contains the event data.
		/// </param>
		/// <remarks>
		/// Raises the <see cref="ScrollBarBackColorChanged"/> event.
		/// Occurs when the <see cref="ScrollBarBackColor"/> property value changes.
		/// </remarks>
		protected virtual void OnScrollBarBackColorChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseEvent(e, DigitalWaveformGraphManager.PropertyScrollBarBackColor);
		}

		/// <summary>
		/// Occurs when the <see cref="ScrollBarForeColor"/> property value changes.
		/// </summary>
		/// <remarks>
		/// Occurs when the <see cref="ScrollBarForeColor"/> property value changes.
		/// </remarks>
		[Category("Property Changed")]
		[Description("Occurs when the scroll bar fore color changes.")]
		public event EventHandler ScrollBarForeColorChanged
		{
			add { AddEventHandler(DigitalWaveformGraphManager.PropertyScrollBarForeColor, value); }
			remove { RemoveEventHandler(DigitalWaveformGraphManager.PropertyScrollBarForeColor, value); }
		}
		/// <summary>
		/// Raises the <see cref="ScrollBarForeColorChanged"/> event.
		/// Occurs when the <see cref="ScrollBarForeColor"/> property value changes.
		/// </summary>
		/// <param name="e">
		/// An <see cref="EventArgs"/> that contains the event data.
		/// </param>
		/// <remarks>
		/// Raises the <see cref="ScrollBarForeColorChanged"/> event.
		/// Occurs when the <see cref="ScrollBarForeColor"/> property value changes.
		/// </remarks>
		protected virtual void OnScrollBarForeColorChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseEvent(e, DigitalWaveformGraphManager.PropertyScrollBarForeColor);
		}

		/// <summary>
		/// Occurs when the <see cref="VerticalScrollPosition"/> property value changes.
		/// </summary>
		/// <remarks>
		/// Occurs when the <see cref="VerticalScrollPosition"/> property value changes.
		/// </remarks>
		[Category("Property Changed")]
		[Description("Occurs when the vertical scroll position changes.")]
		public event EventHandler VerticalScrollPositionChanged
		{
			add { AddEventHandler(DigitalWaveformGraphManager.PropertyVerticalScrollPosition, value); }
			remove { RemoveEventHandler(DigitalWaveformGraphManager.PropertyVerticalScrollPosition, value); }
		}
		/// <summary>
		/// Raises the <see cref="VerticalScrollPositionChanged"/> event.
		/// Occurs when the <see cref="VerticalScrollPosition"/> property value changes.
		/// </summary>
		/// <param name="e">
		/// An <see cref="EventArgs"/> that contains the event data.
		/// </param>
		/// <remarks>
		/// Raises the <see cref="VerticalScrollPositionChanged"/> event.
		/// Occurs when the <see cref="VerticalScrollPosition"/> property value changes.
		/// </remarks>
		protected virtual void OnVerticalScrollPositionChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseEvent(e, DigitalWaveformGraphManager.PropertyVerticalScrollPosition);
		}

		/// <summary>
		/// Occurs when the <see cref="VerticalScrollMode"/> property value changes.
		/// </summary>
		/// <remarks>
		/// Occurs when the <see cref="VerticalScrollMode"/> property value changes.
		/// </remarks>
		[Category("Property Changed")]
		[Description("Occurs when the vertical scroll mode changes.")]
		public event EventHandler VerticalScrollModeChanged
		{
			add { AddEventHandler(DigitalWaveformGraphManager.PropertyVerticalScrollMode, value); }
			remove { RemoveEventHandler(DigitalWaveformGraphManager.PropertyVerticalScrollMode, value); }
		}
		/// <summary>
		/// Raises the <see cref="VerticalScrollModeChanged"/> event.
		/// Occurs when the <see cref="VerticalScrollMode"/> property value changes.
		/// </summary>
		/// <param name="e">
		/// An <see cref="EventArgs"/> that contains the event data.
		/// </param>
		/// <remarks>
		/// Raises the <see cref="VerticalScrollModeChanged"/> event.
		/// Occurs when the <see cref="VerticalScrollMode"/> property value changes.
		/// </remarks>
		protected virtual void OnVerticalScrollModeChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseEvent(e, DigitalWaveformGraphManager.PropertyVerticalScrollMode);
		}

		/// <summary>
		/// Occurs when the <see cref="HorizontalScrollPosition"/> property value changes.
		/// </summary>
		/// <remarks>
		/// Occurs when the <see cref="HorizontalScrollPosition"/> property value changes.
		/// </remarks>
		[Category("Property Changed")]
		[Description("Occurs when the horizontal scroll position changes.")]
		public event EventHandler HorizontalScrollPositionChanged
		{
			add { AddEventHandler(DigitalWaveformGraphManager.PropertyHorizontalScrollPosition, value); }
			remove { RemoveEventHandler(DigitalWaveformGraphManager.PropertyHorizontalScrollPosition, value); }
		}
		/// <summary>
		/// Raises the <see cref="HorizontalScrollPositionChanged"/> event.
		/// Occurs when the <see cref="HorizontalScrollPosition"/> property value changes.
		/// </summary>
		/// <param name="e">
		/// An <see cref="EventArgs"/> that contains the event data.
		/// </param>
		/// <remarks>
		/// Raises the <see cref="HorizontalScrollPositionChanged"/> event.
		/// Occurs when the <see cref="HorizontalScrollPosition"/> property value changes.
		/// </remarks>
		protected virtual void OnHorizontalScrollPositionChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseEvent(e, DigitalWaveformGraphManager.PropertyHorizontalScrollPosition);
		}

		/// <summary>
		/// Occurs when the <see cref="HorizontalScrollMode"/> property value changes.
		/// </summary>
		/// <remarks>
		/// Occurs when the <see cref="HorizontalScrollMode"/> property value changes.
		/// </remarks>
		[Category("Property Changed")]
		[Description("Occurs when the horizontal scroll mode changes.")]
		public event EventHandler HorizontalScrollModeChanged
		{
			add { AddEventHandler(DigitalWaveformGraphManager.PropertyHorizontalScrollMode, value); }
			remove { RemoveEventHandler(DigitalWaveformGraphManager.PropertyHorizontalScrollMode, value); }
		}
		/// <summary>
		/// Raises the <see cref="HorizontalScrollModeChanged"/> event.
		/// Occurs when the <see cref="HorizontalScrollMode"/> property value changes.
		/// </summary>
		/// <param name="e">
		/// An <see cref="EventArgs"/> that contains the event data.
		/// </param>
		/// <remarks>
		/// Raises the <see cref="HorizontalScrollModeChanged"/> event.
		/// Occurs when the <see cref="HorizontalScrollMode"/> property value changes.
		/// </remarks>
		protected virtual void OnHorizontalScrollModeChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseEvent(e, DigitalWaveformGraphManager.PropertyHorizontalScrollMode);
		}

		/// <summary>
		/// Occurs when the <see cref="SignalPlotPadding"/> property value changes.
		/// </summary>
		/// <remarks>
		/// Occurs when the <see cref="SignalPlotPadding"/> property value changes.
		/// </remarks>
		[Category("Property Changed")]
		[Description("Occurs when the signal plot padding changes.")]
		public event EventHandler SignalPlotPaddingChanged
		{
			add { AddEventHandler(DigitalWaveformGraphManager.PropertySignalPlotPadding, value); }
			remove { RemoveEventHandler(DigitalWaveformGraphManager.PropertySignalPlotPadding, value); }
		}
		/// <summary>
		/// Raises the <see cref="SignalPlotPaddingChanged"/> event.
		/// Occurs when the <see cref="SignalPlotPadding"/> property value changes.
		/// </summary>
		/// <param name="e">
		/// An <see cref="EventArgs"/> that contains the event data.
		/// </param>
		/// <remarks>
		/// Raises the <see cref="SignalPlotPaddingChanged"/> event.
		/// Occurs when the <see cref="SignalPlotPadding"/> property value changes.
		/// </remarks>
		protected virtual void OnSignalPlotPaddingChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseEvent(e, DigitalWaveformGraphManager.PropertySignalPlotPadding);
		}

		/// <summary>
		/// Occurs when the <see cref="WaveformPlotPadding"/> property value changes.
		/// </summary>
		/// <remarks>
		/// Occurs when the <see cref="WaveformPlotPadding"/> property value changes.
		/// </remarks>
		[Category("Property Changed")]
		[Description("Occurs when the waveform plot padding changes.")]
		public event EventHandler WaveformPlotPaddingChanged
		{
			add { AddEventHandler(DigitalWaveformGraphManager.PropertyWaveformPlotPadding, value); }
			remove { RemoveEventHandler(DigitalWaveformGraphManager.PropertyWaveformPlotPadding, value); }
		}
		/// <summary>
		/// Raises the <see cref="WaveformPlotPaddingChanged"/> event.
		/// Occurs when the <see cref="WaveformPlotPadding"/> property value changes.
		/// </summary>
		/// <param name="e">
		/// An <see cref="EventArgs"/> that contains the event data.
		/// </param>
		/// <remarks>
		/// Raises the <see cref="WaveformPlotPaddingChanged"/> event.
		/// Occurs when the <see cref="WaveformPlotPadding"/> property value changes.
		/// </remarks>
		protected virtual void OnWaveformPlotPaddingChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseEvent(e, DigitalWaveformGraphManager.PropertyWaveformPlotPadding);
		}

		/// <summary>
		/// Occurs when the <see cref="PlotHeight"/> property value changes.
		/// </summary>
		/// <remarks>
		/// Occurs when the <see cref="PlotHeight"/> property value changes.
		/// </remarks>
		[Category("Property Changed")]
		[Description("Occurs when the plot height changes.")]
		public event EventHandler PlotHeightChanged
		{
			add { AddEventHandler(DigitalWaveformGraphManager.PropertyPlotHeight, value); }
			remove { RemoveEventHandler(DigitalWaveformGraphManager.PropertyPlotHeight, value); }
		}
		/// <summary>
		/// Raises the <see cref="PlotHeightChanged"/> event.
		/// Occurs when the <see cref="PlotHeight"/> property value changes.
		/// </summary>
		/// <param name="e">
		/// An <see cref="EventArgs"/> that contains the event data.
		/// </param>
		/// <remarks>
		/// Raises the <see cref="PlotHeightChanged"/> event.
		/// Occurs when the <see cref="PlotHeight"/> property value changes.
		/// </remarks>
		protected virtual void OnPlotHeightChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseEvent(e, DigitalWaveformGraphManager.PropertyPlotHeight);
		}

		/// <summary>
		/// Occurs when the <see cref="PlotHeightIncrement"/> property value changes.
		/// </summary>
		/// <remarks>
		/// Occurs when the <see cref="PlotHeightIncrement"/> property value changes.
		/// </remarks>
		[Category("Property Changed")]
		[Description("Occurs when the plot height increment changes.")]
		public event EventHandler PlotHeightIncrementChanged
		{
			add { AddEventHandler(DigitalWaveformGraphManager.PropertyPlotHeightIncrement, value); }
			remove { RemoveEventHandler(DigitalWaveformGraphManager.PropertyPlotHeightIncrement, value); }
		}
		/// <summary>
		/// Raises the <see cref="PlotHeightIncrementChanged"/> event.
		/// Occurs when the <see cref="PlotHeightIncrement"/> property value changes.
		/// </summary>
		/// <param name="e">
		/// An <see cref="EventArgs"/> that contains the event data.
		/// </param>
		/// <remarks>
		/// Raises the <see cref="PlotHeightIncrementChanged"/> event.
		/// Occurs when the <see cref="PlotHeightIncrement"/> property value changes.
		/// </remarks>
		protected virtual void OnPlotHeightIncrementChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseEvent(e, DigitalWaveformGraphManager.PropertyPlotHeightIncrement);
		}

		/// <summary>
		/// Occurs when the <see cref="PlotLabelMode"/> property value changes.
		/// </summary>
		/// <remarks>
		/// Occurs when the <see cref="PlotLabelMode"/> property value changes.
		/// </remarks>
		[Category("Property Changed")]
		[Description("Occurs when the plot label mode changes.")]
		public event EventHandler PlotLabelModeChanged
		{
			add { AddEventHandler(DigitalWaveformGraphManager.PropertyPlotLabelMode, value); }
			remove { RemoveEventHandler(DigitalWaveformGraphManager.PropertyPlotLabelMode, value); }
		}
		/// <summary>
		/// Raises the <see cref="PlotLabelModeChanged"/> event.
		/// Occurs when the <see cref="PlotLabelMode"/> property value changes.
		/// </summary>
		/// <param name="e">
		/// An <see cref="EventArgs"/> that contains the event data.
		/// </param>
		/// <remarks>
		/// Raises the <see cref="PlotLabelModeChanged"/> event.
		/// Occurs when the <see cref="PlotLabelMode"/> property value changes.
		/// </remarks>
		protected virtual void OnPlotLabelModeChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseEvent(e, DigitalWaveformGraphManager.PropertyPlotLabelMode);
		}

		/// <summary>
		/// Occurs when the <see cref="GroupLineColor"/> property value changes.
		/// </summary>
		/// <remarks>
		/// Occurs when the <see cref="GroupLineColor"/> property value changes.
		/// </remarks>
		[Category("Property Changed")]
		[Description("Occurs when the group line color changes.")]
		public event EventHandler GroupLineColorChanged
		{
			add { AddEventHandler(DigitalWaveformGraphManager.PropertyGroupLineColor, value); }
			remove { RemoveEventHandler(DigitalWaveformGraphManager.PropertyGroupLineColor, value); }
		}
		/// <summary>
		/// Raises the <see cref="GroupLineColorChanged"/> event.
		/// Occurs when the <see cref="GroupLineColor"/> property value changes.
		/// </summary>
		/// <param name="e">
		/// An <see cref="EventArgs"/> that contains the event data.
		/// </param>
		/// <remarks>
		/// Raises the <see cref="GroupLineColorChanged"/> event.
		/// Occurs when the <see cref="GroupLineColor"/> property value changes.
		/// </remarks>
		protected virtual void OnGroupLineColorChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseEvent(e, DigitalWaveformGraphManager.PropertyGroupLineColor);
		}

		/// <summary>
		/// Occurs when the <see cref="GroupNodeColor"/> property value changes.
		/// </summary>
		/// <remarks>
		/// Occurs when the <see cref="GroupNodeColor"/> property value changes.
		/// </remarks>
		[Category("Property Changed")]
		[Description("Occurs when the group node color changes.")]
		public event EventHandler GroupNodeColorChanged
		{
			add { AddEventHandler(DigitalWaveformGraphManager.PropertyGroupNodeColor, value); }
			remove { RemoveEventHandler(DigitalWaveformGraphManager.PropertyGroupNodeColor, value); }
		}
		/// <summary>
		/// Raises the <see cref="GroupNodeColorChanged"/> event.
		/// Occurs when the <see cref="GroupNodeColor"/> property value changes.
		/// </summary>
		/// <param name="e">
		/// An <see cref="EventArgs"/> that contains the event data.
		/// </param>
		/// <remarks>
		/// Raises the <see cref="GroupNodeColorChanged"/> event.
		/// Occurs when the <see cref="GroupNodeColor"/> property value changes.
		/// </remarks>
		protected virtual void OnGroupNodeColorChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseEvent(e, DigitalWaveformGraphManager.PropertyGroupNodeColor);
		}

		/// <summary>
		/// Occurs when a new set of data is plotted.
		/// </summary>
		/// <remarks>
		/// Occurs when a new set of waveform data is plotted on the plot areas of the waveform plots.
		/// </remarks>
		[Category("Data")]
		[Description("Occurs when a new set of data is plotted.")]
		public event EventHandler DataChanged
		{
			// DataChanged is keyed by the manager's event key rather than a property key.
			add { AddEventHandler(DigitalWaveformGraphManager.EventDataChanged, value); }
			remove { RemoveEventHandler(DigitalWaveformGraphManager.EventDataChanged, value); }
		}
		/// <summary>
		/// Raises the <see cref="DataChanged"/> event.
		/// Occurs when a new set of data is plotted.
		/// </summary>
		/// <param name="e">
		/// An <see cref="EventArgs"/> that contains the event data.
		/// </param>
		/// <remarks>
		/// Raises the <see cref="DataChanged"/> event.
		/// Occurs when a new set of data is plotted on the plot areas of the waveform plots.
		/// </remarks>
		protected virtual void OnDataChanged(EventArgs e)
		{
			// Unlike the other raisers, this one does not check for disposal first.
			RaisePlainEvent(e, DigitalWaveformGraphManager.EventDataChanged);
		}

		private void HandleDataChanged(object sender, EventArgs e)
		{
			OnDataChanged(e);
		}

		/// <summary>
		/// Occurs before a digital signal is collapsed on a digital waveform plot.
		/// </summary>
		/// <remarks>
		/// If there are no signals, the waveform cannot be collapsed.
		/// This event is not raised when a waveform without signals is attempted to be collapsed.
		/// </remarks>
		[Category("Action")]
		[Description("Occurs before a digital signal is collapsed on a digital waveform plot.")]
		public event BeforeDigitalWaveformPlotEventHandler BeforeCollapseWaveform
		{
			add { AddEventHandler(DigitalWaveformGraphManager.EventBeforeCollapseWaveform, value); }
			remove { RemoveEventHandler(DigitalWaveformGraphManager.EventBeforeCollapseWaveform, value); }
		}

		/// <summary> Raises the event </summary>
		protected virtual void OnBeforeCollapseWaveform(BeforeDigitalWaveformPlotEventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseBeforeWaveformPlotEvent(DigitalWaveformGraphManager.EventBeforeCollapseWaveform, e);
		}

		/// <summary>Raises an event.</summary>
		/// <param name="eventKey">The event to raise.</param>
		/// <param name="e">The event arguments.</param>
		private void RaiseBeforeWaveformPlotEvent(object eventKey, BeforeDigitalWaveformPlotEventArgs e)
		{
			// The 'as' cast gives null when no handler is stored under the key, and then nothing
			// is raised.
			BeforeDigitalWaveformPlotEventHandler eventHandler = Events[eventKey] as BeforeDigitalWaveformPlotEventHandler;
			if (eventHandler != null)
				eventHandler(this, e);
		}

		private static BeforeDigitalWaveformPlotEventArgs CreateBeforeCollapseWaveformEventArgs(ControlElementActionCancelEventArgs e)
		{
			// If the element's object is not a DigitalWaveformPlot, the arguments carry a null
			// plot.
			DigitalWaveformPlot digitalWaveformPlot = ((ControlElementEventArgs)e).Element.Object as DigitalWaveformPlot;
			// The manager's current Cancel value seeds the public args, so an earlier cancel
			// carries through.
			BeforeDigitalWaveformPlotEventArgs eventArgs = new BeforeDigitalWaveformPlotEventArgs(digitalWaveformPlot, e.Action, e.Cancel);
			return eventArgs;
		}
		void OnBeforeCollapseWaveform(object sender, ControlElementActionCancelEventArgs e)
		{
			BeforeDigitalWaveformPlotEventArgs eventArgs = CreateBeforeCollapseWaveformEventArgs(e);
			OnBeforeCollapseWaveform(eventArgs);
			// Cancel is copied back so a subscriber's veto reaches the manager, which decides
			// whether to go on with the collapse.
			e.Cancel = eventArgs.Cancel;
		}

		/// <summary>
		/// Occurs before a digital signal is expanded on a digital waveform plot.
		/// </summary>
		/// <remarks>
		/// If there are no signals, the waveform cannot be expanded.
		/// This event is not raised when a waveform without signals is attempted to be expanded.
		/// </remarks>
		[Category("Action")]
		[Description("Occurs before a digital signal is expanded on a digital waveform plot.")]
		public event BeforeDigitalWaveformPlotEventHandler BeforeExpandWaveform
		{
			add { AddEventHandler(DigitalWaveformGraphManager.EventBeforeExpandWaveform, value); }
			remove { RemoveEventHandler(DigitalWaveformGraphManager.EventBeforeExpandWaveform, value); }
		}

		/// <summary> Raises the event </summary>
		protected virtual void OnBeforeExpandWaveform(BeforeDigitalWaveformPlotEventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseBeforeWaveformPlotEvent(DigitalWaveformGraphManager.EventBeforeExpandWaveform, e);
		}

		void OnBeforeExpandWaveform(object sender, ControlElementActionCancelEventArgs e)
		{
			// The expand path reuses the collapse factory; the args carry e.Action from the
			// manager.
			BeforeDigitalWaveformPlotEventArgs eventArgs = CreateBeforeCollapseWaveformEventArgs(e);
			OnBeforeExpandWaveform(eventArgs);
			// Cancel is copied back so a subscriber can stop the expand.
			e.Cancel = eventArgs.Cancel;
		}

		/// <summary>
		/// Occurs after a digital signal is collapsed on a digital waveform plot.
		/// </summary>
		/// <remarks>
		/// If there are no signals, the waveform cannot be collapsed.
		/// This event is not raised when a waveform without signals is attempted to be collapsed.
		/// </remarks>
		[Category("Action")]
		[Description("Occurs after a digital signal is collapsed on a digital waveform plot.")]
		public event AfterDigitalWaveformPlotEventHandler AfterCollapseWaveform
		{
			add { AddEventHandler(DigitalWaveformGraphManager.EventAfterCollapseWaveform, value); }
			remove { RemoveEventHandler(DigitalWaveformGraphManager.EventAfterCollapseWaveform, value); }
		}

		/// <summary> Raises the event </summary>
		protected virtual void OnAfterCollapseWaveform(AfterDigitalWaveformPlotEventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseAfterWaveformPlotEvent(DigitalWaveformGraphManager.EventAfterCollapseWaveform, e);
		}

		/// <summary>Raises an event.</summary>
		/// <param name="eventKey">The event to raise.</param>
		/// <param name="e">The event arguments.</param>
		private void RaiseAfterWaveformPlotEvent(object eventKey, AfterDigitalWaveformPlotEventArgs e)
		{
			AfterDigitalWaveformPlotEventHandler eventHandler = Events[eventKey] as AfterDigitalWaveformPlotEventHandler;
			if (eventHandler != null)
				eventHandler(this, e);
		}

		/// <summary>
		/// The after-event args carry no Cancel, so the action cannot be undone at this point.
		/// </summary>
		private static AfterDigitalWaveformPlotEventArgs CreateAfterCollapseWaveformEventArgs(ControlElementActionCancelEventArgs e)
		{
			DigitalWaveformPlot digitalWaveformPlot = ((ControlElementEventArgs)e).Element.Object as DigitalWaveformPlot;
			AfterDigitalWaveformPlotEventArgs eventArgs = new AfterDigitalWaveformPlotEventArgs(digitalWaveformPlot, e.Action);
			return eventArgs;
		}
		void OnAfterCollapseWaveform(object sender, ControlElementActionCancelEventArgs e)
		{
			AfterDigitalWaveformPlotEventArgs eventArgs = CreateAfterCollapseWaveformEventArgs(e);
			OnAfterCollapseWaveform(eventArgs);
		}

		/// <summary>
		/// Occurs after a digital signal is expanded on a digital waveform plot.
		/// </summary>
		/// <remarks>
		/// If there are no signals, the waveform cannot be expanded.
		/// This event is not raised when a waveform without signals is attempted to be expanded.
		/// </remarks>
		[Category("Action")]
		[Description("Occurs after a digital signal is expanded on a digital waveform plot.")]
		public event AfterDigitalWaveformPlotEventHandler AfterExpandWaveform
		{
			add { AddEventHandler(DigitalWaveformGraphManager.EventAfterExpandWaveform, value); }
			remove { RemoveEventHandler(DigitalWaveformGraphManager.EventAfterExpandWaveform, value); }
		}

		/// <summary> Raises the event </summary>
		protected virtual void OnAfterExpandWaveform(AfterDigitalWaveformPlotEventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseAfterWaveformPlotEvent(DigitalWaveformGraphManager.EventAfterExpandWaveform, e);
		}

		void OnAfterExpandWaveform(object sender, ControlElementActionCancelEventArgs e)
		{
			// The expand path reuses the collapse factory; e.Action tells the two apart.
			AfterDigitalWaveformPlotEventArgs eventArgs = CreateAfterCollapseWaveformEventArgs(e);
			OnAfterExpandWaveform(eventArgs);
		}

		/// <summary>
		/// The tooltip router calls this with client coordinates.
		/// </summary>
		internal string GetYAxisLabelToolTip(int x, int y)
		{
			return DigitalWaveformGraphManager.GetYAxisLabelToolTipString(x, y);
		}

		internal event System.Windows.Forms.MouseEventHandler YAxisMouseMove
		{
			add { AddEventHandler(DigitalWaveformGraphManager.EventYAxisMouseMove, value); }
			remove { RemoveEventHandler(DigitalWaveformGraphManager.EventYAxisMouseMove, value); }
		}
		internal virtual void OnYAxisMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseMouseEvent(e, DigitalWaveformGraphManager.EventYAxisMouseMove);
		}
		void HandleYAxisMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			OnYAxisMouseMove(e);
		}

		internal event EventHandler YAxisMouseHover
		{
			add { AddEventHandler(DigitalWaveformGraphManager.EventYAxisMouseHover, value); }
			remove { RemoveEventHandler(DigitalWaveformGraphManager.EventYAxisMouseHover, value); }
		}
		internal virtual void OnYAxisMouseHover(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaisePlainEvent(e, DigitalWaveformGraphManager.EventYAxisMouseHover);
		}
		void HandleYAxisMouseHover(object sender, EventArgs e)
		{
			OnYAxisMouseHover(e);
		}
		#endregion

		/// <summary>
		/// This routes plot area and y-axis mouse events into tooltip requests. A hover shows a
		/// tooltip when there is text for it, and any move hides it.
		/// </summary>
		private class PlotAreaEventRouter : ControlEventSourceBase
		{
			DigitalWaveformGraph control;

			/// <summary>
			/// The handlers are added in the constructor and removed in DisposeResources, and the
			/// control reference is dropped there.
			/// </summary>
			public PlotAreaEventRouter( DigitalWaveformGraph control ) : base( control )
			{
				this.control = control;
				this.control.PlotAreaMouseHover += new EventHandler(PlotAreaMouseHover);
				this.control.PlotAreaMouseMove += new System.Windows.Forms.MouseEventHandler(PlotAreaMouseMove);
				this.control.YAxisMouseHover += new EventHandler(YAxisMouseHover);
				this.control.YAxisMouseMove += new System.Windows.Forms.MouseEventHandler(YAxisMouseMove);
			}

			#region IDisposable Members
			protected override void DisposeResources(bool disposing)
			{
				if (disposing)
				{
					lock (this)
					{
						// The IsDisposed check inside the lock stops a second dispose from
						// removing handlers again or reading the control reference after it was
						// set to null.
						if (!IsDisposed())
						{
							control.PlotAreaMouseHover -= new EventHandler(PlotAreaMouseHover);
							control.PlotAreaMouseMove -= new System.Windows.Forms.MouseEventHandler(PlotAreaMouseMove);
							control.YAxisMouseHover -= new EventHandler(YAxisMouseHover);
							control.YAxisMouseMove -= new System.Windows.Forms.MouseEventHandler(YAxisMouseMove);
							this.control = null;
						}
					}
				}
				base.DisposeResources(disposing);
			}
			#endregion

			private void PlotAreaMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				// Any movement hides the tooltip, so it only shows again after the next hover.
				RaiseRequest(ToolTipRequestEventArgs.Hide());
			}
			private void DataToolTipRequested(DigitalWaveformPlot waveformPlot, System.Drawing.Point point, DigitalWaveformSample sample)
			{
				// A miss gives a null plot, and plots with tooltips turned off show nothing.
				if ((waveformPlot != null) && waveformPlot.ToolTipsEnabled)
				{
					string text = waveformPlot.FormatDataToolTip(sample);
					RaiseRequest(ToolTipRequestEventArgs.Show(text, point));
				}
			}
			private void PlotAreaMouseHover(object sender, EventArgs e)
			{
				// MousePosition is in screen coordinates, while HitTest expects coordinates
				// relative to the control.
				System.Drawing.Point point = control.PointToClient(System.Windows.Forms.Control.MousePosition);

				DigitalWaveformGraphHitTestInfo hitTestInfo = control.HitTest(point.X, point.Y);
				// Only a plot area hit shows a data tooltip; other hit regions are ignored.
				switch (hitTestInfo)
				{
					case DigitalWaveformGraphHitTestInfo.PlotArea:
						{
							DigitalWaveformSample waveformSample;
							DigitalWaveformPlot digitalWaveformPlot = control.GetWaveformPlotAt(point.X, point.Y, out waveformSample);
							DataToolTipRequested(digitalWaveformPlot, point, waveformSample);
						}
						break;
				}
			}

			private void YAxisMouseHover(object sender, EventArgs e)
			{
				System.Drawing.Point point = control.PointToClient(System.Windows.Forms.Control.MousePosition);
				string msg = control.GetYAxisLabelToolTip(point.X, point.Y);

				// An empty string means there is no label under the point, so no tooltip is
				// requested.
				if (msg.Length > 0)
				{
					RaiseRequest(ToolTipRequestEventArgs.Show(msg, point));
				}
			}
			private void YAxisMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				RaiseRequest(ToolTipRequestEventArgs.Hide());
			}
		} // class PlotAreaEventRouter
	} // DigitalWaveformGraph
} // NationalInstruments.UI.WindowsForms
