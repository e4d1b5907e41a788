/*
 * Holds items in five first-in, first-out buckets keyed by AsyncTaskPriority and hands them out
 * from the highest non-empty bucket first, oldest first within a bucket. Priority0 through
 * Priority3 each get their own bucket, created on first use, and every other priority value shares
 * the top bucket, which dequeue and the highest-priority lookup treat as Priority8. Each mutating
 * public method takes the optional internal lock and then calls a Do* worker that updates the
 * bucket, the running _count and the cached highest waiting priority together. Removal and
 * priority changes rebuild the affected bucket by copying it without the matching items. When the
 * internal lock is in use, the virtual hooks EnqueueComplete and LowPriorityDequeueOccurred run
 * while it is held.
 */
using System;
using System.Diagnostics;

namespace NationalInstruments.Core
{
    // A priority queue for the async task object model to use internally
    // to store the task priority Queues
    /// <summary>
    /// A class to handle queuing async tasks of arbritrary type with
    /// five task priority queues.
    /// Each task object and its respective priority are queued via a 
    /// 3 parameter Enqueue method.
    /// Given an object and a new priority ChangePriority can be
    /// used to ask the queue to change the priority of the object.
    /// Dequeueing is slightly different than a simple FIFO queue.
    /// Objects queued with higher priority are given precidence
    /// This is not to be used to store the entire queue of objects
    /// to be run by the AsyncTaskScheduler, this is for use internal to
    /// the Queue Object Model to organize the tasks to be run according
    /// to their respective priority
    /// </summary>
    public class AsyncTaskPriorityQueue<T>
    {
        /// <summary>
        /// Null when the queue was built with useInternalLock false; every public method then skips
        /// locking, so the caller must serialize all access itself.
        /// </summary>
        private object _lock;
        /// <summary>
        /// Running total across all five buckets, kept in step by DoEnqueue, DoDequeue, DoRemove
        /// and DoChangePriority so that Count never has to walk the buckets.
        /// </summary>
        private int _count;

        /// <summary>
        /// Each bucket stays null until DoEnqueue first needs it, so every reader checks for null
        /// before touching Count or calling Dequeue.
        /// </summary>
        private System.Collections.Generic.Queue<T> _workerLowestQueue;
        private System.Collections.Generic.Queue<T> _workerLowQueue;
        private System.Collections.Generic.Queue<T> _workerNormalQueue;
        private System.Collections.Generic.Queue<T> _workerHighQueue;
        private System.Collections.Generic.Queue<T> _workerHighestQueue;

        /// <summary>
        /// Cached result for HighestWaitingPriority, raised on enqueue and recomputed from the
        /// buckets after dequeue, remove and downward priority changes.
        /// </summary>
        private AsyncTaskPriority _highestPriority = AsyncTaskPriority.Priority0;

        /// <summary>
        /// Constructs a AsyncTaskPriorityQueue object
        /// </summary>
        public AsyncTaskPriorityQueue()
            : this(true)
        {
        }

        /// <summary>
        /// Passing false leaves _lock null, which turns every lock block below into a direct call.
        /// </summary>
        public AsyncTaskPriorityQueue(bool useInternalLock)
        {
            if (useInternalLock)
            {
                _lock = new object();
            }
        }

        /// <summary>
        /// Read without taking the lock. Priority0 is reported both when the queue is empty and
        /// when only the lowest bucket holds items, so check Count to tell them apart.
        /// </summary>
        public AsyncTaskPriority HighestWaitingPriority
        {
            get { return _highestPriority; }
        }

        /// <summary>
        /// Also read without the lock, so under concurrent use the value may already be stale when
        /// the caller acts on it.
        /// </summary>
        public int Count
        {
            get { return _count; }
        }

        /// <summary>
        /// Enqueues the task with the assigned Async Task Priority
        /// </summary>
        /// <param name="value">The value to queue</param>
        /// <param name="priority">The priority in which to queue the value with</param>
        public void Enqueue(T value, AsyncTaskPriority priority)
        {
            Enqueue(value, priority, null);
        }

        /// <summary>
        /// The optional enqueueAction is invoked with the value right after it is stored and before
        /// EnqueueComplete, both under the lock when one exists.
        /// </summary>
        public virtual void Enqueue(
            T value,
            AsyncTaskPriority priority,
            Action<T> enqueueAction)
        {
            if (_lock != null)
            {
                lock (_lock)
                {
                    DoEnqueue(value, priority, enqueueAction);
                }
            }
            else
            {
                DoEnqueue(value, priority, enqueueAction);
            }
        }

