/*
 * Returns the cool white platform brush when the bound flag is true, and otherwise
 * DependencyProperty.UnsetValue, so the binding uses its fallback or default value.
 */
using NationalInstruments.Core;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design.ProjectCompare
{
    public class IsEmptyToProjectBackgroundBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed bool; null or another type throws here.
            var isEmpty = (bool)value;
            if (!isEmpty)
            {
                return DependencyProperty.UnsetValue;
            }

            return PlatformBrushes.NICoolWhiteBrush.Brush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
