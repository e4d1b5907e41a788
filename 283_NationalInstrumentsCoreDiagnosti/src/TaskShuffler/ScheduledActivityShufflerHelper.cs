using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace NationalInstruments.Core.Diagnostics.TaskShuffler
{
    /// <summary>
    /// Helper class for keeping track of single instance ScheduledActivityShuffler instances and Sentinel Tasks.
    /// <seealso cref="ScheduledActivityShufflerHelper"/>
    /// </summary>
    public static class ScheduledActivityShufflerHelper
    {
        /// <summary>
        /// Adds the scheduled activity shuffler instance.
        /// </summary>
        /// <param name="scheduledActivityShuffler">The scheduled activity shuffler.</param>
        public static void AddScheduledActivityShuffler(IScheduledActivityShuffler scheduledActivityShuffler)
        {
            // All access to the shuffler list goes through one lock because shufflers are added
            // and removed from different threads.
            lock (_lock)
            {
                _scheduledActivityShufflers.Add(scheduledActivityShuffler);
            }
        }

        /// <summary>
        /// This function checks whether we have any shufflers.
        /// </summary>
        public static bool HasSchedulers()
        {
            lock (_lock)
            {
                return _scheduledActivityShufflers.Count > 0;
            }
        }

        /// <summary>
        /// This method removes the specified <see cref="IScheduledActivityShuffler"/> from the list of shufflers.
        /// </summary>
        public static void RemoveScheduledActivityShuffler(IScheduledActivityShuffler scheduledActivityShuffler)
        {
            lock (_lock)
            {
                _scheduledActivityShufflers.Remove(scheduledActivityShuffler);
            }
        }

        /// <summary>
        /// Method to handle scheduling of sentinel task that waits for the currently scheduled tasks to complete.
        /// </summary>
        public static async Task ScheduleSentinelUITaskAsync(CancellationToken token)
        {
            // This reads the dispatcher of the calling thread, so only shufflers hosted on that
            // same thread receive a sentinel.
            var currentThreadId = Dispatcher.CurrentDispatcher.Thread.ManagedThreadId;

            Task completedTask = null;

            lock (_lock)
            {
                foreach (var scheduledActivityShuffler in _scheduledActivityShufflers)
                {
                    // If several shufflers share this thread, only the task from the last one is
                    // kept and awaited.
                    if (currentThreadId == scheduledActivityShuffler.ScheduledActivityManager.Host.Dispatcher.ManagedThreadId)
                    {
                        try
                        {
                            // At lowest priority the sentinel runs after the work already queued
                            // at higher priority, so awaiting it waits for that work.
                            completedTask = scheduledActivityShuffler.ScheduledActivityManager.RunUIActivityAsync(
                                AsyncTaskPriorityToken.LowestPriority,
                                token,
                                "Sentinel for WaitForIdleAsync",
                                SentinelActionAsync);
                        }
                        catch (OperationCanceledException)
                        {
                            // Continue to next shuffler.
                        }
                    }
                }
            }

            // We have to await outside of the lock as awaiters could potentially add new shufflers.
            if (completedTask != null)
            {
                await completedTask;
            }
        }

        /// <summary>
        /// The sentinel does no work; it completes, or reports cancellation when the token has
        /// already been cancelled.
        /// </summary>
        private static Task SentinelActionAsync(CancellationToken cancellationToken)
        {
            return cancellationToken.IsCancellationRequested ? Task.FromCanceled(cancellationToken) : Task.CompletedTask;
        }

        private static readonly List<IScheduledActivityShuffler> _scheduledActivityShufflers = new List<IScheduledActivityShuffler>();
        private static readonly object _lock = new object();
    }

    /// <summary>
    /// Class that handles task activity shuffling. It internally holds a UI ScheduledActivityManager instance and shuffles the enqueued
    /// activities before pushing them the corresponding queues.
    /// </summary>
    public sealed class ScheduledUIActivityShuffler : IScheduledActivityShuffler, IDisposable
    {
        /// <summary>
        /// Gets the scheduled activity manager.
        /// </summary>
        public ScheduledActivityManager ScheduledActivityManager => _scheduledActivityManager;

        private readonly ScheduledActivityManager _scheduledActivityManager;

        private readonly TaskShuffleLogger<ScheduledActivity> _logger;

        private readonly Dictionary<int, Queue<ScheduledActivity>> _activitiesPerThread = new Dictionary<int, Queue<ScheduledActivity>>();

        /// <summary>
        /// A negative key cannot clash with a managed thread id, which is always positive.
        /// </summary>
        private const int _uiThreadId = -1;    // Keeping track of UI thread activities

        /// <summary>
        /// Constructor.
        /// </summary>
        internal ScheduledUIActivityShuffler(ScheduledActivityManager scheduledActivityManager)
        {
            _logger = new TaskShuffleLogger<ScheduledActivity>();
            _scheduledActivityManager = scheduledActivityManager;
            // Registering in the constructor makes this instance visible to sentinel scheduling
            // before any work is enqueued.
            ScheduledActivityShufflerHelper.AddScheduledActivityShuffler(this);
            ShufflerTimer.AddTimerElapsedAction(EnqueueToActivityManager);
        }

        /// <summary>
        /// Handles Dispose.
        /// </summary>
        public void Dispose()
        {
            // Held activities are flushed under the shared lock before deregistering, so nothing
            // queued is lost at dispose time.
            lock (ShufflerLock.EnqueueLockInstance)
            {
                EnqueueToActivityManager();
            }
            ScheduledActivityShufflerHelper.RemoveScheduledActivityShuffler(this);
            ShufflerTimer.RemoveTimerElapsedAction(EnqueueToActivityManager);
        }

        /// <summary>
        /// Enqueues the specified activity into a local queue, which will shuffle its tasks at a later point.
        /// </summary>
        public void Enqueue(ScheduledActivity activity)
        {
            _logger.Write(activity, false);
            var currentThreadId = Thread.CurrentThread.ManagedThreadId;
            // This lock is the same one the timer holds while flushing, so adding and flushing
            // never overlap.
            lock (ShufflerLock.EnqueueLockInstance)
            {
                // Activities enqueued from UI thread are associated with a threadId of UIThreadId(-1).
                if (_scheduledActivityManager.Host.CheckAccess())
                {
                    AddToQueue(_activitiesPerThread, activity, _uiThreadId);
                }
                else
                {
                    AddToQueue(_activitiesPerThread, activity, currentThreadId);
                }
                // Each enqueue restarts the quiet period, so a steady stream of work postpones the
                // flush until enqueuing pauses for the timeout.
                ShufflerTimer.Reset();
            }
        }

        /// <summary>
        /// Callers must hold ShufflerLock.EnqueueLockInstance; the timer and Dispose both do.
        /// </summary>
        private void EnqueueToActivityManager()
        {
            if (!_activitiesPerThread.Any())
            {
                return;
            }
            // The order before and after shuffling is logged together with the seed so that a
            // failing order can be replayed.
            _logger.WriteShuffle(_activitiesPerThread, false, false);
            var permutedList = GetPermutedList(_activitiesPerThread);
            _logger.WriteShuffle(permutedList.AsEnumerable(), true, false);

            foreach (var activity in permutedList)
            {
                // The no-shuffle path is used here so these activities are not intercepted and
                // queued a second time.
                _scheduledActivityManager.EnqueueUIActivityNoShuffle(activity);
            }

            // The dictionary is cleared only after every activity has been passed on, and this
            // happens under the same lock as Enqueue.
            _activitiesPerThread.Clear();
        }

        private void AddToQueue(Dictionary<int, Queue<ScheduledActivity>> activities, ScheduledActivity activity, int threadId)
        {
            if (!_activitiesPerThread.TryGetValue(threadId, out var queue) || queue == null)
            {
                queue = new Queue<ScheduledActivity>();
                _activitiesPerThread.Add(threadId, queue);
            }

            queue.Enqueue(activity);
        }

        private List<ScheduledActivity> GetPermutedList(Dictionary<int, Queue<ScheduledActivity>> activitiesPerThread)
        {
            List<ScheduledActivity> permutedList = null;

            // With a mechanism outside the three handled cases, this returns null.
            switch (ScheduledUIActivityShufflerOptions.UITaskShuffleMechanism)
            {
                // Handles interleaving UI and background tasks
                case UITaskShuffleMechanism.RetainOrdersWithInterleave:
                    {
                        // The queues are dequeued in place, so they are empty afterwards; Clear
                        // runs after this anyway.
                        permutedList = TaskPermutationHelper.CreateInterleavedList(activitiesPerThread.Values.ToList());

                        break;
                    }

                // Handles shuffling all tasks.
                case UITaskShuffleMechanism.ShuffleAll:
                    {
                        permutedList = new List<ScheduledActivity>();
                        foreach (var thread in activitiesPerThread.Values)
                        {
                            permutedList.AddRange(thread);
                        }
                        permutedList = TaskPermutationHelper.CreateShuffledCopy(permutedList);
                        break;
                    }

                // Handles shuffling all the non UI tasks
                case UITaskShuffleMechanism.RetainUIThreadOrderShuffleBackground:
                    {
                        var backgroundTasks = new List<ScheduledActivity>();
                        // Background threads are merged before shuffling, so the order within each
                        // thread is not kept in this mode.
                        foreach (var kvp in activitiesPerThread.Where(kvp => kvp.Key != _uiThreadId))
                        {
                            backgroundTasks.AddRange(kvp.Value);
                        }

                        var shuffledBackgroundtasks = TaskPermutationHelper.CreateShuffledCopy(backgroundTasks);

                        if (activitiesPerThread.TryGetValue(_uiThreadId, out var uiActivities))
                        {
                            // The UI queue keeps its relative order while the shuffled background
                            // work is mixed in at random positions.
                            permutedList = TaskPermutationHelper.CreateInterleavedList(uiActivities, new Queue<ScheduledActivity>(shuffledBackgroundtasks));
                        }
                        else
                        {
                            permutedList = shuffledBackgroundtasks;
                        }
                        break;
                    }
            }
            return permutedList;
        }
    }

    /// <summary>
    /// A factory that provides ScheduledActivity UI shufflers.
    /// </summary>
    [System.ComponentModel.Composition.Export(typeof(IScheduledActivityShufflerFactory))]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
    public sealed class ScheduledUIActivityShufflerFactory : IScheduledActivityShufflerFactory
    {
        /// <summary>
        /// Creates an instance of ScheduledActivity UI shuffler.
        /// <seealso cref="IScheduledActivityShuffler"/> and <seealso cref="ScheduledActivityManager"/>
        /// </summary>
        /// <param name="scheduledActivityManager">The instance of Scheduled Activity manager to use for queuing tasks</param>
        public IScheduledActivityShuffler CreateScheduledActivityShuffler(ScheduledActivityManager scheduledActivityManager)
        {
            // When shuffling is off, this factory returns null, so callers must handle a missing
            // shuffler.
            return ScheduledUIActivityShufflerOptions.IsShufflingEnabled ? new ScheduledUIActivityShuffler(scheduledActivityManager) : null;
        }
    }
}
