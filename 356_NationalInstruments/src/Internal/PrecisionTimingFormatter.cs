using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using NationalInstruments.Restricted;

namespace NationalInstruments.Internal
{
	class PrecisionTimingFormatter
	{
		#region Fields

		/// <summary>
		/// Exactly 2^-64 as a decimal string, so multiplying a count of fractional ticks by it
		/// gives the fraction of a second with no rounding. Example: 2^63 ticks gives 0.5.
		/// </summary>
		static readonly PreciseFloat s_fractionalPart = new PreciseFloat("0.0000000000000000000542101086242752217003726400434970855712890625", CultureInfo.InvariantCulture);
		/// <summary>
		/// 2^64, which is one past ulong.MaxValue. Multiplying a decimal fraction by it gives the
		/// number of 2^-64 second ticks. Example: 0.25 gives 4611686018427387904.
		/// </summary>
		static readonly PreciseFloat s_sevenF = new PreciseFloat("18446744073709551616", CultureInfo.InvariantCulture);
		/// <summary>
		/// Captures only the round-trip form, and only when it has 8 or more fractional digits.
		/// Group 1 is the date and time, group 2 is the fraction with its leading '.', and group 3
		/// is an optional 'Z' or +hh:mm offset. Shorter fractions are left for DateTime.Parse to
		/// handle on its own.
		/// </summary>
		static readonly Regex s_regexPreciseDTPattern = new Regex(@"^(\d{4}\-\d{2}\-\d{2}T\d{2}:\d{2}:\d{2})(\.\d{8,})(Z|(?:(?:\+|\-)\d{2}:\d{2}))?$", RegexOptions.Compiled);

		static readonly char[] s_nonZeroDecimalDigits = "123456789".ToCharArray();
		/// <summary>
		/// Index n is a format with n zero placeholders, so a custom part of length n is padded to
		/// at least n digits. The highest index, 15, also caps how many 'd' characters are allowed.
		/// </summary>
		static readonly string[] s_customFormat_reqPartialSeconds = new[] { "{0}", "{0:0}", "{0:00}", "{0:000}", "{0:0000}", "{0:00000}", "{0:000000}", "{0:0000000}", "{0:00000000}", "{0:000000000}", "{0:0000000000}", "{0:00000000000}", "{0:000000000000}", "{0:0000000000000}", "{0:00000000000000}", "{0:000000000000000}" };
		/// <summary>
		/// Used when the day count is nonzero. The entries are indexed by StandardFormat, so their
		/// order must match that enum.
		/// </summary>
		static readonly string[] s_standardFormat_long = new[] { "{0:0}.{1:00}:{2:00}:{3:00}", "{0:0}:{1:00}:{2:00}:{3:00}", "{0:0}:{1:0}:{2:00}:{3:00}" };
		/// <summary>
		/// Used when the day count is zero. "G" (index 1) still writes its day field, and the other
		/// two drop it.
		/// </summary>
		static readonly string[] s_standardFormat_short = new[] { "{1:00}:{2:00}:{3:00}", "{0:0}:{1:00}:{2:00}:{3:00}", "{1:0}:{2:00}:{3:00}" };

		/// <summary>
		/// The kinds of standard time span format specifiers.
		/// </summary>
		private enum StandardFormat
		{
			Invariant = 0,  // [-][d.]hh:mm:ss[.fffffff]
			GeneralLong = 1,// [-]d:hh:mm:ss.fffffff
			GeneralShort = 2// [-][d:]h:mm:ss[.FFFFFFF]
		}

		/// <summary>
		/// Describes one parsed piece of a custom time span format: its kind, where its content
		/// starts and how many characters it spans. The default value has length 0 and kind
		/// CharacterLiteral, which IsValid rejects.
		/// </summary>
		private struct CustomFormatResult
		{
			public readonly CustomFormatPart Part;
			public readonly int Start;
			public readonly int Length;

			public static CustomFormatResult Invalid { get { return default(CustomFormatResult); } }
			private CustomFormatResult(CustomFormatPart part, int start, int length)
			{
				Part = part;
				Start = start;
				Length = length;
			}
			/// <summary>
			/// A string literal ends with a closing quote that is not part of Start..Length, so one
			/// more character is skipped.
			/// </summary>
			public int NextIndex { get { return Start + Length + ((Part == CustomFormatPart.StringLiteral) ? 1 : 0); } }
			public bool IsValid(int currentIndex, int formatLength)
			{
				// An empty quoted literal ('') is allowed. Every other part must cover at least
				// one character.
				var minLength = (Part == CustomFormatPart.StringLiteral) ? 0 : 1;
				return (Length >= minLength)            // a part has at least one character
					&& (Start >= currentIndex)          // start is the next expected character
					&& !(NextIndex > formatLength);     // next is at most the end of the format
			}

			public override string ToString()
			{
				if (!IsValid(0, int.MaxValue)) { return "Invalid"; }
				return "{0}: [{1}]+|{2}|".FormatWithCurrentCulture(Part, Start, Length);
			}
			public static CustomFormatResult ForCharacterLiteral(int startIndex)
			{
				return new CustomFormatResult(CustomFormatPart.CharacterLiteral, startIndex, 1);
			}
			public static CustomFormatResult ForStringLiteral(int startIndex, int endIndex)
			{
				// A missing closing quote gives IndexOf = -1. That is passed through as the length
				// so IsValid fails.
				var literalLength = (endIndex < 0) ? endIndex : endIndex - startIndex;
				return new CustomFormatResult(CustomFormatPart.StringLiteral, startIndex, literalLength);
			}
			public static CustomFormatResult ForFractionalSeconds(int startIndex, int digits, bool required)
			{
				var part = required ? CustomFormatPart.RequiredFractionalSeconds : CustomFormatPart.OptionalFractionalSeconds;
				return new CustomFormatResult(part, startIndex, digits);
			}
			public static CustomFormatResult ForWholeTimePart(CustomFormatPart part, int startIndex, int digits)
			{
				// Days may take up to 15 digits. Hours, minutes and seconds take at most 2. Length
				// -1 marks the part invalid.
				var maxDigits = (part == CustomFormatPart.Days) ? s_customFormat_reqPartialSeconds.Length - 1 : 2;
				if (digits > maxDigits) { digits = -1; } //indicates an invalid result
				return new CustomFormatResult(part, startIndex, digits);
			}
		}

		private enum CustomFormatPart
		{
			CharacterLiteral = 0,
			StringLiteral = 1,
			Days = 2,
			Hours = 3,
			Minutes = 4,
			Seconds = 5,
			RequiredFractionalSeconds = 6,
			OptionalFractionalSeconds = 7,
		}
		#endregion Fields

		#region Public Static Methods

