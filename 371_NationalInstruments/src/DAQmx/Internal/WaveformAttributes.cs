namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies which information a waveform holds.
    /// </summary>
    internal enum WaveformAttributes
    {
        /// <summary>
        /// SamplesOnly shares its code with MemorySizeUnits.SamplesPerChannel.
        /// </summary>
        SamplesOnly = 10287,
        SamplesAndTiming = 10140,
        SamplesTimingAndAttributes = 10141
    }
}
