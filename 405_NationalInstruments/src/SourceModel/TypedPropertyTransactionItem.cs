namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The change of a property of type <typeparamref name="T"/>.
    /// </summary>
    public class TypedPropertyTransactionItem<T> : PropertyTransactionItem
    {
    }
}
