/*
 * Reads the text written by BrushConverterExtensions back into gradient stops, points and colors,
 * using regular expressions assembled from the shared fragments below. The converters call
 * TryParsePoint once for each named point and ParseGradientStops once for the stop list, and
 * ParseGradientStops uses ParseColor for each stop. All numbers are parsed with the invariant
 * culture to match the writer. Malformed text gives a false result, a null list or a zero color
 * rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
namespace NationalInstruments.RuntimeSerialization
{
	internal static class BrushConverterHelper
	{
		/// <summary>
		/// This matches an optional sign, optional integer digits, an optional point, at least one
		/// digit and an optional exponent, so "1", ".5", "-2.25" and "1e3" all match.
		/// </summary>
		internal const String FLOATINGPOINT = @"[-+]?[0-9]*\.?[0-9]+(?:[eE][-+]?[0-9]+)?";
		internal const String POINTSTART = @"\{";
		internal const String POINTEND = @": (?<x>" + FLOATINGPOINT + @") (?<y>" + FLOATINGPOINT + @")\}";
		internal const String STARTPOINT = POINTSTART + @"Start" + POINTEND;
		internal const String ENDPOINT = POINTSTART + @"End" + POINTEND;
		internal const String GRADIENTSTOP = @"\{Stop: #(?<color>[A-Fa-f0-9]{8}) (?<offset>" + FLOATINGPOINT + @")\}";
		/// <summary>
		/// The stop group must repeat at least once, so "{Stops: }" (written for an empty list)
		/// does not match this pattern.
		/// </summary>
		internal const String STOPCOLLECTION = @"\{Stops: (" + GRADIENTSTOP + @"(, )?)+\}";
		internal const String COLORHEX = @"(?<a>[A-Fa-f0-9]{2})(?<r>[A-Fa-f0-9]{2})(?<g>[A-Fa-f0-9]{2})(?<b>[A-Fa-f0-9]{2})";

		/// <summary>
		/// Because the stop group repeats, the "color" and "offset" groups each keep one capture
		/// per stop, and the loop pairs them by index. If the pattern does not match, both
		/// collections are empty and an empty list is returned, not null. Null is returned only
		/// when the counts differ, and the converters then fall back to the base TypeConverter.
		/// </summary>
		internal static List<Core.SMGradientStop> ParseGradientStops(String value)
		{
			Match stopCollectionMatch = Regex.Match(value, STOPCOLLECTION);
			List<Core.SMGradientStop> parsedStopCollection = new System.Collections.Generic.List<Core.SMGradientStop>();

			CaptureCollection colorCaptureCollection = stopCollectionMatch.Groups["color"].Captures;
			CaptureCollection offsetCaptureCollection = stopCollectionMatch.Groups["offset"].Captures;

			if(colorCaptureCollection.Count != offsetCaptureCollection.Count)
			{
				return null;
			}

			for(int i = 0; i < colorCaptureCollection.Count; i++)
			{
				String colorString = colorCaptureCollection[i].Value;
				Double offset = Double.Parse(offsetCaptureCollection[i].Value, CultureInfo.InvariantCulture);
				Core.SMColor color = ParseColor(colorString);
				parsedStopCollection.Add(new Core.SMGradientStop(color, offset));
			}

			return parsedStopCollection;
		}

		internal static bool TryParsePoint(String value, String pointName, out Core.SMPoint point)
		{
			// pointName is inserted as raw pattern text. The first "{Name: x y}" anywhere in value
			// is used, so "{Start: 0 1.5}" gives x = 0 and y = 1.5.
			String pattern = @"\{" + pointName + ": " + @"(?<x>" + FLOATINGPOINT + @") (?<y>" + FLOATINGPOINT + @")" + @"\}";
			Match m = Regex.Match(value, pattern);

			if(!m.Success)
			{
				point = new Core.SMPoint();
				return false;
			}

			float x = float.Parse(m.Groups["x"].Value, CultureInfo.InvariantCulture);
			float y = float.Parse(m.Groups["y"].Value, CultureInfo.InvariantCulture);
			point = new Core.SMPoint(x, y);

			return true;
		}

		internal static Core.SMColor ParseColor(String value)
		{
			// Only the first eight hex digits found in value are used, two per channel. "80FF0000"
			// gives alpha 128, red 255, green 0, blue 0.
			Match colorMatch = Regex.Match(value, COLORHEX);
			if(!colorMatch.Success)
			{
				// Text with no eight-digit hex run gives a color with all four channels zero
				// instead of failing.
				return new Core.SMColor(0, 0, 0, 0);
			}

			byte alpha = byte.Parse(colorMatch.Groups["a"].Value, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			byte red = byte.Parse(colorMatch.Groups["r"].Value, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			byte green = byte.Parse(colorMatch.Groups["g"].Value, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			byte blue = byte.Parse(colorMatch.Groups["b"].Value, NumberStyles.HexNumber, CultureInfo.InvariantCulture);

			return new Core.SMColor(alpha, red, green, blue);
		}
	}
}
