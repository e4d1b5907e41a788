using System;
using System.Globalization;
using System.Windows;

namespace NationalInstruments.Config.cDAQSync
{
    /// <summary>
    /// This class takes the presence state of the modules in the chassis and displays it in textblock.
    /// </summary>
    public class PresenceToVisibilityConverter: OneWayValueConverter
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
            // Only a Disconnected presence makes the element visible. Null, other presence values
            // and any other type collapse it.
            if (value is DevicePresence)
            {
                DevicePresence presence = (DevicePresence)value;

                if (presence == DevicePresence.Disconnected)
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }

            return Visibility.Collapsed;
        }
    }   // End of class
}   // End of namespace
