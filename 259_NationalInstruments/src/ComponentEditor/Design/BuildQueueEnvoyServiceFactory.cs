/*
 * Factory that binds to envoys of the ProjectSettings model definition and creates a
 * BuildQueueEnvoyService for each through the composition host.
 */
using System.ComponentModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Envoys.Design;
using Project = NationalInstruments.SourceModel.Envoys.Project;

namespace NationalInstruments.ComponentEditor.Design
{
    [ExportEnvoyServiceFactory(typeof(EnvoyService))]
    [BindsToModelDefinitionType("ProjectSettings")]
    [ImmediateBind]
    public class BuildQueueEnvoyServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<BuildQueueEnvoyService>();
        }

        protected override bool VerifyBinding(Envoy envoy)
        {
            // The Project test runs first, so the base check is skipped for any envoy whose
            // manager is not a Project.
            return envoy.EnvoyManager is Project && base.VerifyBinding(envoy);
        }
    }
}
