namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Provides safe, read-only access to a data value using a specified interface.
    /// </summary>
    /// <typeparam name="T">The type of read-only interface to use for accessing the data value.</typeparam>
    public interface IReadLockedDataView<out T> : IReadLockedDataView
    {
        /// <summary>
        /// The data value represented by this data view.
        /// </summary>
        T Value { get; }
    }
}
