/*
 * Turns a classic graph-axis format string into a ValueFormatter format string. The overload that
 * takes a graph decides whether the result should carry the timestamp prefix, which happens only
 * for X scales, and then passes the scale's format to the string overload. That overload pulls out
 * the first real specifier with ExtractFirstFormatSpecifier and switches on its last character.
 * Floating, automatic and scientific specifiers go to ConvertToDecimalFormat so their precision is
 * kept. Input with no complete specifier falls back to six-digit automatic formatting, and
 * AxisFormatWarning separately logs that axis formats were not preserved.
 */
using System;
 using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.Design;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Design;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>Converts format strings from classic to ValueFormatter format.</summary>
    public static class AxisFormatStringConverter
    {
        /// <summary>
        /// Suffix characters that end a classic specifier; ExtractFirstFormatSpecifier searches for
        /// them and ConvertDisplayFormat switches on them.
        /// </summary>
        private const char FloatingPointSuffix = 'f';
        private const char ScientificSuffix = 'e';
        private const char AutomaticSuffix = 'g';
        private const char DecimalSuffix = 'd';
        private const char SINotationSuffix = 'p';
        private const char RelativeTimeSuffix = 't';
        private const char AbsoluteTimeSuffix = 'T';
        /// <summary>
        /// A '_' just before the trailing digits selects significant digits instead of digits of
        /// precision.
        /// </summary>
        private const char SignificantDigitsMarker = '_';        
        private const char FormatPrefix = '%';
        /// <summary>
        /// A '&lt;' right after '%' marks a time specifier, which ends at 'T' or 't' instead of at
        /// a numeric suffix.
        /// </summary>
        private const char TemporalFormatStartMarker = '<';

        /// <summary>
        /// Builds the relative-seconds prefix (the timestamp variant when asked), a precision or
        /// significant-digits identifier, and a digit count from the specifier without its suffix;
        /// "%.3" yields the precision identifier plus "3", and "%_4" yields the significant-digits
        /// identifier plus "4".
        /// </summary>
        private static string ConvertToDecimalFormat(bool useTimestamp, string formatString)
        {
            var length = formatString.Length - 1;
            // Walks back over the trailing digits so that length ends on the character before
            // them; for "%.3" it stops at index 1, the '.'.
            while (length >= 0 && char.IsDigit(formatString, length))
            {
                length--;
            }
            var afterPrecision = formatString.Substring(length + 1);
            int numDigits;
            // TryParse fails on an empty run ("%" from "%f") or on a digit run too long for int,
            // and both fall back to six digits; counts above 99 are capped at 99.
            if (int.TryParse(afterPrecision, out numDigits))
            {
                if (numDigits > 99)
                {
                    afterPrecision = "99";
                }
            }
            else
            {
                afterPrecision = "6";
            }
            var formatChar = PanelCommon.SourceModel.NumericValueFormatterConstants.DigitsOfPrecisionIdentifier;
            // The length > 0 test skips the check when length is -1 (all digits) or 0 (only the
            // '%' precedes the digits).
            if (length > 0 && formatString[length] == SignificantDigitsMarker)
            {
                formatChar = PanelCommon.SourceModel.NumericValueFormatterConstants.SignificantDigitsIdentifier;
            }
            return (useTimestamp ? Controls.Converters.ValueFormatterConverter.LVRelativeSecondsFormatterPrefixWithTimeStamp : Controls.Converters.ValueFormatterConverter.LVRelativeSecondsFormatterPrefix) + formatChar + afterPrecision;
        }

        /// <summary>
        /// Returns the first '%' specifier up to and including its suffix, skipping "%%" escapes,
        /// or empty when there is no complete specifier; "%%%.3f" skips the escape and returns
        /// "%.3f".
        /// </summary>
        private static string ExtractFirstFormatSpecifier(string formatString)
        {
            if (string.IsNullOrWhiteSpace(formatString))
            {
                return string.Empty;
            }
            formatString = formatString.Trim();
            // Removing newlines joins a specifier that was split across lines into one run.
            formatString = formatString.Replace("\n", string.Empty);

            int start = 0;
            var strLength = formatString.Length;
            var isTemporal = false;
            while (start + 1 < strLength)
            {
                start = formatString.IndexOf(FormatPrefix, start);
                if (start < 0 || start + 1 >= strLength)
                {
                    return string.Empty;
                }
                var formatChar = formatString[start + 1];
                if (formatChar == TemporalFormatStartMarker)
                {
                    isTemporal = true;
                    break;
                }
                else if (formatChar != FormatPrefix)
                {
                    break;
                }
                // "%%" is a literal percent, so step past both characters and search again.
                start = start + 2;
            }
            if (start >= strLength)
            {
                return string.Empty;
            }

            // Time specifiers end at the first 'T' or 't'; numeric ones end at the first 'f', 'd',
            // 'g', 'e' or 'p' after the '%'.
            var ends = isTemporal ? new[] { AbsoluteTimeSuffix, RelativeTimeSuffix } : new[] { FloatingPointSuffix,
                DecimalSuffix, AutomaticSuffix, ScientificSuffix, SINotationSuffix };
            var end = formatString.IndexOfAny(ends, start + 1);
            if (end >= 0)
            {
                // The suffix is included so ConvertDisplayFormat can switch on the last character.
                return formatString.Substring(start, end - start + 1);
            }
            return string.Empty;
        }

        /// <summary>
        /// Needs a colon: the modifier takes the place of the first ':' and the text after it is
        /// kept, so "ab:cd" becomes "ab" + modifier + "cd"; with no colon IndexOf returns -1 and
        /// Substring throws.
        /// </summary>
        private static string UpdatePrefixWithTimestamp(string formatString)
        {
            var formatStart = formatString.IndexOf(":", StringComparison.Ordinal);
            var updatedFormatString = formatString.Substring(0, formatStart) + Controls.Converters.ValueFormatterConverter.TimeStampFormatterPrefixModifier;
            // A trailing colon leaves nothing to append.
            if (formatString.Length != formatStart + 1)
            {
                updatedFormatString += formatString.Substring(formatStart + 1);
            }
            return updatedFormatString;
        }

        /// <summary>
        /// Converts a LabVIEW numeric format specification to a ValueFormatter format, logging an error if the given string cannot be converted.
        /// </summary>
        /// <param name="useTimestamp">true if the graph uses Timestamps, false otherwise.</param>
        /// <param name="formatSpecifier">The LabVIEW numeric format specification that precedes and follows the value to be converted to string. Not modified.</param>
        /// <returns>The associated value format specifier string</returns>
        /// <seealso cref="ValueFormatterConverter.LVRelativeSecondsFormatterPrefix"/>
        /// <seealso cref="ValueFormatterConverter.LVRelativeSecondsFormatterPrefixWithTimeStamp"/>
        /// <seealso cref="ValueFormatterConverter.LVSystemInternationalFormatterPrefix"/>
        /// <seealso cref="ValueFormatterConverter.LVSystemInternationalFormatterPrefixWithTimeStamp"/>
        public static string ConvertDisplayFormat(bool useTimestamp, string formatSpecifier)
        {
            var formatString = ExtractFirstFormatSpecifier(formatSpecifier);
            // When there is no usable specifier, the six-digit automatic fallback is used and
            // useTimestamp is ignored.
            if (string.IsNullOrWhiteSpace(formatString))
            {
                return Controls.Converters.ValueFormatterConverter.LVRelativeSecondsFormatterPrefix + "G6" +
                       GraphScaleCommands.AutomaticShortFormat;
            }
            var length = formatString.Length;
            var lastChar = formatString[length - 1];
            string convertedFormatString;
            switch (lastChar)
            {
                case FloatingPointSuffix:
                case AutomaticSuffix:
                case ScientificSuffix:
                    // The suffix is stripped, so f, g and e all map to the same precision format;
                    // "%.3e" and "%.3f" convert alike.
                    convertedFormatString = ConvertToDecimalFormat(useTimestamp, formatString.Substring(0, length - 1));
                    break;
                case SINotationSuffix:
                    // SI notation keeps only the prefix, and any precision in the specifier is
                    // dropped.
                    convertedFormatString = useTimestamp ? Controls.Converters.ValueFormatterConverter.LVSystemInternationalFormatterPrefixWithTimeStamp : Controls.Converters.ValueFormatterConverter.LVSystemInternationalFormatterPrefix;
                    break;
                case AbsoluteTimeSuffix:
                    // Absolute time uses the default formatter whether or not timestamps are in
                    // use.
                    convertedFormatString = GraphScaleCommands.DefaultAbsoluteTimeFormatter.AsInvariantString;
                    break;
                case RelativeTimeSuffix:
                    var timeString = GraphScaleCommands.DefaultRelativeTimeFormatter.AsInvariantString;
                    convertedFormatString = useTimestamp ? UpdatePrefixWithTimestamp(timeString): timeString;
                    break;
                case DecimalSuffix:
                    // Integer specifiers get a fixed ten-digit general format.
                    convertedFormatString = (useTimestamp ? Controls.Converters.ValueFormatterConverter.LVRelativeSecondsFormatterPrefixWithTimeStamp : Controls.Converters.ValueFormatterConverter.LVRelativeSecondsFormatterPrefix) + "G10";
                    break;
                default:
                    convertedFormatString = Controls.Converters.ValueFormatterConverter.LVRelativeSecondsFormatterPrefix + "G6" + GraphScaleCommands.AutomaticShortFormat;
                    break;
            }
            return convertedFormatString;
        }

        /// <summary>
        /// Determines if the axis labels are using the with timestamp format prefix
        /// </summary>
        /// <param name="stdGraph">The StdGraph</param>
        /// <param name="context">The BasicObjectConversionContext.</param>
        /// <param name="scale">The scale's format to convert</param>
        /// <param name="axisLabel">label of the axis</param>
        /// <returns>The converted string.</returns>
        public static string ConvertDisplayFormat(StdGraph stdGraph, BasicObjectConversionContext context, Scale scale, string axisLabel)
        {
            var format = scale.Format;
            var useTimestamp = false;
            // Only X scales can get the timestamp prefix, and styles not listed keep it off.
            // Charts turn it on for analog-waveform data, while the graph styles also need
            // IgnoreTimestamp to be false.
            if (scale.PartID == PartID.XScale)
            {
                switch (stdGraph.Style)
                {
                    case VIObjectStyle.IntensityChart1:
                    case VIObjectStyle.IntensityChart1Plain:
                    case VIObjectStyle.DigitalWaveformGraph:
                    case VIObjectStyle.IntensityChart:
                        {
                            break;
                        }
                    case VIObjectStyle.WaveformChart1:
                    case VIObjectStyle.WaveformChart:
                        {
                            useTimestamp = stdGraph.Type.IsAnalogWaveform();
                            break;
                        }
                    case VIObjectStyle.IntensityGraph:
                        {
                            useTimestamp = false;
                            break;
                        }
                    case VIObjectStyle.ClassicXYGraph:
                    case VIObjectStyle.ClassicWaveformGraph:
                    case VIObjectStyle.WaveformGraph:
                    case VIObjectStyle.XYGraph:
                        {
                            if (stdGraph.Type.IsAnalogWaveform())
                            {
                                useTimestamp = !stdGraph.IgnoreTimestamp;
                            }
                            break;
                        }
                }
            }
            var axisFormat = ConvertDisplayFormat(useTimestamp, format);
            return axisFormat;
        }

        /// <summary>
        /// Log an error if any formatting was dropped.
        /// </summary>
        public static void AxisFormatWarning(StdGraph stdGraph, BasicObjectConversionContext context)
        {
            // VIEX-82, VIREQ-3999 classic format strings no longer supported
            var label = stdGraph.Label.Text.Value;
            // The message is logged on every call and carries only the graph's label text; nothing
            // here checks whether a format actually changed.
            context.ErrorLog.LogMessage(ConversionMessageFactory.GraphAxesFormatsNotPreserved(label));
        }
    }
}
