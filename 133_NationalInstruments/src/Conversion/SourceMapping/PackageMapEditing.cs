namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// Describes whether an item in a package is ignorable, and why.
    /// </summary>
    public enum IgnorableReason
    {
        /// <summary>
        /// The item was marked as removed from the package.
        /// </summary>
        Removed = 0,
        
        /// <summary>
        /// The path is not a file, and thus we assumed they have no other resources in the package
        /// that should be ignored.
        /// </summary>
        NonFile,
        
        /// <summary>
        /// The path is a file but is marked as being private, and we assume API path banks never refer
        /// to it.
        /// </summary>
        Private
    }

    /// <summary>
    /// Describes any warnings of a mapping item in a mapped item.
    /// </summary>
    public enum MappingTargetWarning
    {
        /// <summary>
        /// There is no warning
        /// </summary>
        NoWarning = 0,
        
        /// <summary>
        /// The mapping item is still supported, but the user should migrate to a newer version.
        /// </summary>
        Deprecated,
        
        /// <summary>
        /// The mapping item provides strictly new features/behavior, and there is no deprecated version to migrate to.
        /// </summary>
        BehaviorChanged
    }

    /// <summary>
    /// The direction of a property item accessor, for admissible IO property. 
    /// </summary>
    public enum PropertyItemAccessorDirection
    {
        /// <summary>
        /// The getter accessor for an IO property.
        /// </summary>
        Getter = 0,
        /// <summary>
        /// The setter accessor for an IO property.
        /// </summary>
        Setter = 1
    }
}
