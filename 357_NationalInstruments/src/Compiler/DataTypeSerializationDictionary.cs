using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.Composition;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// A table of the types a compile cache record persists (a signature's parameter types): each type gets an id the
    /// record stores in its place, and the table is written once as XML. Simple scalar types are not in the table:
    /// their id is their name (<see cref="DataTypeSerializationDictionaryHelpers"/>).
    /// </summary>
    public sealed class DataTypeSerializationDictionary
    {
        private const string RootElementName = "DataTypeSerializationDictionary";
        private const string TypeElementName = "Type";
        private const string IdAttributeName = "Id";
        private const string RootIdAttributeName = "Root";

        private readonly Dictionary<string, ValriTor> _typesById = new Dictionary<string, ValriTor>();
        private readonly Dictionary<ValriTor, string> _idsByType = new Dictionary<ValriTor, string>();

        /// <summary>Initializes an empty table whose types resolve through <paramref name="host"/>.</summary>
        /// <param name="host">The composition host of the project.</param>
        public DataTypeSerializationDictionary(ICompositionHost host)
        {
            Host = host;
        }

        /// <summary>Gets the composition host types resolve through.</summary>
        public ICompositionHost Host { get; }

        /// <summary>Gets the type of <paramref name="id"/>; unset for an id the table doesn't hold.</summary>
        /// <param name="id">The id.</param>
        /// <returns>The type.</returns>
        public ValriTor this[string id] => _typesById.TryGetValue(id, out var type) ? type : ValriTor.Unset;

        /// <summary>Adds <paramref name="type"/> to the table unless it holds it.</summary>
        /// <param name="type">The type.</param>
        /// <returns>The type's id in the table.</returns>
        public string GetOrAddType(ValriTor type)
        {
            if (!_idsByType.TryGetValue(type, out var id))
            {
                id = "T" + _typesById.Count.ToString(CultureInfo.InvariantCulture);
                _idsByType.Add(type, id);
                _typesById.Add(id, type);
            }
            return id;
        }

        /// <summary>Gets the id a record stores for <paramref name="type"/>: its name when it is a simple scalar, else its id in the table.</summary>
        /// <param name="type">The type.</param>
        /// <returns>The id.</returns>
        public string GetTypeString(ValriTor type)
        {
            return DataTypeSerializationDictionaryHelpers.GetInlineTypeString(type) ?? GetOrAddType(type);
        }

        /// <summary>Writes the table as XML.</summary>
        /// <returns>The XML.</returns>
        public string GenerateXmlString() => GenerateXmlString(null);

        /// <summary>Reads a table written by <see cref="GenerateXmlString()"/>.</summary>
        /// <param name="xml">The XML.</param>
        /// <param name="host">The composition host types resolve through.</param>
        /// <returns>The table.</returns>
        public static DataTypeSerializationDictionary ParseXmlStringAndGetDataTypeSerializationDictionary(string xml, ICompositionHost host)
        {
            var dictionary = new DataTypeSerializationDictionary(host);
            if (string.IsNullOrEmpty(xml))
            {
                return dictionary;
            }
            var parser = new ValriTorXmlParser(SolvaNia.Factory, host);
            foreach (var typeElement in XElement.Parse(xml).Elements(TypeElementName))
            {
                var type = parser.ParseXmlType(typeElement.Elements().First());
                var id = (string)typeElement.Attribute(IdAttributeName);
                dictionary._typesById[id] = type;
                dictionary._idsByType[type] = id;
            }
            return dictionary;
        }

        /// <summary>Writes <paramref name="type"/> alone as a table that names it as its root.</summary>
        /// <param name="type">The type.</param>
        /// <param name="host">The composition host.</param>
        /// <returns>The XML.</returns>
        public static string GenerateSingleType(ValriTor type, ICompositionHost host)
        {
            var dictionary = new DataTypeSerializationDictionary(host);
            return dictionary.GenerateXmlString(dictionary.GetOrAddType(type));
        }

        /// <summary>Reads the root type of a table written by <see cref="GenerateSingleType"/>.</summary>
        /// <param name="xml">The XML.</param>
        /// <param name="host">The composition host.</param>
        /// <returns>The type.</returns>
        public static ValriTor ParseSingleType(string xml, ICompositionHost host)
        {
            var rootId = (string)XElement.Parse(xml).Attribute(RootIdAttributeName);
            return ParseXmlStringAndGetDataTypeSerializationDictionary(xml, host)[rootId ?? "T0"];
        }

        private string GenerateXmlString(string rootId)
        {
            var root = new XElement(RootElementName);
            if (rootId != null)
            {
                root.SetAttributeValue(RootIdAttributeName, rootId);
            }
            foreach (var pair in _typesById)
            {
                var xml = new StringBuilder();
                using (var writer = XmlWriter.Create(xml, new XmlWriterSettings { OmitXmlDeclaration = true }))
                using (var generator = new ValriTorXmlGeneratorWalker(writer, pair.Value.Factory))
                {
                    pair.Value.AcceptVisitor(generator);
                }
                root.Add(new XElement(TypeElementName, new XAttribute(IdAttributeName, pair.Key), XElement.Parse(xml.ToString())));
            }
            return root.ToString(SaveOptions.DisableFormatting);
        }
    }

    /// <summary>
    /// The ids of the simple scalar types a <see cref="DataTypeSerializationDictionary"/> writes in place of an entry:
    /// their names.
    /// </summary>
    public static class DataTypeSerializationDictionaryHelpers
    {
        private static readonly Dictionary<string, ValriTor> _inlineTypes = new Dictionary<string, ValriTor>
        {
            { "Boolean", SolvaNia.Boolean },
            { "Int8", SolvaNia.Int8 },
            { "Int16", SolvaNia.Int16 },
            { "Int32", SolvaNia.Int32 },
            { "Int64", SolvaNia.Int64 },
            { "UInt8", SolvaNia.UInt8 },
            { "UInt16", SolvaNia.UInt16 },
            { "UInt32", SolvaNia.UInt32 },
            { "UInt64", SolvaNia.UInt64 },
            { "Single", SolvaNia.Single },
            { "Double", SolvaNia.Double },
            { "String", SolvaNia.String },
            { "Void", SolvaNia.Void },
        };

        /// <summary>Gets the type an inline id names; unset when the id is a table id.</summary>
        /// <param name="typeId">The id.</param>
        /// <returns>The type.</returns>
        public static ValriTor ParseInlineTypeString(string typeId)
        {
            return typeId != null && _inlineTypes.TryGetValue(typeId, out var type) ? type : ValriTor.Unset;
        }

        /// <summary>Gets the inline id of <paramref name="type"/>; null when it isn't a simple scalar.</summary>
        /// <param name="type">The type.</param>
        /// <returns>The id.</returns>
        public static string GetInlineTypeString(ValriTor type)
        {
            foreach (var pair in _inlineTypes)
            {
                if (pair.Value.Equals(type))
                {
                    return pair.Key;
                }
            }
            return null;
        }
    }
}
