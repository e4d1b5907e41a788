/*
 * Converts an event source count, given as a boxed int, to a Visibility: 2 or more shows the clear
 * button, 0 or 1 collapses it, and converting back throws NotSupportedException.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Converts numberOfEventSources to Visibility
    /// </summary>
    public class ClearEventTypeButtonVisibilityConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed int, or the cast throws.
            return ((int)value) >= 2 ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
