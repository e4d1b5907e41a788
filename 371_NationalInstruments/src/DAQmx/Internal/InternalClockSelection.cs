namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Selects a internal clock source.
    /// </summary>
    internal enum InternalClockSelection
    {
        /// <summary>
        /// Use the divide-down clock.
        /// </summary>
        DivideDown = 10156,

        /// <summary>
        /// Use the high resolution clock.
        /// </summary>
        HighResolution = 10195
    }
}
