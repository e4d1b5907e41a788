using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace NationalInstruments.SourceModel.Modeling.Proxy.TypeConverters
{
    /// <summary>
    /// Deserializer for string representations of objects.
    /// </summary>
    /// <typeparam name="T">The type of object to deserialize.</typeparam>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Deserializer",
        Justification = "TODO")]
    public abstract class Deserializer<T> : TypeConverter
    {
        /// <summary>
        /// Converts a string to type T.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="culture">The Culture info.</param>
        /// <param name="input">The input string.</param>
        /// <returns>An object of type T.</returns>
        protected abstract T StringToType(ITypeDescriptorContext context, CultureInfo culture, string input);

        /// <summary>
        /// Overrides the CanConvertFrom method from TypeConverter.
        /// </summary>
        /// <param name="context">The context to convert from.</param>
        /// <param name="sourceType">The type to convert from.</param>
        /// <returns>True if this returns can perform this conversion; otherwise, false.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Only strings are accepted as a source, and this matches the string-only check in
            // ConvertFrom.
            return sourceType == typeof(string);
        }

        /// <summary>
        /// Overrides the CanConvertTo method from TypeConverter.
        /// </summary>
        /// <param name="context">The current context.</param>
        /// <param name="destinationType">The destination type.</param>
        /// <returns>True if this returns can perform this conversion; otherwise, false.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // CanConvertTo reports T as the target, so ConvertTo here is also a string-to-T
            // conversion.
            return destinationType == typeof(T);
        }

        /// <summary>
        /// Converts a string to type T.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="culture">The Culture info.</param>
        /// <param name="value">The input string.</param>
        /// <returns>An object of type T.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                return StringToType(context, culture, value as string);
            }
            // Non-string input throws, while ConvertTo returns null for the same input. The two
            // failures differ.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Converts a string into an object of type T.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="culture">The CultureInfo</param>
        /// <param name="value">The value to convert.</param>
        /// <param name="destinationType">The destination type.</param>
        /// <returns>An object that was serialized from string value.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // A value that is not a string, or a target other than T, gives null rather than an
            // exception.
            if (value is string && destinationType == typeof(T))
            {
                return StringToType(context, culture, value as string);
            }
            return null;
        }
    }
}
