using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

// Written new (no part declares it): the base of the qualified-name mutations of the namespace schemas (318, 309, 351,
// 259, 238), which bring names written by the older generation's QualifiedName (094) to this generation's (364).
namespace NationalInstruments.SourceModel.Mutation
{
    /// <summary>
    /// A forward mutation of the text of the qualified names of a file saved before the version: either one attribute
    /// of the elements of a name, or every qualified-name property (a property symbol of <see cref="QualifiedName"/>
    /// values or written by <see cref="PropertySerializers.QualifiedNameSerializer"/>) of the elements of a namespace,
    /// as the host's factories tell their types.
    /// </summary>
    public abstract class QualifiedNameMutation : ForwardMutation
    {
        private readonly HostElementTypes _elementTypes;
        private readonly string _namespaceName;
        private readonly XName _elementName;
        private readonly XName _attributeName;
        private readonly Dictionary<Type, XName[]> _attributesOfType = new Dictionary<Type, XName[]>();

        /// <summary>
        /// Initializes the mutation of every qualified-name property of the elements of a namespace.
        /// </summary>
        /// <param name="host">The host whose factories tell the elements' types.</param>
        /// <param name="version">The version the mutation brings a file to.</param>
        /// <param name="dateAdded">The date the mutation was added.</param>
        /// <param name="namespaceName">The namespace.</param>
        protected QualifiedNameMutation(ICompositionHost host, string version, DateTime dateAdded, string namespaceName)
            : base(version, dateAdded)
        {
            _elementTypes = new HostElementTypes(host);
            _namespaceName = namespaceName;
        }

        /// <summary>
        /// Initializes the mutation of one attribute of the elements of a name.
        /// </summary>
        /// <param name="version">The version the mutation brings a file to.</param>
        /// <param name="dateAdded">The date the mutation was added.</param>
        /// <param name="elementName">The elements.</param>
        /// <param name="attributeName">The attribute that holds a qualified name.</param>
        protected QualifiedNameMutation(string version, DateTime dateAdded, XName elementName, string attributeName)
            : base(version, dateAdded)
        {
            _elementName = elementName;
            _attributeName = attributeName;
        }

        /// <inheritdoc />
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            var result = false;
            foreach (var attribute in Find(rootElement).ToList())
            {
                var value = Rewrite(attribute.Value);
                if (value != attribute.Value)
                {
                    attribute.Value = value;
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Gives the new text of a qualified name.
        /// </summary>
        /// <param name="text">The text in the older file.</param>
        /// <returns>The text now.</returns>
        protected abstract string Rewrite(string text);

        private IEnumerable<XAttribute> Find(XElement rootElement)
        {
            if (_elementName != null)
            {
                return rootElement.DescendantsAndSelf(_elementName).Select(element => element.Attribute(_attributeName)).Where(attribute => attribute != null);
            }
            return rootElement.DescendantsAndSelf()
                .Where(element => element.Name.NamespaceName == _namespaceName)
                .SelectMany(element => AttributesOfType(_elementTypes.GetElementType(element.Name)).Select(element.Attribute))
                .Where(attribute => attribute != null);
        }

        private XName[] AttributesOfType(Type type)
        {
            if (type == null)
            {
                return new XName[0];
            }
            XName[] names;
            if (!_attributesOfType.TryGetValue(type, out names))
            {
                var symbols = new List<XName>();
                for (var current = type; current != null && current != typeof(object); current = current.BaseType)
                {
                    symbols.AddRange(current.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly)
                        .Where(field => typeof(PropertySymbol).IsAssignableFrom(field.FieldType))
                        .Select(field => field.GetValue(null) as SerializablePropertySymbol)
                        .Where(symbol => symbol != null && (symbol.ValueType == typeof(QualifiedName) || symbol.GetSerializer(type) == PropertySerializers.QualifiedNameSerializer))
                        .Select(symbol => symbol.FullyQualifiedName));
                }
                names = symbols.Distinct().ToArray();
                _attributesOfType[type] = names;
            }
            return names;
        }

        /// <summary>
        /// Splits a qualified name's text at each ':' that no '\' escapes.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="unescape">Whether the escapes are taken out of the identifiers (else they are kept as written).</param>
        /// <returns>The identifiers.</returns>
        protected internal static List<string> Split(string text, bool unescape)
        {
            var identifiers = new List<string>();
            var identifier = new StringBuilder();
            for (var i = 0; i < text.Length; i++)
            {
                if (text[i] == '\\' && i + 1 < text.Length)
                {
                    if (!unescape)
                    {
                        identifier.Append('\\');
                    }
                    identifier.Append(text[++i]);
                }
                else if (text[i] == ':')
                {
                    identifiers.Add(identifier.ToString());
                    identifier.Clear();
                }
                else
                {
                    identifier.Append(text[i]);
                }
            }
            identifiers.Add(identifier.ToString());
            return identifiers;
        }
    }
}
