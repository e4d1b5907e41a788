namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the type of transition when to sample new input data.
    /// </summary>
    internal enum SampleInputDataWhen
    {
        /// <summary>
        /// NI-DAQmx samples new data when the slave device asserts the Ready for Transfer line.
        /// </summary>
        HandshakeTriggerAsserts = 12552,

        /// <summary>
        /// NI-DAQmx samples new data when the slave device deasserts the Ready for Transfer line.
        /// </summary>
        HandshakeTriggerDeasserts = 12553
    }
}
