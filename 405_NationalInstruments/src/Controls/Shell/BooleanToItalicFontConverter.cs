using System;
using System.Globalization;
using System.Windows.Data;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// Converts a boolean value to the Italic or Normal font setting.
    /// </summary>
    public class BooleanToItalicFontConverter : IValueConverter
    {
        /// <summary>
        /// Converts a boolean value to the Italic or Normal font setting.
        /// </summary>
        /// <param name="value">Bool Value</param>
        /// <param name="targetType">Target Type (ignored)</param>
        /// <param name="parameter">Parameter (ignored)</param>
        /// <param name="culture">Culture Info (ignored)</param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-boolean value throws on this cast. The strings are returned for
            // conversion to FontStyle by the binding.
            if ((bool)value == false)
                return "Normal";
            return "Italic";
        }

        /// <summary>
        /// Inverse conversion is not supported and throws an exception.
        /// </summary>
        /// <param name="value">Value (ignored)</param>
        /// <param name="targetType">Target type (ignored)</param>
        /// <param name="parameter">Parameter (ignored)</param>
        /// <param name="culture">Culture info (ignored)</param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
