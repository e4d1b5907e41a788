using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The source model of a palette document: the palette's categories and leaves, in order, with the identifier of
    /// the palette it adds to. Its palette definition service turns it into that palette's elements.
    /// </summary>
    [ModelDefinitionType(ModelDefinitionTypeString)]
    public class PaletteDefinition : Definition
    {
        /// <summary>The model definition type of palette definitions.</summary>
        public const string ModelDefinitionTypeString = "NationalInstruments.SourceModel.PaletteDefinition";

        /// <summary>The symbol of <see cref="PaletteBaseName"/>.</summary>
        public static readonly PropertySymbol PaletteBaseNamePropertySymbol = ExposeStaticProperty<PaletteDefinition>(
            nameof(PaletteBaseName), d => d.PaletteBaseName, (d, v) => d.PaletteBaseName = (string)v, PropertySerializers.StringSerializer, null);

        /// <summary>The symbol of <see cref="BindingKeywords"/>.</summary>
        public static readonly PropertySymbol BindingKeywordsPropertySymbol = ExposeStaticProperty<PaletteDefinition>(
            nameof(BindingKeywords), d => d.BindingKeywords.Select(k => k.ToString()).ToList(),
            (d, v) => d.BindingKeywords = ((IEnumerable<string>)v).Select(k => new BindingKeyword(k)).ToList(),
            PropertySerializers.StringEnumerableSerializer, new string[0]);

        private OwnerComponentCollection _components;
        private string _paletteBaseName;
        private IEnumerable<BindingKeyword> _bindingKeywords = new BindingKeyword[0];

        /// <summary>Creates a palette definition (the parser's and the document's factory).</summary>
        [XmlParserFactoryMethod("PaletteDefinition", PlatformFrameworkNamespace.NamespaceName)]
        [ExportDefinitionFactory(ModelDefinitionTypeString)]
        [StaticBindingKeywords("ProjectItemInfoDefaultService")]
        public static Element Create(IElementCreateInfo elementCreateInfo)
        {
            var definition = new PaletteDefinition();
            definition.Initialize(elementCreateInfo);
            // A new palette file takes the palette identifier and binding keywords its creator handed over (PaletteCreateInfo).
            var paletteCreateInfo = elementCreateInfo.QueryService<PaletteCreateInfo>().FirstOrDefault()
                ?? elementCreateInfo.QueryService<Envoys.EnvoyCreateInfo>().FirstOrDefault()?.QueryService<PaletteCreateInfo>().FirstOrDefault();
            if (paletteCreateInfo != null)
            {
                definition._paletteBaseName = paletteCreateInfo.PaletteIdentifier;
                definition._bindingKeywords = paletteCreateInfo.BindingKeywords.ToList();
            }
            return definition;
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get("PaletteDefinition", PlatformFrameworkNamespace.NamespaceName);

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>Gets the top items of the palette, in order.</summary>
        public IEnumerable<PaletteContent> RootItems => Components.OfType<PaletteContent>();

        /// <summary>Gets or sets the identifier of the palette the definition adds to (e.g. "Diagram").</summary>
        public string PaletteBaseName
        {
            get
            {
                return _paletteBaseName;
            }

            set
            {
                if (_paletteBaseName != value)
                {
                    var oldValue = _paletteBaseName;
                    _paletteBaseName = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(PaletteBaseName), oldValue, value, (v, _) => _paletteBaseName = v);
                    RaisePropertyChanged(nameof(PaletteBaseName));
                }
            }
        }

        /// <summary>Gets or sets the keywords of the documents whose palettes the definition's palette joins.</summary>
        public IEnumerable<BindingKeyword> BindingKeywords
        {
            get
            {
                return _bindingKeywords;
            }

            set
            {
                var oldValue = _bindingKeywords;
                _bindingKeywords = (value ?? new BindingKeyword[0]).ToList();
                TransactionRecruiter.EnlistPropertyItem(this, nameof(BindingKeywords), oldValue, _bindingKeywords, (v, _) => _bindingKeywords = v);
                RaisePropertyChanged(nameof(BindingKeywords));
            }
        }

        /// <summary>Adds a top item at the end of the palette.</summary>
        /// <param name="child">The item.</param>
        public void AddChild(PaletteContent child)
        {
            AddComponent(child);
        }
    }
}
