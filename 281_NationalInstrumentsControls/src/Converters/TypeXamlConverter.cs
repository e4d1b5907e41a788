/*
 * Converts between System.Type values and their string form for XAML: ConvertFrom resolves text
 * with Type.GetType, and ConvertTo writes a type as its assembly-qualified name.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// Converter for <see cref="System.Type"/> instances in Xaml.
    /// </summary>
    public class TypeXamlConverter : TypeConverter
    {
        /// <inheritDoc />
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Any string source is accepted; other source types fall back to the base
            // TypeConverter rules.
            if (typeof(string).IsAssignableFrom(sourceType))
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        /// <inheritDoc />
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (typeof(string).IsAssignableFrom(destinationType))
            {
                return true;
            }

            return base.CanConvertTo(context, destinationType);
        }

        /// <inheritDoc />
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var stringValue = value as string;
            // Null, empty or non-string input gives null rather than an exception.
            if (string.IsNullOrEmpty(stringValue))
            {
                return null;
            }

            // This overload returns null for a name it cannot resolve, and looks up an unqualified
            // name only in the calling assembly and mscorlib.
            return Type.GetType(stringValue);
        }

        /// <inheritDoc />
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (typeof(string).IsAssignableFrom(destinationType))
            {
                var typeValue = value as Type;
                if (typeValue != null)
                {
                    // The assembly-qualified form lets ConvertFrom resolve types from other
                    // assemblies.
                    return typeValue.AssemblyQualifiedName;
                }

                // A null or non-Type value is written as an empty string, which ConvertFrom turns
                // back into null.
                return string.Empty;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
