using System;
using System.Linq;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.RemoteConfiguration.Wpf
{
    /// <summary>
    /// This converter takes a pipe separated string parameter and will return the
    /// ResultIfMatching if the value matches one of the parameters, otherwise
    /// return the ResultIfNotMatching.
    /// </summary>
    public class StringMatchConverter : IValueConverter
    {
        /// <summary>
        /// Gets or sets the results if matching.
        /// </summary>
        public object ResultIfMatching { get; set; } = true;

        /// <summary>
        /// Gets or sets the results if not matching.
        /// </summary>
        public object ResultIfNotMatching { get; set; } = false;

        /// <summary>
        /// <see cref="System.Windows.Data.IValueConverter"/>
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var targetValues = parameter as string;

            // A null value or a non-string parameter gives UnsetValue, so the binding uses its
            // fallback instead of either result.
            if (value == null || targetValues == null)
            {
                return DependencyProperty.UnsetValue;
            }

            // An undefined enum value, such as a cast integer or a flags combination, would not
            // turn into a single member name.
            var valueType = value.GetType();

            // Verify that it is an actual enum value
            if (valueType.IsEnum && !Enum.IsDefined(valueType, value))
            {
                return DependencyProperty.UnsetValue;
            }

            var actualString = value.ToString();

            // Entries are not trimmed, so "Idle|Busy" matches "busy" but "Idle | Busy" never
            // matches "Busy".
            var valuesToCompare = targetValues.Split('|');

            if (!valuesToCompare.Any(x => x.Equals(actualString, StringComparison.OrdinalIgnoreCase)))
            {
                return ResultIfNotMatching;
            }

            return ResultIfMatching;
        }

        /// <summary>
        /// <see cref="System.Windows.Data.IValueConverter"/>
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // The value is ignored. The parameter must name one enum member, so a pipe list, a
                // null parameter or a non-enum target gives UnsetValue.
                return Enum.Parse(targetType, parameter as string);
            }
            catch
            {
                return DependencyProperty.UnsetValue;
            }
        }
    }
}
