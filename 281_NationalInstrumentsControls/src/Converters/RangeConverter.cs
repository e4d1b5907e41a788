using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Text;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// Converts a <see cref="Range{TData}"/> to and from its string form: the minimum and the maximum, and optionally the
    /// name of the data type, separated by the list separator of the culture ("1, 5" or "1, 5, System.Double").
    /// </summary>
    public class RangeConverter : TypeConverter
    {
        /// <summary>The format that makes a range write its values round-trippable, followed by its data type.</summary>
        public const string SerializationFormat = "Serialize";

        private const char EscapeChar = '\\';

        private readonly Type _rangeType;

        /// <summary>Initializes a new instance of the <see cref="RangeConverter"/> class, for ranges of any type.</summary>
        public RangeConverter()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="RangeConverter"/> class, for the given range type.</summary>
        /// <param name="type">The type of range converted (a closed <see cref="Range{TData}"/>).</param>
        public RangeConverter(Type type)
        {
            _rangeType = type;
        }

        /// <summary>
        /// Splits the string form of a range into its parts at the list separator of the culture; a separator preceded
        /// by '\' belongs to a value. The parts are trimmed.
        /// </summary>
        /// <param name="value">The string form.</param>
        /// <param name="formatProvider">The culture whose list separator is used.</param>
        /// <returns>The parts.</returns>
        public static string[] GetInputParts(string value, IFormatProvider formatProvider)
        {
            DalneLix.NotNull(DalneLix.GuardParam(value, nameof(value)));
            string separator = ConversionUtility.GetListSeparator(formatProvider);
            var parts = new List<string>();
            var current = new StringBuilder();
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == EscapeChar && i + 1 < value.Length && string.CompareOrdinal(value, i + 1, separator, 0, separator.Length) == 0)
                {
                    current.Append(separator);
                    i += separator.Length;
                }
                else if (string.CompareOrdinal(value, i, separator, 0, separator.Length) == 0)
                {
                    parts.Add(current.ToString().Trim());
                    current.Clear();
                    i += separator.Length - 1;
                }
                else
                {
                    current.Append(value[i]);
                }
            }

            parts.Add(current.ToString().Trim());
            return parts.ToArray();
        }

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

            // The data type comes from the text (a third part), else from the range type this converter serves,
            // else from the property being set; ranges of double are the default.
            var parts = GetInputParts(text, culture);
            Type dataType = parts.Length == 3 ? ConversionUtility.GetNamedType(parts[2]) : null;
            if (dataType == null)
            {
                var rangeType = _rangeType ?? context?.PropertyDescriptor?.PropertyType;
                dataType = rangeType != null && rangeType.IsGenericType && rangeType.GetGenericTypeDefinition() == typeof(Range<>)
                    ? rangeType.GetGenericArguments()[0]
                    : typeof(double);
            }

            var parse = typeof(Range<>).MakeGenericType(dataType).GetMethod(
                "Parse", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(string), typeof(IFormatProvider) }, null);
            try
            {
                return parse.Invoke(null, new object[] { text, culture });
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException ?? e;
            }
        }

        /// <inheritdoc />
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is IRange && value is IFormattable formattable)
            {
                return formattable.ToString(SerializationFormat, culture);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
