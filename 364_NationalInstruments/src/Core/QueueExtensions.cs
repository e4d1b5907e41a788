using System.Collections.Generic;

namespace NationalInstruments.Core
{
    /// <summary>
    /// QueueExtensions provides additional functionality to the Queue collection.
    /// </summary>
    public static class QueueExtensions
    {
        /// <summary>
        /// Enqueues a range of items.
        /// </summary>
        public static void EnqueueRange<T>(this Queue<T> that, IEnumerable<T> range)
        {
            // The range is enumerated once and its items are enqueued in order. An empty range
            // leaves the queue unchanged.
            foreach( T t in range)
            {
                that.Enqueue(t);
            }
        }
    }
}
