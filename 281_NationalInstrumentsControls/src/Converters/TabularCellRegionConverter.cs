/*
 * Converts TabularCellRegion values to and from text by splitting on ';' and reading each
 * non-blank piece as a table index with TableIndexConverter.Parse. The parsed indices go to
 * TabularCellRegion.FromCells. Regions become text through their own ToString, and other types
 * fall back to the base converter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using NationalInstruments.Controls.Primitives.Tables;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// Converts a <see cref="TabularCellRegion"/> to and from its string form: the table indices of the region separated by
    /// ";", as in "(1, -1);(2, 3)".
    /// </summary>
    public class TabularCellRegionConverter : TypeConverter
    {
        /// <inheritdoc />
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <inheritdoc />
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        /// <inheritdoc />
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var text = value as string;
            if (text == null)
            {
                return base.ConvertFrom(context, culture, value);
            }

            // "(1, -1);;(2, 3); " yields two indices, and empty text yields none. Select is lazy,
            // so each piece is parsed only as FromCells enumerates, and one malformed piece throws
            // from Parse during that enumeration.
            return TabularCellRegion.FromCells(text
                .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Where(part => part.Trim().Length > 0)
                .Select(part => TableIndexConverter.Parse(part, culture)));
        }

        /// <inheritdoc />
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is TabularCellRegion)
            {
                return value.ToString();
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
