using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.ProjectExplorer.SourceModel
{
    // Written new (206's cache exports its factory; 090 holds the older generation's ProjectDataManager): the
    // definition of the project's explorer envoy, under which the explorer keeps its own items (the project's
    // information icons).

    /// <summary>
    /// The definition of a project's explorer envoy (XML element ProjectExplorer): it holds nothing itself; the envoys
    /// of the explorer's own items stand under its envoy.
    /// </summary>
    public class ProjectDataManager : Definition
    {
        /// <summary>The model definition type of the explorer's definition.</summary>
        public const string ModelDefinitionTypeString = "NationalInstruments.ProjectExplorer.Modeling.ProjectDataManager";

        private const string ElementName = "ProjectExplorer";

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, PlatformFrameworkContract.NamespaceName);

        /// <inheritdoc />
        public override BindingKeyword ModelDefinitionType => (BindingKeyword)ModelDefinitionTypeString;

        /// <summary>Creates the explorer's definition.</summary>
        /// <param name="elementCreateInfo">How.</param>
        /// <returns>The definition.</returns>
        [ExportDefinitionFactory(ModelDefinitionTypeString)]
        [StaticBindingKeywords("ProjectDefaultCopyPasteServiceOptOut")]
        [XmlParserFactoryMethod(ElementName, PlatformFrameworkContract.NamespaceName)]
        public static Element CreateProjectDataManager(IElementCreateInfo elementCreateInfo)
        {
            var definition = new ProjectDataManager();
            definition.Init(elementCreateInfo);
            return definition;
        }
    }

    /// <summary>Finds a project's explorer envoy.</summary>
    public static class ProjectExplorerEnvoyExtensions
    {
        /// <summary>Gets the envoy of the project's explorer definition, or null when the project has none.</summary>
        /// <param name="project">The project.</param>
        /// <returns>The envoy.</returns>
        public static Envoy FindProjectExplorerEnvoy(this Project project)
        {
            return project?.Envoys.FirstOrDefault(envoy => envoy.ModelDefinitionType == (BindingKeyword)ProjectDataManager.ModelDefinitionTypeString);
        }
    }
}
