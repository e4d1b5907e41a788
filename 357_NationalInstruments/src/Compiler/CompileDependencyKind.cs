namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Indicates the kind of dependency between compile specifications.
    /// </summary>
    internal enum CompileDependencyKind
    {
        /// <summary>
        /// The dependency indicates a existence dependency-
        /// if the source compile specification is invalidated, it will be removed from the cache.
        /// (In other words, if the referred to item was deleted, we should remove the cache entry).
        /// </summary>
        Existence,

        /// <summary>
        /// The dependency indicates that the source compile specification has an interface dependency-
        /// if the target compile specification is invalidated, the source must be invalidated as well.
        /// </summary>
        Signature,

        /// <summary>
        /// The dependency indicates that the source compile specification has a implementation dependency-
        /// if the target compile specification is use-compiled, the result of this is stored with the source
        /// and if the result changes when compared to a new use-compile, the source must be invalided.
        /// (In other words, we only need to invalidate if the results of the use-compile are different, not
        /// just because we used-compiled the target compile specification.)
        /// </summary>
        Code,
    }
}
