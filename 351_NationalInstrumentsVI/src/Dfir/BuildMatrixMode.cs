namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Specifying how to build a matrix from the first two dimensions of a 3-D array.
    /// </summary>
    public enum BuildMatrixMode
    {
        /// <summary>Build by columns</summary>
        AppendByColumns,
        /// <summary>Build by rows</summary>
        AppendByRows,
        // named by 133's converters; numbers not in the tree
        concatRows,
        concatCols,
    }
}
