using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Collections;

namespace NationalInstruments.LabVIEW.ExecutionFramework.Interfaces
{
    /// <summary>
    /// This interface represents a history buffer.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "Buffer is a synonym of Collection in this case")]
    public interface IHistoryBuffer : IEnumerable
    {
        /// <summary>
        /// Gets the number of elements this buffer will retain.
        /// </summary>
        int Capacity { get; }

        /// <summary>
        /// Gets the current number of elements in this buffer.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Gets the total number of elements this buffer has had.
        /// </summary>
        int TotalCount { get; }

        /// <summary>
        /// Gets the verifier for this buffer.
        /// </summary>
        int Verifier { get; }
        /// <summary>
        /// The event args carry only a count of new points, never the values, so a handler must
        /// read the new data back from the buffer itself.
        /// </summary>
        event EventHandler<HistoryBufferDataChangedEventArgs> DataChanged;
    }

    /// <summary>
    /// Typed History Buffer
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "Buffer is a synonym of Collection in this case")]
    public interface IHistoryBuffer<T> : IEnumerable<T>, IList<T>, IHistoryBuffer
    {
        /// <summary>
        /// Will update this instance from the source instance
        /// </summary>
        /// <param name="source"></param>
        void UpdateFrom(IHistoryBuffer<T> source);

        /// <summary>
        /// Will append a new value to the end of the buffer.  If the buffer will overflow, data will 
        /// be shifted out.
        /// </summary>
        /// <param name="val"></param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "val", Justification = "TODO")]
        void Append(T val);

        /// <summary>
        /// Will append a new set of data to the end of the buffer.  If the buffer will overflow, data will 
        /// be shifted out.
        /// </summary>
        /// <param name="val"></param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "val", Justification = "TODO")]
        void Append(IEnumerable<T> val);
    }
}
