using System;
using System.Collections.Generic;

using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using NationalInstruments.Restricted;
using Drawing2DLineCap = System.Drawing.Drawing2D.LineCap;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// YInnerAxisElement is an innerAxis element to represent Y axis
	/// </summary>
	internal class YInnerAxisElement : InnerAxisElement
	{
        private const int LineWidth = 1;
		private const int DefaultJoinStyle = 1;
		private const YAxisPosition DefaultAlignment = YAxisPosition.Left;
		protected static readonly YAxisElement DefaultAxisElement = null;

		private YAxisPosition alignment;

		/// <summary>
		/// Create a YInnerAxisElement
		/// </summary>
		/// <param name="obj">component</param>
		/// <param name="axisElement"></param>
		/// <param name="alignment"></param>
		/// <param name="isAxisElementEventListener"></param>
		public YInnerAxisElement(object obj, YAxisElement axisElement, YAxisPosition alignment, bool isAxisElementEventListener)
			: base(obj, axisElement, isAxisElementEventListener)
		{
			this.alignment = alignment;
		}

		public YAxisElement YContainer
		{
			get
			{
				return AxisElement as YAxisElement;
			}
		}

		/// <summary>
		/// The YAxisElement need to know this YInnerAxisElement's position
		/// </summary>
		public YAxisPosition Alignment
		{
			get
			{
				return this.alignment;
			}
		}
		
		[CategoryAttribute("Misc.")]
		[DescriptionAttribute("If it is true, the axis is visible, otherwise it's invisible.")]
		public override bool Visible
		{
			get 
			{
				//only the YAxisElement decides whether the InnerAxisElement is visible or not
				if (YContainer.Visible)
				{
					// Visible only when the axis is visible and its position matches this side, or
					// the axis is shown on both sides. The setter is ignored.
					if ((YContainer.Position == this.Alignment) || (YContainer.Position == YAxisPosition.LeftRight))
						return true; 
				}
				return false;
			}
			set{}
		}

		/// <summary>
		/// The type of the axis
		/// </summary>
		protected override XYAxisType AxisType
		{
			get { return XYAxisType.Y; }
		}

		protected override bool LabelExpandsLeftwards
		{
			get
			{
				return (this.Alignment & YAxisPosition.Left) == YAxisPosition.Left;
			}
		}

		/// <summary>
		/// This method will do a trial calculation of major divisions to find the
		/// label at the end of the axis. This calculation is make in real graph coordinates.
		/// </summary>
		public int CalculateTextHeightAtCorners(Graphics graphics)
		{
			if (YContainer.Visible)
				return YContainer.CalculateTextHeightAtCorners(graphics);
			return 0;
		}
		protected override void SetCaptionElementOrientation()
		{
			// Caption events are locked so that setting position and orientation during layout
			// raises no change notifications.
			using (GenericScope.CreateEventLockScope(YContainer.CaptionElement.Events))
			{
				switch (this.Alignment)
				{
					case YAxisPosition.Left:
						YContainer.CaptionElement.Position = CaptionPosition.Left;
						YContainer.CaptionElement.CaptionVerticalOrientation = YContainer.LeftCaptionOrientation;
						break;

					case YAxisPosition.Right:
						YContainer.CaptionElement.Position = CaptionPosition.Right;
						YContainer.CaptionElement.CaptionVerticalOrientation = YContainer.RightCaptionOrientation;
						break;
				}
			}
		}

		private void InitializeCaptionElement(LayoutArgs layoutArgs)
		{
			this.YContainer.Orientation = this.Alignment;
			SetCaptionElementOrientation();
			using (GenericScope.CreateEventLockScope(YContainer.Events))
			{
				this.YContainer.CaptionElement.Font = this.YContainer.CaptionFont;
				this.CaptionSize = DefaultCaptionSize;

				// The caption takes space only on the side, or sides, where it is positioned;
				// otherwise DefaultCaptionSize is kept.
				if (YContainer.CaptionPosition == this.Alignment || YContainer.CaptionPosition == YAxisPosition.LeftRight)
					this.CaptionSize = YContainer.CaptionElement.GetPreferredSize(layoutArgs);
			}
			this.YContainer.CaptionDimensions = CaptionSize;
		}

		internal override Size CalculatePreferredSize(LayoutArgs layoutArgs)
		{
			InitializeCaptionElement(layoutArgs);
			return YContainer.GetPreferredSize(layoutArgs);
		}

		internal override void Layout(LayoutArgs layoutArgs)
		{
			YContainer.Orientation = this.Alignment;
			YContainer.CalculateDivisionData(layoutArgs, this.IsLayingOut);
		}

		/// <summary>
		/// If the axis is visible and axis element's position is consistent with the inner axis element's alignment
		/// and axis element's caption is not null, return true
		/// </summary>
		protected override bool ShouldDrawCaption()
		{
			return ((YContainer.CaptionPosition == this.Alignment || YContainer.CaptionPosition == YAxisPosition.LeftRight) &&
				YContainer.CaptionVisible && YContainer.Caption.Length != 0);
		}

		protected override Rectangle CalculateCaptionBounds(Graphics graphics, Rectangle completeAxisBounds)
		{
			Rectangle captionBounds = Rectangle.Empty;
			
			switch (this.Alignment)
			{
				case YAxisPosition.Left:
					captionBounds = new Rectangle(completeAxisBounds.Location, new Size(CaptionSize.Width, completeAxisBounds.Height));
					break;

				case YAxisPosition.Right:
					captionBounds = new Rectangle(completeAxisBounds.Right - CaptionSize.Width, completeAxisBounds.Y,
						CaptionSize.Width, completeAxisBounds.Height);
					break;
			}
			return captionBounds;
		}

		protected override RectangleF GetBaseLineRectangle(Rectangle bounds)
		{
			float x = 0;
			// Device Y grows downward, so a non-inverted axis starts its baseline at
			// DeviceDomain.End and uses a negative height. LineWidth makes the last pixel
			// inclusive.
			float y = YContainer.Inverted ? (float)YContainer.DeviceDomain.Start : (float)YContainer.DeviceDomain.End;
			float width = Container.BaseLineWidth;
			float height = (YContainer.Inverted ? (float)YContainer.DeviceDomain.Delta : - (float)YContainer.DeviceDomain.Delta) + LineWidth;

			switch (this.Alignment)
			{
				case YAxisPosition.Left:
					// On the left the baseline sits against the plot, inside the 1-pixel line at
					// the right edge.
					x = bounds.Right - LineWidth - width;
					break;
				case YAxisPosition.Right:
					x = bounds.Left;
					break;
				default:
					x = 0;
					y = 0;
					width = 0;
					height = 0;
					break;
			}
			return new RectangleF(x, y, width, height);
		}

		/// <summary>
		/// Calculates the tick start and end coordinates.
		/// </summary>
		/// <param name="tickVisible">
		/// True if the tick is visible.
		/// </param>
		/// <param name="tickStart">
		/// The value of the tick start.
		/// </param>
		/// <param name="tickLength">
		/// The tick length.
		/// </param>
		/// <param name="bounds">
		/// The axis bounds.
		/// </param>
		/// <param name="tickStartScreenCoordinate">
		/// The tick start screen coordinate.
		/// </param>
		/// <param name="tickEndScreenCoordinate">
		/// The tick end screen coordinate.
		/// </param>
		public override void CalculateTickStartEndCoordinates(
			bool tickVisible,
			float tickStart,
			float tickLength,
			Rectangle bounds,
			out PointF tickStartScreenCoordinate,
			out PointF tickEndScreenCoordinate)
		{
			float x = 0;
			tickStartScreenCoordinate = PointF.Empty;
			tickEndScreenCoordinate = PointF.Empty;
			switch (this.Alignment)
			{
				case YAxisPosition.Left:

					// Ticks start inside the baseline, so they do not overlap it when it is
					// visible.
					x = bounds.Right - LineWidth;
					
					if (Container.BaseLineVisible)
						x -= Container.BaseLineWidth;

					tickStartScreenCoordinate = new PointF(x, tickStart);
					if (tickVisible)
					{
						tickEndScreenCoordinate = TickHelper.CalculateEndScreenCoordinateYLeft(tickStartScreenCoordinate, tickLength);
					}
					else
					{
						// the tick is not visible so no calculation necessary
						tickEndScreenCoordinate = tickStartScreenCoordinate;
					}
					break;

				case YAxisPosition.Right:
					
					x = bounds.Left;

					if (Container.BaseLineVisible)
						x += Container.BaseLineWidth;

					tickStartScreenCoordinate = new PointF(x, tickStart);
					if (tickVisible)
					{
						tickEndScreenCoordinate = TickHelper.CalculateEndScreenCoordinateYRight(tickStartScreenCoordinate, tickLength);
					}
					else
					{
						// the tick is not visible so no calculation necessary
						tickEndScreenCoordinate = tickStartScreenCoordinate;
					}
					break;
			}
		}

		protected override PointF CalculateLabelTopLeftCoordinate(AxisDrawingInfo drawingInfo, PointF tickEndScreenCoordinate)
		{
			double labelValue = drawingInfo.LabelStart;
			PointF pointToDrawFrom = PointF.Empty;
			switch (this.Alignment)
			{
				case YAxisPosition.Left:
					// The 1-pixel gap keeps the label text off the tick end.
					pointToDrawFrom = new PointF(tickEndScreenCoordinate.X - drawingInfo.LabelSize.Width - 1, (float)labelValue);
					break;

				case YAxisPosition.Right:
					pointToDrawFrom = new PointF(tickEndScreenCoordinate.X + 1, (float)labelValue);
					break;
			}
			return pointToDrawFrom;
		}

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		protected override NationalInstruments.Restricted.ControlElement CreateClone()
		{
			// The clone has no axis element; CopyTo then copies the alignment.
			return new YInnerAxisElement(null, DefaultAxisElement, DefaultAlignment, true);
		}

		/// <summary>
		/// Copies the data of this object to the specified clone.
		/// </summary>
		/// <param name="clone">An instance of ControlElement to which the data of this object should be copied.</param>
		protected override void CopyTo(NationalInstruments.Restricted.ControlElement clone)
		{
			base.CopyTo(clone);
			YInnerAxisElement inner = clone as YInnerAxisElement;
			inner.alignment = this.alignment;
		}
	}
}
