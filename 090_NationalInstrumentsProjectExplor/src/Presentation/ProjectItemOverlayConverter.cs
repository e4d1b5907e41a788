using System;
using System.Windows.Data;
using System.Windows.Media;
using System.Globalization;

namespace NationalInstruments.ProjectExplorer.Presentation
{
    /// <summary>
    /// Converter that returns 1 when provided an image source,
    /// and 0 otherwise.
    /// </summary>
    public class ProjectItemOverlayConverter : IValueConverter
    {
        /// <summary>
        /// Convert an overlay image to a numeric flag
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns>1 if the value is an image source, otherwise 0</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not an ImageSource, including null, yields 0, so the flag can
            // drive overlay opacity or visibility directly.
            ImageSource imageSource = value as ImageSource;
            return (imageSource != null) ? 1 : 0;
        }

        #pragma warning disable 1591
        /// <summary>
        /// Only one-way bindings are supported; a two-way binding through this converter throws on
        /// write-back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #pragma warning restore 1591
    }
}
