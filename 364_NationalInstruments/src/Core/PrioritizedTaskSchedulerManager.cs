using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Restricted.Core;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A class to manage the different priority task schedulers of the app
    /// </summary>
    public sealed class PrioritizedTaskSchedulerManager : Disposable
    {
        #region Fields

        private static readonly ThreadLocal<bool> _taskProcessingThread = new ThreadLocal<bool>();
        private static readonly ThreadLocal<AsyncTaskPriorityToken> _threadTaskPriority = new ThreadLocal<AsyncTaskPriorityToken>();
        private static readonly ThreadLocal<object> _taskSource = new ThreadLocal<object>();
        private static readonly HashSet<PrioritizedTaskScheduler> _highPrioritySchedulers = new HashSet<PrioritizedTaskScheduler>();
        private static readonly object _yieldLock = new Object();
        private static readonly List<Tuple<PrioritizedTaskScheduler, NITaskCompletionSource<bool>>> _highPriorityWaiters = new List<Tuple<PrioritizedTaskScheduler, NITaskCompletionSource<bool>>>();
        private static readonly HashSet<Tuple<PrioritizedTaskScheduler, object>> _resourceBlockedSchedulers = new HashSet<Tuple<PrioritizedTaskScheduler, object>>();
        private static readonly HashSet<ThreadConsumingSchedulerWorkDispatcher> _terminatingWorkDispatchers = new HashSet<ThreadConsumingSchedulerWorkDispatcher>();

        private readonly PooledSchedulerWorkDispatcher _workDispatcher;
        private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();

        private int _numAllocatedQueues;

        private static int _numHighPrioritySchedulers;
        private static PrioritizedTaskSchedulerManager _activeManager;

        #endregion

        #region Global Access

        internal static void ReplaceQueue(BlockingAsyncTaskPriorityQueue<PrioritizedTaskScheduler> shufflingQueue)
        {
            _activeManager?._workDispatcher.ReplaceTaskQueue(shufflingQueue);
        }

        /// <summary>
        /// The application wide Prioritized Scheduler manager instance.
        /// </summary>
        public static PrioritizedTaskSchedulerManager ActiveManager => _activeManager ?? throw new InvalidOperationException("The application must setup a manager before it can be statically accessible");

        private static object _creationLock = new object();
        private static int _refCount = 0;

        /// <summary>
        /// This should only be called when starting an application before any other Scheduler life-cycle methods are called
        /// </summary>
        /// <returns></returns>
        public static PrioritizedTaskSchedulerManager InitManager()
        {
            lock (_creationLock)
            {
                if (_activeManager == null)
                {
                    _activeManager = new PrioritizedTaskSchedulerManager();
                }
                // Every InitManager call must be paired with one ReleaseManager call; the manager
                // is disposed only when the count returns to zero.
                ++_refCount;
                return _activeManager;
            }
        }

        /// <summary>
        /// This should only be called when closing an application after any other Scheduler life-cycle methods are called
        /// </summary>
        public static void ReleaseManager()
        {
            lock (_creationLock)
            {
                // Calling ReleaseManager more often than InitManager drives the count below zero,
                // so the zero check never matches again and the manager is never disposed.
                _refCount--;
                if (_refCount == 0)
                {
                    _activeManager.Dispose();
                    _activeManager = null;
                }
            }
        }

        private PrioritizedTaskSchedulerManager()
        {
            // The constructor sets _activeManager itself, so creating a second instance while one
            // is active throws; InitManager guards this by creating only when the field is null.
            if (_activeManager != null)
            {
                throw new InvalidOperationException("Only 1 manager can be active at a time");
            }
            _activeManager = this;

            var numCores = Environment.ProcessorCount;
            // During tests we'll limit the number of threads to 2 so priority is more easily exercised.
            // This is the minimum number of threads so we still have 2 different thread priorities.
            int maximumConcurrencyLevel = GlobalTestingState.IsInTestCode ? 2 : numCores;

            // Create our thread pools
            _workDispatcher = new PooledSchedulerWorkDispatcher(maximumConcurrencyLevel);
        }

        #endregion

        #region Testing Functionality

        /// <summary>
        /// Use this function to record that a scheduler is currently blocked on a particular
        /// resource. It is very important that this gets called anytime a scheduler will block
        /// on a resource, otherwise a deadlock with scheduler starvation could occur.
        ///
        /// The diagnostic resource blocked schedulers is ONLY meant for diagnostic purposes when
        /// a test stalls/hangs and we can't figure out the reason.
        /// </summary>
        /// <param name="scheduler">The scheduler which is blocked</param>
        /// <param name="resource">The resource for which the scheduler is blocked</param>
        public static void DiagnosticSchedulerBlockedOnResource(PrioritizedTaskScheduler scheduler, object resource)
        {
            // Recording happens only when sanity checks are enabled; otherwise both calls do
            // nothing.
            if (GlobalTestingState.AllSanityChecksEnabled)
            {
                lock (_resourceBlockedSchedulers)
                {
                    // Tuple equality compares both items, so removal matches an entry added with
                    // the same scheduler and the same resource.
                    var blockedStratum = new Tuple<PrioritizedTaskScheduler, object>(scheduler, resource);
                    _resourceBlockedSchedulers.Add(blockedStratum);
                }
            }
        }

        /// <summary>
        /// Use this function to record that a scheduler is no longer blocked on a particular
        /// resource. It is very important that this gets called whenever a scheduler will unblock
        /// on a resource, otherwise a deadlock with scheduler starvation could occur.
        ///
        /// The diagnostic resource blocked schedulers is ONLY meant for diagnostic purposes when
        /// a test stalls/hangs and we can't figure out the reason.
        /// </summary>
        /// <param name="scheduler">The scheduler which is unblocked</param>
        /// <param name="resource">The resource on which the scheduler is unblocked</param>
        public static void DiagnosticSchedulerUnblockedOnResource(PrioritizedTaskScheduler scheduler, object resource)
        {
            if (GlobalTestingState.AllSanityChecksEnabled)
            {
                lock (_resourceBlockedSchedulers)
                {
                    var blockedStratum = new Tuple<PrioritizedTaskScheduler, object>(scheduler, resource);
                    _resourceBlockedSchedulers.Remove(blockedStratum);
                }
            }
        }

        #endregion Testing Functionality

        #region High Priority Starvation

        /// <summary>
        /// This method causes the current task scheduler to stop its normal processing
        /// loop and wait until there are no more High Priority tasks to process.
        /// The function will return when all of the High Priority tasks are finished
        /// or cancelled and the current scheduler is resumed.
        ///
        /// Expected usage:
        ///
        /// // Schedule high priority task which runs in a different scheduler
        /// var highPriTask = Task.Factory.StartNew(() => ..., HighPriCancelToken, TaskCreationOptions, highPriorityTaskScheduler).Unwrap();
        ///
        /// // Start on scheduler with lower priority than highPriorityTaskScheduler
        /// Task lowPriTask = Task.Factory.StartNew(setupAction ?? delegate { for (int i = 0; i &lt; NumCounts; i++); }, LowPriCancelToken, TaskCreationOptions, lowPriorityTaskScheduler);
        ///
        ///
        /// lowPriTask.StarveWhileHighPriorityExists(); // Await this on the same priority scheduler
        ///
        ///
        /// // Will return when highPriTask is finished
        ///
        /// // The return value is true if there are no higher priority schedulers present
        /// // and the function just returned immediately.
        ///
        /// </summary>
        /// <returns>A task which will complete when the higher priority task has finished, after which the current task will
        /// switch to its normal priority and continue processing</returns>
        public static Task StarveWhileActiveHighPriorityAsync()
        {
            return StarveWhileActiveHighPriorityAsync(CancellationToken.None, -1);
        }

        /// <summary>
        /// This method causes the current task scheduler to stop its normal processing
        /// loop and wait until there are no more High Priority tasks to process.
        /// The function will return when all of the High Priority tasks are finished
        /// or cancelled and the current scheduler is resumed.
        ///
        /// Expected usage:
        ///
        /// // Schedule high priority task which runs in a different scheduler
        /// var highPriTask = Task.Factory.StartNew(() => ..., HighPriCancelToken, TaskCreationOptions, highPriorityTaskScheduler).Unwrap();
        ///
        /// // Start on scheduler with lower priority than highPriorityTaskScheduler
        /// Task lowPriTask = Task.Factory.StartNew(setupAction ?? delegate { for (int i = 0; i &lt; NumCounts; i++); }, LowPriCancelToken, TaskCreationOptions, lowPriorityTaskScheduler);
        ///
        ///
        /// bool interrupted = lowPriTask.StarveWhileHighPriorityExists(currentAppDomain.ShutdownCancelToken); // Await this on the same priority scheduler
        ///
        ///
        /// // Will return when highPriTask is finished
        ///
        /// // The return value is true if there are no higher priority schedulers present
        /// // and the function just returned immediately.
        ///
        /// // The return value is false if the CancelToken is cancelled while waiting
        /// // for a higher priority task to finish. This happens as high priority tasks
        /// // are not cancelled or shutdown, so it is often useful to let them run while
        /// // the application is closing so that we can properly cleanup any data.
        ///
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns>A task which will complete when the higher priority task has finished, or cancel if the cancellationToken is
        /// cancelled, after which the current task will switch to its normal priority and continue processing</returns>
        public static Task StarveWhileActiveHighPriorityAsync(CancellationToken cancellationToken)
        {
            return StarveWhileActiveHighPriorityAsync(cancellationToken, -1);
        }

        /// <summary>
        /// This method causes the current task scheduler to stop its normal processing
        /// loop and wait until there are no more High Priority tasks to process.
        /// The function will return when all of the High Priority tasks are finished
        /// or cancelled and the current scheduler is resumed.
        ///
        /// Expected usage:
        ///
        /// // Schedule high priority task which runs in a different scheduler
        /// var highPriTask = Task.Factory.StartNew(() => ..., HighPriCancelToken, TaskCreationOptions, highPriorityTaskScheduler).Unwrap();
        ///
        /// // Start on scheduler with lower priority than highPriorityTaskScheduler
        /// Task lowPriTask = Task.Factory.StartNew(setupAction ?? delegate { for (int i = 0; i &lt; NumCounts; i++); }, LowPriCancelToken, TaskCreationOptions, lowPriorityTaskScheduler);
        ///
        ///
        /// bool didNotTimeOut = lowPriTask.StarveWhileHighPriorityExists(timeout); // Await this on the same priority scheduler
        ///
        ///
        /// // Will return when highPriTask is finished or timeout expires
        ///
        /// // The return value is true if there are no higher priority schedulers present
        /// // and the function just returned immediately. timeout is like Task.Delay and cannot be
        /// // -2 so use -1 for infinite wait.
        ///
        /// // The return is true if there are no higher priority schedulers 
        /// // and the function just returned immediately.
        ///
        /// // The return value is false if the function timed out
        /// // while waiting for a higher priority task to finish.
        /// // This happens as high priority tasks
        /// // are not cancelled or shutdown if they don't return within expected time.
        ///
        /// </summary>
        /// <param name="timeout">
        /// Timeout is like Task.Delay and cannot be
        /// -2 so use -1 for infinite wait.
        /// </param>
        /// <returns>A task which will complete when the higher priority tasks have finished, or timeout, returning true or false respectively,
        /// after which the current task will switch to its normal priority and continue processing</returns>
        public static Task<bool> StarveWhileActiveHighPriorityAsync(int timeout)
        {
            return StarveWhileActiveHighPriorityAsync(CancellationToken.None, timeout);
        }

        /// <summary>
        /// This method implements work stopping.
        /// This method causes the current task scheduler to stop its normal processing
        /// loop and wait until there are no more High Priority tasks to process.
        ///
        /// The function will return when all of the High Priority tasks are finished
        /// or cancelled and the current scheduler is resumed.
        ///
        /// Expected usage:
        ///
        /// // Schedule high priority task which runs in a different scheduler
        /// var highPriTask = Task.Factory.StartNew(() => ..., HighPriCancelToken, TaskCreationOptions, highPriorityTaskScheduler).Unwrap();
        ///
        /// // Start on scheduler with lower priority than highPriorityTaskScheduler
        /// Task lowPriTask = Task.Factory.StartNew(setupAction ?? delegate { for (int i = 0; i &lt; NumCounts; i++); }, LowPriCancelToken, TaskCreationOptions, lowPriorityTaskScheduler);
        ///
        ///
        /// bool didNotTimeOut = lowPriTask.StarveWhileHighPriorityExists(cancellationToken, timeout); // Await this on the same priority scheduler
        ///
        ///
        /// // Will return when highPriTask is finished or timeout expires
        ///
        /// // The return value is true if there are no higher priority schedulers present
        /// // and the function just returned immediately. timeout is like Task.Delay and cannot be
        /// // -2 so use -1 for infinite wait.
        ///
        /// // The return is true if there are no higher priority schedulers 
        /// // and the function just returned immediately.
        ///
        /// // The return value is false if the function timed out
        /// // while waiting for a higher priority task to finish.
        /// // This happens as high priority tasks
        /// // are not cancelled or shutdown if they don't return within expected time.
        /// </summary>
        /// <param name="cancellationToken">
        /// If it is cancelled while waiting then the operation will cancel and all
        /// operations which are waiting to be dispatched will abort.
        /// </param>
        /// <param name="timeout">
        /// Timeout is like Task.Delay and cannot be
        /// -2 so use -1 for infinite wait.
        /// </param>
        /// <returns>A task which will complete when the higher priority tasks have finished, or the cancellation token is cancelled, or timeout, returning true or false respectively,
        /// after which the current task will switch to its normal priority and continue processing</returns>
        public static Task<bool> StarveWhileActiveHighPriorityAsync(CancellationToken cancellationToken, int timeout)
        {
            // Callers that are not running on a PrioritizedTaskScheduler have nothing to pause, so
            // they get an already completed true result.
            var currentScheduler = TaskScheduler.Current as PrioritizedTaskScheduler;
            if (currentScheduler == null)
            {
                return AsyncHelpers.TrueCompletedTask;
            }

            NITaskCompletionSource<bool> toWaitOn;
            // The scheduler lock is held around the yield lock; StopStarvingScheduler is also
            // called under the scheduler lock, keeping the same lock order.
            using (currentScheduler.AcquireLock())
            {
                // We don't need to worry about processing tasks for an extended time if higher priority tasks
                // will still be accepted after this one
                AsyncTaskPriorityToken currentPriority = currentScheduler.Priority;
                // Only schedulers at Priority2 or below are ever starved; Priority3 and above
                // return true at once, matching MaximumStarvationPriority.
                if (currentPriority.Priority > AsyncTaskPriority.Priority2)
                {
                    // Already at a high priority, just continue running
                    return AsyncHelpers.TrueCompletedTask;
                }

                // We really shouldn't see schedulers attempting to starve while they're
                // idle. This would indicate a bug in the program as the scheduler should
                // be active executing the current task which is asking to be starved
                // If they are idle, then there is a chance that a different thread is also
                // trying to starve those higher priority tasks that they don't know about
                // Leaving this in for the moment to help verify our assumptions during testing
                Log.Assert(2907054046u, !currentScheduler.IsIdle, "Starving an Idle Scheduler");

                lock (_yieldLock)
                {
                    // Read under _yieldLock so it cannot race with
                    // DecrementHighPrioritySchedulers, which releases all waiters under the same
                    // lock once the count reaches zero; a waiter added after that release would
                    // otherwise never be woken.
                    if (Interlocked.CompareExchange(ref _numHighPrioritySchedulers, 0, 0) == 0)
                    {
                        return AsyncHelpers.TrueCompletedTask;
                    }

                    // If we were already starved and did not finish, then treat as though
                    // we are doing it again
                    toWaitOn = currentScheduler.StarvedBy;

                    if (toWaitOn == null)
                    {
                        // We are now starved
                        toWaitOn = new NITaskCompletionSource<bool>("Scheduler StarvedBy");

                        // Make sure we don't already have an item for this scheduler
                        // This should never happen as a scheduler can't really be
                        // starved multiple times concurrently as they cannot
                        // process tasks during starvation.
                        Log.Assert(2006784781u, (_highPriorityWaiters.FirstOrDefault(t => t.Item1 == currentScheduler) == null), "Scheduler is already waiting");

                        // The waiter is recorded both in the shared list and on the scheduler so
                        // the last high-priority decrement can release every waiter, and
                        // StopStarvingScheduler can release just this one.
                        _highPriorityWaiters.Add(new Tuple<PrioritizedTaskScheduler, NITaskCompletionSource<bool>>(currentScheduler, toWaitOn));
                        currentScheduler.StarvedBy = toWaitOn;
                    }
                }
            }

            return DoStarveWhileActiveHighPriorityAsync(currentScheduler, toWaitOn, cancellationToken, timeout);
        }

        private static async Task<bool> DoStarveWhileActiveHighPriorityAsync(PrioritizedTaskScheduler currentScheduler, NITaskCompletionSource<bool> toWaitOn, CancellationToken cancellationToken, int timeout)
        {
            var registration = default(CancellationTokenRegistration);
            try
            {
                // Cancellation token.
                registration = cancellationToken.Register(() =>
                {
                    toWaitOn.TrySetCanceled();
                });

                // A timeout of -1 means wait forever; it is turned into repeated 10000 ms waits so
                // the loop keeps polling rather than passing -1 to Task.Delay.
                var infiniteTimeout = timeout == -1;

                timeout = infiniteTimeout ? 10000 : timeout;

                // Loop until the higher priority schedulers are done
                for (int numTimeouts = 0; ;++numTimeouts)
                {
                    // Whichever finishes first decides the outcome; a cancelled toWaitOn also wins
                    // here, and awaiting WhenAny does not throw, so cancellation surfaces only
                    // through the returned winner.
                    var winner = await Task.WhenAny(toWaitOn.Task, Task.Delay(timeout));
                    if (winner == toWaitOn.Task)
                    {
                        await toWaitOn.Task; // throws if the wait was cancelled
                        break; // wait completed; resume normal processing
                    }
                    else
                    {
                        // With a finite timeout a single expiry ends the wait with false; with an
                        // infinite timeout the loop simply waits another 10000 ms.
                        if (!infiniteTimeout)
                        {
                            return false;
                        }
                    }
                }

                return true;
            }
            catch (TaskCanceledException)
            {
                // The TaskCanceledException from a cancelled completion source is rethrown as a
                // plain OperationCanceledException, so callers see a cancellation without the
                // original token.
                throw new OperationCanceledException();
            }
            finally
            {
                registration.Dispose();
                // Runs on every exit path, including timeout and cancellation, so the scheduler
                // never stays marked as starved and its entry is removed from the shared waiter
                // list.
                using (currentScheduler.AcquireLock())
                {
                    StopStarvingScheduler(currentScheduler);
                }
            }
        }

        /// <summary>
        /// Instantly prevents the usage of schedulers less than or equal to AsyncTaskPriority.Priority2
        /// Use this method with care! It should only be used by a graphical interface that is directly handling user input which
        /// would cause the below priority schedulers to crash.
        /// </summary>
        /// <returns>An IDisposable, dispose of this instance to allow the scheduling of low priority tasks again</returns>
        public static IDisposable StarveLowPriority()
        {
            //call helper methods since we don't want to keep a stack frame that will return to StarveWhileActiveHighPriorityAsync task from this function
            IncrementHighPrioritySchedulers(null);
            // Each StarveLowPriority call adds one to the high-priority count, so every returned
            // object must be disposed exactly once or low-priority schedulers stay starved.
            return new DisposeAction(() =>
            {
                DecrementHighPrioritySchedulers(null);
            });
        }

        internal static void StopStarvingScheduler(PrioritizedTaskScheduler scheduler)
        {
            lock (_yieldLock)
            {
                if (scheduler.StarvedBy != null)
                {
                    // Completing before clearing the field wakes the awaiting starve call;
                    // TrySetResult is harmless if the source was already completed or cancelled.
                    scheduler.StarvedBy.TrySetResult(true);
                    scheduler.StarvedBy = null;

                    if (_highPriorityWaiters.Any())
                    {
                        ListHelper.RemoveWhere(_highPriorityWaiters, t => t.Item1 == scheduler);
                    }
                }
            }
        }

        internal static void IncrementHighPrioritySchedulers(PrioritizedTaskScheduler scheduler)
        {
            // Only do the scheduler validation stuff during testing
            if (GlobalTestingState.AllSanityChecksEnabled && scheduler != null)
            {
                lock (_highPrioritySchedulers)
                {
                    // Should not already have the scheduler in its list
                    Log.Assert(153948501u, !_highPrioritySchedulers.Contains(scheduler), "Scheduler is already high priority during increment");
                    _highPrioritySchedulers.Add(scheduler);
                }
            }
            // The count is incremented even when scheduler is null, which is how StarveLowPriority
            // raises the count without registering a scheduler.
            Interlocked.Increment(ref _numHighPrioritySchedulers);
        }

        internal static void DecrementHighPrioritySchedulers(PrioritizedTaskScheduler scheduler)
        {
            // Only do the scheduler validation stuff during testing
            if (GlobalTestingState.AllSanityChecksEnabled && scheduler != null)
            {
                lock (_highPrioritySchedulers)
                {
                    // Should already have the item in its list
                    Log.Assert(1425422738u, _highPrioritySchedulers.Contains(scheduler), "Scheduler is already high priority during decrement");
                    _highPrioritySchedulers.Remove(scheduler);
                }
            }
            // The decremented value is checked for zero, but the release below re-reads the count
            // under _yieldLock because another increment may have happened in between.
            var numSchedulersAboveNormal = Interlocked.Decrement(ref _numHighPrioritySchedulers);
            Log.Assert(2186035263u, numSchedulersAboveNormal >= 0, "Should never go negative");
            if (numSchedulersAboveNormal == 0)
            {
                // This should have inline semantics so that any lowpriority task that are dequeued
                // will be unable to run until the post operation dispatch is done

                lock (_yieldLock)
                {
                    // Double check that no new high priority schedulers were created
                    if (Interlocked.CompareExchange(ref _numHighPrioritySchedulers, 0, 0) == 0)
                    {
                        if (_highPriorityWaiters.Any())
                        {
                            // Every waiting scheduler is released at once when the last
                            // high-priority scheduler goes away; their StarvedBy is cleared so a
                            // later starve request creates a fresh source.
                            foreach (var item in _highPriorityWaiters)
                            {
                                Log.Assert(2483951351u, item.Item1.StarvedBy == item.Item2, "Unexpected completion source");
                                item.Item2.TrySetResult(true);
                                item.Item1.StarvedBy = null;
                            }

                            // Technically this should be redundant, but just in case
                            _highPriorityWaiters.Clear();
                        }
                    }
                }
            }
        }

        #endregion

        #region PrioritizedTaskSchedulerManager Properties

        /// <summary>
        /// This property determines if the current thread is currently dispatching a
        /// task within a PrioritizedTaskScheduler. Individual tasks should consider
        /// using <c>IsTaskCancellable</c> instead as individual tasks can choose to yield
        /// at any point.
        /// Threads outside of the PrioritizedTaskScheduler will return false.
        /// </summary>
        public static bool IsCurrentThreadAWorkerThread => _taskProcessingThread.IsValueCreated && _taskProcessingThread.Value;

        /// <summary>
        /// Used to mark the current thread as running a normal priority task.
        /// Only call this method if you are building your own ITaskScheduler implementation.
        /// </summary>
        /// <param name="isProcessing">Whether or not the thread is dispatching a task.</param>
        public static void SetThreadIsProcessingATask(bool isProcessing)
        {
            // The flag is thread-local, so it marks only the calling thread.
            _taskProcessingThread.Value = isProcessing;
        }

        /// <summary>
        /// Used to switch threads that are not ITaskScheduler threads.
        /// This method is still unsupported, as arbitrary threads cannot
        /// be dispatched into a task scheduler as arbitrary threads may
        /// already be doing work on an unmanaged scheduler.
        /// To avoid "priority inversion" we can't allow this method.
        ///</summary>
        /// <param name="isProcessing">Whether or not the thread is supposed to be processing task.</param>
        /// <param name="priority">The priority of the current task</param>
        public static void SetThreadIsProcessingATask(bool isProcessing, AsyncTaskPriority priority)
        {
            _taskProcessingThread.Value = isProcessing;
            if (isProcessing)
            {
                // When the thread stops processing, its priority falls back to the lowest token
                // instead of keeping the last task's priority.
                _threadTaskPriority.Value = new AsyncTaskPriorityToken(priority);
            }
            else
            {
                _threadTaskPriority.Value = AsyncTaskPriorityToken.LowestPriority;
            }
        }

        /// <summary>
        /// This can be used to retrieve the AsyncTaskPriorityToken of
        /// the current thread if it is a background worker thread.
        /// Otherwise the lowest possible priority is returned.
        /// </summary>
        public static AsyncTaskPriorityToken CurrentBackgroundThreadAsyncPriority => IsCurrentThreadAWorkerThread && _threadTaskPriority.IsValueCreated
            ? _threadTaskPriority.Value
            : (AsyncTaskPriorityToken)AsyncTaskPriority.Priority0;

        /// <summary>
        /// This can be used to retrieve the maximum AsyncTaskPriority that
        /// would be considered low enough to cause starvation in the
        /// Diagram and Hardware Manager threads.  They should not do things
        /// lower than this priority.
        /// </summary>
        public static AsyncTaskPriority MaximumStarvationPriority => AsyncTaskPriority.Priority2;

        /// <summary>
        /// This can be used to retrieve the AsyncTaskPriorityToken of
        /// the current thread.
        /// </summary>
        /// <remarks> Task Priority is the priority as seen by the PrioritizedTaskScheduler </remarks>
        public static AsyncTaskPriorityToken CurrentThreadAsyncPriority
        {
            get
            {
                if (IsCurrentThreadAWorkerThread)
                {
                    // If we are currently executing in a scheduler we will see if the
                    // scheduler has set this variable.  If it has not then we can assume
                    // that it was not set due to thread local storage and must be set
                    // exactly as that priority
                    return _threadTaskPriority.IsValueCreated
                        ? _threadTaskPriority.Value
                        : (AsyncTaskPriorityToken)AsyncTaskPriority.Priority0;
                }
                else
                {
                    // The user may have set the thread priority from User Interface priority
                    // back down to lower if it is useful to do so.
                    return _threadTaskPriority.IsValueCreated
                        ? _threadTaskPriority.Value
                        : (AsyncTaskPriorityToken)AsyncTaskPriority.Priority3;
                }
            }
            set
            {
                _threadTaskPriority.Value = value;
            }
        }

        /// <summary>
        /// This will be null on threads that aren't aware of the task source (even if they're
        /// taskscheduler threads)
        /// </summary>
        public static object CurrentThreadTaskSource => IsCurrentThreadAWorkerThread && _taskSource.IsValueCreated
            ? _taskSource.Value
            : null;

        internal int ThreadPoolThreadCount => _workDispatcher.ThreadPoolThreadCount;

        #endregion // Properties

        #region PrioritizedTaskSchedulerManager Methods

        /// <summary>
        /// TaskScheduler Factory: Gets a TaskScheduler with the given priority.
        /// </summary>
        /// <param name="priority">The priority of the scheduler to spawn</param>
        /// <param name="description">A user-readable string describing what this scheduler is for.</param>
        /// <returns>A new PrioritizedTaskScheduler based on the dispatching mechanism of this instance</returns>
        public PrioritizedTaskScheduler GetTaskScheduler(AsyncTaskPriorityToken priority, [CallerMemberName] string description = "")
        {
            return GetTaskScheduler(priority, false /* threadConsuming */, null, description);
        }

        /// <summary>
        /// TaskScheduler Factory: Gets a TaskScheduler with the given priority and the associated source object
        /// </summary>
        /// <param name="priority">The priority of the scheduler to spawn</param>
        /// <param name="taskSource">The source of the tasks dispatched by this scheduler (i.e. a Document / CompilationContext)</param>
        /// <param name="description">A user-readable string describing what this scheduler is for.</param>
        /// <returns>A new PrioritizedTaskScheduler based on the dispatching mechanism of this instance</returns>
        public PrioritizedTaskScheduler GetTaskScheduler(AsyncTaskPriorityToken priority, object taskSource, [CallerMemberName] string description = "")
        {
            return GetTaskScheduler(priority, false /* threadConsuming */, taskSource, description);
        }

        /// <summary>
        /// TaskScheduler Factory: Gets a TaskScheduler with the given priority and the associated source object
        /// </summary>
        /// <param name="priority">The priority of the scheduler to spawn</param>
        /// <param name="threadConsuming">True if this scheduler consumes its own thread. Use this sparingly, as spawning a new threads can be expensive. Only use this for long running tasks which must be run outside of the thread pool (i.e. UI interaction)</param>
        /// <param name="taskSource">The source of the tasks dispatched by this scheduler (i.e. a Document / CompilationContext)</param>
        /// <param name="description">A user-readable string describing what this scheduler is for.</param>
        /// <returns>A new PrioritizedTaskScheduler based on the dispatching mechanism of this instance</returns>
        public PrioritizedTaskScheduler GetTaskScheduler(
            AsyncTaskPriorityToken priority,
            bool threadConsuming,
            object taskSource,
            [CallerMemberName] string description = "")
        {
            // The counter only goes up; releasing a scheduler does not decrement it.
            Interlocked.Increment(ref _numAllocatedQueues);

            return CreatePrioritizedTaskScheduler(priority, threadConsuming, taskSource, description);
        }

        /// <summary>
        /// Releases a TaskScheduler when you are done with it.
        /// If not released the lifetime of this queue will
        /// be associated with that of the instance that spawned it.
        /// </summary>
        public void ReleaseTaskScheduler(PrioritizedTaskScheduler queue)
        {
            queue.Dispose();
        }

        #endregion // PrioritizedTaskSchedulerManager Methods

        #region Private Methods

        private PrioritizedTaskScheduler CreatePrioritizedTaskScheduler(AsyncTaskPriorityToken priority,
            bool threadConsuming,
            object taskSource,
            string description)
        {
            SchedulerWorkDispatcher workDispatcher = _workDispatcher;
            if (threadConsuming)
            {
                // Make it clear in the thread name that this scheduler is consuming threads as these
                // can be dangerous.
                workDispatcher = new ThreadConsumingSchedulerWorkDispatcher($"Thread consuming scheduler thread: {description}");
            }
            // Every scheduler shares the manager's token, so disposing the manager cancels them
            // all.
            var newScheduler = new PrioritizedTaskScheduler(workDispatcher, _cancellationTokenSource.Token,
                priority, threadConsuming, taskSource, description);
            (workDispatcher as ThreadConsumingSchedulerWorkDispatcher)?.SetOwningScheduler(newScheduler);
            return newScheduler;
        }

        protected override void DisposeManagedResources()
        {
            Log.Assert(65068127u, _activeManager == this, "There should only be one active manager");
            // Cleared first so static callers see no active manager while the dispatchers are
            // being torn down.
            _activeManager = null;

            base.DisposeManagedResources();

            // Cancelling before disposing the pool lets schedulers stop accepting work before the
            // pool threads are cancelled and joined.
            _cancellationTokenSource.Cancel();

            _workDispatcher.Dispose();

            lock (_terminatingWorkDispatchers)
            {
                // A copy is iterated because each dispatcher's Dispose removes itself from this
                // set.
                foreach (var workDispatcher in _terminatingWorkDispatchers.ToList())
                {
                    workDispatcher.Dispose();
                }

                _terminatingWorkDispatchers.Clear();
            }

        }

        #endregion // Private Methods

        #region SchedulerTypes

        // This interface corresponds to small set of methods necessary for the implementation of
        // Prioritized Task Scheduling.  These methods differ slightly from the standard five methods
        // from TaskScheduler.  These methods are a combination of the relevant methods from ITaskQueue
        // and IDispatchAwarePrioritizedTaskScheduler.
        //
        // This implementation is useful for maintaining task ordering on the main worker threads of an application


        private abstract class SchedulerWorkDispatcher : Disposable, IPrioritizedTaskSchedulerWorkQueue
        {
            protected BlockingAsyncTaskPriorityQueue<PrioritizedTaskScheduler> _blockingTaskQueue = new BlockingAsyncTaskPriorityQueue<PrioritizedTaskScheduler>();

            protected abstract int MaximumConcurrencyLevel { get; }

            /// <summary>
            /// Starts a thread and if necessary discovers an affinitized prioritized task queue with it for
            /// task dispatching
            /// </summary>
            /// <param name="name">The name for the dispatch thread</param>
            /// <param name="threadPriority">The thread priority of the thread.</param>
            /// <returns>The thread that has been started and the CancellationTokenSource associated with it</returns>
            protected Tuple<Thread, CancellationTokenSource> StartThread(string name, ThreadPriority threadPriority = ThreadPriority.Normal)
            {
                var tokenSource = new CancellationTokenSource();
                // Threads started above Normal priority pass true to BlockingDequeue, so they wait
                // for high-priority work.
                var highPriority = threadPriority > ThreadPriority.Normal;
                var newThread = new Thread(() => DispatchWork(highPriority, tokenSource.Token))
                {
                    Priority = threadPriority,
                    IsBackground = true,
                    Name = name
                };
                // Worker threads are forced into the multithreaded apartment before starting.
                newThread.SetApartmentState(ApartmentState.MTA);
                newThread.Start();
                return Tuple.Create(newThread, tokenSource);
            }

            protected virtual void ReleaseWorkQueueCore(PrioritizedTaskScheduler scheduler)
            {
            }

            private void DispatchWork(bool waitForHighPriority, CancellationToken cancellationToken)
            {
                Thread thread = Thread.CurrentThread;
                ThreadPriority currentThreadPriority = thread.Priority;
                // Marks the thread as a worker so IsCurrentThreadAWorkerThread and the priority
                // properties treat it as one; cleared in the finally below.
                _taskProcessingThread.Value = true; // This variable is used by the thread pool to indicate that it is a thread pool thread

                try
                {
                    while (true)
                    {
                        // Do the work of dispatching here
                        // We want this to end if/when the cancel token
                        // is cancelled
                        cancellationToken.ThrowIfCancellationRequested();

                        // This loop can never die in this try or catch block
                        // unless there is some operating system level exception.
                        // So any work done to get the next set of tasks, can
                        // never stop this thread.
                        try
                        {
                            Task task = null;
                            // The task is taken from the scheduler inside the dequeue callback, so
                            // choosing the scheduler and removing its task happen as one step
                            // inside the queue; a null scheduler yields no task and the loop just
                            // goes round again.
                            var scheduler = _blockingTaskQueue.BlockingDequeue(waitForHighPriority, cancellationToken, dequeuedScheduler =>
                            {
                                // This can take whatever locks it needs atomically
                                task = dequeuedScheduler?.DequeueTask();
                            });

                            if (task != null)
                            {
                                var taskPriority = scheduler.ThreadPriority;
                                // The thread's priority is only written when it differs from the
                                // last value it was given.
                                if (currentThreadPriority != taskPriority) // only set the priority when it changes
                                {
                                    currentThreadPriority = taskPriority;
                                    thread.Priority = currentThreadPriority;
                                }
                                ExecuteTask(scheduler, task);
                            }
                        }
                        catch (OperationCanceledException e) when (e.CancellationToken != cancellationToken)
                        {
                            // This indicates a problem with the scheduler, however it
                            // should not cause a thread to terminate which was dispatching work.
                            // We should have properly terminated this thread when the cancellationToken
                            // was cancelled.  Other schedulers on this dispatch structure may want to cancel in the future.
                        }
                        catch (ThreadAbortException) when (!Environment.HasShutdownStarted && !AppDomain.CurrentDomain.IsFinalizingForUnload())
                        {
                            // Since the runtime will actually catch this exception.
                            // then when cleaning up unmanaged resources will need to re-abort
                            // the thread. This assumes that the dispatching layers are now in
                            // a used state, which is recoverable.
                            // (i.e. ThreadAbortException thrown when we are deciding if the
                            // thread was busy)
                            Thread.ResetAbort();
                        }
                    }
                }
                catch (OperationCanceledException) // Clean return from the task loop
                {
                }
                catch (Exception e) when (ExceptionHelper.ShouldUnhandledThreadExceptionBeCaught(e))
                {
                    ExceptionHelper.RecordUnhandledThreadException(e);
                }
                finally
                {
                    // Set this variable so the ThreadPool can know that we are not a threadpool thread.
                    _taskProcessingThread.Value = false;
                }
            }

            #region IPrioritizedTaskSchedulerWorkQueue

            int IPrioritizedTaskSchedulerWorkQueue.MaximumConcurrencyLevel => MaximumConcurrencyLevel;

            bool IPrioritizedTaskSchedulerWorkQueue.AnyHigherPriorityTasks(AsyncTaskPriority priority)
            {
                // True only when something strictly higher than the given priority is waiting;
                // equal priority does not count.
                return _blockingTaskQueue.HighestWaitingPriority > priority;
            }

            void IPrioritizedTaskSchedulerWorkQueue.Enqueue(PrioritizedTaskScheduler scheduler,
                Action<PrioritizedTaskScheduler> enqueueAction)
            {
                _blockingTaskQueue.Enqueue(scheduler, scheduler.Priority.Priority, enqueueAction);
            }

            bool IPrioritizedTaskSchedulerWorkQueue.ChangePriority(
                PrioritizedTaskScheduler scheduler,
                AsyncTaskPriority oldPriority,
                AsyncTaskPriority newPriority)
            {
                return _blockingTaskQueue.ChangePriority(scheduler, oldPriority, newPriority);
            }

            void IPrioritizedTaskSchedulerWorkQueue.ReleaseWorkQueue(PrioritizedTaskScheduler scheduler)
            {
                ReleaseWorkQueueCore(scheduler);
            }

            #endregion // ITaskQueue

            private void ExecuteTask(PrioritizedTaskScheduler scheduler, Task task)
            {
                try
                {
                    // We need to store the TaskSource and Priority so that code running
                    // on the task can see it.  Note that I'm not exactly sure why this is being done --
                    // the "correct" thing to do would be to pass these things explicitly as parameters to the
                    // task, thereby not needing the helper methods.
                    Thread.CurrentThread.Priority = scheduler.ThreadPriority; // Lets ensure that it is pinned
                    _taskSource.Value = scheduler.TaskSource;
                    _threadTaskPriority.Value = scheduler.Priority;
                    scheduler.ExecuteTask(task);
                }
                finally
                {
                    // Reset in finally so a task that throws cannot leave its source or priority
                    // visible to the next task run on this thread.
                    _taskSource.Value = null;
                    _threadTaskPriority.Value = AsyncTaskPriorityToken.LowestPriority;
                }
            }

        }

        private sealed class PooledSchedulerWorkDispatcher : SchedulerWorkDispatcher
        {
            private readonly int _maximumConcurrencyLevel;
            private readonly List<Tuple<Thread, CancellationTokenSource>> _threadTuples = new List<Tuple<Thread, CancellationTokenSource>>();

            public PooledSchedulerWorkDispatcher(int maximumConcurrencyLevel)
            {
                _maximumConcurrencyLevel = maximumConcurrencyLevel;
                // Create the thread pool
                // Also create a high priority thread so that when that thread is available if only higher priority tasks are available that will be pulled.
                var numDispatchThreads = _maximumConcurrencyLevel * 2; // This value is arbitrary, probably should not spawn more threads than the dispatcher service would spawn given a mucked up thread pool

                for (int i = 0; i < numDispatchThreads; i++)
                {
                    AddThreadToPool($"Pooled PriorityTaskScheduler Thread ({i})");
                }

                // Outside of tests we want to make sure that urgent tasks have a high probability of starting, so we'll create
                // a couple of extra threads with a higher priority...
                var priorityThreads = GlobalTestingState.IsInTestCode ? 0 : 2;
                for (int i = 0; i < priorityThreads; i++)
                {
                    AddThreadToPool($"High Priority Ready Pooled PriorityTaskScheduler ({i})", ThreadPriority.AboveNormal);
                }
            }

            public int ThreadPoolThreadCount => _threadTuples.Count;

            public void ReplaceTaskQueue(BlockingAsyncTaskPriorityQueue<PrioritizedTaskScheduler> newQueue)
            {
                // Swaps the queue atomically so that the threads will now consume from this new queue instead
                var oldQueue = Interlocked.Exchange(ref _blockingTaskQueue, newQueue);

                //---------------------------------------------------------------------------------------
                // Dirty hack target:
                // This hack ore feature is needed to tell the originial blocking queue that it should
                // release the wait on its queue and can return without an item so the scheduler threads can release and pick up on the
                // new blocking queue which was installed.
                foreach (var thread in _threadTuples)
                {
                    oldQueue.Enqueue(null, AsyncTaskPriority.Priority1);
                }
                //---------------------------------------------------------------------------------------
            }

            protected override int MaximumConcurrencyLevel => _maximumConcurrencyLevel;

            protected override void DisposeManagedResources()
            {
                // There will no longer be any tasks to execute.
                foreach (var thread in _threadTuples)
                {
                    // All threads are cancelled before any is joined, so they shut down in
                    // parallel instead of one after another.
                    thread.Item2.Cancel();
                }

                foreach (var thread in _threadTuples)
                {
                    // Join waits for each thread to leave its loop, so no task runs after disposal
                    // returns.
                    thread.Item1.Join();
                }
                _threadTuples.Clear();
            }

            private void AddThreadToPool(string threadName, ThreadPriority threadPriority = ThreadPriority.Normal)
            {
                _threadTuples.Add(StartThread(threadName, threadPriority));
            }
        }

        private sealed class ThreadConsumingSchedulerWorkDispatcher : SchedulerWorkDispatcher
        {
            private Thread _thread;
            private int _owningSchedulerId;
            private readonly CancellationTokenSource _tokenSource;

            public ThreadConsumingSchedulerWorkDispatcher(string name)
            {
                var threadTuple = StartThread(name);
                _thread = threadTuple.Item1;
                _tokenSource = threadTuple.Item2;
            }

            public void SetOwningScheduler(PrioritizedTaskScheduler scheduler)
            {
                // Only the owner's id is stored, not the scheduler itself.
                _owningSchedulerId = scheduler.Id;
            }

            protected override int MaximumConcurrencyLevel => 1;

            protected override void ReleaseWorkQueueCore(PrioritizedTaskScheduler scheduler)
            {
                lock (_terminatingWorkDispatchers)
                {
                    // If the thread has already been disposed then no need to try and stop it
                    if (_thread != null)
                    {
                        _tokenSource.Cancel();
                        // Take this opportunity to check for other terminating dispatchers
                        foreach (var terminatingDispatcher in _terminatingWorkDispatchers.ToList())
                        {
                            // Join(0) only checks whether the thread has ended without waiting, so
                            // releasing a scheduler never blocks on another dispatcher's thread.
                            if (terminatingDispatcher._thread.Join(0))
                            {
                                // Some other thread has successfully terminated, so we can clean it up here
                                terminatingDispatcher.Dispose();
                            }
                        }

                        // If, as a result of cleaning up those dispatchers, this dispatcher is completely dead then we can just dispose
                        if (_thread.Join(0))
                        {
                            Dispose();
                        }
                        else
                        {
                            // A thread still running is parked here; a later release or the
                            // manager's disposal disposes it once it has ended.
                            _terminatingWorkDispatchers.Add(this);
                        }
                    }
                }
            }

            protected override void DisposeManagedResources()
            {
                lock (_terminatingWorkDispatchers)
                {
                    if (_thread != null)
                    {
                        _tokenSource.Cancel();
                        _tokenSource.Dispose();

                        // Wait for the join to end to dispose the thread, otherwise the thread keeps going
                        // hence we use Join instead of just running the cleanups when we run the joinable task
                        _thread?.Join();
                        _thread = null;

                        // Removed under the same lock as ReleaseWorkQueueCore, so a dispatcher is
                        // never disposed twice through the set.
                        _terminatingWorkDispatchers.Remove(this);
                    }
                }
            }
        }

        #endregion // SchedulerTypes

    }
}
