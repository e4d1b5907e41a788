namespace NationalInstruments.Analysis.Internal
{
    /// <summary>
    /// Selects how much an eigen decomposition returns; requesting vectors also costs their
    /// computation.
    /// </summary>
    internal enum EigenOutput
    {
        /// <summary>
        /// Only the eigenvalues are computed and returned.
        /// </summary>
        EigenValues,

        /// <summary>
        /// Both eigenvalues and corresponding eigenvectors are computed and returned.
        /// </summary>
        EigenValuesAndVectors
    }
}
