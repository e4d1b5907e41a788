using NationalInstruments;
using NationalInstruments.ConfigurationUI.MeasurementValueFormatter;
using System;
using System.Globalization;
using System.Windows.Data;

namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    /// <summary>
    /// Converts an <see cref="Unit"/> to its known abbreviation.
    /// </summary>
    public class UnitToAbbreviationConverter : IValueConverter
    {
        /// <summary>
        /// Converts an <see cref="Unit"/> to its known abbreviation.
        /// </summary>
        /// <param name="value">An <see cref="Unit"/>.</param>
        /// <param name="targetType">The destination type, which should be a <see cref="string"/>.</param>
        /// <param name="parameter">null</param>
        /// <param name="culture">null</param>
        /// <returns>The <see cref="string"/> representation for the given <see cref="Unit"/>.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null and reference types return null. A value type that cannot be unboxed to Unit
            // throws InvalidCastException on the cast below.
            if (value == null || !value.GetType().IsValueType)
            {
                return null;
            }
            return ((Unit)value).ToAbbreviation();
        }

        /// <summary>
        /// Not supported by <see cref="UnitToAbbreviationConverter"/>.
        /// </summary>
        /// <exception cref="NotSupportedException">This method is not supported and will always throw an
        /// <see cref="NotSupportedException"/>.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The conversion is one-way, so bindings using this converter must be OneWay.
            throw new NotSupportedException();
        }
    }
}
