/*
 * Builds a RemoteNativeTargetDeployer from the platform dispatcher, protocol dispatcher, package
 * and deployer callbacks, and remote-target services it is given, with no logic beyond that one
 * call. The single static method passes every argument unchanged to the deployer's constructor.
 * Callers therefore rely on this factory's parameter order rather than the constructor's.
 */
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.NativeTarget;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution;
using NationalInstruments.RemoteNativeTarget.Compiler;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Static and internal, so it holds no state, and each call returns a new deployer instance.
    /// </summary>
    internal static class CreateRemoteNativeTargetDeployer
    {
        /// <summary>
        /// No argument is checked here, so a null passes straight through to the constructor.
        /// getBuiltPackage and getTargetDeployer are delegates that are handed over, not invoked,
        /// by this method.
        /// </summary>
        internal static RemoteNativeTargetDeployer CreateDeployer(PlatformDispatcher platformDispatcher,
                                                                  IProtocolDispatcher protocolDispatcher,
                                                                  GetBuiltPackage getBuiltPackage,
                                                                  GetTargetDeployer getTargetDeployer,
                                                                  ITargetCommunicationManager communicationManager,
                                                                  IRemoteErrorsService errorService,
                                                                  IUnresolveHandler unresolveHandler,
                                                                  IScheduledActivityManager activityManager,
                                                                  IRemoteTargetPackageManager targetPackageManager,
                                                                  RemoteTargetComponentDeployerHelper componentDeployerHelper,
                                                                  StateInfoHandler stateInfoHandler,
                                                                  IInteractiveSessionStateService sessionService)
        {
            // The constructor takes the arguments in a different order from this method's
            // signature: protocolDispatcher moves from second to fourth place, after the two
            // delegates. Reordering either list means matching the other by hand.
            return new RemoteNativeTargetDeployer(platformDispatcher,
                            getBuiltPackage,
                            getTargetDeployer,
                            protocolDispatcher,
                            communicationManager,
                            errorService,
                            unresolveHandler,
                            activityManager,
                            targetPackageManager,
                            componentDeployerHelper,
                            stateInfoHandler,
                            sessionService);
        }
    }
}
