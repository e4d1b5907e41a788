using NationalInstruments.Core.Resources;
using System;
using System.Globalization;
using System.Windows.Data;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Converter that switches the text on the button between "Show/Hide Details" based
    /// on the expanded state as reported by the sender.
    /// </summary>
    public class ExpandedToHeaderConverter : IValueConverter
    {
        /// <summary>
        /// Converts a bool indicating whether an expander is showing or hiding details
        /// </summary>
        /// <param name="value">Nullable bool indicating hide/show state of an expander</param>
        /// <param name="targetType">Not used</param>
        /// <param name="parameter">Not used</param>
        /// <param name="culture">Not used</param>
        /// <returns>String telling the user the toggle state that clicking will achieve</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything but a boxed true, including null or a non-bool, shows the "show details"
            // text.
            string buttonText = LocalizedStrings.AppErrorReportDialog_showDetails_ShowDetails;

            if (value is bool expanded
                && expanded)
            {
                buttonText = LocalizedStrings.AppErrorReportDialog_showDetails_HideDetails;
            }

            return buttonText;
        }

        /// <summary>
        /// Not supported
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only; a two-way binding through this converter throws on write-back.
            throw new NotSupportedException();
        }
    }
}
