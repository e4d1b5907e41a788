namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The owner of an interactive transaction (a drag, a resize), told when another transaction ends it.
    /// </summary>
    public interface IInteractiveTransactionOwner
    {
        /// <summary>Completes the interactive transaction.</summary>
        /// <param name="cancel">Whether it is canceled.</param>
        void CompleteInteractiveTransaction(bool cancel);
    }
}
