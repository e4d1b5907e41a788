using System;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    ///     Formats the signal index in to a readable string.
    /// </summary>
    internal class SignalIndexToText : IValueConverter
    {
        /// <summary> A singleton instance of this type. </summary>
        public static readonly SignalIndexToText Instance = new SignalIndexToText();

        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // For example, an index of 3 is shown as "<3>".
            return "<{0}>".FormatWithCurrentCulture(value);
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One way only. The shown text is never parsed back into an index.
            throw new NotSupportedException();
        }
    }
}
