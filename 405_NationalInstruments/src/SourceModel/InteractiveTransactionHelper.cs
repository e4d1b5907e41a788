namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A plain owner of an interactive transaction, for an editor that opens one for a drag
    /// (<see cref="ITransactionManager.BeginInteractiveTransaction"/>) and ends it itself when the drag ends
    /// (<see cref="ITransactionManager.EndInteractiveTransaction"/>). When another owner's interactive transaction
    /// starts, its <see cref="TransferPolicy"/> says what becomes of it (by default it is completed).
    /// </summary>
    public class InteractiveTransactionHelper : IInteractiveTransactionOwner
    {
        /// <summary>Gets or sets the policy applied when a new interactive transaction starts.</summary>
        public TransactionTransferPolicy TransferPolicy { get; set; }

        /// <inheritdoc />
        public void CompleteTransaction(bool cancel)
        {
        }

        /// <inheritdoc />
        public TransactionTransferPolicy NewTransactionStarting(IInteractiveTransactionOwner newTransaction)
        {
            return TransferPolicy;
        }
    }
}
