using System;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The change of a transacted collection (<see cref="TransactedSet{T}"/>, <see cref="TransactedCollection{T}"/>,
    /// <see cref="TransactedDictionary{TKey, TValue}"/>) of an element: undone and redone through the collection that the
    /// element holds at that time (written new with the transacted collections).
    /// </summary>
    internal sealed class TransactedCollectionTransactionItem : TransactionItem
    {
        private readonly string _propertyName;
        private readonly Action<Element> _rollback;
        private readonly Action<Element> _recommit;

        /// <summary>
        /// Makes the item of a change of <paramref name="owner"/>'s collection.
        /// </summary>
        /// <param name="owner">The element whose collection changed.</param>
        /// <param name="propertyName">The name of the property that holds the collection, or null.</param>
        /// <param name="rollback">Undoes the change on the element's collection.</param>
        /// <param name="recommit">Redoes the change on the element's collection.</param>
        public TransactedCollectionTransactionItem(Element owner, string propertyName, Action<Element> rollback, Action<Element> recommit)
            : base(owner, TransactionHints.Semantic)
        {
            _propertyName = propertyName;
            _rollback = rollback;
            _recommit = recommit;
        }

        /// <inheritdoc />
        public override string PropertyName => _propertyName;

        /// <inheritdoc />
        protected internal override void Rollback(TransactionItemCallbackReason reason) => _rollback(TargetElement);

        /// <inheritdoc />
        protected internal override void Recommit() => _recommit(TargetElement);
    }
}
