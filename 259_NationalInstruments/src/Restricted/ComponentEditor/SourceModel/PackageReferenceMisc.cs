using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;
using Envoys = NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.ComponentEditor.SourceModel
{
    // If these classes are moved they must be renamed and the export tag will need to be updated in the .csproj file and ComponentEditor.lvlib

    /// <summary>
    /// Envoy definition to be root for hierarchy ComponentDefinition and all of its envoys.
    /// </summary>
    internal sealed class ComponentDefinitionContentReferenceRoot : Definition
    {
        /// <summary>
        /// The element name and namespace form the persisted XML identity and the binding keyword,
        /// so changing either would break loading of saved files and the bindings.
        /// </summary>
        private const string ElementName = "ComponentDefinitionContentReferenceRoot";
        private const string ElementNamespace = "http://www.ni.com/GComponent.xsd";

        /// <inheritdoc/>
        public override XName XmlElementName => System.Xml.Linq.XName.Get(ElementName, ElementNamespace);

        /// <summary>
        /// Definition creation method for envoy hierarchy root: <see cref="Envoys.IEnvoyManager"/>.
        /// </summary>
        /// <param name="elementCreateInfo">See <see cref="NationalInstruments.SourceModel.ElementFactory.ElementCreationCallback"/>.</param>
        /// <returns>The created definition.</returns>
        [ExportDefinitionFactory(ElementName, ElementNamespace)]
        [StaticBindingKeywords(ElementName)]
        [XmlParserFactoryMethod(ElementName, ElementNamespace)]
        internal static Element Create(IElementCreateInfo elementCreateInfo)
        {
            // Init must follow construction; the constructor is private so that creation always
            // goes through this factory.
            ComponentDefinitionContentReferenceRoot definition = new ComponentDefinitionContentReferenceRoot();
            definition.Init(elementCreateInfo);
            return definition;
        }

        private ComponentDefinitionContentReferenceRoot()
        {
            // Don't add logic here. Use DefinitionBase.Init().
        }

        /// <summary>
        /// Gets the element's <see cref="NationalInstruments.Core.BindingKeyword"/> that is overriding the name.
        /// </summary>
        /// <remarks>
        /// This overides the name of this element, in contexts where a new name isn't necessary. By default, this will be the name of the element.
        /// This will not allow you to change the root definition prototype or let you extend this type of definition.
        /// </remarks>
        public override NationalInstruments.Core.BindingKeyword ModelDefinitionType => ModelDefinitionTypeKeyword;

        /// <summary>The <see cref="NationalInstruments.Core.BindingKeyword"/> for the <see cref="ComponentDefinitionContentReferenceRoot"/>.</summary>
        public static readonly NationalInstruments.Core.BindingKeyword ModelDefinitionTypeKeyword = new NationalInstruments.Core.BindingKeyword(ElementName, ElementNamespace);

        /// <summary>
        /// Whether specified envoy is rooted by component content.
        /// </summary>
        /// <param name="envoy">The envoy to check.</param>
        public static bool IsComponentContentReferenceRoot(Envoys.Envoy envoy)
        {
            // Matching is by model definition type keyword, not by CLR type, so envoys whose
            // definitions are not loaded are still recognized.
            return envoy.ModelDefinitionType == ModelDefinitionTypeKeyword;
        }
    }

    /// <summary>
    /// Envoy definition to be root for hierarchy ComponentDefinition and all of its envoys.
    /// </summary>
    internal sealed class ComponentDefinitionEnvoyHierarchyRoot : Definition
    {
        /// <summary>
        /// These constants serve as both the XML identity and the binding keyword, so they must
        /// stay stable for saved files.
        /// </summary>
        private const string ElementName = "ComponentDefinitionEnvoyHierarchyRoot";
        private const string ElementNamespace = "http://www.ni.com/GComponent.xsd";

        /// <inheritdoc/>
        public override XName XmlElementName => System.Xml.Linq.XName.Get(ElementName, ElementNamespace);

        /// <summary>
        /// Definition creation method for envoy hierarchy root: <see cref="Envoys.IEnvoyManager"/>.
        /// </summary>
        /// <param name="elementCreateInfo">See <see cref="NationalInstruments.SourceModel.ElementFactory.ElementCreationCallback"/>.</param>
        /// <returns>The created definition.</returns>
        [ExportDefinitionFactory(ElementName, ElementNamespace)]
        [StaticBindingKeywords(ElementName)]
        [XmlParserFactoryMethod(ElementName, ElementNamespace)]
        public static Element Create(IElementCreateInfo elementCreateInfo)
        {
            // This is the only creation path, exported for both definition factories and the XML
            // parser.
            ComponentDefinitionEnvoyHierarchyRoot definition = new ComponentDefinitionEnvoyHierarchyRoot();
            definition.Init(elementCreateInfo);
            return definition;
        }

        private ComponentDefinitionEnvoyHierarchyRoot()
        {
            // Don't add logic here. Use DefinitionBase.Init().
        }

        /// <summary>
        /// Gets the element's <see cref="NationalInstruments.Core.BindingKeyword"/> that is overriding the name.
        /// </summary>
        /// <remarks>
        /// This overides the name of this element, in contexts where a new name isn't necessary. By default, this will be the name of the element.
        /// This will not allow you to change the root definition prototype or let you extend this type of definition.
        /// </remarks>
        public override NationalInstruments.Core.BindingKeyword ModelDefinitionType => ModelDefinitionTypeKeyword;

        /// <summary>The <see cref="NationalInstruments.Core.BindingKeyword"/> for the <see cref="ComponentDefinitionEnvoyHierarchyRoot"/>.</summary>
        public static readonly NationalInstruments.Core.BindingKeyword ModelDefinitionTypeKeyword = new NationalInstruments.Core.BindingKeyword(ElementName, ElementNamespace);

        /// <summary>
        /// Whether specified envoy is rooted by component definition.
        /// </summary>
        /// <param name="envoy">The envoy to check.</param>
        public static bool IsComponentEnvoyHierarchyRoot(Envoys.Envoy envoy)
        {
            // Matching is by model definition type keyword, so it works without loading the
            // definition.
            return envoy.ModelDefinitionType == ModelDefinitionTypeKeyword;
        }
    }
}
