namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the behavior of the Acquired Waveforms property.
    /// </summary>
    internal enum ReadBehavior
    {
        /// <summary>
        /// Read the oldest sample in your buffer where the Offset property specifies the 
        /// sample location in your buffer.
        /// </summary>
        ReadOldest = 12562,

        /// <summary>
        /// Read the most recent sample in your buffer where the Offset property specifies the 
        /// sample location in your buffer.
        /// </summary>
        ReadNewest = 12563
    }
}
