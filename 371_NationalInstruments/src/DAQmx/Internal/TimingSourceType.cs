namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the type of timing source.
    /// </summary>
    internal enum TimingSourceType
    {
        /// <summary>
        /// The codes run consecutively from 12532 to 12535.
        /// </summary>
        Frequency = 12532,
        DigitalChangeDetection = 12533,
        DigitalEdgeUsingCounter = 12534,
        SignalFromTask = 12535
    }
}
