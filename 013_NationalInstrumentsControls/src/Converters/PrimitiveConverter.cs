using System;
using System.ComponentModel;
using System.Globalization;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// This converter class hooks into the Property Browser and Type editors
    /// to allow UI given a valid TValue to prevent invalid input.
    /// </summary>
    /// <typeparam name="TData">The type of data being converted.</typeparam>
    public class PrimitiveConverter<TData> : TypeConverter
    {
        /// <summary>
        /// Resolved once per closed TData, so every converter for the same data type shares one
        /// formatter.
        /// </summary>
        private static readonly IOpFormat<TData> _formatter = Default<TData>.Formatter;

        /// <overloads>Returns whether this converter can convert an object of one type to the type of this converter.</overloads>
        /// <summary>Returns whether this converter can convert an object of the specified type to the type of this converter.</summary>
        /// <param name="context">An System.ComponentModel.ITypeDescriptorContext that provides a format context.</param>
        /// <param name="sourceType">A System.Type that represents the type you want to convert from.</param>
        /// <returns>True if this System.ComponentModel.TypeConverter can perform the conversion; otherwise, false.</returns>
        public sealed override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Only strings are handled directly; any other source type is left to the base
            // converter.
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }
        
        /// <summary>Returns whether this converter can convert the object to the specified type.</summary>
        /// <param name="context">An System.ComponentModel.ITypeDescriptorContext that provides a format context.</param>
        /// <param name="destinationType">A System.Type that represents the type you want to convert to.</param>
        /// <returns>True if this converter can perform the conversion; otherwise, false.</returns>
        public sealed override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Mirrors CanConvertFrom, so string is the one destination this converter adds on top
            // of the base.
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        /// <overloads>Converts the given object to the type of this converter.</overloads>
        /// <summary>Converts the given value object to the type of this converter.</summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">The System.Globalization.CultureInfo to use as the current culture.</param>
        /// <param name="value">The System.Object to convert.</param>
        /// <returns>
        /// An System.Object that represents the converted value.
        /// </returns>
        /// <exception cref="FormatException">Bad input format.</exception>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // round trip if it's a string
            string text = value as string;

            // A null value or a non-string falls through to the base converter rather than being
            // parsed.
            if (text != null)
            {
                // Parsing uses the round-trip format and the invariant culture, not the culture
                // argument, so text written by ConvertTo reads back to the same value on any
                // machine locale. A parse failure surfaces as the FormatException documented
                // above.
                object numericValue = _formatter.Parse(text, _formatter.RoundTripFormat, CultureInfo.InvariantCulture);

                return numericValue;
            }

            // Anything that is not a string is handed to the base converter unchanged.
            return base.ConvertFrom(context, culture, value);
        }
        
        /// <summary>Converts the given value object to the specified type, using the specified context and culture information.</summary>
        /// <param name="context">An System.ComponentModel.ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A System.Globalization.CultureInfo. If null is passed, the current culture is assumed.</param>
        /// <param name="value">The System.Object to convert.</param>
        /// <param name="destinationType">The System.Type to convert the value parameter to.</param>
        /// <returns>An System.Object that represents the converted value.</returns>
        public sealed override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // A value that is not a TData, including null, is not formatted here even when string
            // is requested; it goes to the base converter.
            if (destinationType == typeof(string) && value is TData)
            {
                // Formats with the same round-trip format and invariant culture that ConvertFrom
                // parses with, so ConvertFrom(ConvertTo(x)) gives x back. The culture argument is
                // not used on this path.
                string text = _formatter.ToString((TData)value, _formatter.RoundTripFormat, CultureInfo.InvariantCulture);
                return text;
            }
            
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
