namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Defines an interface for a generic HistoryBuffer, which in turn defines a queue of data with
    /// pre-defined capacity.
    /// </summary>
    /// <typeparam name="T">The type of data the history buffer holds.</typeparam>
    public interface I2DHistoryBuffer<T> : I2DHistoryBuffer
    {
        #region Properties

        /// <summary>
        /// Gets the contents of a history buffer given the index.
        /// </summary>
        /// <param name="index1">The horizontal (or first) index.</param>
        /// <param name="index2">The vertical (or second) index.</param>
        T this[int index1, int index2]
        {
            // Read-only: this interface changes contents only through Append and UpdateFrom.
            // index1 is the first, horizontal index and index2 the second, vertical one, so
            // swapping them reads a different cell. In Append, totalNewRows may exceed the array's
            // rows, for example 2 rows passed with totalNewRows 5.
            get;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Updates this history buffer to match the source history buffer's capacity and
        /// contents.
        /// </summary>
        /// <param name="source">The source history buffer to copy.</param>
        void UpdateFrom(I2DHistoryBuffer<T> source);

        /// <summary>
        /// Adds the specified values to the history buffer.
        /// </summary>
        /// <param name="values">An array with the values to add.</param>
        void Append(T[,] values);

        /// <summary>
        /// Adds the specified values to the history buffer.
        /// </summary>
        /// <param name="values">An array with the values to add.</param>
        /// <param name="totalNewRows">Total number of new rows to add (could be more than the number
        /// of rows in the passed in array).</param> 
        void Append(T[,] values, int totalNewRows);

        #endregion
    }
}
