namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Enumeration for defining the two base types of distributions.
    /// </summary>
    public enum DistributionContentType
    {
        /// <summary>
        /// The distribution contains source code (.gcomp{.g|.vi|.cpp|.fp}).
        /// </summary>
        Source,

        /// <summary>
        /// A distribution containing a specific platform.
        /// </summary>
        Binary,
    }
}
