using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Represents a change to a notification-generating list.
	/// </summary>
	public class ListTransactionItem : TransactionItem
	{
		/// <summary>
		/// Which fields matter depends on the change type. Add uses newValue, Remove uses oldValue
		/// and index, and Replace uses all three. Clear uses only the cached contents.
		/// </summary>
		private ListChangeTypes _changeType;
		private IList _collection;
		private IList _collectionCache;
		private object _oldValue;
		private object _newValue;
		private int _index;

		/// <summary>
		/// Constructs a new transaction entry representing a change to a notification-generating list.
		/// </summary>
		/// <param name="owner">Owning element for the saved property.</param>
		/// <param name="transactedList">The list that is being transacted.</param>
		/// <param name="changeType">The kind of change made to the list.</param>
		/// <param name="oldValue">Value before the change.</param>
		/// <param name="newValue">Value after the change.</param>
		/// <param name="index">The index into the list.</param>
		public ListTransactionItem(Element owner, IList transactedList, ListChangeTypes changeType, object oldValue, object newValue, int index) : base(owner)
		{
			_changeType = changeType;
			_collection = transactedList;
			_oldValue = oldValue;
			_newValue = newValue;
			_index = index;
			// A Clear item must be built before the list is emptied, because the current contents
			// are copied here for rollback.
			if (_changeType == ListChangeTypes.Clear)
			{
				_collectionCache = new List<object>();
				foreach (object listElement in _collection)
				{
					_collectionCache.Add(listElement);
				}
			}
			else
			{
				_collectionCache = null;
			}
		}

		/// <summary>
		/// Performs the transaction.
		/// </summary>
		/// <param name="reportEvents">True if events should be reported.</param>
		/// <param name="reason">The reason for the callback.</param>
		public override void Recommit(bool reportEvents, TransactionItemCallbackReason reason)
		{
			switch (_changeType)
			{
			case ListChangeTypes.Replace:
				_collection[_index] = _newValue;
				break;
			case ListChangeTypes.Clear:
				_collection.Clear();
				break;
			case ListChangeTypes.Add:
				// Redo of Add always appends and ignores index.
				_collection.Add(_newValue);
				break;
			case ListChangeTypes.Remove:
				// Redo of Remove removes the element at index, the same one as the original edit.
				_collection.RemoveAt(_index);
				break;
			}
		}

		/// <summary>
		/// Performs the rollback.
		/// </summary>
		/// <param name="reportEvents">True if events should be reported.</param>
		/// <param name="reason">The reason for the callback.</param>
		public override void Rollback(bool reportEvents, TransactionItemCallbackReason reason)
		{
			switch (_changeType)
			{
			case ListChangeTypes.Add:
				// Undo of Add removes the last element, which is the one that was appended.
				_collection.RemoveAt(_collection.Count - 1);
				break;
			case ListChangeTypes.Remove:
				// Undo of Remove puts oldValue back at index, so index must be the position the
				// value had.
				_collection.Insert(_index, _oldValue);
				break;
			case ListChangeTypes.Replace:
				_collection[_index] = _oldValue;
				break;
			case ListChangeTypes.Clear:
				// Restores the cached contents in their original order.
				_collection.Clear();
				foreach (object listElement in _collectionCache)
				{
					_collection.Add(listElement);
				}
				break;
			}
		}

		/// <summary>
		/// Never opts to merge two ListTransactionItem objects.
		/// </summary>
		/// <param name="olderTransaction">Any transaction item.</param>
		/// <returns>False.</returns>
		public override bool CanMerge(TransactionItem olderTransaction)
		{
			// Items are never merged, so each list change is undone and redone on its own.
			return false;
		}

		/// <summary>
		/// Attempted merge. Should never be called because we don't
		/// override CanMerge to return true for any cases.
		/// </summary>
		/// <param name="olderTransaction">Any transaction item.</param>
		/// <returns>None.</returns>
		[SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "non-CollectionTransaction", Justification = "TODO")]
		public override CollapseCommand Merge(TransactionItem olderTransaction)
		{
			// Not reached while CanMerge returns false.
			throw new InvalidOperationException("Cannot update the old value from a non-CollectionTransaction type.");
		}

		/// <summary>
		/// Enqueues no event notification. The generic form of this
		/// transaction item handles the generic view of events.
		/// </summary>
		/// <param name="eventManager">Pending events.</param>
		/// <param name="order">Event processing order.</param>
		public override void EnqueueEvents(TransactedEventManager eventManager, NotificationOrder order)
		{
		}
	}
}
