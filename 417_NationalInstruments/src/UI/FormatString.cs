using System;
using System.ComponentModel;
using System.Globalization;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Converters;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Formats the double values of a scale, cursor or annotation as numbers, in engineering notation, as dates
	/// or as elapsed times, with a .NET format string (written new: declared nowhere in the tree; the members are
	/// those its converter, the elements and the controls call). Date and elapsed-time values are the doubles
	/// that DataConverter makes of DateTime and TimeSpan values.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(FormatStringConverter))]
	public class FormatString
	{
		private readonly FormatStringMode mode;
		private readonly string format;

		public FormatString()
			: this(FormatStringMode.Numeric, "G")
		{
		}

		public FormatString(FormatStringMode mode, string format)
		{
			if (!Enum.IsDefined(typeof(FormatStringMode), mode))
			{
				throw ExceptionBuilderBase.InvalidEnumArgument("mode", (int)mode, typeof(FormatStringMode));
			}
			this.mode = mode;
			this.format = format ?? string.Empty;
		}

		/// <summary>How values are formatted.</summary>
		public FormatStringMode Mode
		{
			get { return mode; }
		}

		/// <summary>The .NET format string applied to the value (to the mantissa in engineering mode).</summary>
		public string Format
		{
			get { return format; }
		}

		/// <summary>Formats a value with the current culture.</summary>
		public string FormatDouble(double value)
		{
			return FormatDouble(value, CultureInfo.CurrentCulture);
		}

		/// <summary>Formats a value with the given culture.</summary>
		public string FormatDouble(double value, IFormatProvider provider)
		{
			switch (mode)
			{
				case FormatStringMode.DateTime:
					return ((DateTime)DataConverter.Convert(value, typeof(DateTime))).ToString(format, provider);
				case FormatStringMode.ElapsedTime:
					return ((TimeSpan)DataConverter.Convert(value, typeof(TimeSpan))).ToString(format, provider);
				case FormatStringMode.Engineering:
					return FormatEngineering(value, provider);
				default:
					return value.ToString(format, provider);
			}
		}

		private static readonly string[] PrefixSymbols = { "y", "z", "a", "f", "p", "n", "\u00b5", "m", "", "k", "M", "G", "T", "P", "E", "Z", "Y" };
		private static readonly string[] PrefixNames = { "yocto", "zepto", "atto", "femto", "pico", "nano", "micro", "milli", "", "kilo", "mega", "giga", "tera", "peta", "exa", "zetta", "yotta" };

		/// <summary>
		/// Engineering notation: the mantissa lies in [1, 1000) and the exponent is a multiple of three. The format
		/// is a notation, then optional digits (the decimal places of the mantissa; none means as many as needed)
		/// and an optional 'quoted' unit:
		///  "ee"/"EE" write the exponent after an e/E ("12.5e3"); a third letter ("eee") always signs it ("12.5e+3");
		///  "S" writes the SI prefix symbol ("12.5k"), "SS" its name ("12.5kilo"); lowercase s/ss put a space
		///  before the prefix. Any other format is applied to the mantissa, followed by "E" and the exponent.
		/// </summary>
		private string FormatEngineering(double value, IFormatProvider provider)
		{
			int exponent = 0;
			double mantissa = value;
			if (value != 0.0 && !double.IsNaN(value) && !double.IsInfinity(value))
			{
				exponent = (int)Math.Floor(Math.Log10(Math.Abs(value)) / 3.0) * 3;
				mantissa = value / Math.Pow(10.0, exponent);
			}
			int i = 0;
			while (i < format.Length && (format[i] == 'e' || format[i] == 'E' || format[i] == 's' || format[i] == 'S'))
			{
				i++;
			}
			string notation = format.Substring(0, i);
			int digitsStart = i;
			while (i < format.Length && char.IsDigit(format[i]))
			{
				i++;
			}
			string digits = format.Substring(digitsStart, i - digitsStart);
			string unit = string.Empty;
			if (i < format.Length && format[i] == '\'' && format.EndsWith("'", StringComparison.Ordinal) && format.Length - i >= 2)
			{
				unit = format.Substring(i + 1, format.Length - i - 2);
				i = format.Length;
			}
			bool known = i == format.Length && notation.Length > 0 &&
				(IsRun(notation, 'e') && notation.Length >= 2 && notation.Length <= 3 || IsRun(notation, 's') && notation.Length <= 2);
			if (!known)
			{
				string text = mantissa.ToString(format, provider);
				return exponent == 0 ? text : text + "E" + exponent.ToString(CultureInfo.InvariantCulture);
			}
			string number = mantissa.ToString(digits.Length == 0 ? "0.###############" : "F" + digits, provider);
			char letter = notation[0];
			if (letter == 'e' || letter == 'E')
			{
				string sign = exponent < 0 ? "-" : (notation.Length == 3 ? "+" : string.Empty);
				return number + letter + sign + Math.Abs(exponent).ToString(CultureInfo.InvariantCulture) + unit;
			}
			int index = exponent / 3 + 8;
			if (index < 0 || index >= PrefixSymbols.Length)
			{
				return number + "E" + exponent.ToString(CultureInfo.InvariantCulture) + unit;
			}
			string prefix = notation.Length == 2 ? PrefixNames[index] : PrefixSymbols[index];
			return number + (letter == 's' ? " " : string.Empty) + prefix + unit;
		}

		private static bool IsRun(string text, char letter)
		{
			foreach (char c in text)
			{
				if (char.ToLowerInvariant(c) != letter || c != text[0])
				{
					return false;
				}
			}
			return true;
		}

		public override bool Equals(object obj)
		{
			FormatString other = obj as FormatString;
			return other != null && other.mode == mode && string.Equals(other.format, format, StringComparison.Ordinal);
		}

		public override int GetHashCode()
		{
			return mode.GetHashCode() ^ format.GetHashCode();
		}

		public override string ToString()
		{
			return format;
		}
	}
}
