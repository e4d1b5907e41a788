/*
 * Exports the pull-sync service and conflict-handler interfaces for BuiltApplicationDebugTarget
 * envoys using the general RemoteNativeTargetPullSyncService, so this target shares that
 * implementation; each CreateService call builds a new instance.
 */
using NationalInstruments.Core;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    [ExportEnvoyServiceFactory(typeof(IRemoteNativeTargetPullSyncService))]
    [BindsToKeyword("BuiltApplicationDebugTarget", "NationalInstruments.RemoteNativeTarget.SourceModel")]
    [BindOnTargeted]
    [ProvidedInterface(typeof(IConflictHandler))]
    internal sealed class BuiltApplicationDebugTargetPullSyncServiceFactory : EnvoyServiceFactory
    {
        protected sealed override EnvoyService CreateService()
        {
            return new RemoteNativeTargetPullSyncService();
        }
    }
}
