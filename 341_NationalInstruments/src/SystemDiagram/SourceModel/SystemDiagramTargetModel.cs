/*
 * Defines a definition model that is read from XML through a static factory and finds content by
 * forwarding to the project's system diagram definition. Create gets an instance from the host and
 * initializes it from the element info. FindContent picks a project, prefers the referencing
 * envoy's project when the model is rooted, then asks that project's system diagram definition for
 * the named content.
 */
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// NonShared creation makes MEF supply a new instance for each import rather than one shared
    /// object.
    /// </summary>
    [System.ComponentModel.Composition.Export(typeof(SystemDiagramTargetModel))]
    [Foundation.Preserve(AllMembers=true)]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    internal sealed class SystemDiagramTargetModel : Definition
    {
        /// <summary>
        /// The local XML element name.
        /// <seealso cref="XmlElementName"/>
        /// </summary>
        public const string ElementName = "SystemDiagramTarget";

        /// <summary>
        /// Paired with ElementName in both XmlElementName and the parser factory attribute, so the
        /// two must stay identical for saved elements to parse back.
        /// </summary>
        private const string SystemDiagramXmlNamespace = "http://www.vendor.example/SystemDesigner/SystemDiagram";

        /// <summary>
        /// Serves as both the factory export keyword and ModelDefinitionType.
        /// </summary>
        private const string BindingKeywordName = "NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramTargetModel";

        /// <summary>
        /// <see cref="IModel.XmlElementName"/>
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, SystemDiagramXmlNamespace);

        /// <summary>
        /// Constructor.
        /// </summary>
        public SystemDiagramTargetModel()
        {
        }

        /// <summary>
        /// Create the SystemDiagramTargetModel from source XML.
        /// </summary>
        /// <param name="elementCreateInfo"></param>
        /// <return>Instance of SystemDiagramTargetModel</return>
        [StaticBindingKeywords("SystemDiagramEnumerateTargetService")]
        [ExportDefinitionFactory(BindingKeywordName)]
        [XmlParserFactoryMethod(ElementName, SystemDiagramXmlNamespace)]
        public static SystemDiagramTargetModel Create(IElementCreateInfo elementCreateInfo)
        {
            var result = elementCreateInfo.Host.CreateInstance<SystemDiagramTargetModel>();
            // Initialization from the element info happens before the instance is returned.
            result.Initialize(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// <see cref="IDomainModel.ModelDefinitionType"/>
        /// </summary>
        public override BindingKeyword ModelDefinitionType { get; } = new BindingKeyword(BindingKeywordName, null);

        public override Content FindContent(string contentName)
        {
            // Yields null when the model is unrooted or has no referencing envoy, which triggers
            // the fallback below.
            var project = Rooted ? ReferencingEnvoy?.Project : null;
            project = project ?? Project.GetProject(this);
            var referencedSystemDiagramDefinition = project?.FindSystemDiagramDefinition();
            // Returns null when no project or system diagram definition is found.
            return referencedSystemDiagramDefinition?.FindContent(contentName);
        }
    }
}
