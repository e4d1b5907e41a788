using System;
using System.Globalization;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.X3.Localization;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// Joins Tooltipt and ActivityName to get custom tooltip language
    /// </summary>
    public class MakeTooltipConverter : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only strings get a tooltip. For example, "Wiring" becomes TooltipTemplate followed
            // by a space and "Wiring". Any other value, null included, gives null.
            if (value is string)
            {
                return X3.Localization.ActivityEditor.TooltipTemplate + " " + (string)value;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        /// <exception cref="NotImplementedException"></exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Used for one-way bindings only; converting back throws.
            throw new NotImplementedException();
        }
        #endregion
    }
}
