/*
 * Wraps a format string and formats values of any type with it. DoFormat tries, in order:
 * composite string.Format when the string has a format item such as {0}, the type's registered
 * formatter, empty text for null, IFormattable, and plain ToString. The presence of a format item
 * is detected once, lazily, by formatting a probe object, and the result is cached; blank strings
 * are fixed to false up front. TryFormat turns range and format errors into a dash and puts the
 * details in the tooltip. It also judges output identical to the format string itself, retrying
 * with One for zero values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.Restricted;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Logging;

namespace NationalInstruments.Controls.Internal
{
	internal sealed class FormatString
	{
		public static readonly string ZeroValueFormatVerification = LocalizationHelpers.NotLocalized("Zero Value Format Verification");

		private System.Nullable<bool> _hasFormatItem;

		public FormatString(string format)
		{
			Format = format;

			// No format? No format items!
			if (string.IsNullOrWhiteSpace(format))
				_hasFormatItem = false;
		}

		/// <summary>
		/// Gets the current format string.
		/// </summary>
		public string Format { get; }

		/// <summary>
		/// Returns false when the short format text matches the full one; otherwise it is true
		/// unless the result is marked valid and the short format is null, e.g. a null short format
		/// with "F3" and a valid result gives false.
		/// </summary>
		public static bool IsValidShortFormat(FormatString shortFormat, FormatString format, bool formatResultValid)
		{
			var formatValue = GetFormatValue(format);
			var shortFormatValue = GetFormatValue(shortFormat);

			if (shortFormatValue.OrdinalEqual(formatValue))
				return false;

			return !formatResultValid || shortFormatValue != null;
		}

		/// <summary>
		/// Returns true when a nonzero value formats to the same text as Zero, e.g. when 0.0004 and
		/// 0 both come out as "0.00"; it returns false for non-numeric types, types without a
		/// formatter, and values that are themselves zero.
		/// </summary>
		public bool IsIncorrectlyFormattedZero<TData>(string logCategory, TData value, ValuePresenterArgs args, string result)
		{
			var format = Default<TData>.Formatter;
			var comparer = Default<TData>.Comparer;
			var numeric = Default<TData>.Descriptor as IOpNumeric<TData>;

			if (format == null || numeric == null || comparer.Compare(value, numeric.Zero) == 0)
				return false; // Zero value is accepted as correctly formatted!

			string formatted;
			TryFormat(logCategory, numeric.Zero, args, out formatted);
			return result.OrdinalEqual(formatted);
		}

		public bool TryFormat<TData>(string logCategory, TData value, ValuePresenterArgs args, out string result)
		{
			try
			{
				result = DoFormat(logCategory, value, args);
			}
			catch (Exception ex) when (ex is ArgumentOutOfRangeException || ex is FormatException)
			{
				// An out-of-range or invalid format yields a dash, and the details go into the tooltip rather
				// than throwing.
				result = "—";
				args.Data[ValuePresenterArgs.ToolTip] = string.Format(CultureInfo.InvariantCulture,
					"Could not format {0} value '{1}' with {2}:{3}{4}",
					typeof (TData).GetDisplayName(), value, Log.Format(Format), Environment.NewLine, ex);
			}

			Log.Info(logCategory, "Formatted {0} value '{1}' to string \"{2}\".", typeof (TData), value, result);

			// When verification applies (true is passed as the fallback), output equal to the raw
			// format string counts as failure, as with a format whose text is echoed unchanged.
			var success = !args.TryGetDataValue(ZeroValueFormatVerification, true) || !result.OrdinalEqual(Format);
			var comparer = Default<TData>.Comparer;
			var numeric = Default<TData>.Descriptor as IOpNumeric<TData>;

			// Only zero values are retried; formatting One decides success, its text is discarded,
			// and result keeps the zero's text. One compares unequal to Zero, so the nested call
			// does not retry again.
			if (!success && numeric != null && comparer != null && comparer.Compare(value, numeric.Zero) == 0)
			{
				string oneResult;
				success = TryFormat(ZeroValueFormatVerification, numeric.One, args, out oneResult);
			}

			return success;
		}

		public override bool Equals(object obj)
		{
			var other = obj as FormatString;
			return other != null && EqualityComparer<string>.Default.Equals(Format, other.Format);
		}

		public override int GetHashCode()
		{
			return Format.SafeGetHashCode();
		}

		public override string ToString()
		{
			return Format;
		}

		private static string GetFormatValue(FormatString format)
		{
			if (format == null)
				return null;

			return format.Format;
		}

		private string DoFormat<TData>(string logCategory, TData value, ValuePresenterArgs args)
		{
			var format = Format;
			var loggedFormat = (string)Log.Format(format);
			Log.Verbose(logCategory, "Formatting {0} value '{1}' with format string {2}.", typeof (TData), value, loggedFormat);

			var formatterDescriptor = Default<TData>.Formatter;
			// Format items are checked first, so "{0:F2} V" goes to string.Format even when the
			// type has its own formatter.
			if (HasFormatItem(logCategory))
			{
				Log.Verbose(logCategory, "Using string.Format to format value '{0}' with format item {1}.", value, loggedFormat);
				// The value becomes argument 0, e.g. "{0:F1} V" with 3.14159 gives "3.1 V" in a
				// culture that uses a period.
				return string.Format(args.Culture, format, value);
			}
			if (formatterDescriptor != null)
			{
				Log.Verbose(logCategory, "Using {0} to format value '{1}' with format string {2}.", typeof (IOpFormat<TData>), value, loggedFormat);
				return formatterDescriptor.ToString(value, format, args.Culture);
			}
			if (value == null)
			{
				Log.Verbose(logCategory, "Using empty string for null {0} value.", typeof (TData));
				return string.Empty;
			}

			var formattable = value as IFormattable;
			if (formattable != null)
			{
				Log.Verbose(logCategory, "Using {0} interface to format value '{1}' with format string {2}.", typeof (IFormattable), value, loggedFormat);
				return formattable.ToString(format, args.Culture);
			}

			// A non-empty format ignored by plain ToString logs a warning; an empty format logs at
			// verbose level only.
			Log.Message(string.IsNullOrEmpty(format) ? NILogMessageLevel.Verbose : NILogMessageLevel.Warning, logCategory,
				"Using default ToString implementation to format {0} value '{1}' in absence of formatting operation.", typeof (TData), value);
			return value.ToString();
		}

		private bool HasFormatItem(string logCategory)
		{
			// The probe runs at most once per instance; the constructor pre-sets false for blank
			// strings, so they are never probed.
			if (_hasFormatItem == null)
				_hasFormatItem = FormatItemTester.DetectFormatItem(logCategory, Format);

			return _hasFormatItem.AssertValue();
		}

		private sealed class FormatItemTester : IFormattable
		{
			private bool _hasFormatItem;

			private FormatItemTester()
			{ }

			/// <summary>
			/// string.Format calls this for each item that references argument 0, because the
			/// tester implements IFormattable, so the call itself proves that an item exists.
			/// </summary>
			string IFormattable.ToString(string format, IFormatProvider formatProvider)
			{
				_hasFormatItem = true;

				return string.Empty;
			}

			[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId="System.String.Format(System.IFormatProvider,System.String,System.Object[])",
				Justification = "Tests presence of '{0}' format items through string.Format's calls to IFormattable arguments.")]
			public static bool DetectFormatItem(string logCategory, string formatValue)
			{
				Log.Verbose(logCategory, "Testing presence of format items in format string {0}.", Log.Format(formatValue));
				try
				{
					var tester = new FormatItemTester();
					// The formatted text is discarded, and only the flag matters; escaped braces
					// like "{{" create no item, so the flag stays false.
					string.Format(CultureInfo.InvariantCulture, formatValue, tester);
					return tester._hasFormatItem;
				}
				catch (FormatException ex)
				{
					// Malformed strings such as "{" or "{1}", whose index exceeds the single
					// argument, are treated as having no format item.
					Log.Warning(logCategory, "Could not format test value with {0} format string: {1}", Log.Format(formatValue), ex);
					return false;
				}
			}
		}
	}
}
