namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the timing response mode.
    /// </summary>
    internal enum TimingResponseMode
    {
        /// <summary>
        /// The codes are consecutive. Zero is not a member.
        /// </summary>
        SingleCycle = 14613,
        MultiCycle = 14614
    }
}
