namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    /// <summary>
    /// Specifies which input path of the NI 4472 to use.
    /// </summary>
    internal enum AnalogPath
    {
        /// <summary>
        /// Uses the AI+ and AI- terminals to acquire signals.
        /// </summary>
        Main = 11459,

        /// <summary>
        /// Uses the DIRECT IN+ and DIRECT IN- terminals to acquire signals.
        /// </summary>
        Direct = 11460,

        /// <summary>
        /// Applies a gain of 10 to the signal on the AI+ and AI- terminals.
        /// </summary>
        FixedLowGain = 11461,

        /// <summary>
        /// Applies a gain of 40 to the signal on the AI+ and AI- terminals.
        /// </summary>
        FixedHighGain = 11462
    }
}
