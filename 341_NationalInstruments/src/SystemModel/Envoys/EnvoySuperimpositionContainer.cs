using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Common;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Restricted.SystemModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Compiler;

namespace NationalInstruments.SystemModel.Envoys
{
    /// <summary>
    /// Contains a list of mappings from one content to another. These mappings are used to
    /// link static content to dynamic working copies for superimposing.
    /// </summary>
    internal sealed class EnvoySuperimpositionContainer : SuperimpositionContainer, IEnvoySuperimpositionContainer
    {
        #region Properties
        /// <summary>
        /// Keys are static content and values are their editable working copies. The map is exposed
        /// to callers only through the interface.
        /// </summary>
        private ContentDictionary<Content, Content> _contentMappings;

        /// <summary>
        /// Gets the content mappings dictionary.
        /// </summary>
        ContentDictionary<Content, Content> IEnvoySuperimpositionContainer.ContentMappings
        {
            get
            {
                return _contentMappings;
            }
        }

        /// <summary>
        /// The XML element name.
        /// </summary>
        public new const string ElementName = "EnvoySuperimpositionContainer";

        /// <summary>
        /// The name of the parse complete fixup of this container.
        /// </summary>
        public const string EnvoySuperimpositionContainerParseCompleteFixup = "EnvoyFacadeManagerParseCompleteFixup";

        /// <summary>
        /// Represents ProcessMapping.
        /// </summary>
        public static readonly PropertySymbol ProcessMappingPropertySymbol = ExposeStaticProperty(
            "ProcessMappings",
            (EnvoySuperimpositionContainer owner) => owner._contentMappings,
            (owner, value) => { owner._contentMappings = (ContentDictionary<Content, Content>)value; },
            PropertySerializers.NullSerializer);

        #endregion

        public EnvoySuperimpositionContainer()
        {
            // The dictionary is bound to this element under the mapping property symbol. It is
            // created in every constructor so that the mappings are never null, including for
            // parsed instances.
            _contentMappings = new ContentDictionary<Content, Content>(this, ProcessMappingPropertySymbol, true);
        }
        #region Element and export properties

        /// <summary>
        /// The XmlElementName.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.vendor.example/SystemDesigner/EnvoyManagement");

        #endregion

        /// <summary>
        /// Defines how this class is instantiated when the file is parsed.
        /// </summary>
        /// <param name="elementCreateInfo">The <see cref="IElementCreateInfo"/> is used to
        /// initialize the instance.</param>
        /// <returns>Returns the instance.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/SystemDesigner/EnvoyManagement")]
        public static EnvoySuperimpositionContainer Create(IElementCreateInfo elementCreateInfo)
        {
            var container = new EnvoySuperimpositionContainer();
            container.Initialize(elementCreateInfo);
            return container;
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <param name="info"> The information that is used to initialize this instance. </param>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            if (info.ForParse)
            {
                // The registered fixup does nothing. It exists so that its name can be ordered
                // against other fixups.
                info.FixupRegistrar.RegisterParseCompleteFixup(
                    this,
                    (element, services) => { },
                    EnvoySuperimpositionContainerParseCompleteFixup);
                // Declares an ordering between the embedded definition reference fixup and this
                // container's fixup, so that the embedded definition references are finished when
                // the container completes.
                info.FixupRegistrar.AddParseCompleteFixupOrder(
                    "EmbeddedDefinitionReferenceParseCompleteFixup",
                    EnvoySuperimpositionContainerParseCompleteFixup);
            }            
        }

        /// <summary>
        /// Creates envoys for project content.
        /// </summary>
        /// <param name="element">element used for finding proper model info.</param>
        /// <param name="elementServices">element service.</param>
        public override void CreateEnvoys(Element element, IElementServices elementServices)
        {
           ((this.Definition.FindSystemModelFacade<IFacade>() as IEnvoyFacade)).CreateEnvoys(element, elementServices);
        }
    }
}
