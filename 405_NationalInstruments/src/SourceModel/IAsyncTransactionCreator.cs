namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Represents an object that creates a transaction which completes asynchronously.
    /// </summary>
    public interface IAsyncTransactionCreator
    {
        /// <summary>
        /// Completes the transaction.
        /// </summary>
        /// <param name="cancel">Whether the transaction should be canceled.</param>
        void CompleteTransaction(bool cancel);

        /// <summary>
        /// Called when a new transaction is starting.
        /// </summary>
        /// <param name="newTransaction">The creator of the new transaction.</param>
        /// <returns>The policy for transferring the transaction.</returns>
        TransactionTransferPolicy NewTransactionStarting(IAsyncTransactionCreator newTransaction);
    }
}
