namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Written new (its callers are the project explorer's element helpers): transactions begun only where none is open.
    /// </summary>
    public static class TransactionManagerExtensions
    {
        /// <summary>
        /// Begins a transaction unless one is open already: the changes then join the open one.
        /// </summary>
        /// <param name="transactionManager">The transaction manager.</param>
        /// <param name="description">The description of the transaction.</param>
        /// <param name="purpose">Its purpose.</param>
        /// <returns>The transaction begun, which the caller commits, or null when the open one takes the changes.</returns>
        public static IActiveTransaction BeginTransactionIfNecessary(this ITransactionManager transactionManager, string description, TransactionPurpose purpose)
        {
            return transactionManager.IsTransacting ? null : transactionManager.BeginTransaction(description, purpose);
        }
    }
}
