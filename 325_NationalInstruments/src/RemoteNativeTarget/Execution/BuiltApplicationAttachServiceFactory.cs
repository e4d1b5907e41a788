/*
 * Exposes a factory that the envoy framework uses to create the built-application attach service
 * for the envoy-manager root envoy; each CreateService call returns a fresh service.
 */
using NationalInstruments.MocCommon.Components.Execution;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.RemoteNativeTarget.Execution
{
    [ExportEnvoyServiceFactory(typeof(IBuiltApplicationAttachService))]
    [BindsToModelDefinitionType("EnvoyManagerRootEnvoy")]
    internal sealed class BuiltApplicationAttachServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new BuiltApplicationAttachService();
        }
    }
}
