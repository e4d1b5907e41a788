/*
 * Manages an XY graph: it owns four axis strips around the plot area, sizes them and the plot area
 * on each layout, and maps the axes onto the plot area's pixels. The X and Y axis collections keep
 * no list of their own; they store each axis element's two inner axes in the two strips of that
 * direction and read the owning elements back from them. The manager hooks the events of the
 * elements added to its axis, plot, cursor and annotation collections, unhooks them on removal,
 * and relays them under its own event keys. Layout also refills the grid data that the plot area
 * gets through the grid and origin line services. Hit tests check the plot area's elements first
 * and the axis strips after them.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// The manager of an XY graph control (written new: declared nowhere in the tree). Around its plot area it
	/// holds four axis strips (X axes above and below, Y axes left and right) that hold the inner axes of the
	/// graph's axes, lays them out around the plot area, maps the axes onto the plot area's pixels, serves the
	/// plot area the grid and origin lines of the axes, hit-tests the graph's parts and raises the annotations'
	/// draw events.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class XYGraphManager : GraphManager, IGridDataInfoService, IOriginLineInfoService
	{
		/// <summary>
		/// Keys compared only by identity: AddEventHandler and RemoveEventHandler store handlers
		/// under them, and RelayEvent and RaiseControlElementDrawEvent look them up to raise the
		/// matching event.
		/// </summary>
		public static readonly object EventBeforeDrawPointAnnotation = new object();
		public static readonly object EventAfterDrawPointAnnotation = new object();
		public static readonly object EventBeforeDrawRangeAnnotation = new object();
		public static readonly object EventAfterDrawRangeAnnotation = new object();
		public static readonly object EventXAxesChanged = new object();
		public static readonly object EventYAxesChanged = new object();
		public static readonly object EventXAxisRangeChanged = new object();
		public static readonly object EventYAxisRangeChanged = new object();
		public static readonly object EventPlotDataChanged = new object();
		public static readonly object EventCursorsChanged = new object();
		public static readonly object EventAnnotationsChanged = new object();
		public static readonly object EventBeforeCursorMove = new object();
		public static readonly object EventAfterCursorMove = new object();
		public static readonly object EventBeforeDragAnnotationCaption = new object();
		public static readonly object EventAfterDragAnnotationCaption = new object();
		/// <summary>
		/// ShouldSerializeValue and ResetValue compare against this key by reference, and the
		/// property setter passes it to OnPropertyChanged.
		/// </summary>
		public static readonly PropertyKey PropertyDefaultDataOrientation = new PropertyKey("DefaultDataOrientation");

		/// <summary>
		/// Serialization compares against this value, and resetting the property restores it.
		/// </summary>
		private const DataOrientation DefaultDefaultDataOrientation = DataOrientation.DataInRows;
		private DataOrientation defaultDataOrientation = DefaultDefaultDataOrientation;

		/// <summary>
		/// Top and bottom strips hold the inner axes of X axis elements, left and right strips
		/// those of Y axis elements; each is made a child of the control element in the
		/// constructor.
		/// </summary>
		private readonly XAxisManager topAxes = new XAxisManager(XAxisManagerOrientation.Top);
		private readonly XAxisManager bottomAxes = new XAxisManager(XAxisManagerOrientation.Bottom);
		private readonly YAxisManager leftAxes = new YAxisManager(YAxisManagerOrientation.Left);
		private readonly YAxisManager rightAxes = new YAxisManager(YAxisManagerOrientation.Right);
		/// <summary>
		/// These collections store nothing themselves; they read and write the strips' children.
		/// </summary>
		private readonly ControlElementCollection xAxes;
		private readonly ControlElementCollection yAxes;
		/// <summary>
		/// Cleared and refilled by RecalculateGridInfo on every layout; the grid service hands
		/// these same instances out.
		/// </summary>
		private readonly GridDataStore xGridData = new GridDataStore();
		private readonly GridDataStore yGridData = new GridDataStore();

		public XYGraphManager(ControlBroker broker)
			: base(broker)
		{
			// Field initializers have already created the strips, so the axis collections built
			// next can take references to them.
			ControlElement.Children.Add(topAxes);
			ControlElement.Children.Add(bottomAxes);
			ControlElement.Children.Add(leftAxes);
			ControlElement.Children.Add(rightAxes);
			// The flag picks the direction: true pairs the top and bottom strips with X axis
			// elements, false the left and right strips with Y axis elements.
			xAxes = new AxisElementCollection(this, true);
			yAxes = new AxisElementCollection(this, false);
			// Each handler hooks an element's own events when it is added and unhooks them when it
			// is removed, so the relayed events follow the current contents.
			Annotations.CollectionChanged += new CollectionChangeEventHandler(OnAnnotationsChanged);
			xAxes.CollectionChanged += new CollectionChangeEventHandler(OnXAxesChanged);
			yAxes.CollectionChanged += new CollectionChangeEventHandler(OnYAxesChanged);
			Plots.CollectionChanged += new CollectionChangeEventHandler(OnXYPlotsChanged);
			Cursors.CollectionChanged += new CollectionChangeEventHandler(OnXYCursorsChanged);
		}

		/// <summary>The orientation of two-dimensional data plotted without one.</summary>
		public DataOrientation DefaultDataOrientation
		{
			get { return defaultDataOrientation; }
			set
			{
				// The change notification is raised only when the value really changes.
				if (defaultDataOrientation != value)
				{
					defaultDataOrientation = value;
					OnPropertyChanged(PropertyDefaultDataOrientation);
				}
			}
		}

		/// <summary>The number of plots in two-dimensional data: its rows, or its columns.</summary>
		public static int GetLength(Array data, DataOrientation orientation)
		{
			// Dimension 0 counts rows and dimension 1 columns: a [3, 100] array gives 3 plots in
			// rows and 100 in columns. The array needs at least two dimensions, because
			// GetLength(1) throws on a one-dimensional array.
			return data.GetLength(orientation == DataOrientation.DataInRows ? 0 : 1);
		}

		public override bool ShouldSerializeValue(object propertyKey)
		{
			if (propertyKey == PropertyDefaultDataOrientation)
			{
				// The property is serialized only when it differs from the default.
				return defaultDataOrientation != DefaultDefaultDataOrientation;
			}
			return base.ShouldSerializeValue(propertyKey);
		}

		public override void ResetValue(object propertyKey)
		{
			if (propertyKey == PropertyDefaultDataOrientation)
			{
				// Goes through the setter so the property-changed notification fires when the
				// value actually changes.
				DefaultDataOrientation = DefaultDefaultDataOrientation;
			}
			else
			{
				base.ResetValue(propertyKey);
			}
		}

		/// <summary>The part of the graph at a point: the first of cursor, annotation, plot, error band, axes and plot area.</summary>
		public XYGraphHitTestInfo HitTest(int x, int y)
		{
			// The first match wins, so a cursor over a plot reports Cursor. Each Get...At goes
			// through OrEmpty and never returns null, so comparing with Empty is enough.
			if (GetCursorAt(x, y) != ControlElement.Empty)
			{
				return XYGraphHitTestInfo.Cursor;
			}
			if (GetAnnotationAt(x, y) != ControlElement.Empty)
			{
				return XYGraphHitTestInfo.Annotation;
			}
			if (GetPlotAt(x, y) != ControlElement.Empty)
			{
				return XYGraphHitTestInfo.Plot;
			}
			if (GetErrorBandAt(x, y) != ControlElement.Empty)
			{
				return XYGraphHitTestInfo.ErrorBand;
			}
			if (GetXAxisAt(x, y) != ControlElement.Empty)
			{
				return XYGraphHitTestInfo.XAxis;
			}
			if (GetYAxisAt(x, y) != ControlElement.Empty)
			{
				return XYGraphHitTestInfo.YAxis;
			}
			// A point inside the plot area but on no element reports PlotArea; anything else
			// reports None.
			return PlotAreaBounds.Contains(x, y) ? XYGraphHitTestInfo.PlotArea : XYGraphHitTestInfo.None;
		}

		public void DrawOriginLines(ComponentDrawArgsInternal args)
		{
			XYGraphPlotAreaManager.DrawOriginLines(args);
		}

		/// <summary>
		/// Adds the axis elements, not their inner axes, because the collections' enumerators yield
		/// each inner axis's container.
		/// </summary>
		internal override void GetInteractionScales(IList xScales, IList yScales)
		{
			foreach (ControlElement axis in xAxes)
			{
				xScales.Add(axis);
			}
			foreach (ControlElement axis in yAxes)
			{
				yScales.Add(axis);
			}
		}

		/// <summary>Zooms to the rectangle given in the data of the plot's axes.</summary>
		public void ZoomXY(CartesianPlot referencePlot, double xData, double yData, double width, double height)
		{
			// A null plot and a plot that is not an XYPlot both throw the same argument-null
			// exception.
			XYPlot plot = referencePlot as XYPlot;
			if (plot == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("referencePlot");
			}
			// Uses the data domains of the plot's own axes, so the rectangle is read in that
			// plot's units.
			ZoomXY(((ScaleElement)plot.XAxis.Element).DataDomain, ((ScaleElement)plot.YAxis.Element).DataDomain, xData, yData, width, height);
		}

		internal void ZoomXY(Domain xDomain, Domain yDomain, double xData, double yData, double width, double height)
		{
			// Each data edge is mapped to virtual coordinates on its own. Min and Max then order
			// the edges, so a negative width or height, or an axis that maps larger values to
			// smaller coordinates, still gives a proper rectangle. For example, xData 10 and width
			// -4 map 10 and 6, and the smaller result becomes the left edge.
			float left = DataToVirtual(xData, xDomain);
			float right = DataToVirtual(xData + width, xDomain);
			float bottom = DataToVirtual(yData, yDomain);
			float top = DataToVirtual(yData + height, yDomain);
			ZoomXY(RectangleF.FromLTRB(Math.Min(left, right), Math.Min(bottom, top), Math.Max(left, right), Math.Max(bottom, top)));
		}

		#region Collection and element events

		public event CollectionChangeEventHandler XAxesChanged
		{
			add { AddEventHandler(EventXAxesChanged, value); }
			remove { RemoveEventHandler(EventXAxesChanged, value); }
		}

		public event CollectionChangeEventHandler YAxesChanged
		{
			add { AddEventHandler(EventYAxesChanged, value); }
			remove { RemoveEventHandler(EventYAxesChanged, value); }
		}

		public event ControlElementEventHandler XAxisRangeChanged
		{
			add { AddEventHandler(EventXAxisRangeChanged, value); }
			remove { RemoveEventHandler(EventXAxisRangeChanged, value); }
		}

		public event ControlElementEventHandler YAxisRangeChanged
		{
			add { AddEventHandler(EventYAxisRangeChanged, value); }
			remove { RemoveEventHandler(EventYAxisRangeChanged, value); }
		}

		public event ControlElementEventHandler PlotDataChanged
		{
			add { AddEventHandler(EventPlotDataChanged, value); }
			remove { RemoveEventHandler(EventPlotDataChanged, value); }
		}

		public event CollectionChangeEventHandler CursorsChanged
		{
			add { AddEventHandler(EventCursorsChanged, value); }
			remove { RemoveEventHandler(EventCursorsChanged, value); }
		}

		public event CollectionChangeEventHandler AnnotationsChanged
		{
			add { AddEventHandler(EventAnnotationsChanged, value); }
			remove { RemoveEventHandler(EventAnnotationsChanged, value); }
		}

		public event ControlElementCursorMoveEventHandler BeforeCursorMove
		{
			add { AddEventHandler(EventBeforeCursorMove, value); }
			remove { RemoveEventHandler(EventBeforeCursorMove, value); }
		}

		public event ControlElementCursorMoveEventHandler AfterCursorMove
		{
			add { AddEventHandler(EventAfterCursorMove, value); }
			remove { RemoveEventHandler(EventAfterCursorMove, value); }
		}

		public event ControlElementDragAnnotationCaptionEventHandler BeforeDragAnnotationCaption
		{
			add { AddEventHandler(EventBeforeDragAnnotationCaption, value); }
			remove { RemoveEventHandler(EventBeforeDragAnnotationCaption, value); }
		}

		public event ControlElementDragAnnotationCaptionEventHandler AfterDragAnnotationCaption
		{
			add { AddEventHandler(EventAfterDragAnnotationCaption, value); }
			remove { RemoveEventHandler(EventAfterDragAnnotationCaption, value); }
		}

		private void OnXAxesChanged(object sender, CollectionChangeEventArgs e)
		{
			// The range handler is hooked or unhooked before the change is relayed, with the
			// manager itself as the sender.
			HookRangeChanged(e, new ControlElementEventHandler(OnXAxisRangeChanged));
			RelayEvent(EventXAxesChanged, this, e);
		}

		private void OnYAxesChanged(object sender, CollectionChangeEventArgs e)
		{
			HookRangeChanged(e, new ControlElementEventHandler(OnYAxisRangeChanged));
			RelayEvent(EventYAxesChanged, this, e);
		}

		/// <summary>
		/// Elements that are not scales are ignored, and actions other than Add and Remove, such as
		/// Refresh, neither hook nor unhook anything.
		/// </summary>
		private static void HookRangeChanged(CollectionChangeEventArgs e, ControlElementEventHandler handler)
		{
			ScaleElement scale = e.Element as ScaleElement;
			if (scale == null)
			{
				return;
			}
			if (e.Action == CollectionChangeAction.Add)
			{
				scale.RangeChanged += handler;
			}
			else if (e.Action == CollectionChangeAction.Remove)
			{
				// A fresh delegate instance still removes the earlier one, because delegates
				// compare equal when they share a target and a method.
				scale.RangeChanged -= handler;
			}
		}

		private void OnXAxisRangeChanged(object sender, ControlElementEventArgs e)
		{
			// The sender stays the axis whose range changed, not the manager.
			RelayEvent(EventXAxisRangeChanged, sender, e);
		}

		private void OnYAxisRangeChanged(object sender, ControlElementEventArgs e)
		{
			RelayEvent(EventYAxisRangeChanged, sender, e);
		}

		/// <summary>
		/// For plots only each plot's DataChanged is relayed, as PlotDataChanged; no
		/// collection-changed event is raised for plots from here.
		/// </summary>
		private void OnXYPlotsChanged(object sender, CollectionChangeEventArgs e)
		{
			PlotElement plot = e.Element as PlotElement;
			if (plot == null)
			{
				return;
			}
			if (e.Action == CollectionChangeAction.Add)
			{
				plot.DataChanged += new ControlElementEventHandler(OnPlotDataChanged);
			}
			else if (e.Action == CollectionChangeAction.Remove)
			{
				plot.DataChanged -= new ControlElementEventHandler(OnPlotDataChanged);
			}
		}

		private void OnPlotDataChanged(object sender, ControlElementEventArgs e)
		{
			RelayEvent(EventPlotDataChanged, sender, e);
		}

		private void OnXYCursorsChanged(object sender, CollectionChangeEventArgs e)
		{
			// Elements that are not XY cursors get no move hooks, but the change is still relayed.
			XYCursorElement cursor = e.Element as XYCursorElement;
			if (cursor != null)
			{
				if (e.Action == CollectionChangeAction.Add)
				{
					cursor.BeforeMove += new ControlElementCursorMoveEventHandler(OnBeforeCursorMove);
					cursor.AfterMove += new ControlElementCursorMoveEventHandler(OnAfterCursorMove);
				}
				else if (e.Action == CollectionChangeAction.Remove)
				{
					cursor.BeforeMove -= new ControlElementCursorMoveEventHandler(OnBeforeCursorMove);
					cursor.AfterMove -= new ControlElementCursorMoveEventHandler(OnAfterCursorMove);
				}
			}
			RelayEvent(EventCursorsChanged, this, e);
		}

		private void OnBeforeCursorMove(object sender, ControlElementCursorMoveEventArgs e)
		{
			RelayEvent(EventBeforeCursorMove, sender, e);
		}

		private void OnAfterCursorMove(object sender, ControlElementCursorMoveEventArgs e)
		{
			RelayEvent(EventAfterCursorMove, sender, e);
		}

		private void OnBeforeDragAnnotationCaption(object sender, ControlElementDragAnnotationCaptionEventArgs e)
		{
			RelayEvent(EventBeforeDragAnnotationCaption, sender, e);
		}

		private void OnAfterDragAnnotationCaption(object sender, ControlElementDragAnnotationCaptionEventArgs e)
		{
			RelayEvent(EventAfterDragAnnotationCaption, sender, e);
		}

		#endregion

		internal override GraphPlotAreaManager CreatePlotAreaManager()
		{
			// The base class calls this factory; the XYGraphPlotAreaManager property casts its
			// result back.
			return new XYGraphPlotAreaManager(Object);
		}

		internal XYGraphPlotAreaManager XYGraphPlotAreaManager
		{
			// This cast holds only because CreatePlotAreaManager returns an
			// XYGraphPlotAreaManager.
			get { return (XYGraphPlotAreaManager)PlotAreaManager; }
		}

		/// <summary>The axis elements of the graph's X axes; adding one places its inner axes above and below the plot area.</summary>
		public ControlElementCollection XInnerAxisElementCollection
		{
			get { return xAxes; }
		}

		/// <summary>The axis elements of the graph's Y axes; adding one places its inner axes left and right of the plot area.</summary>
		public ControlElementCollection YInnerAxisElementCollection
		{
			get { return yAxes; }
		}

		public event ControlElementDrawEventHandler BeforeDrawPointAnnotation
		{
			add { AddEventHandler(EventBeforeDrawPointAnnotation, value); }
			remove { RemoveEventHandler(EventBeforeDrawPointAnnotation, value); }
		}

		public event ControlElementDrawEventHandler AfterDrawPointAnnotation
		{
			add { AddEventHandler(EventAfterDrawPointAnnotation, value); }
			remove { RemoveEventHandler(EventAfterDrawPointAnnotation, value); }
		}

		public event ControlElementDrawEventHandler BeforeDrawRangeAnnotation
		{
			add { AddEventHandler(EventBeforeDrawRangeAnnotation, value); }
			remove { RemoveEventHandler(EventBeforeDrawRangeAnnotation, value); }
		}

		public event ControlElementDrawEventHandler AfterDrawRangeAnnotation
		{
			add { AddEventHandler(EventAfterDrawRangeAnnotation, value); }
			remove { RemoveEventHandler(EventAfterDrawRangeAnnotation, value); }
		}

		#region Hit tests

		public ControlElement GetXAxisAt(int x, int y)
		{
			// The top strip is checked before the bottom one. A hit on an inner axis is reported
			// as the axis element that owns it.
			return OrEmpty(Hit(topAxes, x, y) ?? Hit(bottomAxes, x, y));
		}

		public ControlElement GetYAxisAt(int x, int y)
		{
			return OrEmpty(Hit(leftAxes, x, y) ?? Hit(rightAxes, x, y));
		}

		public ControlElement GetCursorAt(int x, int y)
		{
			return OrEmpty(XYGraphPlotAreaManager.GetCursorAt(x, y));
		}

		public ControlElement GetAnnotationAt(int x, int y)
		{
			return OrEmpty(XYGraphPlotAreaManager.GetAnnotationAt(x, y));
		}

		public ControlElement GetPlotAt(int x, int y)
		{
			// PlotAreaBounds is passed so the plot area manager tests the point against the
			// current plot rectangle.
			return OrEmpty(XYGraphPlotAreaManager.GetPlotAt(x, y, PlotAreaBounds));
		}

		public ControlElement GetPlotAt(int x, int y, out int index)
		{
			return OrEmpty(XYGraphPlotAreaManager.GetPlotAt(x, y, PlotAreaBounds, out index));
		}

		public ControlElement GetPlotAt(int x, int y, out double xData, out double yData)
		{
			return OrEmpty(XYGraphPlotAreaManager.GetPlotAt(x, y, PlotAreaBounds, out xData, out yData));
		}

		public ControlElement GetPlotAt(int x, int y, out double xData, out double yData, out int index)
		{
			return OrEmpty(XYGraphPlotAreaManager.GetPlotAt(x, y, PlotAreaBounds, out xData, out yData, out index));
		}

		public ControlElement GetErrorBandAt(int x, int y)
		{
			return OrEmpty(XYGraphPlotAreaManager.GetErrorBandAt(x, y, PlotAreaBounds));
		}

		public ControlElement GetErrorBandAt(int x, int y, out int index)
		{
			return OrEmpty(XYGraphPlotAreaManager.GetErrorBandAt(x, y, PlotAreaBounds, out index));
		}

		public ControlElement GetErrorBandAt(int x, int y, out double xErrorData, out double yErrorData)
		{
			return OrEmpty(XYGraphPlotAreaManager.GetErrorBandAt(x, y, PlotAreaBounds, out xErrorData, out yErrorData));
		}

		public ControlElement GetErrorBandAt(int x, int y, out double xErrorData, out double yErrorData, out int index)
		{
			return OrEmpty(XYGraphPlotAreaManager.GetErrorBandAt(x, y, PlotAreaBounds, out xErrorData, out yErrorData, out index));
		}

		private static ControlElement Hit(AxisManager axes, int x, int y)
		{
			// An inner axis is turned into its owning axis element. A null result, Empty, or a hit
			// on the strip itself gives null, so the caller's ?? moves on to the next strip.
			ControlElement hit = axes.GetAxisAt(x, y);
			InnerAxisElement inner = hit as InnerAxisElement;
			if (inner != null)
			{
				return inner.Container;
			}
			return hit == null || hit == ControlElement.Empty || hit == axes ? null : hit;
		}

		private static ControlElement OrEmpty(ControlElement element)
		{
			// Null becomes Empty, so callers only need to compare with Empty.
			return element ?? ControlElement.Empty;
		}

		#endregion

		#region Layout

		/// <summary>
		/// The axis strips take the thickness their inner axes ask for, the plot area what is left; the axes are
		/// then mapped onto the plot area's pixels (Y upward) and the grid lines are worked out.
		/// </summary>
		internal override void LayoutElement(LayoutArgs layoutArgs, Rectangle bounds)
		{
			// Each strip's thickness is the sum of its visible inner axes: heights for the
			// horizontal strips, widths for the vertical ones.
			int top = SetThickness(topAxes, layoutArgs, true);
			int bottom = SetThickness(bottomAxes, layoutArgs, true);
			int left = SetThickness(leftAxes, layoutArgs, false);
			int right = SetThickness(rightAxes, layoutArgs, false);
			// The top and bottom margins get at least half the corner label height of the Y axes,
			// and the left and right margins at least half the widest edge label of the X axes, so
			// end labels centred on the plot area's corners still fit. For example, a corner label
			// 14 pixels high makes the top margin at least 7 even when the top strip is empty.
			int halfLabelHeight = Math.Max(leftAxes.CalculateTextHeightAtCorners(layoutArgs.Graphics), rightAxes.CalculateTextHeightAtCorners(layoutArgs.Graphics)) / 2;
			int halfLabelWidth = Math.Max(topAxes.CalculateLargestEdgeLabelWidth(layoutArgs), bottomAxes.CalculateLargestEdgeLabelWidth(layoutArgs)) / 2;
			top = Math.Max(top, halfLabelHeight);
			bottom = Math.Max(bottom, halfLabelHeight);
			left = Math.Max(left, halfLabelWidth);
			right = Math.Max(right, halfLabelWidth);
			// The Max calls keep the width and height from going negative when the bounds are too
			// small. With a 50-pixel width and 30-pixel margins on each side, the right edge
			// becomes Left + 30 and the width 0.
			Rectangle plotArea = Rectangle.FromLTRB(bounds.Left + left, bounds.Top + top, Math.Max(bounds.Left + left, bounds.Right - right), Math.Max(bounds.Top + top, bounds.Bottom - bottom));

			// The Y strips map from Bottom to Top, so larger data values go upward on screen.
			topAxes.SetDeviceDomain(plotArea.Left, plotArea.Right);
			bottomAxes.SetDeviceDomain(plotArea.Left, plotArea.Right);
			leftAxes.SetDeviceDomain(plotArea.Bottom, plotArea.Top);
			rightAxes.SetDeviceDomain(plotArea.Bottom, plotArea.Top);

			// The strips span only the plot area's width or height, leaving the corners empty. Top
			// and left pass true because outward from the plot area means toward smaller
			// coordinates there.
			PlaceAxes(topAxes, layoutArgs, new Rectangle(plotArea.Left, bounds.Top, plotArea.Width, plotArea.Top - bounds.Top), true, true);
			PlaceAxes(bottomAxes, layoutArgs, new Rectangle(plotArea.Left, plotArea.Bottom, plotArea.Width, bounds.Bottom - plotArea.Bottom), true, false);
			PlaceAxes(leftAxes, layoutArgs, new Rectangle(bounds.Left, plotArea.Top, plotArea.Left - bounds.Left, plotArea.Height), false, true);
			PlaceAxes(rightAxes, layoutArgs, new Rectangle(plotArea.Right, plotArea.Top, bounds.Right - plotArea.Right, plotArea.Height), false, false);

			// The base lays out the plot area with the final rectangle. The grid data is rebuilt
			// after the device domains are set, because it depends on them.
			base.LayoutElement(layoutArgs, plotArea);
			RecalculateGridInfo(layoutArgs.Graphics, plotArea);
		}

		private static int SetThickness(AxisManager axes, LayoutArgs layoutArgs, bool horizontal)
		{
			// SetChildrenThickness must run first: the children's sizes read here, and later in
			// PlaceAxes, come from it. Hidden inner axes add nothing.
			axes.SetChildrenThickness(layoutArgs);
			int thickness = 0;
			foreach (ControlElement child in axes.Children)
			{
				if (child.Visible)
				{
					thickness += horizontal ? child.Bounds.Height : child.Bounds.Width;
				}
			}
			return thickness;
		}

		/// <summary>Stacks the visible inner axes outward from the plot area in the strip.</summary>
		private static void PlaceAxes(AxisManager axes, LayoutArgs layoutArgs, Rectangle strip, bool horizontal, bool outwardIsDecreasing)
		{
			// The strip takes the given rectangle before its children are placed inside it.
			axes.Bounds = strip;
			int offset = 0;
			foreach (ControlElement child in axes.Children)
			{
				if (!child.Visible)
				{
					continue;
				}
				Size size = child.Bounds.Size;
				if (horizontal)
				{
					// In the top strip with Bottom 40, a first axis 20 high lands at y 20 and a
					// second 15 high at y 5. In the bottom strip with Top 200, they land at 200
					// and 220.
					int y = outwardIsDecreasing ? strip.Bottom - offset - size.Height : strip.Top + offset;
					child.Bounds = new Rectangle(strip.Left, y, strip.Width, size.Height);
					offset += size.Height;
				}
				else
				{
					int x = outwardIsDecreasing ? strip.Right - offset - size.Width : strip.Left + offset;
					child.Bounds = new Rectangle(x, strip.Top, size.Width, strip.Height);
					offset += size.Width;
				}
			}
			// The strip is then laid out with its own rectangle, after every child has its final
			// bounds.
			axes.Layout(new LayoutArgs(layoutArgs.Graphics, strip));
		}

		#endregion

		#region Grid and origin line services

		GridDataStore IGridDataInfoService.GetXData()
		{
			// Returns the stored instance; its contents reflect the most recent layout or
			// recalculation.
			return xGridData;
		}

		GridDataStore IGridDataInfoService.GetYData()
		{
			return yGridData;
		}

		void IGridDataInfoService.RecalculateGridInfo(Graphics graphics, Rectangle bounds)
		{
			RecalculateGridInfo(graphics, bounds);
		}

		private void RecalculateGridInfo(Graphics graphics, Rectangle bounds)
		{
			// Both strips of a direction write into one shared store, the top or left strip first,
			// so the stores must be cleared before refilling.
			xGridData.Clear();
			yGridData.Clear();
			topAxes.UpdateGridInfo(xGridData);
			bottomAxes.UpdateGridInfo(xGridData);
			leftAxes.UpdateGridInfo(yGridData);
			rightAxes.UpdateGridInfo(yGridData);
		}

		OriginLineDrawingInfo[] IOriginLineInfoService.GetXOriginLineInfo()
		{
			return Concat(topAxes.GetOriginLineDrawingInfo(), bottomAxes.GetOriginLineDrawingInfo());
		}

		OriginLineDrawingInfo[] IOriginLineInfoService.GetYOriginLineInfo()
		{
			return Concat(leftAxes.GetOriginLineDrawingInfo(), rightAxes.GetOriginLineDrawingInfo());
		}

		private static OriginLineDrawingInfo[] Concat(OriginLineDrawingInfo[] first, OriginLineDrawingInfo[] second)
		{
			// The result holds the first array's entries, then the second's; both arrays must be
			// non-null.
			OriginLineDrawingInfo[] all = new OriginLineDrawingInfo[first.Length + second.Length];
			first.CopyTo(all, 0);
			second.CopyTo(all, first.Length);
			return all;
		}

		public override object GetService(Type serviceType)
		{
			// The manager itself implements both services; any other service type goes to the base
			// class.
			if (serviceType == typeof(IGridDataInfoService) || serviceType == typeof(IOriginLineInfoService))
			{
				return this;
			}
			return base.GetService(serviceType);
		}

		#endregion

		#region Annotation draw events

		private void OnAnnotationsChanged(object sender, CollectionChangeEventArgs e)
		{
			// Elements that are not XY annotations get no hooks, but the change is still relayed.
			XYAnnotationElement annotation = e.Element as XYAnnotationElement;
			if (annotation == null)
			{
				RelayEvent(EventAnnotationsChanged, this, e);
				return;
			}
			if (e.Action == CollectionChangeAction.Add)
			{
				// Draw events are routed by subtype, while caption drag events are hooked for
				// every XY annotation.
				AddAnnotationDrawEventHandlers(annotation);
				annotation.BeforeDragCaption += new ControlElementDragAnnotationCaptionEventHandler(OnBeforeDragAnnotationCaption);
				annotation.AfterDragCaption += new ControlElementDragAnnotationCaptionEventHandler(OnAfterDragAnnotationCaption);
			}
			else if (e.Action == CollectionChangeAction.Remove)
			{
				RemoveAnnotationDrawEventHandlers(annotation);
				annotation.BeforeDragCaption -= new ControlElementDragAnnotationCaptionEventHandler(OnBeforeDragAnnotationCaption);
				annotation.AfterDragCaption -= new ControlElementDragAnnotationCaptionEventHandler(OnAfterDragAnnotationCaption);
			}
			RelayEvent(EventAnnotationsChanged, this, e);
		}

		/// <summary>
		/// Virtual so a subclass can route more annotation types, but adding and removing must stay
		/// symmetric. Point annotations are checked first; any other subtype gets no draw hooks.
		/// </summary>
		internal virtual void AddAnnotationDrawEventHandlers(XYAnnotationElement annotation)
		{
			if (annotation is XYPointAnnotationElement)
			{
				// Each method group becomes a new delegate, and the matching removal still
				// succeeds because delegate equality compares target and method.
				annotation.BeforeDraw += RaiseBeforeDrawPointAnnotation;
				annotation.AfterDraw += RaiseAfterDrawPointAnnotation;
			}
			else if (annotation is XYRangeAnnotationElement)
			{
				annotation.BeforeDraw += RaiseBeforeDrawRangeAnnotation;
				annotation.AfterDraw += RaiseAfterDrawRangeAnnotation;
			}
		}

		internal virtual void RemoveAnnotationDrawEventHandlers(XYAnnotationElement annotation)
		{
			if (annotation is XYPointAnnotationElement)
			{
				annotation.BeforeDraw -= RaiseBeforeDrawPointAnnotation;
				annotation.AfterDraw -= RaiseAfterDrawPointAnnotation;
			}
			else if (annotation is XYRangeAnnotationElement)
			{
				annotation.BeforeDraw -= RaiseBeforeDrawRangeAnnotation;
				annotation.AfterDraw -= RaiseAfterDrawRangeAnnotation;
			}
		}

		protected void RaiseBeforeDrawPointAnnotation(object sender, ControlElementDrawEventArgs e)
		{
			// The annotation stays the sender; only the key decides which public event is raised.
			RaiseControlElementDrawEvent(sender, e, EventBeforeDrawPointAnnotation);
		}

		protected void RaiseAfterDrawPointAnnotation(object sender, ControlElementDrawEventArgs e)
		{
			RaiseControlElementDrawEvent(sender, e, EventAfterDrawPointAnnotation);
		}

		protected void RaiseBeforeDrawRangeAnnotation(object sender, ControlElementDrawEventArgs e)
		{
			RaiseControlElementDrawEvent(sender, e, EventBeforeDrawRangeAnnotation);
		}

		protected void RaiseAfterDrawRangeAnnotation(object sender, ControlElementDrawEventArgs e)
		{
			RaiseControlElementDrawEvent(sender, e, EventAfterDrawRangeAnnotation);
		}

		#endregion

		/// <summary>
		/// The graph's X or Y axis elements: each axis element's two inner axes go into the two strips of its
		/// direction at the same index, like ColorScaleInnerAxisElementCollection does for color scales.
		/// </summary>
		private sealed class AxisElementCollection : ControlElementCollection
		{
			/// <summary>
			/// Invariant: both strips hold the same number of children, and index i in each comes
			/// from the same axis element; every change here updates both strips before raising its
			/// event.
			/// </summary>
			private readonly AxisManager first;
			private readonly AxisManager second;
			private readonly bool isX;

			public AxisElementCollection(XYGraphManager manager, bool isX)
			{
				this.isX = isX;
				first = isX ? (AxisManager)manager.topAxes : manager.leftAxes;
				second = isX ? (AxisManager)manager.bottomAxes : manager.rightAxes;
			}

			private InnerAxisElement FirstInner(ControlElement axis)
			{
				// The casts throw if the element is of the wrong kind, so Add, Insert and the
				// setter validate before calling these.
				return isX ? (InnerAxisElement)((XAxisElement)axis).InnerAxisTop : ((YAxisElement)axis).InnerAxisLeft;
			}

			private InnerAxisElement SecondInner(ControlElement axis)
			{
				return isX ? (InnerAxisElement)((XAxisElement)axis).InnerAxisBottom : ((YAxisElement)axis).InnerAxisRight;
			}

			public override ControlElement this[int index]
			{
				// The element is recovered as the container of its inner axis in the second strip.
				get { return ((InnerAxisElement)second.Children[index]).Container; }
				set
				{
					// Assigning the same element does nothing. A replacement raises Remove for the
					// old element and then Add for the new one, so the manager unhooks the old
					// element's events and hooks the new one's.
					ControlElement old = this[index];
					if (old != value)
					{
						ValidateArgs(value);
						first.Children[index] = FirstInner(value);
						second.Children[index] = SecondInner(value);
						OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Remove, old));
						OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Add, value));
					}
				}
			}

			public override int Count
			{
				// Count is taken from the second strip, which by the invariant equals the first
				// strip's count.
				get { return second.Children.Count; }
			}

			protected override void ValidateArgs(ControlElement item)
			{
				base.ValidateArgs(item);
				// An X collection accepts only X axis elements and a Y collection only Y axis
				// elements.
				if (isX ? !(item is XAxisElement) : !(item is YAxisElement))
				{
					throw ExceptionBuilderBase.InvalidArgument("item", "The element is not an axis element of this direction.");
				}
			}

			public override int Add(ControlElement item)
			{
				// Validation runs before either strip is touched, so a rejected element leaves
				// both strips unchanged; the returned index is the second strip's.
				ValidateArgs(item);
				first.Children.Add(FirstInner(item));
				int index = second.Children.Add(SecondInner(item));
				OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Add, item));
				return index;
			}

			public override void Insert(int index, ControlElement item)
			{
				ValidateArgs(item);
				first.Children.Insert(index, FirstInner(item));
				second.Children.Insert(index, SecondInner(item));
				OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Add, item));
			}

			public override void RemoveAt(int index)
			{
				// The element is read before removal so the Remove event can carry it.
				ControlElement item = this[index];
				first.Children.RemoveAt(index);
				second.Children.RemoveAt(index);
				OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Remove, item));
			}

			public override bool Contains(ControlElement item)
			{
				return IndexOf(item) >= 0;
			}

			public override int IndexOf(ControlElement item)
			{
				// A linear scan over the containers compared with ==; -1 means not found.
				for (int i = 0; i < Count; i++)
				{
					if (this[i] == item)
					{
						return i;
					}
				}
				return -1;
			}

			public override void CopyTo(ControlElement[] array, int index)
			{
				// Writes Count elements into the array, starting at the given index.
				for (int i = 0; i < Count; i++)
				{
					array[index + i] = this[i];
				}
			}

			public override IEnumerator GetEnumerator()
			{
				// The enumerator walks a snapshot, so changing the collection during a foreach
				// does not affect the enumeration.
				ArrayList axes = new ArrayList(Count);
				for (int i = 0; i < Count; i++)
				{
					axes.Add(this[i]);
				}
				return axes.GetEnumerator();
			}

			public override IEnumerator GetObjectEnumerator()
			{
				ArrayList objects = new ArrayList(Count);
				for (int i = 0; i < Count; i++)
				{
					// Collects each axis element's Object into a snapshot, in index order.
					objects.Add(this[i].Object);
				}
				return objects.GetEnumerator();
			}
		}
	}
}
