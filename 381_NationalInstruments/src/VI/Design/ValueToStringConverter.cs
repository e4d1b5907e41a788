using System;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A converter that converts a value into a string that represents that value.
    /// </summary>
    public class ValueToStringConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Display strings are produced with a limit of 100, whatever the target type or
            // culture.
            return DataDisplayHelper.DataToDisplayString(value, 100);
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only; binding back from the string is not supported.
            throw new NotSupportedException();
        }
    }
}
