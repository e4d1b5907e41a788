using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.Builders.SystemModel
{
    /// <summary>
    /// Serializer for an immutable dictionary in which the key and value of each item are QualifiedNames.
    /// </summary>
    /// <remarks>This class serializes the original value and any legacy values that it can parse, thus attempting
    /// to fix up previously serialized dictionaries on the next save.</remarks>
    public class QualifiedNameDictionarySerializer : BasePropertySerializer
    {
        private static readonly QualifiedNameDictionarySerializer _singletonInstance = new QualifiedNameDictionarySerializer();
        /// <summary>
        /// Separates the key from the value in each item, and items are joined with ", ". For
        /// example, {A: B, C: D} is written as "A = B, C = D" using the encoded forms of the names.
        /// </summary>
        private const string EscapeString = " = ";

        /// <summary>
        /// Serializer instance.
        /// </summary>
        public static IElementPropertySerializer Instance
        {
            get { return _singletonInstance; }
        }

        /// <summary>
        /// Serializes the value of a dictionary in which the key and value of each item are QualifiedNames.
        /// </summary>
        /// <remarks>This method will be called during serialization.</remarks>
        /// <param name="symbol">The dynamic property symbol associated with the property to be serialized.</param>
        /// <param name="generator">The generator object whose WriteValue method should be called to write
        /// the value to the resource manifest or other persistence data store. This property
        /// may be null.</param>
        /// <param name="value">The value of the property to be serialized.</param>
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            // Keys and values are written in encoded form, so commas inside a name can be told
            // apart from the item separators when parsing.
            var toSerialize = ((IImmutableDictionary<QualifiedName, QualifiedName>)value).Select(item => item.Key.ToEncodedString() + EscapeString + item.Value.ToEncodedString());
            generator.WriteValue(string.Join(", ", toSerialize));
        }

        /// <summary>
        /// Parses the value of a dictionary in which the key and value of each item are QualifiedNames.
        /// </summary>
        /// <remarks>This method will be called during deserialization.</remarks>
        /// <param name="symbol">The dynamic property symbol associated with the property to be parsed.</param>
        /// <param name="parser"> The parser object that is called to get the property value to be parsed.
        /// This property may be null.</param>
        /// <param name="value">The value of the property after parsing.</param>
        /// <returns>True if parsing the input succeeded; otherwise, false.</returns>
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            // Parsing never fails. Malformed items are dropped instead of rejecting the whole
            // value.
            value = ParseQualifiedNameDictionary(parser.PropertyValue);
            return true;
        }

        /// <summary>
        /// Gets the namespaces and versions that can be used when serializing the value.
        /// </summary>
        /// <remarks>Serializes the original value and any legacy values that it can parse, thus attempting
        /// to fix up previously serialized dictionaries on the next save.</remarks>
        /// <returns>The namespaces and versions.</returns>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
             get
             {
                 // Only the version-zero schema of the envoy management namespace is listed as
                 // parsable.
                 yield return new ParsableNamespaceVersionCompatibility("http://www.ni.com/Builders/SystemDesigner/EnvoyManagement", NamespaceSchema.VersionZero);
             }
        }

        /// <summary>
        /// Parses a serialized string value to a dictionary in which the key and value of each item are QualifiedNames.
        /// </summary>
        /// <remarks>In addition to the new serialized representation, this method can parse the old serialized
        /// representations for this dictionary. Old representations can include the escaped form of the key and
        /// value, or a version that was not escaped.</remarks>
        /// <param name="serializedValue">The serialized value to be parsed.</param>
        /// <returns>The target dictionary. Cannot be null.</returns>
        private IImmutableDictionary<QualifiedName, QualifiedName> ParseQualifiedNameDictionary(string serializedValue)
        {
            var result = ImmutableDictionary.CreateBuilder<QualifiedName, QualifiedName>();
            // Splits only on unescaped commas, so a comma inside an encoded name stays in its
            // item.
            var unparsedItems = StringUtilities.SplitOnUnescapedCharacter(',', serializedValue);
            foreach (var unparsedItem in unparsedItems)
            {
                // Each token is trimmed, so spacing around " = " does not matter.
                var tokens = unparsedItem.Split(new[] { EscapeString }, System.StringSplitOptions.None).Select(item => item.Trim()).ToArray();
                // An item is kept only if it splits into exactly two non-empty parts. Empty items,
                // items with no " = ", and items with extra " = " parts are skipped.
                if (tokens.Length == 2 && !string.IsNullOrEmpty(tokens[0]) && !string.IsNullOrEmpty(tokens[1]))
                {
                    // Add throws if a key appears twice, so a duplicate key fails the whole parse.
                    result.Add(ParseQualifiedName(tokens[0]), ParseQualifiedName(tokens[1]));
                }
            }

            return result.ToImmutable();
        }

        /// <summary>
        /// Parses a serialized string value to a QualifiedName.
        /// </summary>
        /// <remarks>In addition to the new serialized representation, this method can parse the old serialized
        /// representations for this dictionary. Old representations can include the escaped form of the key and
        /// value, or a version that was not escaped.</remarks>
        /// <param name="representation">The serialized value to be parsed.</param>
        /// <returns>The target QualifiedName. Cannot be null.</returns>
        private QualifiedName ParseQualifiedName(string representation)
        {
            // A name that does not parse as encoded is kept as one literal name. This lets old
            // unescaped values load.
            try
            {
                return QualifiedName.Parse(representation);
            }
            catch (InvalidQualifiedNameException)
            {
                return new QualifiedName(representation);
            }
        }
    }
}
