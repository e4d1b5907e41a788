namespace NationalInstruments.Restricted.MultirateDiagram.Base.Core
{
    /// <summary>
    /// A property whose value is read without knowing its type.
    /// </summary>
    public interface IProperty
    {
        object Value { get; }
    }

    /// <summary>
    /// A property whose changes are enlisted with the transaction engine (TransactedProperty).
    /// </summary>
    public interface ITransactedProperty<T> : IProperty
    {
        new T Value { get; set; }
    }

    /// <summary>
    /// A transacted property bounded by a minimum and a maximum.
    /// </summary>
    public interface ITransactedMinMaxProperty<T> : ITransactedProperty<T>
    {
        T Min { get; }

        T Max { get; }
    }
}
