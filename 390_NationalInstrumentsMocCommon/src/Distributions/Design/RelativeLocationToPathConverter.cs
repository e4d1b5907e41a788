using System;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.DataValues;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// Provides converter for converting the path to relative windows location to NIPath.
    /// </summary>
    [ValueConversion(typeof(string), typeof(NIPath))]
    internal class RelativeLocationToPathConverter : IValueConverter
    {
        /// <summary>
        /// Converts path to relative windows location to NIPath.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a string reaches FromWindowsPath as null, because the as cast
            // yields null rather than throwing.
            return NIPath.FromWindowsPath(value as string);
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The converter is one-way; a two-way binding that writes back through it throws.
            throw new NotSupportedException();
        }
    }
}
