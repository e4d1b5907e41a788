namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the state of a software level trigger.
    /// </summary>
    internal enum SoftwareLevelTriggerState
    {
        /// <summary>
        /// Assert is 1 and Deassert is 0, so a default-initialized field means the trigger is
        /// deasserted.
        /// </summary>
        Assert = 1,
        Deassert = 0
    }
}