        /// <summary>
        /// Returns true without searching when the two priorities are equal, even if the value is
        /// not queued at all. Otherwise it reports whether any copy was found under oldPriority.
        /// </summary>
        public bool ChangePriority(
            T value,
            AsyncTaskPriority oldPriority,
            AsyncTaskPriority newPriority)
        {
            if (oldPriority == newPriority)
            {
                return true;
            }
            if (_lock != null)
            {
                lock (_lock)
                {
                    return DoChangePriority(value, oldPriority, newPriority);
                }
            }
            else
            {
                return DoChangePriority(value, oldPriority, newPriority);
            }
        }

        /// <summary>
        /// Removes the item from the the old queue level and enqueues it
        /// into the new queue level
        /// </summary>
        /// <param name="value">The value in which to change the priority</param>
        /// <param name="oldPriority">The priority for which the value currently resides at</param>
        /// <param name="newPriority">The priority for which we are to move the value to</param>
        protected bool DoChangePriority(
            T value,
            AsyncTaskPriority oldPriority,
            AsyncTaskPriority newPriority)
        {
            // Stays 0 when the old bucket was never created, which makes the method a no-op that
            // returns false.
            int removed = 0;
            switch (oldPriority)
            {
                case AsyncTaskPriority.Priority0:
                    if (_workerLowestQueue != null)
                    {
                        _workerLowestQueue = RemoveFromQueue(
                            _workerLowestQueue,
                            value, true, out removed);
                    }
                    break;
                case AsyncTaskPriority.Priority1:
                    if (_workerLowQueue != null)
                    {
                        _workerLowQueue = RemoveFromQueue(
                            _workerLowQueue,
                            value, true, out removed);
                    }
                    break;
                case AsyncTaskPriority.Priority2:
                    if (_workerNormalQueue != null)
                    {
                        _workerNormalQueue = RemoveFromQueue(
                            _workerNormalQueue,
                            value,
                            true, out removed);
                    }
                    break;
                case AsyncTaskPriority.Priority3:
                    if (_workerHighQueue != null)
                    {
                        _workerHighQueue = RemoveFromQueue(
                            _workerHighQueue,
                            value,
                            true, out removed);
                    }
                    break;
                // Any priority other than Priority0 through Priority3 maps to the shared top
                // bucket, matching the mapping in DoEnqueue.
                default:
                    if (_workerHighestQueue != null)
                    {
                        _workerHighestQueue = RemoveFromQueue(
                            _workerHighestQueue,
                            value,
                            true, out removed);
                    }
                    break;
            }
            // Every equal copy is moved, not only the first. For example, with [A, B, A] in the
            // old bucket, both copies of A go to the new bucket in their old relative order.
            // Subtracting before re-enqueueing nets the count out, because each DoEnqueue call
            // adds one back.
            if (removed != 0)
            {
                _count -= removed;
                for (int i = 0; i < removed; i++)
                {
                    // The moved items go to the back of the new bucket, so they lose their place
                    // in line. No enqueueAction is passed, but EnqueueComplete still runs for each
                    // copy.
                    DoEnqueue(value, newPriority, null);
                }
            }
            // A move to a higher priority is already recorded by DoEnqueue. A move downward may
            // have emptied the top bucket, so the cache is rebuilt from the buckets.
            if (oldPriority > newPriority)
            {
                UpdateHightestPriority();
            }

            return removed != 0;
        }

        public bool Remove(T value)
        {
            if (_lock != null)
            {
                lock (_lock)
                {
                    return DoRemove(value);
                }
            }
            else
            {
                return DoRemove(value);
            }
        }

        /// <summary>
        /// Removes at most one occurrence overall, searching from the lowest bucket upward and
        /// stopping at the first bucket that held a match.
        /// </summary>
        private bool DoRemove(T value)
        {
            int removed = 0;
            if (_workerLowestQueue != null)
            {
                _workerLowestQueue = RemoveFromQueue(_workerLowestQueue, value, false, out removed);
            }
            // The removed == 0 guard stops the search once one bucket has yielded a match, so a
            // value queued at several priorities loses only its lowest-priority copy.
            if (removed == 0 && _workerLowQueue != null)
            {
                _workerLowQueue = RemoveFromQueue(_workerLowQueue, value, false, out removed);
            }
            if (removed == 0 && _workerNormalQueue != null)
            {
                _workerNormalQueue = RemoveFromQueue(_workerNormalQueue, value, false, out removed);
            }
            if (removed == 0 && _workerHighQueue != null)
            {
                _workerHighQueue = RemoveFromQueue(_workerHighQueue, value, false, out removed);
            }
            if (removed == 0 && _workerHighestQueue != null)
            {
                _workerHighestQueue = RemoveFromQueue(_workerHighestQueue, value, false, out removed);

            }
            if (removed != 0)
            {
                // Decrements by exactly one, because removeAll is false and RemoveFromQueue drops
                // a single item at most.
                _count -= 1;
            }
            // Recomputed even when nothing was removed. This is harmless but keeps the cache in
            // line with the buckets.
            UpdateHightestPriority();
            return removed != 0;
        }

