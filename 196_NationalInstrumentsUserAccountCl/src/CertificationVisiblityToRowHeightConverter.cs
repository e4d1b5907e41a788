using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.UserAccount.ClientAdapter
{
    /// <summary>
    /// Class defining the Certification status visibility to Avatar drop down row height converter.
    /// </summary>
    [ValueConversion(typeof(Visibility), typeof(GridLength))]
    internal class CertificationVisiblityToRowHeightConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed Visibility, or unboxing throws. Hidden and Collapsed both
            // give a zero-height row.
            Visibility visibility = (Visibility)value;
            // A row of height 16 is reserved when the value is visible.
            return new GridLength(visibility == Visibility.Visible ? 16 : 0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