		/// <summary>Converts the string representation of a time value to its <see cref="NationalInstruments.PrecisionDateTime" /> equivalent, using the specified format provider.</summary>
		/// <param name="dateTimeString">A string that contains a time value to convert.</param>
		/// <returns>An object that is equivalent to the time contained in <paramref name="dateTimeString" />.</returns>
		/// <exception cref="System.ArgumentNullException"><paramref name="dateTimeString" /> is <c>null</c>.</exception>
		/// <exception cref="System.FormatException"><paramref name="dateTimeString" /> does not contain a valid string representation of a date and time.</exception>
		public static PrecisionDateTime ParseDateTime(string dateTimeString, IFormatProvider formatProvider)
		{
			return ParseDateTime(dateTimeString, formatProvider, DateTimeStyles.AllowWhiteSpaces);
		}

		/// <summary>Converts the string representation of a time value to its <see cref="NationalInstruments.PrecisionDateTime" /> equivalent, using the specified culture.</summary>
		/// <remarks>To convert the string representation of a time value in a specific culture to its <see cref="NationalInstruments.PrecisionDateTime" /> equivalent, you call the ParseDateTime(String, IFormatProvider, DateTimeStyles) method.</remarks>
		/// <param name="dateTimeString">A string that contains a date and time to convert.</param>
		/// <param name="formatProvider">An object that supplies culture-specific date and time style.</param>
		/// <param name="dateTimeStyles">A bitwise combination of the enumeration values that indicates the permitted format of dateTimeString.</param>
		/// <returns>An object that is equivalent to the date and time contained in <paramref name="dateTimeString" />.</returns>
		/// <exception cref="System.ArgumentNullException"><paramref name="dateTimeString" /> is <c>null</c>.</exception>
		/// <exception cref="System.FormatException"><paramref name="dateTimeString" /> does not contain a valid string representation of a date and time.</exception>
		///  <exception cref="System.ArgumentException"> <paramref name="dateTimeStyles" /> is not a valid combination of <see cref="System.Globalization.DateTimeStyles" /> values.</exception>
		public static PrecisionDateTime ParseDateTime(string dateTimeString, IFormatProvider formatProvider, DateTimeStyles dateTimeStyles)
		{
			string parsableDateTime;
			ulong fractionalSecondTicks;
			// The fraction is split off first because DateTime.Parse cannot hold more than 7
			// fractional digits.
			ParseAndRemoveFractionalSeconds(dateTimeString, out parsableDateTime, out fractionalSecondTicks);
			var dateTime = new PrecisionDateTime(DateTime.Parse(parsableDateTime, formatProvider, dateTimeStyles));
			// A zero fraction keeps whatever sub-second value DateTime.Parse produced.
			if (fractionalSecondTicks != 0)
			{
				// WholeSeconds and Kind come from the parsed value, and the ticks parsed from the
				// fraction replace its sub-second part.
				return new PrecisionDateTime(dateTime.WholeSeconds, fractionalSecondTicks, dateTime.Kind);
			}
			return dateTime;
		}

		/// <summary>Converts the specified string representation of a date and time to its <see cref="NationalInstruments.PrecisionDateTime" /> equivalent and returns a value that indicates whether the conversion succeeded.</summary>
		/// <param name="dateTimeString">A string that contains a date and time to convert.</param>
		/// <param name="precisionDateTime">When this method returns, contains the <see cref="NationalInstruments.PrecisionDateTime" /> value equivalent to the date and time contained in <paramref name="dateTimeString" />.</param>
		/// <returns> <c>true</c> if the <paramref name="dateTimeString" /> parameter was converted successfully; otherwise, <c>false</c>.</returns>
		/// <exception cref="System.ArgumentNullException"><paramref name="dateTimeString" /> is <c>null</c>.</exception>
		public static bool TryParseDateTime(string dateTimeString, out PrecisionDateTime precisionDateTime)
		{
			return TryParseDateTime(dateTimeString, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out precisionDateTime);
		}

		/// <summary>Converts the specified string representation of a date and time to its <see cref="NationalInstruments.PrecisionDateTime" /> equivalent and returns a value that indicates whether the conversion succeeded.</summary>
		/// <remarks>
		/// The <paramref name="formatProvider" /> parameter is an <see cref="System.IFormatProvider" /> implementation, such as a <see cref="System.Globalization.CultureInfo" /> object, a <see cref="System.Globalization.DateTimeFormatInfo" /> object, or a custom <see cref="System.IFormatProvider" /> implementation. Use it to specify culture-specific formatting information. Typically, <paramref name="formatProvider" /> is a <see cref="System.Globalization.CultureInfo" /> object that represents culture-related date and time formatting information.
		/// <para>If <paramref name="dateTimeString" /> is an empty string or does not contain a valid string representation of a date and time, the method returns <c>false</c> and <paramref name="precisionDateTime" /> is set to <see cref="NationalInstruments.PrecisionDateTime.MinValue" />.</para>
		/// </remarks>
		/// <param name="dateTimeString">A string that contains a date and time to convert.</param>
		/// <param name="formatProvider">An object that supplies culture-specific date and time style.</param>
		/// <param name="dateTimeStyles">A bitwise combination of the enumeration values that indicates the permitted format of dateTimeString.</param>
		/// <param name="precisionDateTime">When this method returns, contains the <see cref="NationalInstruments.PrecisionDateTime" /> value equivalent to the date and time contained in <paramref name="dateTimeString" />.</param>
		/// <returns><c>true</c> if the <paramref name="dateTimeString" /> parameter was converted successfully; otherwise, <c>false</c>.</returns>
		public static bool TryParseDateTime(string dateTimeString, IFormatProvider formatProvider, DateTimeStyles dateTimeStyles, out PrecisionDateTime precisionDateTime)
		{
			// This is set up front so the out value is MinValue whenever parsing fails.
			precisionDateTime = PrecisionDateTime.MinValue;
			string parsableDateTime;
			ulong fractionalSecondTicks;
			ParseAndRemoveFractionalSeconds(dateTimeString, out parsableDateTime, out fractionalSecondTicks);
			DateTime dateTime;
			var result = DateTime.TryParse(parsableDateTime, formatProvider, dateTimeStyles, out dateTime);
			if (result)
			{
				precisionDateTime = new PrecisionDateTime(dateTime);
				if (fractionalSecondTicks > 0)
				{
					precisionDateTime = new PrecisionDateTime(precisionDateTime.WholeSeconds, fractionalSecondTicks, dateTime.Kind);
				}
			}
			return result;
		}

		private static void ParseAndRemoveFractionalSeconds(string fractionalDateTime, out string parsableDateTime, out ulong fractionalSeconds)
		{
			fractionalSeconds = 0;
			// The regex is anchored at both ends and has no whitespace, so padded input does not
			// match. Such input goes to DateTime.Parse unchanged.
			var match = s_regexPreciseDTPattern.Match(fractionalDateTime);
			if (match.Success)
			{
				// Drops group 2 and joins the offset back on, so DateTime.Parse sees a string with
				// no fraction.
				parsableDateTime = match.Groups[1].Value + match.Groups[3].Value;
				var fractionPart = match.Groups[2].Value;
				if (!string.IsNullOrEmpty(fractionPart))
				{
					// Always uses the invariant culture, because the regex only accepts '.' as the
					// separator.
					fractionalSeconds = FromFractionalToPicoSeconds(fractionPart, CultureInfo.InvariantCulture);
				}
				return;
			}
			parsableDateTime = fractionalDateTime;
		}

