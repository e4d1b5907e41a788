using System;
using System.Globalization;
using System.Windows.Data;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// Gives the sample numeric text box of a ring's item template the font size of the ring it stands in
    /// (RingSelectorViewModel adds it to the template's resources, because the template's XAML can't hold a typed value).
    /// </summary>
    public class NumericValueFontSizeConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? null : (object)System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? null : System.Convert.ChangeType(value, targetType, CultureInfo.InvariantCulture);
        }
    }
}
