namespace NationalInstruments.Analysis.Dsp
{
    /// <summary>
    /// Specifies the algorithm for performing the chirp-Z transform.
    /// </summary>
    public enum ChirpZTransformAlgorithm
    {
        /// <summary>
        /// Computes the transform directly.
        /// </summary>
        Direct = 0,

        /// <summary>
        /// Computes the transform in the frequency domain.
        /// </summary>
        FrequencyDomain = 1
    }
}
