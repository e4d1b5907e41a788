using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using NationalInstruments.Design;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Transaction item that warps polymorphic list operations (such as Add, Remove, Clear, and Replace) so that it can be undone and redone.
    /// </summary>
    /// <typeparam name="T">Generic type form the collection</typeparam>
    [DebuggerDisplay("GenericList {ChangeType} on {TargetElement.GetType().Name}'s collection, old value {OldValue} new value {NewValue}")]
    public class GenericListTransactionItem<T> : TransactionItem
    {
        private ListChangeTypes _changeType;
        private IList<T> _collection;
        private T _oldValue;
        private T _newValue;
        private int _index;

        /// <summary>
        /// Gets and sets the new value being inserted into the collection
        /// </summary>
        public T NewValue
        {
            get { return _newValue; }
            set { _newValue = value; }
        }

        /// <summary>
        /// Gets or sets the old value being replaced
        /// </summary>
        public T OldValue
        {
            get { return _oldValue; }
            set { _oldValue = value; }
        }

        /// <summary>
        /// Constructs an instance of the change tracker
        /// </summary>
        /// <param name="owner">The owning element</param>
        /// <param name="transactedList">The collection being transacted upon</param>
        /// <param name="changeType">The type of change that happened to the list</param>
        /// <param name="oldValue">The old value</param>
        /// <param name="newValue">The new value</param>
        /// <param name="index">The index of the list object altered</param>
        public GenericListTransactionItem(Element owner, IList<T> transactedList, ListChangeTypes changeType, T oldValue, T newValue, int index)
            : base(owner)
        {
            _changeType = changeType;
            _collection = transactedList;
            _oldValue = oldValue;
            _newValue = newValue;
            _index = index;
        }

        /// <summary>
        /// Gets and sets the collection being transacted on
        /// </summary>
        protected IList<T> Collection
        {
            get { return _collection; }
            private set { _collection = value; }
        }

        /// <summary>
        /// Gets or sets the _changeType applied to the list
        /// </summary>
        protected ListChangeTypes ChangeType
        {
            get { return _changeType; }
            set { _changeType = value; }
        }

        /// <summary>
        /// Commits changes to the list
        /// </summary>
        public override void Recommit(bool reportEvents, TransactionItemCallbackReason reason)
        {
            // Replaying depends on the list being in the same state it was in right after the
            // original edit, because Replace and Insert reuse the stored index. Move leaves the
            // list unchanged in both directions.
            switch (_changeType)
            {
                case ListChangeTypes.Replace:
                    _collection[_index] = _newValue;
                    break;
                case ListChangeTypes.Add:
                    _collection.Add(_newValue);
                    break;
                case ListChangeTypes.Remove:
                    // Remove deletes the element at the stored index, so the same copy as in the
                    // original edit is removed.
                    _collection.RemoveAt(_index);
                    break;
                case ListChangeTypes.Insert:
                    _collection.Insert(_index, _newValue);
                    break;
                case ListChangeTypes.Move:
                    break;
            }
        }

        /// <summary>
        /// Rolls back changes to the list
        /// </summary>
        public override void Rollback(bool reportEvents, TransactionItemCallbackReason reason)
        {
            // Each branch undoes the matching branch in Recommit. Undo must run in the reverse
            // order of the edits, so that the stored index points at the same slot again.
            switch (_changeType)
            {
                case ListChangeTypes.Replace:
                    _collection[_index] = _oldValue;
                    break;
                case ListChangeTypes.Add:
                    // Undoing Add removes the last element, which is the one the add appended.
                    _collection.RemoveAt(_collection.Count - 1);
                    break;
                case ListChangeTypes.Remove:
                    // Putting the old value back at its recorded index only restores the original
                    // order when the later edits have already been undone.
                    _collection.Insert(_index, _oldValue);
                    break;
                case ListChangeTypes.Insert:
                    _collection.RemoveAt(_index);
                    break;
                case ListChangeTypes.Move:
                    break;
            }
        }

        /// <inheritdoc />
        public override bool CanMerge(TransactionItem olderTransaction)
        {
            // List edits are never merged, so each one stays a separate undo step and Merge is not
            // expected to be reached.
            return false;
        }

        /// <inheritdoc />
        [SuppressMessageAttribute("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "non-CollectionTransaction", Justification = "TODO")]
        public override CollapseCommand Merge(TransactionItem olderTransaction)
        {
            throw new InvalidOperationException("Cannot update the old value from a non-CollectionTransaction type.");
        }

        /// <inheritdoc />
        public override void EnqueueEvents(TransactedEventManager eventManager, NotificationOrder order)
        {
            // Notifications are raised only when the list is a transacted collection. Plain lists
            // are edited silently, and cancelled items raise nothing.
            ITransactedCollection<T> c = this._collection as ITransactedCollection<T>;
            if (c != null && this.State != TransactionState.Cancelled)
            {
                // The same forward action is reported whether this runs after a commit or after a
                // rollback.
                c.EnqueueCollectionChanged(eventManager, this, this.CreateEventArgs(this.ConvertListActiontoNotifyAction(this._changeType)));
            }
        }

        private System.Collections.Specialized.NotifyCollectionChangedEventArgs CreateEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction listChangeType)
        {
            switch (listChangeType)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    // The index is passed as recorded. For an Add it is whatever the caller
                    // supplied, even though Recommit appends at the end.
                    return new System.Collections.Specialized.NotifyCollectionChangedEventArgs(listChangeType, _newValue, _index);
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    return new System.Collections.Specialized.NotifyCollectionChangedEventArgs(listChangeType, _oldValue, _index);
                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                    return new System.Collections.Specialized.NotifyCollectionChangedEventArgs(listChangeType);
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                    return new System.Collections.Specialized.NotifyCollectionChangedEventArgs(listChangeType, _newValue, _oldValue, _index);
                default:
                    // Actions with no case of their own here fall through to the replace-style
                    // arguments.
                    return new System.Collections.Specialized.NotifyCollectionChangedEventArgs(listChangeType, _newValue, _oldValue, _index);
            }
        }

        [SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TOOD")]
        private System.Collections.Specialized.NotifyCollectionChangedAction ConvertListActiontoNotifyAction(ListChangeTypes listChangeType)
        {
            switch (listChangeType)
            {
                // Insert has no case of its own and falls to the default, so it is reported as an
                // Add carrying the stored index. Move is reported the same way.
                case ListChangeTypes.Add:
                    return System.Collections.Specialized.NotifyCollectionChangedAction.Add;
                case ListChangeTypes.Remove:
                    return System.Collections.Specialized.NotifyCollectionChangedAction.Remove;
                case ListChangeTypes.Clear:
                    // Clear becomes Reset, which carries no items or index. Recommit and Rollback
                    // have no Clear case, so replaying a Clear does not change the list.
                    return System.Collections.Specialized.NotifyCollectionChangedAction.Reset;
                case ListChangeTypes.Replace:
                    return System.Collections.Specialized.NotifyCollectionChangedAction.Replace;

                default:
                    return System.Collections.Specialized.NotifyCollectionChangedAction.Add;
            }
        }

        [SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TOOD")]
        private System.Collections.Specialized.NotifyCollectionChangedAction ConvertListActiontoReverseNotifyAction(ListChangeTypes listChangeType)
        {
            switch (listChangeType)
            {
                // This gives the opposite action to the one above: Add becomes Remove and Remove
                // becomes Add. Clear and Replace map to themselves.
                case ListChangeTypes.Add:
                    return System.Collections.Specialized.NotifyCollectionChangedAction.Remove;
                case ListChangeTypes.Remove:
                    return System.Collections.Specialized.NotifyCollectionChangedAction.Add;
                case ListChangeTypes.Clear:
                    return System.Collections.Specialized.NotifyCollectionChangedAction.Reset;
                case ListChangeTypes.Replace:
                    return System.Collections.Specialized.NotifyCollectionChangedAction.Replace;

                default:
                    return System.Collections.Specialized.NotifyCollectionChangedAction.Add;
            }
        }
    }
}
