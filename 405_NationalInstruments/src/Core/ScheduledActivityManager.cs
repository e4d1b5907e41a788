using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Diagnostics.Tracing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using Foundation;
using NationalInstruments.Composition;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Schedules and runs asynchronous activities (<see cref="ScheduledActivity"/>).
    /// </summary>
    /// <seealso cref="ScheduledActivity"/>
    /// <seealso cref="IScheduledActivityManager"/>
    [Preserve(AllMembers = true)]
    [Export(typeof(IScheduledActivityManager))]
    [Export(typeof(ScheduledActivityManager))]        
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class ScheduledActivityManager : 
        System.ComponentModel.Composition.IPartImportsSatisfiedNotification, 
        IDisposable,
        IScheduledActivityManager
    {        
        /// <summary>
        /// Upper bound in milliseconds on one pass of ExecuteUIActivitiesFromActivityQueueAsync.
        /// The check happens before each activity, so one long activity can push a pass well past
        /// this value.
        /// </summary>
        private const int DesiredHighPriorityUIActivityInterval = 15;                
        private const int MaxUIActivitiesInterval = 50; // .05 seconds, in order not to starve the render loop of cycles (the render loop must run every .016 seconds for 60 fps).

        /// <summary>
        /// The maximum amount of time in milliseconds that managed user interface (UI)
        /// activities (added via the AddActivity overrideds) can cooperatively
        /// operate while in DoWork before returning control to the UI thread and
        /// continuing at the next highest priority. The default maximum is 30ms.
        /// </summary>
        /// <remarks>
        /// If a managed UI handler goes to sleep or performs a blocking operation for a
        /// period longer than this value, other messages might be dispatched during
        /// that time.
        /// </remarks>
        public const int MaxUIActivityDoWorkTime = 30;

        /// <summary>
        /// -1 is the Timeout.Infinite convention, meaning a worker-thread DoWork has no time slice.
        /// </summary>
        private const int MaxNonUIActivityDoWorkTime = -1; // Lets task class do whatever it wants on its own thread without exiting.

        private const int MaxOnCancelTime = 15;
        private const int SleepTimeWaitingForActivitiessToComplete = 10;                

        private const string ScheduledActivityDataKey = "ScheduledActivity";
        /// <summary>
        /// Null until OnImportsSatisfied calls Initialize, so any public member that reaches it
        /// before composition finishes throws NullReferenceException.
        /// </summary>
        ScheduledActivityManager.SafeActivityList _activities = null;
        
        private const int ShutdownTimeout = 180000; // 3 minutes

        /// <summary>
        /// The admission check is "&lt;=", so up to eight activities (7 + 1) can be queued to the
        /// thread pool at once.
        /// </summary>
        private const int MaxThreadPoolActivities = 7;         
        /// <summary>
        /// Read and written only under lock(_pendingActivities). The lock keeps this count in step
        /// with _pendingActivities.
        /// </summary>
        int _numOutstandingActivities = 0;

        private bool _disableYield;
        /// <summary>
        /// Null means "not set explicitly". The getter then falls back to whether test code is
        /// running.
        /// </summary>
        private bool? _forceSynchronousShutdown;

        /// <summary>
        /// Composition host from which various dependent parts are exposed.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// The task scheduler manager.
        /// </summary>
        [Import]
        public TaskSchedulerManager TaskSchedulerManager { get; set; }

        private readonly HashSet<AutoResetEvent> _waitHandles = new HashSet<AutoResetEvent>();
        private readonly Queue<ScheduledActivity> _pendingActivities = new Queue<ScheduledActivity>();
        private ScheduledActivityShuffler _taskShuffler;

        /// <summary>
        /// Static, so it is shared by every manager in the process. Deferral is arbitrated across
        /// all composition hosts, not per instance.
        /// </summary>
        private static readonly ActivityDeferralManager _deferralManager = new ActivityDeferralManager();
        internal static bool EnableScheduledActivityShuffling { get; set; }
        /// <summary>
        /// Cancelled by shutdown. It is handed to each activity in OnActivityBegin and bounds the
        /// blocking wait in ExecuteNonUIActivity.
        /// </summary>
        private readonly CancellationTokenSource _shutdownCancellationToken = new CancellationTokenSource();

        /// <summary>
        /// Creates a new instance of the <see cref="ScheduledActivityManager"/>.
        /// </summary>
        public ScheduledActivityManager()
        {
        }

        #region Nested classes/structs

        /// <summary>
        /// Keeps track of activities in the system in a thread-safe manner.
        /// </summary>
        private sealed class SafeActivityList
        {
            /// <summary>
            /// Read inside the activity lock in Add, so a concurrent shutdown either sees the
            /// activity already added or makes the add fail.
            /// </summary>
            private bool ShuttingDown  => _scheduledActivityManager.IsShuttingDown;
                        
            /// <summary>
            /// Constructor.
            /// </summary>
            public SafeActivityList(ScheduledActivityManager scheduledActivityManager)
            {
                _scheduledActivityManager = scheduledActivityManager;
            }

            /// <summary>
            /// Determines whether the set contains the specified activity.
            /// </summary>
            public bool Contains(ScheduledActivity activity) => _allActivities.Contains(activity);

            /// <summary>
            /// All the Activities currently outstanding.
            /// </summary>
            public IList<ScheduledActivity> Activities
            {
                get
                {
                    IList<ScheduledActivity> retList;
                    using (_scheduledActivityManager.AcquireActivityLock())
                    {
                        // Sized from all eleven lists while the lock is held, so the count cannot
                        // change before the copies are made.
                        retList = new List<ScheduledActivity>(TotalActivityCount());
                        // Copied in priority order, highest first, with thread-pool activities
                        // last. The returned list is a snapshot, so callers can enumerate it
                        // without the lock.
                        retList.AddRange(_asyncUIActivitiesSend);
                        retList.AddRange(_asyncUIActivitiesNormal);
                        retList.AddRange(_asyncUIActivitiesDataBind);
                        retList.AddRange(_asyncUIActivitiesRender);
                        retList.AddRange(_asyncUIActivitiesLoaded);
                        retList.AddRange(_asyncUIActivitiesInput);
                        retList.AddRange(_asyncUIActivitiesBackground);
                        retList.AddRange(_asyncUIActivitiesContextIdle);
                        retList.AddRange(_asyncUIActivitiesApplicationIdle);
                        retList.AddRange(_asyncUIActivitiesSystemIdle);
                        retList.AddRange(_asyncThreadPoolActivities);
                    }
                    return retList;
                }
            }

            /// <summary>
            /// Adds the specified activity.
            /// </summary>
            public bool Add(ScheduledActivity activity)
            {
                using (_scheduledActivityManager.AcquireActivityLock())
                {
                    // Checked under the same lock that guards the lists. Once shutdown begins, no
                    // activity can slip in, and the caller must treat false as a shutdown.
                    if (ShuttingDown)
                    {
                        return false;
                    }
                    DoAdd(activity);
                }
                return true;
            }

            private void DoAdd(ScheduledActivity activity)
            {
                // The duplicate check costs a hash lookup, so it runs only when sanity checks are
                // on. Otherwise a duplicate would be added to its priority list twice but stored
                // once in the set.
                if (GlobalTestingState.EnableSanityChecks && _allActivities.Contains(activity))
                {
                    throw new ArgumentException(
                        "Asynchronous activity manager does not allow a activity to be added if it is already in the manager: " +
                        activity);
                }

                // Subscribed before the activity is listed, so a priority change keeps the
                // activity in the list that matches its new priority.
                activity.PriorityChanged += OnActivityPriorityChanged;

                AddActivityToList(activity);

                _allActivities.Add(activity);
            }

            /// <summary>
            /// Removes the specified activity.
            /// </summary>
            public void Remove(ScheduledActivity activity)
            {
                using (_scheduledActivityManager.AcquireActivityLock())
                {
                    DoRemove(activity);
                }
            }

            private void DoRemove(ScheduledActivity activity)
            {     
                // The activity is removed from both the set and its list even if it was missing
                // from the set, so a partial entry cannot keep the manager looking busy.
                bool found = _allActivities.Remove(activity);
                RemoveActivityFromList(activity);
                
                activity.PriorityChanged -= OnActivityPriorityChanged;

                if (!found)
                {
                    Log.ReportErrorInternal(
                        3813678769u,
                        "Failed to find activity in managed set: " + activity);    
                }
                 
                // Each removal steps back that priority's round-robin cursor. Otherwise the next
                // pick would skip the item that moved into the removed slot. A cursor that goes
                // below 0 is put back to 0 in GetNextUIActivityToRun.
                if (IsUIThreadActivity(activity))
                {
                    // Uses the current Priority, which is expected to match the list the activity
                    // was removed from.
                    switch (activity.Priority.Priority)
                    {
                        case AsyncTaskPriority.Send:
                            _currentUIIndexSend--;
                            break;
                        case AsyncTaskPriority.Normal:
                            _currentUIIndexNormal--;
                            break;
                        case AsyncTaskPriority.DataBind:
                            _currentUIIndexDataBind--;
                            break;
                        case AsyncTaskPriority.Render:
                            _currentUIIndexRender--;
                            break;
                        case AsyncTaskPriority.Loaded:
                            _currentUIIndexLoaded--;
                            break;
                        case AsyncTaskPriority.Input:
                            _currentUIIndexInput--;
                            break;
                        case AsyncTaskPriority.Background:
                            _currentUIIndexBackground--;
                            break;
                        case AsyncTaskPriority.ContextIdle:
                            _currentUIIndexContextIdle--;
                            break;
                        case AsyncTaskPriority.ApplicationIdle:
                            _currentUIIndexApplicationIdle--;
                            break;
                        case AsyncTaskPriority.SystemIdle:
                            _currentUIIndexSystemIdle--;
                            break;
                    }
                    
                    VerifyLockIsHeld();                    
                }
            }

            public ScheduledActivity GetNextUIActivityToRun(AsyncTaskPriority minimumPriority)
            {
                ScheduledActivity activityToExecute;
                using (_scheduledActivityManager.AcquireActivityLock())
                {
                    // Send is always searched, whatever minimumPriority is. Lower lists are
                    // searched only while nothing has been found and minimumPriority is at or
                    // below that level. Lower enum values are higher priorities.
                    activityToExecute = GetNextUIActivityToRun(_asyncUIActivitiesSend, ref _currentUIIndexSend);
                    if (activityToExecute == null && minimumPriority <= AsyncTaskPriority.Normal)
                    {
                        activityToExecute = GetNextUIActivityToRun(_asyncUIActivitiesNormal, ref _currentUIIndexNormal);
                    }
                    if (activityToExecute == null && minimumPriority <= AsyncTaskPriority.DataBind)
                    {
                        activityToExecute = GetNextUIActivityToRun(_asyncUIActivitiesDataBind, ref _currentUIIndexDataBind);
                    }
                    if (activityToExecute == null && minimumPriority <= AsyncTaskPriority.Render)
                    {
                        activityToExecute = GetNextUIActivityToRun(_asyncUIActivitiesRender, ref _currentUIIndexRender);
                    }
                    if (activityToExecute == null && minimumPriority <= AsyncTaskPriority.Loaded)
                    {
                        activityToExecute = GetNextUIActivityToRun(_asyncUIActivitiesLoaded, ref _currentUIIndexLoaded);
                    }
                    if (activityToExecute == null && minimumPriority <= AsyncTaskPriority.Input)
                    {
                        activityToExecute = GetNextUIActivityToRun(_asyncUIActivitiesInput, ref _currentUIIndexInput);
                    }
                    if (activityToExecute == null && minimumPriority <= AsyncTaskPriority.Background)
                    {
                        activityToExecute = GetNextUIActivityToRun(_asyncUIActivitiesBackground, ref _currentUIIndexBackground);
                    }
                    if (activityToExecute == null && minimumPriority <= AsyncTaskPriority.ContextIdle)
                    {
                        activityToExecute = GetNextUIActivityToRun(_asyncUIActivitiesContextIdle, ref _currentUIIndexContextIdle);
                    }
                    if (activityToExecute == null && minimumPriority <= AsyncTaskPriority.ApplicationIdle)
                    {
                        activityToExecute = GetNextUIActivityToRun(_asyncUIActivitiesApplicationIdle, ref _currentUIIndexApplicationIdle);
                    }
                    if (activityToExecute == null && minimumPriority <= AsyncTaskPriority.SystemIdle)
                    {
                        activityToExecute = GetNextUIActivityToRun(_asyncUIActivitiesSystemIdle, ref _currentUIIndexSystemIdle);
                    }
                }
                return activityToExecute;
            }

            /// <summary>
            /// Strict "&lt;": only lists of strictly higher priority than the caller's count.
            /// SystemIdle is never checked, because nothing is lower than it.
            /// </summary>
            public bool HasAnyHigherPriorityActivies(AsyncTaskPriority priority)
            {
                using (_scheduledActivityManager.AcquireActivityLock())
                {
                    if (priority < AsyncTaskPriority.Send && _asyncUIActivitiesSend.Any())
                    {
                        return true;
                    }
                    if (priority < AsyncTaskPriority.Normal && _asyncUIActivitiesNormal.Any())
                    {
                        return true;
                    }
                    if (priority < AsyncTaskPriority.DataBind && _asyncUIActivitiesDataBind.Any())
                    {
                        return true;
                    }
                    if (priority < AsyncTaskPriority.Render && _asyncUIActivitiesRender.Any())
                    {
                        return true;
                    }
                    if (priority < AsyncTaskPriority.Loaded && _asyncUIActivitiesLoaded.Any())
                    {
                        return true;
                    }
                    if (priority < AsyncTaskPriority.Input && _asyncUIActivitiesInput.Any())
                    {
                        return true;
                    }
                    if (priority < AsyncTaskPriority.Background && _asyncUIActivitiesBackground.Any())
                    {
                        return true;
                    }
                    if (priority < AsyncTaskPriority.ContextIdle && _asyncUIActivitiesContextIdle.Any())
                    {
                        return true;
                    }
                    if (priority < AsyncTaskPriority.ApplicationIdle && _asyncUIActivitiesApplicationIdle.Any())
                    {
                        return true;
                    }
                }
                return false;
            }

            private void AddActivityToList(ScheduledActivity activity)
            {
                // The list is chosen from CachedPriority rather than Priority, so add and remove
                // must both see the same cached value.
                var asyncUIActivities = GetAppropriateActivityList(activity);
                asyncUIActivities.Add(activity);

                VerifyLockIsHeld();
            }

            private void RemoveActivityFromList(ScheduledActivity activity)
            {
                var asyncUIActivities = GetAppropriateActivityList(activity);
                // A missing entry is only logged, not thrown, so removal can still continue during
                // shutdown or after a priority move.
                if (!asyncUIActivities.Remove(activity))
                {
                    Log.ReportErrorInternal(360134395u, "Failed to find activity in managed list: " + activity);    
                }

                VerifyLockIsHeld();
            }

            /// <summary>
            /// Raised by the activity itself. It changes the per-priority lists without taking the
            /// activity lock here, so the caller must already hold it.
            /// </summary>
            private void OnActivityPriorityChanged(object sender, TaskPriorityChangedEventArgs e)
            {
                var activity = (ScheduledActivity)sender;
                var oldPriority = e.OldPriority;
                var newPriority = e.NewPriority;
                
                // Only UI activities are kept in priority lists. Thread-pool activities sit in one
                // list whatever their priority.
                if (ScheduledActivityManager.IsUIThreadActivity(activity) &&
                    Contains(activity))
                {
                    // Move the activity to the new list...
                    var removedFrom = GetAppropriateUIActivityList(oldPriority);
                    // Round-robin cursors are not adjusted on a move, so after a move the next
                    // pick in either list may skip or repeat an item once.
                    removedFrom.Remove(activity);

                    var addTo = GetAppropriateUIActivityList(newPriority);
                    addTo.Add(activity);
                }
            }
            
            private int TotalActivityCount()
            {
                return _asyncUIActivitiesSend.Count +
                       _asyncUIActivitiesNormal.Count +
                       _asyncUIActivitiesDataBind.Count + 
                       _asyncUIActivitiesRender.Count + 
                       _asyncUIActivitiesLoaded.Count +
                       _asyncUIActivitiesInput.Count +
                       _asyncUIActivitiesBackground.Count + 
                       _asyncUIActivitiesContextIdle.Count + 
                       _asyncUIActivitiesApplicationIdle.Count + 
                       _asyncUIActivitiesSystemIdle.Count +
                       _asyncThreadPoolActivities.Count;
            }

            private List<ScheduledActivity> GetAppropriateActivityList(ScheduledActivity activity)
            {
                return IsUIThreadActivity(activity)
                           ? GetAppropriateUIActivityList(activity.CachedPriority)
                           : _asyncThreadPoolActivities;
            }

            /// <summary>
            /// Any value outside the ten dispatcher-style priorities throws, so a new enum member
            /// must be added here and in every per-priority switch.
            /// </summary>
            private List<ScheduledActivity> GetAppropriateUIActivityList(AsyncTaskPriority priority)
            {
                switch (priority)
                {
                    case AsyncTaskPriority.Send:
                        return _asyncUIActivitiesSend;
                    case AsyncTaskPriority.Normal:
                        return _asyncUIActivitiesNormal;
                    case AsyncTaskPriority.DataBind:
                        return _asyncUIActivitiesDataBind;
                    case AsyncTaskPriority.Render:
                        return _asyncUIActivitiesRender;
                    case AsyncTaskPriority.Loaded:
                        return _asyncUIActivitiesLoaded;
                    case AsyncTaskPriority.Input:
                        return _asyncUIActivitiesInput; 
                    case AsyncTaskPriority.Background:
                        return _asyncUIActivitiesBackground;
                    case AsyncTaskPriority.ContextIdle:
                        return _asyncUIActivitiesContextIdle;
                    case AsyncTaskPriority.ApplicationIdle:
                        return _asyncUIActivitiesApplicationIdle;
                    case AsyncTaskPriority.SystemIdle:
                        return _asyncUIActivitiesSystemIdle;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(priority));
                }
            }

            /// <summary>
            /// Round robin: picking starts one past the last pick, so equal-priority activities
            /// take turns. Busy activities are skipped. If every item is busy after one full lap,
            /// the result is null. Example: count 3, cursor 2. The cursor moves to 3 and wraps to
            /// 0, item 0 is tried first, and the cursor is left at 1.
            /// </summary>
            private static ScheduledActivity GetNextUIActivityToRun(IReadOnlyList<ScheduledActivity> uiActivities, ref int currentIndex)
            {
                ScheduledActivity activity = null;
                if (uiActivities.Count > 0)
                {
                    // Next time pick the next one...
                    currentIndex++;
                    // Keeps the cursor in range after items were removed; the decrements in
                    // DoRemove can leave it at -1 or past the end.
                    if (currentIndex >= uiActivities.Count)
                    {
                        currentIndex = 0;
                    }
                    else if (currentIndex < 0)
                    {
                        currentIndex = 0;
                    }

                    int firstIndex = currentIndex;
                    if (activity == null)
                    {
                        do
                        {
                            activity = uiActivities[currentIndex];

                            activity = (activity.IsBusy) ? null : activity;
                            // The cursor stays on the chosen item, so the next call's
                            // pre-increment moves on to the item after it.
                            if (activity == null)
                            {
                                currentIndex++;
                            }
                            
                            if (currentIndex >= uiActivities.Count)
                            {
                                // start at the beginning
                                currentIndex = 0;
                            }
                        } while (activity == null && currentIndex != firstIndex);
                    }
                }
                return activity;
            }

            /// <summary>
            /// The call compiles away entirely unless NONDISTRIBUTION is defined.
            /// </summary>
            [Conditional("NONDISTRIBUTION")]
            private void VerifyLockIsHeld([CallerMemberName] string caller = null)
            {
            }
            
            readonly HashSet<ScheduledActivity> _allActivities = new HashSet<ScheduledActivity>();

            readonly List<ScheduledActivity> _asyncThreadPoolActivities = new List<ScheduledActivity>();
            readonly List<ScheduledActivity> _asyncUIActivitiesSend = new List<ScheduledActivity>();
            readonly List<ScheduledActivity> _asyncUIActivitiesNormal = new List<ScheduledActivity>();
            readonly List<ScheduledActivity> _asyncUIActivitiesDataBind = new List<ScheduledActivity>();
            readonly List<ScheduledActivity> _asyncUIActivitiesRender = new List<ScheduledActivity>();
            readonly List<ScheduledActivity> _asyncUIActivitiesLoaded = new List<ScheduledActivity>();
            readonly List<ScheduledActivity> _asyncUIActivitiesInput = new List<ScheduledActivity>();
            readonly List<ScheduledActivity> _asyncUIActivitiesBackground = new List<ScheduledActivity>();
            readonly List<ScheduledActivity> _asyncUIActivitiesContextIdle = new List<ScheduledActivity>();
            readonly List<ScheduledActivity> _asyncUIActivitiesApplicationIdle = new List<ScheduledActivity>();
            readonly List<ScheduledActivity> _asyncUIActivitiesSystemIdle = new List<ScheduledActivity>();
            int _currentUIIndexSend = -1;
            int _currentUIIndexNormal = -1;
            int _currentUIIndexDataBind = -1;
            int _currentUIIndexRender = -1;
            int _currentUIIndexLoaded = -1;
            int _currentUIIndexInput = -1;
            int _currentUIIndexBackground = -1;
            int _currentUIIndexContextIdle = -1;
            int _currentUIIndexApplicationIdle = -1;
            int _currentUIIndexSystemIdle = -1;

            private readonly ScheduledActivityManager _scheduledActivityManager;
        }

        /// <summary>
        /// This class is just a simple construct to enforce that we are always holding the
        /// necessary locks when modifying the UI and Background activities.  It's just
        /// simple using syntax
        /// </summary>
        private sealed class ActivityListLock : IDisposable
        {
            /// <summary>
            /// Enters the monitor in the constructor and exits in Dispose, so this must only be
            /// used in a using block on the same thread.
            /// </summary>
            public ActivityListLock(object lockObject)
            {
                _lockObject = lockObject;
                Monitor.Enter(_lockObject);
            }

            public void Dispose() => Monitor.Exit(_lockObject);
            readonly object _lockObject;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Gets all the Activities currently outstanding.
        /// </summary>
        public IEnumerable<ScheduledActivity> Activities => _activities.Activities;

        /// <summary>
        /// Increases the activity priority of an existing activity.
        /// </summary>
        /// <param name="activity">The activity to change priority.</param>
        /// <param name="priority">The priority of the activity</param>
        /// <returns>
        /// True if the activity is still outstanding and the priority was changed; otherwise, false.
        /// </returns>
        /// <exception cref="NationalInstruments.Core.ShutdownException">
        /// The activity manager is in the process of shutting down.
        /// </exception>
        public bool IncreaseActivityPriority(ScheduledActivity activity, AsyncTaskPriority priority)
        {
            // Logged before the shutdown check, so the event is recorded even when the call then
            // throws.
            CoreEventSource.Log.SchedulerPriorityChanged(activity.Priority.Priority, priority, activity.Description);
            if (IsShuttingDown)
            {
                throw new ShutdownException();
            }

            // A completed or unknown activity is reported with false rather than an exception.
            if (activity.IsComplete || !_activities.Contains(activity))
            {
                return false;
            }

            if (IsUIThreadActivity(activity))
            {
                // Priority can only go up here. Lowering it is silently ignored. The UI activity
                // is dispatched once more at the new level, and stale dispatcher entries are
                // handled by the IsBusy/IsComplete guards.
                var maxToken = AsyncTaskPriorityHelpers.MaxPriority(activity.Priority, priority);
                if (maxToken.Priority > activity.Priority.Priority)
                {
                    activity.Priority = maxToken;
                    // Enqueue the task again at a higher priority.
                    EnqueueUIActivityExecution(activity);
                }
            }
            else
            {
                // A queued background activity is left alone. Only one bound to a worker scheduler
                // is moved.
                if (!activity.Enqueued)
                {
                    // Locks the activity object itself, the same lock the worker continuation
                    // takes before it releases activity.Scheduler.
                    lock (activity)
                    {
                        var maxToken = AsyncTaskPriorityHelpers.MaxPriority(activity.Priority, priority);
                        if (maxToken.Priority > activity.Priority.Priority)
                        {
                            // Disposing the scheduler ends the current low-priority run, so the
                            // activity gets a higher-priority scheduler. The priority property
                            // itself is not changed on this path.
                            var scheduler = activity.Scheduler;
                            if (scheduler != null)
                            {
                                // If the activity is being worked on by a background task currently, then cancel the
                                // current scheduler and force a shift to a scheduler of a higher priority.
                                scheduler.Dispose();                                
                            }                                
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Forks the specified activity to be executed by using a prioritized task scheduler.
        /// </summary>
        /// <param name="activity">The activity to fork.</param>
        /// <returns>
        /// The task scheduled to execute the task.
        /// </returns>
        public Task ForkActivityAsync(ScheduledActivity activity) => RunActivityCoreAsync(activity, true);

        /// <summary>
        /// Runs the specified activity using the ambient task scheduler.
        /// </summary>
        /// <param name="activity">The activity to fork.</param>
        /// <returns>
        /// The task scheduled to execute the task.
        /// </returns>
        public Task RunActivityAsync(ScheduledActivity activity) => RunActivityCoreAsync(activity, false);

        /// <summary>
        /// Runs the specified activity using the ambient task scheduler.
        /// </summary>
        /// <typeparam name="TResult">The type of the result of the scheduled activity.</typeparam>
        /// <param name="activity">The activity to fork.</param>
        /// <returns>
        /// The task scheduled to execute the task.
        /// </returns>
        public Task<TResult> RunActivityAsync<TResult>(ScheduledActivity<TResult> activity)
        {
            // The returned task is ignored. The caller gets ScheduledTask, which the activity
            // completes.
            RunActivityCoreAsync(activity, false);
            return (Task<TResult>)(object)activity.ScheduledTask;
        }

        private Task RunActivityCoreAsync(ScheduledActivity activity, bool fork)
        {
            // Checked early to fail fast, but the authoritative check is the one inside
            // _activities.Add under the lock.
            if (IsShuttingDown)
            {
                throw new ShutdownException();
            }

            WriteLog(activity);
            
            // Begin runs before Add. If Add then fails, the activity has begun without being
            // listed, and the ShutdownException reports this.
            activity.OnActivityBegin(this, _shutdownCancellationToken.Token, false);

            if (!_activities.Add(activity))
            {
                throw new ShutdownException();
            }

            var currentScheduler = TaskScheduler.Current as PrioritizedTaskScheduler;
            if (currentScheduler != null)
            {
                // Only a detection and log. For UI activities the dispatcher priority governs, so
                // they are exempt.
                if (currentScheduler.Priority.Priority > activity.Priority.Priority && !IsUIThreadActivity(activity))
                {
                    LogPriorityInformation("Possible Priority Inversion Detected", activity, currentScheduler);
                }
            } 
                
            if (IsUIThreadActivity(activity))
            {
                // Placement of this here allows achieving UI thread activities even when the TPL
                // is utilized to schedule them.
                activity.ConnectToScheduler(TaskScheduler.Current as PrioritizedTaskScheduler);
                EnqueueUIActivityExecution(activity);
            }
            else
            {
                PlatformFrameworkEventSource.Log.EnqueueBackgroundActivity(activity.Priority.Priority, activity.Description);
                Task task = null;
                bool started = false;
                try
                {
                    // When forking, the ambient scheduler is reused. Otherwise, or when there is
                    // no ambient scheduler, a scheduler at the activity's priority is requested.
                    var scheduler = currentScheduler;
                    if (!fork || scheduler == null)
                    {
                        scheduler = GetTaskScheduler(activity);
                    }
                    
                    if (scheduler?.Priority.Priority < activity.Priority.Priority)
                    {
                        // Since the currentScheduler had an insufficient priority to have been the scheduler.
                        LogPriorityInformation("Scheduler Priority Lower than Activity", activity, scheduler);
                    }                      
                    
                    // We still want to make sure that we cache this scheduler if we are not forking.
                    activity.Scheduler = scheduler;
                    
                    // StartNew with an async lambda returns a Task<Task>. The outer task finishes
                    // at the first await, so callers must use ScheduledTask, not this value, to
                    // await completion.
                    task = Task.Factory.StartNew(async () =>
                    {
                        await DispatchWorkerThreadActivityExecutionAsync(activity);
                        // Only schedulers obtained here (not forked) are given back to the
                        // manager. The recheck under the lock avoids a double release racing with
                        // IncreaseActivityPriority.
                        if ((!fork || currentScheduler == null) && activity.Scheduler != null)
                        {
                            // This is in case the activity sets its own scheduler.
                            lock (activity)
                            {
                                if (activity.Scheduler != null)
                                {
                                    TaskSchedulerManager.Manager.ReleaseTaskScheduler(activity.Scheduler);
                                    activity.Scheduler = null;
                                }
                            }
                        }
                    }, CancellationToken.None, TaskCreationOptions.None, scheduler);
                    // Set only once StartNew returns. An exception from GetTaskScheduler or
                    // StartNew leaves it false, and the finally then takes the activity back out
                    // of the set.
                    started = true;
                }                
                finally
                {
                    // This could fail on task cache miss and we want to make sure the activity doesn't stay.
                    if (!started)
                    {
                        if (_activities.Contains(activity))
                        {
                            _activities.Remove(activity);
                        }                    
                        task?.Dispose();
                    }
                }
            }

            return activity.ScheduledTask;
        }

        private PrioritizedTaskScheduler GetTaskScheduler(ScheduledActivity task) =>
            TaskSchedulerManager.Manager.GetTaskScheduler(
                task.Priority,
                task.ResourceAffinities == ActivityResourceAffinities.ThreadConsumingBackground,
                task,
                task.Description);

        private static void LogPriorityInformation(string info, ScheduledActivity activity, PrioritizedTaskScheduler scheduler)
        {
            var schedulerPriority = scheduler.Priority.Priority;
            var activityPriority = activity.Priority.Priority;
        }

        /// <summary>
        /// Adds the specified activity to the queue.
        /// </summary>
        /// <param name="activity">The activity to add.</param>
        /// <returns>
        /// Whether the activity was successfully added.
        /// </returns>
        /// <remarks>
        /// If the manager is in the process of shutting down, this will return false.
        /// In that case, a failure MUST be registered in the operation or else the callback
        /// mechanism will cause an exception to occur.
        /// </remarks>
        public bool Enqueue(ScheduledActivity activity)
        {
            // Unlike RunActivityAsync, this reports shutdown with false instead of throwing.
            if (IsShuttingDown)
            {
                return false;
            }

            WriteLog(activity);            
            // The true argument marks this as an enqueued activity rather than a run or fork.
            // IncreaseActivityPriority reads Enqueued to decide whether to swap the scheduler.
            activity.OnActivityBegin(this, _shutdownCancellationToken.Token, true);

            var didAdd = _activities.Add(activity);

            if (didAdd)
            {
                // If the asynchronous activity is a UI thread activity,
                // we will want to run the work at the appropriate priority (on the UI thread).
                if (IsUIThreadActivity(activity))
                {
                    EnqueueUIActivityExecution(activity);
                }
                else // Otherwise it is not a UI Thread Activity and we can queue it to the threadpool.
                {
                    EnqueueThreadPoolActivityExecution(activity);
                }
            }
            
            return didAdd;
        }
        
        /// <summary>
        /// Waits for either the handle to be signaled or the manager to shutdown.
        /// </summary>
        /// <param name="handle">The event to wait for.</param>
        public void WaitForEvent(AutoResetEvent handle)
        {
            if (IsShuttingDown)
            {
                return;
            }

            // Registered before waiting, so DoShutdownSynchronous can Set it. A handle added after
            // shutdown has taken its snapshot is not released by shutdown.
            lock (_waitHandles)
            {
                _waitHandles.Add(handle);
            }
            handle.WaitOne();
            lock (_waitHandles)
            {
                _waitHandles.Remove(handle);
            }
        }

        /// <summary>
        /// Sets a flag to disable DoEvents
        /// </summary>
        public Task DisableUIYieldAsync()
        {
            // Set at once, so later yields return at once even before the SystemIdle activity
            // runs. The flag is never cleared in this class.
            _disableYield = true;
            // Make a low priority task so that the tasks that are pending execute before the 
            // disable happens.
            return this.RunUIActivityAsync(AsyncTaskPriority.SystemIdle, "Yield", () => true, () => { });
        }

        /// <summary>
        /// Advance the pending messages
        /// </summary>
        /// <param name="priority">
        /// The opportunity, priority level at which this function is called
        /// at. This determines if there are higher priority activities, and
        /// possibly yield to them.
        /// </param>
        /// <param name="alwaysYield">
        /// If this is true then we yield for all other messages in the dispatcher queue. This is not recommended for
        /// general use and it is used by higher-level framework code for application compatibility.
        /// </param>
        public Task YieldWithPriorityAsync(AsyncTaskPriority priority, bool alwaysYield)
        {
            if (IsShuttingDown || _disableYield)
            {
                return AsyncHelpers.CompletedTask;
            }

            // Yielding costs a UI round trip, so it happens only when strictly higher-priority UI
            // work is waiting or the caller forces it.
            bool hasHigherPriorityActivities = _activities.HasAnyHigherPriorityActivies(priority);
            if (hasHigherPriorityActivities || alwaysYield)
            {
                // Runs an empty activity at the caller's priority. Awaiting it lets every
                // higher-priority dispatcher item run first.
                return this.RunUIActivityAsync(priority, "Yield", () => true, () => { });
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Yields the specified priority.
        /// </summary>
        /// <remarks>
        /// This function is used by code that should only yield if there is any pending user input e.g. a progress bar code that notices user input and wants to cancel the operation.
        /// </remarks>
        /// <param name="priority">The priority.</param>
        public Task YieldToUserInputAsync(AsyncTaskPriority priority)
        {
            if (IsShuttingDown || _disableYield)
            {
                return AsyncHelpers.CompletedTask;
            }

            bool hasPendingUserInput = false; 
            // Always check for pending input events
            hasPendingUserInput = NativeMessagePump.CheckForPendingInputEvents(false);
            
            bool hasAnyHigherPriorityActivies = _activities.HasAnyHigherPriorityActivies(priority);
            if (hasAnyHigherPriorityActivies || hasPendingUserInput)
            {
                return this.RunUIActivityAsync(priority, "Yield", () => true, () => { });
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Gets or sets whether or not we should specifically wait for outstanding
        /// UI activities to run on the UI thread FlushActivities() type thread during a shutdown.
        /// </summary>
        /// <remarks>
        /// Normally, if the activity manager is shut down on the UI Thread, we will take advantage
        /// of situations to process one complete quantum of asynchronous activities at a time.  However,
        /// during certain modal activities, like MessageBoxes, we cannot successfully wait on the
        /// outstanding UI activities executed on the UI thread FlushActivities() environment because
        /// it will deadlock.  Under these circumstances, we default into the background shutdown
        /// process (an optimization), until the application can resume where the FlushActivities()
        /// call is reachable.  However, there still needs to be a mechanism to guarantee correctness in
        /// the scenario where as much of the activity set as possible should be shutdown "now."  Turning
        /// this property to true allows for such a circumstance.
        /// </remarks>
        internal bool ForceSynchronousShutdown
        {
            // An explicit setting wins. When unset, test code always takes the synchronous
            // shutdown path.
            get { return _forceSynchronousShutdown ?? GlobalTestingState.IsInTestCode; }
            set { _forceSynchronousShutdown = value; }
        }
        
        /// <summary>
        /// Flush all pending activities. Must be called on UI thread.  Suitable for some types of application shutdown.
        /// </summary>
        public void FlushActivities() => FlushActivities(CancellationToken.None);
        
        /// <summary>
        /// Flush all pending activities. Must be called on UI thread.  Suitable for some types of application shutdown.
        /// </summary>
        public void FlushActivities(CancellationToken token) => FlushActivities(token, false);

        /// <summary>
        /// forShutdown skips the IsShuttingDown early return and the linking of the shutdown token,
        /// because shutdown has already cancelled that token and would end the flush at once.
        /// </summary>
        private void FlushActivities(CancellationToken token, bool forShutdown)
        {
            IDisposable deferral = null;
            CancellationTokenSource shutdownTokenLink = null;
            
            if (!IsUIThread)
            {
                throw new NotSupportedException("This method may only be called from the UI thread.");
            }

            try
            {
                // If we aren't shutting down we should look for cancellation tokens for cancelling this
                // flushing of the activities.  If we are shutting down, we always want to complete
                // this work, period.
                if (!forShutdown)
                {
                    // If we shutdown, we can return.
                    if (IsShuttingDown)
                    {
                        return;
                    }
                
                    // Hook up a token source that will see cancellations from the client OR from a shutdown request.
                    shutdownTokenLink = CancellationTokenSource.CreateLinkedTokenSource(token, _shutdownCancellationToken.Token);   
                }

                // Let the other managers know so that they can defer their work
                deferral = _deferralManager.BeginDeferOtherManagers(this);

                // The shutdown loop:
                while (Activities.Any())
                {
                    // Execute UI Activities on the UI Thread
                    Task task = ExecuteUIActivitiesFromActivityQueueAsync(AsyncTaskPriority.SystemIdle);
                    // Wait(0) only surfaces a fault in a task that already finished synchronously.
                    // The real wait is the nested dispatcher frame below.
                    task.Wait(0);
                    // because we are calling into synchronously waits, which means that we can get this to hang
                    // if something is asynchronously waiting or blocking. try to watch out for this!
                    Host.Dispatcher.PushFrameUntilComplete(task, shutdownTokenLink?.Token ?? token, Timeout.InfiniteTimeSpan, TimeSpan.Zero);
                    
                    // Only the caller's token is checked here. Shutdown cancellation ends the
                    // pushed frame but not this loop directly.
                    token.ThrowIfCancellationRequested();
                }
            }
            finally
            {
                deferral?.Dispose();
                shutdownTokenLink?.Dispose();
            }
        }
        
        /// <summary>
        /// Performs an "elegant" shutdown of the manager and all of it's schedulers (i.e. cancels all of the pending
        /// tasks).  Typically this is done when shutting down the entire application.
        /// </summary>
        /// <param name="timeout">in milliseconds</param>
        public bool Shutdown(int timeout)
        {
            // A second call throws, so callers check IsShuttingDown first, as Dispose and the
            // predispose action do.
            if (IsShuttingDown)
            {
                throw new InvalidOperationException("Shutdown multiple times");
            }

            bool allowed = false;            
            // The timeout argument is ignored. Each round gets 60000 ms, and rounds repeat while
            // the last one timed out, so this returns only after a round finishes within its
            // limit. The result is always false.
            do
            {
                allowed = DoShutdownSynchronous(60000); 
            } 
            while (allowed);
            
            return false;
        }

        private bool DoShutdownSynchronous(int timeout)
        {
            var startTime = DateTime.UtcNow;
            bool isUIThread = IsUIThread;
            bool forceSynchronousShutdown = ForceSynchronousShutdown;
            // Set before cancelling, so work woken by the cancellation already sees the
            // shutting-down state and does not enqueue more.
            IsShuttingDown = true;
            _shutdownCancellationToken.Cancel();

            AutoResetEvent[] waitHandles;
            lock (_waitHandles)
            {
                // Snapshot under the lock so the Set calls run without holding it. Waiters remove
                // themselves under the same lock.
                waitHandles = _waitHandles.ToArray();
            }

            // Release anybody waiting in WaitForEvent
            foreach (var handle in waitHandles)
            {
                handle.Set();
            }

            bool timedOut;
            // On the UI thread the queue is drained by pumping the dispatcher. The synchronous
            // path runs UI activities directly without a nested frame, which avoids re-entrancy
            // deadlocks such as inside modal loops.
            if (isUIThread && !forceSynchronousShutdown)
            {
                var flushTimeout = new CancellationTokenSource(TimeSpan.FromMilliseconds(timeout));
                try
                {
                    // Timing out is seen in two ways: the token ends the pushed frame so the loop
                    // sees the flag, or an OperationCanceledException surfaces from the flush.
                    FlushActivities(flushTimeout.Token, true);
                    timedOut = flushTimeout.IsCancellationRequested;
                }
                catch (OperationCanceledException)
                {
                    timedOut = true;
                }
                finally
                {
                    flushTimeout.Cancel();
                    flushTimeout.Dispose();
                }
            }
            else
            {
                if (isUIThread)
                {
                    ForceAllUIActivitiesToCancelCompleteDuringShutdown(timeout);
                }
                else
                {
                    // Off the UI thread, the UI activities are drained by a posted dispatcher
                    // item, while this thread polls below for everything to finish.
                    Host.Dispatcher.BeginInvoke(
                        new CheckAsyncOperationValid(PlatformDispatcher.AsyncOperationAlwaysValid),
                        () => ForceAllUIActivitiesToCancelCompleteDuringShutdown(timeout),
                        "DoShutdownSynchronous");
                }

                int timeRemaining;
                // The time already spent draining comes off the budget. Example: timeout 60000 and
                // 1500 ms elapsed leaves 58500 ms for polling.
                timedOut = HasOperationTimedOut(timeout, startTime, out timeRemaining);
                if (!timedOut)
                {
                    timedOut = WaitForAllActivitiesToComplete(timeRemaining);
                }
            }

            double elapsedMilliseconds = (DateTime.UtcNow - startTime).TotalMilliseconds;
            // The report is built only when activities remain after a timeout. It is not written
            // anywhere by this method.
            if (timedOut && Activities.Any())
            {
                var message = new StringBuilder("ScheduledActivityManager.Shutdown timed out after " + timeout + " ms. The total elapsed time was " + elapsedMilliseconds + " ms.");
                if (Activities.Any())
                {
                    message.AppendLine("Failed to shutdown all activities. The following activities remained:");
                    foreach (var activity in Activities)
                    {
                        message.AppendLine("Shutdown failed to complete activity -> [" + activity + "]");
                    }
                }
                else
                {
                    message.AppendLine("All tasks completed");
                }
            }

            return timedOut;
        }

        /// <summary>
        /// Gets whether the manager is shutting down. It is not safe to add new tasks while the manager is shutting down.
        /// </summary>
        public bool IsShuttingDown
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets whether the ScheduledActivityManager is performing an operation that warrants allowing tasks to go into background execution
        /// in order to not starve the UI.
        /// </summary>
        public bool Deferring
        {
            get;
            private set;
        }

        /// <summary>
        /// Event handler than indidcates if the ScheduledActivityManager begins/ends performing an operation that warrants allowing tasks to go into background execution
        /// in order to not starve the UI.  This will always be fired on the UI thread.
        /// </summary>
        public event EventHandler<DeferringChangedEventArgs> DeferringChanged;

        void OnDeferringChanged(bool deferring)
        {
            // Raises the event only on an actual change, so repeated defer/undefer calls from
            // several hosts do not fire duplicates.
            if (Deferring != deferring)
            {
                Deferring = deferring;
                DeferringChanged?.Invoke(this, new DeferringChangedEventArgs(deferring));
            }
        }

        /// <summary>
        /// Is it possible for a task to try to contact the main/UI thread
        /// right now... if not, the UI Thread will be unresponsive to the call.
        /// </summary>
        public bool IsUIThread => Host.Dispatcher.CheckAccess();        

        #endregion Public Members

        #region Protected Methods
        
        /// <summary>
        /// Implementation of IPartImportsSatisfiedNotification.
        /// </summary>
        /// <remarks>
        /// This is not part of the Public API.
        /// </remarks>
        public void OnImportsSatisfied()
        {
            // Without MEF composition (tests), a scheduler manager is created here so the
            // worker-thread paths have one.
            if (TaskSchedulerManager == null)
            {
                Log.Assert(2565235151u, GlobalTestingState.IsInTestCode, "Should only have to do this in test code");
                TaskSchedulerManager = new TaskSchedulerManager();                
            }

            // Must run before anything else uses _activities, including the shutdown action
            // registered below.
            Initialize();
            
            // Without a non-null host, the application we are in has no GUI
            // therefore we really shouldn't stick around attempting to do work
            // on threads without a GUI to present information through
            if (Host != null)
            {
                if (EnableScheduledActivityShuffling)
                {
                    _taskShuffler = new ScheduledActivityShuffler(this);
                }
                
                // Shuts down before the host disposes its parts, so activities still run while
                // their dependencies are alive.
                Host.AddPredisposeAction(() =>
                {                
                    if (!IsShuttingDown)
                    {
                        Shutdown(ShutdownTimeout);
                    }
                });
            }
        }
        
        /// <summary>
        /// Shutdown the task manager and release our UI thread
        /// </summary>       
        public void Dispose()
        {
            if (!IsShuttingDown)
            {
                Shutdown(ShutdownTimeout);
                // Disposed only when Dispose itself performed the shutdown. A shutdown started
                // elsewhere leaves the token source undisposed.
                _shutdownCancellationToken.Dispose();
            }
        }

        /// <summary>
        /// Static initialisation fills the counter index fields inside CreateCounters. They are
        /// declared later, but their default of 0 is not reassigned, so the values set here stand.
        /// </summary>
        private static readonly PlatformPerformanceCounter _counters = CreateCounters();
        private static PlatformPerformanceCounter CreateCounters()
        {
            var counters = new PlatformPerformanceCounter("Async Task Manager");
            _uiThreadEnqueueCounter = counters.AddCounter("UI Thread Enqueue",
                "Number of UI Thread Activities");
            _treadPoolEnqueueCounter = counters.AddCounter("Background Activity Enqueues",
                "Total number of background activities that are enqueued");
            _numOutstandingActivitiesCounter = counters.AddCounter("Outstanding Activities Count", "Number of currently outstanding activities");
            _maxOutstandingActivitiesCounter = counters.AddCounter("Maximum Number of Outstanding Activities", "The maximum number of outstanding activities");
            _pendingActivitiesCounter = counters.AddCounter("Pending Activities",
                "Number of activities that have been queued but not scheduled to run");
            counters.Register();
            return counters;
        }
        private static int _uiThreadEnqueueCounter;
        private static int _treadPoolEnqueueCounter;
        static int _numOutstandingActivitiesCounter;
        static int _maxOutstandingActivitiesCounter;
        static int _pendingActivitiesCounter;
        #endregion
        
        #region Private Methods

        private void Initialize()
        {
            _activities = new ScheduledActivityManager.SafeActivityList(this);
        }

        internal void EnqueueUIActivityExecutionNoShuffle(ScheduledActivity activity)
        {
            _counters.IncrementCounter(_uiThreadEnqueueCounter);
            PlatformFrameworkEventSource.Log.EnqueueUIActivity(activity.Priority.Priority, activity.Description);
            DispatchUIActivityExecution(activity);
        }
        internal void EnqueueThreadPoolActivityExecutionSingleNoShuffle(ScheduledActivity activity)
        {
            _counters.IncrementCounter(_treadPoolEnqueueCounter);              
            lock (_pendingActivities)
            {
                // The slot check and the queueing happen under one lock with the decrement in
                // ExecuteThreadPoolActivity. A finishing worker therefore always sees a queued
                // activity, and none is stranded.
                if (_numOutstandingActivities <= MaxThreadPoolActivities)
                {
                    ++_numOutstandingActivities;
                    _counters.IncrementCounter(_numOutstandingActivitiesCounter);
                    _counters.UpdateMaxCounter(_maxOutstandingActivitiesCounter, _numOutstandingActivities);
                    ThreadPool.QueueUserWorkItem((a) => ExecuteThreadPoolActivity((ScheduledActivity)a), activity);
                }
                // We must queue the activity as either soon as we have the singleton set lock
                // to resolve situations where we will never execute the activity.
                else
                {
                    _pendingActivities.Enqueue(activity);
                    _counters.IncrementCounter(_pendingActivitiesCounter);
                }
            }
        }

        private bool ExecuteNonUIActivity(ScheduledActivity activity)
        {
            try
            {
                // Prepare it for execution, a callback will finalize it
                var task = CallDoWorkAsync(activity);                
                // Blocks a pool thread until the work ends. Shutdown cancellation throws here, the
                // exception is logged, and the activity is reported as done.
                task.Wait(_shutdownCancellationToken.Token);
                
                if (task.IsCompleted)
                {
                    return task.Result;
                }
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                Log.ReportError(3081328766u, e, "Activity: " + activity);
            }
            // Also returned after a caught exception, so a failing activity is not requeued
            // forever.
            return true;
        }
        
        /// <summary>
        /// Execute a non-UI activity, which presumably can put
        /// the WaitForWaitHandle() in the thread pool.
        /// </summary>
        /// <param name="activity">The thread-pool activity</param>
        private void ExecuteThreadPoolActivity(ScheduledActivity activity)
        {
            var allDone = ExecuteNonUIActivity(activity);
                        
            // we can't put this in a finally since sometimes activities return before they complete.
            lock (_pendingActivities)
            {
                // Each finishing worker starts at most one pending activity, keeping the number of
                // running workers at the cap.
                --_numOutstandingActivities;
                _counters.DecrementCounter(_numOutstandingActivitiesCounter);
                if (_numOutstandingActivities <= MaxThreadPoolActivities && _pendingActivities.Any())
                {
                    var pendingActivity = _pendingActivities.Dequeue();
                    _counters.DecrementCounter(_pendingActivitiesCounter);
                    // Queue up a new activity in our place if there are any
                    _numOutstandingActivities++;
                    _counters.IncrementCounter(_numOutstandingActivitiesCounter);
                    _counters.UpdateMaxCounter(_maxOutstandingActivitiesCounter, _numOutstandingActivities);
                    ThreadPool.QueueUserWorkItem((a) => ExecuteThreadPoolActivity((ScheduledActivity)a), pendingActivity);
                }
            }

            // If we need more processing, requeue ourselves
            // in the Queue, to allow lower priority items to
            // execute and higher priority items to get their chance
            if (!allDone)
            {
                EnqueueThreadPoolActivityExecution(activity);
            }
        }
        
        /// <summary>
        /// Executes the specified UI activity
        /// </summary>
        private async Task ExecuteUIActivityAsync(ScheduledActivity activity)
        {
            // necessary to harden against notifications
            // from dispatcher operations while we're shutting down
            if (activity.IsComplete)
            {
                return;
            }

            // Check the busy state of the activity, if we're busy, then just exit.  We'll get scheduled again later
            if (activity.IsBusy)
            {
                return;
            }

            // Marks the UI thread as running this priority for the duration. A fault in
            // CallDoWorkAsync skips the reset below and leaves these values set.
            PrioritizedTaskSchedulerManager.SetThreadIsProcessingATask(true);
            PrioritizedTaskSchedulerManager.CurrentThreadAsyncPriority = activity.Priority;
            bool completed = await CallDoWorkAsync(activity);
            if (!completed)
            {
                // An unfinished activity is dispatched again at its current priority, so
                // higher-priority dispatcher items can run in between.
                DispatchUIActivityExecution(activity);
            }

            PrioritizedTaskSchedulerManager.CurrentThreadAsyncPriority = AsyncTaskPriority.Background;
            PrioritizedTaskSchedulerManager.SetThreadIsProcessingATask(false);
        }

        /// <summary>
        /// This function must be executedr from the UI thread.
        /// </summary>
        /// <returns>
        /// The retrieved activity.
        /// </returns>
        private async Task<ScheduledActivity> ExecuteSingleUIActivityFromQueueAsync(AsyncTaskPriority minimumPriority)
        {
            Log.Assert(3773704741u, Host.CheckAccess(), "ExecuteSingleUIActivityFromQueueAsync must be called from the UI thread");

            // The activity comes from the manager's own lists rather than the dispatcher, so its
            // dispatcher item, if it later runs, finds it complete or busy.
            var activity = _activities.GetNextUIActivityToRun(minimumPriority);
            if (activity != null)
            {
                await CallDoWorkAsync(activity);
            }

            return activity;
        }

        private async Task ExecuteUIActivitiesFromActivityQueueAsync(AsyncTaskPriority minimumPriority)
        {
            double totalTimeSpanMilliseconds = 0;
            // We have a maximum amount of time we want to hold the UI thread.
            while (totalTimeSpanMilliseconds < DesiredHighPriorityUIActivityInterval && !IsShuttingDown)
            {
                var startTime = DateTime.UtcNow;
                var activity = await ExecuteSingleUIActivityFromQueueAsync(minimumPriority);
                if (activity == null)
                {
                    // If we have no work to do, just stop.
                    break;
                }
                TimeSpan timeToRunFunction = DateTime.UtcNow.Subtract(startTime);
                double activityTimeMilliseconds = timeToRunFunction.TotalMilliseconds;

                // Record the time elapsed
                totalTimeSpanMilliseconds += activityTimeMilliseconds;
            }
        }
        
        private async Task<bool> CallDoWorkAsync(ScheduledActivity activity)
        {
            // During shutdown the activity is cancelled first but DoWork still runs, so it can
            // finish its cancellation path and be removed.
            if (IsShuttingDown)
            {
                activity.Cancel();
            }

            var completed = await activity.DoWorkAsync();

            // When a task completes (including completing with an exception) remove it from the manager...
            if (completed)
            {
                // Nested finally blocks keep removal, completion notice and scheduler disconnect
                // all running even if an earlier step throws.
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

            return completed;
        }
                
        private static bool HasOperationTimedOut(int timeout, DateTime startTime, out int timeRemaining)
        {
            // A negative timeout means wait forever, and reports Timeout.Infinite as the time
            // remaining.
            if (timeout < 0)
            {
                timeRemaining = Timeout.Infinite;
                return false;
            }

            var elapsed = DateTime.UtcNow.Subtract(startTime);
            timeRemaining = timeout - (int)Math.Round(elapsed.TotalMilliseconds);

            // We better not go below zero here...
            if (timeRemaining <= 0)
            {
                timeRemaining = 0;
                return true;
            }

            return false;
        }
        
        private void ForceAllUIActivitiesToCancelCompleteDuringShutdown(int timeout)
        {
            Log.Assert(572096248u, IsShuttingDown, "Should only be called when in the process of shutting down");

            var startTime = DateTime.UtcNow;
            ScheduledActivity activity;
            do
            {
                // Runs every UI activity, any priority, directly on this thread, one at a time,
                // until none is left or the timeout passes.
                activity = _activities.GetNextUIActivityToRun(AsyncTaskPriority.SystemIdle);
                if (activity == null)
                {
                    break;
                }
                int timeRemaining;
                if (HasOperationTimedOut(timeout, startTime, out timeRemaining))
                {
                    break;
                }
                // Expects DoWork to finish synchronously here because no dispatcher frame is
                // pumped. An activity that truly awaits would break that assertion.
                AsyncHelpers.AssertSynchronous(CallDoWorkAsync(activity));
            } while (true);
        }

        private bool WaitForAllActivitiesToComplete(int timeout)
        {
            bool TimedOut = false;
            var prevTime = DateTime.UtcNow;
            while (Activities.Any())
            {
                int timeRemaining;
                TimedOut = HasOperationTimedOut(timeout, prevTime, out timeRemaining);
                if (TimedOut)
                {
                    break;
                }
                
                // Polls every 10 ms. Timeouts are measured from the loop's start, so the last wait
                // may overshoot by up to one sleep.
                Thread.Sleep(SleepTimeWaitingForActivitiessToComplete);
            }
            return TimedOut;
        }

        /// <summary>
        /// UI Thread Activities are executed on the Dispatchers queue
        /// </summary>
        internal static bool IsUIThreadActivity(ScheduledActivity activity) => 
            (activity.ResourceAffinities & ActivityResourceAffinities.UIThread) != 0;

        #endregion Private Members

        /// <summary>
        /// Provides the dispatching mechanism after a background activity has been enqueued,
        /// either via RunActivity() or Yield()
        /// </summary>
        /// <param name="activity"></param>
        private async Task DispatchWorkerThreadActivityExecutionAsync(ScheduledActivity activity)
        {
            // Each unfinished step yields before calling again, so other tasks on the same
            // scheduler get a turn between the steps.
            while (!await CallDoWorkAsync(activity))
            {
                await Task.Yield();
            }
        }

        private void DispatchUIActivityExecution(ScheduledActivity scheduledActivity)
        {            
            // whether or not this activity needs to be deferred due to our other manager performing deferrable work
            if (_deferralManager.DeferActivity(this, scheduledActivity))
            {
                return;
            }

            // The dispatcher holds only a weak reference, so an activity dropped by everyone else
            // is not kept alive by a queued item.
            var weakActivity = new WeakReference<ScheduledActivity>(scheduledActivity);
            if (CoreEventSource.Log.IsEnabled())
            {
                var context = new LoggingDispatcherSynchronizationContext(
                    Host.Dispatcher,
                    (DispatcherPriority)scheduledActivity.Priority.Priority + 1,
                    scheduledActivity.Description);
                context.Post(obj =>
                {
                    ScheduledActivity activity;
                    if (weakActivity.TryGetTarget(out activity))
                    {
                        // Installs the logging context so continuations inside the activity are
                        // posted through it and stay logged.
                        SynchronizationContext.SetSynchronizationContext(context);
                        AsyncHelpers.IgnoreAwait(ExecuteUIActivityAsync(activity));
                    }
                }, null);
            }
            else
            {
                Host.Dispatcher.BeginInvoke(
                    scheduledActivity.Priority.Priority,
                    new CheckAsyncOperationValid(PlatformDispatcher.AsyncOperationAlwaysValid),
                    () =>
                    {
                        ScheduledActivity activity;
                        if (weakActivity.TryGetTarget(out activity))
                        {
                            AsyncHelpers.IgnoreAwait(ExecuteUIActivityAsync(activity));
                        }
                    },
                    "DispatchUIActivityExecution");
            }
        }

        internal IDisposable AcquireActivityLock() => new ActivityListLock(_activityListLock);
        readonly object _activityListLock = new object();

        private void EnqueueThreadPoolActivityExecution(ScheduledActivity activity)
        {
            if (_taskShuffler != null)
            {
                _taskShuffler.EnqueueThreadPoolActivity(activity);
            }
            else
            {
                EnqueueThreadPoolActivityExecutionSingleNoShuffle(activity);
            }
        }

        private void EnqueueUIActivityExecution(ScheduledActivity activity)
        {
            if (_taskShuffler != null)
            {
                _taskShuffler.EnqueueUIActivity(activity);
            }
            else
            {
                EnqueueUIActivityExecutionNoShuffle(activity);
            }
        }

        private void WriteLog(ScheduledActivity activity) => _taskShuffler?.WriteLog(activity);

        private sealed class ActivityDeferralManager
        {
            #region Public
            public IDisposable BeginDeferOtherManagers(ScheduledActivityManager manager)
            {
                Log.Assert(1023356403u, manager.Host.CheckAccess(), "BeginDeferOtherManagers must be called from the UI thread");
                lock (_lock)
                {
                    if (_requestedDeferrals.Contains(manager))
                    {
                        throw new InvalidOperationException("It is not valid to request deferral for the same manager twice");
                    }

                    // Add a deferral request to the queue
                    _requestedDeferrals.Enqueue(manager);
                }

                DeferOtherManagers(manager);

                // Return a disposable object that will release the dispose any deferral request that was issued
                return new DisposeAction(() => { UndeferOtherManagers(manager.Host); });
            }

            // whether or not this activity needs to be deferred due to our other manager performing deferrable work
            public bool DeferActivity(ScheduledActivityManager manager, ScheduledActivity activity)
            {
                if (activity == null)
                {
                    throw new ArgumentNullException(nameof(activity));
                }

                // we don't defer background activities
                if (activity.ResourceAffinities != ActivityResourceAffinities.UIThread)
                {
                    throw new ArgumentException("Only deferring UI activities", nameof(activity));
                }

                // if no deferral has been requested we can return quick
                if (_requestedDeferrals.Count == 0)
                {
                    return false;
                }

                // should we defer the currently requested activity
                lock (_lock)
                {
                    // both the requesting manager and the deferring manager might want to defer the activity... 
                    if (_requestedDeferrals.Count == 0 || _requestedDeferrals.Peek() == manager)
                    {
                        return false;
                    }

                    // defer the requested activity and notify it that it was deferred...
                    activity.OnDeferred();
                    // Queued by priority so that higher-priority deferred work is dispatched first
                    // when the deferral ends.
                    _deferredActivities.Enqueue(Tuple.Create(manager, activity), activity.Priority.Priority);
                    return true;
                }
            }
            #endregion Public

            #region Private
            private void DeferOtherManagers(ScheduledActivityManager request)
            {
                // Every host's manager except the requester is told to defer. This assumes the
                // host manager export exists. If it returns null, foreach relies on
                // ToSafeEnumerable handling null.
                foreach (var managers in request.Host.GetSharedExportedValueOrDefault<ICompositionHostManager>()?.Hosts.ToSafeEnumerable())
                {
                    var manager = managers.GetSharedExportedValue<ScheduledActivityManager>();
                    if (manager != request)
                    {
                        manager.OnDeferringChanged(true);
                    }
                }
            }

            private void UndeferOtherManagers(ICompositionHost host)
            {
                Log.Assert(3338664266u, host.CheckAccess(), "BeginDeferOtherManagers Dispose must be called from the UI thread");

                ScheduledActivityManager manager = null;
                List<Tuple<ScheduledActivityManager, ScheduledActivity>> deferredActivities = null;

                // finish the deferral
                lock (_lock)
                {
                    // Removes the head, assumed to be the manager being disposed. Deferrals nest
                    // in FIFO order, so out-of-order disposal would undefer the wrong manager.
                    manager = _requestedDeferrals.Dequeue();
                    while (_deferredActivities.Count != 0)
                    {
                        deferredActivities = deferredActivities ?? new List<Tuple<ScheduledActivityManager, ScheduledActivity>>();
                        deferredActivities.Add(_deferredActivities.Dequeue());
                    }
                }

                // after we have released the lock, notify the other managers that they can stop deferring...
                foreach (var managers in host.GetSharedExportedValueOrDefault<ICompositionHostManager>()?.Hosts.ToSafeEnumerable())
                {
                    ScheduledActivityManager scheduledActivityManager = managers.GetSharedExportedValue<ScheduledActivityManager>();
                    if (scheduledActivityManager != manager)
                    {
                        scheduledActivityManager.OnDeferringChanged(false);
                    }
                }

                // finally, dispatch the deferred activities on their own scheduled activity managers
                foreach (var item in deferredActivities.ToSafeEnumerable())
                {
                    var activityManager = item.Item1;
                    var scheduledActivity = item.Item2;
                    if (activityManager == manager)
                    {
                        Log.ReportErrorInternal(480380250u, "Deferring manager found in deferred activities");
                    }

                    activityManager.DispatchUIActivityExecution(scheduledActivity);
                }

                // If other managers asked to defer meanwhile, the next in line gets its deferral
                // state applied now.
                if (_requestedDeferrals.Count > 0)
                {
                    DeferOtherManagers(_requestedDeferrals.Peek());
                }
            }
            #endregion Private

            // Requested deferrals represent a queue of managers that wish to defer other managers
            private readonly Queue<ScheduledActivityManager> _requestedDeferrals = new Queue<ScheduledActivityManager>();
            // Deferred activities represent a queued mapping of managers whose activities were deferred to the deferred activities
            // to which they belong
            private readonly AsyncTaskPriorityQueue<Tuple<ScheduledActivityManager, ScheduledActivity>> _deferredActivities = new AsyncTaskPriorityQueue<Tuple<ScheduledActivityManager, ScheduledActivity>>();

            // Lock so that the data structures are always consistent
            private readonly object _lock = new object();
        }        
    }
}
