using System;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Converter that converts a Uri into a string.
    /// </summary>
    [ValueConversion(typeof(System.Uri), typeof(string))]
    public class UriToStringConverter : IValueConverter
    {
        /// <summary>
        /// Converts the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Anything that is not a Uri, including a string that holds an address, falls through
            // to the empty string.
            Uri uri = value as Uri;
            if (uri != null)
            {
                // AbsoluteUri throws InvalidOperationException for a relative Uri, so a
                // relative Uri is shown by its original string.
                return uri.IsAbsoluteUri ? uri.AbsoluteUri : uri.OriginalString;
            }
            return string.Empty;
        }

        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <exception cref="System.NotImplementedException"></exception>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // ConvertBack always throws, so bind one way only.
            throw new NotImplementedException();
        }
    }
}