		#region Format DateTime

		/// <summary>
		/// Formats the date time.
		/// </summary>
		/// <param name="precisionDateTime">The precision date time.</param>
		/// <returns>System.String.</returns>
		public static string FormatDateTimeRoundTrip(PrecisionDateTime precisionDateTime)
		{
			// Unspecified Kind gets no offset suffix.
			var offsetString = String.Empty;
			if (precisionDateTime.Kind == DateTimeKind.Utc)
			{
				offsetString = "Z";
			}
			else if (precisionDateTime.Kind == DateTimeKind.Local)     //Get Machine's Offset
			{
				var offset = TimeZoneInfo.Local.GetUtcOffset(precisionDateTime.ToDateTime());
				// Hours carries the sign for negative offsets, and the minutes use Abs so
				// "-05:-30" cannot appear. Example: -5:30 gives "-05:30".
				offsetString = offset.Hours.ToString("00", CultureInfo.InvariantCulture) + ":" +
											 Math.Abs(offset.Minutes).ToString("00", CultureInfo.InvariantCulture);
				if (offset >= TimeSpan.Zero)
				{
					offsetString = "+" + offsetString;
				}
			}

			// Returns text that starts with the decimal separator, such as ".5" or ".0". Format
			// slot {6} relies on that.
			var fractionalSeconds = FromPicoToFractionalSeconds(precisionDateTime.FractionalSecondTicks, CultureInfo.InvariantCulture, int.MaxValue);

			return string.Format(CultureInfo.InvariantCulture, s_customPrecisionFormat,
					precisionDateTime.Year,                                 // yyyy
					precisionDateTime.Month,                                // MM
					precisionDateTime.Day,                                  // dd
					precisionDateTime.Hour,                                 // hh
					precisionDateTime.Minute,                               // mm
					precisionDateTime.Second,                               // ss
					fractionalSeconds,                                      // .ssssssss
					offsetString                                            // empty or +hh:mm or -hh:mm
					);
		}

		const string s_customPrecisionFormat = "{0:D4}-{1:D2}-{2:D2}T{3:D2}:{4:D2}:{5:D2}{6}{7}";

		#endregion

		#region Time Span Formatting

		/// <summary>Converts the value of the current <see cref="NationalInstruments.PrecisionTimeSpan" /> object to its equivalent string representation using the specified format and culture-specific format information.</summary>
		/// <param name="format">A format string.</param>
		/// <param name="formatProvider">An object that supplies culture-specific formatting information.</param>
		/// <returns>A string representation of the value of the current <see cref="NationalInstruments.PrecisionTimeSpan" /> object as specified by <paramref name="format" /> and <paramref name="formatProvider" />.</returns>
		/// <exception cref="System.FormatException">The  <paramref name="format" /> is invalid.</exception>
		public static string FormatTimeSpan(PrecisionTimeSpan precisionTimeSpan, string format, IFormatProvider formatProvider)
		{
			// An empty or null format falls back to the constant "c" format.
			if (string.IsNullOrEmpty(format)) { format = "c"; }
			var culture = GetInvariantCulture(formatProvider);

			var preciseValue = precisionTimeSpan.GetPrecisionTimeValue();
			var isNegative = preciseValue < PrecisionTimeValue.ZeroValue;
			var wholeDays = Math.Abs(preciseValue.Days);
			// The sign is kept here, so timeComponents must take Duration() to get magnitudes. The
			// days are made absolute separately.
			var wholeSeconds = preciseValue.WholeSeconds % 86400L;
			var timeComponents = new PrecisionTimeValue(wholeSeconds, precisionTimeSpan.FractionalSecondTicks).Duration();

            // A single character is always treated as a standard specifier. Longer strings are
            // parsed as custom formats.
            return (format.Length == 1) ?
				FormatTimeSpan_Standard(timeComponents, wholeDays, isNegative, format[0], culture) :
				FormatTimeSpan_Custom(timeComponents, wholeDays, format, culture);
		}

		/// <summary>
		/// Formatting for <see cref="PrecisionTimeSpan.ToString"/> with custom format strings.
		/// </summary>
		private static string FormatTimeSpan_Custom(PrecisionTimeValue timeComponents, long wholeDays, string format, CultureInfo culture)
		{
			// "%d\.hh\:mm\:ss\.ffffffffff"
			// "d'.'hh':'mm':'ss'.'ffffffffff"
			// "g\dd\h\hh\mm\mss\sffffffffff"

			var baseIndex = DecimalPointPosition(culture).Length;

			var formatted = new StringBuilder();
			var validResult = CustomFormatResult.ForCharacterLiteral(0);

			// The loop advances by NextIndex, so each part's Start and Length must cover the whole
			// part. Otherwise it would loop or skip characters.
			for (var currentIndex = 0; currentIndex < format.Length; currentIndex = validResult.NextIndex)
			{
				validResult = FindCustomPart(format, currentIndex);
				// This catches an unterminated quote, a trailing '%' or '\', and too many d/h/m/s
				// characters.
				if (!validResult.IsValid(currentIndex, format.Length))
				{
					throw ExceptionBuilder.TimeSpanInvalidCustomFormat();
				}
				switch (validResult.Part)
				{
					case CustomFormatPart.CharacterLiteral:
					case CustomFormatPart.StringLiteral:
						formatted.Append(format, validResult.Start, validResult.Length);
						break;
					case CustomFormatPart.Days:
						var daysFormat = s_customFormat_reqPartialSeconds[validResult.Length];
						formatted.AppendFormat(culture, daysFormat, wholeDays);
						break;
					case CustomFormatPart.Hours:
						var hoursFormat = s_customFormat_reqPartialSeconds[validResult.Length];
						formatted.AppendFormat(culture, hoursFormat, timeComponents.Hours);
						break;
					case CustomFormatPart.Minutes:
						var minutesFormat = s_customFormat_reqPartialSeconds[validResult.Length];
						formatted.AppendFormat(culture, minutesFormat, timeComponents.Minutes);
						break;
					case CustomFormatPart.Seconds:
						var secondsFormat = s_customFormat_reqPartialSeconds[validResult.Length];
						formatted.AppendFormat(culture, secondsFormat, timeComponents.Seconds);
						break;
					case CustomFormatPart.RequiredFractionalSeconds:
						{
							var fractional = FromPicoToFractionalSeconds(timeComponents.FractionalSecondTicks, culture, validResult.Length);
							// Fewer digits come back when the fraction has trailing zeros.
							// Example: ticks for 0.5 with "fff" gives "5" and then pads to "500".
							var requiredCharacters = Math.Min(fractional.Length - baseIndex, validResult.Length);
							formatted.Append(fractional, baseIndex, requiredCharacters);
							var paddingCount = validResult.Length - requiredCharacters;
							if (paddingCount > 0)
							{
								formatted.Append('0', paddingCount);
							}
						}
						break;
					case CustomFormatPart.OptionalFractionalSeconds:
						{
							var fractional = FromPicoToFractionalSeconds(timeComponents.FractionalSecondTicks, culture, validResult.Length);
							// Index of the last digit this part may show, limited by the digits
							// actually available.
							var optionalLastIndex = Math.Min(baseIndex + validResult.Length, fractional.Length) - 1;
							var lastNonZero = fractional.LastIndexOfAny(s_nonZeroDecimalDigits, optionalLastIndex);
							// Trailing zeros are dropped. If every digit is zero, nothing is
							// appended, because nextIndex equals baseIndex.
							var nextIndex = Math.Max(baseIndex, 1 + lastNonZero);
							formatted.Append(fractional, baseIndex, nextIndex - baseIndex);
						}
						break;
					default:
						throw ExceptionBuilder.TimeSpanInvalidCustomFormat();
				}
			}

			return formatted.ToString();
		}

