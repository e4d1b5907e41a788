using System;
using System.ComponentModel;
using System.Globalization;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// <see cref="ArrayElementIndex"/> to <see cref="string" /> and <see cref="string" /> to <see cref="ArrayElementIndex"/> converter,
    /// in the invariant form of <see cref="ArrayElementIndex.ToString"/> and <see cref="ArrayElementIndex.TryParse"/>.
    /// </summary>
    public class ArrayElementIndexConverter : TypeConverter
    {
        /// <summary>
        /// Determines whether conversion is supported: strings are.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Converts a string to an <see cref="ArrayElementIndex"/>; a string that is no index falls to the base class, which throws.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var stringValue = value as string;
            if (stringValue != null && ArrayElementIndex.TryParse(stringValue, out var index))
            {
                return index;
            }
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// Converts an <see cref="ArrayElementIndex"/> to a string.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is ArrayElementIndex)
            {
                return value.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
