namespace NationalInstruments.Controls.Converters
{
    using System;
    using System.Windows;
    using System.Windows.Data;

    /// <summary>
    /// Converts the <see cref="FuelGauge.MaximumValue"/> to a <see cref="Range{Double}"/>.
    /// </summary>
    public class VehicleMaximumToRangeConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts the <see cref="FuelGauge.MaximumValue"/> to a <see cref="Range{Double}"/>.
        /// </summary>
        /// <param name="value">The original value.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">Conversion parameter.</param>
        /// <param name="culture">Culture in which to convert.</param>
        /// <returns>An instance of <see cref="Range{Double}"/> if userValue > 0 otherwise <see cref="DependencyProperty.UnsetValue"/>.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A boxed double unboxes here; any other type, including int or string, yields null.
            double? val = value as double?;

            // Zero, negative values and NaN all fail this test, since NaN > 0 is false.
            if (val != null && val > 0)
            {
                // The range always starts at zero, so a maximum of 80 gives 0 to 80.
                return new Range<double>(0, val.Value);
            }
            else
            {
                // UnsetValue tells the binding that no range was produced.
                return DependencyProperty.UnsetValue;
            }
        }

        /// <summary>
        /// Converts a <see cref="Range{Double}"/> to a <see cref="FuelGauge.MaximumValue"/>.
        /// </summary>
        /// <param name="value">The original value.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">Conversion parameter.</param>
        /// <param name="culture">Culture in which to convert.</param>
        /// <returns>The maximum value if the original value is not null and greater than zero, otherwise <see cref="DependencyProperty.UnsetValue"/>.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only a boxed Range<double> passes; anything else becomes null.
            Range<double>? userRange = value as Range<double>?;

            if (userRange != null && userRange.Value.Maximum > 0)
            {
                // Only the upper bound travels back; the range's minimum is discarded.
                return userRange.Value.Maximum;
            }
            else
            {
                return DependencyProperty.UnsetValue;
            }
        }

        #endregion
    }
}
