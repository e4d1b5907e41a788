namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the condition of a window trigger.
    /// </summary>
    internal enum WindowTriggerCondition1
    {
        /// <summary>
        /// These codes differ from those in WindowTriggerCondition2. The two enums cannot be cast
        /// into each other.
        /// </summary>
        EnteringWindow = 10163,
        LeavingWindow = 10208
    }
}
