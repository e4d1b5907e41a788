using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.Core;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Converts the bound values for a DataTable row header into a string.
    /// </summary>
    public class DataTableRowHeaderConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        /// <summary>
        /// Converts a set of values into a string.
        /// </summary>
        /// <param name="values">An array of values that the binding engine has produced as inputs.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter. This is not used.</param>
        /// <returns>
        /// A converted value.  If the method returns null, &lt;<see cref="DependencyProperty"/>&gt;
        /// s the valid null value is used.
        /// </returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Expects the values to be the absolute index, the offset and a one-based flag, in
            // that order.
            Log.Assert(3769212158, values.Length == 3, "Invalid values in DataTableRowHeaderConverter");

            // Before the binding resolves, the header is shown blank.
            if (ReferenceEquals(values[0], DependencyProperty.UnsetValue)
                || ReferenceEquals(values[1], DependencyProperty.UnsetValue)
                || ReferenceEquals(values[2], DependencyProperty.UnsetValue))
            {
                return string.Empty;
            }

            var actualIndex = (int) values[0];
            var offset = (int) values[1];
            var oneBased = (bool) values[2];
            var indexToUse = actualIndex - offset;

            // Rows before the offset show no header. With an offset of 4, the absolute row 4 is
            // shown as 0, or as 1 when the table is one-based.
            if (indexToUse < 0)
            {
                return string.Empty;
            }
            if (oneBased)
            {
                indexToUse = indexToUse + 1;
            }
            return indexToUse.ToString(culture);
        }

        /// <summary>
        /// Not implemented
        /// </summary>
        /// <param name="value">value to do back conversion on</param>
        /// <param name="targetTypes">target types</param>
        /// <param name="parameter">parameters for the method</param>
        /// <param name="culture">culture to use on the conversion</param>
        /// <returns>array of resulting target types</returns>
        /// <exception cref="System.NotImplementedException">Method not implemented</exception>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
        #endregion
    }
}
