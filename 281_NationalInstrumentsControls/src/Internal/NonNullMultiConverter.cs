using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// A multi-value converter whose result is the first of its values that is set (not null and not unset).
    /// </summary>
    internal sealed class NonNullMultiConverter : IMultiValueConverter
    {
        public static readonly NonNullMultiConverter Instance = new NonNullMultiConverter();

        private NonNullMultiConverter()
        {
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return values?.FirstOrDefault(value => value != null && value != DependencyProperty.UnsetValue);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
