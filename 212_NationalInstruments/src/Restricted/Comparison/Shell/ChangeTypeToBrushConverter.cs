using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Comparison.ViewModel;

namespace NationalInstruments.Restricted.Comparison.Shell
{
    /// <summary>
    /// Provide a convert type to brush.
    /// </summary>
    public class ChangeTypeToBrushConverter : IValueConverter
    {
        /// <summary>
        /// The convert function.
        /// </summary>
        /// <param name="value">The value generated.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>The generated value.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Values that are not a change type, and unlisted change types, fall through to black.
            if (value is CompareResultChangeType type)
            {
                switch (type)
                {
                    case CompareResultChangeType.Added:
                        // A new brush is created on every call. The channels are alpha, red, green
                        // and blue, with alpha 255 making all three colours opaque.
                        return new SolidColorBrush(Color.FromArgb(255, 92, 188, 163));
                    case CompareResultChangeType.Deleted:
                        return new SolidColorBrush(Color.FromArgb(255, 209, 80, 70));
                    case CompareResultChangeType.Modified:
                        // Equal channels make the colour for modified items a neutral grey.
                        return new SolidColorBrush(Color.FromArgb(255, 153, 153, 153));
                }
            }
            return Brushes.Black;
        }

        /// <summary>
        /// This function is not supported.
        /// </summary>
        /// <param name="value">The value converted.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>This function is not supported. </returns>
        /// <exception cref="System.NotSupportedException"></exception>
        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // The converter is display only, so bindings must be one way.
            throw new NotSupportedException("[Internal Error] Can't convert color to modification type.");
        }
    }
}
