/*
 * Computes the width left inside a padded container by subtracting the left and right padding of a
 * Thickness from a bound actual width. The conversion is one-way.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.SharedResourceCollections.Design
{
    class ResourceCardsItemsControlWidthConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // If either binding has not resolved yet, the converter returns NaN instead of
            // attempting a failed cast.
            if (values[0] == DependencyProperty.UnsetValue || values[1] == DependencyProperty.UnsetValue)
            {
                return double.NaN;
            }

            double actualWidth = (double)values[0];
            var padding = (Thickness)values[1];

            // Example: a width of 300 with Left 10 and Right 15 gives 275. Top and bottom padding
            // are ignored.
            return actualWidth - padding.Left - padding.Right;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
