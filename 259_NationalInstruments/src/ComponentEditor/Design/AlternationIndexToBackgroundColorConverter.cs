using NationalInstruments.Core;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Alternative row to bakcground color convertor.
    /// </summary>
    internal sealed class AlternationIndexToBackgroundColorConverter : IMultiValueConverter
    {
        /// <summary>
        /// Converts alternation index and mouse-over flag to a background color.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Binding values may be unset or of the wrong type while the bindings initialize;
            // returning null leaves the background unset instead of throwing on the casts.
            if (values[0].IsNotA<int>() || values[1].IsNotA<bool>())
                return null;

            var alternationIndex = (int)values[0];
            var isRowActive = (bool)values[1];

            // An active row ignores alternation and shows a transparent background.
            if (isRowActive)
                return PlatformBrushes.Transparent.Brush;

            // Only index zero receives the tinted brush, so the stripes assume an alternation
            // count of two.
            return alternationIndex == 0 ? PlatformBrushes.NICoolBlue98Brush.Brush : PlatformBrushes.NIWhiteBlueBrush.Brush;
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
