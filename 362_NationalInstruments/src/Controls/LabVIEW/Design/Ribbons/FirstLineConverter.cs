/*
 * A one-way converter that shows only the text before the first carriage return of a bound value.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    public class FirstLineConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                string text = value.ToString();
                // Splitting is on '\r' only: "Line1\r\nLine2" gives "Line1", but "Line1\nLine2"
                // comes back whole. Split always returns at least one piece, so this never yields
                // null.
                return text.Split('\r').FirstOrDefault();
            }

            // A null value becomes an empty string.
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
