namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the behavior of logging.
    /// </summary>
    internal enum LoggingMode
    {
        /// <summary>
        /// Do not store samples on disk.
        /// </summary>
        Off = 10231,

        /// <summary>
        /// Store samples on disk. Do not keep samples in memory. Reading
        /// is not allowed in this mode.
        /// </summary>
        Log = 15844,

        /// <summary>
        /// Store samples on disk and keep samples in memory so you can read 
        /// them as with default logging. The memory buffer size can be 
        /// configured in advance by using the Buffer Size property.
        /// </summary>
        LogAndRead = 15842
    }
}
