namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Defines an interface for a <see cref="HistoryBuffer"/>, which in turn defines a 
    /// one-dimensional bounded queue, or list of data with pre-defined capacity.
    /// </summary>
    public interface IHistoryBuffer : System.Collections.IEnumerable, IDeepCopyData
    {
        #region Properties

        /// <summary>
        /// The number of data items that can be contained in the history buffer at any given time
        /// before old existing data is discarded to make room for new values.
        /// </summary>
        int Capacity
        {
            get;
        }

        /// <summary>
        /// Gets the number of items currently contained in this history buffer.
        /// </summary>
        int Count
        {
            // Count never exceeds Capacity, while TotalCount keeps counting trimmed values.
            // Example: with Capacity 5 after 8 appends, Count is 5 and TotalCount is 8.
            get;
        }

        /// <summary>
        /// Gets the total count of data including past trimmed data
        /// </summary>
        int TotalCount
        {
            get;
        }

        /// <summary>
        /// This number indicates the position of where new data is placed in history buffers that
        /// are implemented as ring buffers. This value gets incremented once the history buffer
        /// becomes full. Using the verifier value, we can use the following calculation to figure
        /// out the actual index of the value: actualIndex = (index + verifier)%count;
        /// </summary>
        int Verifier
        {
            // Example of the index formula: with count 5 and verifier 3, index 4 maps to (4 + 3) %
            // 5 = 2.
            get;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Clones the history buffer, but creates one with a different capacity.
        /// </summary>
        /// <param name="newCapacity">The capacity of the newly created history buffer.</param>
        /// <returns>A new history buffer with the specified capacity.</returns>
        IHistoryBuffer CloneWithNewCapacity(int newCapacity);

        #endregion
    }
}
