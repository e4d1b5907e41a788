using System;
using System.Globalization;
using NationalInstruments.X3.Localization;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// Picks the tooltip for the edit or view mode toggle
    /// </summary>
    public class EditViewModeTooltipConverter : System.Windows.Data.IValueConverter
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
            // Only a boxed true gives the view-mode text. False, null and non-bool values all give
            // the edit-mode text.
            if (value is bool && (bool)value)
            {
                return X3.Localization.ActivityEditor.TooltipViewMode;
            }
            return X3.Localization.ActivityEditor.TooltipEditMode;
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
