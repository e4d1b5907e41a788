namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the behavior when synchronization lock is lost.
    /// </summary>
    internal enum SyncUnlockBehavior
    {
        /// <summary>
        /// StopTaskAndError matches the OverflowBehavior code 15862. IgnoreLostSyncLock does not
        /// match OverflowBehavior's ignore code.
        /// </summary>
        StopTaskAndError = 15862,
        IgnoreLostSyncLock = 16129
    }
}
