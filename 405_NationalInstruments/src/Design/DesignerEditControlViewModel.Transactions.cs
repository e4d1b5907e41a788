using NationalInstruments.SourceModel;

// Written new: the designer's transactions, from their users (the context palette windows begin and end the
// interactive transaction of a drop through the designer).
namespace NationalInstruments.Design
{
    public partial class DesignerEditControlViewModel
    {
        /// <summary>Gets the transaction manager of the definition the designer shows, or null before it shows one.</summary>
        public ITransactionManager TransactionManager => Definition?.TransactionManager;

        /// <summary>Begins an interactive transaction of the definition the designer shows (ended by its owner through
        /// <see cref="ITransactionManager.EndInteractiveTransaction"/>).</summary>
        /// <param name="description">The transaction's description.</param>
        /// <param name="owner">The owner, asked what to do when another interactive transaction starts.</param>
        /// <param name="kind">The kind of the operation.</param>
        /// <returns>The transaction, tagged with an <see cref="InteractiveOperationTag"/> of the kind.</returns>
        public IActiveTransaction BeginInteractiveTransaction(string description, IInteractiveTransactionOwner owner, InteractiveOperationKind kind)
        {
            var transaction = TransactionManager.BeginInteractiveTransaction(description, owner);
            transaction?.AddTag(new InteractiveOperationTag(kind));
            return transaction;
        }
    }
}
