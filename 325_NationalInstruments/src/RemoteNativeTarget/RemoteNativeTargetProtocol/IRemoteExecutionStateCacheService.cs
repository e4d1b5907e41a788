using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Service that caches the last known execution state of the remote application.
    /// </summary>
    internal interface IRemoteExecutionStateCacheService
    {
        /// <summary>
        /// The execution state last reported by the remote application, which may be older than the
        /// target's current state.
        /// </summary>
        ISimpleExecutionState LastKnownSimpleExecutionState { get; }
    }
}
