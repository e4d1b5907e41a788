using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Written new (no part held it): the converter of the native panel window's scroll bar bindings. A true flag shows the
    /// scroll bar visibility the panel chose (the converter's parameter), a false one hides the scroll bar.
    /// </summary>
    public sealed class BooleanToScrollBarVisibilityConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool flag && flag && parameter is ScrollBarVisibility chosen ? chosen : ScrollBarVisibility.Hidden;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
