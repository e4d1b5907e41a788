namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the units of a memory size.
    /// </summary>
    internal enum MemorySizeUnits
    {
        /// <summary>
        /// The values are the numeric codes the acquisition driver expects, not ordinals, so
        /// casting an arbitrary integer gives no member. SamplesPerChannel shares its code with
        /// WaveformAttributes.SamplesOnly.
        /// </summary>
        Bytes = 10112,
        SamplesPerChannel = 10287
    }
}
