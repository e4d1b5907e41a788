namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// A value read for each vertex or edge (harness latency, FIFO latency, buffer depth, ...).
    /// </summary>
    public interface IProperty<TKey, TValue>
    {
        TValue this[TKey key] { get; }
    }
}
