using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// A representation of an in-process Transaction that has yet to be committed.
    /// </summary>
    /// <remarks>
    /// Does not conform to all the semantics defined by ICompletedTransaction
    /// </remarks>
    public sealed class ActiveTransaction : IActiveTransaction
	{
        /// <summary>
        /// Set to null by Dispose, after which every member except Dispose and AsFormattedString
        /// would dereference null.
        /// </summary>
        private ITransaction _realTransaction;

		/// <summary>
		/// isInteractive is accepted but not stored or used.
		/// </summary>
		internal ActiveTransaction(ITransaction userTransaction, bool isInteractive)
		{
			_realTransaction = userTransaction;
		}

        /// <summary>
        /// Retrieves the root of the transaction hierarchy.
        /// </summary>
        internal ITransaction RealTransaction
        {
            get { return _realTransaction; }
        }

        /// <inheritdoc />
        public bool CanRevertCommittedNestedTransaction => _realTransaction.CanRevertCommittedNestedTransaction;

        /// <inheritdoc />
        public ICompletedTransaction Commit()
        {
            return _realTransaction.Commit();
        }

        /// <inheritdoc />
        public ICompletedTransaction CommitDelayed(bool delayNotifications)
        {
            return _realTransaction.CommitDelayed(delayNotifications);
        }

        /// <inheritdoc />
        public ICompletedTransaction CommitAndDiscardUnsafely()
        {
            return _realTransaction.CommitAndDiscardUnsafely();
        }

        /// <inheritdoc />
        public void Cancel()
        {
            _realTransaction.Cancel();
        }

        /// <inheritdoc />
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool")]
        public bool ShouldPropagate
        {
            get { return _realTransaction.ShouldPropagate; }
            set { _realTransaction.ShouldPropagate = value; }
        }

        /// <inheritdoc />
		public void Dispose()
		{
            // Cancel pending actions, and then release the underlying transaction.
            if (_realTransaction != null)
            {
                // A transaction still pending and not yet committing is cancelled; one in the
                // middle of committing is left to complete. Completed transactions are only
                // released.
                if (_realTransaction.State == TransactionState.Pending && _realTransaction.Process != TransactionProcess.Committing)
                {
                    _realTransaction.Cancel();
                }

				// Clearing the field makes a second Dispose call do nothing.
				_realTransaction = null;
			}
		}

        /// <inheritdoc />
        public string Description
        {
            get { return _realTransaction.Description; }
        }

        /// <inheritdoc />
        public IList<TransactionItem> Transactions
        {
            get { return _realTransaction.Transactions; }
        }

        /// <inheritdoc />
        public ITransactionInfo ParentTransaction
        {
            get { return _realTransaction.ParentTransaction; }
        }

        /// <inheritdoc />
        public TagCollection Tags
        {
            get { return _realTransaction.Tags; }
        }

        /// <inheritdoc />
        public void AddTag(ITag tag) => _realTransaction.AddTag(tag);

        /// <inheritdoc />
        public bool HasTag(string tagName) => _realTransaction.HasTag(tagName);

        /// <inheritdoc />
        public bool HasTag(System.Type tagType) => _realTransaction.HasTag(tagType);

        /// <inheritdoc />
        public TransactionPurpose Purpose
        {
            get{return _realTransaction.Purpose;}
        }

        /// <inheritdoc />
        public TransactionState State
        {
            get { return _realTransaction.State; }
        }

        /// <inheritdoc />
        public TransactionResultStatus Status
        {
            get { return _realTransaction.Status; }
        }

        /// <inheritdoc />
        public bool WillPropagate
        {
            // Reports the requested flag only, not whether propagation will actually happen.
            get { return ShouldPropagate; }
        }

		#region Private Helpers

        private string AsFormattedString
        {
            get
            {
                Transaction concreteTransaction = _realTransaction as Transaction;

                if (concreteTransaction != null)
                    return concreteTransaction.AsFormattedString;
                // A wrapped transaction that is not the concrete Transaction type gives this same
                // text, even when it has not been disposed.
                return "transaction has been disposed";
            }
        }
		#endregion
	}
}
