using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Static helpers for drawing scale ticks. Screen Y grows downward, so a top tick subtracts and
	/// a bottom tick adds.
	/// </summary>
	internal sealed class TickHelper
	{
		private TickHelper() { }

		public static void RenderTick(Graphics graphics, PointF tickStart, PointF tickEnd, Pen pen)
		{
			graphics.DrawLine(pen, tickStart, tickEnd);
		}

		// Note: This method doesn't check for bounds. This check should be done separately!
		public static PointF CalculateEndScreenCoordinateXTop(PointF startScreenCoordinate, float tickLength)
		{
			return new PointF(startScreenCoordinate.X, startScreenCoordinate.Y - tickLength);
		}

        // Note: This method doesn't check for bounds. This check should be done separately!
        public static PointF CalculateEndScreenCoordinateXBottom(PointF startScreenCoordinate, float tickLength)
		{
            return new PointF(startScreenCoordinate.X, startScreenCoordinate.Y + tickLength);
		}

        // Note: This method doesn't check for bounds. This check should be done separately!
        public static PointF CalculateEndScreenCoordinateYLeft(PointF startScreenCoordinate, float tickLength)
		{
            return new PointF(startScreenCoordinate.X - tickLength, startScreenCoordinate.Y);
		}

		// Note: This method doesn't check for bounds. This check should be done separately!
		public static PointF CalculateEndScreenCoordinateYRight(PointF startScreenCoordinate, float tickLength)
		{
			return new PointF(startScreenCoordinate.X + tickLength, startScreenCoordinate.Y);
		}

    }
}
