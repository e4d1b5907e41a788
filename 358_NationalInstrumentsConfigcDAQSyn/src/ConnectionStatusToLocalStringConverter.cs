using System;
using System.Globalization;

namespace NationalInstruments.Config.cDAQSync
{
    /// <summary>
    /// This converter is for converting from a ConnectionStatus to the appropriate display string.
    /// </summary>
    public class ConnectionStatusToLocalStringConverter : OneWayValueConverter
    {
        /// <summary>
        /// Converts the specified value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>The value to be passed to the binding target.</returns>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything that is not a ConnectionStatus, null included, shows the Unknown text, so
            // the binding always gets a display string.
            if (value == null || !(value is ConnectionStatus))
            {
                return ConnectionStatus.Unknown.ToLocalString();
            }

            ConnectionStatus status = (ConnectionStatus)value;

            // Localization is done by the enum's ToLocalString extension, so the converter's
            // culture argument is not used.
            return status.ToLocalString();
        }
    }   // End of class
}   // End of namespace
