/*
 * Lays out and draws one side of a horizontal axis by working through the XAxisElement it is
 * given. Before it measures or lays out, it sets that element's Orientation to this side's
 * Alignment, then hands off to the element for preferred size, division data and edge label
 * widths. Visibility comes only from the axis's Visible and Position. The other overrides turn the
 * side into geometry: the baseline rectangle, the tick start and end points, the label corner and
 * the caption strip, with the top side mirrored against the bottom.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// The top or bottom side of an X-axis: lays out and draws the ticks, labels, baseline and caption of the
	/// axis on that side of the plot area (written new: declared nowhere in the tree; the horizontal counterpart
	/// of YInnerAxisElement, with the members XAxisElement and the scales call).
	/// </summary>
	internal class XInnerAxisElement : InnerAxisElement
	{
		private const int LineWidth = 1;
		private const XAxisPosition DefaultAlignment = XAxisPosition.Bottom;
		/// <summary>
		/// CreateClone builds the clone on this null element with the default Bottom alignment;
		/// CopyTo then replaces the alignment with this side's.
		/// </summary>
		protected static readonly XAxisElement DefaultAxisElement = null;

		private XAxisPosition alignment;

		public XInnerAxisElement(object obj, XAxisElement axisElement, XAxisPosition alignment, bool isAxisElementEventListener)
			: base(obj, axisElement, isAxisElementEventListener)
		{
			this.alignment = alignment;
		}

		public XAxisElement XContainer
		{
			get { return AxisElement as XAxisElement; }
		}

		public XAxisPosition Alignment
		{
			get { return alignment; }
		}

		[Category("Misc.")]
		[Description("If it is true, the axis is visible, otherwise it's invisible.")]
		public override bool Visible
		{
			get
			{
				// Only the axis decides: this side shows when the axis is visible and placed on this side or on both.
				if (XContainer.Visible)
				{
					if (XContainer.Position == Alignment || XContainer.Position == XAxisPosition.TopBottom)
					{
						return true;
					}
				}
				return false;
			}
			// Assignments are ignored, because the getter reads only the axis's Visible and
			// Position.
			set { }
		}

		protected override XYAxisType AxisType
		{
			get { return XYAxisType.X; }
		}

		protected override bool LabelExpandsLeftwards
		{
			get { return false; }
		}

		/// <summary>The width of the widest label at the ends of the axis, or 0 while the axis is hidden.</summary>
		public int CalculateLargestEdgeLabelWidth(LayoutArgs layoutArgs)
		{
			if (XContainer.Visible)
			{
				// The axis measures labels for whatever side its Orientation names, so it must
				// point at this side before measuring.
				XContainer.Orientation = Alignment;
				return XContainer.CalculateLargestEdgeLabelWidth(layoutArgs);
			}
			return 0;
		}

		protected override void SetCaptionElementOrientation()
		{
			using (GenericScope.CreateEventLockScope(XContainer.CaptionElement.Events))
			{
				XContainer.CaptionElement.Position = Alignment == XAxisPosition.Top ? CaptionPosition.Top : CaptionPosition.Bottom;
			}
		}

		private void InitializeCaptionElement(LayoutArgs layoutArgs)
		{
			XContainer.Orientation = Alignment;
			SetCaptionElementOrientation();
			using (GenericScope.CreateEventLockScope(XContainer.Events))
			{
				XContainer.CaptionElement.Font = XContainer.CaptionFont;
				// The default size stays unless the caption belongs on this side; with
				// CaptionPosition Top and this side Bottom, the default is what reaches
				// CaptionDimensions.
				CaptionSize = DefaultCaptionSize;
				if (XContainer.CaptionPosition == Alignment || XContainer.CaptionPosition == XAxisPosition.TopBottom)
				{
					CaptionSize = XContainer.CaptionElement.GetPreferredSize(layoutArgs);
				}
			}
			XContainer.CaptionDimensions = CaptionSize;
		}

		internal override Size CalculatePreferredSize(LayoutArgs layoutArgs)
		{
			// The caption is measured first so that the axis's preferred size includes the
			// CaptionDimensions just set for this side.
			InitializeCaptionElement(layoutArgs);
			return XContainer.GetPreferredSize(layoutArgs);
		}

		internal override void Layout(LayoutArgs layoutArgs)
		{
			XContainer.Orientation = Alignment;
			XContainer.CalculateDivisionData(layoutArgs, IsLayingOut);
		}

		protected override bool ShouldDrawCaption()
		{
			return (XContainer.CaptionPosition == Alignment || XContainer.CaptionPosition == XAxisPosition.TopBottom) &&
				XContainer.CaptionVisible && XContainer.Caption.Length != 0;
		}

		protected override Rectangle CalculateCaptionBounds(Graphics graphics, Rectangle completeAxisBounds)
		{
			switch (Alignment)
			{
				case XAxisPosition.Top:
					return new Rectangle(completeAxisBounds.Location, new Size(completeAxisBounds.Width, CaptionSize.Height));
				case XAxisPosition.Bottom:
					// On the bottom side the caption takes the lowest strip of the bounds,
					// CaptionSize.Height tall, so it sits farthest from the plot.
					return new Rectangle(completeAxisBounds.X, completeAxisBounds.Bottom - CaptionSize.Height, completeAxisBounds.Width, CaptionSize.Height);
				default:
					return Rectangle.Empty;
			}
		}

		protected override RectangleF GetBaseLineRectangle(Rectangle bounds)
		{
			// Device X grows rightward: a non-inverted axis starts its baseline at DeviceDomain.Start. LineWidth makes
			// the last pixel inclusive.
			float x = XContainer.Inverted ? (float)XContainer.DeviceDomain.End : (float)XContainer.DeviceDomain.Start;
			// With a non-inverted DeviceDomain of Start 10, End 110 and Delta 100, x is 10 and
			// width is 101.
			float width = (XContainer.Inverted ? -(float)XContainer.DeviceDomain.Delta : (float)XContainer.DeviceDomain.Delta) + LineWidth;
			float height = Container.BaseLineWidth;
			switch (Alignment)
			{
				case XAxisPosition.Top:
					// On top the baseline sits against the plot, inside the 1-pixel line at the bottom edge.
					return new RectangleF(x, bounds.Bottom - LineWidth - height, width, height);
				case XAxisPosition.Bottom:
					return new RectangleF(x, bounds.Top, width, height);
				default:
					return RectangleF.Empty;
			}
		}

		public override void CalculateTickStartEndCoordinates(
			bool tickVisible,
			float tickStart,
			float tickLength,
			Rectangle bounds,
			out PointF tickStartScreenCoordinate,
			out PointF tickEndScreenCoordinate)
		{
			tickStartScreenCoordinate = PointF.Empty;
			tickEndScreenCoordinate = PointF.Empty;
			float y;
			switch (Alignment)
			{
				case XAxisPosition.Top:
					// Ticks start just above the 1-pixel bottom edge and, if the baseline shows,
					// above it too: with Bottom 40 and a baseline 2 wide, y is 37.
					y = bounds.Bottom - LineWidth;
					if (Container.BaseLineVisible)
					{
						y -= Container.BaseLineWidth;
					}
					tickStartScreenCoordinate = new PointF(tickStart, y);
					// A hidden tick ends where it starts, so the label is still placed from the
					// tick's start point.
					tickEndScreenCoordinate = tickVisible ? TickHelper.CalculateEndScreenCoordinateXTop(tickStartScreenCoordinate, tickLength) : tickStartScreenCoordinate;
					break;
				case XAxisPosition.Bottom:
					// On the bottom side ticks start at the top edge, pushed down past the
					// baseline when it is visible.
					y = bounds.Top;
					if (Container.BaseLineVisible)
					{
						y += Container.BaseLineWidth;
					}
					tickStartScreenCoordinate = new PointF(tickStart, y);
					tickEndScreenCoordinate = tickVisible ? TickHelper.CalculateEndScreenCoordinateXBottom(tickStartScreenCoordinate, tickLength) : tickStartScreenCoordinate;
					break;
			}
		}

		protected override PointF CalculateLabelTopLeftCoordinate(AxisDrawingInfo drawingInfo, PointF tickEndScreenCoordinate)
		{
			float labelValue = (float)drawingInfo.LabelStart;
			switch (Alignment)
			{
				case XAxisPosition.Top:
					// A top label ends 1 pixel above the tick end, so its top is lifted by its own
					// height plus that gap. A bottom label starts 1 pixel below the tick end.
					return new PointF(labelValue, tickEndScreenCoordinate.Y - drawingInfo.LabelSize.Height - 1);
				case XAxisPosition.Bottom:
					return new PointF(labelValue, tickEndScreenCoordinate.Y + 1);
				default:
					return PointF.Empty;
			}
		}

		protected override ControlElement CreateClone()
		{
			return new XInnerAxisElement(null, DefaultAxisElement, DefaultAlignment, true);
		}

		protected override void CopyTo(ControlElement clone)
		{
			base.CopyTo(clone);
			XInnerAxisElement inner = clone as XInnerAxisElement;
			// The clone was made with the default Bottom alignment, so it has to take this side's
			// alignment here.
			inner.alignment = alignment;
		}
	}
}
