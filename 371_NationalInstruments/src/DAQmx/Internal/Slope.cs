namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the slope of an edge.
    /// </summary>
    internal enum Slope
    {
        /// <summary>
        /// Rising has the larger code. Neither value is zero.
        /// </summary>
        Rising = 10280,
        Falling = 10171
    }
}
