/*
 * Registers the system management document as a switchable document, finding or creating its
 * system explorer envoy in the active project when switched to.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Project = NationalInstruments.SourceModel.Envoys.Project;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    [Export(typeof(DocumentSwitcher))]
    internal class SystemManagementDocumentSwitcher : DocumentSwitcher
    {
        public override BindingKeyword ModelDefinitionType => SystemManagementDefinition.ModelDefinitionTypeKeyword;
        public override string DisplayName => LocalizedStrings.SystemManagementSwitchableDocumentDisplayName;

        /// <summary>
        /// At 0.3, it sorts ahead of system design at 0.31 and of the 0.5 default.
        /// </summary>
        public override double Weight => 0.3;

        protected override Envoy GetEnvoy(Project project)
        {
            return SystemManagementDefinition.FindOrCreateSystemExplorer(project);
        }
    }
}
