/*
 * Registers, for BuiltApplicationDebugTarget envoys, the factory that supplies IConflictPresenter;
 * each CreateService call returns a new BuiltApplicationDebugTargetConflictPresenterService.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    [ExportEnvoyServiceFactory(typeof(IConflictPresenter))]
    [BindsToKeyword("BuiltApplicationDebugTarget", "NationalInstruments.RemoteNativeTarget.SourceModel")]
    [BindOnTargeted]
    internal sealed class BuiltApplicationDebugTargetConflictPresenterServiceFactory : EnvoyServiceFactory
    {
        protected sealed override EnvoyService CreateService()
        {
            return new BuiltApplicationDebugTargetConflictPresenterService();
        }
    }
}
