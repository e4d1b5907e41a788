namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The change of an element's owner: it was added, removed or moved.
    /// </summary>
    public class OwnerComponentTransactionItem : TransactionItem
    {
    }
}
