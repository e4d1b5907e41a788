namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Why the exports of a dependency target changed.
    /// </summary>
    public enum ExportsChangeReason
    {
        /// <summary>A property of the target that it exports changed.</summary>
        PropertyChange,

        /// <summary>The target's envoy loaded its definition.</summary>
        EnvoyLoaded,

        /// <summary>A dependency resolved to the target.</summary>
        Resolve,

        /// <summary>A dependency stopped resolving to the target.</summary>
        Unresolve,

        /// <summary>The target was renamed.</summary>
        Rename,
        /// <summary>A file that belongs with the target (one its definition reads, such as an image) changed.</summary>
        RelatedFileChanged,
        /// <summary>The name a resource's observers use for <see cref="Resolve"/>: the target came to be.</summary>
        Created = Resolve,
        /// <summary>The name a resource's observers use for <see cref="Unresolve"/>: the target is gone.</summary>
        Deleted = Unresolve,
        // The names 390's component export caches test: an export updated, added or removed.
        Updated = PropertyChange,
        Added = Created,
        Removed = Deleted,
    }
}
