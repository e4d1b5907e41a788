using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// This represents a simple example XML element that talks to a Namespace it targets
    /// The current namespace just serializes the name and size of the element.
    /// In a future version of the namespace (which requires versioning the namespace), we can easily change how the facade is serialized
    /// or if a new type of facade is required we can easily migrate to that new facade since we are using the opaque namespace to save
    /// the information to disk.
    /// </summary>
    public class SystemDiagramFacadeElement : Element
    {
        #region Element Names

        /// <summary>
        /// Together with the schema namespace this forms the persisted XName, and the parser
        /// factory attribute on Create uses the same constant, so renaming it orphans existing
        /// saved files.
        /// </summary>
        private const string ElementName = "SystemDiagramFacadeElement";

        #endregion Element Names

        #region Properties

        //Backing store for the Size property
        private SMSize _size;

        //Backing store for the Components property
        private readonly OwnerComponentCollection _components;

        /// <inheritdoc />
        public override System.Collections.Generic.IEnumerable<Element> Components => _components;

        /// <summary>
        /// Gets the XName of the element to be persisted to disk
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, SystemDiagramNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Internal Facade property.
        /// </summary>
        internal SystemDiagramFacade Facade { get; set; }

        #endregion Properties

        /// <summary>
        /// Default constructor that is used by the parser
        /// </summary>
        private SystemDiagramFacadeElement()
        {
            // The component collection is created here so that both the parse path and the public
            // constructor get an owned collection before anything else touches Components.
            _components = new OwnerComponentCollection(this);
        }

        /// <summary>
        /// Creates an instance of the <see cref="SystemDiagramFacadeElement"/> with a non-default constructor.
        /// </summary>
        /// <param name="facade">Facade to use for instantiating the Name and Size properties</param>
        public SystemDiagramFacadeElement(SystemDiagramFacade facade)
            :this()
        {
            // Facade is set directly here; elements created by parsing get it only later, from the
            // parse-complete fixup that looks it up by Name.
            Facade = facade;
            Name = facade.Name;
            // Going through the Size setter enlists the change with the transaction, so creating
            // an element this way is undoable like any other size edit.
            Size = facade.InitialSize;
        }

        /// <summary>
        /// Factory method for create instances of the <see cref="SystemDiagramFacadeElement"/> class at parse.  Element parsers created automatically by the 
        /// infrastructure (as opposed to being explicitly written as these manual parsers) use factory methods rather than constructors.  The parser infrastructure 
        /// locates the factory method by the parser attribute.  For this reason, the name must be the same as the element name.  (Actually, the name can be any valid C# 
        /// identifier; but this is just asking for trouble.)  
        /// 
        /// Once an instance of this class is created from the factory method, the parser calls the Initialize method; the actual properties are initialized either with
        /// overriden Initialize method or implicitly by later parser actions.
        /// </summary>
        /// <param name="elementCreateInfo">Contains information necessary to do parsing.</param>
        /// <returns>New <see cref="SystemDiagramFacadeElement"/> instance.</returns>
        [XmlParserFactoryMethod(
            ElementName,
            SystemDiagramNamespaceSchema.ParsableNamespaceName)]
        public static SystemDiagramFacadeElement Create(IElementCreateInfo elementCreateInfo)
        {
            // Parsing uses the private constructor, so Facade, Name and Size stay unset until
            // Initialize and the later property parsing fill them.
            var fixture = new SystemDiagramFacadeElement();
            fixture.Initialize(elementCreateInfo);
            return fixture;
        }

        /// <summary>
        /// Override Initialize to register PostParse fixup to configure the true "Facade"
        /// </summary>
        /// <param name="info">Interface containing information used during element creation process</param>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            // The fixup runs only for parse, because Name is read from XML after Initialize
            // returns; resolving the facade here would see the default empty name.
            if (info.ForParse)
            {
                //Configure the Facade of a portal from the name of the namespace
                info.FixupRegistrar.RegisterParseCompleteFixup(this, (e, s)=>
                {
                    // The registrar passes the element back as a plain Element, so the type test
                    // guards the cast.
                    if (e is SystemDiagramFacadeElement facadeElement)
                    {
                        // Facade is derived from the saved name and is never persisted itself, so
                        // a name with no matching facade leaves Facade as whatever the lookup
                        // returns.
                        facadeElement.Facade = SystemHardwareConstants.GetViewFacadeFromName(facadeElement.Name);
                    }
                });
            }
        }

        /// <summary>
        /// Exposure to derived classes, but we must avoid InvalidCastException validation errors.
        /// </summary>
        /// <param name="element">Element to add</param>
        protected internal void AddComponent(Element element)
        {
            // This re-exposes the base AddComponent to derived classes without changing its
            // behaviour.
            base.AddComponent(element);
        }

        #region Symbol Definitions - Properties exposed to XML


        /// <summary>
        /// Name of the targeted namespace
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Exposes the Size field to the outside world.  Used for PropertyNodes that need to draw themselves and respond to boundschanged events.
        /// </summary>
        public SMSize Size
        {
            get => _size;
            set
            {
                // Equal values are skipped so that no empty transaction item is recorded.
                if (_size != value)
                {
                    // inform the transaction that a property is about to change
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        nameof(Size),
                        _size,
                        value,
                        (b, _) => { _size = b; },
                        TransactionHints.Visual);

                    // The field is assigned after enlisting so the transaction captures the old
                    // value as the undo state.
                    _size = value;
                }
            }
        }

        /// <summary>
        /// Describes whether or not the Size property should be serialized
        /// </summary>
        public static readonly PropertySymbol SizePropertySymbol = ExposeStaticProperty<SystemDiagramFacadeElement>(
            nameof(Size),
            obj => obj.Size,
            (obj, value) => obj.Size = (SMSize) value,
            PropertySerializers.SMSizeSerializer,
            new SMSize(0, 0));

        /// <summary>
        /// Describes whether or not the Name property should be serialized
        /// </summary>
        public static readonly PropertySymbol NamePropertySymbol = ExposeStaticProperty<SystemDiagramFacadeElement>(
            nameof(Name),
            obj => obj.Name,
            (obj, value) => obj.Name = (string)value,
            PropertySerializers.StringSerializer,
            string.Empty);
        
        #endregion Symbol Definitions - Properties exposed to XML
    }
}
