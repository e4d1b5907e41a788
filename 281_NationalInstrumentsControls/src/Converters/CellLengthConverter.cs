/*
 * Converts between a CellLength and a plain number, so a cell length can be given as a double or
 * as text. Both kinds of input build the result by applying the length to a default CellLength
 * through ChangeLength. Output writes only the length, in the given culture or else the current
 * culture.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using NationalInstruments.Controls.Primitives.Tables;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// Converts a <see cref="CellLength"/> to and from its length as a number.
    /// </summary>
    public class CellLengthConverter : TypeConverter
    {
        /// <inheritdoc />
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Doubles are taken as well as strings; any other source type goes to the base
            // converter.
            return sourceType == typeof(string) || sourceType == typeof(double) || base.CanConvertFrom(context, sourceType);
        }

        /// <inheritdoc />
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        /// <inheritdoc />
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // A double is used as the length directly, going through the same ChangeLength as
            // parsed text.
            if (value is double length)
            {
                return default(CellLength).ChangeLength(length);
            }

            // Text is parsed as a floating-point number in the given culture, so "1,5" reads as
            // 1.5 under a German culture; text that is not a number makes double.Parse throw.
            var text = value as string;
            if (text != null)
            {
                // The length is limited to the default range of a cell length, so "-5" gives 0.
                return default(CellLength).ChangeLength(double.Parse(text, NumberStyles.Float, culture ?? CultureInfo.CurrentCulture));
            }

            return base.ConvertFrom(context, culture, value);
        }

        /// <inheritdoc />
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is CellLength cellLength)
            {
                // Only the length is written, so a round trip through text keeps just what
                // ChangeLength sets on a default cell length.
                return cellLength.Value.ToString(culture ?? CultureInfo.CurrentCulture);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
