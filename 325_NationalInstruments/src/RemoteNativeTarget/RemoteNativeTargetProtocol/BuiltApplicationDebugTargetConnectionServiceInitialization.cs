/*
 * Exports, for BuiltApplicationDebugTarget envoys, the factory providing the attach strategy
 * together with the interactive session state and connection interfaces; each CreateService call
 * returns a new BuiltApplicationDebugTargetConnectionService.
 */
using NationalInstruments.Core;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    [ExportEnvoyServiceFactory(typeof(IAttachStrategy))]
    [BindsToKeyword("BuiltApplicationDebugTarget", "NationalInstruments.RemoteNativeTarget.SourceModel")]
    [BindOnTargeted]
    [ProvidedInterface(typeof(IInteractiveSessionStateService))]
    [ProvidedInterface(typeof(IInteractiveSessionConnectionService))]
    public sealed class BuiltApplicationDebugTargetConnectionServiceInitialization : EnvoyServiceFactory
    {
        protected sealed override EnvoyService CreateService()
        {
            return new BuiltApplicationDebugTargetConnectionService();
        }
    }
}
