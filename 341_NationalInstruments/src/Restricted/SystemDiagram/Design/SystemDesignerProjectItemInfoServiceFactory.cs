/*
 * Exports an envoy service factory for IProjectItemInfo, bound to the system diagram definition
 * type. Each CreateService call returns a new info service that differs from its base only in its
 * display name, which comes from localized strings.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Envoy service factory that creates <see cref="SystemDiagramProjectItemInfoService"/> objects
    /// for the SystemDesignerProcessModelService.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProjectItemInfo))]
    [BindsToModelDefinitionType("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
    [PartMetadata("ExportIdentifier", "{79A1B9F6-0139-4380-9763-8530E184B3F0}")]
    internal class SystemDesignerProjectItemInfoServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new SystemDesignerProjectItemInfoService();
        }

        /// <summary>
        /// The class is nested and private, so CreateService is the only way to obtain it. It
        /// overrides nothing but DisplayName.
        /// </summary>
        private class SystemDesignerProjectItemInfoService : SystemDiagramProjectItemInfoService
        {
            public override string DisplayName => LocalizedStrings.SystemDesignDocumentDisplayName;
        }
    }
}
