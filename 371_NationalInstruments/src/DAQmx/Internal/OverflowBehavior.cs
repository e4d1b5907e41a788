namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the behavior when an overrun occurs.
    /// </summary>
    internal enum OverflowBehavior
    {
        /// <summary>
        /// StopTaskAndError uses the same code as SyncUnlockBehavior.StopTaskAndError. The two
        /// enums agree on that value.
        /// </summary>
        OverrunBehaviorStopTaskAndError = 15862,
        OverrunBehaviorIgnoreOverruns = 15863
    }
}
