using System;
using System.Windows.Data;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// This value converter displays a caret when the sorted column matches the column it is associated with.
    /// </summary>
    public class SortedColumnCaretVisibilityConverter : IMultiValueConverter
    {
        /// <summary>
        /// Returns the visibility of the associated sort caret based on the sorted column and caret column.
        /// </summary>
        /// <param name="values">An array of the two objects to compare (column name being sorted and header name).</param>
        /// <param name="targetType">The target type, must be System.Windows.Visibility.</param>
        /// <param name="parameter">An optional parameter (unused).</param>
        /// <param name="culture">The culture to use (unused).</param>
        /// <returns>The visibility of the caret widget based on current values.</returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Exactly two values are expected; any other count, or a null sort column, hides the
            // caret.
            if (values.Length == 2 && values[0] != null && values[0].Equals(values[1]))
            {
                return System.Windows.Visibility.Visible;
            }
            // Hidden rather than Collapsed keeps the caret's space reserved, so the header layout
            // does not shift when sorting changes.
            return System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Converts visibility back to a converted and original values.
        /// </summary>
        /// <param name="value">The visibility to convert back.</param>
        /// <param name="targetTypes">The source type.</param>
        /// <param name="parameter">An optional parameter (unused).</param>
        /// <param name="culture">The culture to use (unused).</param>
        /// <returns>Nothing, this converter only goes forwards.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way bindings are supported.
            throw new NotSupportedException();
        }
    }
}
