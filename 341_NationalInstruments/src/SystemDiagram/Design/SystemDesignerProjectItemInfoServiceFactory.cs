/*
 * Registers an envoy service factory for the system diagram model definition type named in the
 * attribute. The service it creates gives the project item a localized display name and decides
 * whether the item is hidden from the application feature set.
 */
using System.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.PlatformFramework;
using NationalInstruments.Core;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Exports a SystemDesignerProjectItemInfo.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProjectItemInfo))]
    [BindsToModelDefinitionType("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
    [PartMetadata("ExportIdentifier", "{79A1B9F6-0139-4380-9763-8530E184B3F0}")]
    internal sealed class SystemDesignerProjectItemInfoServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            // Each call creates a new service instance.
            return new SystemDesignerProjectItemInfoService();
        }

        private sealed class SystemDesignerProjectItemInfoService : SystemDiagramProjectItemInfoService
        {
            public override string DisplayName => LocalizedStrings.SystemDesignDocumentDisplayName;

            public override bool Hidden
            {
                get
                {
                    // Only the first ISystemDesignerVisibility service is used; FirstOrDefault
                    // yields null when there is none.
                    var systemDesignerVisibility = Host.GetSharedExportedValue<IApplicationFeatureSet>().QueryService<ISystemDesignerVisibility>().FirstOrDefault();
                    // With no visibility service, the base Hidden value applies; otherwise the
                    // item is hidden exactly when ShowSystemDesigner is false.
                    return systemDesignerVisibility == null ? base.Hidden : !systemDesignerVisibility.ShowSystemDesigner;
                }
            }
        }
    }
}
