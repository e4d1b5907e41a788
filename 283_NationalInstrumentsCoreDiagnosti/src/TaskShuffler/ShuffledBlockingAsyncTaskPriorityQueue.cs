using System.Collections.Generic;

namespace NationalInstruments.Core.Diagnostics.TaskShuffler
{
    /// <summary>
    /// Class that maintains 2 dictionary collection. Default dictionary, which contains enqueue requests and subsequently
    /// is queued to shuffle. Once the shuffled list is created, the permuted queue requests are enqueued into user defined base <see cref="BlockingAsyncTaskPriorityQueue{T}" /> .
    /// </summary>
    public class ShuffledBlockingAsyncTaskPriorityQueue : BlockingAsyncTaskPriorityQueue<PrioritizedTaskScheduler>
    {
        /// <summary>
        /// Each instance opens its own logger, which starts a new timestamped log folder.
        /// </summary>
        private readonly TaskShuffleLogger<PrioritizedTaskScheduler> _logger = new TaskShuffleLogger<PrioritizedTaskScheduler>();
        private readonly List<EnqueueableTask> _tasksToEnqueue;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShuffledBlockingAsyncTaskPriorityQueue"/> class.
        /// </summary>
        public ShuffledBlockingAsyncTaskPriorityQueue()
        {
            _tasksToEnqueue = new List<EnqueueableTask>();
            // Registering here means the shared timer drives the flush for every instance created.
            StartTimer();
        }

        private void StartTimer()
        {
            ShufflerTimer.AddTimerElapsedAction(EnqueueToPriorityQueue);
        }

        /// <summary>
        /// Enqueues a value into the queue in the relative position based on the comparison method and priority value.
        /// </summary>
        /// <param name="value">The value to enqueue.</param> 
        /// <param name="priority">The priority of the value being enqueued.</param>
        /// <param name="enqueueAction">The action which invokes the base queue instance corresponding to the specific shuffler.</param>
        public override void Enqueue(PrioritizedTaskScheduler value, AsyncTaskPriority priority, System.Action<PrioritizedTaskScheduler> enqueueAction)
        {
            lock (ShufflerLock.EnqueueLockInstance)
            {
                // The reset happens inside the lock so a flush cannot start between the reset and
                // the add.
                ShufflerTimer.Reset();
                _tasksToEnqueue.Add(new EnqueueableTask(value, priority, enqueueAction));
            }
            _logger.Write(value, true);
        }

        /// <summary>
        /// Runs only under ShufflerLock.EnqueueLockInstance, held by the timer callback and by
        /// Dispose.
        /// </summary>
        private void EnqueueToPriorityQueue()
        {
            // The order of all pending tasks is shuffled across priorities; the base queue then
            // places each one by its priority.
            var permutedList = TaskPermutationHelper.CreateShuffledCopy(_tasksToEnqueue);
            foreach (var enqueueTask in permutedList)
            {
                base.Enqueue(enqueueTask.Scheduler, enqueueTask.Priority, enqueueTask.EnqueueAction);
            }
            _tasksToEnqueue.Clear();
        }

        /// <summary>
        /// Actually disposes the object when isDisposing is true.
        /// </summary>
        /// <param name="isDisposing"><see cref="O:System.IDisposable.Dispose" /> was called.</param>
        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                lock (ShufflerLock.EnqueueLockInstance)
                {
                    // Pending tasks reach the base queue before it is disposed, so none are
                    // dropped.
                    EnqueueToPriorityQueue();
                }
                base.Dispose(isDisposing);
                ShufflerTimer.RemoveTimerElapsedAction(EnqueueToPriorityQueue);
            }
        }

        private class EnqueueableTask
        {
            public PrioritizedTaskScheduler Scheduler { get; set; }
            public AsyncTaskPriority Priority { get; set; }
            public System.Action<PrioritizedTaskScheduler> EnqueueAction { get; set; }

            public EnqueueableTask(PrioritizedTaskScheduler scheduler, AsyncTaskPriority priority, System.Action<PrioritizedTaskScheduler> enqueueAction)
            {
                Scheduler = scheduler;
                Priority = priority;
                EnqueueAction = enqueueAction;
            }
        }
    }
}
