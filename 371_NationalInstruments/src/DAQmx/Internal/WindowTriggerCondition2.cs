namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the condition of a window trigger.
    /// </summary>
    internal enum WindowTriggerCondition2
    {
        /// <summary>
        /// These codes differ from those in WindowTriggerCondition1.
        /// </summary>
        InsideWindow = 10199,
        OutsideWindow = 10251
    }
}
