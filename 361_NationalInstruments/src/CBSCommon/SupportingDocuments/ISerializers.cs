using System;
using System.Collections.Generic;
using System.ComponentModel;
using Foundation;
using System.Linq;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.Core;
using System.Globalization;

namespace NationalInstruments.CBSCommon.SupportingDocuments
{
    /// <summary>
    /// This class handles the serialization and deserialization of System.DateTime.
    /// </summary>
    [ExportTypeConverter(typeof(DateTime), "DateTime")]
    public class DateTimeSerializer : TwoWaySerializer<DateTime>
    {
        /// <summary>
        /// Looked up on the first parse and reused afterwards.
        /// </summary>
        private TypeConverter _commonDateTimeConverter;
        /// <summary>
        /// Converts the string into an object of type T that respects the given context and culture.
        /// </summary>
        /// <param name="context">The ITypeDescriptorContext to use during conversion.</param>
        /// <param name="culture">The CultureInfo to use as the current culture.</param>
        /// <param name="input">The string to convert.</param>
        /// <returns>An object of type T that was created using the given parameters.</returns>
        protected override DateTime StringToType(ITypeDescriptorContext context, CultureInfo culture, string input)
        {
            _commonDateTimeConverter = _commonDateTimeConverter ?? TypeDescriptor.GetConverter(typeof(DateTime));

            if (_commonDateTimeConverter != null)
            {
                // The parsed value is converted to UTC. A value of unspecified kind is treated as
                // local time by ToUniversalTime.
                return ((DateTime)_commonDateTimeConverter.ConvertFromString(context, culture, input)).ToUniversalTime();
            }

            throw new InvalidOperationException("Unable to find a TypeConverter for DateTime.");
        }

        /// <summary>
        /// Converts an object of type T to a string that respects the given context and culture.
        /// </summary>
        /// <param name="context">The ITypeDescriptorContext to use during conversion.</param>
        /// <param name="culture">The CultureInfo to use as the current culture.</param>
        /// <param name="input">The object to convert.</param>
        /// <returns>An string that was created using the given parameters.</returns>
        protected override string TypeToString(ITypeDescriptorContext context, CultureInfo culture, DateTime input)
        {
            // The round-trip "O" format keeps the full tick precision and the kind, for example a
            // trailing "Z" for UTC values.
            return input.ToString("O", culture);
        }
    }

    /// <summary>
    /// This class handles the serialization and deserialization of <see cref="System.Collections.Generic.IEnumerable{string}"/>.
    /// It handles this by joining / splitting the items to/from a comma-separated string.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(IEnumerable<string>), "IEnumerable:string")]
    public class EnumerableStringSerializer : TwoWaySerializer<IEnumerable<string>>
    {
        /// <summary>
        /// Converts the string into an IEnumerable{string} that respects the given context and culture.
        /// </summary>
        /// <param name="context">The ITypeDescriptorContext to use during conversion.</param>
        /// <param name="culture">The CultureInfo to use as the current culture.</param>
        /// <param name="input">The string to convert.</param>
        /// <returns>An IEnumerable{string} that was created using the given parameters.</returns>
        protected override IEnumerable<string> StringToType(ITypeDescriptorContext context, CultureInfo culture, string input)
        {
            // There is no trimming or escaping. An item containing a comma comes back as two
            // items, "a, b" keeps the space before b, and an empty string gives one empty item.
            return input.Split(',');
        }

        /// <summary>
        /// Converts an IEnumerable{string} to a string that respects the given context and culture.
        /// </summary>
        /// <param name="context">The ITypeDescriptorContext to use during conversion.</param>
        /// <param name="culture">The CultureInfo to use as the current culture.</param>
        /// <param name="input">The IEnumerable{string} to convert.</param>
        /// <returns>An string that was created using the given parameters.</returns>
        protected override string TypeToString(ITypeDescriptorContext context, CultureInfo culture, IEnumerable<string> input)
        {
            // Items are joined without escaping, so the round trip is lossy for items that contain
            // commas.
            return string.Join(",", input.ToArray());
        }

        /// <summary>
        /// Attempts to convert an object to the type represented by this converter
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // source loader calls this with value being a string means the value variable needs to be converted from a string
            if (value.GetType() == typeof(string))
            {
                return StringToType(context, culture, (string)value);
            }

            // model update calls this with value being an IEnumerable<string>
            if (value is IEnumerable<string>)
            {
                // The same instance is returned; it is not copied.
                return value;
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Convert an object from an IEnumerable{string} to a comma seperated string / string to an IEnumarable{string}
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // source loader calls this with value being a string convert it to IEnumerable<string>
            if (value is string && destinationType.IsAssignableFrom(typeof(IEnumerable<string>)))
            {
                return StringToType(context, culture, (string)value);
            }

            // model update calls this with value being an IEnumerable<string> convert it to a comma seporated string
            if (value is IEnumerable<string> && destinationType == typeof(string))
            {
                return TypeToString(context, culture, (IEnumerable<string>)value);
            }

            // Unsupported combinations return null instead of throwing.
            return null;
        }
    }
}
