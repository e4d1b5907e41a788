using System;
using System.Windows.Data;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// Converts an angle to a percentage of that angle with respect to a full circle.
    /// </summary>
    public class AngleToRelativeAngleConverter : IValueConverter
    {
        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Non-double input, including null, yields 0.0 rather than an error.
            double? doubleValue = value as double?;
            if (doubleValue.HasValue)
            {
                // Angle as a fraction of a full turn, e.g. 90 gives 0.25 and -180 gives -0.5;
                // values past 360 are not wrapped.
                double relativeAngle = doubleValue.Value / 360.0;

                // Negation happens after the division, so 90 with IsNegated set gives -0.25.
                if (IsNegated)
                {
                    relativeAngle *= -1;
                }

                return relativeAngle;
            }

            return 0.0;
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double? doubleValue = value as double?;
            if (doubleValue.HasValue)
            {
                // Reverses Convert, e.g. 0.25 gives 90, and applies the same negation so a round
                // trip returns the original angle.
                double relativeAngle = doubleValue.Value * 360.0;

                if (IsNegated)
                {
                    relativeAngle *= -1;
                }

                return relativeAngle;
            }

            return 0.0;
        }

        /// <summary>
        /// Gets or sets whether this AngleToRelativeAngleConverter will negate its parameter before returning it.  By default it doesn't.
        /// </summary>
        /// <value>Whether this AngleToRelativeAngleConverter will negate its parameter before returning it.</value>
        public bool IsNegated { get; set; }
    }
}
