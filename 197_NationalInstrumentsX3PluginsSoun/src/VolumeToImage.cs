/*
 * Maps a volume value to one of five relative image URIs and back, for use in data binding.
 * Convert picks vol000 only for exactly 0. Values below 0.25, including negatives, give vol025,
 * below 0.5 give vol050, below 0.75 give vol075, and anything larger gives vol100.
 */
using System;
using System.Windows.Data;

namespace NationalInstruments.X3.Plugins.SoundEditor
{
    /// <summary>
    /// Converts volume to the graphic of the corresponding volume
    /// </summary>
    public class VolumeToImage : IValueConverter
    {
        private static Uri volume000 = new Uri("Resources/vol000.png", UriKind.Relative);
        private static Uri volume025 = new Uri("Resources/vol025.png", UriKind.Relative);
        private static Uri volume050 = new Uri("Resources/vol050.png", UriKind.Relative);
        private static Uri volume075 = new Uri("Resources/vol075.png", UriKind.Relative);
        private static Uri volume100 = new Uri("Resources/vol100.png", UriKind.Relative);

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double vol = (double)value;
            // Only an exact zero shows the muted image, so a value such as 0.001 already shows
            // vol025.
            if (vol == 0)
            {
                return volume000;
            }
            else if (vol < .25)
            {
                return volume025;
            }
            else if (vol < .50)
            {
                return volume050;
            }
            else if (vol < .75)
            {
                return volume075;
            }
            else
            {
                return volume100;
            }
        }

        /// <summary>
        /// Returns the upper bound of each band: vol100 gives 1, vol075 .75, vol050 .5, vol025 .25.
        /// Any other URI gives 0.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Uri's == operator compares by value, so an equal URI built elsewhere also matches
            // these fields.
            if ((Uri)value == volume100)
            {
                return 1;
            }
            else if ((Uri)value == volume075)
            {
                return .75;
            }
            else if ((Uri)value == volume050)
            {
                return .5;
            }
            else if ((Uri)value == volume025)
            {
                return .25;
            }
            else
            {
                return 0;
            }
        }
    }
}
