/*
 * Static helpers for axis label layout. The start and end pairs centre a label on a tick
 * coordinate by half its width for the X axis or half its height for the Y axis, and the size
 * helpers measure caption text or a formatted value.
 */
using System.Drawing;

namespace NationalInstruments.UI.Internal
{
	internal sealed class LabelHelper
	{
		private LabelHelper()
		{
		}
		public static double CalcXAxisLabelStart(double tickStart, SizeF labelSize)
		{
			// Example: a tick at 100 with a label 40 wide gives a start of 80 and, from
			// CalcXAxisLabelEnd, an end of 120.
			double result = tickStart - labelSize.Width / 2d;
			return result;
		}
		public static double CalcXAxisLabelEnd(double tickStart, SizeF labelSize)
		{
			double result = tickStart + labelSize.Width / 2d;
			return result;
		}
		public static double CalcYAxisLabelStart(double tickStart, SizeF labelSize)
		{
			double result = tickStart - labelSize.Height / 2d;
			return result;
		}
		public static double CalcYAxisLabelEnd(double tickStart, SizeF labelSize)
		{
			double result = tickStart + labelSize.Height / 2d;
			return result;
		}
		public static Size GetSize(System.Drawing.Graphics graphics, CaptionPosition position, string text, Font font)
		{
			return global::NationalInstruments.Restricted.GraphicsInternal.GetCaptionSize(graphics, text, font, position, 0, 0);
		}
		public static SizeF CalculateLabelSize(System.Drawing.Graphics graphics, Font labelFont, FormatString format, double labelValue)
		{
			string text = format.FormatDouble(labelValue);
			SizeF result = graphics.MeasureString(text, labelFont);
			return result;
		}
	}
}
