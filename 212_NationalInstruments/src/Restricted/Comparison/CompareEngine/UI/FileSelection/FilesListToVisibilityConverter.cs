using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.FileSelection
{
    /// <summary>
    /// Converts a ObservableCollection of FileSelectionTreeItems to a visibility Collapsed/Visible
    /// </summary>
    public class FilesListToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// This will be used to reverse the use of this converter i.e. Empty list - Visible, not empty list - collapsed
        /// For wpf designer compatibility, a string parameter must be used instead of an enum.
        /// </summary>
        public const string ReverseParameter = "reverse";

        /// <summary>
        /// Forward convert
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value that is sent on to the TargetControl from the Source.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only an ObservableCollection<FileSelectionTreeItem> counts. Null or any other type
            // is treated as empty.
            var observableCollection = value as ObservableCollection<FileSelectionTreeItem>;
            // A null parameter means no reverse. A non-string parameter makes the cast throw
            // InvalidCastException.
            var reverse = (string) parameter == ReverseParameter;
            // XOR with reverse: a non-empty list gives Visible and an empty one Collapsed, and
            // "reverse" swaps the two results.
            return ((observableCollection != null && observableCollection.Count > 0) ^ reverse) ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Convert back
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type toconvert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value that is sent on to the SourceControl from the TargetControl.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only; any two-way binding through this converter throws.
            throw new NotSupportedException("[Internal Error] Convert back is not supported.");
        }
    }
}
