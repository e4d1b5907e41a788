using NationalInstruments.Core;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Helper extensions for serializing and deserializing catalog metadata to and from providers.
    /// </summary>
    internal static class MetadataSerializationUtilities
    {
        /// <summary>
        /// Splits on a semicolon only when an even number of backslashes, zero included, precedes
        /// it. A semicolon after an odd number of backslashes is an escaped part of an element.
        /// </summary>
        private static readonly Regex DelimiterSplitRegex = new Regex(@"(?<!(^|[^\\])(\\\\)*?\\);");

        /// <summary>
        /// Deserializes a <see cref="IBaseExportMetadataAttributeMetadataView"/>'s collection of names, values, and types into pairs of XNames and objects.
        /// It does a zipping operation to connect the name with its corresponding value and type.
        /// </summary>
        /// <param name="metadataView">The <see cref="IBaseExportMetadataAttributeMetadataView"/> that represents a piece of hardware item metadata.</param>
        /// <returns>A collection of pairs of XNames and objects. The XNames represent attribute keys and the objects represent attribute values.</returns>
        public static IEnumerable<KeyValuePair<XName, object>> ToMetadataDictionaryItems(this IBaseExportMetadataAttributeMetadataView metadataView)
        {
            // Keys, types and values are parallel arrays of arrays: all three must be null
            // together, or have the same shape.
            if (metadataView.Keys == null)
            {
                Log.Assert(1482387876, metadataView.Types == null && metadataView.SerializedValues == null, "The catalog metadata outer arrays were not parallel.");
                return Enumerable.Empty<KeyValuePair<XName, object>>();
            }
            
            // The flattened sequences are paired by position with Zip, which stops at the
            // shortest. A length mismatch therefore shifts or drops pairs rather than failing.
            var metadataKeys = metadataView.Keys.SelectMany(x => x);
            var serializedValues = metadataView.SerializedValues.SelectMany(x => x);
            var types = metadataView.Types.SelectMany(x => x);
            // Deserialization is deferred, so conversion exceptions surface when the result is
            // enumerated, not when this method returns.
            var deserializedValues = serializedValues.Zip(types, DeserializeValue);
            return metadataKeys.Zip(deserializedValues, (key, value) => new KeyValuePair<XName, object>((XName)key, value));
        }

        /// <summary>
        /// Deserializes a string value that contains an attribute value using the given type.
        /// </summary>
        /// <param name="serializedValue">The serialized representation of an attribute value.</param>
        /// <param name="type">The type of the attribute value associated with this metadata.</param>
        /// <returns>A value that corresponds to an attributes value.</returns>
        public static object DeserializeValue(string serializedValue, Type type)
        {
            if (type.IsArray)
            {
                return DeserializeArray(serializedValue, type.GetElementType());
            }

            // Only lists whose first generic argument is string take this path. Other list types
            // fall through to Convert.ChangeType.
            if (typeof(System.Collections.IList).IsAssignableFrom(type) &&
                type.GenericTypeArguments.Any() &&
                type.GenericTypeArguments.First().IsEquivalentTo(typeof(string)))
            {
                return DeserializeList(serializedValue);
            }

            if (type.IsEnum)
            {
                // Enum.Parse is case-sensitive and throws on an unknown name.
                return Enum.Parse(type, serializedValue);
            }

            // Invariant culture makes numbers such as "1.5" parse the same under every UI culture.
            // Target types that are not IConvertible throw here.
            return Convert.ChangeType(serializedValue, type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Serializes an array into a single string.
        /// </summary>
        public static string SerializeArray<T>(T[] array) where T : IConvertible
        {
            // An empty array serializes to an empty string, which SplitSerializedArray reads back
            // as zero elements.
            return string.Join(";", array.Select(SerializeArrayElement<T>));
        }

        /// <summary>
        /// Formats the element such that it can be splitted and deserialized.
        /// </summary>
        private static string SerializeArrayElement<T>(T value) where T : IConvertible
        {
            // Backslashes are doubled before semicolons are escaped. For example, a;b\c becomes
            // a\;b\\c.
            return value.ToString(CultureInfo.InvariantCulture)
                .Replace("\\", "\\\\")
                .Replace(";", @"\;");
        }

        private static List<string> DeserializeList(string serializedList)
        {
            var splitString = SplitSerializedArray(serializedList);
            var converted = new List<string>();
            converted.AddRange(splitString.Select(x => (string)DeserializeArrayElement(x, typeof(string))));
            return converted;
        }

        // This is used to deserialize values such as
        // attribute class inheritance chain metadata.
        private static Array DeserializeArray(string serializedArray, Type elementType)
        {
            var splitString = SplitSerializedArray(serializedArray);
            var converted = Array.CreateInstance(elementType, splitString.Length);
            for (var i = 0; i < splitString.Length; i++)
            {
                var castedValue = DeserializeArrayElement(splitString[i], elementType);
                converted.SetValue(castedValue, i);
            }

            return converted;
        }

        private static string[] SplitSerializedArray(string serializedArray)
        {
            // Null and empty both yield an empty array, never a single empty element.
            if (string.IsNullOrEmpty(serializedArray))
            {
                return new string[] { };
            }

            return DelimiterSplitRegex.Split(serializedArray);
        }

        /// <summary>
        /// Removes formatting that was used to make the element splittable, then converts is to the proper type.
        /// </summary>
        private static object DeserializeArrayElement(string serializedValue, Type elementType)
        {
            return Convert.ChangeType(
                serializedValue.Replace(@"\;", ";").Replace(@"\\", @"\"),
                elementType,
                CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns true if there is an error message from the metadata view to combine with its metadata error messages.
        /// </summary>
        /// <param name="metadataView">The metadata view.</param>
        /// <param name="errorMessage">The combined error message as an output parameter.</param>
        public static bool TryGetCombinedErrorMessage(this IMetadataAddendumMetadataView metadataView, out string errorMessage)
        {
            // The view's own ErrorMessage comes first, then the metadata messages. Blank entries
            // are dropped, and the rest are joined with "\n". The result is false when nothing
            // non-blank remains.
            var combinedMessages = EnumerableHelper.Prepend(metadataView.MetadataErrorMessages, metadataView.ErrorMessage).Where(x => !string.IsNullOrWhiteSpace(x));
            errorMessage = string.Join("\n", combinedMessages);
            return !string.IsNullOrWhiteSpace(errorMessage);
        }
    }
}
