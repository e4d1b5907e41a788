namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The change of a property of an element.
    /// </summary>
    public abstract class PropertyTransactionItem : TransactionItem
    {
    }
}
