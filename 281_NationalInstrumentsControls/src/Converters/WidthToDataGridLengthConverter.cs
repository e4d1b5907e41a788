/*
 * Binds a Double to a DataGrid column width and back.
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;
using System.Globalization;
namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// Converter to bind DataGridTextColumn width to value of double.
    /// </summary>
    public class WidthToDataGridLengthConverter : IValueConverter
    {
        /// <inheritdoc/>
        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // The value must be a boxed Double or the cast throws. For example, 120.0 gives a
            // 120-pixel width.
            return new DataGridLength((Double)value);
        }
        /// <inheritdoc/>
        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // Returns only the number and drops whether the length was pixel, star or auto.
            return ((DataGridLength)value).Value;
        }   
    }
}
