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
    }
}
