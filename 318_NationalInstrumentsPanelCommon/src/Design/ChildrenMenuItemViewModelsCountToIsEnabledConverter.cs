using System;
using System.Windows.Data;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// The value converter from children menu item view model count to is enabled.
    /// </summary>
    /// <seealso cref="IValueConverter" />
    public class ChildrenMenuItemViewModelsCountToIsEnabledConverter : IValueConverter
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
            // The value must be a boxed int, or the cast throws. The result is true only when
            // there are no children, so an item that has children gets false, and a count of 3
            // yields false.
            return (int) value == 0;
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
            // One way only, since a count cannot be rebuilt from a boolean.
            throw new NotSupportedException();
        }
    }
}
