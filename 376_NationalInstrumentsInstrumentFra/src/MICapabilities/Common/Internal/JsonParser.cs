/*
 * Reads values out of a JSON object by dotted key paths such as devices[1].name. The constructor
 * parses the text once, and every query goes through GetTokenFromPath, which walks the parsed tree
 * one segment at a time and returns null when a segment is missing. The query methods differ only
 * in what they do with that null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    internal sealed class JsonParser : IJsonParser
    {
        private const string OpenSquareBracket = "[";
        private const string ClosingSquareBracket = "]";

        private readonly JObject parsedJson;

        public JsonParser(string jsonString)
        {
            // Surrounding whitespace is dropped first, and text whose root is not a JSON object
            // makes JObject.Parse throw, so parsedJson always holds an object.
            jsonString = jsonString.Trim();

            parsedJson = Newtonsoft.Json.Linq.JObject.Parse(jsonString);
        }

        /// <summary>
        /// Appends an index to a key: ("channels", 2) gives "channels[2]", the segment form
        /// GetTokenFromPath parses.
        /// </summary>
        public static string CreateQualifiedStringForJson(string input, int index)
        {
            return input + OpenSquareBracket + index + ClosingSquareBracket;
        }

        /// <summary>
        /// Puts jsonKey before property with no separator, so the caller supplies the dot: ("name",
        /// "device.") gives "device.name".
        /// </summary>
        public static string CreateQualifiedString(string property, string jsonKey)
        {
            return (jsonKey + property);
        }

        /// <summary>
        /// A segment with an empty or non-numeric index throws FormatException rather than giving
        /// false.
        /// </summary>
        public bool IsKeyPathValid(string keyPath)
        {
            return (GetTokenFromPath(keyPath) != null);
        }

        /// <summary>
        /// The path must exist; a missing path leaves a null token to call ToObject on.
        /// </summary>
        public T GetValueForKey<T>(string keyPath)
        {
            return GetTokenFromPath(keyPath).ToObject<T>();
        }

        public T TryGetValueForKeyOrDefault<T>(string keyPath, T defaultValue)
        {
            var token = GetTokenFromPath(keyPath);

            if (token == null)
                return defaultValue;

            return token.ToObject<T>();
        }

        public int GetArrayLength(string arrayPath)
        {
            // Written for the tree: a missing path, or a value that is no array, has no elements.
            var array = GetTokenFromPath(arrayPath) as JArray;
            return array == null ? 0 : array.Count;
        }

        public bool IsObjectEmpty(string keyPath)
        {
            // Empty objects, empty arrays and primitive values all count as empty; the path must
            // exist.
            return !GetTokenFromPath(keyPath).HasValues;
        }

        private JToken GetTokenFromPath(string keyPath)
        {
            var keys = keyPath.Split(".".ToCharArray());
            JToken currentKey = parsedJson;
            JObject currentEnumerableKey = parsedJson;

            // For "devices[1].name" the first segment gives key devices and index 1, steps into
            // that array's second element, and that object is then searched for name.
            for (int i = 0; i < keys.Length; ++i)
            {
                string key = keys[i];
                string jsonKey = key;

                // Deals with getting items from arrays
                int indexOfOpenNoDeviceName = key.IndexOf('[');
                int indexNoDeviceName = key.IndexOf(']');

                int indexAfter = -1;

                if (indexOfOpenNoDeviceName >= 0)
                {
                    // Only the first bracket pair in a segment counts, so in "a[0][1]" the index 1
                    // is ignored.
                    string indexString = key.Substring(indexOfOpenNoDeviceName + 1, indexNoDeviceName - indexOfOpenNoDeviceName - 1);
                    if (string.IsNullOrEmpty(indexString))
                    {
                        throw new FormatException("Key path contains invalid array accessor characters.");
                    }

                    if (!Int32.TryParse(indexString, out indexAfter))
                    {
                        throw new FormatException("Array access index is not a number.");
                    }

                    jsonKey = key.Substring(0, indexOfOpenNoDeviceName);
                }

                bool keyMatches = false;
                // Names must match exactly, case included, among the current object's direct
                // properties only.
                foreach (var property in currentEnumerableKey.Properties())
                {
                    if (property.Name == jsonKey)
                    {
                        keyMatches = true;
                        break;
                    }
                }

                if (!keyMatches)
                    return null;

                if (indexOfOpenNoDeviceName >= 0)
                {
                    currentKey = currentKey[jsonKey];
                    // An index past the end of the array ends the lookup with null.
                    if (currentKey is JArray array && indexAfter >= array.Count)
                        return null;
                    currentKey = currentKey[indexAfter];
                }
                else
                {
                    currentKey = currentKey[key];
                }

                if (i != keys.Length - 1)
                {
                    // A value with no children, such as a number or an empty object, cannot hold
                    // the next key; a non-empty array reached without an index fails the cast
                    // below.
                    if (!currentKey.HasValues)
                        return null; //Key doesn't exist, return
                    currentEnumerableKey = (JObject)currentKey;
                }
            }

            return currentKey;
        }
    }
}
