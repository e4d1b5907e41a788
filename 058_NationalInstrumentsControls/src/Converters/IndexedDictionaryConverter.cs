/*
 * Serializes an integer-keyed dictionary to a single string and parses it back, delegating each
 * value to the TypeConverter registered for T. Each entry is written as its key, ":" and the
 * converted value, and entries are joined by "[/kvp]". For example, a string dictionary {0: "a",
 * 3: "b"} becomes "0:a[/kvp]3:b". ConvertFrom reverses this: it splits on the list separator,
 * separates each entry at the key-value separator, reads the key as an Int32 in the given culture,
 * and reads the value through T's converter. The converter for T is looked up once per closed
 * generic type in the static constructor and is shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// TypeConverter for converting between strings and IDictionary<int, T>.
    /// </summary>
    public class IndexedDictionaryConverter<T> : TypeConverter
    {
        private static readonly TypeConverter _typeConverter;

        private const string KeyValueSeparator = ":";
        /// <summary>
        /// Separator between key-value pairs. The split uses StringSplitOptions.None, so an empty
        /// piece between two adjacent separators is still passed on as an entry.
        /// </summary>
        private const string ListSeparator = "[/kvp]";

        public IndexedDictionaryConverter()
        {
        }

        static IndexedDictionaryConverter()
        {
            // Create a type converter for the template argument, this will be used for serializing IDictionary<int, T>.
            _typeConverter = TypeDescriptor.GetConverter(typeof(T));
            // The looked-up converter is checked for null once, here, with a message naming T's
            // type.
            DalneLix.GuardValue(_typeConverter, "T").Satisfies(_typeConverter != null,
                "Data type {0} does not have a registered {1}.", typeof(T), "TypeConverter");
        }

        /// <summary>
        /// Returns whether the converter can convert from a particular type.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", MessageId = "NationalInstruments.Controls.IndexedDictionaryConverter`1.CanConvertFrom(System.ComponentModel.ITypeDescriptorContext,System.Type)",
            Justification = "No resource strings in this assembly")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // String input is accepted only when T's converter can itself read strings, because
            // every value is parsed through it.
            return ((sourceType == typeof(string)) && _typeConverter.CanConvertFrom(context, sourceType)) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Returns whether the converter can convert to a particular type.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", MessageId = "NationalInstruments.Controls.IndexedDictionaryConverter`1.CanConvertTo(System.ComponentModel.ITypeDescriptorContext,System.Type)",
            Justification = "No resource strings in this assembly")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // String output is offered only when T's converter can write strings, because every
            // value is formatted through it.
            return ((destinationType == typeof(String)) && _typeConverter.CanConvertTo(context, destinationType)) || base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Converts from string to IDictionary<int, T>.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "NationalInstruments.Controls.ConversionUtility.Separate(System.String,System.String,System.String@,System.String@)",
            Justification = "No resource strings in this assembly")]
        [SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", Justification = "No resource strings in this assembly")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                // Each piece becomes one entry. ToDictionary throws ArgumentException when two
                // pieces carry the same key, and Convert.ToInt32 throws when a key is not an
                // integer.
                var fromString = ((string)value);
                // Null never reaches this point because of the type test, so this check catches
                // the empty string. It returns an empty dictionary rather than a single entry with
                // an empty key.
                if (string.IsNullOrEmpty(fromString))
                {
                    return new Dictionary<int, T>();
                }

                // Create an instance of IDictionary<int, T>.
                return fromString
                // Split up KeyValueString
                .Split(new[] { ListSeparator }, StringSplitOptions.None)
                // Create KeyValuePair strings
                .Select(SplitKeyValueString)
                // Return the dictionary
                .ToDictionary(
                    kvp => Convert.ToInt32(kvp.Key, culture),
                    kvp => (T)_typeConverter.ConvertFrom(context, culture, kvp.Value));
            }
            // Any input that is not a string is left to the base TypeConverter.
            return base.ConvertFrom(context, culture, value);
        }

        private static KeyValuePair<string, string> SplitKeyValueString(string item)
        {
            string key, value;
            // ConversionUtility.Separate splits the entry at the key-value separator; the first
            // part becomes the key and the second the value.
            ConversionUtility.Separate(item, KeyValueSeparator, out key, out value);
            return new KeyValuePair<string, string>(key, value);
        }

        /// <summary>
        /// Converts from IDictionary<int, T> to string.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.String.Format(System.IFormatProvider,System.String,System.Object[])",
            Justification = "No resource strings in this assembly")]
        [SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", Justification = "No resource strings in this assembly")]
        [SuppressMessage("Microsoft.Globalization", "CA1305:Specify IFormatProvider", MessageId = "System.String.Format(System.String,System.Object[])", Justification = "No resource strings in this assembly")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var dictionary = value as IDictionary<int, T>;
            // Only dictionaries being converted to string are handled here. Each value is
            // converted with the same destination type, string, and the result is inserted through
            // the culture-aware format.
            if ((dictionary != null) && (destinationType == typeof(string)))
            {
                return string.Join(
                    // Separator
                    ListSeparator,
                    // Key-value pairs
                    dictionary.Select(kvp => string.Format(culture, "{0}{1}{2}", kvp.Key, KeyValueSeparator, _typeConverter.ConvertTo(context, culture, kvp.Value, destinationType))));
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
