using NationalInstruments.Core;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Type converter class to convert thrall map attribute values to and from strings.
    /// </summary>
    [ExportTypeConverter(typeof(ThrallMapAttributeValue), "ThrallMapAttributeValue")]
    public class ThrallMapAttributeValueConverter : TypeConverter
    {
        internal ThrallMapAttributeValue StringToType(ITypeDescriptorContext context, CultureInfo culture, string input)
        {
            ThrallMap thrallMap;
            if (!ThrallMapHelper.TryParseThrallMapFromString(input, out thrallMap))
            {
                // A string that does not parse becomes an empty thrall map instead of an error.
                return new ThrallMapAttributeValue(new ThrallMap(new Dictionary<string, HashSet<string>>()));
            }

            var thrallMapVal = new ThrallMapAttributeValue(thrallMap);

            return thrallMapVal;
        }

        internal string TypeToString(ITypeDescriptorContext context, CultureInfo culture, ThrallMapAttributeValue input)
        {
            return ThrallMapHelper.ThrallMapToString(input.ThrallMap);
        }

        /// <inheritdoc />
        public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
        {
            return sourceType == typeof(string);
        }

        /// <inheritdoc />
        public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
        {
            // Strings are the only target type this converter reports, since it reuses
            // CanConvertFrom.
            return CanConvertFrom(context, destinationType);
        }

        /// <inheritdoc />
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Cannot use Reference Equals here because it could be either the exact type or a derived type.
            if (value.GetType() == typeof(string))
            {
                // Exact type comparison is used, so subclasses of string or of the attribute value
                // type fall through to NotSupportedException.
                return StringToType(context, culture, (string)value);
            }
            // This is the Exact type so just return the value.
            else if (value.GetType() == typeof(ThrallMapAttributeValue))
            {
                return value;
            }

            throw new System.NotSupportedException();
        }

        /// <inheritdoc />
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
        {
            // destinationType type must be assignable from attribute value
            if (value is string && destinationType == typeof(ThrallMapAttributeValue))
            {
                return StringToType(context, culture, (string)value);
            }

            // Cannot use Reference Equals here because it could be either the exact type or a derived type.
            // destinationType type must be assignable from string.
            if (value.GetType() == typeof(ThrallMapAttributeValue) && destinationType == typeof(string))
            {
                return TypeToString(context, culture, (ThrallMapAttributeValue)value);
            }

            throw new System.NotSupportedException();
        }
    }
}
