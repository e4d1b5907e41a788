/*
 * Maps an enum value to a Visibility by testing whether it equals the enum member named in the
 * converter parameter; only one-way conversion works.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.ValueConverters
{
    /// ----------------------------------------------------------------------------
    /// <summary>
    /// Value converter that takes enum values to visibility values
    /// </summary>
    /// ----------------------------------------------------------------------------
    public class EnumToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string expectedValue = parameter as string;
            // A missing or non-string parameter, or a null value, gives UnsetValue, so the binding
            // uses its fallback.
            if (expectedValue == null || value == null)
            {
                return DependencyProperty.UnsetValue;
            }

            // A number with no named member, such as an unnamed flag combination, also gives
            // UnsetValue.
            if (!Enum.IsDefined(value.GetType(), value))
            {
                return DependencyProperty.UnsetValue;
            }

            // The parameter is parsed as a case-sensitive member name of the value's own enum
            // type, and an unknown name throws.
            bool flag = Enum.Parse(value.GetType(), expectedValue).Equals(value);
            return GeneralUtilities.ToVisibility(flag);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
