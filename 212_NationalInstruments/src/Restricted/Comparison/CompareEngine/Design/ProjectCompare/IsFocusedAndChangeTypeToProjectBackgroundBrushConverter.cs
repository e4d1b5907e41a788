using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Comparison.ViewModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design.ProjectCompare
{
    /// <summary>
    /// Converter class used to convert the values returned by a multivalue converter to a brush.
    /// </summary>
    public class IsFocusedAndChangeTypeToProjectBackgroundBrushConverter : IMultiValueConverter
    {
        /// <inheritDocs/>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Expects a bool and a CompareResultChangeType in the first two slots; unset or
            // differently typed values throw on the cast.
            var isFocused = (bool) values[0];
            var changeType = (CompareResultChangeType) values[1];
            // When the item is unfocused, the change type never affects the brush.
            if (!isFocused)
                return Brushes.Transparent;

            // We have the Focus Brush, use it but tweak the opacity for the alpha channel so it takes precedence over the background change color for the label region.
            var brush = ChangeTypeToProjectBackgroundBrushConverter.ConvertChangeTypeToProjectBackgroundBrushConverter(changeType).Clone();
            // The RGB of the change-type brush is kept while alpha is forced to 255, making the
            // brush fully opaque.
            var color = System.Windows.Media.Color.FromArgb(255, brush.Color.R, brush.Color.G, brush.Color.B);
            brush.Color = color;
            return brush;
        }

        /// <inheritDocs />
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
