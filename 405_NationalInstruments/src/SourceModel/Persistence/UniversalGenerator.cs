using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Writes models as XML, the form <see cref="UniversalParser"/> reads: an element is written under its XML name,
    /// the properties it reports as set as attributes (through their serializers), and its components as child
    /// elements. In a source file each content element also carries its identifier ("Id", unless a property of its own
    /// takes the name), by which models that refer to it ("[UIModel]id") find it again when the file is read.
    /// </summary>
    public class UniversalGenerator : XmlModelGenerator
    {
        private const string SourceFileElementName = "SourceFile";

        private const string IdentifierAttributeName = "Id";

        private Dictionary<Content, XElement> _contentElements;

        /// <summary>
        /// Initializes a new generator.
        /// </summary>
        /// <param name="reason">Why the model is written.</param>
        public UniversalGenerator(GenerationReason reason = GenerationReason.Save)
        {
            Options = new ElementGenerationOptions(reason);
        }

        /// <summary>
        /// Initializes a new generator that writes with the given options.
        /// </summary>
        /// <param name="options">How the model is written.</param>
        public UniversalGenerator(ElementGenerationOptions options)
        {
            Options = options;
        }

        /// <inheritdoc />
        public override GenerationReason GenerationReason => Options?.GenerationReason ?? GenerationReason.Save;

        private XElement _currentElement;
        private XmlWriter _xmlWriter;

        /// <inheritdoc />
        /// <remarks>What is written becomes content of the element whose property is being written.</remarks>
        public override XmlWriter XmlWriter => _xmlWriter ?? (_xmlWriter = _currentElement?.CreateWriter());

        /// <summary>Gets why the model is written.</summary>
        public ElementGenerationOptions Options { get; }

        /// <inheritdoc />
        public override IEnumerable<object> Generate(Element model, PropertyContext propertyContext)
        {
            if (model == null || model.DoNotGenerateThisElement(Options))
            {
                return Enumerable.Empty<object>();
            }
            var element = new XElement(model.XmlElementName);
            if (_contentElements != null && model is Content content)
            {
                _contentElements[content] = element;
            }
            foreach (var property in model.PropertiesForGenerate(Options))
            {
                var substitution = propertyContext?.GetPropertySubstitution(model, property.Key.Name);
                if (substitution != null && substitution.DoNotGenerate)
                {
                    continue;
                }
                GenerateProperty(element, model, property.Key, substitution != null ? substitution.PropertyValue : property.Value, propertyContext);
            }
            // A proxy (341's Symbols of a placed item) also writes the properties of the object it stands for, which the
            // parser hands back to that object.
            if (model is IParsableProxy proxy && proxy.BackingObject is Element backing && backing != model)
            {
                foreach (var symbol in proxy.BackingObjectProperties)
                {
                    GenerateProperty(element, backing, symbol, backing.GetPropertyValue(symbol), null);
                }
            }
            foreach (var component in model.ComponentsForGenerate(Options))
            {
                element.Add(Generate(component, propertyContext));
            }
            return new object[] { element };
        }

        // Writes one property of an owner as an attribute of the element (or content, when its serializer writes some).
        private void GenerateProperty(XElement element, Element owner, PropertySymbol property, object value, PropertyContext propertyContext)
        {
            var symbol = property as SerializablePropertySymbol;
            var serializer = symbol?.GetSerializer(owner) as IElementPropertySerializer;
            if (serializer == null)
            {
                return;
            }
            var writer = new PropertyWriter(this, owner, propertyContext);
            _currentElement = element;
            try
            {
                serializer.Generate(symbol, writer, value);
            }
            finally
            {
                _xmlWriter?.Dispose();
                _xmlWriter = null;
                _currentElement = null;
            }
            if (writer.Value != null)
            {
                element.SetAttributeValue(symbol.FullyQualifiedName, writer.Value);
            }
        }

        /// <summary>
        /// Writes a source file: a SourceFile element of the platform framework namespace that holds its content.
        /// </summary>
        /// <param name="sourceFile">The file.</param>
        /// <returns>The XML.</returns>
        public XElement GenerateSourceFile(SourceFileBase sourceFile)
        {
            var root = new XElement(XName.Get(SourceFileElementName, Constants.Namespace));
            _contentElements = new Dictionary<Content, XElement>();
            try
            {
                foreach (var component in sourceFile.ComponentsForGenerate(Options))
                {
                    root.Add(Generate(component, null));
                }
                // The icons of call targets the content collected while it was written (see IconTable).
                if (IconTable.TryTakeIconTableToGenerate(Options, out var iconTable))
                {
                    root.Add(Generate(iconTable, null));
                }
                foreach (var pair in _contentElements.Where(pair => pair.Value.Attribute(IdentifierAttributeName) == null))
                {
                    pair.Value.SetAttributeValue(IdentifierAttributeName, pair.Key.Identifier.ToParsableString());
                }
            }
            finally
            {
                _contentElements = null;
            }
            return root;
        }

        /// <summary>
        /// Writes a source file to a stream.
        /// </summary>
        /// <param name="sourceFile">The file.</param>
        /// <param name="stream">The stream.</param>
        public void WriteSourceFile(SourceFileBase sourceFile, Stream stream)
        {
            new XDocument(new XDeclaration("1.0", "utf-8", null), GenerateSourceFile(sourceFile)).Save(stream);
        }

        /// <inheritdoc />
        protected override void GenerateDynamicElementAndChildComponents(Element element, PropertyContext propertyContext)
        {
            Generate(element, propertyContext);
        }

        private sealed class PropertyWriter : IElementPropertyGenerator, IPropertyContextHolder
        {
            public PropertyWriter(UniversalGenerator generator, Element owner, PropertyContext context)
            {
                Generator = generator;
                Owner = owner;
                Context = context;
            }

            public PropertyContext Context { get; }

            public string Value { get; private set; }

            public Element Owner { get; }

            IParsable IPropertyGenerator.Owner => Owner;

            public XmlModelGenerator Generator { get; }

            public GenerationReason GenerationReason => ((UniversalGenerator)Generator).Options.GenerationReason;

            public void WriteValue(string value)
            {
                Value = value;
            }
        }
    }
}
