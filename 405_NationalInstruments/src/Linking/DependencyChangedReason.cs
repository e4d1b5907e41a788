namespace NationalInstruments.Linking
{
    /// <summary>
    /// Specifies the reason why the changed event is being raised.
    /// </summary>
    public enum DependencyChangedReason
    {
        /// <summary>
        /// The dependency is being added to the collection.
        /// </summary>
        Added,

        /// <summary>
        /// The dependency is being removed from the collection.
        /// </summary>
        Removed,

        /// <summary>
        /// The dependency is being resolved in the collection.
        /// </summary>
        Resolved,

        /// <summary>
        /// The dependency is being un-resolved in the collection.
        /// </summary>
        Unresolved,
    }
}
