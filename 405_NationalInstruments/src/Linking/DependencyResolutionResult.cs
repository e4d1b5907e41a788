namespace NationalInstruments.Linking
{
    /// <summary>
    /// Whether a target resolves a dependency.
    /// </summary>
    public enum DependencyResolutionResult
    {
        /// <summary>The target does not resolve the dependency.</summary>
        DependencyNotResolved,

        /// <summary>The target resolves the dependency.</summary>
        TargetResolvesDependency
    }
}
