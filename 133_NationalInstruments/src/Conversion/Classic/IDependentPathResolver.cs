namespace NationalInstruments.Conversion.Classic
{
    /// <summary>
    /// Resolves dependent paths to absolute paths.
    /// </summary>
    public interface IDependentPathResolver
    {
        /// <summary>
        /// Resolves the specified relative path.
        /// </summary>
        LVPath ResolveRelativePath(RelativePath path);

        /// <summary>
        /// Resolves the specified pseudopath.
        /// </summary>
        LVPath ResolvePseudopath(Pseudopath path);
    }
}
