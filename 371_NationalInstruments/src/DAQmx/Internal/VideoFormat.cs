namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies a video format.
    /// </summary>
    internal enum VideoFormat
    {
        /// <summary>
        /// The codes are consecutive. Zero is not a member.
        /// </summary>
        NTSC = 10483,
        PAL = 10484,
        SECAM = 10485
    }
}
