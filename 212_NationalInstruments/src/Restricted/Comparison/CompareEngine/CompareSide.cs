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
        Target,

        // The names the file headers, the panel decorator and the document manager give the sides: the first version,
        // shown on the left, is the source; the second the target.

        /// <summary>The first version (the source).</summary>
        VersionA = Source,

        /// <summary>The second version (the target).</summary>
        VersionB = Target,

        /// <summary>The left side (the source).</summary>
        LeftSide = Source
    }
}
