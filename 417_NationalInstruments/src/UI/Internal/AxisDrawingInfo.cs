/*
 * Carries the drawing data for one axis tick: tick and label start positions, tick value, label
 * text with its size, and its division. All of it is set only in the constructor and read back
 * through get-only properties.
 */
using System.Drawing;
namespace NationalInstruments.UI.Internal
{
	internal class AxisDrawingInfo
	{
		double tickStart_;
		double labelStart_;
		double tickValue_;
		string labelText_;
		SizeF labelSize_;
		ScaleElement.DivisionBase division_;

		/// <summary>
		/// No argument is checked, so a null labelText or division is stored and returned
		/// unchanged.
		/// </summary>
		public AxisDrawingInfo(double tickStart, double labelStart, double tickValue, string labelText, SizeF labelSize, ScaleElement.DivisionBase division)
		{
			tickStart_ = tickStart;
			labelStart_ = labelStart;
			labelText_ = labelText;
			tickValue_ = tickValue;
			labelSize_ = labelSize;
			division_ = division;
		}

		public double TickStart
		{
			get { return tickStart_; }
		}

		public double LabelStart
		{
			get { return labelStart_; }
		}

		public SizeF LabelSize
		{
			get { return labelSize_; }
		}

		public string LabelText
		{
			get { return labelText_; }
		}

		public double TickValue
		{
			get { return tickValue_; }
		}

		public ScaleElement.DivisionBase Division
		{
			get { return division_; }
		}
	}
}
