using System;
using System.Globalization;
using System.Windows.Data;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// Replaces a value with a fixed text when the target is a string.
    /// </summary>
    public class DisabledNumericTextConverter : IValueConverter
    {
        private readonly string _disabledText;

        /// <summary>
        /// Creates a converter that shows the given text.
        /// </summary>
        /// <param name="disabledText">The text shown instead of the value.</param>
        public DisabledNumericTextConverter(string disabledText)
        {
            _disabledText = disabledText;
        }

        /// <summary>
        /// Returns the disabled text for string targets and the value otherwise.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Non-string targets get the value unchanged, so only text bindings show the fixed
            // text and other bindings keep the real value.
            if (targetType != typeof(string))
            {
                return value;
            }

            return _disabledText;
        }

        /// <summary>
        /// Returns the value unchanged, so the fixed text is never parsed back into the source.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
