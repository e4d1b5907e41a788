/*
 * Extends the XY graph manager with four color-scale strips placed around the axes and plot area.
 * The constructor adds the four strip managers to the control element's children and wraps them in
 * one collection. That collection's change handler hooks each added scale's RangeChanged and
 * relays both kinds of change to listeners. The hit tests pass the point and PlotAreaBounds to the
 * intensity plot area manager and turn a null answer into ControlElement.Empty. Layout reserves
 * the strips' thickness at the control's edges before the base layout runs, then lines the strips
 * up with the resulting plot area.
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
	/// The manager of an intensity graph control (written new: declared nowhere in the tree): an XY graph whose
	/// plot area draws intensity plots, with four strips of color scales (above, below, left and right) outside its
	/// axes; it finds the intensity plots, axes and color scales at a point and relays the color scales' changes.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class IntensityGraphManager : XYGraphManager
	{
		/// <summary>
		/// Keys for AddEventHandler and RelayEvent; handlers are found by the identity of these
		/// objects, not by any value.
		/// </summary>
		public static readonly object EventColorScalesChanged = new object();
		public static readonly object EventColorScaleRangeChanged = new object();

		/// <summary>
		/// Each strip manager is fixed to one position; GetColorScaleAt compares this position with
		/// the position of each scale's container.
		/// </summary>
		private readonly ColorScaleManager topScales = new ColorScaleManager(ColorScalePosition.Top);
		private readonly ColorScaleManager bottomScales = new ColorScaleManager(ColorScalePosition.Bottom);
		private readonly ColorScaleManager leftScales = new ColorScaleManager(ColorScalePosition.Left);
		private readonly ColorScaleManager rightScales = new ColorScaleManager(ColorScalePosition.Right);
		private readonly ColorScaleInnerAxisElementCollection colorScales;

		public IntensityGraphManager(ControlBroker broker)
			: base(broker)
		{
			// The strips join the element tree as children; the collection built next wraps these
			// same four managers.
			ControlElement.Children.Add(topScales);
			ControlElement.Children.Add(bottomScales);
			ControlElement.Children.Add(leftScales);
			ControlElement.Children.Add(rightScales);
			colorScales = new ColorScaleInnerAxisElementCollection(topScales, bottomScales, leftScales, rightScales);
			colorScales.CollectionChanged += new CollectionChangeEventHandler(OnColorScalesChanged);
		}

		internal override GraphPlotAreaManager CreatePlotAreaManager()
		{
			return new IntensityGraphPlotAreaManager(Object);
		}

		internal IntensityGraphPlotAreaManager IntensityGraphPlotAreaManager
		{
			// The cast relies on PlotAreaManager being the object returned by
			// CreatePlotAreaManager.
			get { return (IntensityGraphPlotAreaManager)PlotAreaManager; }
		}

		/// <summary>The color scale elements of the graph; each stands in the strip of its position.</summary>
		public ControlElementCollection ColorScaleInnerAxisElementCollection
		{
			get { return colorScales; }
		}

		public new IntensityGraphInteractionModes InteractionMode
		{
			get { return (IntensityGraphInteractionModes)base.InteractionMode; }
			// The value is stored as the base enum, so the two enums must share numeric values for
			// the round trip to hold.
			set { base.InteractionMode = (GraphInteractionModes)value; }
		}

		public event CollectionChangeEventHandler ColorScalesChanged
		{
			add { AddEventHandler(EventColorScalesChanged, value); }
			remove { RemoveEventHandler(EventColorScalesChanged, value); }
		}

		public event ControlElementEventHandler ColorScaleRangeChanged
		{
			add { AddEventHandler(EventColorScaleRangeChanged, value); }
			remove { RemoveEventHandler(EventColorScaleRangeChanged, value); }
		}

		/// <summary>
		/// Add subscribes and Remove unsubscribes; other actions change no subscription. An element
		/// that is not a ScaleElement is still relayed. Unsubscribing with a new delegate works
		/// because delegates compare equal by target and method.
		/// </summary>
		private void OnColorScalesChanged(object sender, CollectionChangeEventArgs e)
		{
			ScaleElement scale = e.Element as ScaleElement;
			if (scale != null)
			{
				if (e.Action == CollectionChangeAction.Add)
				{
					scale.RangeChanged += new ControlElementEventHandler(OnColorScaleRangeChanged);
				}
				else if (e.Action == CollectionChangeAction.Remove)
				{
					scale.RangeChanged -= new ControlElementEventHandler(OnColorScaleRangeChanged);
				}
			}
			RelayEvent(EventColorScalesChanged, this, e);
		}

		private void OnColorScaleRangeChanged(object sender, ControlElementEventArgs e)
		{
			// Unlike ColorScalesChanged, the sender passed on is the scale itself, not this
			// manager.
			RelayEvent(EventColorScaleRangeChanged, sender, e);
		}

		#region Hit tests

		public ControlElement GetIntensityPlotAt(int x, int y)
		{
			// Turning null into Empty lets callers, such as IntensityGraphHitTest, compare the
			// result against ControlElement.Empty.
			return OrEmpty(IntensityGraphPlotAreaManager.GetIntensityPlotAt(x, y, PlotAreaBounds));
		}

		public ControlElement GetIntensityPlotAt(int x, int y, out int xIndex, out int yIndex)
		{
			return OrEmpty(IntensityGraphPlotAreaManager.GetIntensityPlotAt(x, y, PlotAreaBounds, out xIndex, out yIndex));
		}

		public ControlElement GetIntensityPlotAt(int x, int y, out double xData, out double yData, out double zData)
		{
			return OrEmpty(IntensityGraphPlotAreaManager.GetIntensityPlotAt(x, y, PlotAreaBounds, out xData, out yData, out zData));
		}

		public ControlElement GetIntensityPlotAt(int x, int y, out double xData, out double yData, out double zData, out int xIndex, out int yIndex)
		{
			return OrEmpty(IntensityGraphPlotAreaManager.GetIntensityPlotAt(x, y, PlotAreaBounds, out xData, out yData, out zData, out xIndex, out yIndex));
		}

		public ControlElement GetIntensityPlotAtForToolTip(int x, int y, out double xData, out double yData, out double zData)
		{
			return OrEmpty(IntensityGraphPlotAreaManager.GetIntensityPlotAtForToolTip(x, y, PlotAreaBounds, out xData, out yData, out zData));
		}

		/// <summary>The color scale element whose strip holds the point, or ControlElement.Empty.</summary>
		public ControlElement GetColorScaleAt(int x, int y)
		{
			// Strips are searched top, bottom, left, right and the first visible match wins; a
			// scale whose container's position differs from its strip is skipped.
			foreach (ColorScaleManager scales in new ColorScaleManager[] { topScales, bottomScales, leftScales, rightScales })
			{
				foreach (ColorScaleInnerAxisElement inner in scales.Children)
				{
					if (inner.Visible && inner.ColorScaleContainer.Position == scales.Position && inner.Bounds.Contains(x, y))
					{
						return inner.ColorScaleContainer;
					}
				}
			}
			return ControlElement.Empty;
		}

		/// <summary>The part of the graph at a point: the first of cursor, annotation, plot, axes, color scale and plot area.</summary>
		public IntensityGraphHitTestInfo IntensityGraphHitTest(int x, int y)
		{
			// The order of the checks sets the priority: a point over both a cursor and a plot
			// reports Cursor.
			if (GetCursorAt(x, y) != ControlElement.Empty)
			{
				return IntensityGraphHitTestInfo.Cursor;
			}
			if (GetAnnotationAt(x, y) != ControlElement.Empty)
			{
				return IntensityGraphHitTestInfo.PlotAreaAnnotation;
			}
			if (GetIntensityPlotAt(x, y) != ControlElement.Empty)
			{
				return IntensityGraphHitTestInfo.Plot;
			}
			if (GetXAxisAt(x, y) != ControlElement.Empty)
			{
				return IntensityGraphHitTestInfo.XAxis;
			}
			if (GetYAxisAt(x, y) != ControlElement.Empty)
			{
				return IntensityGraphHitTestInfo.YAxis;
			}
			if (GetColorScaleAt(x, y) != ControlElement.Empty)
			{
				return IntensityGraphHitTestInfo.ColorScale;
			}
			return PlotAreaBounds.Contains(x, y) ? IntensityGraphHitTestInfo.PlotArea : IntensityGraphHitTestInfo.None;
		}

		private static ControlElement OrEmpty(ControlElement element)
		{
			return element ?? ControlElement.Empty;
		}

		#endregion

		/// <summary>Zooms to the rectangle given in the data of the plot's axes.</summary>
		public void ZoomXY(IntensityPlot referencePlot, double xData, double yData, double width, double height)
		{
			// Both axes of referencePlot must have ScaleElement elements, or the cast throws.
			ZoomXY(((ScaleElement)referencePlot.XAxis.Element).DataDomain, ((ScaleElement)referencePlot.YAxis.Element).DataDomain, xData, yData, width, height);
		}

		/// <summary>
		/// The color scale strips take their preferred thickness at the edges of the control, the axes and the plot
		/// area what is left; the scales then run along the plot area.
		/// </summary>
		internal override void LayoutElement(LayoutArgs layoutArgs, Rectangle bounds)
		{
			// Top and bottom strips take a height, left and right strips a width.
			int top = topScales.GetPreferredSize(layoutArgs).Height;
			int bottom = bottomScales.GetPreferredSize(layoutArgs).Height;
			int left = leftScales.GetPreferredSize(layoutArgs).Width;
			int right = rightScales.GetPreferredSize(layoutArgs).Width;
			// Math.Max keeps the inner rectangle from inverting. Example: with bounds 100 wide and
			// left and right strips of 60 each, the right edge becomes max(60, 40) = 60, so the
			// width is 0.
			Rectangle inner = Rectangle.FromLTRB(bounds.Left + left, bounds.Top + top, Math.Max(bounds.Left + left, bounds.Right - right), Math.Max(bounds.Top + top, bounds.Bottom - bottom));
			base.LayoutElement(layoutArgs, inner);

			Rectangle area = PlotAreaBounds;
			// Only the right and bottom strips get device domains here, taken from the plot area
			// that the base layout has just computed.
			rightScales.SetVerticalColorScaleDeviceDomain(area.Top, area.Bottom);
			bottomScales.SetHorizontalColorScaleDeviceDomain(layoutArgs, area.Left, area.Right);
			// Top and bottom strips span the plot area's width, left and right its height; the
			// bottom and right strips start at the inner rectangle's far edges.
			PlaceScales(topScales, layoutArgs, new Rectangle(area.Left, bounds.Top, area.Width, top));
			PlaceScales(bottomScales, layoutArgs, new Rectangle(area.Left, inner.Bottom, area.Width, bottom));
			PlaceScales(leftScales, layoutArgs, new Rectangle(bounds.Left, area.Top, left, area.Height));
			PlaceScales(rightScales, layoutArgs, new Rectangle(inner.Right, area.Top, right, area.Height));
		}

		private static void PlaceScales(ColorScaleManager scales, LayoutArgs layoutArgs, Rectangle strip)
		{
			// Bounds is set first, and the strip is then laid out with its own rectangle in place
			// of the caller's.
			scales.Bounds = strip;
			scales.Layout(new LayoutArgs(layoutArgs.Graphics, strip));
		}
	}
}
