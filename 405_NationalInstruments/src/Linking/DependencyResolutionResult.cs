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
        TargetResolvesDependency,
        // The names 259's component dependencies test: a weak dependency that resolved, and one not resolved.
        NotResolved = DependencyNotResolved,
        WeaklyResolved = TargetResolvesDependency,

        // The name 309's dependencies answer for a target they don't wait for: nothing is resolved by it.
        NoAction = DependencyNotResolved,
    }
}
