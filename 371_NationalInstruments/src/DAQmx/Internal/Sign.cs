namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies a sign.
    /// </summary>
    internal enum Sign
    {
        /// <summary>
        /// Positive has the larger code. Do not compare members numerically to decide the sign.
        /// </summary>
        Positive = 10262,
        Negative = 10226
    }
}
