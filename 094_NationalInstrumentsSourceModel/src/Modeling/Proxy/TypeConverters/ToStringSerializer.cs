using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;

namespace NationalInstruments.SourceModel.Modeling.Proxy.TypeConverters
{
    /// <summary>
    /// Serializer that uses the object's ToString() method to convert an object to string.
    /// </summary>
    /// <typeparam name="T">The object type to serialize.</typeparam>
    public abstract class ToStringSerializer<T> : TwoWaySerializer<T>
    {
        /// <summary>
        /// Converts an object to a serializable string representation.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="culture">The culture information.</param>
        /// <param name="input">The object to convert.</param>
        /// <returns>The serailzable string of the object; otherwise, the default ToString() return value.</returns>
        protected override string TypeToString(ITypeDescriptorContext context, CultureInfo culture, T input)
        {
            // IFormattable types honour the culture. Anything else uses its plain ToString, and a
            // null input throws.
            var formattable = input as IFormattable;
            if (formattable != null)
            {
                return formattable.ToString(null, culture);
            }
            else
            {
                return input.ToString();
            }
        }
    }
}
