/*
 * Converts a Uri to display text for one-way bindings; converting back always throws
 * NotSupportedException.
 */
using System;
using System.Windows.Data;
using System.Globalization;
 

namespace NationalInstruments.Core.ValueConverters
{
    /// <summary>
    /// Converts a Uri to a String.
    /// </summary>
    [ValueConversion(typeof(Uri), typeof(string))]
    public class UriToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Uri uri = value as Uri;
            // Absolute URIs give their AbsoluteUri form; relative ones keep the exact text they
            // were created from.
            if (uri != null)
                return uri.IsAbsoluteUri ? uri.AbsoluteUri : uri.OriginalString;

            // Null or any non-Uri value yields an empty string rather than null.
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
