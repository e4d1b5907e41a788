namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Lists the types of lossless and lossy compression algorithms you can use.
    /// </summary>
    internal enum RawDataCompressionType
    {
        /// <summary>
        /// Specifies the property node cannot compress raw data.
        /// </summary>
        None = 10230,

        /// <summary>
        /// Specifies the property uses a lossless compression algorithm.
        /// </summary>
        LosslessPacking = 12555,

        /// <summary>
        /// Specifies a lossy compression algorithm that removes the least significant bits of the raw data.
        /// </summary>
        LossyLSBRemoval = 12556
    }
}
