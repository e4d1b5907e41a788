namespace NationalInstruments.Analysis.Internal
{
    /// <summary>
    /// Selects how pivoting results are reported; Vector and Matrix carry the same permutation in
    /// different forms.
    /// </summary>
    internal enum PivotType
    {
        /// <summary>
        /// Indicates no pivoting is to be done.
        /// </summary>
        None,

        /// <summary>
        /// Indicates the output is the permutations read from left to right.
        /// </summary>
        Vector,

        /// <summary>
        /// Indicates the output is one permutation per row of the permutation vector, but is stored as a permutation matrix.
        /// </summary>
        Matrix
    }
}
