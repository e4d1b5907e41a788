using System;
using System.Windows.Data;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    ///  The value converter from menu item view model to is enabled.
    /// </summary>
    /// <seealso cref="IValueConverter" />
    public class MenuItemViewModelToIsEnabledConverter : IValueConverter
    {
        /// <summary>
        /// Converts the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>the Converted value.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only user defined menu items yield true; separators, nulls and any other value yield
            // false.
            if (value is UserDefinedMenuItemViewModel)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>not supported exception.</returns>
        /// <exception cref="System.NotSupportedException"></exception>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One way only, since a view model cannot be rebuilt from a boolean.
            throw new NotSupportedException();
        }
    }
}
