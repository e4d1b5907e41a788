/*
 * Binding converter for header text colour that follows the same states as the background
 * converter: black text for simulated devices, white for disconnected ones and black otherwise.
 */
using System;
using System.Windows.Media;

namespace NationalInstruments.Config.cDAQSync
{
    public class ChassisHeaderTextColorConverter : OneWayValueConverter
    {
        /// <summary>
        /// The field names match the background brushes' names, but the colours held here are text
        /// colours; for example, WhiteBrush holds black.
        /// </summary>
        SolidColorBrush WhiteBrush = new SolidColorBrush(Colors.Black);
        SolidColorBrush BlueBrush = new SolidColorBrush(Colors.White);
        SolidColorBrush YellowBrush = new SolidColorBrush(Colors.Black);

        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            cDAQDevice chassis = (cDAQDevice)value;

            // The checks run in the same order as in ChassisHeaderColorConverter, so text and
            // background agree for a device that is both simulated and disconnected.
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
