using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;

namespace NationalInstruments.SourceModel.Modeling.Proxy.TypeConverters
{
    /// <summary>
    /// Provides a base class for TypeConverters that convert between strings and some other type.
    /// Implementations override the <see cref="StringToType"/> and <see cref="TypeToString"/> methods.
    /// </summary>
    /// <typeparam name="T">Type that is converted to and from a string.</typeparam>
    public abstract class TwoWaySerializer<T> : TypeConverter
    {
        /// <summary>
        /// Converts the input value to the given destination type
        /// </summary>
        /// <param name="context">Caller information</param>
        /// <param name="culture">Culture</param>
        /// <param name="input">Input string being converted</param>
        /// <returns>Destination type instance</returns>
        protected abstract T StringToType(ITypeDescriptorContext context, CultureInfo culture, string input);

        /// <summary>
        /// Converts the input value to the given destination type
        /// </summary>
        /// <param name="context">Caller information</param>
        /// <param name="culture">Culture</param>
        /// <param name="input">Input value of destination type</param>
        /// <returns>Destination type instance</returns>
        protected abstract string TypeToString(ITypeDescriptorContext context, CultureInfo culture, T input);

        /// <summary>
        /// Checks whether a given source type can be converted to the destination type.
        /// </summary>
        /// <param name="context">Caller information</param>
        /// <param name="sourceType">Input type</param>
        /// <returns>True if conversion is possible</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Strings and T itself are accepted; the check is for exact types, not derived ones.
            return (sourceType == typeof(string) || sourceType == typeof(T));
        }

        /// <summary>
        /// Checks whether destination type can be converted from a given source type.
        /// </summary>
        /// <param name="context">Caller information</param>
        /// <param name="destinationType">Input type</param>
        /// <returns>True if conversion is possible</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Uses the same rule, so conversion is offered only to string or to T.
            return this.CanConvertFrom(context, destinationType);
        }

        /// <summary>
        /// Converts a string to the given destination type
        /// </summary>
        /// <param name="context">Caller information</param>
        /// <param name="culture">Culture</param>
        /// <param name="value">Input string being converted</param>
        /// <returns>Destination type instance</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // A null value throws NullReferenceException here, before any type check.
            if (value.GetType() == typeof(string))
            {
                return this.StringToType(context, culture, (string)value);
            }

            if (value.GetType() == typeof(T))
            {
                return value;
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Converts a source type to the given destination type
        /// </summary>
        /// <param name="context">Caller information</param>
        /// <param name="culture">Culture</param>
        /// <param name="value">Input string being converted</param>
        /// <param name="destinationType">Destination type</param>
        /// <returns>Destination type instance</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Pairs other than string to T, T to string and T to T return null instead of throwing.
            if (value == null)
            {
                return null;
            }

            if (value.GetType() == typeof(T) && destinationType == typeof(T))
            {
                return value;
            }

            if (value.GetType() == typeof(string) && destinationType == typeof(T))
            {
                return this.StringToType(context, culture, (string)value);
            }

            if (value.GetType() == typeof(T) && destinationType == typeof(string))
            {
                return this.TypeToString(context, culture, (T)value);
            }

            return null;
        }
    }

    /// <summary>
    /// Type converter for <see cref="System.Windows.GridLength"/> objects.
    /// </summary>
    /// <example>1.0*, Auto, 3.5</example>
    [System.ComponentModel.Composition.Export(typeof(TypeConverter))]
    [System.ComponentModel.Composition.ExportMetadata("ConvertedType", typeof(GridLength))]
    public class GridLengthConverter : TwoWaySerializer<GridLength>
    {
        /// <summary>
        /// See <see cref="TwoWaySerializer{T}"/>.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM007:DoNotThrowExceptionsDirectly", Justification = "TODO")]
        protected override GridLength StringToType(ITypeDescriptorContext context, CultureInfo culture, string input)
        {
            // Null or empty input throws NotSupportedException; a string of only spaces passes
            // this check, becomes empty after trimming and then fails to parse.
            if (!string.IsNullOrEmpty(input))
            {
                input = input.Trim();
                GridUnitType gridUnitType;
                double value;
                // Auto is matched ignoring case, and its value is fixed at 1.
                if (0 == string.Compare(input, "Auto", StringComparison.OrdinalIgnoreCase))
                {
                    gridUnitType = GridUnitType.Auto;
                    value = 1;
                }
                else if (input.EndsWith("*", StringComparison.Ordinal))
                {
                    gridUnitType = GridUnitType.Star;
                    // A bare "*" leaves an empty number, which means
                    // 1. For example, "2.5*" gives a star length of 2.5.
                    var valString = input.Substring(0, input.Length - 1);
                    // The number is parsed with the given culture, so the decimal separator
                    // depends on it; for example, "1,5" can mean 1.5 in cultures that use a comma.
                    value = valString.Length == 0 ? 1 : double.Parse(valString, culture);
                }
                else
                {
                    gridUnitType = GridUnitType.Pixel;
                    // Text without "*" that is not "Auto" is read as a pixel value. For example,
                    // "3.5" gives 3.5 pixels.
                    value = double.Parse(input, culture);
                }
                return new GridLength(value, gridUnitType);
            }

            throw new NotSupportedException("unsupported format");
        }

        /// <summary>
        /// See <see cref="TwoWaySerializer{T}"/>.
        /// </summary>
        protected override string TypeToString(ITypeDescriptorContext context, CultureInfo culture, GridLength input)
        {
            // The number is written with the given culture, matching what StringToType expects.
            return new System.Windows.GridLengthConverter().ConvertToString(context, culture, input);
        }
    }
}
