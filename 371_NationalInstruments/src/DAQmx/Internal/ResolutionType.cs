namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the resolution for a coordinate reference or resolution index.
    /// </summary>
    internal enum ResolutionType
    {
        /// <summary>
        /// Resolution expressed as an absolute value.
        /// </summary>
        Absolute = 10094,

        /// <summary>
        /// Resolution expressed in digits.
        /// </summary>
        Digits = 10154,

        /// <summary>
        /// Number of bits in the converter.
        /// </summary>
        Bits = 10109
    }
}
