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
    /// Serializer that transforms an object into a string.
    /// </summary>
    /// <typeparam name="T">The type of object to serialize.</typeparam>
    public abstract class Serializer<T> : TypeConverter
    {
        /// <summary>
        /// Returns a serializable string representation of an object.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="culture">The CultureInfo</param>
        /// <param name="input">The input object.</param>
        /// <returns>The string representation of the input object.</returns>
        protected abstract string TypeToString(ITypeDescriptorContext context, CultureInfo culture, T input);

        /// <summary>
        /// Override of the CanConvertFrom method.
        /// </summary>
        /// <param name="context">The context to convert from.</param>
        /// <param name="sourceType">The type to convert from.</param>
        /// <returns>True if this returns can perform this conversion; otherwise, false.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // The check is for the exact type, so a subclass of T is reported as not convertible.
            return sourceType == typeof(T);
        }

        /// <summary>
        /// Override of the CanConvertTo method.
        /// </summary>
        /// <param name="context">The current context.</param>
        /// <param name="destinationType">The destination type.</param>
        /// <returns>True if this returns can perform this conversion; otherwise, false.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string);
        }
        
        /// <summary>
        /// Converts an object to a string.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="culture">The CultureInfo</param>
        /// <param name="value">The value to convert.</param>
        /// <returns>A serialized string.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // GetType requires an exact match, so a derived type returns null, and a null value
            // throws.
            if (value.GetType() == typeof(T))
            {
                return TypeToString(context, culture, (T) value);
            }
            return null;
        }

       /// <summary>
        /// Converts an object to a string.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="culture">The CultureInfo</param>
        /// <param name="value">The value to convert.</param>
        /// <param name="destinationType">The destination type.</param>
        /// <returns>A serialized string.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // The destination must be exactly string, otherwise the result is null.
            if (value != null && value.GetType() == typeof(T) && destinationType == typeof(string))
            {
                return TypeToString(context, culture, (T) value);
            }
            return null;
        }
    }
}
