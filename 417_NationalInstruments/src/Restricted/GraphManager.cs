/*
 * Runs a graph control's plot area. It creates the plot area element and raises the plot area's
 * draw and mouse events, and the plots' and cursors' draw events, as the graph's own events. It
 * keeps the plot area and interaction properties, with their change notices, serialization tests
 * and resets. Every zoom and pan shown becomes a rectangle in virtual coordinates (fractions of
 * the plot area, Y counting up), which ChangeVisibleArea applies to the scales
 * GetInteractionScales supplies after pushing their old ranges onto a history. UndoZoomPan pops
 * that history one entry at a time, and ResetZoomPan replays it backwards and clears it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using Action = NationalInstruments.UI.Action;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// The manager of a graph control (written new: declared nowhere in the tree). Its element is the plot area
	/// (plots, cursors, annotations); it holds the plot area color, the interaction mode, the mouse cursors of the
	/// interactions and the color generator of new plots, and raises the draw events of plots and cursors.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class GraphManager : ControlBaseManager
	{
		/// <summary>
		/// Each key is an identity object: the setters pass it to OnPropertyChanged, and
		/// ShouldSerializeValue and ResetValue compare the key they are given against it by
		/// reference, so a new property needs a key here and a branch in both methods.
		/// </summary>
		public static readonly PropertyKey PropertyPlotAreaColor = new PropertyKey("PlotAreaColor");
		public static readonly PropertyKey PropertyInteractionMode = new PropertyKey("InteractionMode");
		public static readonly PropertyKey PropertyUseColorGenerator = new PropertyKey("UseColorGenerator");
		public static readonly PropertyKey PropertyPlotLineColorGenerator = new PropertyKey("PlotLineColorGenerator");
		public static readonly PropertyKey PropertyPlotAreaBorder = new PropertyKey("PlotAreaBorder");
		public static readonly PropertyKey PropertyPlotAreaImage = new PropertyKey("PlotAreaImage");
		public static readonly PropertyKey PropertyPlotAreaImageAlignment = new PropertyKey("PlotAreaImageAlignment");
		public static readonly PropertyKey PropertyPlotAreaBounds = new PropertyKey("PlotAreaBounds");
		public static readonly PropertyKey PropertyInteractionModeDefault = new PropertyKey("InteractionModeDefault");
		public static readonly PropertyKey PropertySelectionStyle = new PropertyKey("SelectionStyle");
		public static readonly PropertyKey PropertySelectionColor = new PropertyKey("SelectionColor");
		public static readonly PropertyKey PropertyZoomFactor = new PropertyKey("ZoomFactor");
		public static readonly PropertyKey PropertyZoomAnimation = new PropertyKey("ZoomAnimation");

		/// <summary>
		/// Keys for AddEventHandler, RemoveEventHandler and GetEventHandler; only their identity
		/// matters, so each is a bare object.
		/// </summary>
		public static readonly object EventBeforeDrawPlot = new object();
		public static readonly object EventAfterDrawPlot = new object();
		public static readonly object EventBeforeDrawCursor = new object();
		public static readonly object EventAfterDrawCursor = new object();
		public static readonly object EventBeforeDrawPlotArea = new object();
		public static readonly object EventAfterDrawPlotArea = new object();
		public static readonly object EventPlotsChanged = new object();
		public static readonly object EventPlotAreaMouseHover = new object();
		public static readonly object EventPlotAreaMouseDown = new object();
		public static readonly object EventPlotAreaMouseMove = new object();
		public static readonly object EventPlotAreaMouseUp = new object();
		public static readonly object EventPlotAreaMouseWheel = new object();
		public static readonly object EventZoom = new object();
		public static readonly object EventPan = new object();
		public static readonly object EventZoomPanUndone = new object();
		public static readonly object EventZoomPanReset = new object();
		public static readonly object EventInteractionHistoryCountChanged = new object();

		/// <summary>The plot area in virtual coordinates: fractions of the plot area, X from its left, Y from its bottom.</summary>
		public static readonly RectangleF VirtualPlotArea = new RectangleF(0, 0, 1, 1);

		/// <summary>The generator whose colors new plots take while the graph uses a color generator.</summary>
		public static readonly ColorGenerator DefaultPlotLineColorGenerator = FixedSetColorGenerator.Standard;

		/// <summary>
		/// These defaults are also what ShouldSerializeValue compares against and what ResetValue
		/// restores, so changing one changes both at once.
		/// </summary>
		private static readonly Color DefaultPlotAreaColor = Color.Black;
		/// <summary>
		/// InteractionMode starts as this combination of flags and is serialized only when it
		/// differs from it.
		/// </summary>
		private const GraphInteractionModes DefaultInteractionMode = GraphInteractionModes.ZoomX | GraphInteractionModes.ZoomY |
			GraphInteractionModes.ZoomAroundPoint | GraphInteractionModes.PanX | GraphInteractionModes.PanY |
			GraphInteractionModes.DragCursor | GraphInteractionModes.DragAnnotationCaption | GraphInteractionModes.EditRange;

		private GraphInteractionModes interactionMode = DefaultInteractionMode;
		private GraphInteractionMouseCursors interactionMouseCursors = new GraphInteractionMouseCursors();
		private ColorGenerator plotLineColorGenerator = DefaultPlotLineColorGenerator;
		private bool useColorGenerator;

		private static readonly Border DefaultPlotAreaBorder = Border.None;
		private const GraphDefaultInteractionMode DefaultInteractionModeDefault = GraphDefaultInteractionMode.ZoomXY;
		private static readonly SelectionStyle DefaultSelectionStyle = SelectionStyle.Outline;
		private static readonly Color DefaultSelectionColor = Color.Blue;
		/// <summary>
		/// At the default factor of 2, a zoom around a point shows half of each visible range,
		/// since ZoomAroundPoint takes 1 / 2 = 0.5 as the new size.
		/// </summary>
		private const float DefaultZoomFactor = 2f;
		private GraphDefaultInteractionMode interactionModeDefault = DefaultInteractionModeDefault;
		private SelectionStyle selectionStyle = DefaultSelectionStyle;
		private Color selectionColor = DefaultSelectionColor;
		private float zoomFactor = DefaultZoomFactor;
		private bool zoomAnimation;
		// Each entry holds the ranges the scales had before one zoom or pan, newest last.
		private readonly ArrayList interactionHistory = new ArrayList();
		/// <summary>
		/// The bounds given in the last PropertyPlotAreaBounds notice; it starts as an empty
		/// rectangle, so the first draw with non-empty bounds raises that notice.
		/// </summary>
		private Rectangle lastPlotAreaBounds;

		/// <summary>
		/// The handlers hooked here are never unhooked in this class, so they last as long as the
		/// plot area does.
		/// </summary>
		public GraphManager(ControlBroker broker)
			: base(broker)
		{
			// The default back color is set inside an event lock scope over the plot area's
			// events, and before any handler of this manager is hooked.
			using (GenericScope.CreateEventLockScope(PlotAreaManager.Events))
			{
				PlotAreaManager.BackColor = DefaultPlotAreaColor;
			}
			// Collection changes hook each added plot or cursor to this manager's draw raisers, so
			// an element added at any time still raises BeforeDrawPlot and the like.
			PlotAreaManager.Plots.CollectionChanged += new CollectionChangeEventHandler(OnPlotsChanged);
			PlotAreaManager.Cursors.CollectionChanged += new CollectionChangeEventHandler(OnCursorsChanged);
			PlotAreaManager.BeforeDraw += new ControlElementDrawEventHandler(OnPlotAreaBeforeDraw);
			PlotAreaManager.AfterDraw += new ControlElementDrawEventHandler(OnPlotAreaAfterDraw);
			PlotAreaManager.MouseHover += new EventHandler(OnPlotAreaMouseHover);
			PlotAreaManager.MouseDown += new System.Windows.Forms.MouseEventHandler(OnPlotAreaMouseDown);
			PlotAreaManager.MouseMove += new System.Windows.Forms.MouseEventHandler(OnPlotAreaMouseMove);
			PlotAreaManager.MouseUp += new System.Windows.Forms.MouseEventHandler(OnPlotAreaMouseUp);
			PlotAreaManager.MouseWheel += new System.Windows.Forms.MouseEventHandler(OnPlotAreaMouseWheel);
		}

		/// <summary>
		/// Derived graphs choose their plot area type by overriding CreatePlotAreaManager rather
		/// than this method.
		/// </summary>
		protected override object CreateElement()
		{
			return CreatePlotAreaManager();
		}

		/// <summary>The plot area of this kind of graph.</summary>
		internal virtual GraphPlotAreaManager CreatePlotAreaManager()
		{
			return new GraphPlotAreaManager(Object);
		}

		internal GraphPlotAreaManager PlotAreaManager
		{
			// Element is whatever CreateElement returned; the cast holds as long as CreateElement
			// keeps returning CreatePlotAreaManager's result.
			get { return (GraphPlotAreaManager)Element; }
		}

		/// <summary>
		/// Plots, Cursors and Annotations hand out the plot area's own collections, so changes made
		/// through them reach OnPlotsChanged and OnCursorsChanged.
		/// </summary>
		public ControlElementCollection Plots
		{
			get { return PlotAreaManager.Plots; }
		}

		public ControlElementCollection Cursors
		{
			get { return PlotAreaManager.Cursors; }
		}

		public ControlElementCollection Annotations
		{
			get { return PlotAreaManager.Annotations; }
		}

		/// <summary>The bounds of the plot area in the control, as laid out at the last layout.</summary>
		public Rectangle PlotAreaBounds
		{
			get { return PlotAreaManager.Bounds; }
		}

		public Color PlotAreaColor
		{
			get { return PlotAreaManager.BackColor; }
			set
			{
				// Each setter like this one stores and notifies only when the value differs, so
				// assigning the current value raises no change notice.
				if (PlotAreaManager.BackColor != value)
				{
					PlotAreaManager.BackColor = value;
					OnPropertyChanged(PropertyPlotAreaColor);
				}
			}
		}

		public GraphInteractionModes InteractionMode
		{
			get { return interactionMode; }
			set
			{
				if (interactionMode != value)
				{
					interactionMode = value;
					OnPropertyChanged(PropertyInteractionMode);
				}
			}
		}

		public GraphInteractionMouseCursors InteractionMouseCursors
		{
			get { return interactionMouseCursors; }
			set
			{
				// Null is refused; unlike the other setters this one neither compares nor raises a
				// change notice.
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				interactionMouseCursors = value;
			}
		}

		public ColorGenerator PlotLineColorGenerator
		{
			get { return plotLineColorGenerator; }
			set
			{
				if (plotLineColorGenerator != value)
				{
					plotLineColorGenerator = value;
					OnPropertyChanged(PropertyPlotLineColorGenerator);
				}
			}
		}

		public bool UseColorGenerator
		{
			get { return useColorGenerator; }
			set
			{
				if (useColorGenerator != value)
				{
					useColorGenerator = value;
					OnPropertyChanged(PropertyUseColorGenerator);
				}
			}
		}

		public event ControlElementDrawEventHandler BeforeDrawPlot
		{
			add { AddEventHandler(EventBeforeDrawPlot, value); }
			remove { RemoveEventHandler(EventBeforeDrawPlot, value); }
		}

		public event ControlElementDrawEventHandler AfterDrawPlot
		{
			add { AddEventHandler(EventAfterDrawPlot, value); }
			remove { RemoveEventHandler(EventAfterDrawPlot, value); }
		}

		public event ControlElementDrawEventHandler BeforeDrawCursor
		{
			add { AddEventHandler(EventBeforeDrawCursor, value); }
			remove { RemoveEventHandler(EventBeforeDrawCursor, value); }
		}

		public event ControlElementDrawEventHandler AfterDrawCursor
		{
			add { AddEventHandler(EventAfterDrawCursor, value); }
			remove { RemoveEventHandler(EventAfterDrawCursor, value); }
		}

		/// <summary>The size of a new graph (static: the control asks for it while it is being made, before its manager exists).</summary>
		public static readonly Size DefaultGraphSize = new Size(272, 168);

		public Border PlotAreaBorder
		{
			get { return PlotAreaManager.Border; }
			set
			{
				// Null is refused before the comparison; an equal border raises no notice.
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				if (PlotAreaManager.Border != value)
				{
					PlotAreaManager.Border = value;
					OnPropertyChanged(PropertyPlotAreaBorder);
				}
			}
		}

		public Image PlotAreaImage
		{
			get { return PlotAreaManager.BackgroundImage; }
			set
			{
				if (PlotAreaManager.BackgroundImage != value)
				{
					PlotAreaManager.BackgroundImage = value;
					OnPropertyChanged(PropertyPlotAreaImage);
				}
			}
		}

		public ImageAlignment PlotAreaImageAlignment
		{
			get { return PlotAreaManager.BackgroundImageAlignment; }
			set
			{
				if (PlotAreaManager.BackgroundImageAlignment != value)
				{
					PlotAreaManager.BackgroundImageAlignment = value;
					OnPropertyChanged(PropertyPlotAreaImageAlignment);
				}
			}
		}

		public GraphDefaultInteractionMode InteractionModeDefault
		{
			get { return interactionModeDefault; }
			set
			{
				if (interactionModeDefault != value)
				{
					interactionModeDefault = value;
					OnPropertyChanged(PropertyInteractionModeDefault);
				}
			}
		}

		public SelectionStyle SelectionStyle
		{
			get { return selectionStyle; }
			set
			{
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				if (selectionStyle != value)
				{
					selectionStyle = value;
					OnPropertyChanged(PropertySelectionStyle);
				}
			}
		}

		public Color SelectionColor
		{
			get { return selectionColor; }
			set
			{
				if (selectionColor != value)
				{
					selectionColor = value;
					OnPropertyChanged(PropertySelectionColor);
				}
			}
		}

		/// <summary>The factor a zoom around a point zooms in by (the shift key zooms out by it).</summary>
		public float ZoomFactor
		{
			get { return zoomFactor; }
			set
			{
				// No range is checked here. The ZoomAroundPoint overloads take their own
				// zoomFactor argument, which hides this field inside them, so this value is not
				// what they zoom by.
				if (zoomFactor != value)
				{
					zoomFactor = value;
					OnPropertyChanged(PropertyZoomFactor);
				}
			}
		}

		public bool ZoomAnimation
		{
			get { return zoomAnimation; }
			set
			{
				if (zoomAnimation != value)
				{
					zoomAnimation = value;
					OnPropertyChanged(PropertyZoomAnimation);
				}
			}
		}

		/// <summary>The number of zooms and pans that UndoZoomPan can undo.</summary>
		public int InteractionHistoryCount
		{
			// Counts entries pushed by ChangeVisibleArea and not yet undone; PushHistory,
			// UndoZoomPan and ResetZoomPan each raise InteractionHistoryCountChanged when they
			// change it.
			get { return interactionHistory.Count; }
		}

		/// <summary>The zooms and pans that UndoZoomPan can undo, oldest first (the Web Forms graphs keep them in view state).</summary>
		internal IList InteractionHistory
		{
			// The list itself is handed out, so callers can read or refill it; its items must be
			// InteractionStackEntry, as UndoZoomPan and ResetZoomPan cast them.
			get { return interactionHistory; }
		}

		#region Events

		public event ControlElementDrawEventHandler BeforeDrawPlotArea
		{
			add { AddEventHandler(EventBeforeDrawPlotArea, value); }
			remove { RemoveEventHandler(EventBeforeDrawPlotArea, value); }
		}

		public event ControlElementDrawEventHandler AfterDrawPlotArea
		{
			add { AddEventHandler(EventAfterDrawPlotArea, value); }
			remove { RemoveEventHandler(EventAfterDrawPlotArea, value); }
		}

		public event CollectionChangeEventHandler PlotsChanged
		{
			add { AddEventHandler(EventPlotsChanged, value); }
			remove { RemoveEventHandler(EventPlotsChanged, value); }
		}

		public event EventHandler PlotAreaMouseHover
		{
			add { AddEventHandler(EventPlotAreaMouseHover, value); }
			remove { RemoveEventHandler(EventPlotAreaMouseHover, value); }
		}

		public event System.Windows.Forms.MouseEventHandler PlotAreaMouseDown
		{
			add { AddEventHandler(EventPlotAreaMouseDown, value); }
			remove { RemoveEventHandler(EventPlotAreaMouseDown, value); }
		}

		public event System.Windows.Forms.MouseEventHandler PlotAreaMouseMove
		{
			add { AddEventHandler(EventPlotAreaMouseMove, value); }
			remove { RemoveEventHandler(EventPlotAreaMouseMove, value); }
		}

		public event System.Windows.Forms.MouseEventHandler PlotAreaMouseUp
		{
			add { AddEventHandler(EventPlotAreaMouseUp, value); }
			remove { RemoveEventHandler(EventPlotAreaMouseUp, value); }
		}

		public event System.Windows.Forms.MouseEventHandler PlotAreaMouseWheel
		{
			add { AddEventHandler(EventPlotAreaMouseWheel, value); }
			remove { RemoveEventHandler(EventPlotAreaMouseWheel, value); }
		}

		public event ActionEventHandler Zoom
		{
			add { AddEventHandler(EventZoom, value); }
			remove { RemoveEventHandler(EventZoom, value); }
		}

		public event ActionEventHandler Pan
		{
			add { AddEventHandler(EventPan, value); }
			remove { RemoveEventHandler(EventPan, value); }
		}

		public event ActionEventHandler ZoomPanUndone
		{
			add { AddEventHandler(EventZoomPanUndone, value); }
			remove { RemoveEventHandler(EventZoomPanUndone, value); }
		}

		public event ActionEventHandler ZoomPanReset
		{
			add { AddEventHandler(EventZoomPanReset, value); }
			remove { RemoveEventHandler(EventZoomPanReset, value); }
		}

		public event EventHandler InteractionHistoryCountChanged
		{
			add { AddEventHandler(EventInteractionHistoryCountChanged, value); }
			remove { RemoveEventHandler(EventInteractionHistoryCountChanged, value); }
		}

		private void OnPlotAreaBeforeDraw(object sender, ControlElementDrawEventArgs e)
		{
			RaiseControlElementDrawEvent(sender, e, EventBeforeDrawPlotArea);
		}

		private void OnPlotAreaAfterDraw(object sender, ControlElementDrawEventArgs e)
		{
			// The graph's AfterDrawPlotArea handlers run before the bounds notice below, so they
			// still see the old lastPlotAreaBounds.
			RaiseControlElementDrawEvent(sender, e, EventAfterDrawPlotArea);
			// The plot area is drawn after every layout: a change of its bounds is reported here.
			if (PlotAreaBounds != lastPlotAreaBounds)
			{
				lastPlotAreaBounds = PlotAreaBounds;
				OnPropertyChanged(PropertyPlotAreaBounds);
			}
		}

		private void OnPlotAreaMouseHover(object sender, EventArgs e)
		{
			RaiseEvent(EventPlotAreaMouseHover, e);
		}

		private void OnPlotAreaMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Mouse events go out with the manager as sender, not the plot area that raised them;
			// the hover event above passes on its arguments only.
			RelayEvent(EventPlotAreaMouseDown, this, e);
		}

		private void OnPlotAreaMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			RelayEvent(EventPlotAreaMouseMove, this, e);
		}

		private void OnPlotAreaMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			RelayEvent(EventPlotAreaMouseUp, this, e);
		}

		private void OnPlotAreaMouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			RelayEvent(EventPlotAreaMouseWheel, this, e);
		}

		private void RaiseActionEvent(object eventKey, ActionEventArgs e)
		{
			// The stored delegate is cast with as, so no handler, or one of another delegate type
			// under this key, raises nothing.
			ActionEventHandler handler = GetEventHandler(eventKey) as ActionEventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		#endregion

		#region Data and drawing

		/// <summary>Clears the data of every plot.</summary>
		public virtual void ClearData()
		{
			// Only PlotElement items have data to clear; any other element in Plots is passed
			// over.
			foreach (ControlElement plot in Plots)
			{
				PlotElement element = plot as PlotElement;
				if (element != null)
				{
					element.ClearData();
				}
			}
		}

		public void DrawPlotAreaImage(ComponentDrawArgsInternal args)
		{
			PlotAreaManager.DrawBackgroundImageExternal(args);
		}

		public void DrawGridLines(ComponentDrawArgsInternal args)
		{
			// The grid lines are drawn with false for the plot area's second parameter in every
			// call from here.
			PlotAreaManager.DrawGridLines(args, false);
		}

		public void DrawPlotAreaComponents(ComponentDrawArgsInternal args)
		{
			PlotAreaManager.DrawComponents(args);
		}

		#endregion

		#region Virtual coordinates

		public PointF PointToVirtual(Point point)
		{
			// Example: plot area Left 10, Top 20, Width 200, Height 100 (Bottom 120); pixel (60,
			// 70) gives X = (60 - 10) / 200 = 0.25 and Y = (120 - 70) / 100 = 0.5, Y measured up
			// from the bottom.
			Rectangle area = PlotAreaBounds;
			return new PointF(Fraction(point.X - area.Left, area.Width), Fraction(area.Bottom - point.Y, area.Height));
		}

		public Point VirtualToPoint(PointF virtualPoint)
		{
			Rectangle area = PlotAreaBounds;
			// The inverse of PointToVirtual, rounded to whole pixels; with the area above, (0.25,
			// 0.5) gives (10 + 50, 120 - 50) = (60, 70).
			return new Point((int)Math.Round(area.Left + virtualPoint.X * area.Width), (int)Math.Round(area.Bottom - virtualPoint.Y * area.Height));
		}

		public RectangleF RectangleToVirtual(Rectangle rectangle)
		{
			// The integer rectangle widens to float and is converted by the overload below.
			return RectangleToVirtual((RectangleF)rectangle);
		}

		public RectangleF RectangleToVirtual(RectangleF rectangle)
		{
			Rectangle area = PlotAreaBounds;
			// The virtual Y is the fraction from the plot area's bottom to the rectangle's pixel
			// bottom, so the virtual rectangle's Y is its lower edge and its height extends
			// upward.
			return new RectangleF(Fraction(rectangle.Left - area.Left, area.Width), Fraction(area.Bottom - rectangle.Bottom, area.Height),
				Fraction(rectangle.Width, area.Width), Fraction(rectangle.Height, area.Height));
		}

		public Rectangle VirtualToRectangle(RectangleF virtualRectangle)
		{
			// The virtual location is the bottom-left corner; RectangleF.Bottom here is Y +
			// Height, the virtual top. Example with the area above: (0.25, 0.5, 0.5, 0.2) gives
			// bottom-left (60, 70) and top-right (160, 50), so L 60, T 50, R 160, B 70.
			Point bottomLeft = VirtualToPoint(virtualRectangle.Location);
			Point topRight = VirtualToPoint(new PointF(virtualRectangle.Right, virtualRectangle.Bottom));
			return Rectangle.FromLTRB(bottomLeft.X, topRight.Y, topRight.X, bottomLeft.Y);
		}

		private static float Fraction(float value, int extent)
		{
			// A zero extent gives 0 instead of dividing by zero.
			return extent == 0 ? 0 : value / extent;
		}

		/// <summary>The virtual coordinate of a data value on a scale: its fraction of the scale's visible data domain.</summary>
		internal static float DataToVirtual(double value, Domain domain)
		{
			// Measured in the domain's scaled space, the space ShowFraction converts back from, so
			// the two agree. Example: scaled start 0 and delta 10, with a value scaling to 2.5,
			// gives 0.25; a zero delta gives 0.
			double delta = domain.ScaledDelta;
			return delta == 0 ? 0 : (float)((domain.GetScaledValue(value) - domain.ScaledStart) / delta);
		}

		#endregion

		#region Zoom, pan and undo

		/// <summary>The scales that zooms and pans change; a graph without axes has none.</summary>
		internal virtual void GetInteractionScales(IList xScales, IList yScales)
		{
		}

		public void ZoomAroundPoint(float zoomFactor)
		{
			// The middle of the plot area stays in place.
			ZoomAroundPoint(zoomFactor, 0.5f, 0.5f);
		}

		public void ZoomAroundPoint(float zoomFactor, PointF virtualPoint)
		{
			ZoomAroundPoint(zoomFactor, virtualPoint.X, virtualPoint.Y);
		}

		/// <summary>Zooms in by the factor (out below 1), keeping the virtual point where it is.</summary>
		public void ZoomAroundPoint(float zoomFactor, float virtualX, float virtualY)
		{
			ZoomAroundPoint(zoomFactor, virtualX, virtualY, true, true, Action.Programmatic);
		}

		/// <summary>Zooms around a point given in the data of a plot's axes.</summary>
		internal void ZoomAroundPoint(float zoomFactor, double xData, double yData, Domain xDomain, Domain yDomain, bool zoomAnimation, GraphAction action)
		{
			// The data point becomes a virtual point through each axis's domain before the zoom.
			ZoomAroundPoint(zoomFactor, DataToVirtual(xData, xDomain), DataToVirtual(yData, yDomain), true, true, Action.Programmatic);
		}

		internal void ZoomAroundPoint(float zoomFactor, float virtualX, float virtualY, bool zoomX, bool zoomY, Action action)
		{
			// The new visible size is 1 / factor and its origin is chosen so the point keeps its
			// fraction. Example: factor 2 at X 0.2 gives size 0.5 and origin 0.2 - 0.1 = 0.1,
			// showing 0.1 to 0.6, where 0.2 is again at (0.2 - 0.1) / 0.5 = 0.2. A factor below 1
			// widens the view, and a negative one gives a negative size, which ChangeVisibleArea
			// ignores.
			float size = 1 / zoomFactor;
			ChangeVisibleArea(new RectangleF(virtualX - virtualX * size, virtualY - virtualY * size, size, size), zoomX, zoomY, EventZoom, action);
		}

		public void ZoomXY(float virtualX, float virtualY, float virtualWidth, float virtualHeight)
		{
			ZoomXY(new RectangleF(virtualX, virtualY, virtualWidth, virtualHeight));
		}

		/// <summary>Shows the virtual rectangle in the whole plot area.</summary>
		public void ZoomXY(RectangleF virtualRectangle)
		{
			// Example: (0.25, 0.25, 0.5, 0.5) shows the middle half of every X and Y range across
			// the whole plot area.
			ChangeVisibleArea(virtualRectangle, true, true, EventZoom, Action.Programmatic);
		}

		/// <summary>Zooms around the virtual point for the given action (the Web Forms graphs' clicks and calls).</summary>
		public void ZoomAroundPoint(float zoomFactor, PointF virtualPoint, bool zoomAnimation, GraphAction action)
		{
			ZoomAroundPoint(zoomFactor, virtualPoint.X, virtualPoint.Y, true, true, ToAction(action));
		}

		/// <summary>Shows the virtual rectangle in the whole plot area, for the given action.</summary>
		public void ZoomXY(RectangleF virtualRectangle, bool zoomAnimation, GraphAction action)
		{
			ChangeVisibleArea(virtualRectangle, true, true, EventZoom, ToAction(action));
		}

		/// <summary>The action that the event arguments report for what caused a graph operation.</summary>
		private static Action ToAction(GraphAction action)
		{
			// Mouse and Keyboard map to their own actions; any other value reports Programmatic.
			switch (action)
			{
				case GraphAction.Mouse:
					return Action.ByMouse;
				case GraphAction.Keyboard:
					return Action.ByKeyboard;
				default:
					return Action.Programmatic;
			}
		}

		/// <summary>Pans by the given percentages of the visible ranges (negative: left and down).</summary>
		public void PanXY(float xFactor, float yFactor)
		{
			// The visible area keeps size 1 and shifts by the percentage. Example: xFactor 10
			// shows 0.1 to 1.1, moving the view right by a tenth of its range. A zero factor
			// leaves that direction untouched, and two zeros change nothing.
			ChangeVisibleArea(new RectangleF(xFactor / 100, yFactor / 100, 1, 1), xFactor != 0, yFactor != 0, EventPan, Action.Programmatic);
		}

		/// <summary>
		/// Makes the virtual rectangle the visible area of the scales in the chosen directions, after saving their
		/// ranges for UndoZoomPan, and raises the zoom or pan event.
		/// </summary>
		internal void ChangeVisibleArea(RectangleF virtualRectangle, bool changeX, bool changeY, object eventKey, Action action)
		{
			ChangeVisibleArea(virtualRectangle, changeX, changeY, eventKey, action, true);
		}

		/// <summary>
		/// As above; a pan dragged with the mouse saves the ranges only at its first step, so one undo takes back
		/// the whole drag.
		/// </summary>
		internal void ChangeVisibleArea(RectangleF virtualRectangle, bool changeX, bool changeY, object eventKey, Action action, bool saveRanges)
		{
			ArrayList xScales = new ArrayList();
			ArrayList yScales = new ArrayList();
			// The base graph reports no scales, so unless a derived graph overrides
			// GetInteractionScales this call changes nothing and raises nothing.
			GetInteractionScales(xScales, yScales);
			// Only the directions being changed have their ranges saved, so an undo restores just
			// those scales.
			ArrayList saved = new ArrayList();
			if (changeX)
			{
				SaveRanges(xScales, saved);
			}
			if (changeY)
			{
				SaveRanges(yScales, saved);
			}
			// No scales, or a rectangle with no positive width or height, returns before any
			// history entry or event.
			if (saved.Count == 0 || virtualRectangle.Width <= 0 || virtualRectangle.Height <= 0)
			{
				return;
			}
			if (saveRanges)
			{
				// Pushed before the ranges change, so the entry holds the old ones; it also keeps
				// VirtualPlotArea and the target rectangle alongside them.
				PushHistory(new InteractionStackEntry(saved, VirtualPlotArea, virtualRectangle));
			}
			// The range changes are grouped between BeginUpdate and EndUpdate, and the finally
			// block ends the update even if a scale throws.
			BeginUpdate();
			try
			{
				if (changeX)
				{
					foreach (ScaleElement scale in xScales)
					{
						// Horizontal scales take the rectangle's left and right fractions.
						ShowFraction(scale, virtualRectangle.Left, virtualRectangle.Right);
					}
				}
				if (changeY)
				{
					foreach (ScaleElement scale in yScales)
					{
						// For a RectangleF, Top is Y and Bottom is Y + Height, which in virtual
						// coordinates are the lower and upper fractions, as ShowFraction needs.
						ShowFraction(scale, virtualRectangle.Top, virtualRectangle.Bottom);
					}
				}
			}
			finally
			{
				EndUpdate();
			}
			// Raised after EndUpdate, so handlers see the new ranges.
			RaiseActionEvent(eventKey, new ActionEventArgs(action));
		}

		private static void SaveRanges(IList scales, IList saved)
		{
			foreach (ScaleElement scale in scales)
			{
				// Each item pairs a scale with the range it has now; Restore sets exactly these
				// back through SetRange.
				saved.Add(new InteractionStackEntryItem(scale, scale.Range));
			}
		}

		/// <summary>Sets the range of the scale to the part of its visible data domain between the two fractions.</summary>
		private static void ShowFraction(ScaleElement scale, double start, double end)
		{
			Domain domain = scale.DataDomain;
			// Fractions apply in scaled space and are converted back to data. Example: scaled
			// start 0 and delta 10 with fractions 0.25 and 0.75 give 2.5 and 7.5, then
			// GetUnscaledValue maps each to data.
			double first = domain.GetUnscaledValue(domain.ScaledStart + start * domain.ScaledDelta);
			double last = domain.GetUnscaledValue(domain.ScaledStart + end * domain.ScaledDelta);
			// A NaN, infinite or zero-width result leaves this scale's range as it was while other
			// scales still change.
			if (double.IsNaN(first) || double.IsNaN(last) || double.IsInfinity(first) || double.IsInfinity(last) || first == last)
			{
				return;
			}
			// Min and Max keep the range ordered whichever way the fractions or the domain run.
			SetRange(scale, new Range(Math.Min(first, last), Math.Max(first, last)));
		}

		/// <summary>A range set by an interaction fixes the axis there (an autoscaling axis would take it back).</summary>
		private static void SetRange(ScaleElement scale, Range range)
		{
			AxisBaseElement axis = scale as AxisBaseElement;
			if (axis != null)
			{
				// The axis is fixed before its range is set, so the new range is assigned with the
				// axis already in fixed mode.
				axis.LightWorldAxisMode = AxisMode.Fixed;
			}
			scale.Range = range;
		}

		private void PushHistory(InteractionStackEntry entry)
		{
			// Newest last, so UndoZoomPan takes from the end.
			interactionHistory.Add(entry);
			RaiseEvent(EventInteractionHistoryCountChanged, EventArgs.Empty);
		}

		/// <summary>Gives the scales back the ranges they had before the last zoom or pan.</summary>
		public void UndoZoomPan()
		{
			UndoZoomPan(GraphAction.Programmatic);
		}

		/// <summary>As above, for an undo that the given action caused (the Web Forms graphs' client requests).</summary>
		public void UndoZoomPan(GraphAction action)
		{
			// An empty history raises no events.
			if (interactionHistory.Count == 0)
			{
				return;
			}
			// The last entry is the newest; it is removed before its ranges are restored.
			InteractionStackEntry entry = (InteractionStackEntry)interactionHistory[interactionHistory.Count - 1];
			interactionHistory.RemoveAt(interactionHistory.Count - 1);
			// Ranges go back first, so both events below see the restored scales; the restored
			// axes end up fixed through SetRange.
			Restore(entry);
			RaiseEvent(EventInteractionHistoryCountChanged, EventArgs.Empty);
			RaiseActionEvent(EventZoomPanUndone, new ActionEventArgs(ToAction(action)));
		}

		/// <summary>Gives the scales back the ranges they had before the first zoom or pan, and forgets them all.</summary>
		public void ResetZoomPan()
		{
			ResetZoomPan(GraphAction.Programmatic);
		}

		/// <summary>As above, for a reset that the given action caused.</summary>
		public void ResetZoomPan(GraphAction action)
		{
			if (interactionHistory.Count == 0)
			{
				return;
			}
			// Newest to oldest, so the oldest entry's ranges are written last. Example: ranges A,
			// then B, then C leave entries [A, B]; restoring B then A leaves A.
			for (int i = interactionHistory.Count - 1; i >= 0; i--)
			{
				Restore((InteractionStackEntry)interactionHistory[i]);
			}
			// Cleared only after every entry is restored, so the count notice reports zero.
			interactionHistory.Clear();
			RaiseEvent(EventInteractionHistoryCountChanged, EventArgs.Empty);
			RaiseActionEvent(EventZoomPanReset, new ActionEventArgs(ToAction(action)));
		}

		private void Restore(InteractionStackEntry entry)
		{
			// Each restore is grouped in one update, ended in finally as in ChangeVisibleArea.
			BeginUpdate();
			try
			{
				foreach (InteractionStackEntryItem item in entry.List)
				{
					SetRange(item.ScaleElement, item.Range);
				}
			}
			finally
			{
				EndUpdate();
			}
		}

		#endregion

		public override bool ShouldSerializeValue(object propertyKey)
		{
			// Each branch tests one key against the same default that ResetValue restores below; a
			// key matching none goes to the base class.
			if (propertyKey == PropertyPlotAreaColor)
			{
				return PlotAreaColor != DefaultPlotAreaColor;
			}
			if (propertyKey == PropertyInteractionMode)
			{
				return InteractionMode != DefaultInteractionMode;
			}
			if (propertyKey == PropertyUseColorGenerator)
			{
				// UseColorGenerator defaults to false, so it is written only when true;
				// ZoomAnimation below works the same way.
				return useColorGenerator;
			}
			if (propertyKey == PropertyPlotLineColorGenerator)
			{
				return plotLineColorGenerator != DefaultPlotLineColorGenerator;
			}
			if (propertyKey == PropertyPlotAreaBorder)
			{
				return PlotAreaBorder != DefaultPlotAreaBorder;
			}
			if (propertyKey == PropertyPlotAreaImage)
			{
				return PlotAreaImage != null;
			}
			if (propertyKey == PropertyPlotAreaImageAlignment)
			{
				// Stretch is the alignment default here and in ResetValue; the two literals must
				// stay equal.
				return PlotAreaImageAlignment != ImageAlignment.Stretch;
			}
			if (propertyKey == PropertyInteractionModeDefault)
			{
				return interactionModeDefault != DefaultInteractionModeDefault;
			}
			if (propertyKey == PropertySelectionStyle)
			{
				return selectionStyle != DefaultSelectionStyle;
			}
			if (propertyKey == PropertySelectionColor)
			{
				return selectionColor != DefaultSelectionColor;
			}
			if (propertyKey == PropertyZoomFactor)
			{
				return zoomFactor != DefaultZoomFactor;
			}
			if (propertyKey == PropertyZoomAnimation)
			{
				return zoomAnimation;
			}
			return base.ShouldSerializeValue(propertyKey);
		}

		public override void ResetValue(object propertyKey)
		{
			if (propertyKey == PropertyPlotAreaColor)
			{
				// Resets go through the public setters, so a reset that changes a value raises its
				// change notice like any other assignment.
				PlotAreaColor = DefaultPlotAreaColor;
			}
			else if (propertyKey == PropertyInteractionMode)
			{
				InteractionMode = DefaultInteractionMode;
			}
			else if (propertyKey == PropertyUseColorGenerator)
			{
				UseColorGenerator = false;
			}
			else if (propertyKey == PropertyPlotLineColorGenerator)
			{
				PlotLineColorGenerator = DefaultPlotLineColorGenerator;
			}
			else if (propertyKey == PropertyPlotAreaBorder)
			{
				PlotAreaBorder = DefaultPlotAreaBorder;
			}
			else if (propertyKey == PropertyPlotAreaImage)
			{
				PlotAreaImage = null;
			}
			else if (propertyKey == PropertyPlotAreaImageAlignment)
			{
				PlotAreaImageAlignment = ImageAlignment.Stretch;
			}
			else if (propertyKey == PropertyInteractionModeDefault)
			{
				InteractionModeDefault = DefaultInteractionModeDefault;
			}
			else if (propertyKey == PropertySelectionStyle)
			{
				SelectionStyle = DefaultSelectionStyle;
			}
			else if (propertyKey == PropertySelectionColor)
			{
				SelectionColor = DefaultSelectionColor;
			}
			else if (propertyKey == PropertyZoomFactor)
			{
				ZoomFactor = DefaultZoomFactor;
			}
			else if (propertyKey == PropertyZoomAnimation)
			{
				ZoomAnimation = false;
			}
			else
			{
				base.ResetValue(propertyKey);
			}
		}

		/// <summary>The plots' and cursors' own draw events are raised as the graph's.</summary>
		private void OnPlotsChanged(object sender, CollectionChangeEventArgs e)
		{
			// The change is relayed before the draw events are hooked or unhooked.
			RelayEvent(EventPlotsChanged, this, e);
			ControlElement plot = e.Element as ControlElement;
			if (plot == null)
			{
				return;
			}
			// Only Add and Remove hook or unhook; any other collection action only relays.
			if (e.Action == CollectionChangeAction.Add)
			{
				plot.BeforeDraw += new ControlElementDrawEventHandler(RaiseBeforeDrawPlot);
				plot.AfterDraw += new ControlElementDrawEventHandler(RaiseAfterDrawPlot);
			}
			else if (e.Action == CollectionChangeAction.Remove)
			{
				// A new delegate removes the earlier one because delegates compare equal when
				// their target and method match.
				plot.BeforeDraw -= new ControlElementDrawEventHandler(RaiseBeforeDrawPlot);
				plot.AfterDraw -= new ControlElementDrawEventHandler(RaiseAfterDrawPlot);
			}
		}

		private void OnCursorsChanged(object sender, CollectionChangeEventArgs e)
		{
			// Cursor changes raise no graph event of their own; they only hook or unhook the
			// cursor's draw events.
			ControlElement cursor = e.Element as ControlElement;
			if (cursor == null)
			{
				return;
			}
			if (e.Action == CollectionChangeAction.Add)
			{
				cursor.BeforeDraw += new ControlElementDrawEventHandler(RaiseBeforeDrawCursor);
				cursor.AfterDraw += new ControlElementDrawEventHandler(RaiseAfterDrawCursor);
			}
			else if (e.Action == CollectionChangeAction.Remove)
			{
				cursor.BeforeDraw -= new ControlElementDrawEventHandler(RaiseBeforeDrawCursor);
				cursor.AfterDraw -= new ControlElementDrawEventHandler(RaiseAfterDrawCursor);
			}
		}

		protected void RaiseBeforeDrawPlot(object sender, ControlElementDrawEventArgs e)
		{
			// Each raiser passes the plot or cursor as sender, with its draw arguments, under the
			// graph's matching event key.
			RaiseControlElementDrawEvent(sender, e, EventBeforeDrawPlot);
		}

		protected void RaiseAfterDrawPlot(object sender, ControlElementDrawEventArgs e)
		{
			RaiseControlElementDrawEvent(sender, e, EventAfterDrawPlot);
		}

		protected void RaiseBeforeDrawCursor(object sender, ControlElementDrawEventArgs e)
		{
			RaiseControlElementDrawEvent(sender, e, EventBeforeDrawCursor);
		}

		protected void RaiseAfterDrawCursor(object sender, ControlElementDrawEventArgs e)
		{
			RaiseControlElementDrawEvent(sender, e, EventAfterDrawCursor);
		}
	}
}
