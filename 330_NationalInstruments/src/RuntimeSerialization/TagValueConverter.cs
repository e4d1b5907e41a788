using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using Foundation;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataValues;

namespace NationalInstruments.RuntimeSerialization
{
    /// <summary>
    /// Provides a mechanism for converting values into and out of a serialized format.
    /// </summary>
    [Export(typeof(TagValueConverter))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Preserve(AllMembers = true)]
    public class TagValueConverter : IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Composition container.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        TagValueConverterImports _imports;

        /// <summary>
        /// Called by MEF after all imports are supplied.
        /// </summary>
        public void OnImportsSatisfied()
        {
            // The imports are built here, not in the constructor, because Host is only set once
            // MEF has satisfied the imports; any call before this point finds _imports null.
            _imports = new TagValueConverterImports(Host);
        }

        /// <summary>
        /// Returns an instance of the type represented by value by parsing the value string.
        /// </summary>
        /// <param name="value">Type: [Type Description]Value</param>
        /// <returns>Type deserialized from a string.</returns>
        public object ParseValueString(string value)
        {
            // Input shaped "[tag]rest" is looked up by tag; anything else, including a string with
            // no closing bracket or an unknown tag, is returned unchanged as a plain string. A
            // null value throws on the Length check.
            var tagValue = value;

            // if value has a type-lookup tag, resolve it
            if (tagValue.Length > 0 && tagValue[0] == '[')
            {
                // The first ']' ends the tag, so a tag can never contain ']' while the rest may,
                // as in "[string]a]b" giving tag "string" and rest "a]b".
                var closingBracketPosition = tagValue.IndexOf(']');

                if (closingBracketPosition != -1)
                {
                    // For "[int]42" the bracket is at 4, so the tag is the 3 characters from index
                    // 1, "int", and the rest is "42".
                    var typeTag = tagValue.Substring(1, closingBracketPosition - 1);
                    var restString = tagValue.Substring(closingBracketPosition + 1);

                    // serialized as null ?
                    if (typeTag == "null")
                    {
                        // Matches the "[null]" form written by SerializedValue, which carries no
                        // payload.
                        return null;
                    }

                    var typeConverter = _imports.FindTypeConverter(typeTag);

                    if (typeConverter != null)
                    {
                        // Parsing uses the invariant culture so saved text reads back the same
                        // whatever the machine's culture is; converters that ignore the culture
                        // argument parse by their own rule.
                        return typeConverter.Value.ConvertFromString(
                            null,
                            System.Globalization.CultureInfo.InvariantCulture,
                            restString);
                    }
                }
            }

            // Unknown tags fall through to here, so the whole text, brackets included, comes back
            // as a string rather than an error.
            return tagValue;
        }

        /// <summary>
        /// Returns a string containing the serialized data of the provided value.
        /// </summary>
        /// <param name="value">The object to serialize.</param>
        /// <returns>A string that represents the serialized value..</returns>
        public string SerializedValue(object value)
        {
            // Null is written as "[null]" with an empty payload so ParseValueString can return
            // null again.
            if (value == null)
            {
                //serialize a null to a special tag
                return FormatValue("null", string.Empty);
            }

            // Lookup is by the runtime type of the value, not a declared type.
            var typeConverter = _imports.FindTypeConverter(value);

            if (typeConverter != null)
            {
                // The output is "[tag]text", e.g. an int 42 gives "[int]42", which
                // ParseValueString splits back at the first ']'.
                return FormatValue(
                    typeConverter.Metadata.ConvertedTypeTag,
                    typeConverter.Value.ConvertToString(
                        null,
                        System.Globalization.CultureInfo.InvariantCulture,
                        value));
            }

            // Serializing fails loudly for an unknown type, whereas parsing an unknown tag quietly
            // keeps the string.
            throw new NotSupportedException("Don't know how to serialize type: " + value.GetType());
        }

        private string FormatValue(string typeTag, string value)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "[{0}]{1}", typeTag, value);
        }
    }

    /// <summary>
    /// Class that holds imports to doing type tag conversions
    /// </summary>
    internal sealed class TagValueConverterImports
    {
        /// <summary>
        /// The declared type
        /// </summary>
        private readonly IEnumerable<Lazy<TypeConverter, ITypeConverterTagMetadata>> _typeConverters;

        /// <summary>
        /// Lookup dictionary for type tag - to - value converter map
        /// </summary>
        private readonly Dictionary<string, Lazy<TypeConverter, ITypeConverterTagMetadata>> _typeTagToConverterDictionary;

        /// <summary>
        /// Lookup dictionary for type - to - value converter map
        /// </summary>
        private readonly ConcurrentDictionary<Type, Lazy<TypeConverter, ITypeConverterTagMetadata>> _typeToConverterDictionary;

        public TagValueConverterImports(ICompositionHost host)
        {
            // load the value converters
            _typeConverters = host.GetExports<TypeConverter, ITypeConverterTagMetadata>();

            // When two converters export the same tag the later one in export order overwrites the
            // earlier, so parsing that tag uses only the last one seen.
            _typeTagToConverterDictionary = new Dictionary<string, Lazy<TypeConverter, ITypeConverterTagMetadata>>();

            foreach (var converter in _typeConverters)
            {
                // the same tag can be defined on multiple types

                _typeTagToConverterDictionary[converter.Metadata.ConvertedTypeTag] = converter;
            }

            // Filled lazily by FindTypeConverter(object); concurrent so lookups from several
            // threads can add entries.
            _typeToConverterDictionary = new ConcurrentDictionary<Type, Lazy<TypeConverter, ITypeConverterTagMetadata>>();
        }

        /// <summary>
        /// Returns a converter for the type whose type name is the given name
        /// </summary>
        /// <param name="typeTagName">The tag name of the converted type that the type converter supports.</param>
        /// <returns>The type converter with the given typeName</returns>
        public Lazy<TypeConverter, ITypeConverterTagMetadata> FindTypeConverter(string typeTagName)
        {
            // Returns null when the tag is unknown; a null tag throws from the dictionary.
            _typeTagToConverterDictionary.TryGetValue(typeTagName, out var converter);
            return converter;
        }

        /// <summary>
        /// Finds a converter that supports the type of the specified value.
        /// </summary>
        /// <param name="value">The value whose type must be supported.</param>
        /// <returns>A converter for the type of value; otherwise, <see langword="null"/>.</returns>
        public Lazy<TypeConverter, ITypeConverterTagMetadata> FindTypeConverter(object value)
        {
            if (value == null)
            {
                // null is not typed
                return null;
            }

            Type type = value.GetType();

            // Types without a converter are not cached, so every miss searches all converters
            // again.
            if (!_typeToConverterDictionary.TryGetValue(type, out var converter))
            {
                // The first converter in export order whose ConvertedType name matches wins, so
                // export order decides between converters claiming the same type.
                converter = _typeConverters.FirstOrDefault(c => type.MatchesTypeName(c.Metadata.ConvertedType));

                if (converter != null)
                {
                    _typeToConverterDictionary[type] = converter;
                }
            }

            return converter;
        }
    }
}
