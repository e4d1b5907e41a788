/*
 * Horizontal scroll bar element with a decrement button at the left edge, an increment button at
 * the right edge and a track between them. It maps between track pixels and data values through
 * DeviceDomain and DataDomain. The thumb's pixel span is computed from the value range, and the
 * track on each side of the thumb becomes a page region. Dragging the thumb uses a ten-pixel
 * window around the grab point, and a drag past either track edge snaps the value to that end of
 * Range.
 */
namespace NationalInstruments.UI.Internal
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using NationalInstruments.Restricted;
	
	/// <summary>
	/// Summary description for HScrollBarElement.
	/// </summary>
	internal class HScrollBarElement : ScrollBarElement
	{
		#region Constructor
		public HScrollBarElement() : this(null)
		{
		}

		public HScrollBarElement(object obj) : 
    this(Empty, obj)
		{
		}

		public HScrollBarElement(Restricted.ControlElement parent, object obj) : 
    base(parent, obj)
		{
		}
		#endregion
		#region ICloneable
		protected override ControlElement CreateClone()
		{
			return new HScrollBarElement();
		}

		#endregion

		protected override ScrollBarOrientation GetOrientation()
		{
			return ScrollBarOrientation.Horizontal;
		}

		protected override ScrollBarButton GetIncrementButton()
		{
			return ScrollBarButton.Right;
		}

		protected override ScrollBarButton GetDecrementButton()
		{
			return ScrollBarButton.Left;
		}
		
		protected override double GetValueAt(int x, int y)
		{
			// Only x matters for a horizontal bar. It is mapped from track pixels in DeviceDomain
			// to a value in DataDomain, and y is ignored.
			return DeviceDomain.Map(x, DataDomain);
		}

		internal override Size CalculatePreferredSize(LayoutArgs layoutArgs)
		{
			// Width is never less than two arrow buttons, so both buttons fit; height is the
			// system horizontal scroll bar height.
			int width = Math.Max(layoutArgs.ClientRectangle.Width,
				SystemInformation.HorizontalScrollBarArrowWidth*2);
			int height = SystemInformation.HorizontalScrollBarHeight;
			return new Size(width, height);
		}
		
		internal override void Layout(LayoutArgs layoutArgs)
		{
			base.Layout(layoutArgs);
			int buttonWidth =Math.Min(layoutArgs.ClientRectangle.Width, 
                SystemInformation.HorizontalScrollBarArrowWidth);
			int buttonHeight = Math.Min(layoutArgs.ClientRectangle.Height, 
                SystemInformation.HorizontalScrollBarHeight);
			DecrementButtonBounds = new Rectangle(layoutArgs.ClientRectangle.Location, 
				new Size(buttonWidth,buttonHeight));
			IncrementButtonBounds = new Rectangle(
				layoutArgs.ClientRectangle.Right-buttonWidth,
				layoutArgs.ClientRectangle.Top,
				buttonWidth,
				buttonHeight);
			// Example: a client rectangle at x 0, 200 wide, with a 17-pixel arrow width gives a
			// decrement button from 0 to 17 and an increment button from 183 to 200. The track
			// starts at 18 and is 200 - 17 - 17 - 2 = 164 wide, leaving a one-pixel gap beside
			// each button.
			TrackBounds = new Rectangle(DecrementButtonBounds.Right + 1, 
				DecrementButtonBounds.Top, 
				layoutArgs.ClientRectangle.Width - DecrementButtonBounds.Width 
				-  IncrementButtonBounds.Width -2 ,
				buttonHeight);
			// The device domain spans only the track pixels, so values map onto the track and
			// never onto the buttons.
			DeviceDomain = new LinearDomain(TrackBounds.Left, TrackBounds.Right);
			LayoutThumbAndTrack();
		}
		
		protected override void LayoutThumbAndTrack(Range value)
		{
			int left = Convert.ToInt32(DataDomain.Map(value.Minimum, DeviceDomain));
			int right = Convert.ToInt32(DataDomain.Map(value.Maximum, DeviceDomain));
			int top = this.TrackBounds.Top;
			int bottom = TrackBounds.Bottom;
			ThumbBounds = RectangleInternal.NormalizeSize(Rectangle.FromLTRB(left, top, right, bottom));
			// The regions left and right of the thumb are the ones ScrollBarManager.PerformClick
			// uses for page steps. For a track from 18 to 182 and a thumb from 50 to 80, they span
			// 18 to 50 and 80 to 182.
			TrackDecrementBounds = new Rectangle(
				TrackBounds.Left, TrackBounds.Top, 
				ThumbBounds.Left - TrackBounds.Left, TrackBounds.Height);
			TrackIncrementBounds = new Rectangle(ThumbBounds.Right, TrackBounds.Top,
				TrackBounds.Right - ThumbBounds.Right, TrackBounds.Height);
		}

		// hack to get the scrollbar to move the last pixel
		protected override Rectangle ThumbBounds
		{
			get 
			{
				Rectangle rect = base.ThumbBounds;
				if(rect.Width==0)
				{
					// Inflating by 1 horizontally moves X one pixel left and makes the rectangle
					// two pixels wide.
					return Rectangle.Inflate(rect,1,0);
				}
				else
				{
					return rect;
				}
			}
			set{base.ThumbBounds = value;}
		}
		protected override void OnThumbActivated(int x, int y)
		{
			// Example: a grab at x 60 on a thumb starting at 50 gives an offset of 10 and a window
			// from 5 to 15.
			int position = x - ThumbBounds.X;
			ThumbOffset = new Range(position-5, position + 5);
		}

		protected override bool CanMoveThumb(int x, int y)
		{
			int thumbOffset = x - ThumbBounds.X;
			// Movement continues while the pointer keeps about the same offset from the thumb's
			// left edge as when it was grabbed, or when CanMoveThumbInternal allows it.
			bool move = ThumbOffset.Contains(thumbOffset) || CanMoveThumbInternal(thumbOffset);
			return move;
		}

		protected override Range TryMoveThumbOnEdges(int x, int y)
		{
			Range newRange = Value;
            // Example: with Range 0 to 100 and Value 20 to 30, a pointer past the right edge gives
            // 90 to 100, and one past the left edge gives 0 to 10. Inside the track, the current
            // Value is returned unchanged.
            if (x>TrackBounds.Right)
            {
                newRange = new Range(Range.Maximum-Value.Interval, Range.Maximum);
            }
            else if (x<TrackBounds.Left)
            {
                newRange = new Range(Range.Minimum, Range.Minimum+Value.Interval);
            }
			return newRange;
		}
	}//class ends
}//namespace ends
