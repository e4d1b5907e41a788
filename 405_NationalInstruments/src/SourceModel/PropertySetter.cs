namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Sets a property's field to a value recorded by a transaction item, when the item is undone, redone or canceled.
    /// </summary>
    /// <typeparam name="T">The value type.</typeparam>
    /// <param name="value">The value.</param>
    /// <param name="reason">Why the value is set.</param>
    public delegate void PropertySetter<T>(T value, TransactionItemCallbackReason reason);
}
