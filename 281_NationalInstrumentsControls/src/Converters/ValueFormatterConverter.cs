using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// Converts a <see cref="ValueFormatter"/> to and from its string form, as written in XAML and in saved models.
    /// </summary>
    /// <remarks>
    /// Each formatter writes its string form as a prefix that names its kind, followed by its format:
    /// "LV:G6" is an <see cref="LVValueFormatter"/>, "LVSI:G3" a <see cref="SystemInternationalFormatter"/>,
    /// "LVRelativeTime:H:mm:ss" an <see cref="LVTimeFormatter"/>, and a string with no known prefix a
    /// <see cref="GeneralValueFormatter"/> whose format may carry a short format after "&gt;&gt;".
    /// </remarks>
    public class ValueFormatterConverter : TypeConverter
    {
        /// <summary>The prefix of a <see cref="GeneralValueFormatter"/> (none: a bare format).</summary>
        public const string GeneralFormatterPrefix = "";

        /// <summary>The prefix of an <see cref="LVValueFormatter"/>.</summary>
        public const string LVFormatterPrefix = "LV:";

        /// <summary>The format of an <see cref="LVValueFormatter"/> for floating-point values.</summary>
        public const string DefaultLVFormatterSuffix = "G6";

        /// <summary>The format of an <see cref="LVValueFormatter"/> for integer values.</summary>
        public const string DefaultIntLVFormatterSuffix = "G";

        /// <summary>Replaces the ':' that ends a time formatter prefix to mark a formatter that shows time stamps.</summary>
        public const string TimeStampFormatterPrefixModifier = "TimeStamp:";

        /// <summary>The prefix of a <see cref="SystemInternationalFormatter"/>.</summary>
        public const string LVSystemInternationalFormatterPrefix = "LVSI:";

        /// <summary>The prefix of a <see cref="SystemInternationalFormatter"/> that shows time stamps.</summary>
        public const string LVSystemInternationalFormatterPrefixWithTimeStamp = "LVSI" + TimeStampFormatterPrefixModifier;

        /// <summary>The prefix of an <see cref="LVTimeFormatter"/> that shows absolute times.</summary>
        public const string LVAbsoluteTimeFormatterPrefix = "LVAbsoluteTime:";

        /// <summary>The prefix of an <see cref="LVTimeFormatter"/> that shows relative times.</summary>
        public const string LVRelativeTimeFormatterPrefix = "LVRelativeTime:";

        /// <summary>The prefix of an <see cref="LVTimeFormatter"/> that shows relative times of time stamps.</summary>
        public const string LVRelativeTimeFormatterPrefixWithTimeStamp = "LVRelativeTime" + TimeStampFormatterPrefixModifier;

        /// <summary>The prefix of an <see cref="LVTimeFormatter"/> that shows relative seconds.</summary>
        public const string LVRelativeSecondsFormatterPrefix = "LVRelativeSeconds:";

        /// <summary>The prefix of an <see cref="LVTimeFormatter"/> that shows relative seconds of time stamps.</summary>
        public const string LVRelativeSecondsFormatterPrefixWithTimeStamp = "LVRelativeSeconds" + TimeStampFormatterPrefixModifier;

        /// <summary>The prefix of an <see cref="LVFixedPointFormatter"/>; the fixed-point type follows it.</summary>
        public const string LVFixedPointFormatterPrefix = "LVFXP";

        /// <summary>Names a real fixed-point type in the string form of an <see cref="LVFixedPointFormatter"/>.</summary>
        public const string FixedPointIdentifier = "FXP";

        /// <summary>Names a complex fixed-point type in the string form of an <see cref="LVFixedPointFormatter"/>.</summary>
        public const string ComplexFixedPointIdentifier = "CFXP";

        private const string ShortFormatSeparator = ">>";

        private static readonly string[] _radixFlags = { "Uppercase", "Lowercase", "Signed", "Unsigned", "ShowRadix" };

        /// <inheritdoc />
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <inheritdoc />
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        /// <inheritdoc />
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var text = value as string;
            return text != null ? Parse(text) : base.ConvertFrom(context, culture, value);
        }

        /// <inheritdoc />
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is ValuePresenter)
            {
                return value.ToString();
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>Creates the formatter that a string form describes.</summary>
        /// <param name="text">The string form.</param>
        /// <returns>The formatter.</returns>
        internal static ValueFormatter Parse(string text)
        {
            DalneLix.NotNull(DalneLix.GuardParam(text, nameof(text)));

            string format;
            if (TryRemovePrefix(text, TimeValueFormatterConverter.TimeValueFormatterPrefix, out format))
            {
                return new TimeValueFormatter(format);
            }

            if (text.StartsWith(LVFixedPointFormatterPrefix, StringComparison.Ordinal))
            {
                return ParseFixedPoint(text.Substring(LVFixedPointFormatterPrefix.Length));
            }

            if (TryRemovePrefix(text, LVSystemInternationalFormatterPrefixWithTimeStamp, out format))
            {
                return new SystemInternationalFormatter { Format = format, UseTimeStamp = true };
            }

            if (TryRemovePrefix(text, LVSystemInternationalFormatterPrefix, out format))
            {
                return new SystemInternationalFormatter { Format = format };
            }

            var time = ParseTime(text);
            if (time != null)
            {
                return time;
            }

            if (TryRemovePrefix(text, LVFormatterPrefix, out format))
            {
                return new LVValueFormatter { Format = format };
            }

            var radix = ParseRadix(text);
            if (radix != null)
            {
                return radix;
            }

            var general = new GeneralValueFormatter();
            SetGeneralFormat(general, text.Substring(GeneralFormatterPrefix.Length));
            return general;
        }

        private static ValueFormatter ParseTime(string text)
        {
            var prefixes = new[]
            {
                Tuple.Create(LVRelativeTimeFormatterPrefixWithTimeStamp, DisplayMode.RelativeTime, true),
                Tuple.Create(LVRelativeTimeFormatterPrefix, DisplayMode.RelativeTime, false),
                Tuple.Create(LVRelativeSecondsFormatterPrefixWithTimeStamp, DisplayMode.RelativeSeconds, true),
                Tuple.Create(LVRelativeSecondsFormatterPrefix, DisplayMode.RelativeSeconds, false),
                Tuple.Create(LVAbsoluteTimeFormatterPrefix, DisplayMode.Absolute, false),
            };
            foreach (var prefix in prefixes)
            {
                string format;
                if (TryRemovePrefix(text, prefix.Item1, out format))
                {
                    var formatter = new LVTimeFormatter { Mode = prefix.Item2, UseTimeStamp = prefix.Item3 };
                    SetGeneralFormat(formatter, format);
                    return formatter;
                }
            }

            return null;
        }

        private static ValueFormatter ParseFixedPoint(string text)
        {
            // [U](FXP|CFXP)_<left>_<right>[>>radix]:<format>
            int colon = text.IndexOf(':');
            if (colon < 0)
            {
                throw ExceptionBuilderBase.Format();
            }

            string type = text.Substring(0, colon);
            string format = text.Substring(colon + 1);
            string radixText = null;
            int radixStart = type.IndexOf(ShortFormatSeparator, StringComparison.Ordinal);
            if (radixStart >= 0)
            {
                radixText = type.Substring(radixStart + ShortFormatSeparator.Length);
                type = type.Substring(0, radixStart);
            }

            bool isSigned = !type.StartsWith("U", StringComparison.Ordinal);
            if (!isSigned)
            {
                type = type.Substring(1);
            }

            var parts = type.Split('_');
            int leftBits, rightBits;
            if (parts.Length != 3 || (parts[0] != FixedPointIdentifier && parts[0] != ComplexFixedPointIdentifier) ||
                !int.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out leftBits) ||
                !int.TryParse(parts[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out rightBits))
            {
                throw ExceptionBuilderBase.Format();
            }

            var formatter = new LVFixedPointFormatter
            {
                LeftBits = leftBits,
                RightBits = rightBits,
                IsSigned = isSigned,
                IsComplex = parts[0] == ComplexFixedPointIdentifier,
                Format = format,
            };
            if (radixText != null)
            {
                var radix = ParseRadix(radixText);
                if (radix == null)
                {
                    throw ExceptionBuilderBase.Format();
                }

                CopyRadix(radix, formatter);
            }

            return formatter;
        }

        /// <summary>Reads the string form of a <see cref="RadixValueFormatter"/>, such as "Hexadecimal, Uppercase, ShowRadix".</summary>
        private static RadixValueFormatter ParseRadix(string text)
        {
            var parts = text.Split(',').Select(p => p.Trim()).ToArray();
            var radixText = parts[0];
            if (radixText.StartsWith("Radix:", StringComparison.Ordinal))
            {
                radixText = radixText.Substring("Radix:".Length).Trim();
            }

            RadixBase radixBase;
            if (!Enum.TryParse(radixText, false, out radixBase) || parts.Skip(1).Any(p => !_radixFlags.Contains(p)))
            {
                return null;
            }

            return new RadixValueFormatter(radixBase)
            {
                Uppercase = parts.Contains("Uppercase"),
                Signed = parts.Contains("Signed") ? true : parts.Contains("Unsigned") ? false : (bool?)null,
                ShowRadix = parts.Contains("ShowRadix"),
            };
        }

        private static void CopyRadix(RadixValueFormatter source, RadixValueFormatter target)
        {
            target.RadixBase = source.RadixBase;
            target.Uppercase = source.Uppercase;
            target.Signed = source.Signed;
            target.ShowRadix = source.ShowRadix;
        }

        private static void SetGeneralFormat(GeneralValueFormatter formatter, string format)
        {
            int shortStart = format.IndexOf(ShortFormatSeparator, StringComparison.Ordinal);
            if (shortStart >= 0)
            {
                formatter.Format = format.Substring(0, shortStart);
                formatter.ShortFormat = format.Substring(shortStart + ShortFormatSeparator.Length);
            }
            else
            {
                formatter.Format = format;
            }
        }

        private static bool TryRemovePrefix(string text, string prefix, out string rest)
        {
            if (prefix.Length > 0 && text.StartsWith(prefix, StringComparison.Ordinal))
            {
                rest = text.Substring(prefix.Length);
                return true;
            }

            rest = null;
            return false;
        }
    }
}
