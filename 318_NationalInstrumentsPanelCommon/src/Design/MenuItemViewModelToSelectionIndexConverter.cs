using System;
using System.Windows.Data;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// The value converter from menu item view model to selection index.
    /// </summary>
    /// <seealso cref="IValueConverter" />
    public class MenuItemViewModelToSelectionIndexConverter : IValueConverter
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
            // A user defined item maps to index 0 and anything else, null included, maps to index
            // 1, so the order of the bound choices must keep the user defined entry first.
            if (value is UserDefinedMenuItemViewModel)
            {
                return 0;
            }

            return 1;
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
            // One way only, since an index cannot be turned back into a view model.
            throw new NotSupportedException();
        }
    }
}
