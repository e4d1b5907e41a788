using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.Comparison.CompareEngine.SourceModel;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.SourceModel
{
    /// <summary>
    /// Instances of the CompareTarget class are defintions (model elements) that 
    /// represent the project target (compare target).
    /// </summary>

    public class CompareTarget : Definition
    {
        /// <summary>
        /// Model definition kind for CompareTarget definitions.
        /// </summary>
        public static readonly BindingKeyword ModelDefinitionTypeKeyword =  new BindingKeyword(ModelDefinitionTypeString, CompareEngineNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// A locale independent name for CompareTarget definition
        /// </summary>
        public const string ModelDefinitionTypeString = "CompareTarget";
        /// <summary>
        /// The XML element name is the definition type string, so the element and the binding
        /// keyword share one name in the same namespace.
        /// </summary>
        const string ElementName = ModelDefinitionTypeString;

        /// <inheritdoc/>
        public override BindingKeyword ModelDefinitionType
        {
            get { return ModelDefinitionTypeKeyword; }
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, CompareEngineNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Factory method to create the CompareTarget.
        /// </summary>
        [XmlParserFactoryMethod(ModelDefinitionTypeString, CompareEngineNamespaceSchema.ParsableNamespaceName)]
        [ExportDefinitionFactory(ModelDefinitionTypeString, CompareEngineNamespaceSchema.ParsableNamespaceName)]
        public static Element Create(IElementCreateInfo elementCreateInfo)
        {
            // Both the XML parser and the definition factory create targets through this method,
            // so Init always runs before a target is handed out.
            var definition = new CompareTarget();
            definition.Init(elementCreateInfo);
            return definition;
        }
    }
    /// <summary>
    /// Implements the Targets Information service.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ITargetInfoService))]
    [BindsToKeyword(CompareTarget.ModelDefinitionTypeString, CompareEngineNamespaceSchema.ParsableNamespaceName)]
    public class CompareTargetTargetInfoServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService()
        {
            // Target information comes from the standard service. Nothing in it is specific to
            // compare targets.
            return new StandardTargetInfoService();
        }
    }
}
