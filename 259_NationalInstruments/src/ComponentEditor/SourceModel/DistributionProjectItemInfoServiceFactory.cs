/*
 * Supplies the project item info service for envoys bound to the "DistributionDefinition" model
 * definition type, reusing the default source-file-reference implementation created through the
 * host.
 */
using NationalInstruments.ProjectExplorer;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    [ExportEnvoyServiceFactory(typeof(IProjectItemInfo))]
    [BindsToModelDefinitionType("DistributionDefinition")]
    public class DistributionProjectItemInfoServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<ProjectItemInfoSourceFileReferenceDefaultService>();
        }
    }
}
