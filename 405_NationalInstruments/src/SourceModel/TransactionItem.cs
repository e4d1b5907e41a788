namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// One change recorded by a transaction, which can be undone and redone.
    /// </summary>
    public abstract class TransactionItem
    {
    }
}
