namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Which locks of the element hierarchy a transaction takes.
    /// </summary>
    public enum HierarchyLockingStrategy
    {
        /// <summary>The transaction locks its owner's hierarchy.</summary>
        LockHierarchy,

        /// <summary>The transaction locks only its owner.</summary>
        LockOwnerOnly
    }
}
