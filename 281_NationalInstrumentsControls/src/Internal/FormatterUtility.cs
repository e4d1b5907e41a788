using System;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
	/// <summary>Provides utility methods relating to formatting and parsing string values.</summary>
	internal static class FormatterUtility
	{
		/// <summary>
		/// A factor that represents the absence of any SI prefix or other magnitude-based factor.
		/// </summary>
		internal const double None = 1;

		/// <summary>The SI prefix factor corresponding to the symbol "Y" (yotta).</summary>
		internal const double YottaConstant = 1000000000000000000000000.0;

		/// <summary>The SI prefix factor corresponding to the symbol "Z" (zetta).</summary>
		internal const double ZettaConstant = 1000000000000000000000.0;

		/// <summary>The SI prefix factor corresponding to the symbol "E" (exa).</summary>
		internal const double ExaConstant = 1000000000000000000.0;

		/// <summary>The SI prefix factor corresponding to the symbol "P" (peta).</summary>
		internal const double PetaConstant = 1000000000000000.0;

		/// <summary>The SI prefix factor corresponding to the symbol "T" (tera).</summary>
		internal const double TeraConstant = 1000000000000.0;

		/// <summary>The SI prefix factor corresponding to the symbol "G" (giga).</summary>
		internal const double GigaConstant = 1000000000.0;

		/// <summary>The SI prefix factor corresponding to the symbol "M" (mega).</summary>
		internal const double MegaConstant = 1000000.0;

		/// <summary>The SI prefix factor corresponding to the symbol "k" (kilo).</summary>
		internal const double KiloConstant = 1000;

		/// <summary>The SI prefix factor corresponding to the symbol "h" (hecto).</summary>
		internal const double HectoConstant = 100;

		/// <summary>The SI prefix factor corresponding to the symbol "da" (deca).</summary>
		internal const double DecaConstant = 10;

		/// <summary>The SI prefix factor corresponding to the symbol "d" (deci).</summary>
		internal const double DeciConstant = 0.1;

		/// <summary>The SI prefix factor corresponding to the symbol "c" (centi).</summary>
		internal const double CentiConstant = 0.01;

		/// <summary>The SI prefix factor corresponding to the symbol "m" (milli).</summary>
		internal const double MilliConstant = 0.001;

		/// <summary>The SI prefix factor corresponding to the symbols "µ" and "u" (micro).</summary>
		internal const double MicroConstant = 0.000001;

		/// <summary>The SI prefix factor corresponding to the symbol "n" (nano).</summary>
		internal const double NanoConstant = 0.000000001;

		/// <summary>The SI prefix factor corresponding to the symbol "p" (pico).</summary>
		internal const double PicoConstant = 0.000000000001;

		/// <summary>The SI prefix factor corresponding to the symbol "f" (femto).</summary>
		internal const double FemtoConstant = 0.000000000000001;

		/// <summary>The SI prefix factor corresponding to the symbol "a" (atto).</summary>
		internal const double AttoConstant = 0.000000000000000001;

		/// <summary>The SI prefix factor corresponding to the symbol "z" (zepto).</summary>
		internal const double ZeptoConstant = 0.000000000000000000001;

		/// <summary>The SI prefix factor corresponding to the symbol "y" (yocto).</summary>
		internal const double YoctoConstant = 0.000000000000000000000001;

		/// <summary>The property name used when parsing values by using a format string.</summary>
		internal static readonly string ValueFormatKey = LocalizationHelpers.NotLocalized("Value Format");

		/// <summary>Formats the specified value as a string.</summary>
		/// <typeparam name="TData">The type of the value to format.</typeparam>
		/// <param name="logCategory">The category to which to log any warnings that should occur.</param>
		/// <param name="value">The value to format.</param>
		/// <param name="args">Information related to the formatting.</param>
		/// <param name="format">The format string used to format the value.</param>
		/// <param name="shortFormat">The format string used to format the value in its shortest form.</param>
		/// <returns>The formatted value.</returns>
		/// <remarks>
		/// If <paramref name="shortFormat" /> is valid, this method prefers its formatted string when it is shorter,
		/// or when <paramref name="format" /> fails or formats zero incorrectly.
		/// </remarks>
		public static string Format<TData>(string logCategory, TData value, ValuePresenterArgs args, FormatString format, FormatString shortFormat = null)
		{
			string displayString;
			// When the main format fails, displayString still holds whatever TryFormat left in it;
			// the short format below can replace it, otherwise that value is returned as is.
			bool formatValid = format.TryFormat(logCategory, value, args, out displayString);
			if (FormatString.IsValidShortFormat(shortFormat, format, formatValid))
			{
				try
				{
					string displayStringShort;
					if (shortFormat.TryFormat(logCategory, value, args, out displayStringShort))
					{
						// The main format wins only when it succeeded, is no longer than the short
						// form, and has not rendered zero incorrectly; a tie in length keeps the
						// main format.
						if (formatValid
							&& (displayStringShort.Length >= displayString.Length)
							&& !format.IsIncorrectlyFormattedZero(logCategory, value, args, displayString))
						{
							Log.Info(logCategory, "Preferring format string value \"{0}\" to short-format string value \"{1}\".", displayString, displayStringShort);
						}
						else
						{
							Log.Info(logCategory, "Preferring short-format string value \"{0}\" to format string value \"{1}\".", displayStringShort, displayString);

							// The short form replaces the main one when the main format failed, is
							// longer, or rendered zero incorrectly.
							displayString = displayStringShort;
						}
					}
				}
				catch (FormatException e)
				{
					Log.Warning(logCategory, "Could not format {0} value with \"{1}\" format string: {2}", typeof(TData), shortFormat, e.Message);
				}
			}

			return displayString;
		}

		/// <summary>
		/// Parses the given value by using the specified formatter and a fallback subroutine if initially
		/// unsuccessful.
		/// </summary>
		/// <typeparam name="TData">The type of the value to parse.</typeparam>
		/// <param name="logCategory">The category to which to log any warnings that should occur.</param>
		/// <param name="trySIFallback">
		/// If <see langword="true"/>, automatically handles a numeric text input with an SI scale factor.
		/// </param>
		/// <param name="value">The value to parse.</param>
		/// <param name="args">Information related to the parsing.</param>
		/// <returns>The parsed value.</returns>
		public static TData Parse<TData>(string logCategory, bool trySIFallback, string value, ValuePresenterArgs args)
		{
			DalneLix.GuardParam(args, "args").NotNull();

			// Parse throws through the guard when no formatter exists, whereas TryParse reports
			// false for the same case.
			IOpFormat<TData> formatter = Default<TData>.Formatter;
			DalneLix.GuardCondition(
				formatter != null,
				LocalizationHelpers.NotLocalized("Could not find IOpFormat implementation to parse TData type ") + typeof(TData).GetDisplayName());

			TData returnValue;
			// Order matters: the "Value Format" pattern is tried first, then the general TryParse
			// with its SI fallback, and only then the throwing parse, so its exception describes
			// the raw input.
			if (!TryParseWithValueFormat(formatter, value, args, out returnValue))
			{
				if (!TryParse(logCategory, trySIFallback, value, args, out returnValue))
				{
					returnValue = formatter.Parse(value, null, args.Culture);
				}
			}
			
			return returnValue;
		}

		/// <summary>
		/// Parses the given value by using the specified formatter and a fallback subroutine if initially
		/// unsuccessful.
		/// </summary>
		/// <typeparam name="TData">The type of the value to parse.</typeparam>
		/// <param name="logCategory">The category to which to log any warnings that should occur.</param>
		/// <param name="useSIFallback">
		/// If <see langword="true"/>, automatically handles a numeric text input with an SI scale factor.
		/// </param>
		/// <param name="input">The value to be parsed.</param>
		/// <param name="args">Information related to the parsing.</param>
		/// <param name="parsedValue">The return value which contains the parsed value.</param>
		/// <returns><see langword="true" /> if successful; otherwise, <see langword="false" />.</returns>
		public static bool TryParse<TData>(string logCategory, bool useSIFallback, string input, ValuePresenterArgs args, out TData parsedValue)
		{
			DalneLix.GuardParam(args, "args").NotNull();

			IOpFormat<TData> formatter = Default<TData>.Formatter;
			if (formatter == null)
			{
				Log.Info(logCategory, "Could not find {0} implementation to parse string \"{1}\".", typeof(IOpFormat<TData>), input);
				parsedValue = default(TData);
				return false;
			}

			Log.Verbose(logCategory, "Parsing {0} value from string \"{1}\".", typeof(TData), input);

			// Each step runs only if the previous one failed; the whitespace-stripped retry lets
			// input such as "1 000" parse where the raw text does not.
			bool returnValue =
			   // Parse the value by using the value format.
			   TryParseWithValueFormat(formatter, input, args, out parsedValue)
			   // Parse the value by using the input as entered in the text box.
			   || formatter.TryParse(input, null, args.Culture, out parsedValue)
			   // Parse the value by using the whitespace-trimmed input as entered in the text box.
			   || formatter.TryParse(input.RemoveWhitespace(), null, args.Culture, out parsedValue);

			// The SI fallback needs the type's descriptor to support scalar multiplication;
			// without it, an input such as "5k" simply fails.
			if (!returnValue && useSIFallback)
			{
				double factor;
				string fallbackInput = input;
				IOpScalarMultiplication<TData> multiplication = Default<TData>.Descriptor as IOpScalarMultiplication<TData>;
				if (multiplication != null
					&& FormatterUtility.TryParseSISuffix(ref fallbackInput, out factor))
				{
					Log.Verbose(logCategory, "Parsing {0} value from string \"{1}\" with SI factor \"{2}\".", typeof(TData), fallbackInput, factor);

					TData value;
					// For "2.5 k", fallbackInput is "2.5" and factor 1000, so the result is 2500
					// when TryMultiply succeeds.
					if (formatter.TryParse(fallbackInput, null, args.Culture, out value)
						|| formatter.TryParse(fallbackInput.RemoveWhitespace(), null, args.Culture, out value))
					{
						// A failed multiplication (for example an overflow reported by the
						// descriptor) makes the whole parse fail even though the number itself
						// parsed.
						returnValue = multiplication.TryMultiply(value, factor, out parsedValue).IsSuccess();
					}
				}
			}

			string status = returnValue
				? "Parsed {0} value '{1}' from string \"{2}\"."
				: "Could not parse {0} value from string \"{2}\".";

			// On failure parsedValue is whatever the last attempt left in it, so the logged value
			// is only meaningful on success.
			Log.Info(logCategory, status, typeof(TData), parsedValue, input);

			return returnValue;
		}

		/// <summary>Attempts to parse the given value by using the '<see cref="ValueFormatKey" />' property.</summary>
		/// <typeparam name="TData">The type of the value to parse.</typeparam>
		/// <param name="formatter">The formatter to use for parsing the value.</param>
		/// <param name="input">The value to be parsed.</param>
		/// <param name="args">Information related to the parsing.</param>
		/// <param name="parsedValue">The return value which contains the parsed value.</param>
		/// <returns><see langword="true" /> if successful; otherwise, <see langword="false" />.</returns>
		private static bool TryParseWithValueFormat<TData>(IOpFormat<TData> formatter, string input, ValuePresenterArgs args, out TData parsedValue)
		{
			parsedValue = default(TData);
			string fallbackInput;
			// An absent or empty "Value Format" entry skips this step rather than parsing with an
			// empty pattern.
			return args.TryGetDataValue(ValueFormatKey, out fallbackInput)
				&& !string.IsNullOrEmpty(fallbackInput)
				&& formatter.TryParse(input, fallbackInput, args.Culture, out parsedValue);
		}

		/// <summary>Tries to extract an SI scale factor from a numeric input value.</summary>
		/// <param name="input">A potentially modified version of the input.</param>
		/// <param name="factor">The SI factor extracted from the input.</param>
		/// <returns><see langword="true" /> if an SI factor could be extracted; otherwise, <see langword="false" />.</returns>
		/// <summary>Returns whether the input ends in an SI prefix that follows a number, as in "2.5 k".</summary>
		public static bool ContainsSISuffix(this string input)
		{
			double factor;
			return TryParseSISuffix(ref input, out factor);
		}

		/// <summary>Parses a number with an optional SI prefix ("2.5 k" is 2500); returns the boxed double, or null.</summary>
		public static object TryParseDoubleSISuffix(string input, System.Globalization.CultureInfo culture)
		{
			double result;
			return TryParseDoubleSI(input, culture, out result) ? (object)result : null;
		}

		/// <summary>Parses a number with an optional SI prefix; a number that does not parse throws a <see cref="FormatException"/>.</summary>
		public static object TryParseDoubleSISuffixWithParse(string input, System.Globalization.CultureInfo culture)
		{
			var text = input ?? throw new FormatException("No number to parse.");
			double factor;
			if (!TryParseSISuffix(ref text, out factor))
			{
				factor = 1;
			}

			return double.Parse(text, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, culture) * factor;
		}

		/// <summary>
		/// Parses a complex number whose parts may carry SI prefixes, as in "-1.5 k + (2 m)i"; returns the boxed
		/// <see cref="ComplexDouble"/>, or null.
		/// </summary>
		public static object TryParseComplexDoubleSISuffix(string input, System.Globalization.CultureInfo culture)
		{
			double real, imaginary;
			if (ComplexParser.AttemptParse(input, System.Globalization.NumberStyles.Float, culture, ParseDoubleSIPart, out real, out imaginary))
			{
				return new ComplexDouble(real, imaginary);
			}

			return TryParseDoubleSI(input, culture, out real) ? (object)new ComplexDouble(real, 0) : null;
		}

		/// <summary>Parses a complex number whose parts may carry SI prefixes; text that does not parse throws a <see cref="FormatException"/>.</summary>
		public static object TryParseComplexDoubleSISuffixWithParse(string input, System.Globalization.CultureInfo culture)
		{
			return TryParseComplexDoubleSISuffix(input, culture) ?? throw new FormatException("Invalid complex number: " + input);
		}

		private static bool ParseDoubleSIPart(string input, System.Globalization.NumberStyles numberStyle, IFormatProvider provider, out double result)
		{
			// A prefixed imaginary part is written in parentheses, "(2 m)i", so the prefix is not read against the "i".
			var text = (input ?? string.Empty).Trim();
			if (text.StartsWith("(", StringComparison.Ordinal) && text.EndsWith(")", StringComparison.Ordinal))
			{
				text = text.Substring(1, text.Length - 2);
			}
			else if (text.Length > 1 && (text[0] == '+' || text[0] == '-') && text[1] == '(' && text.EndsWith(")", StringComparison.Ordinal))
			{
				text = text[0] + text.Substring(2, text.Length - 3);
			}

			return TryParseDoubleSI(text, provider, out result);
		}

		private static bool TryParseDoubleSI(string input, IFormatProvider provider, out double result)
		{
			var text = input?.Trim();
			double factor;
			if (string.IsNullOrEmpty(text) || !TryParseSISuffix(ref text, out factor))
			{
				factor = 1;
			}

			if (text != null && ComplexParser.TryParseDouble(text.Replace(" ", string.Empty), System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, provider, out result))
			{
				result *= factor;
				return true;
			}

			result = 0;
			return false;
		}

		public static bool TryParseSISuffix(ref string input, out double factor)
		{
			// Inputs ending in INF, NAN or Infinity are left alone so that their last letter (such
			// as "y" in "Infinity") is not mistaken for an SI prefix.
			if (string.IsNullOrWhiteSpace(input)
				|| input.OrdinalEndsWith("INF", ignoreCase: true)
				|| input.OrdinalEndsWith("NAN", ignoreCase: true)
				|| input.OrdinalEndsWith("Infinity", ignoreCase: true))
			{
				factor = None;
			}
			else
			{
				string trimmedEndInput = input.TrimEnd();
				// "da" is the only two-letter prefix; matching is case-insensitive here, but
				// TryGetSIFactor compares exactly, so "DA" is then rejected.
				int suffixLength = trimmedEndInput.OrdinalEndsWith("da", ignoreCase: true)
					? 2
					: 1;

				// The prefix must follow at least one character, so a lone "k" or "m" is not read
				// as a factor with no number.
				if ((trimmedEndInput.Length > suffixLength)
					&& TryGetSIFactor(trimmedEndInput.Substring(trimmedEndInput.Length - suffixLength), out factor))
				{
					// input is rewritten only on success; "12 M" becomes "12" with factor 1e6,
					// while a failed match leaves it untouched.
					input = trimmedEndInput.Substring(0, trimmedEndInput.Length - suffixLength).TrimEnd();
				}
				else
				{
					factor = None;
				}
			}

			return IsValidFactor(factor);
		}

		/// <summary>
		/// Translates an SI prefix to its equivalent factor.
		/// </summary>
		/// <param name="suffix">The potential SI prefix.</param>
		/// <param name="factor">The associated factor for <paramref name="suffix" />.</param>
		/// <returns>Whether a factor could be determined for <paramref name="suffix" />.</returns>
		private static bool TryGetSIFactor(string suffix, out double factor)
		{
			// Matching is case-sensitive because "M" (mega) and "m" (milli), and "Y"/"y", "Z"/"z",
			// "P"/"p", differ only by case.
			switch (suffix)
			{
				case "Y":
					factor = YottaConstant;
					break;
				case "Z":
					factor = ZettaConstant;
					break;
				case "E":
					factor = ExaConstant;
					break;
				case "P":
					factor = PetaConstant;
					break;
				case "T":
					factor = TeraConstant;
					break;
				case "G":
					factor = GigaConstant;
					break;
				case "M":
					factor = MegaConstant;
					break;
				case "k":
					factor = KiloConstant;
					break;
				case "h":
					factor = HectoConstant;
					break;
				case "da":
					factor = DecaConstant;
					break;
				case "d":
					factor = DeciConstant;
					break;
				case "c":
					factor = CentiConstant;
					break;
				case "m":
					factor = MilliConstant;
					break;
				// Both the micro sign and plain "u" map to micro so the prefix can be typed
				// without the special character.
				case "µ":
				case "u":
					factor = MicroConstant;
					break;
				case "n":
					factor = NanoConstant;
					break;
				case "p":
					factor = PicoConstant;
					break;
				case "f":
					factor = FemtoConstant;
					break;
				case "a":
					factor = AttoConstant;
					break;
				case "z":
					factor = ZeptoConstant;
					break;
				case "y":
					factor = YoctoConstant;
					break;
				default:
					factor = None;
					break;
			}

			return IsValidFactor(factor);
		}

		/// <summary>Returns whether or not the specified factor is a valid SI prefix factor.</summary>
		/// <param name="factor">The factor to evaluate.</param>
		/// <returns><see langword="true" /> if the given factor is an SI prefix; otherwise, <see langword="false" />.</returns>
		private static bool IsValidFactor(double factor)
		{
			// None (1) doubles as the "no prefix" sentinel, which works only because no SI prefix
			// has factor 1.
			return !factor.IsExactly(None);
		}
	}
}
