using System;
using System.Globalization;
using System.Windows.Data;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Matches an enum value against the binding parameter by name, ignoring case, for
    /// radio-button-style bindings.
    /// </summary>
    [ValueConversion(typeof(Enum), typeof(bool))]
    public class EnumMatchToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value or parameter reads as no match.
            if (value == null || parameter == null)
            {
                return false;
            }

            string checkValue = value.ToString();
            string targetValue = parameter.ToString();
            return checkValue.Equals(targetValue, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Only a true value maps back to the enum member named by the parameter. False skips the
        /// update and null returns null, leaving the other options to set the value.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || parameter == null)
            {
                return null;
            }

            bool useValue = (bool) value;
            string targetValue = parameter.ToString();
            if (!useValue)
            {
                return Binding.DoNothing;
            }

            return Enum.Parse(targetType, targetValue);
        }
    }
}
