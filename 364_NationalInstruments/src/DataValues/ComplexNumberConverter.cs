using System;
using System.Collections.Generic;
using System.Text;
using Globalization = System.Globalization;
using ListDash = System.Collections.IList;
using StringBuilderDash = System.Text.StringBuilder;
using ObjectDash = System.Object;
using System.ComponentModel;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// <see cref="ComplexNumber"/> to <see cref="string" /> and <see cref="string" /> to <see cref="ComplexNumber"/> converter.
    /// </summary>
    public class ComplexNumberConverter : TypeConverter
    {
        /// <summary>
        /// Determines whether conversion is supported.
        /// </summary>
        /// <param name="context">The descriptor context.</param>
        /// <param name="sourceType">Source type to convert from.</param>
        /// <returns>Whether source type is supported.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Only strings are added; all other source types use the base TypeConverter rules.
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }
        
        /// <summary>
        /// Converts the object to a <see cref="ComplexNumber"/>.
        /// </summary>
        /// <param name="context">The descriptor context.</param>
        /// <param name="culture">The culture.</param>
        /// <param name="value">Object to convert from.</param>
        /// <returns>Converted value.</returns>
        public override ObjectDash ConvertFrom(ITypeDescriptorContext context,  Globalization.CultureInfo culture, ObjectDash value)
        {
            // A string that ComplexNumber.TryParse rejects falls through to the base class, which
            // throws NotSupportedException, so bad text is reported as an exception.
            var stringValue = value as string;
            if (stringValue != null)
            {
                var number = ComplexNumber.TryParse(stringValue, culture);
                if (number != null)
                {
                    return number;
                }
            }
            return base.ConvertFrom(context, culture, value);
        }
        
        /// <summary>
        /// Converts the object to a <see cref="string" />.
        /// </summary>
        /// <param name="context">The descriptor context.</param>
        /// <param name="culture">The culture.</param>
        /// <param name="value">Object to convert from.</param>
        /// <param name="destinationType">The destination type.</param>
        /// <returns>Converted value.</returns>
        public override ObjectDash ConvertTo(ITypeDescriptorContext context , Globalization.CultureInfo culture, ObjectDash value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                // Any other type of value throws InvalidCastException here, and a null value
                // throws NullReferenceException; the cast is not checked.
                return ((ComplexNumber)value).ToString(culture);
            }
            return base.ConvertTo(context, culture , value, destinationType);
        }
    }
}
