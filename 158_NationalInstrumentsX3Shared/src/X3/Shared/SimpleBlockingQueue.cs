using System.Collections.Generic;
using System.Threading;

namespace X3.Shared
{
    /// <summary>
    /// Simple blocking queue class. Exists because the .NET BlockingCollection class
    /// is so much more than we need in our shared files.
    /// </summary>
    /// <typeparam name="T">Queue item type.</typeparam>
    public class SimpleBlockingQueue<T>
    {
        /// <summary>
        /// Backing queue.
        /// </summary>
        private readonly Queue<T> _queue = new Queue<T>();

        /// <summary>
        /// Whether or not somebody has claimed us.
        /// </summary>
        private bool _claimed;

        /// <summary>
        /// Claims this Queue for the caller. Queues can only be
        /// claimed once.
        /// </summary>
        /// <returns>Whether or not we claimed it. False to indicate somebody else already claimed the queue.</returns>
        public bool Claim()
        {
            lock (_claimLockObject)
            {
                if (!_claimed)
                {
                    _claimed = true;
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public bool Claimed
        {
            get
            {
                bool wasClaimed;
                lock (_claimLockObject)
                {
                    wasClaimed = _claimed;
                }
                return wasClaimed;
            }
        }

        /// <summary>
        /// Lock object for claiming this queue. Claiming is exactly like locking once, and then never releasing the lock.
        /// </summary>
        private object _claimLockObject = new object();

        /// <summary>
        /// Enqueue an item to the end of the queue.
        /// This function never blocks.
        /// </summary>
        /// <param name="item"></param>
        public void Enqueue(T item)
        {
            lock (_queue)
            {
                _queue.Enqueue(item);
                if (_queue.Count == 1)
                {
                    Monitor.PulseAll(_queue);
                }
            }
        }

        /// <summary>
        /// Dequeue an item from the front of the queue.
        /// This function blocks until there is an item to dequeue.
        /// </summary>
        /// <returns></returns>
        public T Dequeue()
        {
            T item;
            lock (_queue)
            {
                while (_queue.Count == 0)
                {
                    Monitor.Wait(_queue);
                }
                item = _queue.Dequeue();
            }
            return item;
        }
    }
}
