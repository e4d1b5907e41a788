/*
 * Binding converter that fills a localized format string with a number passed as the converter
 * parameter: "Size {0} px" with the parameter "5" gives "Size 5 px".
 */
using System;
using System.Windows.Data;

namespace NationalInstruments.X3.Plugins.ImageEditor
{
    public class TextStyleConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string localizedText = (string)value;
            // A parameter that is not an integer string makes int.Parse throw. ConvertBack always
            // throws.
            int pixelSize = int.Parse((string)parameter);
            return string.Format(localizedText, pixelSize);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
