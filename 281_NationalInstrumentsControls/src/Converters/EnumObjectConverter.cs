using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// A base class to convert between an enum type derived
    /// from <see cref="EnumObject"/> and a string value, in both directions.
    /// </summary>
    /// <typeparam name="T">The <see cref="EnumObject"/> derived class to which
    /// an object of this converter convert to and from.</typeparam>
    public class EnumObjectConverter<T> : TypeConverter
        where T : EnumObject
    {
        private static readonly string _logCategory = typeof(T).Name + " TypeConverter";

        /// <summary>
        /// Returns whether the collection of standard values returned from
        /// <see cref="M:TypeConverter.GetStandardValues()"/> is an exclusive list of possible values, using the
        /// specified context.
        /// </summary>
        /// <returns><see langword="true"/> if the collection returned from GetStandardValues()
        ///  represents an exclusive list of values; with <see langword="false"/> if the collection
        /// represents a non-exclusive list of values that can contain any value.</returns>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // False lets property editors accept values outside the listed standard ones.
            return false;
        }

        /// <summary>
        /// Returns whether this object supports a standard set of values that can be picked from a list,
        /// using the specified context.
        /// </summary>
        /// <returns><see langword="true"/> if <see cref="M:TypeConverter.GetStandardValues"/> should be called to find a common set of values the object supports;
        /// otherwise, <see langword="false"/>.</returns>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Returns a collection of standard values for the enum object using the context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>A collection that holds a standard set of valid values, or
        /// <see langword="null"/> if the data type does not support a standard set of values.</returns>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The values returned by EnumObject are expected to be a collection; the cast throws
            // otherwise.
            var values = (ICollection)EnumObject.GetValues(typeof(T));
            return new StandardValuesCollection(values);
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to
        /// the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="sourceType">A <see cref="Type"/> that represents the type you want to convert from.</param>
        /// <returns><see langword="true"/> if this converter can perform the conversion; otherwise, <see langword="false"/>.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) ||
                base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Returns whether this converter can convert the object to the specified type, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="destinationType">A <see cref="Type"/> that represents the type you want to convert to.</param>
        /// <returns><see langword="true"/> if this converter can perform the conversion; otherwise, <see langword="false"/>.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) ||
                base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Converts the given object to the type of this converter, using the specified context and
        /// culture information.
        /// </summary>
        /// <returns>Returns an <see cref="object"/> that represents the converted value.</returns>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="culture">The <see cref="CultureInfo"/> to use as the current culture.</param>
        /// <param name="value">The <see cref="object"/> to convert.</param>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var sourceType = ConversionUtility.GetType(value);
            Log.Info(_logCategory,
                "Converting {0} value '{1}' to type {2}.",
                sourceType, value, typeof(T));

            object result;

            var strValue = value as string;
            if (strValue != null)
            {
                result = ConvertStringToObject(context, culture, strValue);
                // A failed parse returns null from ConvertStringToObject, and this check turns
                // that null into a parse error naming the string and target type.
                DalneLix.ParseSuccessful(result.GuardParam("value"), strValue, typeof(T));
            }
            else
            {
                result = base.ConvertFrom(context, culture, value);
            }

            // For non-string input, the string variable is null, so the logged source value is
            // empty.
            Log.Info(_logCategory,
                "Successfully converted {0} value '{1}' to {2} instance '{3}'.",
                sourceType, strValue, typeof(T), result);
            return result;
        }

        /// <summary>
        /// Converts the given value object to the specified type, using the specified context and culture
        /// information.
        /// </summary>
        /// <returns>Returns an <see cref="object"/> that represents the converted value.</returns>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="culture">The <see cref="CultureInfo"/> to use as the current culture.</param>
        /// <param name="value">The <see cref="object"/> to convert.</param>
        /// <param name="destinationType">
        /// The <see cref="Type"/> to convert the <paramref name="value"/> parameter to.
        /// </param>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var sourceType = ConversionUtility.GetType(value);
            Log.Info(_logCategory,
                "Converting {0} instance '{1}' to type {2}.",
                sourceType, value, destinationType);

            object result;

            var objValue = value as T;
            if (destinationType == typeof(string) && objValue != null)
            {
                result = ConvertToString(context, culture, objValue);
            }
            else
            {
                result = base.ConvertTo(context, culture, value, destinationType);
            }

            // A null result from either branch is reported as a failed conversion, not returned.
            result.GuardParam("value").ConversionSuccessful(value, destinationType);

            Log.Info(_logCategory,
                "Successfully converted {0} instance '{1}' to {2} value '{3}'.",
                sourceType, value, destinationType, result);
            return result;
        }

        /// <summary>
        /// Returns the type of <typeparamref name="T"/> to which or from which
        /// an object of this converter converts.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="culture">The <see cref="CultureInfo"/> to use as the current culture.</param>
        /// <param name="value">The <see cref="object"/> to convert.</param>
        /// <returns>The type of <typeparamref name="T"/> to which or from which
        /// an object of this converter converts.</returns>
        protected virtual T ConvertStringToObject(ITypeDescriptorContext context, CultureInfo culture, string value)
        {
            T operation;
            try
            {
                // Parsing ignores case. Only an ArgumentException is caught and becomes null;
                // other exceptions propagate to the caller.
                operation = EnumObject.Parse(typeof(T), value, true).AssertType<T>();
            }
            catch (ArgumentException ex)
            {
                Log.Warning(
                    _logCategory,
                    "EnumObject.Parse failed to convert string value '{0}' to type '{1}': {2}".NotLocalized(),
                    value,
                    typeof(T),
                    ex);

                operation = null;
            }

            return operation;
        }

        /// <summary>
        /// Returns the name of the value. 
        /// </summary>        
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="culture">The <see cref="CultureInfo"/> to use as the current culture.</param>
        /// <param name="value">The enum object to convert.</param>
        /// <returns>The string representing the desired enum value.</returns>
        protected virtual string ConvertToString(ITypeDescriptorContext context, CultureInfo culture, T value)
        {
            return value.ToString();
        }
    }
}
