using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// Converts a double to a <see cref="Thickness"/> by multiplying the double by <see cref="BaseThickness"/>,
    /// or a thickness to a double by taking the largest of its sides.
    /// </summary>
    [ValueConversion(typeof(double), typeof(Thickness))]
    public sealed class DoubleToThicknessConverter : IValueConverter
    {
        private Thickness _baseThickness = new Thickness(1);

        /// <summary>
        /// Gets or sets the thickness by which double values will be multiplied.
        /// </summary>
        public Thickness BaseThickness
        {
            get { return _baseThickness; }
            set { _baseThickness = value; }
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">Unused.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// A return value of <see cref="DependencyProperty.UnsetValue"/> indicates that the converter did not produce a value, 
        /// and that the binding will use the <see cref="BindingBase.FallbackValue"/> if it is available, 
        /// or else will use the default value. 
        /// A return value of <see cref="Binding.DoNothing"/> indicates that the binding does not transfer the value 
        /// or use the <see cref="BindingBase.FallbackValue"/> or the default value.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The direction is chosen by target type rather than by the method called, so Convert
            // and ConvertBack behave identically.
            return targetType == typeof(Thickness)
                ? DoubleToThickness(value)
                : ThicknessToDouble(value);
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">Unused.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return targetType == typeof(Thickness)
                ? DoubleToThickness(value)
                : ThicknessToDouble(value);
        }

        private object DoubleToThickness(object value)
        {
            // Only a boxed double or int is accepted; any other value, including float or null,
            // becomes NaN.
            var doubleValue = (value as double?) ?? (value as int?) ?? double.NaN;
            // NaN and other special values yield UnsetValue, so the binding falls back instead of
            // producing an invalid thickness.
            if (doubleValue.IsSpecialValue())
            {
                return DependencyProperty.UnsetValue;
            }

            // Example: with a base thickness of (1, 2, 1, 2) and an input of 3, the result is (3,
            // 6, 3, 6).
            return new Thickness(BaseThickness.Left * doubleValue, BaseThickness.Top * doubleValue, BaseThickness.Right * doubleValue, BaseThickness.Bottom * doubleValue);
        }

        private static object ThicknessToDouble(object value)
        {
            // Starting from zero means negative sides never win; all-negative thickness gives 0.
            var doubleValue = 0.0;

            // Non-thickness input fails the type assertion, and this includes the boxed double
            // that a conversion back to an unspecified type would pass in.
            var thicknessValue = value.AssertType<Thickness>();
            MathUtility.UseIfLarger(thicknessValue.Top, ref doubleValue);
            MathUtility.UseIfLarger(thicknessValue.Left, ref doubleValue);
            MathUtility.UseIfLarger(thicknessValue.Right, ref doubleValue);
            MathUtility.UseIfLarger(thicknessValue.Bottom, ref doubleValue);

            return doubleValue;
        }
    }
}
