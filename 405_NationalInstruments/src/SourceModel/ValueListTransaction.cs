using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part of this generation): what a view that mirrors a model's list (362's list box
    // view model) reads from the record of one change of the list to make the same change, or its reverse, on the view.

    /// <summary>
    /// The record of one change of a list an element keeps (<see cref="ListTransactionItem{T}"/>), as a view that
    /// mirrors the list reads it.
    /// </summary>
    public abstract class ValueListTransaction : TransactionItem
    {
        /// <summary>Initializes a new instance of the <see cref="ValueListTransaction"/> class.</summary>
        /// <param name="targetElement">The changed element.</param>
        /// <param name="hints">The kind of the change.</param>
        protected ValueListTransaction(Element targetElement, TransactionHints hints)
            : base(targetElement, hints)
        {
        }

        /// <summary>Gets how the list changed.</summary>
        public abstract ListChangeType ChangeType { get; }

        /// <summary>Gets the index of the changed item.</summary>
        public abstract int Index { get; }

        /// <summary>Gets the item before the change (the removed or replaced one).</summary>
        public abstract object OldValue { get; }

        /// <summary>Gets the item after the change (the added or replacing one).</summary>
        public abstract object NewValue { get; }

        /// <summary>Gets the items a clear removed (empty for other changes).</summary>
        public abstract IEnumerable<object> CollectionCache { get; }
    }
}
