using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.MessageBus.JsonConverters
{
    /// <summary>
    /// This Class inherits Newtsonsoft.Json converter.
    /// </summary>
    public class DictionaryToListKvpConverter : JsonConverter
    {
        /// <summary>
        /// Checks whether the conversion can be performed for the object.
        /// </summary>
        /// <param name="objectType">The object type.</param>
        /// <returns>Return whether a conversion can be performed.</returns>
        public override bool CanConvert(Type objectType)
        {
            // Only these two exact dictionary types are matched; derived types and other value
            // types fall through to default handling.
            return objectType == typeof(Dictionary<string, string>) || objectType == typeof(Dictionary<string, int>);
        }

        /// <summary>
        /// This method is overridden to deserialize the JSON string to object of
        /// type dictionary using the key value pair.
        /// </summary>
        /// <param name="reader">The JSON reader.</param>
        /// <param name="objectType">The type of the object being written.</param>
        /// <param name="existingValue">The existing value of object being written.</param>
        /// <param name="serializer">The calling serializer.</param>
        /// <returns>Return dictionary which is deserialized from JSON string.</returns>
        [SuppressMessage("Globalization", "CA1305:Specify IFormatProvider", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A JSON null yields a null dictionary instead of an empty one.
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            // Every failure below, including a duplicate key from ToDictionary or a bad element,
            // is rethrown as one generic reader exception, and the inner cause is not kept.
            try
            {
                if (objectType == typeof(Dictionary<string, string>))
                {
                    // The wire form is a list of {Key, Value} objects; a repeated Key makes
                    // ToDictionary throw.
                    return serializer.Deserialize<List<KeyValuePair<string, string>>>(reader)
                            .ToDictionary(pair => pair.Key, pair => pair.Value);
                }

                if (objectType == typeof(Dictionary<string, int>))
                {
                    return serializer.Deserialize<List<KeyValuePair<string, int>>>(reader)
                            .ToDictionary(pair => pair.Key, pair => pair.Value);
                }
                // Only reachable if the converter is called directly with a type CanConvert would
                // reject.
                throw new JsonReaderException(string.Format("Unexpected object type {0}", objectType));
            }
            catch (Exception)
            {
                throw new JsonReaderException("Unable to deserialize list of key value pairs");
            }
        }

        /// <summary>
        /// This method is overridden to serialize the a JSON string from a dictionary.
        /// </summary>
        /// <param name="writer">The JSON writer.</param>
        /// <param name="value">The value being written.</param>
        /// <param name="serializer">The calling serializer.</param>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Any other type writes nothing at all, which can leave the writer without a value for
            // this property.
            if (value.GetType() == typeof(Dictionary<string, string>))
            {
                WriteDictionary(writer, (Dictionary<string, string>)value, serializer);
            }
            else if (value.GetType() == typeof(Dictionary<string, int>))
            {
                WriteDictionary(writer, (Dictionary<string, int>)(value), serializer);
            }
        }

        private static void WriteDictionary<TKey, TValue>(JsonWriter writer,
            Dictionary<TKey, TValue> value,
            JsonSerializer serializer)
        {
            // Each entry is copied into a plain pair list, so the output is an array of Key/Value
            // objects in the dictionary's enumeration order.
            var listOfKvps = value.Select(pair => new KeyValuePair<TKey, TValue>(pair.Key, pair.Value)).ToList();
            serializer.Serialize(writer, listOfKvps);
        }
    }
}
