/*
 * Converts a single float or double into an SMThickness and back again so a numeric value can
 * stand in for a thickness during conversion. ConvertFrom narrows the number to float and passes
 * it to the SMThickness constructor. ConvertTo reduces the four sides to one number through
 * GetLargestSide. Any other source or destination type goes to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using NationalInstruments.Core;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// This class converts between a single numeric thickness and SMThickness values.
    /// Converting back to a number yields the largest side, and never less than zero.
    /// </summary>
    [Core.ExportTypeConverter]
    public class DoubleToSMThicknessConverter : TypeConverter
    {
        /// <inheritdoc />
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Only double and float are accepted here; strings and every other type are left to
            // the base class.
            if (sourceType == typeof(double) || sourceType == typeof(float))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        /// <inheritdoc />
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(double) || destinationType == typeof(float))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        /// <inheritdoc />
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is double)
            {
                // The double is narrowed to float before construction, so values beyond float
                // precision lose digits.
                return new SMThickness((float)(double)value);
            }
            if (value is float)
            {
                return new SMThickness((float)value);
            }
            return base.ConvertFrom(context, culture, value);
        }

        /// <inheritdoc />
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // The cast runs before the destination type is checked, so a value that is not an
            // SMThickness throws InvalidCastException even for unsupported destinations.
            var thickness = (SMThickness)value;
            if (destinationType == typeof(double))
            {
                return (double)GetLargestSide(thickness);
            }
            if (destinationType == typeof(float))
            {
                return GetLargestSide(thickness);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Gets the largest side of the thickness, but at least zero.
        /// </summary>
        /// <param name="thickness">The thickness.</param>
        /// <returns>The largest side.</returns>
        private static float GetLargestSide(SMThickness thickness)
        {
            // Starting from zero keeps negative sides from winning: sides of Top -2, Left 1, Right
            // 3 and Bottom 0 give 3, and all-negative sides give 0.
            float largest = 0f;
            largest = thickness.Top > largest ? thickness.Top : largest;
            largest = thickness.Left > largest ? thickness.Left : largest;
            largest = thickness.Right > largest ? thickness.Right : largest;
            largest = thickness.Bottom > largest ? thickness.Bottom : largest;
            return largest;
        }
    }
}
