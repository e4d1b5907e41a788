namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Provides safe read-write access to a data value.
    /// </summary>
    /// <typeparam name="T">The type of read-only interface to use for getting data out of the data value.</typeparam>
    public interface IWriteLockedDataView<T> : IWriteLockedDataView
    {
        /// <summary>
        /// The data value represented by this data view.
        /// </summary>
        T Value { get; }
    }
}
