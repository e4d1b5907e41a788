/*
 * Converts a double to text and text back to a double under one of six mode types. Each instance
 * keeps a NumericFormatModeDescriptor and hands it out as a service. The static factories check
 * counts, fill the descriptor and pick one of three private implementations: FormattedMode for
 * generic, simple-double and scientific .NET format strings, EngineeringMode for FormatString
 * engineering output, and IntegerMode for binary and hexadecimal. Equality and hashing read only
 * the descriptor. IsValidChange is built on TryParse, so it follows whichever parser the mode
 * uses.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Converters;

namespace NationalInstruments.UI
{
	/// <summary>
	/// How a numeric value is shown and read back as text: with a .NET format string (generic), as a fixed-point
	/// number (simple double), in scientific or engineering notation, or as a binary or hexadecimal integer
	/// (written new: declared nowhere in the tree; the factories are those its converter writes and the controls
	/// call). An integer mode rounds the value to the nearest integer; a padding pads it with leading zeros.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(NumericFormatModeConverter))]
	public abstract class NumericFormatMode : EnumObject, IServiceProvider
	{
		/// <summary>
		/// These apply when a factory gets no precision: "F2" shows 3.14159 as "3.14", and "E2"
		/// shows it as "3.14E+000".
		/// </summary>
		private const int DefaultSimpleDoublePrecision = 2;
		private const int DefaultScientificPrecision = 2;

		private readonly NumericFormatModeDescriptor descriptor;

		/// <summary>
		/// Because the constructor is private, only the nested implementations can derive from this
		/// class.
		/// </summary>
		private NumericFormatMode(NumericFormatModeDescriptor descriptor)
		{
			this.descriptor = descriptor;
		}

		public sealed override Type UnderlyingType
		{
			get { return typeof(NumericFormatMode); }
		}

		public override string Name
		{
			// Name comes from the descriptor's type alone, so two generic modes with different
			// format strings share one Name.
			get { return descriptor.Type.ToString(); }
		}

		/// <summary>The text of the value for the state it is formatted for.</summary>
		public abstract string FormatValue(object context, NumericFormatModeArgs args);

		/// <summary>Reads a value written in this mode; false when the text is not one.</summary>
		public abstract bool TryParse(string text, out double value);

		/// <summary>
		/// Whether text typed into a numeric edit may stand: empty text, a value in this mode, or the start of one
		/// (a sign, a trailing decimal point or exponent that one more digit completes).
		/// </summary>
		public virtual bool IsValidChange(NumericEditChangeArgs args)
		{
			double value;
			string text = args.NewValue;
			// Appending "0" accepts an unfinished entry. For example, "1e+" fails to parse, but
			// "1e+0" parses, so the typed text stays. "1." and "12" parse as they are.
			return text.Length == 0 || TryParse(text, out value) || TryParse(text + "0", out value);
		}

		object IServiceProvider.GetService(Type serviceType)
		{
			// Any service type other than NumericFormatModeDescriptor gives null.
			return serviceType == typeof(NumericFormatModeDescriptor) ? descriptor : null;
		}

		public override bool Equals(object obj)
		{
			NumericFormatMode other = obj as NumericFormatMode;
			// Modes of different types are never equal, even when a generic format string matches
			// the one a simple-double mode builds.
			if (other == null || other.descriptor.Type != descriptor.Type)
			{
				return false;
			}
			NumericFormatModeDescriptor a = descriptor, b = other.descriptor;
			// The format provider is not part of the comparison, so two generic modes with the
			// same format and different providers compare equal.
			return a.Format == b.Format && a.Precision == b.Precision && a.Padding == b.Padding && a.Uppercase == b.Uppercase && a.WysiwygEditing == b.WysiwygEditing;
		}

		public override int GetHashCode()
		{
			// Uppercase and WysiwygEditing are left out of the hash, which still gives equal modes
			// equal hashes. For example, Precision 3 and Padding 4 give 3 ^ 1024 = 1027, XORed
			// with the type's hash.
			return descriptor.Type.GetHashCode() ^ descriptor.Precision ^ (descriptor.Padding << 8) ^ (descriptor.Format == null ? 0 : descriptor.Format.GetHashCode());
		}

		public static NumericFormatMode CreateGenericMode(string format)
		{
			return CreateGenericMode(format, CultureInfo.CurrentCulture);
		}

		public static NumericFormatMode CreateGenericMode(string format, IFormatProvider provider)
		{
			NumericFormatModeDescriptor descriptor = new NumericFormatModeDescriptor(NumericFormatModeType.Generic);
			descriptor.Format = format;
			return new FormattedMode(descriptor, format, provider);
		}

		public static NumericFormatMode CreateSimpleDoubleMode()
		{
			// This overload sets no Precision on the descriptor; it only builds the "F2" format
			// string.
			return new FormattedMode(new NumericFormatModeDescriptor(NumericFormatModeType.SimpleDouble), "F" + DefaultSimpleDoublePrecision, CultureInfo.CurrentCulture);
		}

		public static NumericFormatMode CreateSimpleDoubleMode(int precision)
		{
			// A negative precision throws. Zero is allowed: "F0" shows 2.5 with no decimals.
			CheckCount(precision, "precision");
			NumericFormatModeDescriptor descriptor = new NumericFormatModeDescriptor(NumericFormatModeType.SimpleDouble);
			descriptor.Precision = precision;
			// The invariant culture keeps the digits of the format string plain ASCII. For
			// example, precision 3 gives "F3", which shows 1.23456 as "1.235".
			return new FormattedMode(descriptor, "F" + precision.ToString(CultureInfo.InvariantCulture), CultureInfo.CurrentCulture);
		}

		public static NumericFormatMode CreateScientificMode()
		{
			return new FormattedMode(new NumericFormatModeDescriptor(NumericFormatModeType.Scientific), "E" + DefaultScientificPrecision, CultureInfo.CurrentCulture);
		}

		public static NumericFormatMode CreateScientificMode(int precision)
		{
			CheckCount(precision, "precision");
			NumericFormatModeDescriptor descriptor = new NumericFormatModeDescriptor(NumericFormatModeType.Scientific);
			descriptor.Precision = precision;
			return new FormattedMode(descriptor, "E" + precision.ToString(CultureInfo.InvariantCulture), CultureInfo.CurrentCulture);
		}

		public static NumericFormatMode CreateScientificMode(int precision, bool uppercase)
		{
			CheckCount(precision, "precision");
			NumericFormatModeDescriptor descriptor = new NumericFormatModeDescriptor(NumericFormatModeType.Scientific);
			descriptor.Precision = precision;
			descriptor.Uppercase = uppercase;
			// A lowercase "e" writes a lowercase exponent marker. For example, "e3" shows 1500 as
			// "1.500e+003".
			return new FormattedMode(descriptor, (uppercase ? "E" : "e") + precision.ToString(CultureInfo.InvariantCulture), CultureInfo.CurrentCulture);
		}

		public static NumericFormatMode CreateEngineeringMode(string format)
		{
			return CreateEngineeringMode(format, CultureInfo.CurrentCulture);
		}

		public static NumericFormatMode CreateEngineeringMode(string format, bool wysiwygEditing)
		{
			return CreateEngineeringMode(format, CultureInfo.CurrentCulture, wysiwygEditing);
		}

		public static NumericFormatMode CreateEngineeringMode(string format, IFormatProvider provider)
		{
			NumericFormatModeDescriptor descriptor = new NumericFormatModeDescriptor(NumericFormatModeType.Engineering);
			descriptor.Format = format;
			// The wysiwyg flag is kept only in the descriptor, where it takes part in equality;
			// EngineeringMode itself does not read it.
			return new EngineeringMode(descriptor, format, provider);
		}

		public static NumericFormatMode CreateEngineeringMode(string format, IFormatProvider provider, bool wysiwygEditing)
		{
			NumericFormatModeDescriptor descriptor = new NumericFormatModeDescriptor(NumericFormatModeType.Engineering);
			descriptor.Format = format;
			descriptor.WysiwygEditing = wysiwygEditing;
			return new EngineeringMode(descriptor, format, provider);
		}

		public static NumericFormatMode CreateBinaryMode()
		{
			// A padding of 0 leaves the digits as they are, because PadLeft never shortens text.
			return new IntegerMode(new NumericFormatModeDescriptor(NumericFormatModeType.Binary), 2, 0, false);
		}

		public static NumericFormatMode CreateBinaryMode(int padding)
		{
			CheckCount(padding, "padding");
			NumericFormatModeDescriptor descriptor = new NumericFormatModeDescriptor(NumericFormatModeType.Binary);
			descriptor.Padding = padding;
			return new IntegerMode(descriptor, 2, padding, false);
		}

		public static NumericFormatMode CreateHexadecimalMode()
		{
			// Hexadecimal defaults to uppercase, so 255 shows as "FF". CreateHexadecimalMode(4,
			// false) would show it as "00ff".
			return new IntegerMode(new NumericFormatModeDescriptor(NumericFormatModeType.Hexadecimal), 16, 0, true);
		}

		public static NumericFormatMode CreateHexadecimalMode(int padding)
		{
			CheckCount(padding, "padding");
			NumericFormatModeDescriptor descriptor = new NumericFormatModeDescriptor(NumericFormatModeType.Hexadecimal);
			descriptor.Padding = padding;
			return new IntegerMode(descriptor, 16, padding, true);
		}

		public static NumericFormatMode CreateHexadecimalMode(int padding, bool uppercase)
		{
			CheckCount(padding, "padding");
			NumericFormatModeDescriptor descriptor = new NumericFormatModeDescriptor(NumericFormatModeType.Hexadecimal);
			descriptor.Padding = padding;
			descriptor.Uppercase = uppercase;
			return new IntegerMode(descriptor, 16, padding, uppercase);
		}

		/// <summary>
		/// Rejects only negative counts; zero passes.
		/// </summary>
		private static void CheckCount(int count, string name)
		{
			if (count < 0)
			{
				throw ExceptionBuilderBase.ArgumentOutOfRange(name);
			}
		}

		/// <summary>A .NET numeric format string.</summary>
		private sealed class FormattedMode : NumericFormatMode
		{
			private readonly string format;
			private readonly IFormatProvider provider;

			public FormattedMode(NumericFormatModeDescriptor descriptor, string format, IFormatProvider provider)
				: base(descriptor)
			{
				this.format = format;
				// A null provider falls back to the culture that is current when the mode is
				// created, and the mode keeps that culture.
				this.provider = provider ?? CultureInfo.CurrentCulture;
			}

			public override string FormatValue(object context, NumericFormatModeArgs args)
			{
				return args.Value.ToString(format, provider);
			}

			public override bool TryParse(string text, out double value)
			{
				// Float allows surrounding whitespace, a sign, a decimal point and an exponent,
				// and AllowThousands adds group separators. For example, "1,234.5" reads as 1234.5
				// in a culture that uses a comma as the group separator.
				return double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, provider, out value);
			}
		}

		/// <summary>Engineering notation through FormatString; text is read back as a plain number.</summary>
		private sealed class EngineeringMode : NumericFormatMode
		{
			private readonly FormatString format;
			private readonly IFormatProvider provider;

			public EngineeringMode(NumericFormatModeDescriptor descriptor, string format, IFormatProvider provider)
				: base(descriptor)
			{
				this.format = new FormatString(FormatStringMode.Engineering, format);
				this.provider = provider ?? CultureInfo.CurrentCulture;
			}

			public override string FormatValue(object context, NumericFormatModeArgs args)
			{
				return format.FormatDouble(args.Value, provider);
			}

			public override bool TryParse(string text, out double value)
			{
				// Parsing is the same as in FormattedMode. Text written by FormatString reads back
				// only if it is also a plain .NET number in the provider's culture.
				return double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, provider, out value);
			}
		}

		/// <summary>A whole number in base 2 or 16, padded with zeros.</summary>
		private sealed class IntegerMode : NumericFormatMode
		{
			private readonly int radix;
			private readonly int padding;
			private readonly bool uppercase;

			public IntegerMode(NumericFormatModeDescriptor descriptor, int radix, int padding, bool uppercase)
				: base(descriptor)
			{
				this.radix = radix;
				this.padding = padding;
				this.uppercase = uppercase;
			}

			public override string FormatValue(object context, NumericFormatModeArgs args)
			{
				double value = args.Value;
				// NaN and infinity have no integer digits, so they are shown in the culture's
				// usual double text.
				if (double.IsNaN(value) || double.IsInfinity(value))
				{
					return value.ToString(CultureInfo.CurrentCulture);
				}
				// The value is clamped to the long range and then rounded with halves away from
				// zero, so 2.5 becomes 3 and -2.5 becomes -3.
				long whole = (long)Math.Round(Math.Max(long.MinValue, Math.Min(long.MaxValue, value)), MidpointRounding.AwayFromZero);
				// Negative values come out as 64-bit two's complement. For example, -1 becomes
				// sixteen "f" digits in hexadecimal and sixty-four "1" digits in binary.
				string text = Convert.ToString(whole, radix);
				text = uppercase ? text.ToUpperInvariant() : text.ToLowerInvariant();
				// Padding only widens the text. For example, 5 in binary with padding 4 gives
				// "0101", and text longer than the padding is kept whole.
				return text.PadLeft(padding, '0');
			}

			public override bool TryParse(string text, out double value)
			{
				value = 0.0;
				// Empty text gives false here; IsValidChange accepts empty text through its own
				// length check.
				if (string.IsNullOrEmpty(text))
				{
					return false;
				}
				try
				{
					// Sixteen hex digits with the top bit set read back as a negative number, so
					// "FFFFFFFFFFFFFFFF" gives -1, the reverse of FormatValue.
					value = Convert.ToInt64(text.Trim(), radix);
					return true;
				}
				catch (FormatException)
				{
					return false;
				}
				catch (OverflowException)
				{
					return false;
				}
				catch (ArgumentException)
				{
					return false;
				}
			}
		}
	}
}
