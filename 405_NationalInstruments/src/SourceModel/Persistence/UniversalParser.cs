using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Parses models from XML with the universal parsing algorithm: an element is made by the factory that the host
    /// exports for its XML name (<see cref="XmlParserFactoryMethodAttribute"/>), its attributes (and "p." property
    /// elements) are read by the serializers of its property symbols, and its child elements become its components.
    /// </summary>
    public sealed class UniversalParser : XmlModelParser, IQueryService
    {
        private readonly ICompositionHost _host;
        private readonly XmlReader _reader;
        private readonly ModelParserOptions _options;
        private readonly CreateInfo _createInfo;
        private readonly UniversalParsingAlgorithm _algorithm;
        private readonly HashSet<Element> _madeElements = new HashSet<Element>();

        /// <summary>
        /// Initializes a new parser of the content of a reader.
        /// </summary>
        /// <param name="host">The host whose factories make the elements.</param>
        /// <param name="reader">The reader.</param>
        /// <param name="options">How.</param>
        // A dynamic property no element type declares (341's system model contents' values): the symbol of the host's
        // exported symbol factories that serve its namespace.
        private SerializablePropertySymbol FindFactorySymbol(XName name)
        {
            return _host?.GetSharedExportedValues<ISymbolFactory>().Where(factory => factory.IsFactoryFor(name.Namespace))
                .Select(factory => factory.GetSymbol(name)).FirstOrDefault(symbol => symbol != null);
        }

        public UniversalParser(ICompositionHost host, XmlReader reader, ModelParserOptions options)
        {
            _host = host;
            _reader = reader;
            _options = options ?? new ModelParserOptions();
            _createInfo = new CreateInfo(this);
            var factory = new ParsableFactory(this);
            _algorithm = new UniversalParsingAlgorithm(factory, factory, factory, _createInfo);
        }

        /// <inheritdoc />
        public override XmlReader XmlReader => _propertyElement?.CreateReader() ?? _reader;

        private XElement _propertyElement;

        // The file the parse reads into (it records the unknown content met), or null.
        private SourceFileBase ParsedFile { get; set; }

        /// <summary>Gets how the parse is done.</summary>
        public ModelParserOptions Options => _options;

        /// <inheritdoc />
        public override ParseReason ParseReason => _options.ParseReason;

        /// <summary>
        /// Parses the element the reader stands on, as a component of an owner.
        /// </summary>
        /// <param name="owner">The owner (it is not given the element; the caller adds it).</param>
        /// <returns>The element read, or no element when its content was skipped.</returns>
        public ModelParserResult Parse(Element owner)
        {
            ParsedFile = owner as SourceFileBase ?? owner?.GetFirstAncestorOfType<SourceFileBase>();
            var result = new ModelParserResult();
            using (ParsedElementServices.Enter(owner, _madeElements))
            {
                result.RootElement = _algorithm.ParseDynamicElement(owner, _options.ThrowExceptionForUnknownContent) as Element;
            }
            return result;
        }

        /// <summary>
        /// Reads a whole model: the root element of a reader.
        /// </summary>
        /// <param name="host">The host whose factories make the elements.</param>
        /// <param name="reader">The reader.</param>
        /// <param name="options">How.</param>
        /// <returns>The root element.</returns>
        public static Element ParseRoot(ICompositionHost host, XmlReader reader, ModelParserOptions options)
        {
            reader.MoveToContent();
            var parser = new UniversalParser(host, reader, options);
            var gate = parser.GateFinishPreparations();
            var root = parser.Parse(null).RootElement;
            gate.UngatePreparations();
            return root;
        }

        /// <inheritdoc />
        public QueryResult<T> QueryService<T>() where T : class
        {
            // The parser is itself a service (the fixup registrar the elements' factories register with), before those
            // of its create info.
            var own = _createInfo.QueryService<T>();
            return this is T self ? new QueryResult<T>(new[] { self }.Concat(own).ToList()) : own;
        }

        private Func<IElementCreateInfo, Element> FindFactory(XName name)
        {
            var container = _host?.CompositionContainer;
            if (container == null)
            {
                return null;
            }
            var export = container.GetExports<Func<IElementCreateInfo, Element>, IDictionary<string, object>>(XmlParserFactoryMethodAttribute.XmlParserFactoryMethodContract)
                .FirstOrDefault(candidate =>
                    Envoys.EnvoyServiceFactories.MetadataStrings(candidate.Metadata, "XmlLocalName").Contains(name.LocalName)
                    && Envoys.EnvoyServiceFactories.MetadataStrings(candidate.Metadata, "XmlNamespace").Contains(name.NamespaceName));
            return export?.Value;
        }

        private sealed class ParsableFactory : IParsableFactory, IPropertyParserFactory, ISerializationManager
        {
            private readonly UniversalParser _parser;

            public ParsableFactory(UniversalParser parser)
            {
                _parser = parser;
            }

            public bool TryCreateParsableFromInfo(IParsableCreateInfo createInfo, out IParsable parsable, out bool parseProperties)
            {
                var reader = createInfo.XmlReader;
                parsable = CreateNewParsable(XName.Get(reader.LocalName, reader.NamespaceURI), createInfo.NewOwner as Element);
                parseProperties = parsable != null;
                return parsable != null;
            }

            public IParsable CreateNewParsable(XName parsableName)
            {
                return CreateNewParsable(parsableName, null);
            }

            // The factory is told the element the new one is parsed into (the algorithm's owner being parsed).
            private IParsable CreateNewParsable(XName parsableName, Element newOwner)
            {
                var factory = _parser.FindFactory(parsableName);
                var element = factory?.Invoke(new ElementCreateInfo(_parser._host, true, _parser._options, _parser) { NewOwner = newOwner });
                if (element != null)
                {
                    _parser._madeElements.Add(element);
                }
                return element;
            }

            public bool CanCreateParsable(XName parsableName)
            {
                return _parser.FindFactory(parsableName) != null;
            }

            public IPropertyParser CreatePropertyParser(IParsable propertyOwner, UniversalParsingAlgorithm algorithm, IEnumerable<SerializablePropertySymbol> symbols)
            {
                return new PropertyParser(_parser, (Element)propertyOwner, symbols.ToList());
            }

            public bool ParseProperty(IPropertyParser propertyParser, SerializablePropertySymbol symbol, IParsableErrorReporter errorReporter)
            {
                var parser = (PropertyParser)propertyParser;
                parser.ReadCurrent();
                var owner = parser.Owner;
                symbol = symbol ?? parser.Symbols.FirstOrDefault(s => s.FullyQualifiedName == parser.PropertyName)
                    ?? owner.GetSymbolForParsing(parser.PropertyName) as SerializablePropertySymbol
                    ?? _parser.FindFactorySymbol(parser.PropertyName);
                if (symbol == null)
                {
                    // A content's saved identifier (UniversalGenerator writes it), which references to it name.
                    if (owner is Content content && parser.PropertyName == XName.Get("Id") && ContentId.TryParse(parser.PropertyValue, out var identifier))
                    {
                        content.Identifier = identifier;
                        return parser.WasElement;
                    }
                    errorReporter.ReportUnknownProperty(owner, parser.PropertyName, parser.PropertyValue);
                    return parser.WasElement;
                }
                object value = null;
                var serializer = symbol.GetSerializer(owner);
                _parser._propertyElement = parser.Element;
                bool parsed;
                try
                {
                    parsed = serializer != null && serializer.TryParse(symbol, parser, out value);
                }
                finally
                {
                    _parser._propertyElement = null;
                }
                if (parsed)
                {
                    // A value the serializer reads later (in a post-parse fixup) comes back unset: nothing is set now.
                    if (value != DataValueSerializer.UnsetValue)
                    {
                        owner.TrySetValue(symbol, value);
                    }
                }
                else
                {
                    errorReporter.ReportUnrecognizedPropertyValue(owner, symbol, parser.PropertyValue);
                }
                return parser.WasElement;
            }
        }

        private sealed class PropertyParser : IElementPropertyParser
        {
            private readonly UniversalParser _parser;

            public PropertyParser(UniversalParser parser, Element owner, IReadOnlyList<SerializablePropertySymbol> symbols)
            {
                _parser = parser;
                Owner = owner;
                Symbols = symbols;
            }

            public IReadOnlyList<SerializablePropertySymbol> Symbols { get; }

            public ICompositionHost Host => _parser._host;

            public XName PropertyName { get; private set; }

            public string PropertyValue { get; private set; }

            public bool WasElement { get; private set; }

            /// <summary>Gets the "p." element read, when the property was an element.</summary>
            public XElement Element { get; private set; }

            public Element Owner { get; }

            IParsable IPropertyParser.Owner => Owner;

            public IParsableCreateInfo CreateInfo => _parser._createInfo;

            public XmlModelParser Parser => _parser;

            public ParseReason ParseReason => _parser._options.ParseReason;

            public IFixupRegistrar FixupRegistrar => _parser;

            public void RegisterPostParseFixup(Action<Element, IElementServices> fixup, string name)
            {
                _parser.RegisterPostParseFixup(Owner, fixup, name);
            }

            public void RegisterIdentifierFixup(IdContainer container)
            {
            }

            /// <summary>Reads the property the reader stands on: an attribute, or a "p." element (its text).</summary>
            public void ReadCurrent()
            {
                var reader = _parser._reader;
                if (reader.NodeType == XmlNodeType.Attribute)
                {
                    WasElement = false;
                    Element = null;
                    PropertyName = XName.Get(reader.LocalName, reader.NamespaceURI);
                    PropertyValue = reader.Value;
                    return;
                }
                WasElement = true;
                var localName = reader.LocalName.Substring(PropertySymbol.NestedXmlElementPrefix.Length);
                PropertyName = XName.Get(localName, string.Empty);
                var element = (XElement)XNode.ReadFrom(reader);
                Element = element;
                PropertyValue = element.HasElements ? string.Concat(element.Nodes()) : element.Value;
            }
        }

        private sealed class CreateInfo : IParsableCreateInfo, IParsableErrorReporter
        {
            private readonly UniversalParser _parser;
            private readonly List<object> _services = new List<object>();

            public CreateInfo(UniversalParser parser)
            {
                _parser = parser;
            }

            public ICompositionHost Host => _parser._host;

            public ParsableCreationReason CreationReason => ParsableCreationReason.ForParse;

            public bool ThrowExceptionForUnknownContent { get; set; }

            public XmlReader XmlReader => _parser._reader;

            public IParsable NewOwner { get; set; }

            public IParsableVersionInformation ParsableVersionInformation => null;

            public IParsableErrorReporter ErrorReporter => this;

            public void AttachService(object service)
            {
                _services.Add(service);
            }

            public bool RemoveService(object service) => _services.Remove(service);

            public int RemoveAll(Predicate<object> match) => _services.RemoveAll(match);

            public void SetService<T>(object service) where T : class
            {
                _services.RemoveAll(s => s is T);
                _services.Add(service);
            }

            public QueryResult<T> QueryService<T>() where T : class
            {
                return new QueryResult<T>(_services.OfType<T>().Cast<object>().ToList());
            }

            public void ReportUnrecognizedPropertyValue(IParsable parsable, SerializablePropertySymbol propertySymbol, string value)
            {
                if (ThrowExceptionForUnknownContent)
                {
                    throw new ModelParserException("The value \"" + value + "\" of " + propertySymbol.Name + " on " + parsable?.Name + " is not valid.");
                }
            }

            public void ReportUnknownProperty(IParsable parsable, XName propertyName, string value)
            {
                if (ThrowExceptionForUnknownContent)
                {
                    throw new ModelParserException("The property " + propertyName + " of " + parsable?.Name + " is not known.");
                }
            }

            public void ReportUnknownParsable(IParsable parent, XName parsableName, bool throwException)
            {
                _parser.ParsedFile?.GetOrCreateUnknownManager().Add(parsableName);
                if (throwException)
                {
                    throw new ModelParserException("The element " + parsableName + " is not known.");
                }
            }

            public void ReportUnknownParsable(IParsable parent, IUnknownParsableInfo unknownParsableInfo, bool throwException)
            {
                _parser.ParsedFile?.GetOrCreateUnknownManager().Add(unknownParsableInfo);
                if (throwException)
                {
                    throw new ModelParserException("An element of " + parent?.Name + " is not known.");
                }
            }
        }
    }
}
