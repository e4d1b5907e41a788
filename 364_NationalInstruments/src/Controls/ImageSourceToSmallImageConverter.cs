using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Converts a command's small image source to the 16 by 16 image that a menu item shows as its icon.
    /// </summary>
    [ValueConversion(typeof(ImageSource), typeof(Image))]
    public class ImageSourceToSmallImageConverter : IValueConverter
    {
        private const double SmallImageSize = 16;

        /// <summary>
        /// Converts an image source to an image element; no source gives no image.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var source = value as ImageSource;
            return source == null ? null : new Image { Source = source, Width = SmallImageSize, Height = SmallImageSize };
        }

        /// <summary>
        /// Gives back the source of an image element.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value as Image)?.Source;
        }
    }
}
