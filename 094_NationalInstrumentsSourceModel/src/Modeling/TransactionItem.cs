using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;

// Written new: the transaction items that no part of the tree declares. Their members are the ones
// the items already in the tree (TypedPropertyTransactionItem, ListTransactionItem, the proxy
// items, ...) override and the rules and extensions (TransactionItemEnumerableExtensions,
// CoreBatchRule, the recruiter extensions) read.
namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// One change recorded in a transaction: it can take the change back (<see cref="Rollback"/>) and
	/// apply it again (<see cref="Recommit"/>), and it queues the notifications of the change.
	/// </summary>
	public abstract class TransactionItem
	{
		/// <summary>Initializes a new instance for a change of the given element.</summary>
		/// <param name="targetElement">The element that changed.</param>
		protected TransactionItem(Element targetElement)
		{
			TargetElement = targetElement;
			State = TransactionState.Active;
		}

		/// <summary>Gets the element that changed.</summary>
		public Element TargetElement { get; protected set; }

		/// <summary>Gets or sets what the change touches.</summary>
		public TransactionHints Hints { get; set; }

		/// <summary>Gets or sets the state of the change.</summary>
		public TransactionState State { get; set; }

		/// <summary>Applies the change again.</summary>
		/// <param name="reportEvents">Whether notifications are wanted.</param>
		/// <param name="reason">Why it is applied.</param>
		public abstract void Recommit(bool reportEvents, TransactionItemCallbackReason reason);

		/// <summary>Takes the change back.</summary>
		/// <param name="reportEvents">Whether notifications are wanted.</param>
		/// <param name="reason">Why it is taken back.</param>
		public abstract void Rollback(bool reportEvents, TransactionItemCallbackReason reason);

		/// <summary>Tells whether this change can take in an older change of the same transaction.</summary>
		public virtual bool CanMerge(TransactionItem olderTransaction)
		{
			return false;
		}

		/// <summary>Takes in an older change (called only when <see cref="CanMerge"/> is true).</summary>
		/// <returns><see cref="CollapseCommand.Collapse"/> when the older change is to be dropped.</returns>
		public virtual CollapseCommand Merge(TransactionItem olderTransaction)
		{
			return CollapseCommand.DontCollapse;
		}

		/// <summary>Queues the notifications of the change.</summary>
		public virtual void EnqueueEvents(TransactedEventManager eventManager, NotificationOrder order)
		{
		}
	}

	/// <summary>A change of one property of an element; its notification is the element's PropertyChanged.</summary>
	public abstract class PropertyTransactionItem : TransactionItem
	{
		/// <summary>Initializes a new instance.</summary>
		/// <param name="targetElement">The element whose property changed.</param>
		/// <param name="propertyName">The name of the property.</param>
		/// <param name="propertyType">The type of the property.</param>
		protected PropertyTransactionItem(Element targetElement, string propertyName, Type propertyType)
			: base(targetElement)
		{
			PropertyName = propertyName;
			PropertyType = propertyType;
		}

		/// <summary>Gets the name of the property.</summary>
		public string PropertyName { get; private set; }

		/// <summary>Gets the type of the property.</summary>
		public Type PropertyType { get; private set; }

		/// <summary>Gets the value before the change.</summary>
		public abstract object OldValue { get; }

		/// <summary>Gets the value after the change.</summary>
		public abstract object NewValue { get; }

		/// <inheritdoc/>
		public override void EnqueueEvents(TransactedEventManager eventManager, NotificationOrder order)
		{
			// A cancelled change was never announced, so nothing is announced when it is taken back.
			if (State != TransactionState.Cancelled && TargetElement != null)
			{
				Element target = TargetElement;
				string propertyName = PropertyName;
				eventManager.EnqueueEvent(this, new PropertyChangedEventArgs(propertyName), args => target.OnPropertyChanged(propertyName));
			}
		}
	}

	/// <summary>A child inserted into, removed from or moved between parents.</summary>
	[DebuggerDisplay("{ChangeType} {TargetElement} from {OldParent}[{OldChildIndex}] to {NewParent}[{NewChildIndex}]")]
	public class ParentChildTransactionItem : TransactionItem
	{
		private readonly InsertChild _oldInserter;
		private readonly InsertChild _newInserter;
		private readonly RemoveChild _oldRemover;
		private readonly RemoveChild _newRemover;

		/// <summary>Initializes a new instance.</summary>
		/// <param name="targetElement">The child.</param>
		/// <param name="oldParent">The parent before the change, or null for an insert.</param>
		/// <param name="oldParentIndex">The index in the old parent.</param>
		/// <param name="newParent">The parent after the change, or null for a remove.</param>
		/// <param name="newParentIndex">The index in the new parent.</param>
		/// <param name="oldInserter">Puts the child back into the old parent.</param>
		/// <param name="newInserter">Puts the child into the new parent.</param>
		/// <param name="oldRemover">Takes the child out of the old parent.</param>
		/// <param name="newRemover">Takes the child out of the new parent.</param>
		public ParentChildTransactionItem(Element targetElement, Element oldParent, int oldParentIndex, Element newParent, int newParentIndex,
			InsertChild oldInserter, InsertChild newInserter, RemoveChild oldRemover, RemoveChild newRemover)
			: base(targetElement)
		{
			OldParent = oldParent;
			OldChildIndex = oldParentIndex;
			NewParent = newParent;
			NewChildIndex = newParentIndex;
			_oldInserter = oldInserter;
			_newInserter = newInserter;
			_oldRemover = oldRemover;
			_newRemover = newRemover;
		}

		/// <summary>Gets the parent before the change.</summary>
		public Element OldParent { get; private set; }

		/// <summary>Gets the parent after the change.</summary>
		public Element NewParent { get; private set; }

		/// <summary>Gets the parent the change concerns: the new one, or the old one when the element was removed.</summary>
		public Element AnyParent
		{
			get { return NewParent ?? OldParent; }
		}

		/// <summary>Gets the transaction the change was recorded in (its tags).</summary>
		public ITransactionInfo ParentTransaction { get; internal set; }

		/// <summary>Gets the index in the old parent.</summary>
		public int OldChildIndex { get; private set; }

		/// <summary>Gets the index in the new parent.</summary>
		public int NewChildIndex { get; private set; }

		/// <summary>Gets what kind of change this is.</summary>
		public ParentChildChangeType ChangeType
		{
			get
			{
				if (OldParent == null)
				{
					return ParentChildChangeType.Insert;
				}
				return NewParent == null ? ParentChildChangeType.Remove : ParentChildChangeType.Move;
			}
		}

		/// <inheritdoc/>
		public override void Recommit(bool reportEvents, TransactionItemCallbackReason reason)
		{
			if (OldParent != null && _oldRemover != null)
			{
				_oldRemover(TargetElement, reason);
			}
			if (NewParent != null && _newInserter != null)
			{
				_newInserter(NewChildIndex, TargetElement, reason);
			}
		}

		/// <inheritdoc/>
		public override void Rollback(bool reportEvents, TransactionItemCallbackReason reason)
		{
			if (NewParent != null && _newRemover != null)
			{
				_newRemover(TargetElement, reason);
			}
			if (OldParent != null && _oldInserter != null)
			{
				_oldInserter(OldChildIndex, TargetElement, reason);
			}
		}

		/// <inheritdoc/>
		public override void EnqueueEvents(TransactedEventManager eventManager, NotificationOrder order)
		{
			if (State == TransactionState.Cancelled)
			{
				return;
			}
			bool rollback = order == NotificationOrder.RollbackOrder;
			Element removedFrom = rollback ? NewParent : OldParent;
			int removedIndex = rollback ? NewChildIndex : OldChildIndex;
			Element insertedInto = rollback ? OldParent : NewParent;
			int insertedIndex = rollback ? OldChildIndex : NewChildIndex;
			Element child = TargetElement;
			if (removedFrom != null)
			{
				var collection = removedFrom.Children as ParentChildCollection;
				if (collection != null)
				{
					eventManager.EnqueueEvent(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, child, removedIndex),
						args => collection.RaiseCollectionChanged((NotifyCollectionChangedEventArgs)args));
				}
			}
			if (insertedInto != null)
			{
				var collection = insertedInto.Children as ParentChildCollection;
				if (collection != null)
				{
					eventManager.EnqueueEvent(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, child, insertedIndex),
						args => collection.RaiseCollectionChanged((NotifyCollectionChangedEventArgs)args));
				}
			}
			eventManager.EnqueueEvent(this, new PropertyChangedEventArgs("Parent"), args => child.OnPropertyChanged("Parent"));
		}
	}

	/// <summary>An alias inserted into or removed from a collection.</summary>
	/// <typeparam name="T">The type of the aliased element.</typeparam>
	public class ParentChildAliasTransactionItem<T> : TransactionItem where T : Element
	{
		private readonly int _aliasIndex;
		private readonly ITransactedCollection<T> _collection;
		private readonly InsertChildAlias<T> _insertAlias;
		private readonly RemoveChildAlias<T> _removeAlias;

		/// <summary>Initializes a new instance.</summary>
		public ParentChildAliasTransactionItem(T aliasedChild, int aliasIndex, ITransactedCollection<T> collection, InsertChildAlias<T> insertAlias,
			RemoveChildAlias<T> removeAlias, AliasTransactionType action)
			: base(aliasedChild)
		{
			_aliasIndex = aliasIndex;
			_collection = collection;
			_insertAlias = insertAlias;
			_removeAlias = removeAlias;
			Action = action;
		}

		/// <summary>Gets whether the alias was inserted or removed.</summary>
		public AliasTransactionType Action { get; private set; }

		/// <inheritdoc/>
		public override void Recommit(bool reportEvents, TransactionItemCallbackReason reason)
		{
			if (Action == AliasTransactionType.Insert)
			{
				_insertAlias(_aliasIndex, (T)TargetElement);
			}
			else
			{
				_removeAlias((T)TargetElement);
			}
		}

		/// <inheritdoc/>
		public override void Rollback(bool reportEvents, TransactionItemCallbackReason reason)
		{
			if (Action == AliasTransactionType.Insert)
			{
				_removeAlias((T)TargetElement);
			}
			else
			{
				_insertAlias(_aliasIndex, (T)TargetElement);
			}
		}

		/// <inheritdoc/>
		public override void EnqueueEvents(TransactedEventManager eventManager, NotificationOrder order)
		{
			if (State == TransactionState.Cancelled || _collection == null)
			{
				return;
			}
			bool inserted = (Action == AliasTransactionType.Insert) == (order != NotificationOrder.RollbackOrder);
			_collection.EnqueueCollectionChanged(eventManager, this, new NotifyCollectionChangedEventArgs(
				inserted ? NotifyCollectionChangedAction.Add : NotifyCollectionChangedAction.Remove, TargetElement, _aliasIndex));
		}
	}

	/// <summary>Whether a rule was registered or unregistered.</summary>
	public enum RuleTransactionType
	{
		/// <summary>Registered.</summary>
		Register,
		/// <summary>Unregistered.</summary>
		Unregister
	}

	/// <summary>The registration or unregistration of an instance or touch rule.</summary>
	public class RuleTransactionItem : TransactionItem
	{
		private readonly IRuleRegistrar _registrar;

		/// <summary>Initializes a new instance.</summary>
		/// <param name="ruleType">The type of the rule.</param>
		/// <param name="registeringElement">The element that registered an instance rule, or null for a touch rule.</param>
		/// <param name="targetElement">The element the rule watches.</param>
		/// <param name="type">Whether the rule was registered or unregistered.</param>
		/// <param name="hints">What the change touches.</param>
		/// <param name="registrar">The registrar that undoes and redoes the registration, or null when it isn't rooted yet.</param>
		public RuleTransactionItem(Type ruleType, Element registeringElement, Element targetElement, RuleTransactionType type, TransactionHints hints, IRuleRegistrar registrar)
			: base(targetElement)
		{
			RuleType = ruleType;
			RegisteringElement = registeringElement;
			RuleTargetElement = targetElement;
			Type = type;
			Hints = hints;
			_registrar = registrar;
		}

		/// <summary>Gets the type of the rule.</summary>
		public Type RuleType { get; private set; }

		/// <summary>Gets the element that registered an instance rule, or null for a touch rule.</summary>
		public Element RegisteringElement { get; private set; }

		/// <summary>Gets the element the rule watches.</summary>
		public Element RuleTargetElement { get; private set; }

		/// <summary>Gets whether the rule was registered or unregistered.</summary>
		public RuleTransactionType Type { get; private set; }

		/// <inheritdoc/>
		public override void Recommit(bool reportEvents, TransactionItemCallbackReason reason)
		{
			Apply(Type == RuleTransactionType.Register);
		}

		/// <inheritdoc/>
		public override void Rollback(bool reportEvents, TransactionItemCallbackReason reason)
		{
			Apply(Type != RuleTransactionType.Register);
		}

		private void Apply(bool register)
		{
			var manager = _registrar as TransactionManager;
			if (manager == null)
			{
				return;
			}
			if (register)
			{
				manager.AddRuleRegistration(RuleType, RegisteringElement, RuleTargetElement);
			}
			else
			{
				manager.RemoveRuleRegistration(RuleType, RegisteringElement, RuleTargetElement);
			}
		}
	}

	/// <summary>Queues the notifications of a transaction's changes and raises them when it ends.</summary>
	public class TransactedEventManager
	{
		private readonly List<TransactedEventInfo> _events = new List<TransactedEventInfo>();

		/// <summary>Queues a notification.</summary>
		/// <param name="item">The change it announces.</param>
		/// <param name="args">Its arguments.</param>
		/// <param name="action">Raises it.</param>
		public void EnqueueEvent(TransactionItem item, EventArgs args, Action<EventArgs> action)
		{
			_events.Add(new TransactedEventInfo(item, args, action));
		}

		/// <summary>Queues a notification that a filter may discard.</summary>
		public void EnqueueEvent(TransactionItem item, EventArgs args, Action<EventArgs> action, ITransactedCollectionEventFilter filter)
		{
			_events.Add(new TransactedEventInfo(item, args, action, filter));
		}

		/// <summary>Gets the queued notifications.</summary>
		public IList<TransactedEventInfo> Events
		{
			get { return _events; }
		}

		/// <summary>Raises the queued notifications in order and empties the queue.</summary>
		/// <returns>The messages the notifications reported.</returns>
		public MessageCollection FireEvents()
		{
			var messages = new MessageCollection();
			var events = new List<TransactedEventInfo>(_events);
			_events.Clear();
			var filters = new List<ITransactedCollectionEventFilter>();
			foreach (var info in events)
			{
				if (info.Filter != null && !filters.Contains(info.Filter))
				{
					filters.Add(info.Filter);
				}
			}
			foreach (var filter in filters)
			{
				filter.BeginFilter(events);
			}
			foreach (var info in events)
			{
				Message message = info.Fire();
				if (message != null)
				{
					messages.Add(message);
				}
			}
			foreach (var filter in filters)
			{
				filter.EndFilter();
			}
			return messages;
		}
	}
}