		/// <summary>
		/// Gets the number of consecutive characters that are equal to the character at <paramref name="startIndex"/> in <paramref name="format"/>.
		/// </summary>
		/// <param name="format">The format string.</param>
		/// <param name="startIndex">The index of the first character in the consecutive sequence. 
		/// This is also the minimum value.</param>
		private static int CountConsecutiveCharacters(string format, int startIndex)
		{
			// The caller must make sure startIndex is in range. The result is always at least 1.
			var c = format[startIndex];
			var minIndex = startIndex;
			do
			{
				startIndex++;
			} while ((startIndex < format.Length) && (format[startIndex] == c));
			var consecutiveLength = startIndex - minIndex;

			return consecutiveLength;
		}

		/// <summary>
		/// Gets info about the next part of the <paramref name="format"/> string that starts at <paramref name="startIndex"/>.
		/// </summary>
		private static CustomFormatResult FindCustomPart(string format, int startIndex)
		{
			var nextIndex = startIndex + 1;
			var firstFormatChar = format[startIndex];

			switch (firstFormatChar)
			{
				// Literal String
				case '\'':
					var end = format.IndexOf("'", nextIndex, StringComparison.Ordinal);
					return CustomFormatResult.ForStringLiteral(nextIndex, end);

				// Single custom format specifier
				case '%':
					// A lone trailing '%' has nothing to apply to.
					return (nextIndex >= format.Length) ? CustomFormatResult.Invalid :
						
						FindCountedCustomPart(format, nextIndex, 1);

				// Escaped character
				case '\\':
					// The escaped character is copied literally. At the end of the string its
					// NextIndex goes past the length and IsValid rejects it.
					return CustomFormatResult.ForCharacterLiteral(nextIndex);

			}
			// Any other character must start a run of d/h/m/s/f/F.
			return FindCountedCustomPart(format, startIndex);
		}

		/// <summary>
		/// Gets info about the next part of the <paramref name="format"/> string,
		/// that starts at <paramref name="startIndex"/> and has a known <paramref name="repeatCount"/>.
		/// </summary>
		private static CustomFormatResult FindCountedCustomPart(string format, int startIndex, int? repeatCount = null)
		{
			// After '%' exactly one character is taken, even when the same character follows.
			var repeat = repeatCount ?? CountConsecutiveCharacters(format, startIndex);

			var firstFormatChar = format[startIndex];
			switch (firstFormatChar)
			{
				case 'd':
					return CustomFormatResult.ForWholeTimePart(CustomFormatPart.Days, startIndex, repeat);
				case 'h':
					return CustomFormatResult.ForWholeTimePart(CustomFormatPart.Hours, startIndex, repeat);
				case 'm':
					return CustomFormatResult.ForWholeTimePart(CustomFormatPart.Minutes, startIndex, repeat);
				case 's':
					return CustomFormatResult.ForWholeTimePart(CustomFormatPart.Seconds, startIndex, repeat);
				case 'f':
					return CustomFormatResult.ForFractionalSeconds(startIndex, repeat, required: true);
				case 'F':
					return CustomFormatResult.ForFractionalSeconds(startIndex, repeat, required: false);
			}
			// Reached via '%', an unknown character gives Invalid and the caller throws. Reached
			// directly, this throws with the offending character.
			return (repeatCount.HasValue) ? CustomFormatResult.Invalid :
				//else if we got here organicly
				throw ExceptionBuilder.TimeSpanInvalidCustomFormat(firstFormatChar);
		}

		/// <summary>
		/// Formatting for <see cref="PrecisionTimeSpan.ToString"/> with standard format specifier.
		/// </summary>
		private static string FormatTimeSpan_Standard(PrecisionTimeValue timeComponents, long wholeDays, bool isNegative, char formatChar, CultureInfo culture)
		{
			var formatType = GetStandardFormat(formatChar);

			var formatSet = (wholeDays != 0) ? s_standardFormat_long : s_standardFormat_short;
			var format = formatSet[(int)formatType];

			// The constant format must not vary by culture, so it replaces the caller's culture.
			if (formatType == StandardFormat.Invariant) { culture = CultureInfo.InvariantCulture; }

			var formatted = new StringBuilder();
			if (isNegative)
			{
				var negativeSign = NegativeSign(culture);
				formatted.Append(negativeSign);
			}

			formatted.AppendFormat(culture, format, wholeDays, timeComponents.Hours, timeComponents.Minutes, timeComponents.Seconds);
			// "G" always writes a fraction. The others write one only when it is nonzero.
			if ((formatType == StandardFormat.GeneralLong) || (timeComponents.FractionalSecondTicks != 0))
			{
				var fractional = FromPicoToFractionalSeconds(timeComponents.FractionalSecondTicks, culture, int.MaxValue);
				formatted.Append(fractional);

				// Constant and "G" pad to 8 characters, the separator plus 7 digits. For example
				// ".5" becomes ".5000000". "g" is not padded.
				int outDigits = ((formatType == StandardFormat.GeneralLong) || (formatType == StandardFormat.Invariant)) ? 8 : 0;
				int paddingRequired = outDigits - fractional.Length;
				if (paddingRequired > 0)
				{
					formatted.Append('0', paddingRequired);
				}
			}

			return formatted.ToString();
		}

		private static StandardFormat GetStandardFormat(char formatChar)
		{
			switch (formatChar)
			{
				//round-trip "c" (constant), "T" (optional), and "t" (compatibility)
				case 'T':
				case 'c':
				case 't':
					return StandardFormat.Invariant;
				case 'G':
					return StandardFormat.GeneralLong;
				case 'g':
					return StandardFormat.GeneralShort;
			}
			throw ExceptionBuilder.TimeSpanInvalidStandardFormat(formatChar);
		}

