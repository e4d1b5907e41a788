using System;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Value converter from HardwareDetection enum to corresponding string.
    /// </summary>
    internal class HardwareDetectionToStringConverter : IValueConverter
    {
        /// <summary>
        /// Converts a HardwareDetection enum to its corresponding string.
        /// </summary>
        /// <param name="value">The HardwareDetection enum.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">Additional Parameter.</param>
        /// <param name="culture">Culture to be used in conversion.</param>
        /// <returns>string corresponding to the instance of HardwareDetection enum. If the current state has multiple matches, it returns 'Multiple Matches'.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null passes through as null so the binding shows nothing and no cast is attempted.
            if (value == null)
            {
                return null;
            }

            // Any value that is not null must be a boxed HardwareDetection, or this cast throws.
            var hardwareDetectionEnum = (HardwareDetection)value;

            return HardwareMatchingCommands.ConvertHardwareDetectionEnumToLabel(hardwareDetectionEnum);
        }

        /// <summary>
        /// Converts back from string to HardwareDetection enum. 
        /// </summary>
        /// <param name="value">Value to be converted.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">Additional Parameter.</param>
        /// <param name="culture">Culture to be used in conversion.</param>
        /// <exception cref="NotSupportedException">
        /// </exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
