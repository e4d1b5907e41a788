using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Definition object corresponding to the Native in-process desktop target element.
    /// </summary>
    /// 
    /// Note: This class is instantiated when the parsable element is parsed.
    ///         Environments get created "on demand" as part of this process. 
    public class NativeTargetDefinition : Definition
    {
        /// <summary>
        /// The local name of the Native in-process desktop target element
        /// </summary>
        public const string ModelDefinitionTypeLocalName = "InProcessNativeDesktopTarget";

        /// <summary>
        /// By US product policy, this value should be empty,
        /// since "EmbeddingServices" are self sufficient (contain all necessary information
        /// on their own).
        /// </summary>
        public const string ModelDefinitionTypeNamespaceName = "";

        /// <summary>
        /// A reference to the element name
        /// </summary>
        private const string ElementName = ModelDefinitionTypeLocalName;

        /// <summary>
        /// The binding keyword of this definition type.
        /// </summary>
        public static readonly BindingKeyword ModelDefinitionTypeKeyword = new BindingKeyword(
                                                                            ModelDefinitionTypeLocalName,
                                                                            ModelDefinitionTypeNamespaceName);


        /// <summary>
        /// The factory method used by our namespace schema to create this definition.
        /// </summary>
        /// <param name="elementCreateInfo">
        /// Source model-specific data used when creating this definition.
        /// </param>
        /// <returns>The created definition.</returns>
        [ExportDefinitionFactory(ElementName)]
        [StaticBindingKeywords("Native")]
        [XmlParserFactoryMethod(ElementName, NativeTargetDefinitionNamespaceSchema.ParsableNamespaceName)]
        public static Element CreateNativeTargetDefinition(IElementCreateInfo elementCreateInfo)
        {
            // This factory is reached through ElementName, which equals
            // ModelDefinitionTypeLocalName. The XML parser, the definition export and
            // XmlElementName all use it, so renaming that constant changes the element name read
            // from and written to files.
            NativeTargetDefinition definition = new NativeTargetDefinition();
            // The constructor takes no arguments. The element data from elementCreateInfo is
            // applied only here, so Initialize must run before the definition is returned.
            definition.Initialize(elementCreateInfo);
            // Returned as Element because the factory signature required by the export and parser
            // attributes uses that type.
            return definition;
        }

        /// <summary>
        /// Override shared codes definition export name, to avoid conflict with LinkObjectRef export name
        /// </summary>
        public override BindingKeyword ModelDefinitionType => ModelDefinitionTypeKeyword;

        /// <summary>
        /// Gets this linkable definition's XML element name.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, NativeTargetDefinitionNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Gets or sets the CompositionHost.  This is marked with the Import attribute,
        /// so that whichever single class implements it will have an instance set here.
        /// </summary>
        [Import]
        public override ICompositionHost Host { get; set; }
    }
}
