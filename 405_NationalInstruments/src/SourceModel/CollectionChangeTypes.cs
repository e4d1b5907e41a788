namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A change to a collection of an element (see <see cref="GenericCollectionTransactionItem{T}"/>).
    /// </summary>
    public enum CollectionChangeTypes
    {
        /// <summary>An item was added.</summary>
        Add,

        /// <summary>An item was removed.</summary>
        Remove
    }
}
