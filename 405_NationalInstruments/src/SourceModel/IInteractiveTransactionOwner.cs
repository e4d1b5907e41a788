namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The owner of an interactive transaction (a drag, a resize), asked what happens to it when another one starts and
    /// told when it ends.
    /// </summary>
    public interface IInteractiveTransactionOwner
    {
        /// <summary>Completes the interactive transaction.</summary>
        /// <param name="cancel">Whether it is canceled.</param>
        void CompleteTransaction(bool cancel);

        /// <summary>Tells the owner that another interactive transaction is starting.</summary>
        /// <param name="newTransaction">The owner of the new transaction.</param>
        /// <returns>What happens to this owner's open transaction.</returns>
        TransactionTransferPolicy NewTransactionStarting(IInteractiveTransactionOwner newTransaction);
    }
}
