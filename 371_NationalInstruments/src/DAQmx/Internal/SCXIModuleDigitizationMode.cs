namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the digitization mode of an SCXI module.
    /// </summary>
    internal enum SCXIModuleDigitizationMode
    {
        /// <summary>
        /// The codes are consecutive driver values. Zero is not a member.
        /// </summary>
        Cascade = 13599,
        Multiplexed = 13600,
        Parallel = 13601
    }
}
