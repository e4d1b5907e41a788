/*
 * Manages a digital waveform graph on top of the XY graph manager. It keeps the plotted waveforms
 * and their X data in two arrays whose indexes match positions in WaveformPlots, and the digital
 * plot and axis elements query them through the four service interfaces, which GetService answers
 * with the manager itself. Most property setters go through SetValue, which stores the value,
 * raises PropertyChanged and invalidates the root element; ShouldSerializeValue and ResetValue
 * check each key against its default and hand unknown keys to the base. The constructor adds the
 * digital axes and subscribes to the Y axis and to WaveformPlots, so each waveform plot's collapse
 * and expand events are relayed under this manager's keys while the plot is in the collection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;
using Action = NationalInstruments.UI.Action;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// The manager of a digital waveform graph (written new: declared nowhere in the tree): an XY graph whose plot
	/// area stacks digital waveform plots and their signal plots, labelled by its plot label mode from the
	/// plots' own labels. It holds the plotted waveforms and their X data for the plots (the data, graph, bus and
	/// Y axis services the digital elements ask for), expands and collapses the signals of the waveforms and
	/// relays the waveform plots' and the Y axis' events.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class DigitalWaveformGraphManager : XYGraphManager, IDigitalDataService, IDigitalGraphService, IDigitalBusService, IDigitalYAxisService
	{
		/// <summary>
		/// The key that the PlotLabelMode setter raises; ShouldSerializeValue and ResetValue match
		/// it by reference, like every key in this class, because the key arrives typed as object.
		/// </summary>
		public static readonly PropertyKey PropertyPlotLabelMode = new PropertyKey("PlotLabelMode");

		/// <summary>
		/// Serves as the field's start value and as the value ShouldSerializeValue compares with
		/// and ResetValue restores, so changing it moves all three.
		/// </summary>
		private static readonly DigitalPlotLabelMode DefaultPlotLabelMode = DigitalPlotLabelMode.WaveformOrPlots;
		private DigitalPlotLabelMode plotLabelMode = DefaultPlotLabelMode;

		/// <summary>
		/// Keys raised by the setters below and matched by reference in ShouldSerializeValue and
		/// ResetValue; a new property needs a key here and a branch in both methods.
		/// </summary>
		public static readonly PropertyKey PropertyDisplayMode = new PropertyKey("DisplayMode");
		public static readonly PropertyKey PropertyShowGroupLines = new PropertyKey("ShowGroupLines");
		public static readonly PropertyKey PropertyGroupLineColor = new PropertyKey("GroupLineColor");
		public static readonly PropertyKey PropertyGroupNodeColor = new PropertyKey("GroupNodeColor");
		public static readonly PropertyKey PropertyPlotHeight = new PropertyKey("PlotHeight");
		public static readonly PropertyKey PropertyPlotHeightIncrement = new PropertyKey("PlotHeightIncrement");
		public static readonly PropertyKey PropertySignalPlotPadding = new PropertyKey("SignalPlotPadding");
		public static readonly PropertyKey PropertyWaveformPlotPadding = new PropertyKey("WaveformPlotPadding");
		public static readonly PropertyKey PropertyVerticalScrollMode = new PropertyKey("VerticalScrollMode");
		public static readonly PropertyKey PropertyVerticalScrollPosition = new PropertyKey("VerticalScrollPosition");
		public static readonly PropertyKey PropertyHorizontalScrollMode = new PropertyKey("HorizontalScrollMode");
		public static readonly PropertyKey PropertyHorizontalScrollPosition = new PropertyKey("HorizontalScrollPosition");
		public static readonly PropertyKey PropertyScrollBarStyle = new PropertyKey("ScrollBarStyle");
		public static readonly PropertyKey PropertyScrollBarBackColor = new PropertyKey("ScrollBarBackColor");
		public static readonly PropertyKey PropertyScrollBarForeColor = new PropertyKey("ScrollBarForeColor");
		public static readonly PropertyKey PropertyYAxisRange = new PropertyKey("YAxisRange");

		/// <summary>
		/// Event keys are identities only: they index handlers in the manager's event list and
		/// carry no data.
		/// </summary>
		public static readonly object EventBeforeCollapseWaveform = new object();
		public static readonly object EventAfterCollapseWaveform = new object();
		public static readonly object EventBeforeExpandWaveform = new object();
		public static readonly object EventAfterExpandWaveform = new object();
		public static readonly object EventDataChanged = new object();
		/// <summary>
		/// The two Y axis keys are the same objects that DigitalYAxisElement uses for its own
		/// events.
		/// </summary>
		public static readonly object EventYAxisMouseHover = DigitalYAxisElement.EventYAxisMouseHover;
		public static readonly object EventYAxisMouseMove = DigitalYAxisElement.EventYAxisMouseMove;

		/// <summary>
		/// The defaults of the scroll mode and position properties are not constants here; they are
		/// written out in the field initializers, in ShouldSerializeValue and in ResetValue, and
		/// all three places must agree.
		/// </summary>
		private const DigitalWaveformGraphDisplayMode DefaultDisplayMode = DigitalWaveformGraphDisplayMode.WaveformAndSignals;
		private static readonly Color DefaultGroupLineColor = SystemColors.WindowText;
		private static readonly Color DefaultGroupNodeColor = SystemColors.ControlDark;
		private const int DefaultPlotHeight = 20;
		private const int DefaultPlotHeightIncrement = 1;
		private const int DefaultPadding = 3;
		private static readonly Color DefaultScrollBarColor = Color.Empty;
		private static readonly ScrollBarStyle DefaultScrollBarStyle = ScrollBarStyle.OperatingSystem;
		private const DigitalWaveformGraphInteractionModes DefaultDigitalInteractionMode = DigitalWaveformGraphInteractionModes.CollapseSignals;
		private const DigitalWaveformGraphDefaultInteractionMode DefaultDigitalInteractionModeDefault = DigitalWaveformGraphDefaultInteractionMode.CollapseSignals;

		/// <summary>
		/// The axes are owned by the manager from construction; the constructor adds their elements
		/// to the base's inner axis collections.
		/// </summary>
		private readonly DigitalXAxis digitalXAxis = new DigitalXAxis();
		private readonly DigitalYAxis digitalYAxis = new DigitalYAxis();
		/// <summary>
		/// The templates are only stored and handed out by WaveformPlotTemplate and
		/// SignalPlotTemplate; this class does not read them.
		/// </summary>
		private readonly DigitalWaveformPlot waveformPlotTemplate = new DigitalWaveformPlot(true);
		private readonly DigitalSignalPlot signalPlotTemplate = new DigitalSignalPlot(true);
		private readonly DigitalWaveformGraphInteractionMouseCursors digitalMouseCursors = new DigitalWaveformGraphInteractionMouseCursors();
		/// <summary>
		/// Entry i of waveforms and of xData belongs to the plot at index i of WaveformPlots.
		/// SetWaveforms and SetXData turn null into an empty array, so neither field is null.
		/// </summary>
		private DigitalWaveform[] waveforms = new DigitalWaveform[0];
		private DigitalXData[] xData = new DigitalXData[0];
		private DigitalWaveformGraphDisplayMode displayMode = DefaultDisplayMode;
		private bool showGroupLines = true;
		private int plotHeight = DefaultPlotHeight;
		private int plotHeightIncrement = DefaultPlotHeightIncrement;
		private int signalPlotPadding = DefaultPadding;
		private int waveformPlotPadding = DefaultPadding;
		private ScrollMode verticalScrollMode = ScrollMode.Auto;
		private VerticalScrollPosition verticalScrollPosition = VerticalScrollPosition.Right;
		private ScrollMode horizontalScrollMode = ScrollMode.Hidden;
		private HorizontalScrollPosition horizontalScrollPosition = HorizontalScrollPosition.Bottom;
		private ScrollBarStyle scrollBarStyle = DefaultScrollBarStyle;
		private Color scrollBarBackColor = DefaultScrollBarColor;
		private Color scrollBarForeColor = DefaultScrollBarColor;
		private DigitalWaveformGraphInteractionModes digitalInteractionMode = DefaultDigitalInteractionMode;
		private DigitalWaveformGraphDefaultInteractionMode digitalInteractionModeDefault = DefaultDigitalInteractionModeDefault;

		public DigitalWaveformGraphManager(ControlBroker broker)
			: base(broker)
		{
			// Putting the digital axes in the inner axis collections lets the XY graph lay them
			// out around the plot area like its own axes.
			XInnerAxisElementCollection.Add(digitalXAxis.Element);
			YInnerAxisElementCollection.Add(digitalYAxis.Element);
			DigitalYAxisElement yAxis = digitalYAxis.DigitalYAxisElement;
			// Y axis mouse events reach callers only through these handlers, which raise them
			// again with the manager as sender.
			yAxis.YAxisMouseHover += new EventHandler(OnYAxisMouseHover);
			yAxis.YAxisMouseMove += new System.Windows.Forms.MouseEventHandler(OnYAxisMouseMove);
			// Handlers are attached to each waveform plot when it is added and removed when it is
			// taken out, so a plot's collapse and expand events are relayed only while it is in
			// the collection.
			WaveformPlots.CollectionChanged += new CollectionChangeEventHandler(OnWaveformPlotsChanged);
		}

		/// <summary>The waveform plot elements of the graph, in the order they are stacked.</summary>
		public ControlElementCollection WaveformPlots
		{
			// A plot's index in this collection is the waveform index used by waveforms, xData and
			// every service lookup below.
			get { return DigitalPlotAreaManager.WaveformPlots; }
		}

		public DigitalXAxis DigitalXAxis
		{
			get { return digitalXAxis; }
		}

		public DigitalYAxis DigitalYAxis
		{
			get { return digitalYAxis; }
		}

		/// <summary>The range of the Y axis: the part of the stacked plots that is shown (the Web Forms graph keeps it in its view state).</summary>
		public Range YAxisRange
		{
			// Reads and writes the Y axis element's range directly; ShouldSerializeValue asks that
			// element whether its range differs from the default.
			get { return digitalYAxis.DigitalYAxisElement.Range; }
			set { digitalYAxis.DigitalYAxisElement.Range = value; }
		}

		/// <summary>A click on the graph: a click on a waveform's tree box expands or collapses its signals when the interaction mode allows it.</summary>
		public void PerformClick(int x, int y)
		{
			// InteractionMode is a set of flags, so the click counts only when the CollapseSignals
			// bit is set, even if other bits are set too; HitTreeBox decides whether the point
			// lies on a tree box.
			if ((InteractionMode & DigitalWaveformGraphInteractionModes.CollapseSignals) != 0)
			{
				digitalYAxis.DigitalYAxisElement.HitTreeBox(x, y);
			}
		}

		public DigitalWaveformPlot WaveformPlotTemplate
		{
			get { return waveformPlotTemplate; }
		}

		public DigitalSignalPlot SignalPlotTemplate
		{
			get { return signalPlotTemplate; }
		}

		/// <summary>
		/// These new members hide the XY graph's members of the same names with digital types; code
		/// that reaches the base members through a base reference does not see these values.
		/// </summary>
		public new DigitalWaveformGraphInteractionMouseCursors InteractionMouseCursors
		{
			get { return digitalMouseCursors; }
		}

		public new DigitalWaveformGraphInteractionModes InteractionMode
		{
			get { return digitalInteractionMode; }
			set
			{
				if (digitalInteractionMode != value)
				{
					digitalInteractionMode = value;
					// The base's interaction mode key is raised, so listeners see the same key as
					// for an XY graph. Unlike SetValue, this setter does not invalidate the graph.
					OnPropertyChanged(PropertyInteractionMode);
				}
			}
		}

		public new DigitalWaveformGraphDefaultInteractionMode InteractionModeDefault
		{
			get { return digitalInteractionModeDefault; }
			set
			{
				if (digitalInteractionModeDefault != value)
				{
					digitalInteractionModeDefault = value;
					OnPropertyChanged(PropertyInteractionModeDefault);
				}
			}
		}

		public DigitalWaveformGraphDisplayMode DisplayMode
		{
			get { return displayMode; }
			set
			{
				// the other names of the two modes are stored as the mode they name
				if (value == DigitalWaveformGraphDisplayMode.SingleSignal || value == DigitalWaveformGraphDisplayMode.Unified)
					value = DigitalWaveformGraphDisplayMode.SignalsOnly;
				else if (value == DigitalWaveformGraphDisplayMode.SplitSignal || value == DigitalWaveformGraphDisplayMode.Separate)
					value = DigitalWaveformGraphDisplayMode.WaveformAndSignals;
				// The alias is mapped before the comparison, so setting Separate while the mode is
				// already WaveformAndSignals raises no event.
				SetValue(ref displayMode, value, PropertyDisplayMode);
			}
		}

		public bool ShowGroupLines
		{
			get { return showGroupLines; }
			set { SetValue(ref showGroupLines, value, PropertyShowGroupLines); }
		}

		public Color GroupLineColor
		{
			// The color is stored on the Y axis element, not in this class; the setter compares
			// through this getter and raises the key only on a real change, without invalidating
			// the graph.
			get { return digitalYAxis.DigitalYAxisElement.GroupLineColor; }
			set
			{
				if (GroupLineColor != value)
				{
					digitalYAxis.DigitalYAxisElement.GroupLineColor = value;
					OnPropertyChanged(PropertyGroupLineColor);
				}
			}
		}

		public Color GroupNodeColor
		{
			get { return digitalYAxis.DigitalYAxisElement.GroupNodeColor; }
			set
			{
				if (GroupNodeColor != value)
				{
					digitalYAxis.DigitalYAxisElement.GroupNodeColor = value;
					OnPropertyChanged(PropertyGroupNodeColor);
				}
			}
		}

		public int PlotHeight
		{
			get { return plotHeight; }
			set { SetValue(ref plotHeight, value, PropertyPlotHeight); }
		}

		public int PlotHeightIncrement
		{
			get { return plotHeightIncrement; }
			set { SetValue(ref plotHeightIncrement, value, PropertyPlotHeightIncrement); }
		}

		public int SignalPlotPadding
		{
			get { return signalPlotPadding; }
			set { SetValue(ref signalPlotPadding, value, PropertySignalPlotPadding); }
		}

		public int WaveformPlotPadding
		{
			get { return waveformPlotPadding; }
			set { SetValue(ref waveformPlotPadding, value, PropertyWaveformPlotPadding); }
		}

		public ScrollMode VerticalScrollMode
		{
			get { return verticalScrollMode; }
			set { SetValue(ref verticalScrollMode, value, PropertyVerticalScrollMode); }
		}

		public VerticalScrollPosition VerticalScrollPosition
		{
			get { return verticalScrollPosition; }
			set { SetValue(ref verticalScrollPosition, value, PropertyVerticalScrollPosition); }
		}

		public ScrollMode HorizontalScrollMode
		{
			get { return horizontalScrollMode; }
			set { SetValue(ref horizontalScrollMode, value, PropertyHorizontalScrollMode); }
		}

		public HorizontalScrollPosition HorizontalScrollPosition
		{
			get { return horizontalScrollPosition; }
			set { SetValue(ref horizontalScrollPosition, value, PropertyHorizontalScrollPosition); }
		}

		public ScrollBarStyle ScrollBarStyle
		{
			get { return scrollBarStyle; }
			set
			{
				// A null style throws before anything changes, so the field is never null.
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				SetValue(ref scrollBarStyle, value, PropertyScrollBarStyle);
			}
		}

		public Color ScrollBarBackColor
		{
			get { return scrollBarBackColor; }
			set { SetValue(ref scrollBarBackColor, value, PropertyScrollBarBackColor); }
		}

		public Color ScrollBarForeColor
		{
			get { return scrollBarForeColor; }
			set { SetValue(ref scrollBarForeColor, value, PropertyScrollBarForeColor); }
		}

		/// <summary>Stores a property value; a change relays the property's key and lays the graph out again.</summary>
		private void SetValue<T>(ref T field, T value, PropertyKey key)
		{
			// The static Equals accepts nulls on either side and compares value types by value
			// after boxing, so setting the same color or number twice raises nothing.
			if (!Equals(field, value))
			{
				// The field is set before the event is raised, so PropertyChanged handlers read
				// the new value.
				field = value;
				OnPropertyChanged(key);
				// ControlElement is the root element from ControlManager, so the whole graph is
				// invalidated, not one axis or plot.
				ControlElement.Invalidate();
			}
		}

		#region Waveforms

		/// <summary>Plots the waveforms on the waveform plots (the control has made enough plots for them).</summary>
		public void PlotWaveform(DigitalWaveform[] waveforms, bool copyWaveforms)
		{
			// A new array of the same length is always built; null entries stay null, and copies
			// are made only when copyWaveforms is true. SetWaveforms then rebuilds the X data for
			// the result.
			DigitalWaveform[] plotted = new DigitalWaveform[waveforms.Length];
			for (int i = 0; i < waveforms.Length; i++)
			{
				plotted[i] = copyWaveforms && waveforms[i] != null ? Copy(waveforms[i]) : waveforms[i];
			}
			SetWaveforms(plotted);
		}

		private static DigitalWaveform Copy(DigitalWaveform waveform)
		{
			// Copies states sample by sample and signal by signal, so a waveform of 4 samples and
			// 3 signals copies 12 states, and then copies the signal names, channel name and
			// timing.
			DigitalWaveform copy = new DigitalWaveform(waveform.SampleCount, waveform.Signals.Count);
			for (int sample = 0; sample < waveform.SampleCount; sample++)
			{
				for (int signal = 0; signal < waveform.Signals.Count; signal++)
				{
					copy.Samples[sample].States[signal] = waveform.Samples[sample].States[signal];
				}
			}
			for (int signal = 0; signal < waveform.Signals.Count; signal++)
			{
				copy.Signals[signal].Name = waveform.Signals[signal].Name;
			}
			copy.ChannelName = waveform.ChannelName;
			copy.Timing = waveform.Timing;
			return copy;
		}

		/// <summary>Copies of the plotted waveforms' references, in plot order.</summary>
		public DigitalWaveform[] GetWaveforms()
		{
			// The clone is shallow: callers cannot change the manager's array, but they share the
			// waveform objects in it.
			return (DigitalWaveform[])waveforms.Clone();
		}

		public void ExpandSignals()
		{
			CollapseAll(false);
		}

		public void CollapseSignals()
		{
			CollapseAll(true);
		}

		private void CollapseAll(bool collapse)
		{
			// Only plots whose collapse state differs are changed, so plots already in the asked
			// state are left untouched; the Programmatic action tells the plot that the change did
			// not come from the user.
			foreach (ControlElement element in WaveformPlots)
			{
				DigitalWaveformPlotElement plot = element as DigitalWaveformPlotElement;
				if (plot != null && plot.CollapseSignals != collapse)
				{
					plot.CollapseDigitalSignals(collapse, Action.Programmatic);
				}
			}
		}

		public event EventHandler DataChanged
		{
			// Handlers are kept in the base manager's event list under the key, not in a field of
			// this class.
			add { AddEventHandler(EventDataChanged, value); }
			remove { RemoveEventHandler(EventDataChanged, value); }
		}

		public event ControlElementActionCancelEventHandler BeforeCollapseWaveform
		{
			add { AddEventHandler(EventBeforeCollapseWaveform, value); }
			remove { RemoveEventHandler(EventBeforeCollapseWaveform, value); }
		}

		public event ControlElementActionCancelEventHandler AfterCollapseWaveform
		{
			add { AddEventHandler(EventAfterCollapseWaveform, value); }
			remove { RemoveEventHandler(EventAfterCollapseWaveform, value); }
		}

		public event ControlElementActionCancelEventHandler BeforeExpandWaveform
		{
			add { AddEventHandler(EventBeforeExpandWaveform, value); }
			remove { RemoveEventHandler(EventBeforeExpandWaveform, value); }
		}

		public event ControlElementActionCancelEventHandler AfterExpandWaveform
		{
			add { AddEventHandler(EventAfterExpandWaveform, value); }
			remove { RemoveEventHandler(EventAfterExpandWaveform, value); }
		}

		public event EventHandler YAxisMouseHover
		{
			add { AddEventHandler(EventYAxisMouseHover, value); }
			remove { RemoveEventHandler(EventYAxisMouseHover, value); }
		}

		public event System.Windows.Forms.MouseEventHandler YAxisMouseMove
		{
			add { AddEventHandler(EventYAxisMouseMove, value); }
			remove { RemoveEventHandler(EventYAxisMouseMove, value); }
		}

		private void OnYAxisMouseHover(object sender, EventArgs e)
		{
			// RaiseEvent passes the manager as sender, so handlers do not see the Y axis element
			// that raised the event.
			RaiseEvent(EventYAxisMouseHover, e);
		}

		private void OnYAxisMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// RelayEvent invokes the handlers dynamically and rethrows any exception a handler
			// throws as its own type rather than as TargetInvocationException; the manager is the
			// sender here as well.
			RelayEvent(EventYAxisMouseMove, this, e);
		}

		private void OnWaveformPlotsChanged(object sender, CollectionChangeEventArgs e)
		{
			// Elements other than digital waveform plots are ignored. Replacing an element through
			// the collection's indexer reports a Remove and then an Add, so handlers move from the
			// old plot to the new one.
			DigitalWaveformPlotElement plot = e.Element as DigitalWaveformPlotElement;
			if (plot == null)
			{
				return;
			}
			if (e.Action == CollectionChangeAction.Add)
			{
				plot.BeforeCollapse += new ControlElementActionCancelEventHandler(OnBeforeCollapse);
				plot.AfterCollapse += new ControlElementActionCancelEventHandler(OnAfterCollapse);
				plot.BeforeExpand += new ControlElementActionCancelEventHandler(OnBeforeExpand);
				plot.AfterExpand += new ControlElementActionCancelEventHandler(OnAfterExpand);
			}
			else if (e.Action == CollectionChangeAction.Remove)
			{
				// A newly created delegate for the same method and target compares equal to the
				// one that was added, so -= detaches it.
				plot.BeforeCollapse -= new ControlElementActionCancelEventHandler(OnBeforeCollapse);
				plot.AfterCollapse -= new ControlElementActionCancelEventHandler(OnAfterCollapse);
				plot.BeforeExpand -= new ControlElementActionCancelEventHandler(OnBeforeExpand);
				plot.AfterExpand -= new ControlElementActionCancelEventHandler(OnAfterExpand);
			}
		}

		private void OnBeforeCollapse(object sender, ControlElementActionCancelEventArgs e)
		{
			// The plot element is passed on as sender, so handlers can tell which waveform is
			// collapsing; the cancel arguments are passed through as they are.
			RelayEvent(EventBeforeCollapseWaveform, sender, e);
		}

		private void OnAfterCollapse(object sender, ControlElementActionCancelEventArgs e)
		{
			RelayEvent(EventAfterCollapseWaveform, sender, e);
		}

		private void OnBeforeExpand(object sender, ControlElementActionCancelEventArgs e)
		{
			RelayEvent(EventBeforeExpandWaveform, sender, e);
		}

		private void OnAfterExpand(object sender, ControlElementActionCancelEventArgs e)
		{
			RelayEvent(EventAfterExpandWaveform, sender, e);
		}

		#endregion

		#region Hit tests

		public string GetYAxisLabelToolTipString(int x, int y)
		{
			return digitalYAxis.DigitalYAxisElement.GetYAxisLabelToolTipString(x, y);
		}

		public DigitalWaveformGraphHitTestInfo HitTestDigitalGraph(int x, int y)
		{
			int waveformIndex, sampleIndex, signalIndex;
			// Tests run in priority order: cursor, signal plot, waveform plot, X axis, Y axis,
			// then plot area bounds. A point over both a cursor and a plot reports Cursor. The
			// indexes found are discarded here.
			if (GetCursorAt(x, y) != ControlElement.Empty)
			{
				return DigitalWaveformGraphHitTestInfo.Cursor;
			}
			if (DigitalPlotAreaManager.GetSignalPlotAt(x, y, out waveformIndex, out sampleIndex, out signalIndex) != null ||
				DigitalPlotAreaManager.GetWaveformPlotAt(x, y, out waveformIndex, out sampleIndex) != null)
			{
				return DigitalWaveformGraphHitTestInfo.Plot;
			}
			if (GetXAxisAt(x, y) != ControlElement.Empty)
			{
				return DigitalWaveformGraphHitTestInfo.XAxis;
			}
			if (GetYAxisAt(x, y) != ControlElement.Empty)
			{
				return DigitalWaveformGraphHitTestInfo.YAxis;
			}
			return PlotAreaBounds.Contains(x, y) ? DigitalWaveformGraphHitTestInfo.PlotArea : DigitalWaveformGraphHitTestInfo.None;
		}

		public ControlElement GetWaveformPlotAt(int x, int y)
		{
			int waveformIndex, sampleIndex;
			return GetWaveformPlotAt(x, y, out waveformIndex, out sampleIndex);
		}

		public ControlElement GetWaveformPlotAt(int x, int y, out int waveformIndex, out int sampleIndex)
		{
			// A null result from the plot area manager becomes ControlElement.Empty, so callers
			// compare against Empty, not null.
			return (ControlElement)DigitalPlotAreaManager.GetWaveformPlotAt(x, y, out waveformIndex, out sampleIndex) ?? ControlElement.Empty;
		}

		public ControlElement GetWaveformPlotAt(int x, int y, out DigitalWaveformSample sample, out int waveformIndex, out int sampleIndex)
		{
			ControlElement plot = GetWaveformPlotAt(x, y, out waveformIndex, out sampleIndex);
			DigitalWaveform waveform = WaveformAt(waveformIndex);
			// The sample is filled in only when a plot was hit, a waveform is plotted at that
			// index and the sample index lies inside it; otherwise it is null.
			sample = plot != ControlElement.Empty && waveform != null && sampleIndex >= 0 && sampleIndex < waveform.SampleCount ? waveform.Samples[sampleIndex] : null;
			return plot;
		}

		public ControlElement GetSignalPlotAt(int x, int y)
		{
			int waveformIndex, sampleIndex, signalIndex;
			return GetSignalPlotAt(x, y, out waveformIndex, out sampleIndex, out signalIndex);
		}

		public ControlElement GetSignalPlotAt(int x, int y, out int waveformIndex, out int sampleIndex, out int signalIndex)
		{
			return (ControlElement)DigitalPlotAreaManager.GetSignalPlotAt(x, y, out waveformIndex, out sampleIndex, out signalIndex) ?? ControlElement.Empty;
		}

		public ControlElement GetSignalPlotAt(int x, int y, out DigitalState state, out int waveformIndex, out int sampleIndex, out int signalIndex)
		{
			ControlElement plot = GetSignalPlotAt(x, y, out waveformIndex, out sampleIndex, out signalIndex);
			DigitalWaveform waveform = WaveformAt(waveformIndex);
			// When nothing is found the state stays at its default, which callers can tell from a
			// real state only by checking the returned plot against Empty.
			state = default(DigitalState);
			if (plot != ControlElement.Empty && waveform != null && sampleIndex >= 0 && sampleIndex < waveform.SampleCount &&
				signalIndex >= 0 && signalIndex < waveform.Signals.Count)
			{
				state = waveform.Samples[sampleIndex].States[signalIndex];
			}
			return plot;
		}

		private DigitalWaveform WaveformAt(int index)
		{
			// Returns null for -1, which IndexOf yields when an element is not found, and for any
			// index beyond the plotted waveforms.
			return index >= 0 && index < waveforms.Length ? waveforms[index] : null;
		}

		#endregion

		#region Services of the digital elements

		public override object GetService(Type serviceType)
		{
			// The four interfaces the digital elements ask for are answered with this manager
			// before the base chain is searched.
			if (serviceType == typeof(IDigitalDataService) || serviceType == typeof(IDigitalGraphService) ||
				serviceType == typeof(IDigitalBusService) || serviceType == typeof(IDigitalYAxisService))
			{
				return this;
			}
			return base.GetService(serviceType);
		}

		int IDigitalBusService.GetNumberDataBuses()
		{
			return DigitalPlotAreaManager.GetNumberDataBuses();
		}

		Color IDigitalYAxisService.MajorGridColor
		{
			get { return digitalYAxis.DigitalYAxisElement.MajorGridColor; }
		}

		bool IDigitalYAxisService.MajorGridVisible
		{
			get { return digitalYAxis.DigitalYAxisElement.MajorGridVisible; }
		}

		Color IDigitalYAxisService.MinorGridColor
		{
			get { return digitalYAxis.DigitalYAxisElement.MinorGridColor; }
		}

		bool IDigitalYAxisService.MinorGridVisible
		{
			get { return digitalYAxis.DigitalYAxisElement.MinorGridVisible; }
		}

		/// <summary>The X axis shows the new range: the plots' device data is worked out again.</summary>
		void IDigitalGraphService.UpdateDataDomain(Range lightWorldRange)
		{
			// Only the plot area's cached points are cleared; ReplotData also invalidates.
			DigitalPlotAreaManager.ResetAllCachedPoints();
		}

		void IDigitalGraphService.ReplotData()
		{
			DigitalPlotAreaManager.ResetAllCachedPoints();
			ControlElement.Invalidate();
		}

		public void SetWaveforms(DigitalWaveform[] waveforms)
		{
			// The array passed in is stored as given, not cloned. PlotWaveform always passes a
			// fresh array.
			this.waveforms = waveforms ?? new DigitalWaveform[0];
			DigitalXData[] newXData = new DigitalXData[this.waveforms.Length];
			for (int i = 0; i < newXData.Length; i++)
			{
				DigitalWaveformPlotElement plot = i < WaveformPlots.Count ? WaveformPlots[i] as DigitalWaveformPlotElement : null;
				DigitalWaveform waveform = this.waveforms[i];
				// The arguments 0 and 1 are passed through to CreateXDataSample unchanged.
				// Example: three waveforms but two waveform plots gives the third entry
				// DigitalXData.Empty, as does a null waveform.
				newXData[i] = plot == null || waveform == null ? DigitalXData.Empty : DigitalXData.CreateXDataSample(plot, 0, 1, waveform.SampleCount);
			}
			// SetXData clears the cached points and invalidates the graph before DataChanged is
			// raised, so handlers see the new data already in place.
			SetXData(newXData);
			RaiseEvent(EventDataChanged, EventArgs.Empty);
		}

		public void SetWaveform(DigitalWaveform waveform, int waveformIndex)
		{
			DigitalWaveform[] all = GetWaveforms();
			if (waveformIndex >= all.Length)
			{
				// Example: with 2 waveforms and index 4, the array grows to 5 and slots 2 and 3
				// stay null. A negative index throws on the store below.
				Array.Resize(ref all, waveformIndex + 1);
			}
			all[waveformIndex] = waveform;
			SetWaveforms(all);
		}

		internal DigitalWaveform GetWaveform(DigitalWaveformPlotElement waveformElement)
		{
			int waveformIndex;
			return GetWaveform(waveformElement, out waveformIndex);
		}

		internal DigitalWaveform GetWaveform(DigitalWaveformPlotElement waveformElement, out int waveformIndex)
		{
			// When the element is not in WaveformPlots, waveformIndex is -1 and the result is
			// null.
			waveformIndex = WaveformPlots.IndexOf(waveformElement);
			return WaveformAt(waveformIndex);
		}

		internal DigitalWaveform GetWaveform(DigitalSignalPlotElement signalElement, out int signalIndex)
		{
			int waveformIndex;
			return GetWaveform(signalElement, out signalIndex, out waveformIndex);
		}

		internal DigitalWaveform GetWaveform(DigitalSignalPlotElement signalElement, out int signalIndex, out int waveformIndex)
		{
			// Searches the signal plots of each waveform plot in order and stops at the first one
			// that holds the element; when none does, both indexes are -1.
			for (waveformIndex = 0; waveformIndex < WaveformPlots.Count; waveformIndex++)
			{
				DigitalWaveformPlotElement plot = WaveformPlots[waveformIndex] as DigitalWaveformPlotElement;
				signalIndex = plot == null ? -1 : plot.SignalPlots.IndexOf(signalElement);
				if (signalIndex >= 0)
				{
					return WaveformAt(waveformIndex);
				}
			}
			signalIndex = -1;
			waveformIndex = -1;
			return null;
		}

		internal DigitalXData GetXData(DigitalWaveformPlotElement waveformElement)
		{
			int index = WaveformPlots.IndexOf(waveformElement);
			// Falls back to DigitalXData.Empty when the plot is unknown or has no X data entry,
			// such as a plot beyond the plotted waveforms.
			return index >= 0 && index < xData.Length ? xData[index] : DigitalXData.Empty;
		}

		internal DigitalXData GetXData(DigitalSignalPlotElement signalElement)
		{
			int signalIndex, waveformIndex;
			GetWaveform(signalElement, out signalIndex, out waveformIndex);
			return waveformIndex >= 0 && waveformIndex < xData.Length ? xData[waveformIndex] : DigitalXData.Empty;
		}

		internal DigitalXData[] GetXData()
		{
			return (DigitalXData[])xData.Clone();
		}

		internal void SetXData(DigitalXData[] xData)
		{
			// The array passed in is stored as given; cached points are cleared before the
			// invalidation so the repaint works from the new data.
			this.xData = xData ?? new DigitalXData[0];
			DigitalPlotAreaManager.ResetAllCachedPoints();
			ControlElement.Invalidate();
		}

		/// <summary>Whether a waveform is plotted on the waveform plot.</summary>
		internal bool DataForBus(DigitalWaveformPlotElement waveformElement)
		{
			return GetWaveform(waveformElement) != null;
		}

		/// <summary>Whether the waveform plot shows its bus: it has data and the graph shows waveforms.</summary>
		internal bool DataForBusDisplay(DigitalWaveformPlotElement waveformElement)
		{
			// The mode is checked first; in SignalsOnly mode no waveform plot shows its bus,
			// whatever its data.
			return displayMode == DigitalWaveformGraphDisplayMode.WaveformAndSignals && DataForBus(waveformElement);
		}

		/// <summary>Whether the signal plot has a signal of a plotted waveform.</summary>
		internal bool DataForSignal(DigitalSignalPlotElement signalElement)
		{
			int signalIndex;
			DigitalWaveform waveform = GetWaveform(signalElement, out signalIndex);
			// The signal index is the plot's position in its waveform plot's SignalPlots, so it
			// must fall below the waveform's signal count. Example: 8 signal plots over a 4-signal
			// waveform give false for indexes 4 to 7.
			return waveform != null && signalIndex < waveform.Signals.Count;
		}

		/// <summary>Whether the signal plot shows: it has data and its waveform plot is expanded (or only signals are shown).</summary>
		internal bool DataForSignalDisplay(DigitalSignalPlotElement signalElement)
		{
			int signalIndex, waveformIndex;
			if (!DataForSignal(signalElement))
			{
				return false;
			}
			// The search is repeated only to get the waveform index; DataForSignal found a
			// waveform for the element, so the index is valid for WaveformPlots.
			GetWaveform(signalElement, out signalIndex, out waveformIndex);
			DigitalWaveformPlotElement plot = WaveformPlots[waveformIndex] as DigitalWaveformPlotElement;
			// In SignalsOnly mode signals are shown whatever the collapse state of their waveform
			// plot.
			return displayMode == DigitalWaveformGraphDisplayMode.SignalsOnly || (plot != null && !plot.CollapseSignals);
		}

		public void ResetData()
		{
			// Both arrays are emptied without clearing cached points, invalidating or raising
			// DataChanged, which SetWaveforms does.
			waveforms = new DigitalWaveform[0];
			xData = new DigitalXData[0];
		}

		DigitalWaveform IDigitalDataService.GetWaveform(DigitalWaveformPlotElement waveformElement)
		{
			return GetWaveform(waveformElement);
		}

		DigitalWaveform IDigitalDataService.GetWaveform(DigitalWaveformPlotElement waveformElement, out int waveformIndex)
		{
			return GetWaveform(waveformElement, out waveformIndex);
		}

		DigitalWaveform IDigitalDataService.GetWaveform(DigitalSignalPlotElement signalElement, out int signalIndex)
		{
			return GetWaveform(signalElement, out signalIndex);
		}

		DigitalWaveform IDigitalDataService.GetWaveform(DigitalSignalPlotElement signalElement, out int signalIndex, out int waveformIndex)
		{
			return GetWaveform(signalElement, out signalIndex, out waveformIndex);
		}

		DigitalXData IDigitalDataService.GetXData(DigitalWaveformPlotElement waveformElement)
		{
			return GetXData(waveformElement);
		}

		DigitalXData IDigitalDataService.GetXData(DigitalSignalPlotElement signalElement)
		{
			return GetXData(signalElement);
		}

		DigitalXData[] IDigitalDataService.GetXData()
		{
			return GetXData();
		}

		void IDigitalDataService.SetXData(DigitalXData[] xData)
		{
			SetXData(xData);
		}

		bool IDigitalDataService.DataForBus(DigitalWaveformPlotElement waveformElement)
		{
			return DataForBus(waveformElement);
		}

		bool IDigitalDataService.DataForBusDisplay(DigitalWaveformPlotElement waveformElement)
		{
			return DataForBusDisplay(waveformElement);
		}

		bool IDigitalDataService.DataForSignal(DigitalSignalPlotElement signalElement)
		{
			return DataForSignal(signalElement);
		}

		bool IDigitalDataService.DataForSignalDisplay(DigitalSignalPlotElement signalElement)
		{
			return DataForSignalDisplay(signalElement);
		}

		/// <summary>Design-time sample data: the signal of the waveform alternates between low and high.</summary>
		public void GenerateDesignSignalData(DigitalWaveform waveform, int waveformIndex, int signalIndex)
		{
			for (int sample = 0; sample < waveform.SampleCount; sample++)
			{
				// Adding the signal index shifts the pattern for each signal: signal 0 reads
				// ForceDown, ForceUp, ForceDown, while signal 1 starts with ForceUp.
				waveform.Samples[sample].States[signalIndex] = (sample + signalIndex) % 2 == 0 ? DigitalState.ForceDown : DigitalState.ForceUp;
			}
		}

		#endregion

		internal override GraphPlotAreaManager CreatePlotAreaManager()
		{
			// DigitalPlotAreaManager casts the base's plot area manager to the type created here.
			return new DigitalGraphPlotAreaManager(Object);
		}

		internal DigitalGraphPlotAreaManager DigitalPlotAreaManager
		{
			get { return (DigitalGraphPlotAreaManager)PlotAreaManager; }
		}

		public DigitalPlotLabelMode PlotLabelMode
		{
			get { return plotLabelMode; }
			set
			{
				if (value == null)
				{
					// A null mode throws before anything changes; a change raises the key but does
					// not invalidate the graph.
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				if (plotLabelMode != value)
				{
					plotLabelMode = value;
					OnPropertyChanged(PropertyPlotLabelMode);
				}
			}
		}

		/// <summary>The label of the waveform plot at the index.</summary>
		public string GetWaveformPlotLabel(int waveformIndex)
		{
			// The label is read through the base's Plots collection; an entry that is not a
			// digital plot element gives an empty string.
			DigitalPlotElement plot = Plots[waveformIndex] as DigitalPlotElement;
			return plot == null ? string.Empty : plot.Label;
		}

		/// <summary>The label of a signal plot of the waveform plot at the index.</summary>
		public string GetSignalPlotLabel(int waveformIndex, int signalIndex)
		{
			DigitalWaveformPlotElement plot = Plots[waveformIndex] as DigitalWaveformPlotElement;
			// An out-of-range signal index, or a plot that is not a waveform plot, gives an empty
			// string instead of throwing.
			if (plot == null || signalIndex < 0 || signalIndex >= plot.SignalPlots.Count)
			{
				return string.Empty;
			}
			DigitalPlotElement signal = plot.SignalPlots[signalIndex] as DigitalPlotElement;
			return signal == null ? string.Empty : signal.Label;
		}

		public override bool ShouldSerializeValue(object propertyKey)
		{
			if (propertyKey == PropertyYAxisRange)
			{
				// The Y axis range is stored on the Y axis element, so the element's own range key
				// decides.
				return digitalYAxis.DigitalYAxisElement.ShouldSerializeValue(ScaleElement.PropertyRange);
			}
			if (propertyKey == PropertyPlotLabelMode)
			{
				return plotLabelMode != DefaultPlotLabelMode;
			}
			if (propertyKey == PropertyInteractionMode)
			{
				return digitalInteractionMode != DefaultDigitalInteractionMode;
			}
			if (propertyKey == PropertyInteractionModeDefault)
			{
				return digitalInteractionModeDefault != DefaultDigitalInteractionModeDefault;
			}
			if (propertyKey == PropertyDisplayMode)
			{
				return displayMode != DefaultDisplayMode;
			}
			if (propertyKey == PropertyShowGroupLines)
			{
				// The default is true, so the value is serialized only when group lines are
				// hidden.
				return !showGroupLines;
			}
			if (propertyKey == PropertyGroupLineColor)
			{
				return GroupLineColor != DefaultGroupLineColor;
			}
			if (propertyKey == PropertyGroupNodeColor)
			{
				return GroupNodeColor != DefaultGroupNodeColor;
			}
			if (propertyKey == PropertyPlotHeight)
			{
				return plotHeight != DefaultPlotHeight;
			}
			if (propertyKey == PropertyPlotHeightIncrement)
			{
				return plotHeightIncrement != DefaultPlotHeightIncrement;
			}
			if (propertyKey == PropertySignalPlotPadding)
			{
				return signalPlotPadding != DefaultPadding;
			}
			if (propertyKey == PropertyWaveformPlotPadding)
			{
				return waveformPlotPadding != DefaultPadding;
			}
			if (propertyKey == PropertyVerticalScrollMode)
			{
				return verticalScrollMode != ScrollMode.Auto;
			}
			if (propertyKey == PropertyVerticalScrollPosition)
			{
				return verticalScrollPosition != VerticalScrollPosition.Right;
			}
			if (propertyKey == PropertyHorizontalScrollMode)
			{
				return horizontalScrollMode != ScrollMode.Hidden;
			}
			if (propertyKey == PropertyHorizontalScrollPosition)
			{
				return horizontalScrollPosition != HorizontalScrollPosition.Bottom;
			}
			if (propertyKey == PropertyScrollBarStyle)
			{
				return scrollBarStyle != DefaultScrollBarStyle;
			}
			if (propertyKey == PropertyScrollBarBackColor)
			{
				return scrollBarBackColor != DefaultScrollBarColor;
			}
			if (propertyKey == PropertyScrollBarForeColor)
			{
				return scrollBarForeColor != DefaultScrollBarColor;
			}
			return base.ShouldSerializeValue(propertyKey);
		}

		public override void ResetValue(object propertyKey)
		{
			if (propertyKey == PropertyPlotLabelMode)
			{
				// Resets go through the public setters, so each one raises its key when the value
				// changes, and properties set through SetValue also invalidate the graph.
				PlotLabelMode = DefaultPlotLabelMode;
			}
			else if (propertyKey == PropertyInteractionMode)
			{
				InteractionMode = DefaultDigitalInteractionMode;
			}
			else if (propertyKey == PropertyInteractionModeDefault)
			{
				InteractionModeDefault = DefaultDigitalInteractionModeDefault;
			}
			else if (propertyKey == PropertyDisplayMode)
			{
				DisplayMode = DefaultDisplayMode;
			}
			else if (propertyKey == PropertyShowGroupLines)
			{
				ShowGroupLines = true;
			}
			else if (propertyKey == PropertyGroupLineColor)
			{
				GroupLineColor = DefaultGroupLineColor;
			}
			else if (propertyKey == PropertyGroupNodeColor)
			{
				GroupNodeColor = DefaultGroupNodeColor;
			}
			else if (propertyKey == PropertyPlotHeight)
			{
				PlotHeight = DefaultPlotHeight;
			}
			else if (propertyKey == PropertyPlotHeightIncrement)
			{
				PlotHeightIncrement = DefaultPlotHeightIncrement;
			}
			else if (propertyKey == PropertySignalPlotPadding)
			{
				SignalPlotPadding = DefaultPadding;
			}
			else if (propertyKey == PropertyWaveformPlotPadding)
			{
				WaveformPlotPadding = DefaultPadding;
			}
			else if (propertyKey == PropertyVerticalScrollMode)
			{
				VerticalScrollMode = ScrollMode.Auto;
			}
			else if (propertyKey == PropertyVerticalScrollPosition)
			{
				VerticalScrollPosition = VerticalScrollPosition.Right;
			}
			else if (propertyKey == PropertyHorizontalScrollMode)
			{
				HorizontalScrollMode = ScrollMode.Hidden;
			}
			else if (propertyKey == PropertyHorizontalScrollPosition)
			{
				HorizontalScrollPosition = HorizontalScrollPosition.Bottom;
			}
			else if (propertyKey == PropertyScrollBarStyle)
			{
				ScrollBarStyle = DefaultScrollBarStyle;
			}
			else if (propertyKey == PropertyScrollBarBackColor)
			{
				ScrollBarBackColor = DefaultScrollBarColor;
			}
			else if (propertyKey == PropertyScrollBarForeColor)
			{
				ScrollBarForeColor = DefaultScrollBarColor;
			}
			else
			{
				// Keys not handled above, including the Y axis range key, are passed to the base
				// manager.
				base.ResetValue(propertyKey);
			}
		}
	}
}
