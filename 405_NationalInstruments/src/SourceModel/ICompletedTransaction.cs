namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A transaction as seen once it is committed or canceled.
    /// </summary>
    public interface ICompletedTransaction : ITransactionInfo
    {
        /// <summary>Gets the state the transaction ended in.</summary>
        /// <summary>Gets the result of its rules.</summary>
        TransactionResultStatus Status { get; }

        /// <summary>Gets a value indicating whether the transaction propagates to linked copies of its content.</summary>
        bool ShouldPropagate { get; }

        /// <summary>Gets whether the transaction can still be rolled back by <see cref="TransactionManagerExtensions.RevertCommittedNestedTransaction"/>:
        /// it was committed into a transaction that is still open (362's data grid reverts a resize step so).</summary>
        bool CanRevertCommittedNestedTransaction { get; }
    }
}
