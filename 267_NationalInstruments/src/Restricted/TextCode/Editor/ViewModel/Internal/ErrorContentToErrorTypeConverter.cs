using System;
using System.Linq;
using System.Globalization;
using System.Windows.Data;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal
{
    /// <summary>
    /// Converts the tooltip content string into an ErrorType that can be used to select the appropriate image.
    /// </summary>
    internal class ErrorContentToErrorTypeConverter : IValueConverter
    {
        public string GetValueTag { get; set; }

        public string Separator { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null and non-string values pass through unchanged.
            if (value == null || !(value is string))
            {
                return value;
            }

            //Convert incoming value to a string and split the string based on the specified separator
            string inputContent = System.Convert.ToString(value, culture);
            if (string.IsNullOrEmpty(inputContent))
            {
                return value;
            }

            // With tag "Type", separator ";" and input "Msg=x;Type=Error", the result is "Error".
            // The first option that contains the tag anywhere wins, and every occurrence of the
            // tag is removed from it. With no match, the original string is returned.
            string tag = GetValueTag + "=";
            string[] tooltipOptions = inputContent.Split(new[] { Separator }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var option in tooltipOptions)
            {
                if (option.Contains(tag))
                {
                    return option.Replace(tag, string.Empty);
                }
            }


            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Conversion is one-way, so ConvertBack always yields null.
            return null;
        }
    }
}
