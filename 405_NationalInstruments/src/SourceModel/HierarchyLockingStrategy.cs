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
        LockOwnerOnly,

        /// <summary>A plain value 133's converter gives its own transactions (the strategy is recorded, not acted on).</summary>
        Restricted
    }
}
