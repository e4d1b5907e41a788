using System;
using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// The strip left or right of an area that holds the vertical inner axes of that side (written new: declared
	/// nowhere in the tree; its layout is AxisManager's). It also measures the height of its axes' labels, which
	/// reach past the ends of the area by half their height.
	/// </summary>
	internal class YAxisManager : AxisManager
	{
		private readonly YAxisManagerOrientation orientation;

		public YAxisManager(YAxisManagerOrientation orientation)
		{
			this.orientation = orientation;
		}

		public YAxisManagerOrientation Orientation
		{
			get { return orientation; }
		}

		/// <summary>The height of the tallest label font of the visible axes, in pixels.</summary>
		public int CalculateTextHeightAtCorners(Graphics graphics)
		{
			float largest = 0;
			foreach (ControlElement child in Children)
			{
				InnerAxisElement axis = child as InnerAxisElement;
				if (axis == null || !axis.Visible || axis.Container == null)
				{
					continue;
				}
				ScaleElement.Divisions divisions = axis.Container.ScaleMajorDivisions;
				if (divisions.LabelVisible)
				{
					largest = Math.Max(largest, graphics.MeasureString("0", divisions.LabelFont).Height);
				}
			}
			return (int)Math.Ceiling(largest);
		}
	}
}
