namespace NationalInstruments.Core
{
    /// <summary>
    /// Tracks information for the next waiter to be chosen for the lock.
    /// </summary>
    internal enum PrioritizedReaderWriterLockWaiterKind
    {
        /// <summary>
        /// No waiter is selected.
        /// </summary>
        None,
        /// <summary>
        /// Reader is selected.
        /// </summary>
        Reader,
        /// <summary>
        /// Upgradeable reader is selected.
        /// </summary>
        UpgradeableReader,
        /// <summary>
        /// Writer is selected.
        /// </summary>
        Writer,
    }
}
