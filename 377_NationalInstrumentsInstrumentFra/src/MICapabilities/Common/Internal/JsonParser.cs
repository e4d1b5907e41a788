/*
 * Holds one parsed JSON object and answers queries by dotted key paths such as "a.b[2].c". Each
 * dot-separated segment names a property and may carry one array index. GetTokenFromPath resolves
 * a path segment by segment and returns null when a property is missing, an index is past the end
 * of its array, or an intermediate token has no children. The public readers all build on that
 * lookup. The two static helpers build path segments for callers.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    internal sealed class JsonParser : IJsonParser
    {
        const string OpenSquareBracket = "[";
        const string ClosingSquareBracket = "]";

        private readonly JObject parsedJson;

        public JsonParser(string jsonString)
        {
            // The root must be a JSON object, because JObject.Parse throws on text that is not an
            // object.
            jsonString = jsonString.Trim();
            this.parsedJson = JObject.Parse(jsonString);
        }

        /// <summary>
        /// For example, ("channels", 2) gives "channels[2]".
        /// </summary>
        public static string CreateQualifiedStringForJson(string input, int index)
        {
            return input + JsonParser.OpenSquareBracket + index + JsonParser.ClosingSquareBracket;
        }

        /// <summary>
        /// No separator is added, so the key must end with its own dot: ("name", "device.") gives
        /// "device.name".
        /// </summary>
        public static string CreateQualifiedString(string property, string jsonKey)
        {
            return jsonKey + property;
        }

        public bool IsKeyPathValid(string keyPath)
        {
            return GetTokenFromPath(keyPath) != null;
        }

        /// <summary>
        /// The path must exist, since a missing path leaves a null token that cannot be converted.
        /// TryGetValueForKeyOrDefault covers the optional case.
        /// </summary>
        public T GetValueForKey<T>(string keyPath)
        {
            JToken key = GetTokenFromPath(keyPath);
            return key.ToObject<T>();
        }

        public T TryGetValueForKeyOrDefault<T>(string keyPath, T defaultValue)
        {
            JToken key = GetTokenFromPath(keyPath);
            if (key == null)
            {
                return defaultValue;
            }

            return key.ToObject<T>();
        }

        public int GetArrayLength(string arrayPath)
        {
            // Written for the tree: a missing path, or a value that is no array, has no elements.
            var array = GetTokenFromPath(arrayPath) as JArray;
            return array == null ? 0 : array.Count;
        }

        /// <summary>
        /// True for a token with no children, such as {} or [] or a primitive value. The path must
        /// exist.
        /// </summary>
        public bool IsObjectEmpty(string keyPath)
        {
            JToken key = GetTokenFromPath(keyPath);
            return !key.HasValues;
        }

        private JToken GetTokenFromPath(string keyPath)
        {
            // Splitting on '.' means a property whose name contains a dot cannot be reached.
            string[] keyPathSplit = keyPath.Split(".".ToCharArray());
            JToken currentToken = this.parsedJson;
            JObject currentObject = this.parsedJson;

            for (int i = 0; i < keyPathSplit.Length; i++)
            {
                string splitIter = keyPathSplit[i];
                string splitIndexAccessorChecker = splitIter;

                // Only the first '[' and the first ']' are read, so a segment carries one index:
                // in "a[1][2]" the "[2]" is ignored.
                int startOfIndex = splitIter.IndexOf('[');
                int endOfIndex = splitIter.IndexOf(']');
                int index = -1;

                if (startOfIndex >= 0)
                {
                    // For "items[3]", start is 5 and end is 7, so Substring(6, 1) gives "3".
                    // "items[]" gives an empty string and throws.
                    string indexString = splitIter.Substring(startOfIndex + 1, endOfIndex - startOfIndex - 1);
                    if (string.IsNullOrEmpty(indexString))
                    {
                        throw new FormatException("Key path contains invalid array accessor characters.");
                    }

                    if (!int.TryParse(indexString, out index))
                    {
                        throw new FormatException("Array access index is not a number.");
                    }

                    // The name before the bracket, here "items", is what must exist as a property.
                    splitIndexAccessorChecker = splitIter.Substring(0, startOfIndex);
                }

                bool containsProperty = false;

                // Property names are matched exactly and case-sensitively, and only within the
                // current object.
                foreach (JProperty property in currentObject.Properties())
                {
                    if (property.Name == splitIndexAccessorChecker)
                    {
                        containsProperty = true;
                        break;
                    }
                }

                if (!containsProperty)
                {
                    return null;
                }

                if (startOfIndex >= 0)
                {
                    currentToken = currentToken[splitIndexAccessorChecker];
                    // An index past the end of the array ends the lookup with null.
                    JArray currentArray = currentToken as JArray;
                    if (currentArray != null && index >= currentArray.Count)
                    {
                        return null;
                    }

                    currentToken = currentToken[index];
                }
                else
                {
                    currentToken = currentToken[splitIter];
                }

                // Check to make sure we are not at the end of path
                if (i < keyPathSplit.Length - 1)
                {
                    if (currentToken.HasValues)
                    {
                        currentObject = (JObject)currentToken;
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            // The last segment's token is returned whatever its JSON type.
            return currentToken;
        }
    }
}
