using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Utilities for deserializing metadata.
    /// </summary>
    internal static class MetadataSerializationUtilities
    {
        private const string ArrayDelimiter = ";";
        private const string EscapeCharacter = "\\";
        private const string EscapedEscapeCharacter = "\\\\";
        private const string EscapedArrayDelimiter = "\\;";

        /// <summary>
        /// Splits on a ';' unless it follows the start or a non-backslash character and then an odd run of
        /// backslashes, which marks it as escaped. For example "a\;b;c" splits into "a\;b" and "c",
        /// and "a\\;b" splits into "a\\" and "b".
        /// </summary>
        private static readonly Regex DelimiterSplitRegex =
            new Regex(@"(?<!(^|[^\\])(\\\\)*?\\);");

        /// <summary>
        /// Deserializes a collection of names and serialized values into key-value pairs.
        /// </summary>
        /// <param name="metadataView">The catalog metadata view.</param>
        /// <returns>The deserialized metadata key-value pairs.</returns>
        public static IEnumerable<KeyValuePair<XName, object>> ToMetadataDictionaryItems(
            this IBaseExportMetadataAttributeMetadataView metadataView)
        {
            // Null Keys means the item has no metadata. The assert checks that the two parallel
            // arrays are also absent.
            if (metadataView.Keys == null)
            {
                Log.Assert(1482387876, metadataView.Types == null && metadataView.SerializedValues == null, "The catalog metadata outer arrays were not parallel.");
                return Enumerable.Empty<KeyValuePair<XName, object>>();
            }

            // The three jagged arrays are flattened and paired by position, so they must line up
            // entry for entry. Zip stops at the shortest sequence and silently drops any extra
            // entries.
            var keys = metadataView.Keys.SelectMany(x => x);
            var serializedValues = metadataView.SerializedValues.SelectMany(x => x);
            var types = metadataView.Types.SelectMany(x => x);
            // Zip is lazy, so values are only deserialized, and parse exceptions only thrown, when
            // the result is enumerated.
            var values = serializedValues.Zip(types, DeserializeValue);

            return keys.Zip(values, (key, value) => new KeyValuePair<XName, object>((XName)key, value));
        }

        /// <summary>
        /// De-serializes the serialized value based on the type. Handles arrays, types that implement IList,
        /// and arbitrary types.
        /// </summary>
        /// <param name="serializedValue">Serialized value.</param>
        /// <param name="type">Type associated with the serialized value.</param>
        /// <returns>Deserialized value.</returns>
        public static object DeserializeValue(string serializedValue, Type type)
        {
            if (type.IsArray)
            {
                return DeserializeArray(serializedValue, type.GetElementType());
            }

            // Only generic ILists whose first type argument is string qualify, and the result is
            // always a List<string>. Other IList types fall through to ChangeType.
            if (typeof(IList).IsAssignableFrom(type) &&
                type.GenericTypeArguments.Any() && 
                type.GenericTypeArguments.First().IsEquivalentTo(typeof(string)))
            {
                return DeserializeList(serializedValue);
            }

            if (type.IsEnum)
            {
                // Parses by member name and throws if the value names no member.
                return Enum.Parse(type, serializedValue);
            }

            // Uses the invariant culture so values like "1.5" read the same under any machine
            // locale, matching how SerializeArrayElement writes them.
            return Convert.ChangeType(serializedValue, type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Serializes an array of primitive typed values.
        /// </summary>
        /// <typeparam name="T">The array element type.</typeparam>
        /// <param name="array">The array.</param>
        /// <returns>A serialized string representation of the entire array.</returns>
        public static string SerializeArray<T>(T[] array)
            where T : IConvertible
        {
            return string.Join(ArrayDelimiter, array.Select(SerializeArrayElement));
        }

        private static string SerializeArrayElement<T>(T value)
            where T : IConvertible
        {
            // Backslashes are doubled before ';' is escaped; the reverse order would double the
            // backslash just added. For example "a;b\c" becomes "a\;b\\c".
            return value.ToString(CultureInfo.InvariantCulture).Replace(EscapeCharacter, EscapedEscapeCharacter).Replace(ArrayDelimiter, EscapedArrayDelimiter);
        }

        /// <summary>
        /// De-serializes a serialized list of strings.
        /// </summary>
        /// <param name="serializedList">The serialized list.</param>
        /// <returns>De-serialized list of strings.</returns>
        private static List<string> DeserializeList(string serializedList)
        {
            var extraFields = SplitSerializedArray(serializedList);
            var deserializedList = new List<string>();
            deserializedList.AddRange(extraFields.Select(x => (string)DeserializeArrayElement(x, typeof (string))));
            return deserializedList;
        }

        /// <summary>
        /// De-serializes a serialized array.
        /// </summary>
        /// <param name="serializedArray">The serialized array.</param>
        /// <param name="elementType">The array element type.</param>
        /// <returns>De-serialized array.</returns>
        private static Array DeserializeArray(string serializedArray, Type elementType)
        {
            var items = SplitSerializedArray(serializedArray);
            var array = Array.CreateInstance(elementType, items.Length);
            for (var i = 0; i < items.Length; ++i)
            {
                var value = DeserializeArrayElement(items[i], elementType);
                array.SetValue(value, i);
            }

            return array;
        }

        private static string[] SplitSerializedArray(string serializedArray)
        {
            // Null or empty input yields no elements rather than a single empty string.
            return string.IsNullOrEmpty(serializedArray) ? new string[] { } : DelimiterSplitRegex.Split(serializedArray);
        }

        /// <summary>
        /// De-serializes an array element value.
        /// </summary>
        /// <param name="serializedValue">The serialized value.</param>
        /// <param name="elementType">The element type.</param>
        /// <returns>De-serialized array element value.</returns>
        private static object DeserializeArrayElement(string serializedValue, Type elementType)
        {
            // Undoes SerializeArrayElement's escaping before converting with the invariant
            // culture.
            return Convert.ChangeType(serializedValue.Replace(EscapedArrayDelimiter, ArrayDelimiter).Replace(EscapedEscapeCharacter, EscapeCharacter), elementType, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns an error message containing all non empty messages
        /// </summary>
        /// <param name="metadataView">catalog item metadata</param>
        /// <param name="errorMessage">The error message.</param>
        /// <returns>true if there is an error message</returns>
        public static bool TryGetCombinedErrorMessage(this IMetadataAddendumMetadataView metadataView, out string errorMessage)
        {
            // Get a list of all the non empty error messages if any
            var messageList = metadataView.MetadataErrorMessages.Prepend(metadataView.ErrorMessage)
                    .Where(x => !string.IsNullOrWhiteSpace(x));

            // Merge the error messages
            errorMessage = string.Join("\n", messageList);

            // ErrorMessage comes first, followed by the addendum messages, one per line. Returns
            // true only if at least one message is not blank.
            return !string.IsNullOrWhiteSpace(errorMessage);
        }
    }
}
