/*
 * Converts a flag marking a duplicate group into the background brush for its group header. True
 * gives the platform highlight brush. Any other value, including false, null or a non-bool, gives
 * a new vertical gradient between two cool grays on each call. The conversion is one-way only.
 */
namespace NationalInstruments.Controls.Tables.View
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows.Media;
    using Core;

    [ValueConversion(typeof(bool), typeof(Brush))]
    public class BooleanToGroupHeaderBackgroundConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool isDuplicate && isDuplicate)
            {
                return PlatformBrushes.NIHighlightBrush.Brush;
            }

            var notDuplicateStart = ((SolidColorBrush)PlatformBrushes.NIGrayCool92.Brush).Color;
            var notDuplicateEnd = ((SolidColorBrush)PlatformBrushes.NIGrayCool88Brush.Brush).Color;
            // An angle of 90 degrees runs the gradient from top to bottom.
            return new LinearGradientBrush(notDuplicateStart, notDuplicateEnd, 90);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings are supported.
            throw new NotSupportedException();
        }
    }
}
