using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.SourceModel;

namespace NationalInstruments.CBSCommon.Controls.Factories
{
    /// <summary>
    /// Converts a message to a visibility
    /// </summary>
    public class MessageToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Converts a message to a visibility
        /// </summary>
        /// <param name="value">The message.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>Returns visible if the message is visible, otherwise collapsed.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any IMessage is shown, whatever its severity. Null and other types collapse, so the
            // element takes no layout space.
            return value is IMessage ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Not implemented
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Throws on write-back, so bind one way only.
            throw new NotImplementedException();
        }
    }
}
