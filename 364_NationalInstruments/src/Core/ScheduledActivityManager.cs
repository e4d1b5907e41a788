using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using NationalInstruments.Composition;

namespace NationalInstruments.Core
{
	/// <summary>
	/// <para>Manages the execution of <see cref="ScheduledActivity"/>s on the UI thread and on worker threads.</para>
	/// <para>No thread - worker thread, UI thread, etc. - should be blocked waiting on work that is
	/// handled on a different thread. The use of <see cref="Task"/> API is encouraged -
	/// <see cref="Task.Wait()"/> should be avoided because it will block the servicing thread
	/// waiting for another thread to complete.</para>
	/// </summary>
	/// <design>
	/// <para>The scheduled activity manager has two responsibilities:</para>
	/// <list type="number">
	/// <item><description><para>Managing activities that need to be performed on the UI thread. 
	/// The user interface thread is the single thread through which all tasks involving interaction
	/// with the user are scheduled and executed.</para></description></item>
	/// <item><description><para>Managing activities that run on worker threads, which are different
	/// threads than the UI thread. Worker threads cannot directly interact with the user.</para></description></item>
	/// </list>
	/// <para>UI activities are held in one list per <see cref="AsyncTaskPriority"/> and are dispatched
	/// through the UI thread dispatcher. Higher priority UI activities are serviced before lower priority
	/// ones. Worker activities run on prioritized task schedulers or on the thread pool.</para>
	/// 
	/// <para>UI activities are not timesliced; an activity runs until it completes or yields.</para>
	/// </design>
	[Foundation.Preserve(AllMembers = true)]
    [Export(typeof(IScheduledActivityManager))]
    [Export(typeof(ScheduledActivityManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class ScheduledActivityManager : IPartImportsSatisfiedNotification, IDisposable, IScheduledActivityManager
    {
        #region Fields

        /// <summary>
        /// Time in milliseconds spent executing queued UI activities before returning control
        /// </summary>
        private const int DesiredHighPriorityUIActivityInterval = 15;

        /// <summary>
        /// Time in milliseconds to sleep between checks while waiting for activities to complete
        /// </summary>
        private const int SleepTimeWaitingForActivitiessToComplete = 10;

        /// <summary>
        /// PlatformPerformanceCounter for the performance counters.
        /// </summary>
        private static readonly PlatformPerformanceCounter _counters = CreateCounters();

        /// <summary>
        /// Contains a set of activities that can be accessed without blocking the UI thread.
        /// </summary>
        private SafeActivityList _activities;

        /// <summary>
        /// Thread pool activities waiting for an outstanding slot.
        /// </summary>
        private readonly Queue<ScheduledActivity> _pendingActivities = new Queue<ScheduledActivity>();
        /// <summary>
        /// Maximum number of activities that can be outstanding on the thread pool before items get added to the pending activities list, but only for async activyities
        /// </summary>
        private const int MaxThreadPoolActivities = 7;

        /// <summary>
        /// Current number of outstanding activities that we've queued on the thread pool
        /// </summary>
        private int _numOutstandingActivities;

        /// <summary>
        /// If yield has been disabled through <see cref="DisableUIYieldAsync"/>, then <see cref="YieldToUserInputAsync"/>
        /// and <see cref="YieldWithPriorityAsync"/> always return immediately.
        /// </summary>
        private bool _disableYield = false;

        private readonly CancellationTokenSource _shutdownCancellationTokenSource = new CancellationTokenSource();
        private readonly CancellationToken _shutdownCancellationToken;

        /// <summary>
        /// The dispatcher hooks this manager is registered with.
        /// </summary>
        private DispatcherHooks _registeredHooks;

        #region Performance Counters

        /// <summary>
        /// UI Activity Counter index for highest number of activities in the queue
        /// </summary>
        private static int _maxNumberSimultaneousActivitiesCounter;

        /// <summary>
        /// UI Activity Counter index for number of UI thread enqueues
        /// </summary>
        private static int _uiThreadEnqueueCounter;

        /// <summary>
        /// UI Activity Counter index for number of background task enqueues
        /// </summary>
        private static int _treadPoolEnqueueCounter;

        /// <summary>
        /// UI Activity Counter index for number of outstanding thread pool activities
        /// </summary>
        private static int _numOutstandingThreadPoolActivitiesCounter;

        /// <summary>
        /// UI Activity Counter index for maximum number of outstanding thread pool activities
        /// </summary>
        private static int _maxOutstandingThreadPoolActivitiesCounter;

        /// <summary>
        /// UI Activity Counter index for number of pending thread pool activities
        /// </summary>
        private static int _pendingThreadPoolActivitiesCounter;

        private static PlatformPerformanceCounter CreateCounters()
        {
            var result = new PlatformPerformanceCounter("Scheduled Activity Manager");
            _maxNumberSimultaneousActivitiesCounter = result.AddEtwTrackedVerboseCounter("Maximum Simultaneous Activities", "Maximum number of activities held onto by the scheduled activity manager at one time");
            _uiThreadEnqueueCounter = result.AddCounter("UI Thread Enqueue", "Number of UI Thread Activities");
            _treadPoolEnqueueCounter = result.AddCounter("Background Activity Enqueues", "Total number of background activities that are enqueued");
            _numOutstandingThreadPoolActivitiesCounter = result.AddCounter("Outstanding Thread Pool Activities Count", "Number of currently outstanding thread pool activities");
            _maxOutstandingThreadPoolActivitiesCounter = result.AddCounter("Maximum Number of Outstanding Thread Pool Activities", "The maximum number of outstanding thread pool activities");
            _pendingThreadPoolActivitiesCounter = result.AddCounter("Pending Thread Pool Activities", "Number of thread pool activities that have been queued but not scheduled to run");
            result.Register();
            return result;
        }

        #endregion

        #endregion

        /// <summary>
        /// Constructs a new ScheduledActivityManager.
        /// </summary>
        public ScheduledActivityManager()
        {
            _shutdownCancellationToken = _shutdownCancellationTokenSource.Token;
        }

        #region Public Properties

        /// <summary>
        /// The composition host that owns this activity manager.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// The manager used to obtain prioritized task schedulers.
        /// </summary>
        [Import]
        public TaskSchedulerManager TaskSchedulerManager { get; set; }

        /// <summary>
        /// All the activities that are pending execution.
        /// </summary>
        public IEnumerable<ScheduledActivity> Activities => _activities.Activities;

        #endregion

        #region Asynchronous Methods
        
        /// <summary>
        /// Increase the priority of the given activity to at least the specified value.
        /// If the prioritiy is NOT increased this method is a no-op.
        /// Increasing priority on one async thread for a given activity does not impact the
        /// the priority of the activity that is in progress on another async thread.
        /// </summary>
        /// <param name="activity">Activity whose priority is to be increased.</param>
        /// <param name="priority">New priority for the activity</param>
        public bool IncreaseActivityPriority(ScheduledActivity activity, AsyncTaskPriority priority)
        {
            CoreEventSource.Log.SchedulerPriorityChanged(activity.Priority.Priority, priority, activity.Description);
            if (IsShuttingDown)
            {
                throw new ShutdownException();
            }

            // Complete or untracked activities are left alone, and false tells the caller that
            // nothing was changed.
            if (activity.IsComplete || !_activities.Contains(activity))
            {
                return false; //it is not a pending activity
            }

            if (IsUIThreadActivity(activity))
            {
                var target = AsyncTaskPriorityHelpers.MaxPriority(activity.Priority, priority);

                if (target.Priority > activity.Priority.Priority)
                {
                    // Add the activity again at the new priority
                    activity.Priority = target;
                    // The earlier post of this activity still exists. The IsBusy and IsComplete
                    // checks in ExecuteUIActivityAsync make the extra dispatch harmless.
                    EnqueueUIActivity(activity);
                }
                return true;
            }

            if (!activity.Enqueued)
            {
                // This lock pairs with the lock in the worker's finally block, so the scheduler
                // cannot be released there while it is being disposed here.
                lock (activity)
                {
                    var maxPriority = AsyncTaskPriorityHelpers.MaxPriority(activity.Priority, priority);
                    if (maxPriority.Priority > activity.Priority.Priority)
                    {
                        var oldScheduler = activity.Scheduler;
                        if (oldScheduler != null)
                        {
                            // Disposing the old scheduler is how the priority change is signalled.
                            // The activity remains in the list either way.
                            oldScheduler.Dispose();
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Forks the given activity on the TaskScheduler for its priority
        /// </summary>
        /// <param name="activity">Activity to execute</param>
        /// <returns>Task that completes when the activity completes</returns>.
        public Task ForkActivityAsync(ScheduledActivity activity)
        {
            return RunActivityCoreAsync(activity, true);
        }

        /// <summary>
        /// Executes the given activity using the current task scheduler.
        /// </summary>
        /// <param name="activity">Activity to execute</param>
        /// <returns>Task that completes when the activity completes</returns>.
        public Task RunActivityAsync(ScheduledActivity activity)
        {
            return RunActivityCoreAsync(activity, false);
        }

        /// <summary>
        /// Executes the given activity that returns a value using the current task scheduler.
        /// </summary>
        /// <param name="activity">Activity to execute</param>
        /// <returns>Task that completes when the activity completes</returns>
        public Task<TResult> RunActivityAsync<TResult>(ScheduledActivity<TResult> activity)
        {
            // The core call fills ScheduledTask, which for a typed activity is assumed to be the
            // matching Task of TResult.
            RunActivityCoreAsync(activity, false);
            return (Task<TResult>)activity.ScheduledTask;
        }

        private Task RunActivityCoreAsync(ScheduledActivity activity, bool fork)
        {
            if (!CanRunActivities)
            {
                throw CreateInvalidToRunActivitiesException(activity);
            }

            activity.OnActivityBegin(this, _shutdownCancellationToken, false);

            // Add fails if activities were closed after the check above, so that race also ends as
            // a ShutdownException.
            if (!_activities.Add(activity))
            {
                // This means CanRunActivities must have changed after we checked it above,
                // throw the "can't run case"
                throw CreateInvalidToRunActivitiesException(activity);
            }

            // The current scheduler is null when the caller is not running on a
            // PrioritizedTaskScheduler.
            var currentScheduler = TaskScheduler.Current as PrioritizedTaskScheduler;

            if (currentScheduler != null && currentScheduler.Priority.Priority > activity.Priority.Priority &&
                !IsUIThreadActivity(activity))
            {
                LogPriorityInformation("Possible Priority Inversion Detected", activity, currentScheduler);
            }

            // If this is a UI thread activity, connect it to the current
            // scheduler...
            if (IsUIThreadActivity(activity))
            {
                activity.ConnectToScheduler(TaskScheduler.Current as PrioritizedTaskScheduler);
                EnqueueUIActivity(activity);
            }
            else
            {
                CoreEventSource.Log.EnqueueBackgroundActivity(activity.Priority.Priority, activity.Description);

                Task<Task> workerTask = null;
                bool success = false;
                try
                {
                    var scheduler = currentScheduler;
                    // A fork runs on the caller's scheduler when there is one. A normal run, or a fork
                    // without a caller's scheduler, obtains a scheduler for its own priority and
                    // affinity, and that scheduler is released in the finally block below.
                    if (!fork || scheduler == null)
                    {
                        scheduler = GetTaskScheduler(activity);
                    }

                    if (scheduler != null && scheduler.Priority.Priority < activity.Priority.Priority)
                    {
                        LogPriorityInformation("Scheduler Priority Lower than Activity", activity, scheduler);
                    }

                    activity.Scheduler = scheduler;

                    // Hook up the activity to run using the selected scheduler
                    workerTask = Task.Factory.StartNew(async () =>
                    {
                        try
                        {
                            // Run the activity until it completes.
                            await DispatchWorkerThreadActivityExecutionAsync(activity);
                        }
                        finally
                        {
                            if ((!fork || currentScheduler == null) && activity.Scheduler != null)
                            {
                                // Lock around setting scheduler to null and releasing the scheduler so we don't race with IncreaseActivityPriority
                                lock (activity)
                                {
                                    if (activity.Scheduler != null)
                                    {
                                        TaskSchedulerManager.Manager.ReleaseTaskScheduler(activity.Scheduler);
                                        activity.Scheduler = null;
                                    }
                                }
                            }
                        }


                    }, CancellationToken.None, TaskCreationOptions.None, scheduler);
                    success = true;
                }
                finally
                {
                    // If the start failed, the activity is taken out of the list so that shutdown
                    // does not wait for it.
                    if (!success)
                    {
                        if (_activities.Contains(activity))
                        {
                            _activities.Remove(activity);
                        }

                        if (workerTask != null)
                        {
                            workerTask.Dispose();
                        }
                    }
                }
            }
            return activity.ScheduledTask;
        }

        private PrioritizedTaskScheduler GetTaskScheduler(ScheduledActivity task)
        {
            return
                TaskSchedulerManager.Manager.GetTaskScheduler(task.Priority, task.ResourceAffinities ==
                                                                             ActivityResourceAffinities.ThreadConsumingBackground,
                    task, task.Description);
        }

        private static void LogPriorityInformation(string info, ScheduledActivity activity,
            PrioritizedTaskScheduler scheduler)
        {
            var schedulerPriorityLevel = scheduler.Priority.Priority;
            
        }
        
        /// <summary>
        /// Enqueue one activity to be processed asynchronously.
        /// </summary>
        /// <param name="activity">Activity to be processed</param>
        /// <returns>True if the activity was successfully added</returns>
        /// <exception cref="ShutdownException">If the ScheduledActivityManager can no longer run activities.</exception>
        public bool Enqueue(ScheduledActivity activity)
        {
            if (!CanRunActivities)
            {
                throw CreateInvalidToRunActivitiesException(activity);
            }
            else if (_scheduledActivityShuffler != null && !IsUIThreadActivity(activity))
            {
                AsyncHelpers.IgnoreAwait(RunActivityAsync(activity));
                return true;
            }

            activity.OnActivityBegin(this, _shutdownCancellationToken, true);

            if (!_activities.Add(activity))
            {
                // This means CanRunActivities must have changed after we checked it above,
                // throw the "can't run case"
                throw CreateInvalidToRunActivitiesException(activity);
            }

            if (IsUIThreadActivity(activity))
            {
                EnqueueUIActivity(activity);
            }
            else
            {
                EnqueueThreadPoolActivity(activity);
            }

            return true;
        }

        /// <summary>
        /// Enqueues a UI activity for dispatch on the UI thread, bypassing the shuffler.
        /// </summary>
        /// <param name="activity">Activity to be processed</param>
        public void EnqueueUIActivityNoShuffle(ScheduledActivity activity)
        {
            _counters.IncrementCounter(_uiThreadEnqueueCounter);
            CoreEventSource.Log.EnqueueUIActivity(activity.Priority.Priority, activity.Description);
            DispatchUIActivityExecution(activity);
        }

        /// <summary>
        /// Queues an activity on the thread pool, or holds it as pending if too many are outstanding.
        /// </summary>
        /// <param name="activity">Activity to be processed</param>
        internal void EnqueueThreadPoolActivity(ScheduledActivity activity)
        {
            _counters.IncrementCounter(_treadPoolEnqueueCounter);
            lock (_pendingActivities)
            {
                // The test is "<=" rather than "<", so up to eight activities can be outstanding
                // at once. With the counter at 7 the activity is still admitted and the counter
                // becomes 8, and only the next caller is held back.
                if (_numOutstandingActivities <= MaxThreadPoolActivities)
                {
                    _numOutstandingActivities++;
                    _counters.IncrementCounter(_numOutstandingThreadPoolActivitiesCounter);
                    _counters.UpdateMaxCounter(_maxOutstandingThreadPoolActivitiesCounter, _numOutstandingActivities);
                    ThreadPool.QueueUserWorkItem(state => ExecuteThreadPoolActivity((ScheduledActivity)state), activity);
                    return;
                }

                _pendingActivities.Enqueue(activity);
                _counters.IncrementCounter(_pendingThreadPoolActivitiesCounter);
            }
        }

        private bool ExecuteNonUIActivity(ScheduledActivity activity)
        {
            try
            {
                var doWorkTask = CallDoWorkAsync(activity);
                // The wait observes the shutdown token, so a shutdown can end the wait early with
                // an OperationCanceledException. If the exception is caught here, the activity
                // counts as complete and is not queued again.
                doWorkTask.Wait(_shutdownCancellationToken);
                if (doWorkTask.IsCompleted)
                {
                    return doWorkTask.Result;
                }
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                Log.ReportError(3081328766, e, "Activity: " + activity);
            }
            // A failed or cancelled run is reported as completed so that it is never retried in a
            // loop.
            return true;
        }

        private void ExecuteThreadPoolActivity(ScheduledActivity activity)
        {
            bool completed = ExecuteNonUIActivity(activity);
            lock (_pendingActivities)
            {
                _numOutstandingActivities--;
                _counters.DecrementCounter(_numOutstandingThreadPoolActivitiesCounter);
                // The slot released above goes straight to the oldest pending activity, inside the
                // same lock, so the outstanding count and the pending queue never disagree. At
                // most one pending activity is promoted per completion, which keeps the count at
                // or below eight.
                if (_numOutstandingActivities <= MaxThreadPoolActivities && _pendingActivities.Any())
                {
                    var nextActivity = _pendingActivities.Dequeue();
                    _counters.DecrementCounter(_pendingThreadPoolActivitiesCounter);
                    _numOutstandingActivities++;
                    _counters.IncrementCounter(_numOutstandingThreadPoolActivitiesCounter);
                    _counters.UpdateMaxCounter(_maxOutstandingThreadPoolActivitiesCounter, _numOutstandingActivities);
                    ThreadPool.QueueUserWorkItem(state => ExecuteThreadPoolActivity((ScheduledActivity)state), nextActivity);
                }
            }

            // An unfinished activity is queued again only after its slot has been released and
            // possibly handed on. It therefore competes again through EnqueueThreadPoolActivity
            // and may end up behind activities that were already pending.
            if (!completed)
            {
                // The activity needs more work, queue it again.
                EnqueueThreadPoolActivity(activity);
            }
        }

        private void EnqueueUIActivity(ScheduledActivity activity)
        {
            if (_scheduledActivityShuffler != null)
            {
                _scheduledActivityShuffler.Enqueue(activity);
                return;
            }

            EnqueueUIActivityNoShuffle(activity);
        }

        private void TryEnableShuffling()
        {
            if (_scheduledActivityShuffler == null)
            {
                var shufflerFactory = Host.GetSharedExportedValueOrDefault<IScheduledActivityShufflerFactory>();
                if (shufflerFactory != null)
                {
                    _scheduledActivityShuffler = shufflerFactory.CreateScheduledActivityShuffler(this);
                }
            }
        }

        private void DisableShuffling()
        {
            _scheduledActivityShuffler?.Dispose();
            _scheduledActivityShuffler = null;
        }

        public Task DisableUIYieldAsync()
        {
            _disableYield = true;
            // Do a dummy activity just to drain all the currently running activities
            return this.RunUIActivityAsync(AsyncTaskPriority.Priority0, "Yield",
                () => true,
                () => { return; }); // ignoring activity result
        }

        /// <summary>
        /// Yields the UI thread to allow higher priority activities to progress
        /// </summary>
        /// <param name="priority">Only yield to activities of higher priority, unless alwaysYield is true.</param>
        /// <param name="alwaysYield">If True then yield the UI thread even if there are no other high priority activities to execute.</param>
        public Task YieldWithPriorityAsync(AsyncTaskPriority priority, bool alwaysYield)
        {
            // After shutdown is triggered, ignore the yield
            if (IsShuttingDown || _disableYield)
            {
                return AsyncHelpers.CompletedTask;
            }

            if (alwaysYield ||
                _activities.HasAnyHigherPriorityActivies(priority))
            {
                // Do a dummy activity just to drain all the currently running activities
                // we know there is something higher priority to run since we just checked.
                return this.RunUIActivityAsync(priority, "Yield",
                    () => true,
                    () => { return; }); // ignoring activity result
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Yields the UI thread if there are pending user input events or queued UI activities
        /// of a higher priority. Input isn't processed until control returns to the message loop,
        /// so long running work that yields with this method lets the user interact in between.
        /// </summary>
        /// <param name="priority">If there are UI activities at a priority that is higher than the given priority, then yield.</param>
        public Task YieldToUserInputAsync(AsyncTaskPriority priority)
        {
            // After shutdown is triggered, ignore the yield
            if (IsShuttingDown || _disableYield)
            {
                return AsyncHelpers.CompletedTask;
            }

            bool hasInputEvents = false;
            
            // check if there are any pending input events
            hasInputEvents = NativeMessagePump.CheckForPendingInputEvents(false); 


            if (_activities.HasAnyHigherPriorityActivies(priority) ||
                hasInputEvents)
            {
                // Do a dummy activity just to drain all the currently running activities
                // we know there is something higher priority to run since we just checked.
                return this.RunUIActivityAsync(priority, "Yield",
                    () => true,
                    () => { return; }); // ignoring activity result
            }

            return AsyncHelpers.CompletedTask;
        }

        private IScheduledActivityShuffler _scheduledActivityShuffler;

        #endregion

        #region Shutdown/Dispose

        /// <summary>
        /// Note: This property is only to be used in internal APIs and do not use it in external code.
        /// 
        /// While in normal operation the <see cref="DoShutdownSynchronous"/> will start an asynchronous
        /// loop and then start pumping messages until the disposal completes. That means that policies
        /// are allowed to run in the middle of <see cref="Dispose"/> and therefore get some
        /// cleanup operations. However, sometimes a asynchronous loop cannot be started (e.g. a
        /// background thread is attempting to shutdown the main thread that may have started asynchronous loops).
        /// In that case a message pump isn't an option. This property is designed to be set to true when the application
        /// should attempt to dispose at any cost without pumping messages.
        /// </summary>
        public bool ForceSynchronousShutdown
        {
            get
            {
                // If no value has been set, the test state decides whether shutdown skips the
                // message pump.
                return _forceSynchronousShutdown ?? GlobalTestingState.IsInSynchronousTestCode;
            }

            set
            {
                _forceSynchronousShutdown = value;
            }
        }
        bool? _forceSynchronousShutdown;

        /// <summary>
        /// Returns the deferral manager.
        /// </summary>
        private IActivityDeferralManager DeferralManager => Host.GetSharedExportedValue<IActivityDeferralManager>();

        /// <summary>
        /// Creates an instance of a deferral manager.
        /// </summary>
        internal static IActivityDeferralManager CreateDeferralManager() => new ActivityDeferralManager();

        #endregion

        /// <summary>
        /// This is an internal API. Do not use from outside of this assembly.
        /// 
        /// Ensures that all activities have been completed. This
        /// method will block until all existing activities have
        /// been completed, retrying each time the one minute flush timeout elapses.
        /// </summary>
        public void FlushActivities()
        {
            bool retryFlush = false;
            while (!retryFlush)
            {
                try
                {
                    // Each attempt gets a fresh one minute token. A timeout leads to another
                    // attempt, so this overload never throws on timeout.
                    const int defaultTimeout = 60000; //1 minute
                    CancellationTokenSource timeoutTokenSource = new CancellationTokenSource(TimeSpan.FromMilliseconds(defaultTimeout));
                    FlushActivities(timeoutTokenSource.Token, false);
                    retryFlush = true;
                }
                catch (OperationCanceledException)
                {
                    retryFlush = false;
                }
            }
        }

        /// <summary>
        /// This is an internal API. Do not use from outside of this assembly.
        /// 
        /// Ensures that all UI activities have been completed. This
        /// method will block until all existing UI activities have
        /// been completed. If the timeout occurs while flushing a OperationCanceledException
        /// will be thrown.
        /// </summary>
        /// <param name="token">Cancellation Token for Flush Timeout</param>
        public void FlushActivities(CancellationToken token)
        {
            FlushActivities(token, false);
        }

        /// <summary>
        /// This is an internal API. Do not use from outside of this assembly.
        /// 
        /// Ensures that all UI activities have been completed. This
        /// method will block until all existing UI activities have
        /// been completed. If the timeout occurs while flushing a OperationCanceledException
        /// will be thrown.
        /// </summary>
        /// <param name="token">Cancellation Token for Timeout</param>
        /// <param name="forShutdown">True if the FlushActivities function was called for shutdown, false otherwise</param>
        /// <exception cref="OperationCanceledException">If the timeout occurs while flushing</exception>
        private void FlushActivities(CancellationToken token, bool forShutdown)
        {
            IDisposable defer = null;
            CancellationTokenSource flushTokenSource = null;
            // Flushing pumps the UI dispatcher, so it is rejected on any other thread.
            if (!IsUIThread)
            {
                throw new NotSupportedException("This method may only be called from the UI thread.");
            }
            try
            {
                // Outside shutdown, a flush after shutdown has begun does nothing. Otherwise the
                // caller's token is linked to the shutdown token so that either one ends the pump.
                if (!forShutdown)
                {
                    if (IsShuttingDown)
                    {
                        return;
                    }
                    flushTokenSource = CancellationTokenSource.CreateLinkedTokenSource(token, _shutdownCancellationToken);
                }
                // Other hosted managers have their UI activities deferred while this manager
                // drains its own list.
                defer = DeferralManager.BeginDeferOtherManagers(this);
                while (_activities.Activities.Count > 0)
                {
                    // Priority0 is the lowest level, so every UI priority is eligible. Each pass
                    // runs one slice, and the frame is then pumped until that slice completes.
                    var executeUIActivities = ExecuteUIActivitiesFromActivityQueueAsync(AsyncTaskPriority.Priority0);
                    executeUIActivities.Wait(0);
                    PlatformDispatcherHelpers.PushFrameUntilComplete(Host.Dispatcher, executeUIActivities, flushTokenSource != null ? flushTokenSource.Token : token, Timeout.InfiniteTimeSpan, TimeSpan.Zero);
                    // Only the caller's token is rethrown here. A shutdown that ends the pump lets
                    // the loop check the list again.
                    token.ThrowIfCancellationRequested();
                }
            }
            catch (Exception)
            {
                foreach (var activity in _activities.Activities)
                {
                }

                throw;
            }
            finally
            {
                if (defer != null)
                {
                    defer.Dispose();
                }
                if (flushTokenSource != null)
                {
                    flushTokenSource.Dispose();
                }
            }
        }

        /// <summary>
        /// This method shuts down all activities. It is important that the
        /// activity manager is shutdown when the application is shutting down.
        /// <para>Note: This method signals the shutdown token to let activities know
        /// that the component is done. <see cref="ScheduledActivity.DoWorkAsync()"/> should
        /// exit as soon as possible after the token is signaled.</para>
        /// </summary>
        /// <exception cref="InvalidOperationException">If Shutdown is called multiple times.</exception>
        public void Shutdown()
        {
            // The first DoShutdownSynchronous sets IsShuttingDown, so a second Shutdown call is
            // rejected here.
            if (IsShuttingDown)
            {
                throw new InvalidOperationException("Shutdown multiple times");
            }

            // DoShutdownSynchronous returns true on timeout, so Shutdown keeps retrying in 60
            // second windows and only returns once every activity is gone.
            while (DoShutdownSynchronous(60000))
            {
                // Try again.
            }
        }

        /// <summary>
        /// This method shuts down all activities. It is important that the
        /// activity manager is shutdown when the application is shutting down.
        /// <para>Note: This method signals the shutdown token to let activities know
        /// that the component is done. <see cref="ScheduledActivity.DoWorkAsync"/> should
        /// exit as soon as possible after the token is signaled.</para>
        /// </summary>
        /// <param name="timeout">Number of milliseconds to wait for the
        /// component to shutdown gracefully. A value of -1 means the
        /// component will not stop until all activities complete.</param>
        /// <returns>True if the shutdown timed out before all activities completed.</returns>
        private bool DoShutdownSynchronous(int timeout)
        {
            var timer = DateTime.UtcNow;
            bool timedOut = false;
            // Both values are captured before shutdown starts, so every pass of the loop uses the
            // same strategy.
            bool originalIsUIThread = IsUIThread;
            bool needsToForceSynchronousShutdown = ForceSynchronousShutdown;
            // The flag is set before the token is cancelled, so code woken by the cancellation
            // already sees IsShuttingDown as true.
            IsShuttingDown = true;
            _shutdownCancellationTokenSource.Cancel();

            // Loop in case more activities are added after the cancellation.
            // It will loop until all activities are completed.
            while (!timedOut && CanRunActivities)
            {
                // Checking the count and clearing _canRunActivities under the same lock that Add
                // takes means that no activity can be added between "empty" and "closed".
                using (AcquireActivityLock())
                {
                    if (_activities.Count == 0)
                    {
                        _canRunActivities = false;
                        break;
                    }
                }

                // Before we kill the activity manager, we need to run any activities
                // that are on the UI thread. Activities working in background threads
                // are stopped through cancellation.

                // if this is the UI thread and synchronous shutdown is not forced, pump messages while flushing
                if (originalIsUIThread && !needsToForceSynchronousShutdown)
                {
                    timedOut = DoShutdownWithMessagePump(timeout);
                }
                else
                {
                    timedOut = DoShutdownWithNoMessagePump(timeout, originalIsUIThread, timer);
                }
            }

            ReportShutdownCompleteMessage(timeout, timer, timedOut);
            return timedOut;
        }

        private bool DoShutdownWithMessagePump(int timeout)
        {
            bool timedOut = false;
            CancellationTokenSource flushTokenSource = new CancellationTokenSource(TimeSpan.FromMilliseconds(timeout));
            try
            {
                FlushActivities(flushTokenSource.Token, true);
                // The timeout can expire while the flush still returns normally, so the token is
                // also checked here.
                timedOut = flushTokenSource.IsCancellationRequested;
            }
            catch (OperationCanceledException)
            {
                timedOut = true;
            }
            finally
            {
                // The token is cancelled before disposal so that nothing linked to it keeps
                // waiting.
                flushTokenSource.Cancel();
                flushTokenSource.Dispose();
            }
            return timedOut;
        }

        private bool DoShutdownWithNoMessagePump(int timeout, bool isUIThread, DateTime startTime)
        {
            // All the async UI activities need to be completed,
            // so force them all to start and then wait for
            // async thread pool activities.
            bool timedOut = false;
            // On the UI thread, UI activities are run inline. From another thread they are posted
            // to the dispatcher and not awaited, and the remaining time is then spent polling.
            if (isUIThread)
            {
                ForceAllUIActivitiesToCancelCompleteDuringShutdown(timeout);
            }
            else
            {
                // Forcing all async UI activities to run on the main thread
                Host.Dispatcher.BeginInvoke(
                    PlatformDispatcher.AsyncOperationAlwaysValid,
                    () => { ForceAllUIActivitiesToCancelCompleteDuringShutdown(timeout); },
                    "DoShutdownWithNoMessagePump");
            }

            int timeRemaining;
            // Let us check for the timeout
            timedOut = HasOperationTimedOut(timeout, startTime, out timeRemaining);
            if (!timedOut)
            {
                timedOut = WaitForAllActivitiesToComplete(timeRemaining);
            }

            return timedOut;
        }

        private void ReportShutdownCompleteMessage(int timeout, DateTime startTime, bool timedOut)
        {
            var elapsed = (DateTime.UtcNow - startTime).TotalMilliseconds;

            if (timedOut && Activities.Any())
            {
                var exceptionMessage =
                    new StringBuilder(
                        "ScheduledActivityManager.Shutdown timed out after " + timeout + " ms. The total elapsed time was " +
                        elapsed + " ms.");

                if (Activities.Any())
                {
                    exceptionMessage.AppendLine(
                        "Failed to shutdown all activities. The following activities remained:");
                    foreach (var activity in Activities)
                    {
                        exceptionMessage.AppendLine("Shutdown failed to complete activity -> [" + activity + "]");
                    }
                }
                else
                {
                    exceptionMessage.AppendLine("All tasks completed");
                }
            }
        }
        
        #region IScheduledActivityManager Implementation

        #region Properties

        /// <summary>
        /// Whether the activity manager is in the process of shutting down.
        /// </summary>
        public bool IsShuttingDown { get; private set; }

        /// <summary>
        /// Whether the current thread is the UI thread or not.
        /// </summary>
        public bool IsUIThread => Host.Dispatcher.CheckAccess();

        /// <summary>
        /// Determines whether activities are being deferred by the deferral manager.
        /// </summary>
        public bool Deferring { get; private set; }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when the deferring condition has changed.
        /// </summary>
        public event EventHandler<DeferringChangedEventArgs> DeferringChanged;

        #endregion

        #endregion

        #region IPartImportsSatisfiedNotification Implementation

        /// <summary>
        /// Called when composition has finished, so any dependencies are available.
        /// </summary>
        public void OnImportsSatisfied()
        {
            // The scheduler manager is created locally only when composition did not supply one.
            if (TaskSchedulerManager == null)
            {
                Log.Assert(2565235151, GlobalTestingState.IsInTestCode, "Should only have to do this in test code");
                TaskSchedulerManager = new TaskSchedulerManager();
            }

            Initialize();

            // there are tests (e.g. unit tests for scheduled activity manager) where the host is null. 
            // in all other cases it should not be null.
            if (Host != null)
            {
                // Dispose is registered to run before the host disposes, so shutdown happens while
                // the dispatcher is still usable.
                Host.AddPredisposeAction(Dispose);
                TryEnableShuffling();
            }
        }

        #endregion

        #region IDisposable Implementation

        /// <summary>
        /// Shuts down the activity manager and shuffler as well as disconnects all hooks.
        /// </summary>
        public void Dispose()
        {
            DisableShuffling();

            // The shutdown token is disposed only after a shutdown started here. Shuffling is
            // disabled first, so UI activities enqueued during shutdown bypass the shuffler.
            if (IsShuttingDown == false)
            {
                Shutdown();
                _shutdownCancellationTokenSource.Dispose();
            }

            if (_registeredHooks != null)
            {
                _registeredHooks.OperationStarted -= Hooks_OperationStarted;
                _registeredHooks.OperationCompleted -= Hooks_OperationCompleted;
            }
        }


        #endregion

        private bool CanRunActivities
        {
            get
            {
                // CanRunActivities also reports false once the underlying dispatcher has finished
                // shutting down. A null dispatcher does not block activities.
                return _canRunActivities && Host.Dispatcher?.Dispatcher?.HasShutdownFinished != true;
            }
        }

        private Exception CreateInvalidToRunActivitiesException(ScheduledActivity activity)
        {
            return new ShutdownException("It is not possible to run activities after the activity manager has been disposed: " + activity);
        }

        /// <summary>
        /// Determines whether new activities can run. Make sure to acquire a lock on _activityListLock before touching this.
        /// </summary>
        private bool _canRunActivities = true;

        #region UI Priority to UI Thread Message Priority Conversion

        private readonly Dictionary<DispatcherOperation, Tuple<int, string>> _UIOperationIds = new Dictionary<DispatcherOperation, Tuple<int, string>>();

        private readonly Lazy<Func<DispatcherOperation, string>> _dispatcherNameProperty = new Lazy<Func<DispatcherOperation, string>>(() =>
        {
            var opParam = Expression.Parameter(typeof(DispatcherOperation), "op");
            var getDispatcherName = Expression.Property(opParam, "Name");
            var lambda = Expression.Lambda<Func<DispatcherOperation, string>>(getDispatcherName, opParam);
            return lambda.Compile();
        });

        private void OnDeferringChanged(bool deferring)
        {
            if (Deferring != deferring)
            {
                Deferring = deferring;
                DeferringChanged?.Invoke(this, new DeferringChangedEventArgs(deferring));
            }
        }

        private void Initialize()
        {
            _activities = new SafeActivityList(this);

            // The host or dispatcher can be missing, in which case no hooks are registered and
            // Dispose has nothing to unhook.
            var hooks = Host?.Dispatcher?.Dispatcher?.Hooks;
            if (hooks != null)
            {
                _registeredHooks = hooks;
                hooks.OperationCompleted += Hooks_OperationCompleted;
                hooks.OperationStarted += Hooks_OperationStarted;
            }
        }

        private void Hooks_OperationStarted(object sender, DispatcherHookEventArgs e)
        {
            if (CoreEventSource.Log.IsEnabled())
            {
                var dispatcherName = _dispatcherNameProperty.Value?.Invoke(e.Operation);
                if (string.IsNullOrEmpty(dispatcherName))
                {
                    dispatcherName = "Unknown";
                }

                // We sometimes call more than one dispatcher method for the same logical UI operation
                // (with the same logical ID).  Therefore, we want to create an adapter that will group the
                // starts events from each in with the ends events for each, so we can compute more accurate
                // durations.  We do this by adding a "UDO: " string to the names of tasks that
                // correspond to UI delegate operations.
                int logId = PrioritizedDispatcherSynchronizationContext.NextLogId;

                // Dispatcher priorities are one above the matching AsyncTaskPriority value, so one
                // is subtracted before logging. The same mapping is used for the stop event.
                CoreEventSource.Log.UIThreadTaskStart(logId, (AsyncTaskPriority)((int)e.Operation.Priority - 1), "UDO: " + dispatcherName);
                _UIOperationIds.Add(e.Operation, new Tuple<int, string>(logId, dispatcherName));
            }
        }

        private void Hooks_OperationCompleted(object sender, DispatcherHookEventArgs e)
        {
            // After every dispatcher operation the UI thread returns to Priority3 and is no longer
            // marked as processing a task. This is the same reset that ExecuteUIActivityAsync
            // performs.
            PrioritizedTaskSchedulerManager.CurrentThreadAsyncPriority = AsyncTaskPriority.Priority3;
            PrioritizedTaskSchedulerManager.SetThreadIsProcessingATask(false);
            
            Tuple<int, string> uiTaskInfo;
            // Testing Any first skips the dictionary lookup when no start events were recorded,
            // for example when logging was enabled between start and completion.
            if (_UIOperationIds.Any() && _UIOperationIds.TryGetValue(e.Operation, out uiTaskInfo))
            {
                _UIOperationIds.Remove(e.Operation);
                if (CoreEventSource.Log.IsEnabled())
                {
                    // Log an "End" entry so it can be seen how long UI thread tasks are taking.
                    CoreEventSource.Log.UIThreadTaskStop(uiTaskInfo.Item1, (AsyncTaskPriority)((int)e.Operation.Priority - 1), uiTaskInfo.Item2);
                }
            }
        }

        #endregion

        #region Tracking Running/Accessible Activities
        
        private sealed class SafeActivityList
        {
            /// <summary>
            /// Activity Manager associated with the list
            /// </summary>
            private readonly ScheduledActivityManager _scheduledActivityManager;

            /// <summary>
            /// Maximum number of simultaneous activities the SafeActivityList has held onto
            /// </summary>
            private int _maxSimultaneousActivitiesCount;

            #region Current index members

            // Keep track of which is the current send task to service
            private ScheduledActivity _currentUIIndexSend;

            // Keep track of which is the current normal task to service
            private ScheduledActivity _currentUIIndexNormal;

            // Keep track of which is the current data bind task to service
            private ScheduledActivity _currentUIIndexDataBind;

            // Keep track of which is the current render task to service
            private ScheduledActivity _currentUIIndexRender;

            // Keep track of which is the current loaded task to service
            private ScheduledActivity _currentUIIndexLoaded;

            // Keep track of which is the current input task to service
            private ScheduledActivity _currentUIIndexInput;

            // Keep track of which is the current background task to service
            private ScheduledActivity _currentUIIndexBackground;

            // Keep track of which is the current Context Idle task to service
            private ScheduledActivity _currentUIIndexContextIdle;

            // Keep track of which is the current Application Idle task to service
            private ScheduledActivity _currentUIIndexApplicationIdle;

            // Keep track of which is the current System Idle task to service
            private ScheduledActivity _currentUIIndexSystemIdle;

            #endregion

            /// <summary>
            /// Whether the owning activity manager is shutting down.
            /// </summary>
            private bool ShuttingDown => _scheduledActivityManager.IsShuttingDown;
            private bool CanRunActivities => _scheduledActivityManager.CanRunActivities;
                        
            /// <summary>
            /// Set of all activities
            /// </summary>
            private readonly HashSet<ScheduledActivity> _allActivities = new HashSet<ScheduledActivity>();

            /// <summary>
            /// Thread Pool activity list
            /// </summary>
            private readonly OrderedSet<ScheduledActivity> _asyncThreadPoolActivities = new OrderedSet<ScheduledActivity>();

            /// <summary>
            /// Send Activity List
            /// </summary>
            private readonly OrderedSet<ScheduledActivity> _asyncUIActivitiesSend = new OrderedSet<ScheduledActivity>();

            /// <summary>
            /// Normal Activity List
            /// </summary>
            private readonly OrderedSet<ScheduledActivity> _asyncUIActivitiesNormal = new OrderedSet<ScheduledActivity>();

            /// <summary>
            /// Data Bind Activity List
            /// </summary>
            private readonly OrderedSet<ScheduledActivity> _asyncUIActivitiesDataBind = new OrderedSet<ScheduledActivity>();

            /// <summary>
            /// Render Activity List
            /// </summary>
            private readonly OrderedSet<ScheduledActivity> _asyncUIActivitiesRender = new OrderedSet<ScheduledActivity>();

            /// <summary>
            /// Loaded Activity List
            /// </summary>
            private readonly OrderedSet<ScheduledActivity> _asyncUIActivitiesLoaded = new OrderedSet<ScheduledActivity>();

            /// <summary>
            /// Input Activity List
            /// </summary>
            private readonly OrderedSet<ScheduledActivity> _asyncUIActivitiesInput = new OrderedSet<ScheduledActivity>();

            /// <summary>
            /// Background Activity List
            /// </summary>
            private readonly OrderedSet<ScheduledActivity> _asyncUIActivitiesBackground = new OrderedSet<ScheduledActivity>();

            /// <summary>
            /// Context Idle Activity List
            /// </summary>
            private readonly OrderedSet<ScheduledActivity> _asyncUIActivitiesContextIdle = new OrderedSet<ScheduledActivity>();

            /// <summary>
            /// Application Idle Activity List
            /// </summary>
            private readonly OrderedSet<ScheduledActivity> _asyncUIActivitiesApplicationIdle = new OrderedSet<ScheduledActivity>();

            /// <summary>
            /// System Idle Activity List
            /// </summary>
            private readonly OrderedSet<ScheduledActivity> _asyncUIActivitiesSystemIdle = new OrderedSet<ScheduledActivity>();

            /// <summary>
            /// Constructs SafeActivityList with the Scheduled Activity Manager
            /// </summary>
            /// <param name="scheduledActivityManager">Activity Manager</param>
            public SafeActivityList(ScheduledActivityManager scheduledActivityManager)
            {
                _scheduledActivityManager = scheduledActivityManager;
            }

            /// <summary>
            /// Checks if the activity is in the activity list
            /// </summary>
            /// <param name="activity">Activity to check if the list contains</param>
            /// <returns>True if the activity list contains the Activity</returns>
            public bool Contains(ScheduledActivity activity)
            {
                return _allActivities.Contains(activity);
            }

            /// <summary>
            /// Thread-safe way to enumerate the activities
            /// </summary>
            /// <returns>A copy of the activities in the set.</returns>
            public IList<ScheduledActivity> Activities
            {
                get
                {
                    IList<ScheduledActivity> result;
                    using (_scheduledActivityManager.AcquireActivityLock())
                    {
                        // Add in the appropriate UI activity priority activities
                        // NOTE: The order of adding is important here.  It must match the order of the
                        // UI activity priority numbering (for the UI priority activities).
                        result = new List<ScheduledActivity>(Count);
                        // The order of these lists must match the priority numbering from high to
                        // low, because the result is read as highest priority first.
                        result.AddRange(_asyncUIActivitiesSend);
                        result.AddRange(_asyncUIActivitiesNormal);
                        result.AddRange(_asyncUIActivitiesDataBind);
                        result.AddRange(_asyncUIActivitiesRender);
                        result.AddRange(_asyncUIActivitiesLoaded);
                        result.AddRange(_asyncUIActivitiesInput);
                        result.AddRange(_asyncUIActivitiesBackground);
                        result.AddRange(_asyncUIActivitiesContextIdle);
                        result.AddRange(_asyncUIActivitiesApplicationIdle);
                        result.AddRange(_asyncUIActivitiesSystemIdle);

                        // Add in the thread pool activities   NOTE: This breaks the numbering contract.
                        result.AddRange(_asyncThreadPoolActivities);
                    }
                    return result;
                }
            }

            /// <summary>
            /// Adds an acitivty to the activity list.
            /// </summary>
            /// <param name="activity">Activity to add to the list</param>
            /// <returns>True if the add succeeded and false otherwise</returns>
            public bool Add(ScheduledActivity activity)
            {
                using (_scheduledActivityManager.AcquireActivityLock())
                {
                    if (!CanRunActivities)
                    {
                        return false;
                    }

                    DoAdd(activity);
                }
                return true;
            }

            /// <summary>
            /// Adds the activity without locking.
            /// </summary>
            /// <param name="activity"></param>
            private void DoAdd(ScheduledActivity activity)
            {
                if (GlobalTestingState.AllSanityChecksEnabled && _allActivities.Contains(activity))
                {
                    throw new ArgumentException("Asynchronous activity manager does not allow a activity to be added if it is already in the manager: " + activity);
                }

                // Subscribing keeps list membership in step with priority changes. Remove
                // unsubscribes, so the handler never outlives membership.
                activity.PriorityChanged += OnActivityPriorityChanged;

                AddActivityToList(activity);
                _allActivities.Add(activity);

                UpdateMaxActivityCount();
            }

            /// <summary>
            /// Removes the activity from the activity list.
            /// </summary>
            /// <param name="activity">Activity to remove from the list</param>
            public void Remove(ScheduledActivity activity)
            {
                using (_scheduledActivityManager.AcquireActivityLock())
                {
                    // This must run before the activity leaves its list, because Previous has to
                    // find the activity in that set.
                    UpdateCurrentActivityOnRemove(activity);

                    bool removed = _allActivities.Remove(activity);
                    RemoveActivityFromList(activity);
                    activity.PriorityChanged -= OnActivityPriorityChanged;

                    if (!removed)
                    {
                        // If activity removal fails, then there is a serious problem in the activity
                        // manager, do not allow the problem to be silently ignored.
                        Log.ReportErrorInternal(3813678769, "Failed to find activity in managed set: " + activity);
                    }
                }
            }

            /// <summary>
            /// Gets the next appropriate ui activity to execute, based on the activy priority and current set of UI activities.
            /// Activities that are busy are skipped.
            /// </summary>
            /// <param name="minimumPriority">Minimum priority to return.</param>
            /// <returns>The next activity in the priority queue list, or null if there is no activity at or above the given priority level.</returns>
            public ScheduledActivity GetNextUIActivityToRun(AsyncTaskPriority minimumPriority)
            {
                ScheduledActivity uiActivityNext;
                using (_scheduledActivityManager.AcquireActivityLock())
                {
                    // we order here from highest priority to lowest priority.
                    uiActivityNext = GetNextUIActivityToRun(_asyncUIActivitiesSend, ref _currentUIIndexSend);
                    // The Priority9 list is searched for every minimum priority. Each lower list
                    // is searched only when the minimum is at or below that list's level.
                    if (uiActivityNext == null && minimumPriority <= AsyncTaskPriority.Priority8)
                    {
                        uiActivityNext = GetNextUIActivityToRun(_asyncUIActivitiesNormal, ref _currentUIIndexNormal);
                    }
                    if (uiActivityNext == null && minimumPriority <= AsyncTaskPriority.Priority7)
                    {
                        uiActivityNext = GetNextUIActivityToRun(_asyncUIActivitiesDataBind, ref _currentUIIndexDataBind);
                    }
                    if (uiActivityNext == null && minimumPriority <= AsyncTaskPriority.Priority6)
                    {
                        uiActivityNext = GetNextUIActivityToRun(_asyncUIActivitiesRender, ref _currentUIIndexRender);
                    }
                    if (uiActivityNext == null && minimumPriority <= AsyncTaskPriority.Priority5)
                    {
                        uiActivityNext = GetNextUIActivityToRun(_asyncUIActivitiesLoaded, ref _currentUIIndexLoaded);
                    }
                    if (uiActivityNext == null && minimumPriority <= AsyncTaskPriority.Priority4)
                    {
                        uiActivityNext = GetNextUIActivityToRun(_asyncUIActivitiesInput, ref _currentUIIndexInput);
                    }
                    if (uiActivityNext == null && minimumPriority <= AsyncTaskPriority.Priority3)
                    {
                        uiActivityNext = GetNextUIActivityToRun(_asyncUIActivitiesBackground, ref _currentUIIndexBackground);
                    }
                    if (uiActivityNext == null && minimumPriority <= AsyncTaskPriority.Priority2)
                    {
                        uiActivityNext = GetNextUIActivityToRun(_asyncUIActivitiesContextIdle, ref _currentUIIndexContextIdle);
                    }
                    if (uiActivityNext == null && minimumPriority <= AsyncTaskPriority.Priority1)
                    {
                        uiActivityNext = GetNextUIActivityToRun(_asyncUIActivitiesApplicationIdle, ref _currentUIIndexApplicationIdle);
                    }
                    if (uiActivityNext == null && minimumPriority <= AsyncTaskPriority.Priority0)
                    {
                        uiActivityNext = GetNextUIActivityToRun(_asyncUIActivitiesSystemIdle, ref _currentUIIndexSystemIdle);
                    }
                }
                return uiActivityNext;
            }

            /// <summary>
            /// Indicates whether there are any activities that have a higher UI priority than the given priority.
            /// </summary>
            /// <param name="priority"></param>
            /// <returns></returns>
            public bool HasAnyHigherPriorityActivies(AsyncTaskPriority priority)
            {
                using (_scheduledActivityManager.AcquireActivityLock())
                {
                    // we order here from highest priority to lowest priority.
                    if (priority < AsyncTaskPriority.Priority9 && _asyncUIActivitiesSend.Any()) return true;
                    if (priority < AsyncTaskPriority.Priority8 && _asyncUIActivitiesNormal.Any()) return true;
                    if (priority < AsyncTaskPriority.Priority7 && _asyncUIActivitiesDataBind.Any()) return true;
                    if (priority < AsyncTaskPriority.Priority6 && _asyncUIActivitiesRender.Any()) return true;
                    if (priority < AsyncTaskPriority.Priority5 && _asyncUIActivitiesLoaded.Any()) return true;
                    if (priority < AsyncTaskPriority.Priority4 && _asyncUIActivitiesInput.Any()) return true;
                    if (priority < AsyncTaskPriority.Priority3 && _asyncUIActivitiesBackground.Any()) return true;
                    if (priority < AsyncTaskPriority.Priority2 && _asyncUIActivitiesContextIdle.Any()) return true;
                    if (priority < AsyncTaskPriority.Priority1 && _asyncUIActivitiesApplicationIdle.Any()) return true;
                    // nothing is of higher priority than the system idle activities.
                    return false;
                }
            }

            /// <summary>
            /// Updates the maximum activity count that has been servicing so far if [activities have been added to active activities]
            /// </summary>
            private void UpdateMaxActivityCount()
            {
                var currentActivityCount = _allActivities.Count;
                // The maximum only ever grows by one per add. If the count jumped by more than
                // one, the error below records the mismatch.
                if (currentActivityCount <= _maxSimultaneousActivitiesCount)
                {
                    return;
                }

                _maxSimultaneousActivitiesCount++;

               
                _counters.IncrementCounter(_maxNumberSimultaneousActivitiesCounter);
                if (currentActivityCount != _maxSimultaneousActivitiesCount)
                {
                    // Need to catch instances of the scheduler losing count.
                    Log.ReportErrorInternal(1915578066,
                                            FormattableString.Invariant(
                                                    $"Max simultaneous activity count is out of date: Current = {currentActivityCount}, Max = {_maxSimultaneousActivitiesCount}"));
                }
            }

            private void UpdateCurrentActivityOnRemove(ScheduledActivity activity)
            {
                if (!IsUIThreadActivity(activity))
                {
                    return;
                }

                var activityPriority = activity.Priority;
                switch (activityPriority.Priority)
                {
                    case AsyncTaskPriority.Priority9:
                        UpdateCurrentActivityOnRemove(activity, _asyncUIActivitiesSend, ref _currentUIIndexSend);
                        break;
                    case AsyncTaskPriority.Priority8:
                        UpdateCurrentActivityOnRemove(activity, _asyncUIActivitiesNormal, ref _currentUIIndexNormal);
                        break;
                    case AsyncTaskPriority.Priority7:
                        UpdateCurrentActivityOnRemove(activity, _asyncUIActivitiesDataBind, ref _currentUIIndexDataBind);
                        break;
                    case AsyncTaskPriority.Priority6:
                        UpdateCurrentActivityOnRemove(activity, _asyncUIActivitiesRender, ref _currentUIIndexRender);
                        break;
                    case AsyncTaskPriority.Priority5:
                        UpdateCurrentActivityOnRemove(activity, _asyncUIActivitiesLoaded, ref _currentUIIndexLoaded);
                        break;
                    case AsyncTaskPriority.Priority4:
                        UpdateCurrentActivityOnRemove(activity, _asyncUIActivitiesInput, ref _currentUIIndexInput);
                        break;
                    case AsyncTaskPriority.Priority3:
                        UpdateCurrentActivityOnRemove(activity, _asyncUIActivitiesBackground,
                                                      ref _currentUIIndexBackground);
                        break;
                    case AsyncTaskPriority.Priority2:
                        UpdateCurrentActivityOnRemove(activity, _asyncUIActivitiesContextIdle, ref _currentUIIndexContextIdle);
                        break;
                    case AsyncTaskPriority.Priority1:
                        UpdateCurrentActivityOnRemove(activity, _asyncUIActivitiesApplicationIdle, ref _currentUIIndexApplicationIdle);
                        break;
                    case AsyncTaskPriority.Priority0:
                        UpdateCurrentActivityOnRemove(activity, _asyncUIActivitiesSystemIdle, ref _currentUIIndexSystemIdle);
                        break;
                }
            }

            /// <summary>
            /// If the removed activity is the current one of the given UI activity list, this method
            /// moves the current pointer back to the previous activity.
            /// </summary>
            private static void UpdateCurrentActivityOnRemove(ScheduledActivity removedActivity,
                                                                     OrderedSet<ScheduledActivity> uiActivities, 
                                                                     ref ScheduledActivity currentActivity)
            {
                if (!ReferenceEquals(removedActivity, currentActivity))
                {
                    return;
                }

                // Previous returns the removed activity itself when it has no predecessor; that
                // sentinel is checked below.
                var previousActivity = uiActivities.Previous(removedActivity);

                // If there is no previous activity, set the current activity to null
                if (ReferenceEquals(previousActivity, removedActivity))
                {
                    currentActivity = null;
                    return;
                }

                // The pointer moves back one entry, so the next advance lands on the removed
                // activity's successor and no activity is skipped.
                currentActivity = previousActivity;
            }

            /// <summary>
            /// This method advances the given UI activity list pointer to the next item in the list,
            /// or to the first item if there is no current item.
            /// </summary>
            /// <param name="uiActivities"></param>
            /// <param name="currentActivity"></param>
            private static void UpdateCurrentActivity(OrderedSet<ScheduledActivity> uiActivities,
                                                      ref ScheduledActivity currentActivity)
            {
                if (currentActivity == null)
                {
                    currentActivity = uiActivities.FirstOrDefault();
                }
                else
                {
                    currentActivity = uiActivities.Next(currentActivity);
                }
            }

            private void AddActivityToList(ScheduledActivity activity)
            {
                var activityList = GetAppropriateActivityList(activity);
                activityList.Add(activity);
            }

            private void RemoveActivityFromList(ScheduledActivity activity)
            {
                var activityList = GetAppropriateActivityList(activity);
                if (!activityList.Remove(activity))
                {
                    // If activity removal fails, then there is a serious problem in the activity
                    // manager, do not allow the problem to be silently ignored.
                    Log.ReportErrorInternal(360134395, "Failed to find activity in managed list: " + activity);
                }
            }

            private void OnActivityPriorityChanged(object sender, TaskPriorityChangedEventArgs e)
            {
                var activity = (ScheduledActivity)sender;
                var oldPriority = e.OldPriority;
                var newPriority = e.NewPriority;

                if (IsUIThreadActivity(activity) && Contains(activity))
                {
                    // An activity is moved between lists only while it is still tracked. Thread
                    // pool activities all share one list, so their priority changes need no move.
                    GetAppropriateUIActivityList(oldPriority).Remove(activity);
                    GetAppropriateUIActivityList(newPriority).Add(activity);
                }
            }
            [System.Diagnostics.Conditional("NONDISTRIBUTION")]
            private void VerifyLockIsHeld([CallerMemberName]string caller = null)
            {
            }
            /// <summary>
            /// This sum takes no lock of its own, so callers hold the activity lock when they need
            /// a consistent value.
            /// </summary>
            public int Count => _asyncUIActivitiesSend.Count + _asyncUIActivitiesNormal.Count + _asyncUIActivitiesDataBind.Count +
                                    _asyncUIActivitiesRender.Count + _asyncUIActivitiesLoaded.Count + _asyncUIActivitiesInput.Count +
                                    _asyncUIActivitiesBackground.Count + _asyncUIActivitiesContextIdle.Count + _asyncUIActivitiesApplicationIdle.Count + _asyncUIActivitiesSystemIdle.Count +
                                    _asyncThreadPoolActivities.Count;

            private OrderedSet<ScheduledActivity> GetAppropriateActivityList(ScheduledActivity activity)
            {
                if (IsUIThreadActivity(activity))
                {
                    // CachedPriority is used here, and OnActivityPriorityChanged moves entries
                    // using the event's old and new priorities. Using the same value for add and
                    // remove is what lets a later Remove find the entry.
                    return GetAppropriateUIActivityList(activity.CachedPriority);
                }
                else
                {
                    return _asyncThreadPoolActivities;
                }
            }

            private OrderedSet<ScheduledActivity> GetAppropriateUIActivityList(AsyncTaskPriority priority)
            {
                switch (priority)
                {
                    case AsyncTaskPriority.Priority9:
                        return _asyncUIActivitiesSend;
                    case AsyncTaskPriority.Priority8:
                        return _asyncUIActivitiesNormal;
                    case AsyncTaskPriority.Priority7:
                        return _asyncUIActivitiesDataBind;
                    case AsyncTaskPriority.Priority6:
                        return _asyncUIActivitiesRender;
                    case AsyncTaskPriority.Priority5:
                        return _asyncUIActivitiesLoaded;
                    case AsyncTaskPriority.Priority4:
                        return _asyncUIActivitiesInput;
                    case AsyncTaskPriority.Priority3:
                        return _asyncUIActivitiesBackground;
                    case AsyncTaskPriority.Priority2:
                        return _asyncUIActivitiesContextIdle;
                    case AsyncTaskPriority.Priority1:
                        return _asyncUIActivitiesApplicationIdle;
                    case AsyncTaskPriority.Priority0:
                        return _asyncUIActivitiesSystemIdle;
                    default:
                        throw new ArgumentOutOfRangeException("priority");
                }
            }

            /// <summary>
            /// This is round-robin within one priority list. The search starts at the entry after
            /// the current pointer and walks the list at most once, skipping busy activities. For
            /// example, with A, B and C in the list and the pointer on A, B is returned and the
            /// pointer stays on B. If all are busy, null is returned.
            /// </summary>
            private static ScheduledActivity GetNextUIActivityToRun(OrderedSet<ScheduledActivity> uiActivities, ref ScheduledActivity currentActivity)
            {
                ScheduledActivity result = null;
                if (uiActivities.Count > 0)
                {
                    UpdateCurrentActivity(uiActivities, ref currentActivity);
                    var startActivity = currentActivity;
                    do
                    {
                        result = currentActivity;
                        // Skip activities that are already busy.
                        result = (result == null || result.IsBusy) ? null : result;
                        if (result == null)
                        {
                            UpdateCurrentActivity(uiActivities, ref currentActivity);
                        }
                    } while (result == null && !ReferenceEquals(currentActivity, startActivity));
                }
                return result;
            }
        }

        #endregion

        #region Source Dispatch


        private async Task ExecuteUIActivityAsync(ScheduledActivity activity)
        {
            // Duplicate posts are possible, for example after a priority increase re-enqueues the
            // activity. These checks turn the extra dispatches into no-ops.
            if (activity.IsComplete)
            {
                return;
            }
            else if (activity.IsBusy)
            {
                // The activity is already being executed.
                return;
            }

            // The activity is running on the UI thread
            PrioritizedTaskSchedulerManager.SetThreadIsProcessingATask(true);
            PrioritizedTaskSchedulerManager.CurrentThreadAsyncPriority = activity.Priority;

            // ConfigureAwait(true) resumes on the UI thread, so the thread state reset below
            // applies to the UI thread and not to a pool thread.
            bool completed = await CallDoWorkAsync(activity).ConfigureAwait(true);
            if (!completed)
            {
                // This will occur before we set ThreadIsProcessingATask to false so that the current
                // post level can accurately assert the correct value for this.
                DispatchUIActivityExecution(activity);
            }

            // The activity is finished, so reset the thread state
            PrioritizedTaskSchedulerManager.CurrentThreadAsyncPriority = AsyncTaskPriority.Priority3;
            PrioritizedTaskSchedulerManager.SetThreadIsProcessingATask(false);
        }

        /// <summary>
        /// Marks the current thread as processing an activity at the given priority until the returned
        /// object is disposed. Returns null if no update of the thread state is needed.
        /// </summary>
        public static IDisposable BeginUnwrappedActivity(AsyncTaskPriorityToken priority, UnwrappedActivityOptions options, [CallerMemberName]string description = "")
        {
            // Thread state is changed when forced by the options, when the thread is not yet a
            // worker thread, or when the requested priority is higher than the current one.
            // Otherwise null is returned and the caller has nothing to dispose.
            if ((options & UnwrappedActivityOptions.UpdateAlways) == UnwrappedActivityOptions.UpdateAlways || !PrioritizedTaskSchedulerManager.IsCurrentThreadAWorkerThread || PrioritizedTaskSchedulerManager.CurrentThreadAsyncPriority.Priority < priority.Priority)
            {
                bool contextUpdated = false;
                var currentContext = SynchronizationContext.Current;

                // UI thread and UI Dispatcher are the same so if there is a dispatcher context, it's correct for the thread running this
                var dispatcher = AsyncHelpers.DispatcherFromSynchronizationContext();
                if (dispatcher != null && (options & UnwrappedActivityOptions.DontSetSynchronizationContext) != UnwrappedActivityOptions.DontSetSynchronizationContext)
                {
                    SynchronizationContext.SetSynchronizationContext(new PrioritizedDispatcherSynchronizationContext(dispatcher, priority, description));
                    contextUpdated = true;
                }

                bool wasATaskProcessingThread = PrioritizedTaskSchedulerManager.IsCurrentThreadAWorkerThread;
                var previousPriority = PrioritizedTaskSchedulerManager.CurrentThreadAsyncPriority;
                PrioritizedTaskSchedulerManager.SetThreadIsProcessingATask(true);
                PrioritizedTaskSchedulerManager.CurrentThreadAsyncPriority = priority;

                // Disposing restores the previous synchronization context (only if one was
                // replaced), the previous processing flag and the previous priority, so nested
                // calls unwind in reverse order.
                return new DisposeAction(() =>
                {
                    if (contextUpdated)
                    {
                        SynchronizationContext.SetSynchronizationContext(currentContext);
                    }
                    PrioritizedTaskSchedulerManager.SetThreadIsProcessingATask(wasATaskProcessingThread);
                    PrioritizedTaskSchedulerManager.CurrentThreadAsyncPriority = previousPriority;
                });
            }
            return null;
        }

        /// <summary>
        /// Executes one UI activity from the queue, subject to a specified minimum priority. Must be called from the UI thread.
        /// </summary>
        /// <returns>Task that completes with the activity that was executed (or null if no activity was run)</returns>
        private async Task<ScheduledActivity> ExecuteSingleUIActivityFromQueueAsync(AsyncTaskPriority minimumPriority)
        {
            // The activity lists and their round-robin pointers are only advanced from the UI
            // thread.
            if (!Host.CheckAccess())
            {
                throw new NotSupportedException($"{nameof(ExecuteSingleUIActivityFromQueueAsync)} must be called from the UI thread - {IsUIThread}");
            }

            var activity = _activities.GetNextUIActivityToRun(minimumPriority);
            if (activity == null)
            {
                return null;
            }

            try
            {
                await CallDoWorkAsync(activity);
            }
            catch (Exception)
            {
                throw;
            }

            return activity;
        }

        /// <summary>
        /// This method services activities in the UI thread activity list until desired interval
        /// </summary>
        private async Task ExecuteUIActivitiesFromActivityQueueAsync(AsyncTaskPriority minimumPriority)
        {
            var totalTimeSpanMilliseconds = 0.0;
            // UI activities run in slices of about 15 ms. For example, three 6 ms activities add
            // up to 18 ms, so the loop stops after the third. A null activity ends the slice
            // early.
            while (totalTimeSpanMilliseconds < DesiredHighPriorityUIActivityInterval && !(IsShuttingDown))
            {
                var startTime = DateTime.UtcNow;
                var activity = await ExecuteSingleUIActivityFromQueueAsync(minimumPriority);
                if (activity == null)
                {
                    break;
                }
                var timeSpan = (DateTime.UtcNow - startTime);
                // Each duration is added with its fractional part, so short activities still count
                // toward the 15 ms limit.
                var timeSpanMilliseconds = timeSpan.TotalMilliseconds;
                totalTimeSpanMilliseconds += timeSpanMilliseconds;
            }
        }

        private async Task<bool> CallDoWorkAsync(ScheduledActivity activity)
        {
            // On shutdown the activity is cancelled but DoWorkAsync still runs, so the activity
            // can observe the cancellation and finish.
            if (IsShuttingDown)
            {
                activity.Cancel();
            }

            var result = await activity.DoWorkAsync().ConfigureAwait(true);
            // NOTE: This lets callers take action when the activity has completed,
            // but before it has disconnected from the scheduler. The main reason
            // this can't happen after the call to DisconnectFromRequestingScheduler
            // is because often that signals the task to proceed and allow its caller
            // to use values in the activity, like OperationException.
            if (result)
            {
                // The nested finally blocks ensure OnActivityComplete and the scheduler disconnect
                // still happen if removal throws. The order is always remove, then complete, then
                // disconnect.
                try
                {
                    _activities.Remove(activity);
                }
                finally
                {
                    try
                    {
                        activity.OnActivityComplete();
                    }
                    finally
                    {
                        activity.DisconnectFromRequestingScheduler();
                    }
                }
            }
            return result;
        }

        #endregion

        #region Shutdown Helpers

        /// <summary>
        /// Determines whether the the given operation has timed out and calculates the amount of time left.
        /// </summary>
        private static bool HasOperationTimedOut(int timeout, DateTime startTime, out int timeRemaining)
        {
            bool result;
            // A negative timeout means wait forever, and the reported remaining time is -1. For
            // example, a timeout of 60000 with 60012 ms elapsed gives a remaining time of 0 and a
            // timed-out result.
            if (timeout >= 0)
            {
                var timeElapsed = DateTime.UtcNow - startTime;
                timeRemaining = timeout - (int)Math.Round(timeElapsed.TotalMilliseconds);
                result = timeRemaining <= 0;
                if (result)
                {
                    timeRemaining = 0;
                }
            }
            else
            {
                result = false;
                timeRemaining = -1;
            }
            return result;
        }

        private void ForceAllUIActivitiesToCancelCompleteDuringShutdown(int timeout)
        {
            Log.Assert(572096248, IsShuttingDown, "Should only be called when in the process of shutting down");
            DateTime startTime = DateTime.UtcNow;

            var uiActivityNext = _activities.GetNextUIActivityToRun(AsyncTaskPriority.Priority0);
            while (uiActivityNext != null)
            {
                // Let us check for the timeout.
                int timeRemaining;
                // Each UI activity is run synchronously to completion, and the timeout is checked
                // only between activities.
                if (HasOperationTimedOut(timeout, startTime, out timeRemaining))
                {
                    return;
                }

                // this is an internal OK execution.
                AsyncHelpers.AssertSynchronous(CallDoWorkAsync(uiActivityNext));

                // Get the next activity to run, moving on to the next state
                uiActivityNext = _activities.GetNextUIActivityToRun(AsyncTaskPriority.Priority0);
            }
        }

        /// <summary>
        /// Waits for all remaining activities to complete. Returns true if any still remain after the timeout passes
        /// </summary>
        private bool WaitForAllActivitiesToComplete(int timeout)
        {
            bool timedOut = false; ;
            // now wait for background activities to complete until the timeout elapses
            DateTime startTime = DateTime.UtcNow;
            while (Activities.Any())
            {
                int timeRemaining;
                // Let us check for the timeout.
                timedOut = HasOperationTimedOut(timeout, startTime, out timeRemaining);
                if (timedOut)
                {
                    break;
                }

                // The list is polled every 10 ms, and the timeout is checked only between polls.
                Thread.Sleep(SleepTimeWaitingForActivitiessToComplete);
            }

            return timedOut;
        }

        #endregion

        #region Helpers

        internal static bool IsUIThreadActivity(ScheduledActivity activity)
        {
            return ((activity.ResourceAffinities & ActivityResourceAffinities.UIThread) != 0);
        }

        #endregion

        /// <summary>
        /// This method is used to dispatch activity execution calls. Activities are
        /// supposed to return false if they need to be dispatched again.
        /// </summary>
        private async Task DispatchWorkerThreadActivityExecutionAsync(ScheduledActivity activity)
        {
            var result = false;

            result = await CallDoWorkAsync(activity);
            

            while (result == false)
            {
                await Task.Yield();

                result = await CallDoWorkAsync(activity);
            }
        }

        /// <summary>
        /// This method is used to dispatch asynchronous activity executions.
        /// </summary>
        /// <remarks>
        /// Callers may already be on the UI thread. Tests may mock the
        /// dispatcher. The activity is always posted rather than invoked
        /// immediately.
        /// </remarks>
        private void DispatchUIActivityExecution(ScheduledActivity scheduledActivity)
        {
            // While another manager holds a flush deferral, the activity is queued by the deferral
            // manager and dispatched later from UndeferOtherManagers.
            if (DeferralManager.DeferActivity(this, scheduledActivity))
            {
                return;
            }

            // Only a weak reference is posted, so the dispatcher queue does not keep the activity
            // alive. If the activity has been collected, the post does nothing.
            WeakReference<ScheduledActivity> weakActivity = new WeakReference<ScheduledActivity>(scheduledActivity);
            if (Host.Dispatcher.Dispatcher != null)
            {
                var dispatcher = Host.Dispatcher;
                var context = new PrioritizedDispatcherSynchronizationContext((Dispatcher)dispatcher, scheduledActivity.Priority, scheduledActivity.Description);
                context.Post(state =>
                {
                    ScheduledActivity activity;
                    if (weakActivity.TryGetTarget(out activity))
                    {
                        // The posted callback installs the logging context, so continuations of
                        // the activity post back at the activity's priority.
                        SynchronizationContext.SetSynchronizationContext(context);
                        AsyncHelpers.IgnoreAwait(ExecuteUIActivityAsync(activity));
                    }
                }, null);
            }
            else
            {
                // The main dispatcher should not be null, but if is in tests we still want to do tests against the UI model.
                Log.Assert(3016779477,
                            GlobalTestingState.IsInTestCode,
                            "Using BeginInvoke is only for tests which don't use a real dispatcher");
                Host.Dispatcher.BeginInvoke(scheduledActivity.Priority.Priority, PlatformDispatcher.AsyncOperationAlwaysValid, () =>
                {
                    ScheduledActivity activity;
                    if (weakActivity.TryGetTarget(out activity))
                    {
                        AsyncHelpers.IgnoreAwait(ExecuteUIActivityAsync(activity));
                    }
                }, "DispatchUIActivityExecution");
            }
        }

        internal IDisposable AcquireActivityLock() => new ActivityListLock(_activityListLock);

        /// <summary>
        /// Class to handle activity lock
        /// </summary>
        private sealed class ActivityListLock : IDisposable
        {
            readonly object _lockObject;

            public ActivityListLock(object lockObject)
            {
                _lockObject = lockObject;
                // Monitor allows the owning thread to enter again, so nested AcquireActivityLock
                // calls on one thread do not deadlock.
                Monitor.Enter(_lockObject);
            }

            public void Dispose()
            {
                Monitor.Exit(_lockObject);
            }
        }

        /// <summary>
        /// This object is used to synchronize access to the activity list.
        /// </summary>
        private readonly object _activityListLock = new object();

        private sealed class ActivityDeferralManager : IActivityDeferralManager
        {
            private readonly object _lock = new object();
            private readonly Queue<ScheduledActivityManager> _requestedDeferrals
                        = new Queue<ScheduledActivityManager>();
            private readonly AsyncTaskPriorityQueue<Tuple<ScheduledActivityManager, ScheduledActivity>> _deferredActivities
                        = new AsyncTaskPriorityQueue<Tuple<ScheduledActivityManager, ScheduledActivity>>();

            public IDisposable BeginDeferOtherManagers(ScheduledActivityManager manager)
            {
                // our main thread sync context uses a queue that will allow us to post new activities onto it while we're waiting in a flush.
                // non-Main-STA threads wait on a lock to be done so they can't post work and won't return.
                Log.Assert(1023356403, manager.Host.CheckAccess(), "BeginDeferOtherManagers must be called from the UI thread");
                lock (_lock)
                {
                    // A manager may hold only one deferral at a time. A nested flush on the same
                    // manager throws here.
                    if (_requestedDeferrals.Contains(manager))
                    {
                        throw new InvalidOperationException("It is not valid to request deferral for the same manager twice");
                    }
                    else
                    {
                        _requestedDeferrals.Enqueue(manager);
                    }
                }

                DeferOtherManagers(manager);

                return new DisposeAction(() =>
                {
                    UndeferOtherManagers(manager.Host);
                });
            }

            public bool DeferActivity(ScheduledActivityManager manager, ScheduledActivity activity)
            {
                if (activity == null)
                {
                    throw new ArgumentNullException(nameof(activity));
                }
                else if (activity.ResourceAffinities != ActivityResourceAffinities.UIThread)
                {
                    throw new ArgumentException("Only deferring UI activities", nameof(activity));
                }

                // This unlocked check is a fast path. The result is checked again under the lock
                // before anything is deferred.
                if (_requestedDeferrals.Count == 0)
                {
                    return false;
                }
                else
                {
                    lock (_lock)
                    {
                        // The manager at the head of the queue is the one flushing, and its own
                        // activities are never deferred.
                        if (_requestedDeferrals.Count == 0 || ReferenceEquals(_requestedDeferrals.Peek(), manager))
                        {
                            return false;
                        }
                        else
                        {
                            activity.OnDeferred();
                            _deferredActivities.Enqueue(Tuple.Create(manager, activity), activity.Priority.Priority);
                            return true;
                        }
                    }
                }
            }

            private void DeferOtherManagers(ScheduledActivityManager request)
            {
                // Each host's shared manager is looked up. When there is no host manager, the
                // enumeration is empty and nothing is deferred.
                foreach (var host in request.Host.GetSharedExportedValueOrDefault<ICompositionHostManager>()?.Hosts.ToSafeEnumerable() ?? Enumerable.Empty<ICompositionHost>())
                {
                    var manager = host.GetSharedExportedValue<ScheduledActivityManager>();
                    if (!ReferenceEquals(manager, request))
                    {
                        manager.OnDeferringChanged(true);
                    }
                }
            }

            private void UndeferOtherManagers(ICompositionHost host)
            {
                Log.Assert(3338664266, host.CheckAccess(), "BeginDeferOtherManagers.Dispose / UndeferOtherManagers must be called from the UI thread");
                ScheduledActivityManager notDeferred = null;
                IList<Tuple<ScheduledActivityManager, ScheduledActivity>> list = null;
                lock (_lock)
                {
                    // The head of the queue is dequeued, so deferrals must be released in the
                    // order they were requested.
                    notDeferred = _requestedDeferrals.Dequeue();
                    while (_deferredActivities.Count != 0)
                    {
                        list = list ?? new List<Tuple<ScheduledActivityManager, ScheduledActivity>>();
                        list.Add(_deferredActivities.Dequeue());
                    }
                }

                // Note well: we release deferral on the managers BEFORE executing the deferred activities so that
                // they "resume" executing properly in the other threads!
                foreach (var otherManager in host.GetSharedExportedValueOrDefault<ICompositionHostManager>()?.Hosts.ToSafeEnumerable() ?? Enumerable.Empty<ICompositionHost>())
                {
                    var manager = otherManager.GetSharedExportedValue<ScheduledActivityManager>();
                    if (!ReferenceEquals(manager, notDeferred))
                    {
                        manager.OnDeferringChanged(false);
                    }
                }

                foreach (var tuple in list.ToSafeEnumerable())
                {
                    var deferredManager = tuple.Item1;
                    var activity = tuple.Item2;
                    if (ReferenceEquals(deferredManager, notDeferred))
                    {
                        Log.ReportErrorInternal(480380250, "Deferring manager found in deferred activities");
                    }

                    // Deferred activities are dispatched again in the order given by the priority
                    // queue. If a new deferral is already active, DispatchUIActivityExecution may
                    // defer them again.
                    deferredManager.DispatchUIActivityExecution(activity);
                }

                // The next waiting requester now becomes the one that defers every other manager.
                if (_requestedDeferrals.Count > 0)
                {
                    DeferOtherManagers(_requestedDeferrals.Peek());
                }
            }
        }
    }
}
