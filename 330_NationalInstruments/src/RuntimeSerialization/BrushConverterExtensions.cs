/*
 * Writes brush parts as text that BrushConverterHelper's patterns read back: points as "{Name: x
 * y}", colors as "#aarrggbb" and stops as "{Stops: {Stop: #aarrggbb offset}, ...}". All numbers
 * use the invariant culture, so the text does not depend on the machine's locale.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace NationalInstruments.RuntimeSerialization
{
	public static class BrushConverterExtensions
	{
		public static void AppendGradientStops(this StringBuilder builder, IList<Core.SMGradientStop> stops)
		{
			builder.Append("{Stops: ");
			if(stops != null && stops.Any())
			{
				// Every stop but the last is followed by ", ", and the last is written after the
				// loop. For stops A and B this gives "{Stops: {Stop: A}, {Stop: B}}". A null or
				// empty list gives "{Stops: }".
				for(int i = 0; i < stops.Count - 1; i++)
				{
					Core.SMGradientStop stop = stops[i];
					builder.AppendFormat(CultureInfo.InvariantCulture, "{{Stop: #{0:x2}{1:x2}{2:x2}{3:x2} {4}}}", stop.Color.Alpha, stop.Color.Red, stop.Color.Green, stop.Color.Blue, stop.Offset);
					builder.Append(", ");
				}
				Core.SMGradientStop lastStop = stops[stops.Count - 1];
				builder.AppendFormat(CultureInfo.InvariantCulture, "{{Stop: #{0:x2}{1:x2}{2:x2}{3:x2} {4}}}", lastStop.Color.Alpha, lastStop.Color.Red, lastStop.Color.Green, lastStop.Color.Blue, lastStop.Offset);
			}
			builder.Append('}');
		}

		public static void AppendPoint(this StringBuilder builder, Core.SMPoint point, string pointName)
		{
			// pointName is placed inside the format string unescaped, so it must not contain
			// braces. For "Start" and the point (0, 1.5) this writes "{Start: 0 1.5}".
			builder.AppendFormat(CultureInfo.InvariantCulture, "{{" + pointName + ": {0} {1}}}", point.X, point.Y);
		}

		public static void AppendColor(this StringBuilder builder, Core.SMColor color)
		{
			// Each channel is written as two lowercase hex digits in alpha, red, green, blue
			// order. For example, alpha 128 and red 255 with green and blue 0 gives "#80ff0000".
			builder.AppendFormat(CultureInfo.InvariantCulture, "#{0:x2}{1:x2}{2:x2}{3:x2}", color.Alpha, color.Red, color.Green, color.Blue);
		}
	}
}
