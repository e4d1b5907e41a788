/*
 * Exported as one shared DocumentSwitcher, this class pairs the system design model definition
 * keyword with a localized display name and a sort weight of 0.31. It finds the envoy to switch to
 * by asking EnvoyManagementUtilities for the project's system diagram envoy.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Provides access to the SystemDesignDefinition.
    /// </summary>
    [Export(typeof(DocumentSwitcher))]
    [PartMetadata("ExportIdentifier", "{495AA1A8-C920-40F8-ABA2-A59C0AEC3910}")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class SystemDesignDocumentSwitcher : DocumentSwitcher
    {
        /// <inheritdoc/>
        public override BindingKeyword ModelDefinitionType => SystemDesignDefinition.ModelDefinitionTypeKeyword;

        /// <inheritdoc/>
        public override string DisplayName => LocalizedStrings.SystemDesignSwitchableDocumentDisplayName;

        /// <summary>
        /// Place the SystemDesignDefinition after the SystemOverviewDefinition.
        /// </summary>
        public override double Weight => 0.31;

        /// <inheritdoc/>
        protected override Envoy GetEnvoy(Project project)
        {
            // The lookup goes through the project's system diagram envoy rather than a search by
            // the keyword above, and its result is returned as is.
            return EnvoyManagementUtilities.FindSystemDiagramEnvoy(project);
        }
    }
}