        /// <summary>
        /// Builds a fresh queue instead of editing in place, because Queue&lt;T&gt; cannot remove
        /// from the middle; the caller must store the returned queue. Items that are kept keep
        /// their order.
        /// </summary>
        private System.Collections.Generic.Queue<T> RemoveFromQueue(
            System.Collections.Generic.Queue<T> queue,
            T value,
            bool removeAll,
            out int removed)
        {
            removed = 0;
            var newQueue = new System.Collections.Generic.Queue<T>(queue.Count);
            foreach (T item in queue)
            {
                // With removeAll false, only the first match is dropped and later matches are
                // kept. For example, [A, B, A] becomes [B, A] with removed = 1, while removeAll
                // true gives [B] with removed = 2.
                if (item.Equals(value) && !(removed != 0 && removeAll == false))
                {
                    removed++;
                }
                else
                {
                    newQueue.Enqueue(item);
                }
            }
            return newQueue;
        }

        /// <summary>
        /// Exposes the internal lock object, or null when locking is off, so derived classes can
        /// call the protected Do* methods under the same lock.
        /// </summary>
        protected object Lock
        {
            get { return _lock; }
        }

        /// <summary>
        /// Calls to this method are compiled away unless DEBUG or ENABLE_LOGGING is defined.
        /// </summary>
        [Conditional("DEBUG"), Conditional("ENABLE_LOGGING")]
        private void VerifyCount()
        {
            int count = 0;
            if (_workerLowestQueue != null)
            {
                count += _workerLowestQueue.Count;
            }
            if (_workerLowQueue != null)
            {
                count += _workerLowQueue.Count;
            }
            if (_workerNormalQueue != null)
            {
                count += _workerNormalQueue.Count;
            }
            if (_workerHighQueue != null)
            {
                count += _workerHighQueue.Count;
            }
            if (_workerHighestQueue != null)
            {
                count += _workerHighestQueue.Count;
            }
        }

        /// <summary>
        /// Checks to see which task queue corresponds to the given Async 
        /// Task Priority and enqueues the value.
        /// </summary>
        /// <param name="value">The value to queue</param>
        /// <param name="priority">The priority for which to queue the value with</param>
        protected void DoEnqueue(
            T value,
            AsyncTaskPriority priority,
            Action<T> enqueueAction)
        {
            // Incremented before the bucket is touched, so Count already includes the value when
            // enqueueAction and EnqueueComplete observe the queue.
            _count++;
            switch (priority)
            {
                case AsyncTaskPriority.Priority0:
                    if (_workerLowestQueue == null)
                    {
                        _workerLowestQueue = new System.Collections.Generic.Queue<T>();
                    }
                    _workerLowestQueue.Enqueue(value);
                    break;
                case AsyncTaskPriority.Priority1:
                    if (_workerLowQueue == null)
                    {
                        _workerLowQueue = new System.Collections.Generic.Queue<T>();
                    }
                    _workerLowQueue.Enqueue(value);
                    break;
                case AsyncTaskPriority.Priority2:
                    if (_workerNormalQueue == null)
                    {
                        _workerNormalQueue = new System.Collections.Generic.Queue<T>();
                    }
                    _workerNormalQueue.Enqueue(value);
                    break;
                case AsyncTaskPriority.Priority3:
                    if (_workerHighQueue == null)
                    {
                        _workerHighQueue = new System.Collections.Generic.Queue<T>();
                    }
                    _workerHighQueue.Enqueue(value);
                    break;
                default:
                    if (_workerHighestQueue == null)
                    {
                        _workerHighestQueue = new System.Collections.Generic.Queue<T>();
                    }
                    _workerHighestQueue.Enqueue(value);
                    break;
            }
            // The cache only ever rises here, since an enqueue cannot lower the highest waiting
            // priority.
            if (priority > _highestPriority)
            {
                _highestPriority = priority;
            }

            // The value is already stored in its bucket when this callback runs.
            if (enqueueAction != null)
            {
                enqueueAction(value);
            }

            EnqueueComplete(value, priority);
        }

        /// <summary>
        /// Extension point for derived classes, called after each stored item, including the copies
        /// re-added by DoChangePriority.
        /// </summary>
        protected virtual void EnqueueComplete(T value, AsyncTaskPriority priority)
        {
        }

        /// <summary>
        /// Dequeues the highest priority object with the least priority
        /// being Priority0.
        /// </summary>
        /// <returns>The highest priority object that is in the queue</returns>
        public T Dequeue()
        {
            if (_lock != null)
            {
                lock (_lock)
                {
                    return DoDequeue(AsyncTaskPriority.Priority0, true);
                }
            }
            else
            {
                return DoDequeue(AsyncTaskPriority.Priority0, true);
            }
        }

