using System;
using System.Drawing;
using System.Windows.Forms;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Represents a vertical scrollbar.
	/// </summary>
	internal class VScrollBarElement : ScrollBarElement
	{
		#region Constructors
		/// <summary>
		/// Initializes an instance of the <see cref="VScrollBarElement"/> class.
		/// </summary>
		public VScrollBarElement() 
            : this(null)
		{
		}

		/// <summary>
		/// Initializes an instance of the <see cref="VScrollBarElement"/> class with the specified parameters.
		/// </summary>
		/// <param name="obj">The Owner <see cref="IControl"/> of the <see cref="VScrollBarElement"/>.</param>
		public VScrollBarElement(object obj) 
            : this(ControlElement.Empty, obj)
		{
		}
		
		/// <summary>
		/// Initializes an instance of the <see cref="VScrollBarElement"/> class with the specified parameters.
		/// </summary>
		/// <param name="parent">The parent <see cref="ControlElement"/> of the <see cref="VScrollBarElement"/>.</param>
		/// <param name="obj">The Owner <see cref="IControl"/> of the <see cref="VScrollBarElement"/>.</param>
		public VScrollBarElement(ControlElement parent, object obj) 
            : base(parent, obj)
		{
		}
		#endregion

		protected override ControlElement CreateClone()
		{
			return new VScrollBarElement();
		}

		protected override ScrollBarOrientation GetOrientation()
		{
			return ScrollBarOrientation.Vertical;
		}

		protected override ScrollBarButton GetIncrementButton()
		{
			return ScrollBarButton.Down;
		}

		protected override ScrollBarButton GetDecrementButton()
		{
			return ScrollBarButton.Up;
		}

		/// <summary>
		/// Only y matters for a vertical bar. The device domain is the track span set in Layout.
		/// </summary>
		protected override double GetValueAt(int x, int y)
		{
			//Map uses the device domain to constrain to device space, but 
			//because we have a custom implementation we need to enforce it.
		    return DeviceDomain.Map(y, DataDomain);
		}

		internal override Size CalculatePreferredSize(LayoutArgs layoutArgs)
		{
			int width = SystemInformation.VerticalScrollBarWidth;
			// The height is at least two arrow heights so that both buttons fit.
			int height = Math.Max(layoutArgs.ClientRectangle.Height, SystemInformation.VerticalScrollBarArrowHeight * 2);
			return new Size(width, height);
		}

		/// <summary>
		/// The buttons go at the top and bottom, and the track fills the space between them with a
		/// 1-pixel gap on each side. Example: a height of 100 with 17-pixel arrows gives a track
		/// height of 64. The device domain must be set before LayoutThumbAndTrack runs.
		/// </summary>
		internal override void Layout(LayoutArgs layoutArgs)
		{
			base.Layout(layoutArgs);
			int width = Math.Min(layoutArgs.ClientRectangle.Width, SystemInformation.VerticalScrollBarWidth);
			int height = Math.Min(layoutArgs.ClientRectangle.Height, SystemInformation.VerticalScrollBarArrowHeight);
			DecrementButtonBounds = new Rectangle(layoutArgs.ClientRectangle.Location, new Size(width, height));
			IncrementButtonBounds = new Rectangle(layoutArgs.ClientRectangle.Left, layoutArgs.ClientRectangle.Bottom - height, width, height);
			TrackBounds = new Rectangle(DecrementButtonBounds.Left, DecrementButtonBounds.Bottom + 1, width, layoutArgs.ClientRectangle.Height - DecrementButtonBounds.Height - IncrementButtonBounds.Height - 2);
			DeviceDomain = new LinearDomain(TrackBounds.Top, TrackBounds.Bottom);
			LayoutThumbAndTrack();
		}

		protected override Rectangle ThumbBounds 
		{
			get
			{
				Rectangle r = base.ThumbBounds;
				// A zero-height thumb is grown by 1 pixel above and below so it can still be seen
				// and hit.
				if (r.Height == 0)
				{
					return Rectangle.Inflate(r, 0, 1);
				}
				else
				{
					return r;
				}
			}
			set
			{
				base.ThumbBounds = value;
			}
		}

		protected override void LayoutThumbAndTrack(Range value)
		{
			int left = TrackBounds.Left;
			int right = TrackBounds.Right;
			int top = Convert.ToInt32(DataDomain.Map(value.Minimum, DeviceDomain));
			int bottom = Convert.ToInt32(DataDomain.Map(value.Maximum, DeviceDomain));
			ThumbBounds = RectangleInternal.NormalizeSize(Rectangle.FromLTRB(left, top, right, bottom));
			TrackDecrementBounds = new Rectangle(TrackBounds.Left, TrackBounds.Top, TrackBounds.Width, ThumbBounds.Top - TrackBounds.Top);
			TrackIncrementBounds = new Rectangle(TrackBounds.Left, ThumbBounds.Bottom, TrackBounds.Width, TrackBounds.Bottom - ThumbBounds.Bottom);
		}

		protected override void OnThumbActivated(int x, int y) 
		{
			int relativeY = y - ThumbBounds.Y;
			// The grab area reaches 5 pixels above and below the point where the thumb was
			// pressed.
			ThumbOffset = new Range(relativeY - 5, relativeY + 5);
		}

		protected override bool CanMoveThumb(int x, int y)
		{
			int relativeY = y - ThumbBounds.Y;
			bool result =  ThumbOffset.Contains(relativeY) || CanMoveThumbInternal(relativeY);
			return result;
		}

		/// <summary>
		/// Dragging past the track end snaps the thumb to that end of Range and keeps the current
		/// interval.
		/// </summary>
		protected override Range TryMoveThumbOnEdges(int x, int y)
		{
			Range nextValue = Value;
			if (y > TrackBounds.Bottom)
			{
				nextValue = new Range(Range.Maximum - Value.Interval, Range.Maximum);
			}
			else if (y < TrackBounds.Top)
			{
				nextValue = new Range(Range.Minimum, Range.Minimum + Value.Interval);
			}
			return nextValue;
		}
	}
}
