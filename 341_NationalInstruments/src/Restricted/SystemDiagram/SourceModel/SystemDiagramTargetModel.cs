/*
 * Defines the system diagram target definition, read from and written to a SystemDiagramTarget
 * element in the SystemDiagram namespace. The host's CreateInstance builds each instance, and with
 * the NonShared policy every request gets a new one. Init then fills it from the parse info.
 * Content lookups are not answered by this definition itself but are forwarded to the project's
 * system diagram definition.
 */
using Foundation;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Habanero;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    [Preserve(AllMembers = true)]
    [Export(typeof(SystemDiagramTargetModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class SystemDiagramTargetModel : Definition
    {
        public const string ElementName = @"SystemDiagramTarget";

        public override XName XmlElementName =>
            XName.Get(ElementName, "http://www.ni.com/SystemDesigner/SystemDiagram");

        [ExportDefinitionFactory("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramTargetModel")]
        [EnableDefinitionLinking(false)]
        [StaticBindingKeywords("SystemDiagramEnumerateTargetService")]
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/SystemDesigner/SystemDiagram")]
        public static SystemDiagramTargetModel Create(IElementCreateInfo elementCreateInfo)
        {
            var systemDiagramTargetModel = elementCreateInfo.Host.CreateInstance<SystemDiagramTargetModel>();
            systemDiagramTargetModel.Init(elementCreateInfo);
            return systemDiagramTargetModel;
        }

        public override Content FindContent(string contentName)
        {
            // The referencing envoy's project is used only when this definition is rooted.
            // Otherwise the project is found from the definition itself. If no project or no
            // system diagram definition is found, the result is null rather than an exception.
            var project = (base.ReferencingEnvoy != null && base.Rooted)? base.ReferencingEnvoy.Project : null;
            project = project ?? Project.GetProject(this);
            var parent = (project != null) ? EnvoyManagementUtilities.FindSystemDiagramDefinition(project) : null;
            return parent?.FindContent(contentName);
        }
    }
}
