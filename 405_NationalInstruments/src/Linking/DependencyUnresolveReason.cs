namespace NationalInstruments.Linking
{
    /// <summary>
    /// Why a dependency stopped resolving to its target.
    /// </summary>
    public enum DependencyUnresolveReason
    {
        /// <summary>The target was removed.</summary>
        TargetRemoved,

        /// <summary>The target was renamed.</summary>
        TargetRenamed
    }
}
