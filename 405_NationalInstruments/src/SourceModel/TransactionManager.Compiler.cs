namespace NationalInstruments.SourceModel
{
    // The transaction states the compiler reads.
    public partial class TransactionManager
    {
        /// <inheritdoc />
        public bool IsTransactionStarted => IsTransacting;

        /// <inheritdoc />
        public bool InAtomicAction => _atomicActionDepth > 0;

        /// <inheritdoc />
        public bool InAtomicActionOrNotification => InAtomicAction || _notificationDepth > 0;

        // How deep the manager is in telling of transactions' changes (Notify).
        private int _notificationDepth;

        /// <summary>
        /// Gets false: a model of this framework is edited in one context only, so no linked context's changes are ever
        /// waiting for it.
        /// </summary>
        public bool RequiresUnappliedChangesFromLinkedManagers => false;

        /// <summary>
        /// Gets false: a model of this framework is edited in one context only, so it never holds changes for a linked
        /// context.
        /// </summary>
        public bool HasUnappliedChangesForLinkedManagers => false;

        /// <summary>
        /// Gets whether a reason is that of a transaction whose changes took effect (committed, undone or redone) rather
        /// than one that was canceled.
        /// </summary>
        /// <param name="reason">The reason.</param>
        /// <returns>Whether it is.</returns>
        public static bool IsSuccessfulReason(TransactionChangeReason reason)
        {
            return reason == TransactionChangeReason.Completed || reason == TransactionChangeReason.Undone || reason == TransactionChangeReason.Redone;
        }
    }
}
