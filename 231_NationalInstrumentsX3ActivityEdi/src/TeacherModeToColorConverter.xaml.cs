using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// converter to toggle background color of the activity editor
    /// </summary>
    public class TeacherModeToColorConverter : IValueConverter
    {
        /// <summary>
        /// converts a boolean booleanValue representing teacher mode into an activity editor background color
        /// </summary>
        /// <param name="value">booleanValue to convert</param>
        /// <param name="targetType">not used</param>
        /// <param name="parameter">not used</param>
        /// <param name="culture">not used</param>
        /// <returns>background color brush</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast throws if the value is null or not a bool, for example before the
            // binding has resolved.
            if (!(bool)value)
            {
                // Student mode gets a near-white opaque background; teacher mode gets the coloured
                // one below.
                return new SolidColorBrush(new Color() { A = 0xFF, R = 0xFD, G = 0xFD, B = 0xFD });
            }
            else
            {
                return new SolidColorBrush(new Color() { A = 0xFF, R = 0x41, G = 0xAA, B = 0xCD });
            }
        }

        /// <summary>
        /// shouldn't be called at all
        /// </summary>
        /// <param name="value">not used</param>
        /// <param name="targetType">not used</param>
        /// <param name="parameter">not used</param>
        /// <param name="culture">not used</param>
        /// <returns>not used</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only meant for one-way bindings.
            throw new NotImplementedException();
        }
    }
}
