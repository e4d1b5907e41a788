namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part; 309's type definition helpers, 259, 351, 390 and 223 name its values): how a walk
    // or a read of a model locks it.

    /// <summary>
    /// The kinds of lock a read of a model takes.
    /// </summary>
    public enum ReadLockType
    {
        /// <summary>No lock is taken (the caller holds what it needs, or locks as it goes).</summary>
        NoLock,

        /// <summary>A read lock of the model's contents.</summary>
        ContentRead,

        /// <summary>A shared read lock.</summary>
        Shared,

        /// <summary>A read lock that may be upgraded to a write.</summary>
        Upgradeable,

        /// <summary>A lock for writing.</summary>
        Write,

        /// <summary>A read lock taken while transactions are pending.</summary>
        AllowPendingTransactions,
    }
}
