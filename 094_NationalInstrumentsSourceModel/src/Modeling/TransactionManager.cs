/*
 * Keeps one source file's model changes inside nested transactions and their undo history. Begin
 * pushes a Transaction onto the active list, and RecordTransaction and the rule registrar add
 * items to the innermost one. CommitTransaction either folds an inner transaction into its parent
 * or, for the outermost, runs the batch, instance and touch rules in repeated passes. It then
 * pushes the result on the undo stack and fires the items' notifications, or rolls everything back
 * on a fatal rule result. Undo and redo move CompletedTransaction entries between two stacks,
 * replaying items backward or forward while a flag stops new recording. Work arriving during a
 * transaction, undo, redo or notification is deferred until the file is idle, and a save marker on
 * the undo stack decides IsDirty.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using NationalInstruments.Composition;

// Written new: declared in no part. The transaction manager of a source file, as ITransactionManager
// (its documentation says what each member does), ITransactionRecruiter (the recruiter extensions
// record changes through it) and IRuleRegistrar (models register their batch rules, elements their
// instance and touch rules) describe it; AtomicActionLock calls its EndAtomicAction.
namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Runs the transactions of one source file: records their changes, runs the batch rules when the
	/// outermost one is committed (a fatal result rolls it back), raises the notifications of the
	/// changes, and keeps the undo and redo stacks.
	/// </summary>
	public class TransactionManager : ITransactionManager, ITransactionRecruiter, IRuleRegistrar
	{
		/// <summary>
		/// Caps the rule passes of one commit, so rules that keep adding changes cannot loop
		/// forever; after the twentieth pass the commit goes on with whatever was recorded.
		/// </summary>
		private const int MaximumRulePasses = 20;

		/// <summary>
		/// Index 0 is the outermost transaction and the last entry the innermost; only the last may
		/// be committed, and cancelling one also ends every entry after it.
		/// </summary>
		private readonly List<Transaction> _activeTransactions = new List<Transaction>();
		/// <summary>
		/// The last entry is the most recently committed or redone transaction; undo pops from the
		/// end and pushes onto the end of the redo stack.
		/// </summary>
		private readonly List<CompletedTransaction> _undoStack = new List<CompletedTransaction>();
		private readonly List<CompletedTransaction> _redoStack = new List<CompletedTransaction>();
		private readonly List<PostTransactionInfo> _postTransactionDelegates = new List<PostTransactionInfo>();
		private readonly Queue<IQueuedTransactedWork> _queuedWork = new Queue<IQueuedTransactedWork>();
		private readonly List<ModelBatchRule> _batchRules = new List<ModelBatchRule>();
		private readonly List<InstanceRuleData> _instanceRules = new List<InstanceRuleData>();
		private readonly List<TouchRuleData> _touchRules = new List<TouchRuleData>();
		private readonly HashSet<Type> _disabledRules = new HashSet<Type>();
		private readonly HashSet<IModel> _registeredModels = new HashSet<IModel>();
		private readonly TransactionHelper _helper = new TransactionHelper();
		/// <summary>
		/// Stays at the value last given to SetActiveTransactionContainedItems; nothing here resets
		/// it when a transaction ends.
		/// </summary>
		private ContainedItemCategory _containedItems = ContainedItemCategory.All;
		private bool _allRulesDisabled;
		private bool _undoingOrRedoing;
		private bool _runningRules;
		private bool _notifying;
		/// <summary>
		/// Nesting depth of BeginAtomicAction calls; only the call that brings it back to zero
		/// raises AtomicActionComplete.
		/// </summary>
		private int _atomicActionCount;
		private int _backgroundReadLocks;
		/// <summary>
		/// Together with _saveMarkerOnEmptyStack this records the saved state: the last dirtying
		/// transaction at save time, or null when no dirtying transaction was on the undo stack.
		/// </summary>
		private CompletedTransaction _saveMarker;
		/// <summary>
		/// Starts true, so a new manager with an empty undo stack is clean.
		/// </summary>
		private bool _saveMarkerOnEmptyStack = true;
		/// <summary>
		/// The IsDirty value last reported through PropertyChanged; it starts false to match the
		/// initial clean state, so the first change to dirty is raised.
		/// </summary>
		private bool _notifiedIsDirty;

		/// <summary>Initializes a new instance.</summary>
		public TransactionManager()
		{
		}

		/// <summary>Initializes a new instance whose exported batch rules and logger come from the host.</summary>
		public TransactionManager(ICompositionHost host)
		{
			Host = host;
		}

		/// <summary>Gets or sets the host the exported batch rules are found in (may be null).</summary>
		public ICompositionHost Host { get; set; }

		/// <summary>Raised with "IsDirty" when a commit, undo, redo, save marker or discard changes <see cref="IsDirty"/>.</summary>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises PropertyChanged only when IsDirty differs from the value last raised, so calling
		/// this after every stack change never repeats a notification.
		/// </summary>
		private void NotifyIfDirtyChanged()
		{
			bool isDirty = IsDirty;
			if (isDirty != _notifiedIsDirty)
			{
				_notifiedIsDirty = isDirty;
				var handler = PropertyChanged;
				if (handler != null)
				{
					handler(this, new System.ComponentModel.PropertyChangedEventArgs("IsDirty"));
				}
			}
		}

		/// <summary>Gets or sets the logger of the transactions (may be null).</summary>
		public ITransactionLogger Logger { get; set; }

		#region ITransactionManager

		/// <inheritdoc/>
		public bool DefaultDirtyState { get; set; }

		/// <inheritdoc/>
		public bool IsDirty
		{
			get
			{
				// Only dirtying transactions count, so non-user work committed while
				// DefaultDirtyState is false leaves the dirty state alone.
				CompletedTransaction lastDirtying = _undoStack.LastOrDefault(t => t.IsDirtying);
				// Example: commit user transaction A, so A is last dirtying and the marker is
				// null, which is dirty; save sets the marker to A, which is clean; undo A empties
				// the dirtying entries, and since _saveMarkerOnEmptyStack was set false at the
				// save, the file is dirty again.
				return lastDirtying == null ? !_saveMarkerOnEmptyStack : lastDirtying != _saveMarker;
			}
		}

		/// <inheritdoc/>
		public bool IsLastUserTransactionASaveMarker
		{
			get
			{
				// Entries with the NonUser purpose are skipped, so program work committed after a
				// save does not hide the marker.
				CompletedTransaction lastUser = _undoStack.LastOrDefault(t => t.Purpose != TransactionPurpose.NonUser);
				return lastUser != null && lastUser.IsSaveMarker;
			}
		}

		/// <inheritdoc/>
		public bool IsTransactionStarted
		{
			get { return _activeTransactions.Count > 0; }
		}

		/// <inheritdoc/>
		public bool IsTransacting
		{
			// Differs from IsTransactionStarted only while items are rolled back or recommitted
			// inside a still-active transaction.
			get { return _activeTransactions.Count > 0 && !_undoingOrRedoing; }
		}

		/// <inheritdoc/>
		public bool IsOuterTransactionAUser
		{
			// Looks at index 0, the outermost transaction, not the innermost.
			get { return _activeTransactions.Count > 0 && _activeTransactions[0].Purpose != TransactionPurpose.NonUser; }
		}

		/// <inheritdoc/>
		public bool HasUndoableTransactions
		{
			get { return _undoStack.Any(t => t.Purpose != TransactionPurpose.NonUser); }
		}

		/// <inheritdoc/>
		public int UndoStackBounds
		{
			// Counts only entries that are not NonUser, matching what an undo command can step
			// through.
			get { return _undoStack.Count(t => t.Purpose != TransactionPurpose.NonUser); }
		}

		/// <inheritdoc/>
		public bool HasRedoableTransactions
		{
			get { return _redoStack.Any(t => t.Purpose != TransactionPurpose.NonUser); }
		}

		/// <inheritdoc/>
		public bool DiscardTransactionsOnCommit { get; set; }

		/// <inheritdoc/>
		public ContainedItemCategory ActiveTransactionContainedItems
		{
			get { return _containedItems; }
		}

		/// <inheritdoc/>
		public void SetActiveTransactionContainedItems(ContainedItemCategory category)
		{
			_containedItems = category;
		}

		/// <inheritdoc/>
		public Transaction ActiveCompositeTransaction
		{
			// The innermost transaction, or null when none is active; commits, recorded items and
			// registrations all go to it.
			get { return _activeTransactions.Count > 0 ? _activeTransactions[_activeTransactions.Count - 1] : null; }
		}

		/// <inheritdoc/>
		public IAsyncTransactionCreator ActiveTransactionOwner
		{
			get
			{
				// The innermost transaction that has an owner; a synchronous transaction nested
				// inside it does not hide it.
				Transaction asyncTransaction = _activeTransactions.LastOrDefault(t => t.AsyncOwner != null);
				return asyncTransaction != null ? asyncTransaction.AsyncOwner : null;
			}
		}

		/// <inheritdoc/>
		public event EventHandler<TransactionEventArgs> TransactionStarted;

		/// <inheritdoc/>
		public event EventHandler<TransactionEventArgs> TransactionCommitted;

		/// <inheritdoc/>
		public event EventHandler<TransactionEventArgs> TransactionStateChanged;

		/// <inheritdoc/>
		public event EventHandler<TransactionEventArgs> TransactionEnded;

		/// <inheritdoc/>
		public event EventHandler<TransactionEventArgs> OutermostTransactionEnding;

		/// <inheritdoc/>
		public event EventHandler<EventArgs> BindModelElements;

		/// <inheritdoc/>
		public event EventHandler<AtomicActionCompleteEventArgs> AtomicActionComplete;

		/// <inheritdoc/>
		public BeginTransactionState ShouldBeginTransaction()
		{
			// Deferral is checked first, so during notifications or undo this answers ShouldDefer
			// even when a transaction is open.
			if (_undoingOrRedoing || _notifying)
			{
				return BeginTransactionState.ShouldDefer;
			}
			if (_runningRules || _activeTransactions.Count > 0)
			{
				return BeginTransactionState.AddItemsDirectly;
			}
			return BeginTransactionState.ShouldBeginTransaction;
		}

		/// <inheritdoc/>
		public IActiveTransaction BeginTransaction(string description, TransactionPurpose transactionType)
		{
			return Begin(description, transactionType, null);
		}

		/// <inheritdoc/>
		public IDisposable BeginAtomicAction()
		{
			// Each call must be matched by disposing the returned lock, which calls
			// EndAtomicAction.
			++_atomicActionCount;
			return new AtomicActionLock(this);
		}

		/// <inheritdoc/>
		public IActiveTransaction BeginAsyncTransaction(string description, IAsyncTransactionCreator forWho)
		{
			// When another owner holds the running async transaction, that owner decides: commit
			// it, cancel it, or hand it over so the caller continues the same transaction.
			Transaction running = _activeTransactions.LastOrDefault(t => t.AsyncOwner != null);
			if (running != null && running.AsyncOwner != forWho)
			{
				IAsyncTransactionCreator oldOwner = running.AsyncOwner;
				switch (oldOwner.NewTransactionStarting(forWho))
				{
					case TransactionTransferPolicy.CommitCurrent:
						oldOwner.CompleteTransaction(false);
						break;
					case TransactionTransferPolicy.CancelCurrent:
						oldOwner.CompleteTransaction(true);
						break;
					default:
						// The running transaction goes on under its new owner.
						running.AsyncOwner = forWho;
						return running;
				}
			}
			// Any transaction without an owner makes this throw, even after the old owner's
			// transaction was completed above; nesting under async transactions of the same owner
			// is allowed.
			if (_activeTransactions.Count > 0 && _activeTransactions.Any(t => t.AsyncOwner == null))
			{
				throw new InvalidOperationException("A synchronous transaction is already in progress");
			}
			// Async transactions always carry the User purpose.
			Transaction transaction = Begin(description, TransactionPurpose.User, forWho);
			var avoider = GetAsyncTransactionAvoider();
			if (avoider != null)
			{
				avoider.NotifyBeginAsyncTransaction();
			}
			return transaction;
		}

		/// <inheritdoc/>
		public void CancelAsyncTransactions()
		{
			// Innermost first and over a copied list, because EndAsyncTransaction requires its
			// target to be the most nested and ending one changes _activeTransactions.
			foreach (Transaction transaction in _activeTransactions.Where(t => t.AsyncOwner != null).Reverse().ToList())
			{
				EndAsyncTransaction(transaction.AsyncOwner, true);
			}
		}

		/// <inheritdoc/>
		public void CommitAsyncTransactions()
		{
			foreach (Transaction transaction in _activeTransactions.Where(t => t.AsyncOwner != null).Reverse().ToList())
			{
				EndAsyncTransaction(transaction.AsyncOwner, false);
			}
		}

		/// <inheritdoc/>
		public ICompletedTransaction EndAsyncTransaction(IAsyncTransactionCreator owner, bool cancel)
		{
			// Only the innermost transaction can be ended, and only by its owner; a cancel returns
			// null instead of a completed transaction.
			if (_activeTransactions.Count == 0)
			{
				throw new InvalidOperationException("Not in a transaction");
			}
			Transaction transaction = ActiveCompositeTransaction;
			if (transaction.AsyncOwner != owner)
			{
				throw new InvalidOperationException("The most nested transaction is not owned by the given object");
			}
			ICompletedTransaction result = null;
			if (cancel)
			{
				transaction.Cancel();
			}
			else
			{
				result = transaction.Commit();
			}
			var avoider = GetAsyncTransactionAvoider();
			if (avoider != null)
			{
				avoider.NotifyEndAsyncTransaction();
			}
			return result;
		}

		/// <inheritdoc/>
		public ICompletedTransaction RollbackLastCommittedTransaction()
		{
			// Returns null on an empty stack; otherwise the entry moves to the redo stack after
			// its items are rolled back, whatever its purpose.
			if (_undoStack.Count == 0)
			{
				return null;
			}
			CompletedTransaction transaction = _undoStack[_undoStack.Count - 1];
			_undoStack.RemoveAt(_undoStack.Count - 1);
			Undo(transaction);
			_redoStack.Add(transaction);
			NotifyIfDirtyChanged();
			return transaction;
		}

		/// <inheritdoc/>
		public ICompletedTransaction RecommitLastRolledBackTransaction()
		{
			if (_redoStack.Count == 0)
			{
				return null;
			}
			// The top of the redo stack is the entry undone most recently, so it is the next to
			// redo.
			CompletedTransaction transaction = _redoStack[_redoStack.Count - 1];
			_redoStack.RemoveAt(_redoStack.Count - 1);
			Redo(transaction);
			_undoStack.Add(transaction);
			// The program's transactions that followed the redone user transaction are redone with it.
			while (_redoStack.Count > 0 && _redoStack[_redoStack.Count - 1].Purpose == TransactionPurpose.NonUser)
			{
				CompletedTransaction next = _redoStack[_redoStack.Count - 1];
				_redoStack.RemoveAt(_redoStack.Count - 1);
				Redo(next);
				_undoStack.Add(next);
			}
			NotifyIfDirtyChanged();
			return transaction;
		}

		/// <inheritdoc/>
		public ICompletedTransaction RollbackLastCommittedUserTransaction()
		{
			// The program's transactions above the last user transaction go back with it.
			ICompletedTransaction rolledBack = null;
			// With only NonUser entries on the stack all of them are rolled back and the oldest is
			// returned; an empty stack returns null.
			while (_undoStack.Count > 0)
			{
				rolledBack = RollbackLastCommittedTransaction();
				if (rolledBack.Purpose != TransactionPurpose.NonUser)
				{
					break;
				}
			}
			return rolledBack;
		}

		/// <inheritdoc/>
		public void DiscardAllTransactions()
		{
			// Content left detached by any entry on either stack is discarded here.
			DiscardStack(_undoStack, _undoStack.Count);
			DiscardStack(_redoStack, _redoStack.Count);
			_saveMarker = null;
			// IsDirtyBeforeDiscard is set by CommitTransaction before it discards; a direct call
			// sees its current value, and while it is false the emptied stacks count as clean.
			_saveMarkerOnEmptyStack = !IsDirtyBeforeDiscard;
			NotifyIfDirtyChanged();
		}

		// A file discarded with unsaved changes stays dirty.
		private bool IsDirtyBeforeDiscard { get; set; }

		/// <inheritdoc/>
		public void DiscardCommittedTransactionsThroughTransaction(ICompletedTransaction completedTransaction)
		{
			// A transaction not on the undo stack, or not a CompletedTransaction, gives index -1
			// and nothing is removed.
			int index = _undoStack.IndexOf(completedTransaction as CompletedTransaction);
			if (index >= 0)
			{
				// The undo stack's bottom is its start: everything up to and including the given one goes.
				for (int i = 0; i <= index; ++i)
				{
					DiscardContents(_undoStack[0]);
					_undoStack.RemoveAt(0);
				}
			}
		}

		/// <inheritdoc/>
		public void DiscardRolledbackTransactionsThroughTransaction(ICompletedTransaction completedTransaction)
		{
			int index = _redoStack.IndexOf(completedTransaction as CompletedTransaction);
			if (index >= 0)
			{
				// Removes from the top down to the given entry. Example: five entries with the
				// target at index 2 removes three, those at 4, 3 and 2, leaving 0 and 1.
				DiscardStack(_redoStack, _redoStack.Count - index);
			}
		}

		/// <inheritdoc/>
		public void DiscardUnsafelyLastCommittedUserTransaction()
		{
			if (_undoStack.Count > 0)
			{
				_undoStack.RemoveAt(_undoStack.Count - 1);
			}
		}

		/// <inheritdoc/>
		public void RecommitThroughTransaction(ICompletedTransaction completedTransaction)
		{
			// Redoes entries until the given one comes back; one that is not on the redo stack
			// changes nothing.
			if (!_redoStack.Contains(completedTransaction as CompletedTransaction))
			{
				return;
			}
			while (_redoStack.Count > 0)
			{
				ICompletedTransaction redone = RecommitLastRolledBackTransaction();
				if (redone == completedTransaction)
				{
					break;
				}
			}
		}

		/// <inheritdoc/>
		public void RollbackThroughTransaction(ICompletedTransaction completedTransaction)
		{
			if (!_undoStack.Contains(completedTransaction as CompletedTransaction))
			{
				return;
			}
			while (_undoStack.Count > 0)
			{
				ICompletedTransaction undone = RollbackLastCommittedTransaction();
				if (undone == completedTransaction)
				{
					break;
				}
			}
		}

		/// <inheritdoc/>
		public bool WillLastTransactionRollbackForceOtherRollbacks()
		{
			// True when the top entry is program work and a user entry lies beneath it, because
			// undoing the user step rolls back everything above it.
			return _undoStack.Count > 0 && _undoStack[_undoStack.Count - 1].Purpose == TransactionPurpose.NonUser
				&& _undoStack.Any(t => t.Purpose != TransactionPurpose.NonUser);
		}

		/// <summary>
		/// Makes the state as loaded count as unsaved (a file whose content was upgraded when it was read): with no
		/// change since, the file is dirty until it is saved.
		/// </summary>
		internal void MarkLoadedStateUnsaved()
		{
			// With a null marker and a false empty-stack flag, IsDirty is true whether or not any
			// transaction is on the stack, until the next save.
			_saveMarker = null;
			_saveMarkerOnEmptyStack = false;
			NotifyIfDirtyChanged();
		}

		/// <inheritdoc/>
		public void SetLastUserTransactionAsSaveMarker()
		{
			// Clears the flag on every entry of both stacks so at most one entry carries it
			// afterwards.
			foreach (CompletedTransaction transaction in _undoStack.Concat(_redoStack))
			{
				transaction.IsSaveMarker = false;
			}
			// The last dirtying entry becomes the marker, which may differ from the last user
			// entry; with none, the saved state is the empty stack.
			CompletedTransaction lastDirtying = _undoStack.LastOrDefault(t => t.IsDirtying);
			_saveMarker = lastDirtying;
			_saveMarkerOnEmptyStack = lastDirtying == null;
			if (lastDirtying != null)
			{
				lastDirtying.IsSaveMarker = true;
			}
			NotifyIfDirtyChanged();
		}

		/// <inheritdoc/>
		public void AcquireBackgroundReadLock()
		{
			++_backgroundReadLocks;
		}

		/// <inheritdoc/>
		public void ReleaseBackgroundReadLock()
		{
			if (_backgroundReadLocks > 0)
			{
				--_backgroundReadLocks;
			}
		}

		/// <inheritdoc/>
		public void AttachPostTransactionDelegate(object registeringObject, PostTransactionExecutor transactionDelegate)
		{
			var info = new PostTransactionInfo { RegisteringObject = registeringObject, Delegate = transactionDelegate };
			// With no transaction active and no undo or redo running, the delegate runs at once
			// and is not stored.
			if (_activeTransactions.Count == 0 && !_undoingOrRedoing)
			{
				transactionDelegate();
				return;
			}
			// An entry that MatchesOther reports as matching an existing one is not added again,
			// so the delegate runs once per transaction.
			if (!_postTransactionDelegates.Any(p => p.MatchesOther(info)))
			{
				_postTransactionDelegates.Add(info);
			}
		}

		/// <inheritdoc/>
		public void RemovePostTransactionDelegate(object registeringObject, PostTransactionExecutor transactionDelegate)
		{
			var info = new PostTransactionInfo { RegisteringObject = registeringObject, Delegate = transactionDelegate };
			_postTransactionDelegates.RemoveAll(p => p.MatchesOther(info));
		}

		/// <inheritdoc/>
		public void QueueWork(IQueuedTransactedWork work)
		{
			// Deferred work runs first in, first out from RunQueuedWork once no transaction is
			// active.
			if (_activeTransactions.Count > 0 || _undoingOrRedoing || _notifying)
			{
				_queuedWork.Enqueue(work);
			}
			else
			{
				work.ExecuteWork();
			}
		}

		/// <inheritdoc/>
		public bool InAtomicAction
		{
			get { return _atomicActionCount > 0; }
		}

		/// <inheritdoc/>
		public bool InAtomicActionOrNotification
		{
			get { return InAtomicAction || _notifying; }
		}

		/// <inheritdoc/>
		public void NotifySourceFileLeaving()
		{
			// Pending delegates and queued work are dropped without running.
			CancelAsyncTransactions();
			_postTransactionDelegates.Clear();
			_queuedWork.Clear();
		}

		#endregion

		#region ITransactionRecruiter

		/// <inheritdoc/>
		public RecruiterType RecruiterType
		{
			get { return RecruiterType.Rooted; }
		}

		/// <summary>Records a change in the active transaction.</summary>
		/// <exception cref="InvalidOperationException">No transaction is active.</exception>
		public void RecordTransaction(TransactionItem item)
		{
			// The undo check comes before the null check, so recording during a rollback never
			// throws even when no transaction is active.
			if (_undoingOrRedoing)
			{
				// Changes made while a transaction is undone or redone are part of that undo or redo.
				return;
			}
			Transaction transaction = ActiveCompositeTransaction;
			if (transaction == null)
			{
				throw new InvalidOperationException("The model may only be changed within a transaction");
			}
			transaction.Add(item);
			if (Logger != null)
			{
				Logger.LogTransactionItem(item);
			}
		}

		/// <summary>Moves the changes of another recruiter (elements that were outside the file) into the active transaction.</summary>
		public void MergeRecruiter(ITransactionRecruiter otherRecruiter)
		{
			// Merging into itself or from null does nothing.
			if (otherRecruiter == null || otherRecruiter == this)
			{
				return;
			}
			// A copy is walked because RecordTransaction may add to collections while the other
			// recruiter's items are still being read.
			foreach (TransactionItem item in otherRecruiter.Items.ToList())
			{
				var ruleItem = item as RuleTransactionItem;
				if (ruleItem != null)
				{
					// Rules registered while the elements were outside the file take effect now.
					if (ruleItem.Type == RuleTransactionType.Register)
					{
						AddRuleRegistration(ruleItem.RuleType, ruleItem.RegisteringElement, ruleItem.RuleTargetElement);
					}
					continue;
				}
				RecordTransaction(item);
			}
			// Emptied afterward so the merged changes are not applied twice; unregister items are
			// dropped without being recorded.
			otherRecruiter.Items.Clear();
		}

		/// <summary>Gets the changes of the active transaction.</summary>
		public IList<TransactionItem> Items
		{
			get
			{
				Transaction transaction = ActiveCompositeTransaction;
				// With no active transaction a new empty list is returned each time, so anything
				// added to it is lost.
				return transaction != null ? transaction.TransactionItems : new List<TransactionItem>();
			}
		}

		#endregion

		#region IRuleRegistrar

		/// <inheritdoc/>
		public void RegisterRulesForModel(IModel model)
		{
			// HashSet.Add returns false for a model already registered, so each model's rules are
			// added once.
			if (model == null || !_registeredModels.Add(model))
			{
				return;
			}
			IList<ModelBatchRule> rules = model.ModelBatchRules;
			if (rules != null)
			{
				foreach (ModelBatchRule rule in rules)
				{
					RegisterBatchRule(rule);
				}
			}
			if (Host != null)
			{
				foreach (var export in Host.GetExports<ModelBatchRule, IRuleInfo>())
				{
					// Exported rules are taken only when their metadata names this model.
					if (export.Metadata.ModelName == model.ModelName)
					{
						RegisterBatchRule(export.Value);
					}
				}
			}
		}

		/// <inheritdoc/>
		public void RegisterBatchRule(ModelBatchRule rule)
		{
			// Rules are unique by runtime type; a second rule of the same type, from the model or
			// an export, is ignored.
			if (rule != null && !_batchRules.Any(r => r.GetType() == rule.GetType()))
			{
				_batchRules.Add(rule);
			}
		}

		/// <inheritdoc/>
		public InstanceRule RegisterInstanceRule(Element registeringElement, Type instanceRuleType, Element targetElement)
		{
			// Returns the existing rule when the same type, registering element and target are
			// already registered, so callers share one instance.
			InstanceRule rule = AddRuleRegistration(instanceRuleType, registeringElement, targetElement) as InstanceRule;
			RecordRegistration(instanceRuleType, registeringElement, targetElement, RuleTransactionType.Register);
			return rule;
		}

		/// <inheritdoc/>
		public void UnregisterInstanceRule(Element registeringElement, Type instanceRuleType, Element targetElement)
		{
			// The unregistration is recorded only when a registration was actually removed.
			if (RemoveRuleRegistration(instanceRuleType, registeringElement, targetElement))
			{
				RecordRegistration(instanceRuleType, registeringElement, targetElement, RuleTransactionType.Unregister);
			}
		}

		/// <inheritdoc/>
		public TouchRule RegisterTouchRule(Type touchRuleType, Element targetElement)
		{
			TouchRule rule = AddRuleRegistration(touchRuleType, null, targetElement) as TouchRule;
			RecordRegistration(touchRuleType, null, targetElement, RuleTransactionType.Register);
			return rule;
		}

		/// <inheritdoc/>
		public void UnregisterTouchRule(Type touchRuleType, Element targetElement)
		{
			if (RemoveRuleRegistration(touchRuleType, null, targetElement))
			{
				RecordRegistration(touchRuleType, null, targetElement, RuleTransactionType.Unregister);
			}
		}

		/// <inheritdoc/>
		public List<Type> GetActiveRuleTypes()
		{
			return AllRules().Select(r => r.GetType()).Where(t => !IsRuleDisabled(t)).Distinct().ToList();
		}

		/// <inheritdoc/>
		public void DisableRule(Type ruleType)
		{
			_disabledRules.Add(ruleType);
		}

		/// <inheritdoc/>
		public void EnableRule(Type ruleType)
		{
			_disabledRules.Remove(ruleType);
		}

		/// <inheritdoc/>
		public void DisableAllRules()
		{
			_allRulesDisabled = true;
		}

		/// <inheritdoc/>
		public void EnableAllRules()
		{
			_allRulesDisabled = false;
			_disabledRules.Clear();
		}

		/// <inheritdoc/>
		public void ProcessMergedTransactionItem(TransactionItem item)
		{
			var ruleItem = item as RuleTransactionItem;
			if (ruleItem != null && ruleItem.Type == RuleTransactionType.Register)
			{
				AddRuleRegistration(ruleItem.RuleType, ruleItem.RegisteringElement, ruleItem.RuleTargetElement);
			}
		}

		/// <summary>
		/// A non-null registering element selects an instance rule; a null one selects a touch
		/// rule, keyed by type and target only.
		/// </summary>
		internal ModelBatchRule AddRuleRegistration(Type ruleType, Element registeringElement, Element targetElement)
		{
			if (registeringElement != null)
			{
				InstanceRuleData existing = _instanceRules.FirstOrDefault(d => d.Rule.GetType() == ruleType && d.RegisteringElement == registeringElement && d.TargetElement == targetElement);
				if (existing != null)
				{
					return existing.Rule;
				}
				// Activator.CreateInstance needs a public parameterless constructor, and the cast
				// fails when the type is not an InstanceRule.
				var rule = (InstanceRule)Activator.CreateInstance(ruleType);
				rule.RegisteringElement = registeringElement;
				rule.TargetElement = targetElement;
				_instanceRules.Add(new InstanceRuleData { Rule = rule, RegisteringElement = registeringElement, TargetElement = targetElement });
				return rule;
			}
			// Touch rules ignore the registering element, so one touch rule of a type exists per
			// target.
			TouchRuleData existingTouch = _touchRules.FirstOrDefault(d => d.Rule.GetType() == ruleType && d.TargetElement == targetElement);
			if (existingTouch != null)
			{
				return existingTouch.Rule;
			}
			var touchRule = (TouchRule)Activator.CreateInstance(ruleType);
			touchRule.TargetElement = targetElement;
			_touchRules.Add(new TouchRuleData { Rule = touchRule, TargetElement = targetElement });
			return touchRule;
		}

		/// <summary>
		/// Returns true only when at least one matching entry was removed, using the same keys as
		/// AddRuleRegistration.
		/// </summary>
		internal bool RemoveRuleRegistration(Type ruleType, Element registeringElement, Element targetElement)
		{
			if (registeringElement != null)
			{
				return _instanceRules.RemoveAll(d => d.Rule.GetType() == ruleType && d.RegisteringElement == registeringElement && d.TargetElement == targetElement) > 0;
			}
			return _touchRules.RemoveAll(d => d.Rule.GetType() == ruleType && d.TargetElement == targetElement) > 0;
		}

		private void RecordRegistration(Type ruleType, Element registeringElement, Element targetElement, RuleTransactionType type)
		{
			// Outside a transaction, or during undo and redo, the lists change but nothing is
			// recorded to undo.
			if (ActiveCompositeTransaction != null && !_undoingOrRedoing)
			{
				ActiveCompositeTransaction.Add(new RuleTransactionItem(ruleType, registeringElement, targetElement, type, TransactionHints.None, this));
			}
		}

		/// <summary>
		/// Batch rules run before instance rules, and instance rules before touch rules, within
		/// each pass.
		/// </summary>
		private IEnumerable<ModelBatchRule> AllRules()
		{
			return _batchRules
				.Concat(_instanceRules.Select(d => (ModelBatchRule)d.Rule))
				.Concat(_touchRules.Select(d => (ModelBatchRule)d.Rule));
		}

		/// <summary>
		/// The global flag wins, so EnableRule has no effect until EnableAllRules clears it.
		/// </summary>
		private bool IsRuleDisabled(Type ruleType)
		{
			return _allRulesDisabled || _disabledRules.Contains(ruleType);
		}

		#endregion

		#region Transactions

		private Transaction Begin(string description, TransactionPurpose purpose, IAsyncTransactionCreator asyncOwner)
		{
			// Undo and redo replay recorded items and must not open new transactions.
			if (_undoingOrRedoing)
			{
				throw new InvalidOperationException("Cannot begin a transaction while a transaction is undone or redone");
			}
			Transaction parent = ActiveCompositeTransaction;
			var transaction = new Transaction(this, parent, description, purpose, asyncOwner);
			_activeTransactions.Add(transaction);
			// Only the first transaction on the list is outer; any other nests under the innermost
			// one.
			TransactionScope scope = parent == null ? TransactionScope.Outer : TransactionScope.Inner;
			if (Logger != null)
			{
				Logger.LogBeginTransaction(scope, description, purpose);
			}
			Raise(TransactionStarted, new TransactionEventArgs(scope, transaction, new List<TransactionItem>(), TransactionChangeReason.Started, null));
			return transaction;
		}

		/// <summary>
		/// Only the innermost transaction can be committed; an inner commit returns a Success entry
		/// that is never pushed on the undo stack.
		/// </summary>
		internal ICompletedTransaction CommitTransaction(Transaction transaction)
		{
			if (ActiveCompositeTransaction != transaction)
			{
				throw new InvalidOperationException("Only the most nested transaction may be committed");
			}
			if (transaction.ParentTransaction != null)
			{
				// An inner transaction is folded into the one that holds it; its rules run when the
				// outermost one is committed.
				_activeTransactions.RemoveAt(_activeTransactions.Count - 1);
				transaction.MarkEnded();
				transaction.State = TransactionState.Committed;
				// The inner items join the parent's list, so the parent's rules and undo cover
				// them.
				transaction.ParentTransaction.AddRange(transaction.TransactionItems);
				transaction.ParentTransaction.MergeTags(transaction);
				var inner = new CompletedTransaction(transaction, TransactionResultStatus.Success, false);
				Raise(TransactionEnded, new TransactionEventArgs(TransactionScope.Inner, transaction, new List<TransactionItem>(transaction.TransactionItems), TransactionChangeReason.Completed, null));
				return inner;
			}

			// Raised while the transaction is still active, so handlers can still record changes
			// into it before the rules see them.
			Raise(OutermostTransactionEnding, new TransactionEventArgs(TransactionScope.Outer, transaction, new List<TransactionItem>(transaction.TransactionItems), TransactionChangeReason.Completed, null));
			TransactionResultStatus result = RunRules(transaction);
			// The transaction leaves the active list only after the rules, so changes the rules
			// make are recorded into it.
			_activeTransactions.RemoveAt(_activeTransactions.Count - 1);
			transaction.MarkEnded();
			var items = new List<TransactionItem>(transaction.TransactionItems);
			if (result == TransactionResultStatus.FatalError)
			{
				// A fatal rule result rolls back every item, including the rules' own changes, in
				// reverse order.
				RollbackItems(items, TransactionItemCallbackReason.Cancel);
				transaction.State = TransactionState.Cancelled;
				EndTransaction(transaction, items, TransactionChangeReason.RuleFailed);
				return new CompletedTransaction(transaction, TransactionResultStatus.FatalError, false);
			}

			foreach (TransactionItem item in items)
			{
				item.State = TransactionState.Committed;
			}
			transaction.State = TransactionState.Committed;
			TransitionRemovedElements(items);
			// User transactions always dirty the file, NonUser ones only when DefaultDirtyState is
			// set, and any other purpose never.
			bool dirtying = transaction.Purpose == TransactionPurpose.User || (transaction.Purpose == TransactionPurpose.NonUser && DefaultDirtyState);
			var completed = new CompletedTransaction(transaction, result == TransactionResultStatus.AllowableError ? result : TransactionResultStatus.Committed, dirtying);
			// An empty transaction is not pushed and leaves the redo stack intact; a non-empty one
			// clears it because redo no longer follows from the current state.
			if (items.Count > 0)
			{
				DiscardStack(_redoStack, _redoStack.Count);
				_undoStack.Add(completed);
			}
			// One-shot: the flag is cleared first, and the entry just pushed is discarded with the
			// rest while the file keeps its dirty state.
			if (DiscardTransactionsOnCommit)
			{
				DiscardTransactionsOnCommit = false;
				IsDirtyBeforeDiscard = IsDirty;
				DiscardAllTransactions();
			}
			// Notifications fire after the stacks are updated, so handlers see the committed state
			// and can undo it.
			MessageCollection messages = FireEvents(items, NotificationOrder.CommitOrder);
			var args = new TransactionEventArgs(TransactionScope.Outer, completed, items, TransactionChangeReason.Completed, messages);
			Raise(TransactionCommitted, args);
			Raise(TransactionStateChanged, args);
			EndTransaction(transaction, items, TransactionChangeReason.Completed);
			// Last, because post-transaction work run by EndTransaction may commit further
			// transactions that change the stacks.
			NotifyIfDirtyChanged();
			return completed;
		}

		/// <summary>
		/// Returns quietly when the transaction already ended or is not active.
		/// </summary>
		internal void CancelTransaction(Transaction transaction)
		{
			if (transaction.IsEnded)
			{
				return;
			}
			// Transactions nested in the cancelled one end with it.
			int index = _activeTransactions.IndexOf(transaction);
			if (index < 0)
			{
				return;
			}
			// Cancels from the innermost down to just above the target, so each nested transaction
			// rolls back before its holder.
			for (int i = _activeTransactions.Count - 1; i > index; --i)
			{
				CancelTransaction(_activeTransactions[i]);
			}
			_activeTransactions.RemoveAt(index);
			transaction.MarkEnded();
			var items = new List<TransactionItem>(transaction.TransactionItems);
			RollbackItems(items, TransactionItemCallbackReason.Cancel);
			transaction.State = TransactionState.Cancelled;
			// An inner cancel raises only TransactionEnded and runs no deferred work.
			if (transaction.ParentTransaction != null)
			{
				Raise(TransactionEnded, new TransactionEventArgs(TransactionScope.Inner, transaction, items, TransactionChangeReason.Cancelled, null));
				return;
			}
			EndTransaction(transaction, items, TransactionChangeReason.Cancelled);
		}

		/// <summary>
		/// A completed outer transaction runs post-transaction delegates and then queued work; a
		/// cancelled or failed one runs only queued work, leaving the delegates pending.
		/// </summary>
		private void EndTransaction(Transaction transaction, List<TransactionItem> items, TransactionChangeReason reason)
		{
			if (Logger != null)
			{
				Logger.LogEndTransaction(reason);
			}
			Raise(TransactionEnded, new TransactionEventArgs(TransactionScope.Outer, transaction, items, reason, null));
			if (reason == TransactionChangeReason.Completed)
			{
				RunPostTransactionWork();
			}
			else
			{
				RunQueuedWork();
			}
		}

		/// <summary>
		/// While this runs, ShouldBeginTransaction answers AddItemsDirectly, so rule code adds to
		/// the committing transaction instead of nesting.
		/// </summary>
		private TransactionResultStatus RunRules(Transaction transaction)
		{
			var results = new List<TransactionResultStatus>();
			_runningRules = true;
			try
			{
				if (Logger != null)
				{
					Logger.LogBeginRules();
				}
				int checkedCount = 0;
				// Example: three items on entry; rules add two in pass 0, so the count becomes
				// five and pass 1 sees items 3 and 4; when a pass adds nothing the count equals
				// checkedCount and the loop ends.
				for (int pass = 0; pass < MaximumRulePasses && checkedCount < transaction.TransactionItems.Count; ++pass)
				{
					// Each pass checks the changes the last one made, so a rule sees the changes of the
					// rules that ran before it.
					List<TransactionItem> newItems = transaction.TransactionItems.Skip(checkedCount).ToList();
					// Set before the rules run, so items they add are left for the next pass.
					checkedCount = transaction.TransactionItems.Count;
					var context = new TransactionContext(transaction, _helper, newItems);
					// The rule list is copied each pass, so rules registered during a pass first
					// run in the next one.
					foreach (ModelBatchRule rule in AllRules().ToList())
					{
						if (IsRuleDisabled(rule.GetType()))
						{
							continue;
						}
						var stopwatch = Stopwatch.StartNew();
						TransactionResultStatus result = rule.Execute(newItems, context);
						if (Logger != null)
						{
							Logger.LogRanRule(rule.GetType(), result, stopwatch.ElapsedMilliseconds);
						}
						results.Add(result);
						// A fatal result stops the remaining rules and passes at once and is
						// returned as it is.
						if (result == TransactionResultStatus.FatalError)
						{
							return result;
						}
					}
				}
				if (Logger != null)
				{
					Logger.LogEndRules();
				}
			}
			finally
			{
				_runningRules = false;
			}
			// The results of every rule that ran are combined by the helper into the commit's
			// result.
			return _helper.GetEffectiveResult(results);
		}

		/// <summary>
		/// Undoes items last to first, since later items may depend on earlier ones.
		/// </summary>
		private void RollbackItems(List<TransactionItem> items, TransactionItemCallbackReason reason)
		{
			bool wasUndoing = _undoingOrRedoing;
			// The previous value is restored, so calls nested inside an undo or redo keep the flag
			// set.
			_undoingOrRedoing = true;
			try
			{
				for (int i = items.Count - 1; i >= 0; --i)
				{
					TransactionItem item = items[i];
					TransactionState before = item.State;
					item.Rollback(false, reason);
					// Items never committed become Cancelled; committed ones become RolledBack.
					item.State = before == TransactionState.Active ? TransactionState.Cancelled : TransactionState.RolledBack;
				}
			}
			finally
			{
				_undoingOrRedoing = wasUndoing;
			}
		}

		/// <summary>
		/// Rolls back the changes of a committed transaction: a nested one leaves its holding transaction, an
		/// outermost one leaves the undo stack.
		/// </summary>
		internal void RevertCommitted(CompletedTransaction transaction, Transaction parent)
		{
			// A nested transaction's items are taken out of its holder; an outer one is removed
			// from the undo stack, not moved to the redo stack.
			var items = new List<TransactionItem>(transaction.TransactionItems);
			if (parent != null)
			{
				foreach (TransactionItem item in items)
				{
					parent.TransactionItems.Remove(item);
				}
			}
			else
			{
				_undoStack.Remove(transaction);
			}
			RollbackItems(items, TransactionItemCallbackReason.Rollback);
			// Notifications fire in reverse item order to match the rollback.
			FireEvents(Enumerable.Reverse(items).ToList(), NotificationOrder.RollbackOrder);
		}

		/// <summary>Applies again the changes <see cref="RevertCommitted"/> took back, where they were.</summary>
		internal void RecommitReverted(CompletedTransaction transaction, Transaction parent)
		{
			var items = new List<TransactionItem>(transaction.TransactionItems);
			bool wasUndoing = _undoingOrRedoing;
			_undoingOrRedoing = true;
			try
			{
				foreach (TransactionItem item in items)
				{
					item.Recommit(false, TransactionItemCallbackReason.Recommit);
					// Items returned to a holding transaction become Active again, while items of
					// an outer transaction are Committed.
					item.State = parent != null ? TransactionState.Active : TransactionState.Committed;
				}
			}
			finally
			{
				_undoingOrRedoing = wasUndoing;
			}
			if (parent != null)
			{
				parent.AddRange(items);
			}
			else
			{
				_undoStack.Add(transaction);
			}
			FireEvents(items, NotificationOrder.CommitOrder);
		}

		private void Undo(CompletedTransaction transaction)
		{
			// The caller has already removed the entry from the undo stack and pushes it onto the
			// redo stack afterward.
			var items = new List<TransactionItem>(transaction.TransactionItems);
			RollbackItems(items, TransactionItemCallbackReason.Rollback);
			MessageCollection messages = FireEvents(Enumerable.Reverse(items).ToList(), NotificationOrder.RollbackOrder);
			// Elements are rebound after the notifications and before the Undone events are
			// raised.
			Raise(BindModelElements, EventArgs.Empty);
			var args = new TransactionEventArgs(TransactionScope.Outer, transaction, items, TransactionChangeReason.Undone, messages);
			Raise(TransactionCommitted, args);
			Raise(TransactionStateChanged, args);
			RunPostTransactionWork();
		}

		private void Redo(CompletedTransaction transaction)
		{
			var items = new List<TransactionItem>(transaction.TransactionItems);
			// Suppresses recording while items are reapplied, so their side effects are not added
			// to any transaction.
			_undoingOrRedoing = true;
			try
			{
				foreach (TransactionItem item in items)
				{
					item.Recommit(false, TransactionItemCallbackReason.Recommit);
					item.State = TransactionState.Committed;
				}
			}
			finally
			{
				_undoingOrRedoing = false;
			}
			// Content removed by the redone items is detached again, as it was after the first
			// commit.
			TransitionRemovedElements(items);
			MessageCollection messages = FireEvents(items, NotificationOrder.CommitOrder);
			Raise(BindModelElements, EventArgs.Empty);
			var args = new TransactionEventArgs(TransactionScope.Outer, transaction, items, TransactionChangeReason.Redone, messages);
			Raise(TransactionCommitted, args);
			Raise(TransactionStateChanged, args);
			RunPostTransactionWork();
		}

		/// <summary>
		/// Events are queued by every item first and fired together, so handlers run only after all
		/// items are in place.
		/// </summary>
		private MessageCollection FireEvents(List<TransactionItem> items, NotificationOrder order)
		{
			var eventManager = new TransactedEventManager();
			foreach (TransactionItem item in items)
			{
				item.EnqueueEvents(eventManager, order);
			}
			// While _notifying is set, new transactions are deferred and queued work waits.
			bool wasNotifying = _notifying;
			_notifying = true;
			try
			{
				return eventManager.FireEvents();
			}
			finally
			{
				_notifying = wasNotifying;
			}
		}

		private static void TransitionRemovedElements(IEnumerable<TransactionItem> items)
		{
			// Content taken out of the file in the transaction has its removal committed (see
			// Content.OnEveryParentChanged): once the transaction is committed it is detached.
			foreach (Content removed in items.OfType<ParentChildTransactionItem>()
				.Select(i => i.TargetElement).OfType<Content>().Distinct().ToList())
			{
				// Content that a later item put back under a parent keeps its state.
				if (removed.Parent == null && removed.State == ContentState.CommitDetached)
				{
					removed.ForSelfAndEachDescendantOfType<Content>(null, c =>
					{
						if (c.State == ContentState.CommitDetached)
						{
							c.ChangeState(ContentTransition.Detach);
						}
					});
				}
			}
		}

		/// <summary>
		/// Pops up to count entries from the top and stops early on an empty stack.
		/// </summary>
		private void DiscardStack(List<CompletedTransaction> stack, int count)
		{
			for (int i = 0; i < count && stack.Count > 0; ++i)
			{
				CompletedTransaction transaction = stack[stack.Count - 1];
				stack.RemoveAt(stack.Count - 1);
				DiscardContents(transaction);
			}
		}

		private static void DiscardContents(CompletedTransaction transaction)
		{
			// Content that a discarded transaction left detached can never come back: it ends.
			foreach (Content content in transaction.TransactionItems.OfType<ParentChildTransactionItem>()
				.Select(i => i.TargetElement).OfType<Content>().Distinct().ToList())
			{
				// Only content in the Detached state is discarded; content still CommitDetached is
				// left alone.
				if (content.Parent == null && content.State == ContentState.Detached)
				{
					content.ForSelfAndEachDescendantOfType<Content>(null, c =>
					{
						if (c.State == ContentState.Detached)
						{
							c.ChangeState(ContentTransition.Discard);
						}
					});
				}
			}
		}

		private void RunPostTransactionWork()
		{
			// The list is copied and cleared before the delegates run, so delegates attached
			// meanwhile wait for later instead of changing the loop.
			var delegates = new List<PostTransactionInfo>(_postTransactionDelegates);
			_postTransactionDelegates.Clear();
			if (delegates.Count > 0)
			{
				// The delegates bring the model up to date with what the transaction did (a call relinked to the VI it
				// resolved rebuilds its terminals), so their changes go into a transaction of their own.
				using (var transaction = BeginTransaction("Post transaction work", TransactionPurpose.NonUser))
				{
					foreach (PostTransactionInfo info in delegates)
					{
						info.Delegate();
					}
					transaction.Commit();
				}
			}
			RunQueuedWork();
		}

		private void RunQueuedWork()
		{
			// Stops as soon as a piece of work leaves a transaction open; the rest waits for that
			// transaction to end.
			while (_queuedWork.Count > 0 && _activeTransactions.Count == 0)
			{
				_queuedWork.Dequeue().ExecuteWork();
			}
		}

		/// <summary>
		/// An unmatched call at depth zero does nothing.
		/// </summary>
		internal void EndAtomicAction()
		{
			if (_atomicActionCount == 0)
			{
				return;
			}
			if (--_atomicActionCount == 0)
			{
				int pass = AtomicActionCompleteEventArgs.StandardPassReact;
				bool needsAnotherPass = true;
				while (needsAnotherPass)
				{
					var args = new AtomicActionCompleteEventArgs(pass);
					Raise(AtomicActionComplete, args);
					// Every pass number from StandardPassReact up to StandardPassFinalize is
					// raised; after that a pass follows only when a handler sets NeedsAnotherPass.
					needsAnotherPass = args.NeedsAnotherPass || pass < AtomicActionCompleteEventArgs.StandardPassFinalize;
					++pass;
				}
			}
		}

		/// <summary>
		/// Returns null without a host or when the host has no shared AsyncTransactionAvoider.
		/// </summary>
		private AsyncTransactionAvoider GetAsyncTransactionAvoider()
		{
			return Host != null ? Host.GetSharedExportedValueOrDefault<AsyncTransactionAvoider>() : null;
		}

		/// <summary>
		/// Events are passed by value at call time, so a handler removed during raising does not
		/// stop this call.
		/// </summary>
		private void Raise<T>(EventHandler<T> handler, T args) where T : EventArgs
		{
			if (handler != null)
			{
				handler(this, args);
			}
		}

		#endregion
	}
}
