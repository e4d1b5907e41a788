namespace NationalInstruments.SourceModel
{
    // Written new: an element is told of each change of one of its properties once the change's transaction has ended
    // (362's tab control passes its tab order on to its tabs then).
    public abstract partial class Element
    {
        /// <summary>Called after a transaction that changed one of the element's properties ended; nothing by default.</summary>
        /// <param name="item">The change.</param>
        protected internal virtual void OnPropertyTransacted(TransactionItem item)
        {
        }

        /// <summary>
        /// Called after a transaction that changed a property the element manages itself (one it records with the
        /// transaction recruiter's Enlist calls, <see cref="TypedPropertyTransactionItem{T}"/>) ended, after
        /// <see cref="OnPropertyTransacted"/>; nothing by default (267's variables and nodes, 223's C variables and 371's
        /// models override it).
        /// </summary>
        /// <param name="item">The change.</param>
        protected internal virtual void OnNestedPropertyTransacted(TransactionItem item)
        {
        }
    }
}
