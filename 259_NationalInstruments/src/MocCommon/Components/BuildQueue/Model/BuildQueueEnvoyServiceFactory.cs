/*
 * Creates the build queue envoy service and binds it only to ProjectSettings envoys whose envoy
 * manager is a Project.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    /// <summary>
    /// Factory for creating the BuildQueueEnvoyService.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(EnvoyService))]
    [BindsToModelDefinitionType("ProjectSettings")]
    [ImmediateBind]
    public class BuildQueueEnvoyServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new BuildQueueEnvoyService();
        }

        /// <inheritdoc />
        protected override bool VerifyBinding(Envoy envoy)
        {
            // Both conditions must hold, and an envoy whose manager is not a Project is rejected
            // before the base check runs.
            return (envoy.EnvoyManager is Project) && base.VerifyBinding(envoy);
        }
    }
}
