namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the data transfer width.
    /// </summary>
    internal enum TransferMode
    {
        /// <summary>
        /// The 32-bit mode has the lower code. The code value does not encode the width.
        /// </summary>
        TransferMode32Bit = 12557,
        TransferMode8Bit = 12558
    }
}
