/*
 * Registers an envoy service factory for IRemoteErrorsService, bound to the RemoteExecutionTarget
 * keyword, that creates ProtocolRemoteErrorsService instances through the host.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    [ExportEnvoyServiceFactory(typeof(IRemoteErrorsService))]
    [BindsToKeyword("RemoteExecutionTarget")]
    public sealed class ProtocolRemoteErrorsServiceInitialization : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<ProtocolRemoteErrorsService>();
        }
    }
}
