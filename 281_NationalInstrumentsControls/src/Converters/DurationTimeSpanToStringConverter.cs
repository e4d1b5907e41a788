using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// Converts a <see cref="Duration"/> to a <see cref="string"/>.
    /// </summary>
    public class DurationTimeSpanToStringConverter : IValueConverter
    {
        /// <summary>
        /// The colon must be escaped in a custom TimeSpan format. For example, 90 seconds gives
        /// "01:30".
        /// </summary>
        private const string MinutesSeconds = @"mm\:ss";
        /// <summary>
        /// Custom TimeSpan formats print no sign, so a literal minus is added. For example, minus
        /// 90 seconds gives "-01:30".
        /// </summary>
        private const string NegativeMinutesSeconds = @"\-mm\:ss";

        private static bool TryGetTimeSpan(object value, out TimeSpan timespan)
        {
            var result = false;
            if (value is Duration)
            {
                var duration = (Duration)value;
                // A Duration without a TimeSpan (Automatic or Forever) is shown as zero, that is
                // "00:00".
                timespan = duration.HasTimeSpan ? duration.TimeSpan : TimeSpan.Zero;
                result = true;
            }
            else if (value is TimeSpan)
            {
                timespan = (TimeSpan)value;
                result = true;
            }
            else
            {
                timespan = default(TimeSpan);
            }

            return result;
        }

        #region IValueConverter Members

        /// <summary>
        /// Converts a <see cref="Duration"/> to a <see cref="string"/> representing the duration.
        /// </summary>
        /// <param name="value"><see cref="Duration"/> to convert.</param>
        /// <param name="targetType">Type to convert to.</param>
        /// <param name="parameter">Optional converter parameter.</param>
        /// <param name="culture">Culture to use in the converter.</param>
        /// <returns>String representing the duration.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            TimeSpan timespan;
            // Fails the guard for null or for any value that is neither a Duration nor a TimeSpan.
            DalneLix.GuardParam(value, "value")
                .Satisfies(TryGetTimeSpan(value, out timespan), "Could not convert {0} to a {1}.", value, typeof(TimeSpan));

            // mm shows only the minutes component, so 65 minutes would read "05:00". Spans of an
            // hour or more in either direction switch to "g", which includes the hours.
            var greaterThanHour = Math.Abs(timespan.TotalHours) >= 1;

            string formatspecifier;
            if (timespan < TimeSpan.Zero)
                formatspecifier = greaterThanHour ? "g" : NegativeMinutesSeconds;
            else
                formatspecifier = greaterThanHour ? "g" : MinutesSeconds;

            return timespan.ToString(formatspecifier, culture);
        }

        /// <summary>
        /// Does nothing.
        /// </summary>
        /// <param name="value">Ignored.</param>
        /// <param name="targetType">Ignored.</param>
        /// <param name="parameter">Ignored.</param>
        /// <param name="culture">Ignored.</param>
        /// <returns><see cref="DependencyProperty.UnsetValue"/></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way converter. No value flows back to the source.
            return DependencyProperty.UnsetValue;
        }
        #endregion
    }
}
