// Written for this part: its copy of the shared JSON parser (375 carries the same; 377 carries its own).
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// Reads values from a JSON document by key path: property names joined by ".", each optionally followed by an
    /// array index, e.g. "DCPower Device Capabilities.Channels[0].Remote Sense".
    /// </summary>
    internal sealed class JsonParser : IJsonParser
    {
        private const string OpenSquareBracket = "[";
        private const string ClosingSquareBracket = "]";

        private readonly JObject parsedJson;

        public JsonParser(string jsonString)
        {
            // Surrounding whitespace is trimmed first; JObject.Parse throws if the text is not a
            // JSON object, for example when the root is an array.
            this.parsedJson = JObject.Parse(jsonString.Trim());
        }

        public static string CreateQualifiedStringForJson(string input, int index)
        {
            // For example, ("Channels", 0) gives "Channels[0]".
            return input + OpenSquareBracket + index + ClosingSquareBracket;
        }

        public static string CreateQualifiedString(string property, string jsonKey)
        {
            // No separator is added, so the key carries its own dot: ("Remote Sense",
            // "Channels[0].") gives "Channels[0].Remote Sense".
            return jsonKey + property;
        }

        public bool IsKeyPathValid(string keyPath)
        {
            return GetTokenFromPath(keyPath) != null;
        }

        public T GetValueForKey<T>(string keyPath)
        {
            JToken token = GetTokenFromPath(keyPath);
            if (token == null)
            {
                throw new KeyNotFoundException(string.Format("The JSON has no value at '{0}'.", keyPath));
            }
            return token.ToObject<T>();
        }

        public T TryGetValueForKeyOrDefault<T>(string keyPath, T defaultValue)
        {
            JToken token = GetTokenFromPath(keyPath);
            // Only a missing path yields the default; a malformed array index still throws
            // FormatException from the lookup.
            return token == null ? defaultValue : token.ToObject<T>();
        }

        public int GetArrayLength(string arrayPath)
        {
            // A missing path, or a value that is no array, has no elements.
            var array = GetTokenFromPath(arrayPath) as JArray;
            return array == null ? 0 : array.Count;
        }

        public bool IsObjectEmpty(string keyPath)
        {
            JToken token = GetTokenFromPath(keyPath);
            // A missing key, an empty object or array, and a scalar value all count as empty,
            // since none of them has child values.
            return token == null || !token.HasValues;
        }

        private JToken GetTokenFromPath(string keyPath)
        {
            JToken current = this.parsedJson;
            // Example: "Channels[0].Remote Sense" splits into "Channels[0]" and "Remote Sense";
            // the first gives name "Channels" and index 0. A property name that itself contains a
            // dot cannot be addressed.
            foreach (string segment in keyPath.Split('.'))
            {
                string name = segment;
                int index = -1;
                int startOfIndex = segment.IndexOf('[');
                if (startOfIndex >= 0)
                {
                    int endOfIndex = segment.IndexOf(']', startOfIndex);
                    // An index with no closing bracket or with non-numeric text, such as
                    // "Channels[x]", throws rather than returning null.
                    if (endOfIndex < 0 || !int.TryParse(segment.Substring(startOfIndex + 1, endOfIndex - startOfIndex - 1), out index))
                    {
                        throw new FormatException(string.Format("The key path '{0}' has an invalid array index.", keyPath));
                    }
                    name = segment.Substring(0, startOfIndex);
                }

                var currentObject = current as JObject;
                // Names match case-sensitively, and a path that runs into a non-object value
                // before its last segment returns null.
                if (currentObject == null || !currentObject.TryGetValue(name, StringComparison.Ordinal, out current))
                {
                    return null;
                }

                if (index >= 0)
                {
                    var array = current as JArray;
                    // An index past the end, or a value that is no array, is treated the same as a
                    // missing key.
                    if (array == null || index >= array.Count)
                    {
                        return null;
                    }
                    current = array[index];
                }
            }
            return current;
        }
    }
}
