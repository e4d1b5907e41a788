namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A class to emulate the WiringBehavior throwing in asynchronous transactions
    /// continually.
    /// </summary>
    public class AsyncTransactionHelper : IAsyncTransactionCreator
    {
        /// <summary>
        /// Gets / Sets the <see cref="TransactionTransferPolicy" /> that will be applied when
        /// a new transaction is starting.
        /// </summary>
        public TransactionTransferPolicy TransferPolicy { get; set; }

        /// <summary>
        /// Transaction is being completed should result in <see cref="ITransaction.Abort" /> being called.
        /// </summary>
        /// <param name="cancel">Whether or not the transaction was canceled.</param>
        public void CompleteTransaction(bool cancel)
        {
            //Do nothing for the tests.  We don't care if these get aborted, because they are out of date.
        }

        /// <summary>
        /// A new transaction is about to start, Should we Abort?
        /// </summary>
        /// <param name="newTransaction">The other transaction.</param>
        public TransactionTransferPolicy NewTransactionStarting(IAsyncTransactionCreator newTransaction)
        {
            // Hands back whatever policy the test set, letting callers choose how a new
            // transaction treats this one.
            return TransferPolicy;
        }
    }
}
