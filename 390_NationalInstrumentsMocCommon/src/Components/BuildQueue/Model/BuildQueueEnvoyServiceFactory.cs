using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    /// <summary>
    /// Envoy service factory for the Build Queue
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(EnvoyService))]
    [BindsToModelDefinitionType("EnvoyManagerRootEnvoy")]
    [ImmediateBind]
    internal class BuildQueueEnvoyServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Create the Job Collection Envoy service
        /// </summary>
        /// <returns>new envoy service</returns>
        protected override EnvoyService CreateService() => new BuildQueueEnvoyService();

        /// <summary>
        /// Binds only when the envoy's manager is a Project.
        /// </summary>
        protected override bool VerifyBinding(Envoy envoy) => envoy.EnvoyManager is Project && base.VerifyBinding(envoy);
    }
}
