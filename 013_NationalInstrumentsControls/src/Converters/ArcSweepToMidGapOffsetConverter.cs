using System;
using System.Linq;
using System.Windows.Data;
namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// Converts an arc sweep angle to the appropriate MidGapOffset value for NumericGaugeScaleItem.
    /// This conversion should always be from double? to double, and never in the reverse direction.
    /// </summary>
    public class ArcSweepToMidGapOffsetConverter : IValueConverter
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
            // Any value that is not a double, including null, falls through to the 0.0 result.
            double? doubleValue = value as double?;
            if (doubleValue.HasValue)
            {
                double relativeAngle = Math.Abs(doubleValue.Value);

                // Sweeps larger than a full turn are wrapped, e.g. 450 becomes 90; exactly 360 is
                // kept.
                while (relativeAngle > 360.0)
                {
                    relativeAngle -= 360.0;
                }

                // Half a turn over the sweep plus 0.5, e.g. 90 gives 2.5 and 360 gives 1.0; a zero
                // sweep divides to positive infinity.
                return ((180.0 / relativeAngle) + 0.5);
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
            //This method should never be called, as the conversion should never be valid.
            double? doubleValue = value as double?;
            if (doubleValue.HasValue)
            {
                // Inverts the forward formula, e.g. 2.5 gives 90; an input of 0.5 divides by zero.
                return (180.0 / (doubleValue.Value - .5));
            }

            return 0.0;
        }
    }
}
