namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the timing method.
    /// </summary>
    internal enum TimingMethod
    {
        /// <summary>
        /// These are driver codes with no numeric relation to each other.
        /// </summary>
        ClockEdge = 10115,
        PhaseShifting = 10259
    }
}
