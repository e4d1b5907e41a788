/*
 * Formats a number of seconds as a minutes-and-seconds timestamp for one-way bindings; converting
 * back always throws NotSupportedException.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace NationalInstruments.Shell.Launcher.View
{
    internal class SecondsToTimeStampConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed double or the cast throws; for example, 125 seconds
            // becomes "02:05".
            return TimeSpan.FromSeconds((double)value).ToString(@"mm\:ss", culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
