/*
 * Binding converter that picks a header background brush from a device's state: pale yellow for
 * simulated devices, blue for disconnected ones and white for all others.
 */
using System;
using System.Windows.Media;

namespace NationalInstruments.Config.cDAQSync
{
    public class ChassisHeaderColorConverter : OneWayValueConverter
    {
        private SolidColorBrush WhiteBrush = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
        private SolidColorBrush BlueBrush = new SolidColorBrush(Color.FromArgb(255, 6, 95, 163));
        private SolidColorBrush YellowBrush = new SolidColorBrush(Color.FromArgb(255, 254, 252, 224));

        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The bound value must be a cDAQDevice for this cast to succeed. Simulation is tested
            // first, so a simulated device that is also disconnected still gets yellow.
            cDAQDevice chassis = (cDAQDevice)value;

            if (chassis.DeviceType == DeviceType.Simulated)
            {
                return YellowBrush;
            }
            else if (chassis.Presence == DevicePresence.Disconnected)
            {
                return BlueBrush;
            }
            else
            {
                return WhiteBrush;
            }
        }
    }
}
