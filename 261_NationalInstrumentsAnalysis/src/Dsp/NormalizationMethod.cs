namespace NationalInstruments.Analysis.Dsp
{
    /// <summary>
    /// Specifies how the result is normalized.
    /// </summary>
    public enum NormalizationMethod
    {
        /// <summary>
        /// No normalization.
        /// </summary>
        None = 0,

        /// <summary>
        /// Unbiased normalization.
        /// </summary>
        Unbiased = 1,

        /// <summary>
        /// Biased normalization.
        /// </summary>
        Biased = 2
    }
}