		/// <summary>Converts a string representation of a time interval to its <see cref="NationalInstruments.PrecisionTimeSpan" /> equivalent, using the specified culture-specific format information.</summary>
		/// <param name="timeSpanString">A string that specifies a time interval.</param>
		/// <param name="formatProvider">An <see cref="System.IFormatProvider" /> implementation that provides culture-specific format information about <paramref name="timeSpanString" />.</param>
		/// <returns>A time interval that corresponds to <paramref name="timeSpanString" />.</returns>
		/// <exception cref="System.ArgumentNullException"><paramref name="timeSpanString" /> is <c>null</c>.</exception>
		/// <exception cref="System.FormatException"><paramref name="timeSpanString" /> does not contain a valid time interval.</exception>
		public static PrecisionTimeSpan ParseTimeSpan(string timeSpanString, IFormatProvider formatProvider)
		{
			var culture = GetInvariantCulture(formatProvider);

			string trimmedTimeSpan;
			ulong fractionalSecondTicks;
			bool isNegative;
			long wholeDays;
			// Splits off the sign, a day count the TimeSpan parser might reject, and the fraction
			// of a second. The TimeSpan parser then reads only hh:mm:ss.
			ParseAndRemoveFractionalSeconds(timeSpanString, culture, out isNegative, out trimmedTimeSpan, out wholeDays, out fractionalSecondTicks);

			// parse whole seconds last
			var adjusted = TimeSpan.Parse(trimmedTimeSpan, CultureInfo.InvariantCulture);
			var result = new PrecisionTimeSpan(adjusted);

			// The whole seconds come from TimeSpan.Parse, and the fraction ticks replace its
			// sub-second part.
			if (fractionalSecondTicks > 0)
			{
				result = new PrecisionTimeSpan(result.WholeSeconds, fractionalSecondTicks);
			}

			// The negative sign was stripped, so negation happens here. It comes before the days
			// are added because wholeDays is already signed.
			if (isNegative)
			{
				result = result.Negate();
			}

			if (wholeDays != 0)
			{
				// checked makes a day count too large for seconds throw OverflowException instead
				// of wrapping.
				result = result + new PrecisionTimeSpan(checked(wholeDays * 86400L), 0);
			}

			return result;
		}

		/// <summary>Converts the string representation of a time interval to its <see cref="NationalInstruments.PrecisionTimeSpan" /> equivalent and returns a value that indicates whether the conversion succeeded.</summary>
		/// <param name="timeSpanString">A string that specifies a time interval.</param>
		/// <param name="precisionTimeSpan">When this method returns, contains the <see cref="NationalInstruments.PrecisionTimeSpan" /> value equivalent to the time interval contained in <paramref name="timeSpanString" />.</param>
		/// <returns> <c>true</c> if the <paramref name="timeSpanString" /> parameter was converted successfully; otherwise, <c>false</c>.</returns>
		public static bool TryParseTimeSpan(string timeSpanString, out PrecisionTimeSpan precisionTimeSpan)
		{
			return TryParseTimeSpan(timeSpanString, CultureInfo.CurrentCulture, out precisionTimeSpan);
		}

		/// <summary>Converts the specified span of characters that represent a time interval to its <see cref="NationalInstruments.PrecisionTimeSpan" /> equivalent and returns a value that indicates whether the conversion succeeded.</summary>
		/// <param name="timeSpanString">A string that specifies a time interval.</param>
		/// <param name="formatProvider">An object that provides culture-specific format information about <paramref name="timeSpanString" />.</param>
		/// <param name="precisionTimeSpan">When this method returns, contains an object that represents the time interval specified by <paramref name="timeSpanString" />, or <see cref="NationalInstruments.PrecisionTimeSpan.Zero" /> if the conversion failed.</param>
		/// <returns> <c>true</c> if the <paramref name="timeSpanString" /> parameter was converted successfully; otherwise, <c>false</c>.</returns>
		public static bool TryParseTimeSpan(string timeSpanString, IFormatProvider formatProvider, out PrecisionTimeSpan precisionTimeSpan)
		{
			// Null or blank input returns false here instead of reaching the splitter, which would
			// throw on null.
			if (String.IsNullOrWhiteSpace(timeSpanString))
			{
				precisionTimeSpan = default(PrecisionTimeSpan);
				return false;
			}

			var culture = GetInvariantCulture(formatProvider);

			string trimmedTimeSpan;
			ulong fractionalSecondTicks;
			bool isNegative;
			long wholeDays;
			try
			{
				ParseAndRemoveFractionalSeconds(timeSpanString, culture, out isNegative, out trimmedTimeSpan, out wholeDays, out fractionalSecondTicks);
			}
			catch (FormatException)
			{
				precisionTimeSpan = PrecisionTimeSpan.Zero;
				return false;
			}
			catch (OverflowException)
			{
				precisionTimeSpan = PrecisionTimeSpan.Zero;
				return false;
			}

			// parse whole seconds last
			TimeSpan adjusted;
			var result = TimeSpan.TryParse(trimmedTimeSpan, CultureInfo.InvariantCulture, out adjusted);

			precisionTimeSpan = new PrecisionTimeSpan(adjusted);

			if (result)
			{
				if (fractionalSecondTicks > 0)
				{
					precisionTimeSpan = new PrecisionTimeSpan(precisionTimeSpan.WholeSeconds, fractionalSecondTicks);
				}

				if (isNegative)
				{
					precisionTimeSpan = precisionTimeSpan.Negate();
				}

				if (wholeDays != 0)
				{
					var daysInSeconds = wholeDays * 86400L;

					precisionTimeSpan = precisionTimeSpan + new PrecisionTimeSpan(daysInSeconds, 0);
					// Unchecked multiplication: if the product wraps around, dividing it back does
					// not give wholeDays, and that is reported as failure.
					result = (daysInSeconds / 86400L == wholeDays);
				}
			}

			if (!result)
			{
				precisionTimeSpan = PrecisionTimeSpan.Zero;
			}
			return result;
		}

