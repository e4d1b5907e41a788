namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the type of sync pulse.
    /// </summary>
    internal enum SyncPulseType
    {
        /// <summary>
        /// DigitalEdge and Time reuse TriggerType codes. Onboard comes from a later range.
        /// </summary>
        Onboard = 16128,
        DigitalEdge = 10150,
        Time = 15996
    }
}
