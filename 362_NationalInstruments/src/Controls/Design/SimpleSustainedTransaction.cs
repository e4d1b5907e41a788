using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Written new (declared in no part; the graph commands attach one to a command parameter, 263's linear-algebra view models
    /// hold one a size box; both see it in NationalInstruments.Design): the transaction that the
    /// repeated edits of one box (a graph's plot area margins) share, so that they are undone as one step. The first edit
    /// begins an interactive transaction that this object owns; later edits find it still open and add to it; it is
    /// committed when another interactive transaction starts.
    /// </summary>
    public class SimpleSustainedTransaction : IInteractiveTransactionOwner
    {
        private readonly ITransactionManager _transactionManager;
        private readonly string _description;

        /// <summary>
        /// Initializes a new instance of the <see cref="SimpleSustainedTransaction"/> class.
        /// </summary>
        /// <param name="owner">The view model whose box is edited.</param>
        /// <param name="transactionManager">The transaction manager of the edited model.</param>
        /// <param name="description">The description of the transaction.</param>
        public SimpleSustainedTransaction(object owner, ITransactionManager transactionManager, string description)
        {
            Owner = owner;
            _transactionManager = transactionManager;
            _description = description;
        }

        /// <summary>Gets the view model whose box is edited.</summary>
        public object Owner { get; }

        /// <summary>
        /// Begins the shared transaction, unless it is still open from an earlier edit.
        /// </summary>
        public void BeginOrSustain()
        {
            if (_transactionManager.InteractiveTransactionOwner != this)
            {
                _transactionManager.BeginInteractiveTransaction(_description, this);
            }
        }

        /// <inheritdoc />
        public void CompleteTransaction(bool cancel)
        {
            _transactionManager.EndInteractiveTransaction(this, cancel);
        }

        /// <inheritdoc />
        public TransactionTransferPolicy NewTransactionStarting(IInteractiveTransactionOwner newTransaction)
        {
            // Another interactive edit ends this one: the shared transaction is committed first.
            return TransactionTransferPolicy.ImmediatelyTransfer;
        }
    }
}
