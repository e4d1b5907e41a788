using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;

// Written new: the transaction objects that no part of the tree declares (the active and the
// completed transaction, the context rules run in, the batch rule base, the recruiter of elements
// outside any file and the wrapper of an object with its transaction manager). Their members are
// the ones ITransactionManager, the rules (CoreBatchRule, WiringBatchRule, TouchRule, InstanceRule)
// and the qualified-scope work (EmbeddedQualifiedScopeWork) use.
namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>The tags of a transaction and its purpose.</summary>
	public abstract class TransactionInfoBase : ITransactionInfo
	{
		private readonly List<ITag> _tags = new List<ITag>();

		/// <summary>Initializes a new instance.</summary>
		protected TransactionInfoBase(string description, TransactionPurpose purpose)
		{
			Description = description;
			Purpose = purpose;
		}

		/// <summary>Gets the description.</summary>
		public string Description { get; private set; }

		/// <summary>Gets who the transaction is for.</summary>
		public TransactionPurpose Purpose { get; private set; }

		/// <summary>Gets the tags.</summary>
		public IEnumerable<ITag> Tags
		{
			get { return _tags; }
		}

		/// <summary>Gets the tag with the given name, or null.</summary>
		public ITag GetTag(string tagName)
		{
			return _tags.FirstOrDefault(t => t.TagName == tagName);
		}

		/// <summary>Adds a tag, replacing one of the same name.</summary>
		public void AddTag(ITag tag)
		{
			RemoveTag(tag.TagName);
			_tags.Add(tag);
		}

		/// <summary>Removes the tag with the given name.</summary>
		/// <returns>Whether a tag was removed.</returns>
		public bool RemoveTag(string tagName)
		{
			return _tags.RemoveAll(t => t.TagName == tagName) > 0;
		}

		/// <summary>Copies the tags of another transaction (an inner one folded into this one).</summary>
		internal void MergeTags(TransactionInfoBase other)
		{
			foreach (ITag tag in other._tags)
			{
				AddTag(tag);
			}
		}
	}

	/// <summary>A running transaction of a <see cref="TransactionManager"/>.</summary>
	public class Transaction : TransactionInfoBase, IActiveTransaction
	{
		private readonly List<TransactionItem> _items = new List<TransactionItem>();
		private bool _ended;

		internal Transaction(TransactionManager manager, Transaction parent, string description, TransactionPurpose purpose, IAsyncTransactionCreator asyncOwner)
			: base(description, purpose)
		{
			Manager = manager;
			ParentTransaction = parent;
			AsyncOwner = asyncOwner;
			State = TransactionState.Active;
		}

		/// <summary>Gets the manager running the transaction.</summary>
		public TransactionManager Manager { get; private set; }

		/// <summary>Gets the transaction this one is nested in, or null.</summary>
		public Transaction ParentTransaction { get; private set; }

		/// <summary>Gets the owner of an asynchronous transaction, or null.</summary>
		public IAsyncTransactionCreator AsyncOwner { get; internal set; }

		/// <summary>Gets the state of the transaction.</summary>
		public TransactionState State { get; internal set; }

		/// <summary>Gets the changes recorded so far, in order.</summary>
		public IList<TransactionItem> TransactionItems
		{
			get { return _items; }
		}

		/// <summary>Gets whether the transaction has ended (committed or cancelled).</summary>
		public bool IsEnded
		{
			get { return _ended; }
		}

		internal void Add(TransactionItem item)
		{
			// An item that can take in the last change of the same kind (a run of edits of one
			// property) replaces it, so one undo returns to the state before the whole run.
			if (_items.Count > 0)
			{
				TransactionItem last = _items[_items.Count - 1];
				if (item.CanMerge(last) && item.Merge(last) == CollapseCommand.Collapse)
				{
					_items.RemoveAt(_items.Count - 1);
				}
			}
			_items.Add(item);
			SetParentTransaction(item);
		}

		internal void AddRange(IEnumerable<TransactionItem> items)
		{
			_items.AddRange(items);
			foreach (TransactionItem item in items)
			{
				SetParentTransaction(item);
			}
		}

		private void SetParentTransaction(TransactionItem item)
		{
			var parentChange = item as ParentChildTransactionItem;
			if (parentChange != null && parentChange.ParentTransaction == null)
			{
				parentChange.ParentTransaction = this;
			}
		}

		internal void MarkEnded()
		{
			_ended = true;
		}

		/// <inheritdoc/>
		public ICompletedTransaction Commit()
		{
			if (_ended)
			{
				throw new InvalidOperationException("The transaction has already ended.");
			}
			return Manager.CommitTransaction(this);
		}

		/// <inheritdoc/>
		public void Cancel()
		{
			if (!_ended)
			{
				Manager.CancelTransaction(this);
			}
		}

		/// <summary>Cancels the transaction unless it was committed.</summary>
		public void Dispose()
		{
			Cancel();
		}
	}

	/// <summary>A committed transaction on a manager's undo or redo stack.</summary>
	public class CompletedTransaction : TransactionInfoBase, ICompletedTransaction
	{
		private readonly Transaction _transaction;

		internal CompletedTransaction(Transaction transaction, TransactionResultStatus result, bool dirtying)
			: base(transaction.Description, transaction.Purpose)
		{
			_transaction = transaction;
			MergeTags(transaction);
			TransactionItems = new List<TransactionItem>(transaction.TransactionItems);
			Status = result;
			IsDirtying = dirtying;
		}

		/// <inheritdoc/>
		public IList<TransactionItem> TransactionItems { get; private set; }

		/// <inheritdoc/>
		public TransactionResultStatus Status { get; private set; }

		/// <inheritdoc/>
		public bool IsSaveMarker { get; internal set; }

		/// <summary>Gets whether the transaction makes the file dirty.</summary>
		public bool IsDirtying { get; private set; }

		/// <inheritdoc/>
		public void RevertCommittedNestedTransaction()
		{
			_transaction.Manager.RevertCommitted(this, _transaction.ParentTransaction);
		}

		/// <inheritdoc/>
		public void RecommitCommittedNestedTransaction()
		{
			_transaction.Manager.RecommitReverted(this, _transaction.ParentTransaction);
		}
	}

	/// <summary>What a batch rule gets with the changes it checks.</summary>
	public class TransactionContext
	{
		/// <summary>Initializes a new instance.</summary>
		/// <param name="parentTransaction">The transaction the rule runs in.</param>
		/// <param name="transactionHelper">Helps the rule read the changes.</param>
		public TransactionContext(ITransactionInfo parentTransaction, ITransactionHelper transactionHelper)
		{
			ParentTransaction = parentTransaction;
			TransactionHelper = transactionHelper;
		}

		/// <summary>Initializes a new instance for a pass of the rules over some of the transaction's items.</summary>
		/// <param name="parentTransaction">The transaction the rule runs in.</param>
		/// <param name="transactionHelper">Helps the rule read the changes.</param>
		/// <param name="currentItems">The items the rules of this pass check.</param>
		public TransactionContext(ITransactionInfo parentTransaction, ITransactionHelper transactionHelper, IList<TransactionItem> currentItems)
			: this(parentTransaction, transactionHelper)
		{
			CurrentItemsForRuleExecution = currentItems;
		}

		/// <summary>Gets the items the rules of the current pass check (all the rules of a pass get the same ones).</summary>
		public IList<TransactionItem> CurrentItemsForRuleExecution { get; private set; }

		/// <summary>
		/// Reports a message a rule found about a change: it goes to the messages of the element it is about (or, without
		/// one, of the changed element).
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="item">The change it is about.</param>
		public void ReportMessage(Message message, TransactionItem item)
		{
			Element element = message.ReportingElement ?? (item != null ? item.TargetElement : null);
			if (element != null)
			{
				element.Messages.Add(message);
			}
		}

		/// <summary>Gets the transaction the rule runs in (its tags).</summary>
		public ITransactionInfo ParentTransaction { get; private set; }

		/// <summary>Gets the helper that reads the changes.</summary>
		public ITransactionHelper TransactionHelper { get; private set; }
	}

	/// <summary>Reads the changes of a transaction for its rules.</summary>
	public class TransactionHelper : ITransactionHelper
	{
		/// <summary>The worst of the results: a fatal error beats an allowable one, which beats success.</summary>
		public TransactionResultStatus GetEffectiveResult(List<TransactionResultStatus> results)
		{
			if (results.Contains(TransactionResultStatus.FatalError))
			{
				return TransactionResultStatus.FatalError;
			}
			if (results.Contains(TransactionResultStatus.AllowableError))
			{
				return TransactionResultStatus.AllowableError;
			}
			return TransactionResultStatus.Success;
		}

		/// <summary>Whether the change touched an element below the target.</summary>
		public bool IsDescendantOfTargetElementChanged(Element targetElement, TransactionItem transactionItem)
		{
			return transactionItem.TargetElement != null && targetElement.IsAncestorOf(transactionItem.TargetElement);
		}

		/// <summary>Whether the change touched an element above the target.</summary>
		public bool IsAncestorOfTargetElementChanged(Element targetElement, TransactionItem transactionItem)
		{
			return transactionItem.TargetElement != null && transactionItem.TargetElement.IsAncestorOf(targetElement);
		}

		/// <summary>
		/// Pairs each removal of a child of the given type with the insertion of the same child that
		/// follows it (a move done as a remove and an insert).
		/// </summary>
		public Dictionary<ParentChildTransactionItem, ParentChildTransactionItem> GetMoveTransactions(List<TransactionItem> transactions, Type childElementBaseType)
		{
			var moves = new Dictionary<ParentChildTransactionItem, ParentChildTransactionItem>();
			var parentChildItems = transactions.OfType<ParentChildTransactionItem>()
				.Where(t => t.TargetElement != null && childElementBaseType.IsInstanceOfType(t.TargetElement))
				.ToList();
			for (int i = 0; i < parentChildItems.Count; ++i)
			{
				ParentChildTransactionItem remove = parentChildItems[i];
				if (remove.ChangeType != ParentChildChangeType.Remove)
				{
					continue;
				}
				ParentChildTransactionItem insert = parentChildItems.Skip(i + 1)
					.FirstOrDefault(t => t.ChangeType == ParentChildChangeType.Insert && t.TargetElement == remove.TargetElement);
				if (insert != null && !moves.ContainsValue(insert))
				{
					moves.Add(remove, insert);
				}
			}
			return moves;
		}
	}

	/// <summary>A rule run on the changes of a transaction before it is committed.</summary>
	public abstract class ModelBatchRule
	{
		/// <summary>Checks (and may extend) the changes of a transaction.</summary>
		/// <param name="transactions">The changes.</param>
		/// <param name="context">The transaction and its helper.</param>
		/// <returns><see cref="TransactionResultStatus.FatalError"/> to roll the transaction back.</returns>
		public abstract TransactionResultStatus Execute(List<TransactionItem> transactions, TransactionContext context);
	}

	/// <summary>The recruiter that records nothing: changes of elements outside any file are not undoable.</summary>
	public sealed class NullRecruiter : ITransactionRecruiter
	{
		private static readonly NullRecruiter _current = new NullRecruiter();

		private NullRecruiter()
		{
		}

		/// <summary>Gets the one instance.</summary>
		public static NullRecruiter Current
		{
			get { return _current; }
		}

		/// <inheritdoc/>
		public RecruiterType RecruiterType
		{
			get { return RecruiterType.Null; }
		}

		/// <summary>Drops the change.</summary>
		public void RecordTransaction(TransactionItem item)
		{
		}

		/// <summary>Drops the other recruiter's changes.</summary>
		public void MergeRecruiter(ITransactionRecruiter otherRecruiter)
		{
			if (otherRecruiter != null)
			{
				otherRecruiter.Items.Clear();
			}
		}

		/// <summary>Gets an empty list.</summary>
		public IList<TransactionItem> Items
		{
			get { return new List<TransactionItem>(); }
		}
	}

	/// <summary>An object of a qualified scope with the transaction manager of the element it belongs to.</summary>
	/// <typeparam name="T">The type of the object.</typeparam>
	public sealed class TransactedObject<T> : IEquatable<TransactedObject<T>> where T : class
	{
		/// <summary>Initializes a new instance whose element has no transaction manager.</summary>
		public TransactedObject(T obj)
			: this(obj, null)
		{
		}

		/// <summary>Initializes a new instance.</summary>
		public TransactedObject(T obj, ITransactionManager transactionManager)
		{
			Object = obj;
			TransactionManager = transactionManager;
		}

		/// <summary>Gets the object.</summary>
		public T Object { get; private set; }

		/// <summary>Gets the transaction manager of the object's element, or null.</summary>
		public ITransactionManager TransactionManager { get; private set; }

		/// <summary>Two wrappers are equal when they wrap the same object.</summary>
		public bool Equals(TransactedObject<T> other)
		{
			return other != null && ReferenceEquals(Object, other.Object);
		}

		/// <inheritdoc/>
		public override bool Equals(object obj)
		{
			return Equals(obj as TransactedObject<T>);
		}

		/// <inheritdoc/>
		public override int GetHashCode()
		{
			return Object == null ? 0 : System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(Object);
		}
	}
}
