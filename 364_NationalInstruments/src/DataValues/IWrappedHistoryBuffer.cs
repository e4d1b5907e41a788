namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Defines an interface for wrapped history buffers. These are history buffers that are
    /// wrappers and inherit behavior from another history buffer.
    /// </summary>
    internal interface IWrappedHistoryBuffer
    {
        /// <summary>
        /// Gets or sets the previous sample count for this history buffer.
        /// </summary>
        int PreviousSampleCount
        {
            // PreviousSampleCount and ShiftAmount are settable, unlike Owner, so they can change
            // while the owner stays the same.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the amount that this history buffer is shifted.
        /// </summary>
        int ShiftAmount
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the owner of this history buffer.
        /// </summary>
        IHistoryBuffer Owner
        {
            // Get-only: the wrapper cannot be pointed at a different owner through this interface.
            get;
        }

        /// <summary>
        /// Returns the sample count for the index.
        /// </summary>
        /// <param name="index">The index of the history buffer we are looking at.</param>
        /// <returns>The sample count.</returns>
        int GetSampleCount(int index);
    }
}
