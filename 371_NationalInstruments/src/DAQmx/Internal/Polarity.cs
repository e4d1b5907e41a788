namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Determines the polarity of the analog input signal.
    /// </summary>
    internal enum Polarity
    {
        /// <summary>
        /// The signal is high when active.
        /// </summary>
        ActiveHigh = 10095,

        /// <summary>
        /// The signal is low when active.
        /// </summary>
        ActiveLow = 10096
    }
}
