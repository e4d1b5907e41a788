using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Converts an enumerable of strings to a visibility. If the enumerable has any items, the resulting value will be
    /// Visible, otherwise it will be Collapsed.
    /// </summary>
    public class EnumerableToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Converts the value to a visibility
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// Collapsed if not enumerable or empty, otherwise Visible
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null binding value gives Collapsed, the same as a non-string enumerable or an
            // empty one.
            if (value is null)
            {
                return Visibility.Collapsed;
            }

            // Only sequences of strings are recognized; other collections, even non-empty ones,
            // give Collapsed.
            var enumerable = value as IEnumerable<string>;
            if (enumerable != null)
            {
                return enumerable.Any() ? Visibility.Visible : Visibility.Collapsed;
            }

            return Visibility.Collapsed;
        }
        /// <summary>
        /// Not supported
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This is a one-way converter; using it in a TwoWay binding throws.
            throw new NotSupportedException();
        }
    }
}
