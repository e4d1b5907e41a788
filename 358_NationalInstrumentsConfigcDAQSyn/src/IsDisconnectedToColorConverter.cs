/*
 * Binding converter that picks a device background brush from its state: yellow for simulated
 * devices, blue for disconnected ones and white otherwise. Its yellow is a stronger shade than the
 * chassis header's yellow.
 */
using System;
using System.Windows.Media;

namespace NationalInstruments.Config.cDAQSync
{
    public class IsDisconnectedToColorConverter : OneWayValueConverter
    {
        private SolidColorBrush WhiteBrush = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
        private SolidColorBrush BlueBrush = new SolidColorBrush(Color.FromArgb(255, 6, 95, 163));
        private SolidColorBrush YellowBrush = new SolidColorBrush(Color.FromArgb(255, 251, 247, 177));

        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            cDAQDevice chassis = (cDAQDevice)value;

            // Simulated is tested before disconnected, so a simulated device never gets the blue
            // brush.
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
