using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.Controls.Primitives.Tables.Internal;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// Converter to take a TableValue and return the value that should bind to the TabularView's ItemsSource property
    /// </summary>
    public class DataViewerItemsSourceConverter : IValueConverter
    {
        /// <inheritdoc />
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                // Throws if the bound value is not an Array.
                return new TableValue((Array)value);
            }

            // For a null value, a Type passed as the converter parameter gives an empty table of
            // that element type; with no such parameter the result is null.
            var uninitializedType = parameter as Type;
            if (uninitializedType != null)
            {
                return new TableValue(uninitializedType);
            }

            return null;
        }

        /// <inheritdoc />
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null table converts back to null.
            return ((TableValue)value)?.Source;
        }
    }
}
