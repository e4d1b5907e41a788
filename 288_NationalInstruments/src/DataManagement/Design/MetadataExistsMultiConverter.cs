using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// This converter returns <see cref="Visibility.Visible"/> if any of the binded values are not null or empty. Otherwise, it returns <see cref="Visibility.Collapsed"/>.
    /// </summary>
    public class MetadataExistsMultiConverter : IMultiValueConverter
    {
        /// <summary>
        /// Every value is read as a string, so a non-string value counts as missing. Null
        /// and empty strings count as missing, and an empty array gives Collapsed.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return values.Any(t => !String.IsNullOrEmpty(t as string)) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
