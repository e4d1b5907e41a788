using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Represents a PaletteDefinition cache
    /// </summary>
    public class PaletteDefinitionCache : BasicModelCache
    {
        private const string ElementName = "PaletteDefinitionCache";

        private string _paletteIdentifier;

        /// <summary>
        /// Gets the xml element name, the name for the outer most element.
        /// </summary>
        /// <value>The name of the XML element.</value>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, Constants.Namespace); }
        }

        /// <summary>
        /// Method that supports the creation of an element from a serialized representation
        /// </summary>
        /// <param name="elementCreateInfo">Contains information about the element being created</param>
        /// <returns>The newly created element</returns>
        [XmlParserFactoryMethod(ElementName, Constants.Namespace)]
        public static PaletteDefinitionCache CreatePaletteDefinitionCache(IElementCreateInfo elementCreateInfo)
        {
            var instance = new PaletteDefinitionCache();
            instance.Init(elementCreateInfo);
            return instance;
        }

        /// <summary>
        /// Gets or sets the identifier of the cached palette.
        /// </summary>
        /// <value>The identifier of the cached palette.</value>
        public string PaletteIdentifier
        {
            get { return _paletteIdentifier; }
            set
            {
                // Unchanged values create no transaction item, so no empty undo entries are
                // recorded.
                if (_paletteIdentifier != value)
                {
                    // The undo handler sets the field directly and so skips enlisting a new
                    // transaction item.
                    TransactionRecruiter.EnlistPropertyItem(
                            this,
                            "PaletteIdentifier",
                            _paletteIdentifier,
                            value,
                            (n, _) => _paletteIdentifier = n,
                            TransactionHints.Semantic);
                    _paletteIdentifier = value;
                }
            }
        }

        /// <summary>
        /// The symbol for the <see cref="PaletteIdentifier"/> property
        /// </summary>
        static public readonly PropertySymbol PaletteIdentifierPropertySymbol =
            ExposeStaticProperty<PaletteDefinitionCache>("PaletteIdentifier",
                     obj => obj.PaletteIdentifier, (obj, value) => obj.PaletteIdentifier = (string)value,
                     PropertySerializers.StringSerializer, string.Empty);

        /// <summary>
        /// Gets the Recursion type for this BasicModelCache.
        /// </summary>
        public override RecursionSupport Recursion
        {
            get
            {
                // The palette cache may not refer back to itself.
                return RecursionSupport.DisallowsRecursion;
            }
        }

        /// <summary>
        /// Initializes the PaletteCache using the palette being cached
        /// </summary>
        /// <param name="model">Palette definition that is being cached.</param>
        protected internal override void InitializeFromModel(Element model)
        {
            // The model must be a PaletteDefinition, otherwise the cast throws.
            var definition = (PaletteDefinition)model;
            PaletteIdentifier = definition.PaletteBaseName;
            // Marked valid only after the identifier has been copied.
            IsValid = true;
        }
    }
}
