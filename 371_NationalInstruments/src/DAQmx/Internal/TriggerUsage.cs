namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies how a trigger is used.
    /// </summary>
    internal enum TriggerUsage
    {
        /// <summary>
        /// The trigger members match the corresponding Signal codes. Handshake matches
        /// SampleTimingType.Handshake.
        /// </summary>
        Advance = 12488,
        Pause = 12489,
        Reference = 12490,
        Start = 12491,
        Handshake = 10389,
        ArmStart = 14641
    }
}
