/*
 * Extension methods that turn a number with its unit, or a minimum-to-maximum range with its unit,
 * into display text in the current culture.
 */
using NationalInstruments.Controls;
using NationalInstruments.CBSCommon.Controls;
using System.Globalization;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal static class DisplayStringExtensions
    {
        /// <summary>
        /// Formats to six significant digits and attaches the unit through MetricUnits.
        /// </summary>
        internal static string FormatForDisplayWithUnits(this double value, Unit units)
        {
            var producer = new ValuePresenterArgs(null, CultureInfo.CurrentCulture);
            var formatter = new DoubleValueFormatter(
                DoubleFormattingMode.SignificantDigits, 6, false,
                new MetricUnits(units, false), true);
            return formatter.FormatValueWithUnit(value, producer);
        }

        internal static string FormatForDisplayWithUnits<T>(this ValueAndUnit<Range<T>> range, string displayFormat)
        {
            // A null range gives an empty string rather than an exception.
            if (range == null)
            {
                return string.Empty;
            }

            var valueFormatter = new NationalInstruments.CBSCommon.Controls.NumericValueFormatter();
            var producer = new ValuePresenterArgs(null, CultureInfo.CurrentCulture);
            var minString = valueFormatter.Format(range.Value.Minimum, producer);
            var maxString =valueFormatter.Format(range.Value.Maximum, producer);
            var unitString = range.Unit.ToAbbreviation();

            // Minimum, maximum and unit abbreviation fill placeholders 0, 1 and 2, so a format of
            // "{0} to {1} {2}" gives the minimum, the word to, the maximum and then the unit; the
            // invariant culture affects only displayFormat itself, because the numbers are already
            // strings formatted in the current culture.
            return string.Format(CultureInfo.InvariantCulture, displayFormat, minString, maxString, unitString);
        }
    }
}
