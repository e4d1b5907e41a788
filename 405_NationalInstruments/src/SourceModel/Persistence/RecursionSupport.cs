namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Whether a model cache may hold itself.
    /// </summary>
    public enum RecursionSupport
    {
        /// <summary>The cache may contain itself.</summary>
        AllowsRecursion,

        /// <summary>The cache may not contain itself.</summary>
        DisallowsRecursion
    }
}
