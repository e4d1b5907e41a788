using System;
using System.Globalization;
using System.Windows.Data;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// A value converter used to determine if a model is selected.
    /// </summary>
    public class SelectedConverter : IValueConverter
    {
        /// <summary>
        /// Always returns false.
        /// </summary>
        /// <param name="value">Does nothing.</param>
        /// <param name="targetType">Does nothing.</param>
        /// <param name="parameter">Does nothing.</param>
        /// <param name="culture">Does nothing.</param>
        /// <returns>Always false.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return false;
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        /// <param name="value">Does nothing.</param>
        /// <param name="targetType">Does nothing.</param>
        /// <param name="parameter">Does nothing.</param>
        /// <param name="culture">Does nothing.</param>
        /// <returns>Never returns.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Supports only one-way bindings; a two-way binding throws when it writes back.
            throw new NotSupportedException();
        }
    }
}
