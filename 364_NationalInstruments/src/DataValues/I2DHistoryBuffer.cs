namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Defines an interface for a HistoryBuffer, which in turn defines a queue of data with
    /// pre-defined capacity.
    /// </summary>
    public interface I2DHistoryBuffer : IHistoryBuffer, System.Collections.IEnumerable, IDeepCopyData
    {
        #region Properties

        /// <summary>
        /// Total number of data items that can be contained in the dimension referenced as the
        /// width dimension for the history buffer.
        /// </summary>
        int Width
        {
            // Get-only. CloneWithNewCapacity takes only a capacity, so this interface gives no way
            // to change the width.
            get;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the value at the specified indexes.
        /// </summary>
        /// <param name="index1">Index into the first dimension.</param>
        /// <param name="index2">Index into the second dimension.</param>
        /// <returns>Value at the specified indexes.</returns>
        object GetValue(int index1, int index2);

        #endregion
    }
}
