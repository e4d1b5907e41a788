using System;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Written new (no part held it): reads and writes the data types the VI's serializers keep as text. A simple scalar is
    /// written as its inline name (357's <see cref="DataTypeSerializationDictionaryHelpers"/>), any other type whole in its
    /// XML form, as 405's data type serializer writes it.
    /// </summary>
    public static class DataTypeSerializationHelpers
    {
        /// <summary>Gets the type a type string names: an inline name, or a type in its XML form; unset for empty text.</summary>
        public static ValriTor ParseInlineTypeString(string typeString)
        {
            if (string.IsNullOrEmpty(typeString))
            {
                return ValriTor.Unset;
            }
            var type = DataTypeSerializationDictionaryHelpers.ParseInlineTypeString(typeString);
            return type.IsUnset() ? new ValriTorXmlParserBase(SolvaNia.Factory).ParseXmlType(typeString) : type;
        }

        /// <summary>Gets the type string of <paramref name="type"/>, which <see cref="ParseInlineTypeString"/> reads back.</summary>
        public static string GetTypeString(ValriTor type)
        {
            var inline = DataTypeSerializationDictionaryHelpers.GetInlineTypeString(type);
            if (inline != null || type.IsUnset())
            {
                return inline ?? string.Empty;
            }
            var xml = new System.Text.StringBuilder();
            using (var writer = System.Xml.XmlWriter.Create(xml, new System.Xml.XmlWriterSettings { OmitXmlDeclaration = true }))
            using (var generator = new ValriTorXmlGeneratorWalker(writer, type.Factory))
            {
                type.AcceptVisitor(generator);
            }
            return xml.ToString();
        }

        /// <summary>
        /// Parses <paramref name="typeString"/> and hands the type to <paramref name="setter"/> once the whole model is read
        /// (among the data type fixups); at once when the parse has no fixups.
        /// </summary>
        /// <returns>The type.</returns>
        public static ValriTor ParseTypeStringRunPostParseSetter(SerializablePropertySymbol symbol, IElementPropertyParser parser, string typeString, Action<ValriTor> setter)
        {
            var type = ParseInlineTypeString(typeString);
            if (parser.FixupRegistrar != null && parser.Owner != null)
            {
                parser.FixupRegistrar.RegisterPostParseFixup(parser.Owner, (element, services) => setter(type), DataTypeSerializer.DataTypeSerializerPostParseFixupName);
            }
            else
            {
                setter(type);
            }
            return type;
        }

        /// <summary>Parses <paramref name="typeString"/> and hands the type to <paramref name="setter"/>: the type is known as soon as it is read.</summary>
        public static void ParseTypeStringRunSetterWhenKnown(IElementPropertyParser parser, string typeString, Action<ValriTor> setter)
        {
            setter(ParseInlineTypeString(typeString));
        }
    }
}
