/*
 * Converts a GridLength into short display text: Star values as the number plus an asterisk, Auto
 * through GridLength's own text, and other units as the bare number; conversion back is not
 * supported.
 */
using System;
using System.Globalization;
using System.
    Windows;
using System.Windows.
    Data;

namespace NationalInstruments.Controls.
    LabVIEW.Design.
    Adorners
{
    public class GridLengthToUIStringConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
        {
            if (value is GridLength)
            {
                var gridLength = (GridLength)value;
                if (gridLength.GridUnitType == GridUnitType.Star)
                {
                    var v = gridLength.Value;
                    // The "g2" format keeps two significant digits in the current culture, so
                    // 0.333 gives "0.33*" and 150 gives "1.5E+02*".
                    return v.ToString("g2", CultureInfo.CurrentCulture) + "*";
                }
                else if (gridLength.GridUnitType == GridUnitType.Auto)
                {
                    return gridLength.ToString();
                }
                else
                {
                    return gridLength.Value.ToString("g2", CultureInfo.CurrentCulture);
                }
            }
            // Any value that is not a GridLength, including null, shows as empty text.
            return string.Empty;
        }

        public object ConvertBack( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
