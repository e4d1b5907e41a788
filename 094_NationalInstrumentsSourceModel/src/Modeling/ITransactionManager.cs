using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Manages transactions
	/// </summary>
	public interface ITransactionManager : System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// Gets or sets whether or not transactions will consider themselves dirty when committed
		/// when no dirty marker is added.
		/// </summary>
		bool DefaultDirtyState { get; set; }

		/// <summary>
		/// Gets a value indicating whether this instance has changes since last save.
		/// </summary>
		/// <value><c>true</c> if this instance is dirty; otherwise, <c>false</c>.</value>
		bool IsDirty { get; }
		
		/// <summary>
		/// Gets whether the last successful user transaction is a save marker.
		/// </summary>
		bool IsLastUserTransactionASaveMarker { get; }
		
		/// <summary>
		/// Gets a value indicating whether a transaction is started.  This checks both user and model transactions (including async and recruiter).
		/// </summary>
		/// <value><c>true</c> if a transaction has been started; otherwise, <c>false</c>.</value>
		bool IsTransactionStarted { get; }

		/// <summary>
		/// Gets a value indicating whether a transaction is running AND is mutating objects.  This excludes the transactions in which the
		/// TransactionManager wouldn't send log output so that the user doesn't see the same messages twice for processing done to properly
		/// rollback a previous transaction.  This checks only model (non-user/recruiter) transactions.
		/// </summary>
		/// <value><c>true</c> if the transaction running is currently mutating the current state of the model; otherwise, <c>false</c>.</value>
		bool IsTransacting { get; }
		
		/// <summary>
		/// Gets a value indicating whether the outer transaction is a user transaction (meaning, applied by a user).
		/// </summary>
		/// <value><c>true</c> if the outer transaction is a user transaction; otherwise, <c>false</c>.</value>
		bool IsOuterTransactionAUser { get; }
		
		/// <summary>
		/// Gets a value indicating whether there are changes (past) which may be undone.
		/// </summary>
		/// <value><c>true</c> if this instance has changes to be undone; otherwise, <c>false</c>.</value>
		bool HasUndoableTransactions { get; }

		/// <summary>
		/// Gets the number of user undoable transactions on stack.
		/// </summary>
		/// <value>The number of <see cref="CompletedTransaction"/>s on the undable transactions stack.</value>
		int UndoStackBounds { get; }		
		
		/// <summary>
		/// Gets a value indicating whether this instance has changes (in the future)
		/// which may be redone.
		/// </summary>
		/// <value><c>true</c> if this instance has changes to be redone; otherwise, <c>false</c>.</value>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Redoable", Justification = "TODO")]
		bool HasRedoableTransactions {get;}

		/// <summary>
		/// Gets or sets whether to discard all undo/redo transactions when the next transaction is committed
		/// </summary>
		/// <remarks>Automatically resets to false after use.</remarks>
		bool DiscardTransactionsOnCommit { get; set; }

		/// <summary>
		/// Indicates what, if any, items are contained in this transaction
		/// </summary>
		/// <value>The contained items category.</value>
		ContainedItemCategory ActiveTransactionContainedItems { get; }

		/// <summary>
		/// Sets the current active transactions contained items category
		/// </summary>
		/// <param name="category">The category.</param>
		void SetActiveTransactionContainedItems(ContainedItemCategory category);
		
		/// <summary>
		/// Gets the currently running transaction.
		/// </summary>
		/// <value>The currently running transaction.</value>
		Transaction ActiveCompositeTransaction { get; }
		
		/// <summary>
		/// Gets the currently running asynchronous transaction owner.
		/// </summary>
		/// <value>The currently running asynchronous transaction owner.</value>
		IAsyncTransactionCreator ActiveTransactionOwner { get; }

		/// <summary>
		/// Called after a transaction has started.  This is how other areas of the framework determine
		/// when a transaction is beginning.
		/// </summary>
		event EventHandler<TransactionEventArgs> TransactionStarted;

		/// <summary>
		/// Called after a transaction has been committed.  This is how other areas of the framework determine
		/// when a whole transaction has been committed.
		/// </summary>
		event EventHandler<TransactionEventArgs> TransactionCommitted;
		
		/// <summary>
		/// Called after a transaction has changed state.
		/// </summary>
		event EventHandler<TransactionEventArgs> TransactionStateChanged;

		/// <summary>
		/// Called after a transaction has ended, in contrast to Committed this will happen no matter what the result is from the transaction.
		/// </summary>
		event EventHandler<TransactionEventArgs> TransactionEnded;

		/// <summary>
		/// Called when an outermost transaction is about to end. This is how a view or other transaction participant determines
		/// when the framework is about to end the last transaction in its current stack of transactions.
		/// 
		/// Important: Participants should not call ApplyChanges or End any transactions in response to this event.  
		/// </summary>
		event EventHandler<TransactionEventArgs> OutermostTransactionEnding;
		
		/// <summary>
		/// Called after a transaction has been resumed/resuscitated via undo/redo.
		/// </summary>
		event EventHandler<EventArgs> BindModelElements;
		
		/// <summary>
		/// Determines if a transaction may begin given the current state.  If not the returned
		/// enum indicates why.  Call this before beginning a transaction to ensure you can.
		/// </summary>
		BeginTransactionState ShouldBeginTransaction();

		/// <summary>
		/// Begins the transaction.
		/// </summary>
		/// <param name="description">The description.</param>
		/// <param name="transactionType">Type of the transaction.</param>
		/// <returns>A transaction context in which to perform operations</returns>
		/// <exception cref="TransactionManagerException">Cannot begin a transaction if currently transacting.
		/// 	BeginTransaction may not be called outside of a UIMessageLoop instance.
		/// 	An asynchronous transaction is already in progress</exception>
		IActiveTransaction BeginTransaction(string description, TransactionPurpose transactionType);

		/// <summary>
		/// Returns an atomic action which, when disposed, asserts that all transactions are complete.
		/// </summary>
		IDisposable BeginAtomicAction();

		/// <summary>
		/// Begins an asynchronous transaction owned by the given object.
		/// </summary>
		/// <param name="description">The description.</param>
		/// <param name="forWho">Who is requesting the async transaction.</param>
		/// <returns>A context capable of mutating the model in which changes may
		/// be logically hung off the <see cref="Transaction.AsyncOwner"/> object.</returns>
		/// <exception cref="TransactionManagerException">Transactions may not be nested.
		/// A synchronous transaction is already in progress.</exception>
		IActiveTransaction BeginAsyncTransaction(string description, IAsyncTransactionCreator forWho);

		/// <summary>
		/// Cancels all async transactions.
		/// </summary>
		void CancelAsyncTransactions();

		/// <summary>
		/// Commits all async transactions.
		/// </summary>
		void CommitAsyncTransactions();

		/// <summary>
		/// Ends the asynchronous transaction owned by the given object.
		/// </summary>
		/// <param name="owner">The owner requesting <see cref="BeginAsyncTransaction"/></param>
		/// <param name="cancel">True if the transaction is to be canceled, otherwise false.</param>
		/// <returns>The result of the committed transaction, or null if it was canceled.</returns>
		/// <exception cref="TransactionManagerException">If this manager was not in a transaction.
		/// If the most nested transaction was not owned by the given object.</exception>
		ICompletedTransaction EndAsyncTransaction(IAsyncTransactionCreator owner, bool cancel);
		
		/// <summary>
		/// Rollsback the last committed transaction.
		/// </summary>
		/// <returns>The rolled back transaction, null if none to rollback.</returns>
		ICompletedTransaction RollbackLastCommittedTransaction();

		/// <summary>
		/// Recommits the last rolled back transaction on the stack
		/// </summary>
		/// <returns>The transaction recommitted, null if none to recommit.</returns>
		ICompletedTransaction RecommitLastRolledBackTransaction();
		
		/// <summary>
		/// Rolls back the last committed transaction with a user <see cref="CompletedTransaction.Purpose"/>.
		/// This operation forces any transactions that were not user's just previous to the
		/// rollback to also be rolled back.  This is typically called when someone wants/needs to
		/// restore to a previous user state.
		/// </summary>
		ICompletedTransaction RollbackLastCommittedUserTransaction();
		
		/// <summary>
		/// Discards all transactions.
		/// </summary>
		void DiscardAllTransactions();

		/// <summary>
		///  Discard all the transactions in the undable stack through the given <see cref="CompletedTransaction"/>.
		/// </summary>
		/// <param name="completedTransaction">The <see cref="CompletedTransaction"/> to discard through.</param>
		void DiscardCommittedTransactionsThroughTransaction(ICompletedTransaction completedTransaction);

		/// <summary>
		/// Discard all the transactions in the redoable stack through the given <see cref="CompletedTransaction"/>.
		/// </summary>
		/// <param name="completedTransaction">The <see cref="CompletedTransaction"/> to discard through.</param>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Rolledback", Justification = "TODO")]
		void DiscardRolledbackTransactionsThroughTransaction(ICompletedTransaction completedTransaction);

		/// <summary>
		/// Discards the last committed transaction from the undo stack without providing the ability to redo it back later.
		/// Use this method only if you know the last committed transaction was a user transaction.
		/// </summary>
		void DiscardUnsafelyLastCommittedUserTransaction();

		/// <summary>
		/// Recommit transactions up to the given <see cref="CompletedTransaction"/>.
		/// </summary>
		/// <param name="completedTransaction">The <see cref="CompletedTransaction"/> to recommit through.</param>
		void RecommitThroughTransaction(ICompletedTransaction completedTransaction);

		/// <summary>
		/// Rollback transactions up to the given <see cref="CompletedTransaction"/>.
		/// </summary>
		/// <param name="completedTransaction">The <see cref="CompletedTransaction"/> to rollback through.</param>
		void RollbackThroughTransaction(ICompletedTransaction completedTransaction);

		/// <summary>
		/// Determines whether the next transaction to be rolled back will force other transactions to also
		/// rollback because a user transaction lies somewhere above it.
		/// </summary>
		bool WillLastTransactionRollbackForceOtherRollbacks();
		
		/// <summary>
		/// Marks the last user transaction as being a save marker (so it will mean something after a save/load).
		/// If a user transaction doesn't currently exist, when the next user transaction participates, it will
		/// be created.  Call this method after saving.
		/// </summary>
		void SetLastUserTransactionAsSaveMarker();

		/// <summary>
		/// Acquires the background read lock.
		/// </summary>
		void AcquireBackgroundReadLock();

		/// <summary>
		/// Releases the background read lock.
		/// </summary>
		void ReleaseBackgroundReadLock();
		
		/// <summary>
		/// Attaches the give delegate so it is run after a transaction (places it into a queue if the dispatcher is running, otherwise runs it
		/// immediately).
		/// 
		/// If RegisteringObject does not implement <see cref="IWeakSubscribable"/>, caller must call
		/// RemovePostTransactionDelegate when done.
		/// </summary>
		/// <param name="registeringObject">The object registering the delegate.</param>
		/// <param name="transactionDelegate">The post transaction delegate.</param>
		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object", Justification = "API")]
		void AttachPostTransactionDelegate(object registeringObject, PostTransactionExecutor transactionDelegate);
		
		/// <summary>
		/// Removes the give delegate.
		/// </summary>
		/// <param name="registeringObject">The owning of the delegate.</param>
		/// <param name="transactionDelegate">The post transaction delegate.</param>
		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object", Justification = "API")]
		void RemovePostTransactionDelegate(object registeringObject, PostTransactionExecutor transactionDelegate);

		/// <summary>
		/// Queues work that must be done on the UI message thread (i.e. changes that otherwise would cause data conflicts due to re-entrancy,
		/// change notifications that should be put off until the transaction is committed, etc), if it is executing on a thread other than the
		/// UI message thread.  Otherwise executes the transacted work immediately.  You may call ExecuteWork directly or implement queued
		/// transacted work as a separate data member if you know you will not be on another thread and do not need to wait until the work is done
		/// to continue.
		/// </summary>
		/// <param name="work">The work.</param>
		void QueueWork(IQueuedTransactedWork work);

		/// <summary>
		/// Gets a value indicating whether this <see cref="TransactionManagerBase"/> is in an atomic action.
		/// </summary>
		/// <value><c>true</c> if in atomic action; otherwise, <c>false</c>.</value>
		bool InAtomicAction { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is in atomic action or notification.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if in atomic action or notification; otherwise, <c>false</c>.
		/// </value>
		bool InAtomicActionOrNotification { get; }

		/// <summary>
		/// Called when an atomic action is completed.
		/// </summary>
		event EventHandler<AtomicActionCompleteEventArgs> AtomicActionComplete;

		/// <summary>
		/// Notifies the transaction manager that the source file is leaving this client.
		/// </summary>
		void NotifySourceFileLeaving();
	}
}
