using System;
using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// The strip above or below an area that holds the horizontal inner axes of that side (written new: declared
	/// nowhere in the tree; its layout is AxisManager's). It also measures the labels at the two ends of its axes,
	/// which reach past the area by half their width.
	/// </summary>
	internal class XAxisManager : AxisManager
	{
		private readonly XAxisManagerOrientation orientation;

		public XAxisManager(XAxisManagerOrientation orientation)
		{
			this.orientation = orientation;
		}

		public XAxisManagerOrientation Orientation
		{
			get { return orientation; }
		}

		/// <summary>The widest label at the minimum or the maximum of the visible axes, in pixels.</summary>
		public int CalculateLargestEdgeLabelWidth(LayoutArgs layoutArgs)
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
				if (!divisions.LabelVisible)
				{
					continue;
				}
				Range range = axis.Container.Range;
				foreach (double value in new double[] { range.Minimum, range.Maximum })
				{
					string label = divisions.LabelFormat.FormatDouble(value);
					largest = Math.Max(largest, layoutArgs.Graphics.MeasureString(label, divisions.LabelFont).Width);
				}
			}
			return (int)Math.Ceiling(largest);
		}
	}
}