        /// <summary>
        /// Only buckets whose priority passes MatchesPriority are searched. For example, Priority2
        /// with inclusive false allows just the Priority3 bucket and the top bucket. Returns
        /// default(T) when none of them has items.
        /// </summary>
        public T Dequeue(AsyncTaskPriority minPriority, bool inclusive)
        {
            if (_lock != null)
            {
                lock (_lock)
                {
                    return DoDequeue(minPriority, inclusive);
                }
            }
            else
            {
                return DoDequeue(minPriority, inclusive);
            }
        }

        /// <summary>
        /// Checks the external queues to see which one holds the an object
        /// with the highest task priority, then dequeues it
        /// </summary>
        protected T DoDequeue(AsyncTaskPriority minPriority, bool inclusive)
        {
            T result;
            DoDequeue(out result, minPriority, inclusive);
            return result;
        }

        /// <summary>
        /// Tries the buckets from top to bottom and takes the first eligible, non-empty one. The
        /// bool result is the only way to tell an empty result from a stored default(T).
        /// </summary>
        protected bool DoDequeue(out T result, AsyncTaskPriority minPriority, bool inclusive)
        {
            System.Collections.Generic.Queue<T> q = null;
            // The shared top bucket is tested as Priority8, so a minPriority at or above Priority8
            // excludes it unless inclusive is true.
            if (MatchesPriority(AsyncTaskPriority.Priority8, minPriority, inclusive)
                && _workerHighestQueue != null
                && _workerHighestQueue.Count != 0)
            {
                q = _workerHighestQueue;
            }
            else if (MatchesPriority(AsyncTaskPriority.Priority3, minPriority, inclusive)
                     && _workerHighQueue != null
                     && _workerHighQueue.Count != 0)
            {
                q = _workerHighQueue;
            }
            else if (MatchesPriority(AsyncTaskPriority.Priority2, minPriority, inclusive)
                     && _workerNormalQueue != null
                     && _workerNormalQueue.Count != 0)
            {
                // The hook fires when a normal, low or lowest bucket is chosen, before its item is
                // taken. It never fires for the two upper buckets.
                LowPriorityDequeueOccurred();
                q = _workerNormalQueue;
            }
            else if (MatchesPriority(AsyncTaskPriority.Priority1, minPriority, inclusive)
                     && _workerLowQueue != null
                     && _workerLowQueue.Count != 0)
            {
                LowPriorityDequeueOccurred();
                q = _workerLowQueue;
            }
            else if (MatchesPriority(AsyncTaskPriority.Priority0, minPriority, inclusive)
                     && _workerLowestQueue != null
                     && _workerLowestQueue.Count != 0)
            {
                LowPriorityDequeueOccurred();
                q = _workerLowestQueue;
            }
            if (q != null)
            {
                _count--;
                result = q.Dequeue();
                // Dequeuing may empty the top non-empty bucket, so the cache is rebuilt after
                // every successful dequeue.
                UpdateHightestPriority();
                return true;
            }
            else
            {
                result = default(T);
                return false;
            }
        }

        /// <summary>
        /// Compares the underlying enum values. An equal priority passes only when inclusive is
        /// true.
        /// </summary>
        private bool MatchesPriority(AsyncTaskPriority priority, AsyncTaskPriority minPriority, bool inclusive)
        {
            if (priority > minPriority)
            {
                return true;
            }
            else if (priority == minPriority && inclusive)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Extension point for derived classes, invoked from DoDequeue under the lock whenever a
        /// Priority2 or lower bucket supplies the item.
        /// </summary>
        protected virtual void LowPriorityDequeueOccurred()
        {
        }

        private void UpdateHightestPriority()
        {
            _highestPriority = DoGetHighestPriority();
        }

        /// <summary>
        /// Returns the representative priority of the first non-empty bucket from the top,
        /// reporting the shared top bucket as Priority8.
        /// </summary>
        protected AsyncTaskPriority DoGetHighestPriority()
        {
            if (_workerHighestQueue != null
                && _workerHighestQueue.Count != 0)
            {
                return AsyncTaskPriority.Priority8;
            }
            if (_workerHighQueue != null
                && _workerHighQueue.Count != 0)
            {
                return AsyncTaskPriority.Priority3;
            }
            if (_workerNormalQueue != null
                && _workerNormalQueue.Count != 0)
            {
                return AsyncTaskPriority.Priority2;
            }
            if (_workerLowQueue != null
                && _workerLowQueue.Count != 0)
            {
                return AsyncTaskPriority.Priority1;
            }
            else
            {
                // Reached both when only the lowest bucket has items and when every bucket is
                // empty or absent.
                return AsyncTaskPriority.Priority0;
            }
        }
    }
}
