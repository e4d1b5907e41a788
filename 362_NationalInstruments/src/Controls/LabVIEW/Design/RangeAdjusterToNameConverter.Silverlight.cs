using System;
using System.Windows.Data;
using NationalInstruments.Controls.Data;
using System.Windows;

namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// Converts a RangeAdjuster value into its name.
    /// </summary>
    public class RangeAdjusterToNameConverter : IValueConverter
    {
        /// <summary>
        /// Converts a RangeAdjuster to its name
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null or any other type yields UnsetValue, so the binding uses its fallback or
            // default instead of a blank name.
            var adjuster = value as RangeAdjuster;
            if (adjuster != null)
            {
                return adjuster.Name;
            }
            return DependencyProperty.UnsetValue;
        }

        /// <summary>
        /// Unused
        /// </summary>
        /// <param name="value">Unused</param>
        /// <param name="targetType">Unused</param>
        /// <param name="parameter">Unused</param>
        /// <param name="culture">Unused</param>
        /// <returns>Unused</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // This converter works one way only. A TwoWay binding throws NotSupportedException
            // when it pushes a value back.
            throw new NotSupportedException();
        }
    }
}
