/*
 * Converts WPF geometry, font, color and animation-timing values and a few primitive types to and
 * from text, with one converter class per target type and no shared state. Each class is exported
 * through MEF as a TypeConverter, with ConvertedType metadata naming the type it handles, so an
 * importer can choose a converter by type. Classes deriving from TwoWaySerializer override both
 * StringToType and TypeToString. Classes deriving from ToStringSerializer override only
 * StringToType and leave the text form to that base. Most parsing and formatting uses the
 * invariant culture, but the TimeSpan, KeyTime, Duration and Int32 parsers use the current or
 * supplied culture instead.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.SourceModel.Modeling.Proxy.TypeConverters
{
	/// <summary>
	/// Encodes DoubleCollection instances
	/// </summary>
	[ExportMetadata("ConvertedType", typeof(System.Windows.Media.DoubleCollection))]
	[Export(typeof(System.ComponentModel.TypeConverter))]
	public class DoubleCollectionConverter : TwoWaySerializer<System.Windows.Media.DoubleCollection>
	{
		/// <inheritdoc />
		protected override System.Windows.Media.DoubleCollection StringToType(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, string input)
		{
			// Splitting on both spaces and commas, with empty entries removed, accepts "1, 2", "1
			// 2" and "1,2" alike; in "1, 2" the empty piece between the comma and the space is
			// dropped. Empty input yields an empty collection.
			var doubleStrings = input.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
			var doubleCollection = new System.Windows.Media.DoubleCollection();
			foreach (var doubleString in doubleStrings)
			{
				// A single unreadable token throws FormatException, so no partial collection is
				// returned.
				var d = double.Parse(doubleString, System.Globalization.CultureInfo.InvariantCulture);
				doubleCollection.Add(d);
			}
			return doubleCollection;
		}

		/// <inheritdoc />
		protected override string TypeToString(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, System.Windows.Media.DoubleCollection input)
		{
			// A collection {1, 2.5} becomes "1, 2.5", which StringToType splits back into the same
			// two values. An empty collection gives an empty string.
			return string.Join(", ", input.Select(n => n.ToString(System.Globalization.CultureInfo.InvariantCulture)).ToArray());
		}
	}

	/// <summary>
	/// Encodes Point instances
	/// </summary>
	[Export(typeof(System.ComponentModel.TypeConverter))]
	[ExportMetadata("ConvertedType", typeof(System.Windows.Point))]
	public class PointConverter : TwoWaySerializer<System.Windows.Point>
	{
		/// <inheritdoc />
		protected override System.Windows.Point StringToType(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, string input)
		{
			// Only commas split the text. The parts of "3, 4" are "3" and " 4", and double.Parse
			// accepts the leading space by default.
			var parts = input.Split(',');
			if (parts.Length == 2)
			{
				return new System.Windows.Point(double.Parse(parts[0], System.Globalization.CultureInfo.InvariantCulture), double.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				// Any other number of parts, such as "3 4" or "1,2,3", gives the all-zero point
				// instead of throwing.
				return default(System.Windows.Point);
			}
		}

		/// <inheritdoc />
		protected override string TypeToString(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, System.Windows.Point input)
		{
			// X=3 and Y=4.5 give "3, 4.5", which is the comma form StringToType expects.
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}, {1}", input.X, input.Y);
		}
	}

	/// <summary>
	/// Encodes Rect instances
	/// </summary>
	[Export(typeof(System.ComponentModel.TypeConverter))]
	[ExportMetadata("ConvertedType", typeof(System.Windows.Rect))]
	public class RectConverter : TwoWaySerializer<System.Windows.Rect>
	{
		/// <inheritdoc />
		protected override System.Windows.Rect StringToType(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, string input)
		{
			var parts = input.Split(',');
			if (parts.Length == 4)
			{
				// For "1,2,3,4" the four values are read in order as X, Y, Width and Height. The
				// Rect constructor throws ArgumentException when Width or Height is negative.
				var doubles = parts.Select(str => double.Parse(str, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
				return new System.Windows.Rect(doubles[0], doubles[1], doubles[2], doubles[3]);
			}
			else
			{
				// A wrong part count returns the all-zero Rect, not Rect.Empty.
				return default(System.Windows.Rect);
			}
		}

		/// <inheritdoc />
		protected override string TypeToString(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, System.Windows.Rect input)
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}, {1}, {2}, {3}", input.X, input.Y, input.Width, input.Height);
		}
	}

	/// <summary>
	/// Encodes Size instances
	/// </summary>
	[Export(typeof(System.ComponentModel.TypeConverter))]
	[ExportMetadata("ConvertedType", typeof(System.Windows.Size))]
	public class SizeConverter : TwoWaySerializer<System.Windows.Size>
	{
		/// <inheritdoc />
		protected override System.Windows.Size StringToType(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, string input)
		{
			var parts = input.Split(',');
			if (parts.Length == 2)
			{
				// Width comes first, then Height, matching TypeToString. A negative value makes
				// the Size constructor throw ArgumentException.
				return new System.Windows.Size(
					double.Parse(parts[0], System.Globalization.CultureInfo.InvariantCulture),
					double.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture)
					);
			}
			else
			{
				// A wrong part count gives a 0 by 0 size, not Size.Empty.
				return default(System.Windows.Size);
			}
		}

		/// <inheritdoc />
		protected override string TypeToString(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, System.Windows.Size input)
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}, {1}", input.Width, input.Height);
		}
	}

	/// <summary>
	/// Encodes FontFamily instances
	/// </summary>
	[Export(typeof(System.ComponentModel.TypeConverter))]
	[ExportMetadata("ConvertedType", typeof(System.Windows.Media.FontFamily))]
	public class FontFamilySerializer : ToStringSerializer<System.Windows.Media.FontFamily>
	{
		/// <inheritdoc />
		protected override System.Windows.Media.FontFamily StringToType(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, string input)
		{
			// The match compares Source exactly and is case-sensitive. First throws
			// InvalidOperationException when no family in SystemFontFamilies has that Source.
			return NationalInstruments.Windows.Media.Fonts.SystemFontFamilies.First(family => family.Source == input);
		}
	}

	/// <summary>
	/// Encodes FontWeight instances
	/// </summary>
	[Export(typeof(System.ComponentModel.TypeConverter))]
	[ExportMetadata("ConvertedType", typeof(System.Windows.FontWeight))]
	public class FontWeightSerializer : ToStringSerializer<System.Windows.FontWeight>
	{
		/// <inheritdoc />
		protected override System.Windows.FontWeight StringToType(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, string input)
		{
			// The value found by name among the FontWeights properties is unboxed to FontWeight. A
			// null result throws NullReferenceException, and any other type throws
			// InvalidCastException.
			return (System.Windows.FontWeight)XamlHelpers.MatchPublicStaticProperty(typeof(System.Windows.FontWeights), input);
		}
	}
	
	/// <summary>
	/// Encodes FontStyle enum
	/// </summary>
	[Export(typeof(System.ComponentModel.TypeConverter))]
	[ExportMetadata("ConvertedType", typeof(System.Windows.FontStyle))]
	public class FontStyleSerializer : ToStringSerializer<System.Windows.FontStyle>
	{
		/// <inheritdoc />
		protected override System.Windows.FontStyle StringToType(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, string input)
		{
			// The lookup works like the FontWeight one, but against the FontStyles properties.
			return (System.Windows.FontStyle)XamlHelpers.MatchPublicStaticProperty(typeof(System.Windows.FontStyles), input);
		}
	}
	
	/// <summary>
	/// Encodes FontStretch instances
	/// </summary>
	[Export(typeof(System.ComponentModel.TypeConverter))]
	[ExportMetadata("ConvertedType", typeof(System.Windows.FontStretch))]
	public class FontStretchSerializer : ToStringSerializer<System.Windows.FontStretch>
	{
		/// <inheritdoc />
		protected override System.Windows.FontStretch StringToType(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, string input)
		{
			// The lookup works like the FontWeight one, but against the FontStretches properties.
			return (System.Windows.FontStretch)XamlHelpers.MatchPublicStaticProperty(typeof(System.Windows.FontStretches), input);
		}
	}

	/// <summary>
	/// Encodes Color instances
	/// </summary>
	[ExportMetadata("ConvertedType", typeof(System.Windows.Media.Color))]
	[Export(typeof(System.ComponentModel.TypeConverter))]
	public class ColorSerializer : TwoWaySerializer<System.Windows.Media.Color>
	{
		/// <inheritdoc />
		protected override System.Windows.Media.Color StringToType(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, string input)
		{
			string colorString = input;
			if (colorString.StartsWith("#", StringComparison.Ordinal))
			{
				// The pattern requires three or four hex pairs after '#'. It is not anchored at
				// the end, so "#AABBCCDDEE" matches its first four pairs and ignores the rest,
				// while the short form "#FFF" does not match.
				var hexRegex = new System.Text.RegularExpressions.Regex(@"#(([0-9a-fA-F]{2}){3,4})");
				var hexMatch = hexRegex.Match(colorString);
				if (hexMatch.Success)
				{
					// Group 2 is the repeated inner pair, and its Captures hold every pair in
					// order. "#80FF0000" gives 80, FF, 00 and 00, and the {3,4} limit keeps the
					// count at three or four.
					byte[] values = new byte[hexMatch.Groups[2].Captures.Count];
					for (int count = 0; count < hexMatch.Groups[2].Captures.Count; count++)
					{
						values[count] = byte.Parse(hexMatch.Groups[2].Captures[count].Value, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture);
					}
					System.Windows.Media.Color color = new System.Windows.Media.Color();
					if (values.Count() == 3)
					{
						// The six-digit form is RGB with alpha forced to opaque. "#FF0000" gives
						// A=255, R=255, G=0, B=0.
						color = System.Windows.Media.Color.FromArgb(255, values[0], values[1], values[2]);

					}
					else if (values.Count() == 4)
					{
						// The eight-digit form reads alpha first. "#80FF0000" gives A=128, R=255,
						// G=0, B=0.
						color = System.Windows.Media.Color.FromArgb(values[0], values[1], values[2], values[3]);
					}
					return color;
				}
			}
			else
			{
				// Text without '#' is treated as a color name looked up among the Colors
				// properties and unboxed to Color.
				return (System.Windows.Media.Color)XamlHelpers.MatchPublicStaticProperty(typeof(System.Windows.Media.Colors), colorString);
			}
			// This is reached only when a '#' string fails the pattern, and it returns transparent
			// black with all four channels zero.
			return default(System.Windows.Media.Color);
		}

		/// <inheritdoc />
		protected override string TypeToString(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, System.Windows.Media.Color input)
		{
			// The eight-digit ARGB form is written even for opaque colors, so opaque red becomes
			// "#FFFF0000", which parses back through the four-pair branch.
			return string.Format(culture, "#{0}{1}{2}{3}", input.A.ToString("X2", culture), input.R.ToString("X2", culture), input.G.ToString("X2", culture), input.B.ToString("X2", culture));
		}
	}

	/// <summary>
	/// Encodes TimeSpan instances
	/// </summary>
	[Export(typeof(System.ComponentModel.TypeConverter))]
	[ExportMetadata("ConvertedType", typeof(System.TimeSpan))]
	public class TimeSpanSerializer : ToStringSerializer<System.TimeSpan>
	{
		/// <inheritdoc />
		protected override System.TimeSpan StringToType(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, string input)
		{
			// Parsing uses the current culture rather than the supplied one, and bad text throws
			// FormatException or OverflowException.
			return System.TimeSpan.Parse(input, System.Globalization.CultureInfo.CurrentCulture);
		}
	}

	/// <summary>
	/// Encodes Guid instances
	/// </summary>
	[Export(typeof(System.ComponentModel.TypeConverter))]
	[ExportMetadata("ConvertedType", typeof(System.Guid))]
	public class GuidSerializer : ToStringSerializer<System.Guid>
	{
		/// <inheritdoc />
		protected override System.Guid StringToType(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, string input)
		{
			// The Guid constructor throws FormatException for text it cannot read.
			return new System.Guid(input);
		}
	}

	/// <summary>
	/// Encodes KeyTime instances
	/// </summary>
	[Export(typeof(System.ComponentModel.TypeConverter))]
	[ExportMetadata("ConvertedType", typeof(System.Windows.Media.Animation.KeyTime))]
	public class KeyTimeSerializer : ToStringSerializer<System.Windows.Media.Animation.KeyTime>
	{
		/// <inheritdoc />
		protected override System.Windows.Media.Animation.KeyTime StringToType(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, string input)
		{
			// Any colon selects the time-span branch, so "0:0:1" becomes a KeyTime one second in.
			// Percent forms and any other keyword reach the exception.
			if (input.Contains(':'))
			{
				var time = System.TimeSpan.Parse(input, System.Globalization.CultureInfo.CurrentCulture);
				return System.Windows.Media.Animation.KeyTime.FromTimeSpan(time);
			}
			else if (input == "Uniform")
			{
				return System.Windows.Media.Animation.KeyTime.Uniform;
			}
			else
			{
				throw new ArgumentException("Invalid KeyTime format.", "input");
			}
		}
	}

	/// <summary>
	/// Encodes Duration instances
	/// </summary>
	[Export(typeof(System.ComponentModel.TypeConverter))]
	[ExportMetadata("ConvertedType", typeof(System.Windows.Duration))]
	public class DurationConverter : ToStringSerializer<System.Windows.Duration>
	{
		/// <inheritdoc />
		protected override System.Windows.Duration StringToType(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, string input)
		{
			// The keywords must match exactly, including case. Any other text is parsed as a
			// TimeSpan with the supplied culture, so "0:0:2" becomes two seconds.
			switch (input)
			{
				case "Automatic":
					return System.Windows.Duration.Automatic;
				case "Forever":
					return System.Windows.Duration.Forever;
				default:
					var value = new System.Windows.Duration(System.TimeSpan.Parse(input, culture));
					return value;
			}
		}
	}

	/// <summary>
	/// Encodes RepeatBehavior instances
	/// </summary>
	[Export(typeof(System.ComponentModel.TypeConverter))]
	[ExportMetadata("ConvertedType", typeof(System.Windows.Media.Animation.RepeatBehavior))]
	public class RepeatBehaviorConverter : ToStringSerializer<System.Windows.Media.Animation.RepeatBehavior>
	{
		/// <inheritdoc />
		protected override System.Windows.Media.Animation.RepeatBehavior StringToType(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, string input)
		{
			// "Forever" must match exactly; any other text is a count or a duration.
			if (input == "Forever")
			{
				return System.Windows.Media.Animation.RepeatBehavior.Forever;
			}
			else
			{
				// Every 'x' is removed, so "3x" becomes the iteration count 3 and "1.5x" the count
				// 1.5. What remains, if not a number, must be a duration, or TimeSpan.Parse throws.
				input = input.Replace("x", string.Empty);
				// After the 'x' is stripped, plain numbers such as "3" become an iteration count.
				// Text with colons fails this parse and falls through.
				if (double.TryParse(input, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double count))
				{
					return new System.Windows.Media.Animation.RepeatBehavior(count);
				}

				// "0:0:5" becomes a repeat that lasts five seconds. Text that is neither a number
				// nor a time span throws here.
				return new System.Windows.Media.Animation.RepeatBehavior(System.TimeSpan.Parse(input, System.Globalization.CultureInfo.InvariantCulture));
			}
		}
	}
	
	/// <summary>
	/// Serializes PropertyPath instances.
	/// </summary>
	[Export(typeof(System.ComponentModel.TypeConverter))]
	[ExportMetadata("ConvertedType", typeof(System.Windows.PropertyPath))]
	public class PropertyPathConverter : TwoWaySerializer<System.Windows.PropertyPath>
	{
		/// <inheritdoc />
		protected override System.Windows.PropertyPath StringToType(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, string input)
		{
			return new System.Windows.PropertyPath(input);
		}

		/// <inheritdoc />
		protected override string TypeToString(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, System.Windows.PropertyPath input)
		{
			// Only the Path string is written, and StringToType builds a path with no extra
			// parameters from it.
			return input.Path;
		}
	}

	/// <summary>
	/// Serializes double instances.
	/// </summary>
	[Export(typeof(System.ComponentModel.TypeConverter))]
	[ExportMetadata("ConvertedType", typeof(double))]
	public class DoubleConverter : TwoWaySerializer<double>
	{
		/// <inheritdoc />
		protected override double StringToType(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, string input)
		{
			// "Auto" maps to NaN, the value WPF uses for an automatic length. Anything else is
			// parsed with the invariant culture.
			if (input == "Auto")
			{
				return double.NaN;
			}
			else
			{
				return double.Parse(input, System.Globalization.CultureInfo.InvariantCulture);
			}
		}

		/// <inheritdoc />
		protected override string TypeToString(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, double input)
		{
			// The "r" round-trip format gives back the exact same double when parsed. NaN is
			// written as "NaN", not "Auto", and invariant double.Parse reads that back as NaN.
			return input.ToString("r", System.Globalization.CultureInfo.InvariantCulture);
		}
	}
	
	/// <summary>
	/// Serializes int instances.
	/// </summary>
	[Export(typeof(System.ComponentModel.TypeConverter))]
	[ExportMetadata("ConvertedType", typeof(int))]
	public class Int32Converter : ToStringSerializer<int>
	{
		/// <inheritdoc />
		protected override int StringToType(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, string input)
		{
			// The supplied culture decides which number formats are accepted, and a null culture
			// means the current culture. Overflowing values throw OverflowException.
			return int.Parse(input, culture);
		}
	}

	/// <summary>
	/// Serializes bool instances.
	/// </summary>
	[Export(typeof(System.ComponentModel.TypeConverter))]
	[ExportMetadata("ConvertedType", typeof(bool))]
	public class BooleanConverter : ToStringSerializer<bool>
	{
		/// <inheritdoc />
		protected override bool StringToType(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, string input)
		{
			// bool.Parse accepts "True" or "False" in any case, with surrounding whitespace, and
			// throws FormatException for other text. The culture is ignored.
			return bool.Parse(input);
		}
	}
}
