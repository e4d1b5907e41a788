using System;
using System.Windows.Data;
using System.Globalization;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Converter for determining the maximum height allowed for the listbox containing the plot settings.
    /// </summary>
    public class GraphSettingsListBoxMaxHeightConverter : IMultiValueConverter
    {
        /// <summary>
        /// Implementation of IMultiValueConverter.Convert
        /// </summary>
        /// <param name="values">Array of multi-valued binding values.</param>
        /// <param name="targetType">Type of target property.</param>
        /// <param name="parameter">Converter parameter.</param>
        /// <param name="culture">Culture information.</param>
        /// <returns>The maximum height allowed for the listbox.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Both bound values must be boxed doubles, because the unboxing casts throw for
            // anything else, including an unset value.
            double height = (double)values[0];
            double offset = (double)values[1];

            // The result is the available height minus the offset, for example 400 - 120 = 280. It
            // is not clamped, so an offset larger than the height gives a negative result.
            return height - offset;
        }

        /// <summary>
        /// Implementation of IMultiValueConverter.ConvertBack
        /// </summary>
        /// <param name="value">Value returned from the ui binding.</param>
        /// <param name="targetTypes">Array of target binding types.</param>
        /// <param name="parameter">Converter parameter.</param>
        /// <param name="culture">Culture information.</param>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // One-way only: a maximum height cannot be split back into its inputs.
            throw new NotSupportedException();
        }
    }
}
