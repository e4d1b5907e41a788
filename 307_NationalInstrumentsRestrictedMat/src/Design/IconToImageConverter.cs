using NationalInstruments.SourceModel;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace NationalInstruments.Restricted.Matlab.Design
{
    /// <summary>
    /// One-way converter referenced only from XAML bindings.
    /// </summary>
    [ValueConversion(typeof(Icon), typeof(ImageSource))]
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "USED From XAML")]
    public class IconToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Throws rather than returning an unset value, so a binding with the wrong target type
            // or a non-Icon value, including null, fails at once.
            if (targetType != typeof(ImageSource))
            {
                throw new InvalidOperationException("The target must be a ImageSource");
            }
            if (!(value is Icon))
            {
                throw new InvalidOperationException("The value passed in must be an Icon for this converter");
            }

            Icon icon = (Icon)value;
            return icon.CreateImage().Image;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // this is a left-to-right converting only converter
            // it will always retrieve its value from the view model itself
            // so it never has to convert back a value to its view-model property
            throw new NotSupportedException();
        }
    }
}
