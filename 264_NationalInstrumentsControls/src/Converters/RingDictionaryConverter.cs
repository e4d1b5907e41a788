using System;
using System.Windows;
using System.ComponentModel;
using System.Globalization;
using System.Collections.Generic;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// A converter that converts strings and dictionaries into RingDicts, for use in RingItems through XAML
    /// </summary>
    public class RingDictionaryConverter : TypeConverter
    {
        /// <summary>
        /// Performs conversions to a RingDict that aren't built into the default RingDict
        /// This allows RingDicts to be made through string conversions in XAML
        /// </summary>
        /// <param name="context">The context to make the conversion in</param>
        /// <param name="sourceType">The type being converted from</param>
        /// <returns>Whether or not the conversion is able to be made from the type object specified</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Plain strings and Dictionary<string, object> are accepted. Everything else is left
            // to the base converter.
            if (sourceType == typeof(string))
            {
                return true;
            }
            if (sourceType == typeof(Dictionary<string, object>))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Performs conversions to a RingDict that aren't built into the default RingDict
        /// This allows RingDicts to be made through string conversions in XAML
        /// </summary>
        /// <param name="context">The context to make the conversion in</param>
        /// <param name="culture">The current culture in use</param>
        /// <param name="value">The value to convert</param>
        /// <returns>The RingDict to be used as the value</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var str = value as string;
            if (str != null)
            {
                RingDict valueAsRingDict = new RingDict();
                // Entries alternate key, value: "a,1,b,2" gives a→1 and b→2. An odd count gives
                // the last key an empty value, so "a,1,b" gives b→"". Parts are not trimmed, so
                // "a, 1" stores " 1". An empty string yields one empty key.
                string[] items = str.Split(new char[] { ',' });
                for (int i = 0; i < items.Length; i += 2)
                {
                    string key = items[i];
                    string val = string.Empty;
                    if (i < items.Length - 1)
                    {
                        val = items[i + 1];
                    }
                    valueAsRingDict.Add(key, val);
                }
                return valueAsRingDict;
            }
            else if (value is Dictionary<string, object>)
            {
                // The entries are copied into a new RingDict.
                RingDict valueAsRingDict = new RingDict();
                foreach (KeyValuePair<string, object> entry in (Dictionary<string, object>)value)
                {
                    valueAsRingDict.Add(entry.Key, entry.Value);
                }
                return valueAsRingDict;
            }
            // Other types go to the base converter, which throws NotSupportedException when it
            // cannot convert them.
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// Allows the RingDictionaryConverter to convert RingDicts to strings
        /// </summary>
        /// <param name="context">The context to perform the conversion in</param>
        /// <param name="destinationType">The type that we would like to convert to</param>
        /// <returns>Whether or not the conversion can be made</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }
            if (destinationType == typeof(Dictionary<string, object>))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Performs the conversions described by the CanConvertTo function
        /// </summary>
        /// <param name="context">The context to perform the conversion in</param>
        /// <param name="culture">The current culture in use</param>
        /// <param name="value">The value we are converting from</param>
        /// <param name="destinationType">The type we would like to convert to</param>
        /// <returns>The converted value</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Only a RingDict value is handled here. Its string form comes from RingDict.ToString,
            // and every other case falls to the base converter.
            RingDict valueAsRingDict = value as RingDict;
            if (valueAsRingDict != null && destinationType == typeof(string))
            {
                return valueAsRingDict.ToString();
            }
            if (valueAsRingDict != null && destinationType == typeof(Dictionary<string, object>))
            {
                return valueAsRingDict;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
