using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Data;
using System.Windows.Shapes;
using NationalInstruments.Core;

namespace NationalInstruments.UserAccount.ClientAdapter
{
    /// <summary>
    /// Class defining the Certification status visibility to Avatar drop down path converter.
    /// </summary>
    [ValueConversion(typeof(Visibility), typeof(Path))]
    internal class CertificationVisiblityToPathConverter : IValueConverter
    {
        // Decided the path height based on adding certification level info or not.
        internal const int HeightWithCertificationInfo = 121;
        internal const int HeightWithoutCertificationInfo = 105;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Visibility visibility = (Visibility)value;
            int height = visibility == Visibility.Visible ? HeightWithCertificationInfo : HeightWithoutCertificationInfo;
            // Outline 204 wide with a pointer at the top running from x 175 to 199, peaking at y
            // 0. The body starts at y 9 and ends at the given height. 121 minus 105 leaves 16, the
            // height of the certification row.
            return Geometry.Parse(LocalizationHelpers.NotLocalized(string.Format("M 175,9 L 187,0 199,9 204,9 204,{0} 0,{1} 0,9 Z", height, height)));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
