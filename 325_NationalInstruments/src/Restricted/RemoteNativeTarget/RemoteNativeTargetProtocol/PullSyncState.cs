namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Specifies the state of a pull sync operation.
    /// </summary>
    public enum PullSyncState
    {
        /// <summary>
        /// Invalid is the default value, meaning no pull sync has reported a state yet.
        /// </summary>
        Invalid,
        PullSyncStarted,
        PullSyncComplete,
        PullSyncCanceled,
        PullSyncFailed,
        PullSyncCanceledCantSyncBecauseConflictUnresolved
    }
}
