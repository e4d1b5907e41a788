namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies an ACX resource type for pulse polarity.
    /// </summary>
    internal enum PulsePolarity
    {
        /// <summary>
        /// If the idle state of the pulse is low, the low state of the pulse 
        /// has a shorter duration than the high state. If the idle state of the pulse is high, 
        /// the low state of the pulse has a longer duration than the high state.
        /// </summary>
        High = 10194,

        /// <summary>
        /// If the idle state of the pulse is low, the high state of the 
        /// pulse has a longer duration than the low state. If the idle state of the pulse is high, 
        /// the high state of the pulse has a shorter duration than the low state.
        /// </summary>
        Low = 10218
    }
}
