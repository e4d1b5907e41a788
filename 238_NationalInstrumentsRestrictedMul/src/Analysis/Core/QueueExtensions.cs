using System.Collections.Generic;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Helper extension methods for manipulating Queue objects.
    /// </summary>
    public static class QueueExtensions
    {
        /// <summary>
        /// Enqueues an IEnumerable into the supplied Queue. Useful when 
        /// wanting to setup a queue out of an intial collection.
        /// </summary>
        /// <typeparam name="T">The type contained within the queue.</typeparam>
        /// <param name="that">The Queue to enqueue items into.</param>
        /// <param name="range">The Enumerable to be injected into the Queue.</param>
        public static void EnqueueRange<T>(this Queue<T> that, IEnumerable<T> range)
        {
            // Items are enqueued in enumeration order, so the first item is dequeued first. An
            // empty range leaves the queue unchanged.
            foreach (T item in range)
            {
                that.Enqueue(item);
            }
        }
    }
}
