using System.Collections.Generic;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Defines an interface for a generic <see cref="HistoryBuffer"/>, which in turn defines a bounded queue, or
    /// list of data with pre-defined capacity. Internal implementations of this interface could use generic trait
    /// type HistoryBuffers when trying to parameterize element types.
    /// </summary>
    /// <typeparam name="T">The type of data the history buffer holds.</typeparam>
    public interface IHistoryBuffer<T> : IHistoryBuffer, System.Collections.Generic.IList<T>
    {
        #region Methods

        /// <summary>
        /// Updates this <see cref="IHistoryBuffer"/> to match the source history buffer's capacity and
        /// contents.
        /// </summary>
        /// <param name="source">The source history buffer to copy.</param>
        void UpdateFrom(IHistoryBuffer<T> source);

        /// <summary>
        /// Adds a value to this <see cref="IHistoryBuffer{T}"/>.
        /// </summary>
        /// <param name="value">The value to add</param>
        void Append(T value);
        
        /// <summary>
        /// Adds the values to the end of this <see cref="IHistoryBuffer{T}"/>.
        /// </summary>
        /// <param name="values">The values to add.</param>
        void Append(T[] values);

        /// <summary>
        /// Adds the values to the end of this <see cref="IHistoryBuffer{T}"/>.
        /// </summary>
        /// <param name="values">The values to add.</param>
        /// <param name="totalNewElements">Total number of new elements to add (could be more than the number
        /// of elements in the passed in array).</param>
        void Append(T[] values, int totalNewElements);

        #endregion
    }
}
