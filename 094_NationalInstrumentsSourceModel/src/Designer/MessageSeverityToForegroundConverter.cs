using System;
using System.Windows.Data;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Converts a MessageSeverity enum to a Brush used by the Foreground property of the object.
    /// </summary>
    public class MessageSeverityToForegroundConverter : IValueConverter
    {
        /// <summary>
        /// Converts a <see cref="MessageSeverity"/> to a Brush.
        /// </summary>
        /// <param name="value">Object to convert from.(MessageSeverity)</param>
        /// <param name="targetType">The type to convert to.(Brush)</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">The culture info to use.</param>
        /// <returns>Converted value.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A boxed nullable holds either a plain MessageSeverity or null, so this test accepts
            // any MessageSeverity value.
            if (value is MessageSeverity?)
            {
                switch ((MessageSeverity?)value)
                {
                    case MessageSeverity.Error:
                        return System.Windows.Media.Brushes.White;
                    case MessageSeverity.Information:
                    case MessageSeverity.Warning:
                        return System.Windows.Media.Brushes.Black;
                }
            }
            // Null, a non-severity value or an unlisted enum value gets red text.
            return System.Windows.Media.Brushes.Red;
        }

        /// <summary>
        /// Converts back from Brush to <see cref="MessageSeverity"/>.
        /// </summary>
        /// <param name="value">Object to convert from value(Brush).</param>
        /// <param name="targetType">Type to convert to(MessageSeverity).</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">The culture info to use.</param>
        /// <returns>null</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One way only; converting back always gives null.
            return null;
        }
    }
}
