using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// An internal transaction item describing a collection change
    /// </summary>
    /// <typeparam name="T">The type of item to change. </typeparam>
    public class GenericCollectionTransactionItem<T> : TransactionItem
    {
        private CollectionChangeTypes _changeType;
        private ICollection<T> _collection;
        private T _item;

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericCollectionTransactionItem&lt;T&gt;" /> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="transactedCollection">The collection.</param>
        /// <param name="changeType">Type of the change.</param>
        /// <param name="item">The item.</param>
        public GenericCollectionTransactionItem(Element owner, ICollection<T> transactedCollection, CollectionChangeTypes changeType, T item)
            : base(owner)
        {
            _changeType = changeType;
            _collection = transactedCollection;
            _item = item;
        }

        /// <summary>
        /// Gets or sets the item that changed.
        /// </summary>
        /// <value>The item.</value>
        public T Item
        {
            get
            {
                return _item;
            }

            set
            {
                _item = value;
            }
        }

        /// <summary>
        /// Gets the collection that changed.
        /// </summary>
        /// <value>The collection.</value>
        public ICollection<T> Collection
        {
            get
            {
                return _collection;
            }

            private set
            {
                _collection = value;
            }
        }

        /// <summary>
        /// Gets the type of the change.
        /// </summary>
        /// <value>The type of the change.</value>
        public CollectionChangeTypes ChangeType
        {
            get
            {
                return _changeType;
            }

            private set
            {
                _changeType = value;
            }
        }

        /// <summary>
        /// Recommits the collection change.  This should the call the appropriate methods to
        /// make the data model match the change contained in this transaction.
        /// </summary>
        /// <param name="reportEvents">Specifies whether events should be reported.</param>
        /// <param name="reason">Indicates the reason for the callback, commit or undo/redo</param>
        public override void Recommit(bool reportEvents, TransactionItemCallbackReason reason)
        {
            // Recommit replays the recorded change, and Rollback applies its opposite. Change
            // types other than Add and Remove do nothing in both.
            switch (_changeType)
            {
                case CollectionChangeTypes.Add:
                    _collection.Add(_item);
                    break;

                case CollectionChangeTypes.Remove:
                    _collection.Remove(_item);
                    break;
            }
        }

        /// <summary>
        /// Rolls back the collection change.  This should the call the appropriate methods to
        /// make the data model not reflect the change contained in this transaction.
        /// </summary>
        /// <param name="reportEvents">Specifies whether events should be reported.</param>
        /// <param name="reason">Indicates the reason for the callback, commit or undo/redo</param>
        public override void Rollback(bool reportEvents, TransactionItemCallbackReason reason)
        {
            switch (_changeType)
            {
                // Undoing an Add removes the item. For a list with duplicates, this removes the
                // first equal item, which may not be the one added.
                case CollectionChangeTypes.Add:
                    _collection.Remove(_item);
                    break;

                case CollectionChangeTypes.Remove:
                    _collection.Add(_item);
                    break;
            }
        }

        /// <summary>
        /// Determines whether this collection transaction and another one with the same owner and same affected collection can be
        /// collapsed into a single <see cref="TransactionItem"/>.
        /// </summary>
        /// <param name="oldTransaction">A <see cref="TransactionItem"/> object representing the older transaction.</param>
        /// <returns>Always returns false.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public override bool CanMerge(TransactionItem oldTransaction)
        {
            // Merge always throws, so returning false here is what stops collection changes from
            // ever being collapsed together.
            return false;
        }

        /// <summary>
        /// Merging is not supported for collection transactions; this method always throws.
        /// </summary>
        /// <param name="olderTransaction">A <see cref="TransactionItem"/> object representing the older transaction.</param>
        /// <returns>Never returns.</returns>
        /// <exception cref="InvalidOperationException">Always thrown.</exception>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "non-CollectionTransaction", Justification = "TODO")]
        public override CollapseCommand Merge(TransactionItem olderTransaction)
        {
            throw new InvalidOperationException("Cannot update the old value from a non-CollectionTransaction type.");
        }

        /// <summary>
        /// Called to inform the transaction item that it needs to generate and publish and events
        /// to and <see cref="TransactedEventManager"/>.
        /// </summary>
        /// <param name="eventManager">The event manager.</param>
        /// <param name="order">The order.</param>
        public override void EnqueueEvents(TransactedEventManager eventManager, NotificationOrder order)
        {
        }
    }

    /// <summary>
    /// Extension methods for enlisting into collection transactions
    /// </summary>
    public static class CollectionTransactionItemExtensions
    {
        /// <summary>
        /// Enlists into a collection transaction a change of the model's meaning (<see cref="TransactionHints.Semantic"/>).
        /// </summary>
        public static void EnlistCollectionItem<T>(this ITransactionRecruiter recruiter, Element targetElement, ICollection<T> transactedCollection, CollectionChangeTypes changeType, T item)
        {
            recruiter.EnlistCollectionItem(targetElement, transactedCollection, changeType, item, TransactionHints.Semantic);
        }

        /// <summary>
        /// Enlists into a collection transaction.
        /// </summary>
        /// <typeparam name="T">The type of object in the collection</typeparam>
        /// <param name="recruiter">Transaction recruiter being used.</param>
        /// <param name="targetElement">Target element for the send events.</param>
        /// <param name="transactedCollection">The transacted collection.</param>
        /// <param name="changeType">Type of the change.</param>
        /// <param name="item">The item.</param>
        /// <param name="hints">Hints for the transaction scope.</param>
        public static void EnlistCollectionItem<T>(this ITransactionRecruiter recruiter, Element targetElement, ICollection<T> transactedCollection, CollectionChangeTypes changeType, T item, TransactionHints hints)
        {
            // The owner element passed here becomes the transaction item's owner, and the hints
            // are set before the item is recorded.
            GenericCollectionTransactionItem<T> collectionTransaction = new GenericCollectionTransactionItem<T>(targetElement, transactedCollection, changeType, item);
            collectionTransaction.Hints = hints;
            recruiter.RecordTransaction(collectionTransaction);
        }
    }
}
