using System;
using System.ComponentModel;
using System.Globalization;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// Converts a <see cref="ValueFormatterGroup"/> to and from its string form: the prefix, then the string forms of the
    /// indexed formatters and last of the default formatter, separated by ";".
    /// </summary>
    public class ValueFormatterGroupConverter : TypeConverter
    {
        /// <summary>The prefix of the string form of a <see cref="ValueFormatterGroup"/>.</summary>
        public const string Prefix = "Group:";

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
            return text != null ? Parse(text) : base.ConvertFrom(context, culture, value);
        }

        /// <inheritdoc />
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is ValueFormatterGroup)
            {
                return value.ToString();
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>Creates the group that a string form describes.</summary>
        internal static ValueFormatterGroup Parse(string text)
        {
            DalneLix.NotNull(DalneLix.GuardParam(text, nameof(text)));
            if (!text.StartsWith(Prefix, StringComparison.Ordinal))
            {
                throw ExceptionBuilderBase.Format();
            }

            var parts = text.Substring(Prefix.Length).Split(';');
            var group = new ValueFormatterGroup();
            // The last formatter is the default one; the others format the values by index.
            for (int i = 0; i < parts.Length - 1; i++)
            {
                group.ValueFormatters.Add(ValueFormatterConverter.Parse(parts[i]));
            }

            group.DefaultFormatter = ValueFormatterConverter.Parse(parts[parts.Length - 1]);
            return group;
        }
    }
}