		private static void ParseAndRemoveFractionalSeconds(string fractionalTimeSpan, CultureInfo culture, out bool isNegative, out string parsableString, out long wholeDays, out ulong fractionalSeconds)
		{
			var decimalPoint = DecimalPointPosition(culture);
			var secondsIndex = fractionalTimeSpan.LastIndexOf(decimalPoint, StringComparison.Ordinal);
			// The culture's separator was not found, so the code falls back to the invariant one.
			if (secondsIndex < 0)
			{
				// Try reverting to invariant
				var invariantPoint = DecimalPointPosition(CultureInfo.InvariantCulture);
				var lastIndex = fractionalTimeSpan.LastIndexOf(invariantPoint, StringComparison.Ordinal);
				// A leading invariant negative sign with no '.' also switches parsing to
				// invariant, so the sign gets stripped.
				var anyInvariantPoint = lastIndex >= 0 || fractionalTimeSpan.OrdinalStartsWith(NegativeSign(CultureInfo.InvariantCulture), true);
				if (anyInvariantPoint)
				{
					secondsIndex = lastIndex;
					decimalPoint = invariantPoint;
					culture = CultureInfo.InvariantCulture; // use invariant to parse and format
				}
			}

			var negativeSign = NegativeSign(culture);
			isNegative = fractionalTimeSpan.OrdinalStartsWith(negativeSign, true);
			if (isNegative)
			{
				// Keeps secondsIndex pointing at the same character after the sign is removed.
				secondsIndex -= negativeSign.Length;
				fractionalTimeSpan = fractionalTimeSpan.Substring(negativeSign.Length);
			}

			var daysIndex = 1 + secondsIndex;
			// Only digits after the last separator: it really is a fraction of a second, and the
			// rest holds days and time.
			var hasDays = daysIndex > 0 && HasConsecutiveDigits(fractionalTimeSpan, daysIndex, fractionalTimeSpan.Length - daysIndex);
			string missingDays;
			string dayAdjustedValue;
			string fractionalPart;
			if (hasDays)
			{
				missingDays = null;
				fractionalPart = fractionalTimeSpan.Substring(secondsIndex);
				dayAdjustedValue = fractionalTimeSpan.Substring(0, secondsIndex);
			}
			else if (HasConsecutiveDigits(fractionalTimeSpan, 0, secondsIndex))
			{
				fractionalPart = string.Empty;
				missingDays = fractionalTimeSpan.Substring(0, secondsIndex);
				dayAdjustedValue = fractionalTimeSpan.Substring(daysIndex);
			}
			else
			{
				missingDays = null;
				fractionalPart = string.Empty;
				dayAdjustedValue = fractionalTimeSpan;
			}

			if (missingDays == null)
			{
				// The first separator may split days from hours, as in "1.02:03:04".
				var hoursIndex = dayAdjustedValue.IndexOf(decimalPoint, StringComparison.Ordinal); //even culture can split "00:00:00" when ':' isn't the invariant time seperator.
				if (hoursIndex < 0)
				{
					// Otherwise "d:h:m:s" is accepted, but only when at least two more ':' follow
					// the first one.
					hoursIndex = dayAdjustedValue.IndexOf(':');
					const int hoursSeperatorMaximum = 2;
					var foundGoodHoursSeperator = 0;
					var seperatorIndex = hoursIndex;
					do
					{
						seperatorIndex = dayAdjustedValue.IndexOf(':', 1 + seperatorIndex);
						// IndexOf returns -1 when nothing is left. Start index 0 can never be
						// reached because of the +1.
						if (seperatorIndex <= 0)
						{
							break;
						}
						foundGoodHoursSeperator++;
					} while (foundGoodHoursSeperator < hoursSeperatorMaximum);
					if (foundGoodHoursSeperator < hoursSeperatorMaximum)
					{
						hoursIndex = -1;
					}
				}
				// >= 0 is required to safely invoke Substring()
				if (hoursIndex <= 0)
				{
					missingDays = String.Empty;
				}
				else
				{
					missingDays = dayAdjustedValue.Substring(0, hoursIndex);
					dayAdjustedValue = dayAdjustedValue.Substring(1 + hoursIndex); //excludes ':' seperator after hours
				}
			}

			//TimeSpan's parseable remainder
			parsableString = dayAdjustedValue;

			if (String.IsNullOrEmpty(missingDays))
			{
				wholeDays = 0;
			}
			else
			{
				// Int64.Parse uses the current culture and throws FormatException or
				// OverflowException on bad or very large day text.
				wholeDays = Int64.Parse(missingDays) * (isNegative ? -1 : 1);
				// The "0." day prefix makes TimeSpan read the rest as hh:mm:ss and not as days.
				parsableString = "0." + parsableString; //expected format, with " + '0'" to reset "seconds"
			}

			//now that wholeDays and hours have been interpreted, we can operate on pure fractional seconds.
			if (String.IsNullOrEmpty(fractionalPart))
			{
				fractionalSeconds = 0;
				return;
			}

			fractionalSeconds = FromFractionalToPicoSeconds(fractionalPart, culture);
			//fractionalSeconds is appended to make either ".0" or "0." which the Parse can work with.
			parsableString = parsableString + ".0";
		}

		#endregion

		#region Shared Utilities

		private static bool HasConsecutiveDigits(string value, int startIndex, int length)
		{
			// An empty range counts as false, so "12." with nothing after the point is not treated
			// as a fraction.
			var result = length > 0;
			for (var i = 0; result && i < length; i++)
			{
				var index = startIndex + i;
				result = char.IsDigit(value, index);
			}
			return result;
		}

		/// <summary>
		/// Formats a fractional value smaller than 1 as a string.
		/// </summary>
		/// <remarks>
		/// This method does not specify formatting of whole values, nor negatives.
		/// </remarks>
		private static string FromPicoToFractionalSeconds(ulong preciseFlick, CultureInfo culture, int maxDecimalPlaces = Int32.MaxValue)
		{
			// Zero gives separator + "0". Every other value goes through exact decimal
			// multiplication.
			if ((preciseFlick == 0))
			{
				return DecimalPointPosition(culture) + '0';
			}

			// ticks × 2^-64 gives the exact fraction. maxDecimalPlaces truncates the result and
			// does not round.
			var flickNumber = new PreciseFloat(preciseFlick.ToString(culture), culture);
			var picoNumber = flickNumber.Multiply(s_fractionalPart);
			return picoNumber.ToString(maxDecimalPlaces);
		}

		private static string DecimalPointPosition(CultureInfo culture)
		{
			var nfInfo = NumberFormatInfo.GetInstance(culture);
			return nfInfo.NumberDecimalSeparator;
		}

		private static string NegativeSign(CultureInfo culture)
		{
			var nfInfo = NumberFormatInfo.GetInstance(culture);
			return nfInfo.NegativeSign;
		}

		/// <summary>
		/// Drops user overrides so the separators always match the culture's defaults. Any provider
		/// that is not a CultureInfo falls back to the current culture.
		/// </summary>
		private static CultureInfo GetInvariantCulture(IFormatProvider formatProvider)
		{
			var current = (formatProvider as CultureInfo) ?? CultureInfo.CurrentCulture;
			return new CultureInfo(current.Name, useUserOverride: false);
		}

