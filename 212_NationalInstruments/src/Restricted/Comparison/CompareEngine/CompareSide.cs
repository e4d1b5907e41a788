namespace NationalInstruments.Restricted.Comparison.CompareEngine
{
    /// <summary>
    /// The side of a comparison: the source (first) file or the target (second) file.
    /// </summary>
    public enum CompareSide
    {
        /// <summary>The source file.</summary>
        Source,

        /// <summary>The target file.</summary>
        Target
    }
}
