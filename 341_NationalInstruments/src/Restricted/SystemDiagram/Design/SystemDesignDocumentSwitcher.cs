/*
 * Registers the system design document as a switchable document, reached through the project's
 * system diagram envoy.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;
using Project = NationalInstruments.SourceModel.Envoys.Project;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    [Export(typeof(DocumentSwitcher))]
    [PartMetadata("ExportIdentifier", "{495AA1A8-C920-40F8-ABA2-A59C0AEC3910}")]
    internal class SystemDesignDocumentSwitcher : DocumentSwitcher
    {
        public override BindingKeyword ModelDefinitionType => SystemDesignDefinition.ModelDefinitionTypeKeyword;

        public override string DisplayName => LocalizedStrings.SystemDesignSwitchableDocumentDisplayName;

        /// <summary>
        /// At 0.31, it sorts right after the system management switcher at 0.3, so next-document
        /// cycling between the two goes management, then design, then back.
        /// </summary>
        public override double Weight => 0.31;

        protected override Envoy GetEnvoy(Project project)
        {
            return EnvoyManagementUtilities.FindSystemDiagramEnvoy(project);
        }
    }
}
