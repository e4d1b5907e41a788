namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the starting point for a write.
    /// </summary>
    internal enum WriteRelativeTo
    {
        /// <summary>
        /// FirstSample matches ReadRelativeTo.FirstSample.
        /// </summary>
        FirstSample = 10424,
        CurrentWritePosition = 10430
    }
}
