/*
 * Converts TableIndex values to and from text for callers that use type converters. Strings go
 * through ConvertFrom to Parse, which reads two integers with the given culture, or the current
 * culture when none is given. A TableIndex becomes text through its own ToString. Anything else
 * falls back to the base converter. The region converter reuses Parse for each cell.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// Converts a <see cref="TableIndex"/> to and from its string form "(row, column)"; the parentheses may be left out.
    /// </summary>
    public class TableIndexConverter : TypeConverter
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
            return text != null ? Parse(text, culture) : base.ConvertFrom(context, culture, value);
        }

        /// <inheritdoc />
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is TableIndex)
            {
                return value.ToString();
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>Reads a table index from "(row, column)".</summary>
        internal static TableIndex Parse(string text, CultureInfo culture)
        {
            // Both trims remove any number of brackets, so "((1, 2))" also reads. For example, "
            // (3, -1) " becomes "3, -1", which splits into "3" and " -1".
            var parts = text.Trim().TrimStart('(').TrimEnd(')').Split(',');
            int row, column;
            // Input fails when it splits into any count of parts other than two, as "1,2,3" does,
            // or when either part is not an integer.
            if (parts.Length != 2 ||
                !int.TryParse(parts[0].Trim(), NumberStyles.Integer, culture ?? CultureInfo.CurrentCulture, out row) ||
                !int.TryParse(parts[1].Trim(), NumberStyles.Integer, culture ?? CultureInfo.CurrentCulture, out column))
            {
                throw ExceptionBuilderBase.Format();
            }

            return new TableIndex(row, column);
        }
    }
}