		/// <summary>
		/// Extracts a value in fractional second ticks from a string assumed to be 0:999...
		/// </summary>
		/// <param name="preciseFractionString">The fractional part of a second.</param>
		/// <param name="culture">The culture.</param>
		private static ulong FromFractionalToPicoSeconds(string preciseFractionString, CultureInfo culture)
		{
			// 16 digits or fewer go through double. The divisor is 2^-64. Longer fractions use
			// exact decimal multiplication by 2^64.
			if (16 >= preciseFractionString.Length)
			{
				return (ulong)(Double.Parse(preciseFractionString, culture) / 5.421010862427522e-20);
			}
			//should use `ulong.MaxValue` but PreciseFloat is currently the only class to provide that precision.

			ulong result;
			var tickNumber = new PreciseFloat(preciseFractionString, culture);
			// The integer part of fraction × 2^64 is the tick count. Example: 0.5 gives
			// 9223372036854775808.
			var picoNumber = tickNumber.Multiply(s_sevenF);
			var picoString = picoNumber.ToString();
			//Trim extra precision
			var dotLocation = DecimalPointPosition(culture);
			// Truncation toward zero: everything from the separator onward is dropped.
			if (picoString.Contains(dotLocation)) // '.' for invariant
			{
				picoString = picoString.Substring(0, picoString.IndexOf(dotLocation, StringComparison.OrdinalIgnoreCase));
			}
			result = string.IsNullOrEmpty(picoString) ? 0 : ulong.Parse(picoString, culture);
			return result;
		}

		#endregion

		#region Private Class: PreciseFloat

		/// <summary>
		/// Arbitrary-precision decimal. m_data holds the digits least significant first, and the
		/// value is the digits × 10^m_base.
		/// </summary>
		private class PreciseFloat
		{
			readonly List<SByte> m_data;
			int m_base;
			private bool m_sign;
			readonly IFormatProvider m_formatProvider;
			NumberFormatInfo m_numberFormat;

			public PreciseFloat(string value, IFormatProvider formatProvider) : this(formatProvider)
			{
				Parse(value);
			}

			private PreciseFloat(IFormatProvider formatProvider)
			{
				m_data = new List<SByte>();
				m_sign = true;
				m_formatProvider = formatProvider;
				var current = (formatProvider as CultureInfo) ?? CultureInfo.CurrentCulture;
				m_numberFormat = current.NumberFormat;
			}

			private void Parse(string value)
			{
				m_data.Clear();
				value = value.Trim();
				// Reads right to left so the least significant digit ends up at index 0.
				for (var i = value.Length - 1; 0 <= i; i--)
				{
					if (value[i].ToString() == m_numberFormat.NumberDecimalSeparator)
					{
						m_data.Add(-1);
					}
					else if (value[i].ToString() == m_numberFormat.PositiveSign)
					{
						m_sign = true;
					}
					else if (value[i].ToString() == m_numberFormat.NegativeSign)
					{
						m_sign = false;
					}
					else
					{
						m_data.Add(SByte.Parse(value[i].ToString(), m_formatProvider));
					}
				}
				var decimalIndex = m_data.IndexOf(-1);
				if (decimalIndex != -1)
				{
					m_data.RemoveAt(decimalIndex);
					// Digits after the point shift the exponent. Example: "1.25" gives digits
					// 5,2,1 with base -2.
					m_base -= decimalIndex;
				}
				CleanTrailingZeros();
			}

			int Length
			{
				get { return m_data.Count; }
			}

			SByte this[int i]
			{
				get { return m_data[i]; }
			}

			public bool Sign
			{
				get { return m_sign; }
			}

			public PreciseFloat Clone()
			{
				var result = new PreciseFloat(m_formatProvider);
				result.m_sign = m_sign;
				result.m_base = m_base;
				result.m_data.AddRange(m_data);
				result.m_numberFormat = m_numberFormat;
				return result;
			}

			private void CleanTrailingZeros()
			{
				for (var i = Length - 1; 0 <= i; i--)
				{
					if (m_data[i] != 0)
					{
						break;
					}
					m_data.RemoveAt(i);
				}
				// Low-order zeros after the point are dropped and the exponent goes up, keeping
				// the same value.
				while (m_base < 0 && 0 < Length)
				{
					if (m_data[0] != 0)
					{
						break;
					}
					m_data.RemoveAt(0);
					++m_base;
				}
				if (Length == 0)
				{
					// Zero is always positive.
					m_sign = true;
				}
			}

			/// <summary>
			/// Pads low-order zeros until this exponent is no larger than the other's, so the
			/// digits line up for add, subtract or compare.
			/// </summary>
			void MakeBase(PreciseFloat preciseFloat)
			{
				while (m_base > preciseFloat.m_base)
				{
					m_base--;
					m_data.Insert(0, 0);
				}
			}

			void SwapSigns()
			{
				m_sign = !m_sign;
			}

			PreciseFloat AbsoluteValue()
			{
				var result = Clone();
				result.m_sign = true;
				return result;
			}

			public PreciseFloat Multiply(PreciseFloat value)
			{
				return Multiply(this, value);
			}

			public static PreciseFloat Multiply(PreciseFloat a, PreciseFloat b)
			{
				var formatProvider = a.m_formatProvider;
				// Clones protect the caller's operands, because Add and MakeBase change them.
				a = a.Clone();
				b = b.Clone();
				if (b.Length > a.Length)
				{
					var temp = a;
					a = b;
					b = temp;
				}
				PreciseFloat result = new PreciseFloat(formatProvider),
										 result2;
				var resultList = new List<PreciseFloat>();

				result.m_sign = a.Sign == b.Sign;
				// The result's exponent is the sum of the exponents. Each partial product is
				// shifted by i zeros for the i-th digit of b.
				result.m_base = a.m_base + b.m_base;
				for (var i = 0; i < b.Length; i++)
				{
					result2 = new PreciseFloat(a.m_formatProvider);
					result2.m_base = result.m_base;

					var carry = 0;
					for (var j = 0; j < i; j++)
					{
						result2.m_data.Add(0);
					}
					for (var j = 0; j < a.Length; j++)
					{
						var temp = a[j] * b[i] + carry;
						carry = temp / 10;
						temp = temp % 10;
						result2.m_data.Add((SByte)temp);
					}
					while (carry > 0)
					{
						var temp = carry % 10;
						carry = carry / 10;
						result2.m_data.Add((SByte)temp);
					}

					resultList.Add(result2);
				}

				foreach (var preciseFloat in resultList)
				{
					result = result.Add(preciseFloat);
				}
				result.CleanTrailingZeros();
				return result;
			}

			public PreciseFloat Add(PreciseFloat value)
			{
				return Add(this, value);
			}

