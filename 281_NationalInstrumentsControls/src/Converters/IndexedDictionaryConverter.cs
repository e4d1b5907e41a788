/*
 * Converts between a string and a dictionary that maps Int32 keys to T values, handing each
 * value's text to T's own registered TypeConverter. Entries are written as key, colon, value and
 * joined with "[/kvp]". ConvertFrom splits on that marker and then splits each entry into its key
 * and value. Both directions use the caller's culture, so text must be read back with the culture
 * that wrote it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// Type converter for indexing into <see cref="Dictionary{TKey, TValue}"/>s.
    /// </summary>
    /// <typeparam name="T">Data type of the <see cref="Dictionary{TKey, TValue}"/>.</typeparam>
    public class IndexedDictionaryConverter<T> : TypeConverter
    {
        /// <summary>
        /// Resolved once for each closed T and shared by all conversions of that T.
        /// </summary>
        private static readonly TypeConverter _typeConverter = TypeDescriptor.GetConverter(typeof(T));
        private const String KeyValueSeparator = ":";
        private const String ListSeparator = "[/kvp]";

        static IndexedDictionaryConverter()
        {
            // Runs once when the type is first used and checks that T has a converter, so later
            // members call _typeConverter directly.
            _typeConverter.GuardValue("T").Satisfies(_typeConverter != null,
                                                        "Data type {0} does not have a registered {1}.",
                                                        typeof(T), nameof(TypeConverter));
        }

        /// <inheritdoc />>
        public override Boolean CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Strings are accepted only if T's converter can also read strings, because each
            // value's text goes to it.
            return (sourceType == typeof(String) && _typeConverter.CanConvertFrom(context, sourceType)) ||
                    base.CanConvertFrom(context, sourceType);
        }

        /// <inheritdoc />>
        public override Boolean CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return (destinationType == typeof(String) && _typeConverter.CanConvertTo(context, destinationType)) ||
                     base.CanConvertTo(context, destinationType);
        }

        /// <inheritdoc />>
        public override Object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, Object value)
        {
            if (value is String str)
            {
                // Empty text gives an empty dictionary instead of parsing one blank entry.
                if (String.IsNullOrEmpty(str))
                {
                    return new Dictionary<Int32, T>();
                }
                else
                {
                    // With T as Double and the invariant culture, "1:2.5[/kvp]3:4" becomes {1:
                    // 2.5, 3: 4}. A key that is not an integer makes Convert.ToInt32 throw, and a
                    // repeated key makes ToDictionary throw.
                    return str.Split(new[] { ListSeparator }, StringSplitOptions.None)
                        .Select(SplitKeyValueString)
                        .ToDictionary(kvp => Convert.ToInt32(kvp.Key, culture),
                                    kvp => (T)_typeConverter.ConvertFrom(context, culture, kvp.Value));
                }
            }
            return base.ConvertFrom(context, culture, value);
        }

        /// <inheritdoc />>
        public override Object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, Object value, Type destinationType)
        {
            if (value is IDictionary<Int32, T> dict && destinationType == typeof(String))
            {
                // Gives the reverse of ConvertFrom, so {1: 2.5, 3: 4} becomes "1:2.5[/kvp]3:4",
                // with entries in the dictionary's enumeration order.
                return String.Join(ListSeparator,
                    dict.Select(kvp => String.Format(culture, "{0}{1}{2}", kvp.Key, KeyValueSeparator, _typeConverter.ConvertTo(context, culture, kvp.Value, destinationType))));
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        private static KeyValuePair<String, String> SplitKeyValueString(String item)
        {
            item.Separate(KeyValueSeparator, out String key, out String value);
            return new KeyValuePair<String, String>(key, value);
        }
    }
}
