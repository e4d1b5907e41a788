namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the type of sample timing.
    /// </summary>
    internal enum SampleTimingType
    {
        /// <summary>
        /// Declaration order does not match code order, and Handshake shares its code with
        /// TriggerUsage.Handshake. Look members up by name.
        /// </summary>
        SampleClock = 10388,
        BurstHandshake = 12548,
        Handshake = 10389,
        Implicit = 10451,
        OnDemand = 10390,
        ChangeDetection = 12504,
        PipelinedSampleClock = 14668
    }
}