			public static PreciseFloat Add(PreciseFloat a, PreciseFloat b)
			{
				// Called before cloning, so the caller's operands are normalized in place.
				a.CleanTrailingZeros();
				b.CleanTrailingZeros();
				a = a.Clone();
				b = b.Clone();
				var c = new PreciseFloat(a.m_formatProvider);
				if (a.Sign && (!b.Sign))
				{
					b.m_sign = true;
					return Subtract(a, b);
				}
				if ((!a.Sign) && b.Sign)
				{
					a.m_sign = true;
					return Subtract(b, a);
				}
				a.MakeBase(b);
				b.MakeBase(a);
				c.m_base = a.m_base;
				if (b.Length > a.Length)
				{
					var temp = a;
					a = b;
					b = temp;
				}
				SByte temp2, carry;
				carry = 0;
				for (var i = 0; i < b.Length; i++)
				{
					temp2 = (SByte)((a[i] + b[i] + carry) % 10);
					carry = (SByte)((a[i] + b[i] + carry) / 10);
					c.m_data.Add(temp2);
				}
				for (var i = b.Length; i < a.Length; i++)
				{
					temp2 = (SByte)((a[i] + carry) % 10);
					carry = (SByte)((a[i] + carry) / 10);
					c.m_data.Add(temp2);
				}
				if (carry > 0)
				{
					c.m_data.Add(carry);
				}
				c.m_sign = (a.Sign) && (b.Sign);
				c.CleanTrailingZeros();
				return c;
			}

			public static PreciseFloat Subtract(PreciseFloat a, PreciseFloat b)
			{
				var result = new PreciseFloat(a.m_formatProvider);
				bool isReverse;
				SByte temp2, carry;
				a.CleanTrailingZeros();
				b.CleanTrailingZeros();
				a = a.Clone();
				b = b.Clone();

				if (a.Sign && (!b.Sign))
				{
					b.m_sign = true;
					return Add(a, b);
				}
				if ((!a.Sign) && b.Sign)
				{
					a.m_sign = true;
					var result2 = Add(a, b);
					result2.SwapSigns();
					return result2;
				}
				a.MakeBase(b);
				b.MakeBase(a);
				result.m_base = a.m_base;
				isReverse = false;
				// A longer digit list is assumed to be the larger magnitude once both share the
				// same exponent.
				if (b.Length > a.Length)
				{
					var temp = a;
					a = b;
					b = temp;
					isReverse = true;
				}
				else
				{
					var absA = a.AbsoluteValue();
					var absB = b.AbsoluteValue();
					if (absA < absB)
					{
						var temp = a;
						a = b;
						b = temp;
						isReverse = true;
					}
					else if (!(absA > absB))
					{
						// Equal magnitudes give zero.
						return new PreciseFloat(a.m_formatProvider);
					}
				}

				carry = 0;
				for (var i = 0; i < b.Length; i++)
				{
					temp2 = (SByte)(a[i] - b[i] - carry);
					if (temp2 < 0)
					{
						carry = 1;
						temp2 = (SByte)(10 + temp2);
					}
					else
					{
						carry = 0;
					}
					result.m_data.Add(temp2);
				}

				for (var i = b.Length; i < a.Length; i++)
				{
					temp2 = (SByte)(a[i] - carry);
					if (temp2 < 0)
					{
						carry = 1;
						temp2 = (SByte)(10 + temp2);
					}
					else
					{
						carry = 0;
					}
					result.m_data.Add(temp2);
				}
				// Negative only when a reversal happened with both inputs positive.
				result.m_sign = (a.Sign) && (b.Sign) ? !isReverse : isReverse;
				return result;
			}

			public int CompareTo(PreciseFloat preciseFloat)
			{
				if (Equals(preciseFloat))
				{
					return 0;
				}
				if (Sign && (!preciseFloat.Sign))
				{
					return 1;
				}
				if ((!Sign) && (!preciseFloat.Sign))
				{
					return -1;
				}
				// Changes both operands, only by padding zeros, which keeps their values.
				MakeBase(preciseFloat);
				preciseFloat.MakeBase(this);
				// Compares the position of the highest digit before comparing digit by digit.
				var i = m_base + m_data.Count - (preciseFloat.m_base + preciseFloat.m_data.Count);
				if (i > 0)
				{
					return 1;
				}
				if (i < 0)
				{
					return -1;
				}
				for (var j = Length - 1; j >= 0; j--)
				{
					if (this[j] > preciseFloat[j])
					{
						return 1;
					}
					if (this[j] < preciseFloat[j])
					{
						return -1;
					}
				}
				return 0;
			}

			public static bool operator <(PreciseFloat a, PreciseFloat b)
			{
				if (a == null && b == null)
				{
					return false;
				}

				if (a == null)
				{
					return true;
				}

				if (b == null)
				{
					return false;
				}

				return a.CompareTo(b) == -1;
			}

			public static bool operator >(PreciseFloat a, PreciseFloat b)
			{
				if (a == null && b == null)
				{
					return false;
				}

				if (a == null)
				{
					return true;
				}

				if (b == null)
				{
					return false;
				}
				return b.CompareTo(a) == -1;
			}

			public override String ToString()
			{
				return ToString(Int32.MaxValue);
			}

			public string ToString(int maxDecimalPlaces)
			{
				if (Length == 0)
				{
					return "0"; //0.0 shouldn't be a thing.
				}
				// The count of digits to the left of the point. It is negative when zeros must
				// come right after the point.
				var numberOfSignificantDigits = Length + m_base;
				var exponent = Math.Max(0, m_base);
				var numberOfLeadingZeros = Math.Abs(Math.Min(0, numberOfSignificantDigits));
				var desiredDecimalPlaces = Length + numberOfLeadingZeros + exponent;
				// maxDecimalPlaces limits the total number of digits written and truncates without
				// rounding.
				var totalDecimalPlaces = Math.Min(desiredDecimalPlaces, maxDecimalPlaces);
				var resultLength = m_numberFormat.NegativeSign.Length + m_numberFormat.NumberDecimalSeparator.Length + totalDecimalPlaces;

				var builderCapacity = resultLength;
				var result = new StringBuilder(builderCapacity);
				if (!Sign)
				{
					result.Append(m_numberFormat.NegativeSign);
				}
				var startIndex = m_data.Count - 1;
				var actualScale = Math.Max(0, numberOfSignificantDigits); // may get padded by m_base

				// significant digits
				for (var i = 0; i < numberOfSignificantDigits; ++i)
				{
					var index = startIndex - i;
					var digit = m_data[index];
					result.Append(digit.ToString(CultureInfo.InvariantCulture));
				}
				// m_base padding
				result.Append('0', exponent);
				// fractional component
				var fractionalPlaces = (totalDecimalPlaces - actualScale);
				if (fractionalPlaces > 0)
				{
					result.Append(m_numberFormat.NumberDecimalSeparator);
					var leadingZeroes = Math.Min(fractionalPlaces, numberOfLeadingZeros);
					result.Append('0', leadingZeroes);
					var desiredIndex = startIndex - actualScale;
					var requiredIndexes = Math.Min(1 + desiredIndex, fractionalPlaces - numberOfLeadingZeros);
					// the last bit of precision
					for (var i = 0; i < requiredIndexes; i++)
					{
						var index = desiredIndex - i;
						var digit = m_data[index];
						result.Append(digit.ToString(CultureInfo.InvariantCulture));
					}
				}
				return result.ToString();
			}
		}
		#endregion Private Class: PreciseFloat

		#endregion Public Static Methods
	}
}
