namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies an action on a watchdog task.
    /// </summary>
    internal enum WatchdogTaskAction
    {
        /// <summary>
        /// Plain ordinals. Zero resets the timer.
        /// </summary>
        ResetTimer = 0,
        ClearExpiration = 1
    }
}
