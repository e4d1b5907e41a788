using System;
using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The addition or removal of one item of an element's collection, undone and redone through the collection that the
    /// element holds at that time. Batch rules read the item and the kind of change.
    /// </summary>
    /// <typeparam name="T">The type of the collection's items.</typeparam>
    public class GenericCollectionTransactionItem<T> : TransactionItem
    {
        private readonly string _propertyName;
        private readonly Func<Element, ICollection<T>> _getCollection;

        /// <summary>
        /// Makes the item of a change of <paramref name="owner"/>'s collection.
        /// </summary>
        /// <param name="owner">The element whose collection changed.</param>
        /// <param name="propertyName">The name of the property that holds the collection.</param>
        /// <param name="getCollection">Gets the collection from the element.</param>
        /// <param name="changeType">Whether the item was added or removed.</param>
        /// <param name="item">The item added or removed.</param>
        /// <param name="hints">The transaction hints.</param>
        public GenericCollectionTransactionItem(Element owner, string propertyName, Func<Element, ICollection<T>> getCollection, CollectionChangeTypes changeType, T item, TransactionHints hints)
            : base(owner, hints)
        {
            _propertyName = propertyName;
            _getCollection = getCollection;
            ChangeType = changeType;
            Item = item;
        }

        /// <summary>
        /// Gets the item added or removed.
        /// </summary>
        public T Item { get; }

        /// <summary>
        /// Gets whether the item was added or removed.
        /// </summary>
        public CollectionChangeTypes ChangeType { get; }

        /// <inheritdoc />
        public override string PropertyName => _propertyName;

        /// <inheritdoc />
        protected internal override void Rollback(TransactionItemCallbackReason reason)
        {
            Apply(ChangeType == CollectionChangeTypes.Add ? CollectionChangeTypes.Remove : CollectionChangeTypes.Add);
        }

        /// <inheritdoc />
        protected internal override void Recommit()
        {
            Apply(ChangeType);
        }

        private void Apply(CollectionChangeTypes change)
        {
            var collection = _getCollection(TargetElement);
            if (change == CollectionChangeTypes.Add)
            {
                collection.Add(Item);
            }
            else
            {
                collection.Remove(Item);
            }
        }
    }

    /// <summary>
    /// Enlists the changes of an element's collection.
    /// </summary>
    public static class CollectionTransactionRecruiterExtensions
    {
        /// <summary>
        /// Enlists the addition or removal of one item of <paramref name="targetElement"/>'s collection (made already).
        /// </summary>
        /// <typeparam name="T">The type of the collection's items.</typeparam>
        /// <param name="recruiter">The transaction recruiter.</param>
        /// <param name="targetElement">The element whose collection changed.</param>
        /// <param name="propertyName">The name of the property that holds the collection.</param>
        /// <param name="getCollection">Gets the collection from the element.</param>
        /// <param name="changeType">Whether the item was added or removed.</param>
        /// <param name="item">The item.</param>
        /// <param name="hints">The transaction hints.</param>
        public static void EnlistCollectionItem<T>(this ITransactionRecruiter recruiter, Element targetElement, string propertyName, Func<Element, ICollection<T>> getCollection, CollectionChangeTypes changeType, T item, TransactionHints hints)
        {
            recruiter.EnlistTransactionItem(new GenericCollectionTransactionItem<T>(targetElement, propertyName, getCollection, changeType, item, hints));
        }
    }
}
