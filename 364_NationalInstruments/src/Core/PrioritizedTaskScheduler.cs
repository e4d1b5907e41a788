using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Restricted.Core;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A determinstic TaskScheduler that implements the sort of prioritization that AsyncExecutionQueue provides.
    /// </summary>
    [DebuggerDisplay("{Description}, Priority = {Priority}, WaitingTasks = {WaitingTasks}")]
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Since this class implements TaskScheduler, Scheduler is appropriate.")]
    public sealed class PrioritizedTaskScheduler : TaskScheduler, IDisposable
    {
        private bool _disposed;
        private readonly object _lock = new object();
        
        private object _taskSource;

        private int _boostedPriorityCount;
        private readonly Queue<Task> _workItems = new Queue<Task>();
        private readonly bool _threadConsuming;
        private readonly IPrioritizedTaskSchedulerWorkQueue _workQueue;
        /// <summary>
        /// This is a copy of the token's priority, refreshed only under _lock, so priority reads
        /// stay consistent with the comparisons made inside the lock.
        /// </summary>
        private AsyncTaskPriority _latchedDefaultPriority;
        private readonly AsyncTaskPriorityToken _defaultPriority;
        private readonly AsyncTaskPriorityTokenSource _boostedPriority;
        /// <summary>
        /// This flag ensures the manager's high-priority count is incremented at most once per
        /// scheduler and decremented only if it was incremented.
        /// </summary>
        private bool _incrementedHighPriorityCounter;
        private HashSet<object> _ownedResources;

        /// <summary>
        /// Creates a PrioritizedTaskScheduler bound to the given work queue and default priority token.
        /// </summary>
        /// <param name="workQueue">The work queue of threads responsible for executing the tasks passed to this scheduler.</param>
        /// <param name="cancellationToken">The task cancellation token.</param>
        /// <param name="description">A description that identifies what kind of work items this scheduler processes.</param>
        internal PrioritizedTaskScheduler(IPrioritizedTaskSchedulerWorkQueue workQueue, CancellationToken cancellationToken, AsyncTaskPriorityToken priority, bool threadConsuming, object taskSource, string description)
        {
            CancellationToken = cancellationToken;
            Description = description;
            _workQueue = workQueue;

            // Do not dereference the priority token until you have acquired our lock. This way it will not
            // change out from under us. This is critical before we start using the default priority.
            _defaultPriority = priority;

            _threadConsuming = threadConsuming;

            // Set explicit boosted priority to minumum priority. This way the priority
            // token instance is never null.
            _boostedPriority = new AsyncTaskPriorityTokenSource(AsyncTaskPriority.Priority0);

            // Subscribing and latching under the lock keeps a concurrent change notification from
            // being applied before the initial value is latched.
            using (AcquireLock())
            {
                _taskSource = taskSource;

                // Listen for priority changes on this token.
                _defaultPriority.PriorityChanged += OnDefaultPriorityChanged;
                _latchedDefaultPriority = _defaultPriority.Priority;

                // Priority2 is the threshold for high priority throughout this class. Only a
                // priority above it counts toward the manager's high-priority schedulers.
                if (_latchedDefaultPriority > AsyncTaskPriority.Priority2)
                {
                    _incrementedHighPriorityCounter = true;
                    PrioritizedTaskSchedulerManager.IncrementHighPrioritySchedulers(this);
                }
            }

            if (_threadConsuming)
            {
                CoreEventSource.Log.ThreadConsumingSchedulerCreated(this);
            }
        }

        /// <summary>
        /// The finalizer.
        /// </summary>
        ~PrioritizedTaskScheduler()
        {
            Dispose(false);
        }

        internal IDisposable AcquireLock()
        {
            Monitor.Enter(_lock);
            // Monitor requires the exit to happen on the thread that entered, so the returned
            // object has to be disposed on the acquiring thread.
            return new DisposeAction(() => Monitor.Exit(_lock));
        }

        internal NITaskCompletionSource<bool> StarvedBy { get; set; }

        /// <summary>
        /// The effective priority of this scheduler, the maximum of its boosted and default priorities.
        /// </summary>
        public AsyncTaskPriorityToken Priority
        {
            get
            {
                // Both values are read without taking the lock, so the result can reflect a boost
                // or default change that is still in progress.
                return (AsyncTaskPriorityToken)AsyncTaskPriorityHelpers.MaxPriority(_boostedPriority.Priority, _latchedDefaultPriority);
            }
        }

        /// <summary>
        /// Notes that the given resource is owned by this scheduler instance. Ownership is only tracked
        /// when all sanity checks are enabled.
        /// </summary>
        /// <param name="resource">An identifier for indicating that the scheduler is the owner of some sort
        /// of resource.</param>
        public void DiagnosticNoteOwnedResource(object resource)
        {
            // Ownership is recorded only when sanity checks are enabled. Otherwise
            // DiagnosticIsResourceOwned always reports false.
            if (GlobalTestingState.AllSanityChecksEnabled)
            {
                using (AcquireLock())
                {
                    if (_ownedResources == null)
                    {
                        _ownedResources = new HashSet<object>();
                    }
                    _ownedResources.Add(resource);
                }
            }
        }

        /// <summary>
        /// Removed the association between the given resource and the current scheduler context instance.
        /// </summary>
        /// <param name="resource">The resource who's association with the current scheduler should be removed.</param>
        public void DiagnosticNoteResourceNoLongerOwned(object resource)
        {
            if (GlobalTestingState.AllSanityChecksEnabled)
            {
                using (AcquireLock())
                {
                    _ownedResources?.Remove(resource);
                }
            }
        }

        /// <summary>
        /// Determines whether the given resource is owned by this scheduler instance.
        /// </summary>
        /// <param name="resource">The resource we want to determine whether or not this scheduler owns.</param>
        /// <returns>True if the given resource is considered owned by the current scheduler instance, false otherwise.</returns>
        public bool DiagnosticIsResourceOwned(object resource)
        {
            if (GlobalTestingState.AllSanityChecksEnabled)
            {
                using (AcquireLock())
                {
                    if (_ownedResources != null)
                    {
                        return _ownedResources.Contains(resource);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The source of application service tasks that this scheduler executes. This can be useful for debugging.
        /// </summary>
        public object TaskSource
        {
            get => _taskSource;
        }

        /// <summary>
        /// A means for cancelling work that was queued up for this scheduler.
        /// </summary>
        public CancellationToken CancellationToken { get; }

        /// <summary>
        /// A description that identifies what kind of work items are scheduled for this scheduler.
        /// </summary>
        public string Description { get; }

        /// <summary>
        /// A notification for scheduler priority change.
        /// </summary>
        public event EventHandler<TaskPriorityChangedEventArgs> PriorityChanged;

        /// <summary>
        /// Create a BoostToken to hold a priority boost. The boost is disabled when
        /// ReturnToNormalPriority method is called providing this boost token.
        /// </summary>
        /// <returns> The boost token </returns>
        public BoostToken CreateBoostToken()
        {
            return new BoostToken(this);
        }

        /// <summary>
        /// Boost the priority of the process that this scheduler is attached to.
        ///
        /// Once this method has been called, the scheduler will always run at the higher priority. 
        /// If this method has been called multiple times, the scheduler will not return to its
        /// normal priority until ReturnToNormalPriority() has been called the same number of times.
        /// </summary>
        /// <param name="boostedPriority"> The boosted priority.</param>
        public void BoostPriority(AsyncTaskPriority boostedPriority)
        {
            BoostPriorityCore(boostedPriority, _oneTimeBoostToken);
        }

        /// <summary>
        /// Boost the priority of the process that this scheduler is attached to.
        /// This version of the boost takes a boost token which is used to remove 
        /// the prioprity boost. 
        /// </summary>
        /// <param name="boostedPriority"> The boosted priority.</param>
        /// <param name="boostToken"> The boost token.</param>
        public void BoostPriority(AsyncTaskPriority boostedPriority, BoostToken boostToken)
        {
            BoostPriorityCore(boostedPriority, boostToken);
        }

        /// <summary>
        /// See the BoostPriority description/doc for details.
        /// </summary>
        private void BoostPriorityCore(AsyncTaskPriority boostedPriority, IBoostToken boostToken)
        {
            //if this is a user supplied boostToken
            if (boostToken.Scheduler != null)
            {
                //then make sure it is the scheduler's boost token
                if ((object)boostToken.Scheduler != this)
                {
                    throw new ArgumentException("The given boost token is not valid for this scheduler", "boostToken");
                }
            }

            //Have priority changed event happen outside the lock
            bool priorityChangedEvent = false;
            //Cache the priority. This way after we exit the lock our OnPriorityChanged() method
            //will pick up the same Priority that we used in our comparison here.
            AsyncTaskPriority prePriority = Priority.Priority;
            using (AcquireLock())
            {
                // An invalid token has already been returned, so boosting through it again is
                // ignored.
                if (boostToken.IsInvalid)
                {
                    //this method can be called after the scheduler has been disposed
                    //in some cases
                    return;
                }

                // For the one-time token the setter does nothing. Its boosts are counted only in
                // _boostedPriorityCount, and each return undoes exactly one.
                boostToken.BoostCount += 1;
                _boostedPriorityCount++;

                //Try to boost our priority to the suggested value. Take the max in case our caller just asked us to boost to a lower one.
                AsyncTaskPriority newBoostedPriority = AsyncTaskPriorityHelpers.MaxPriority(_boostedPriority.ExplicitPriority,
                                                                                            boostedPriority);
                if (newBoostedPriority != _boostedPriority.ExplicitPriority)
                {
                    // When boosting from a background or normal priority to a high priority
                    // we want to cause other schedulers to not work so the boosted options gets more 
                    // time to run.
                    if (newBoostedPriority > AsyncTaskPriority.Priority2
                        && _boostedPriority.ExplicitPriority <= AsyncTaskPriority.Priority2)
                    {
                        IncrementHighPrioritySchedulers();
                    }
                    _boostedPriority.ExplicitPriority = newBoostedPriority;
                    //Do not call OnPriorityChanged() here. Do it below outside the lock.
                    if (newBoostedPriority > _latchedDefaultPriority)
                    {
                        priorityChangedEvent = true;
                    }
                }
            }//no lock in effect

            //fire event outside the lock
            if (priorityChangedEvent)
            {
                OnPriorityChanged(prePriority, Priority.Priority);
            }
        }

        private void OnDefaultPriorityChanged(object sender, EventArgs e)
        {
            //Have priority changed event happen outside the lock
            bool priorityChangedEvent = false;
            AsyncTaskPriority oldPriority = AsyncTaskPriority.Priority0;
            //Don't hold our lock while raising event. Otherwise we risk deadlock
            using (AcquireLock())
            {
                // The old effective priority is taken from the latched value before it is
                // overwritten.
                oldPriority = AsyncTaskPriorityHelpers.MaxPriority(_latchedDefaultPriority, _boostedPriority.ExplicitPriority);
                _latchedDefaultPriority = _defaultPriority.Priority;

                // A high default priority increments the counter here, guarded by the flag. A
                // default at or below Priority2 with no high boost decrements it.
                if (_defaultPriority.Priority > AsyncTaskPriority.Priority2)
                {
                    IncrementHighPrioritySchedulers();
                }
                else if (_incrementedHighPriorityCounter && _boostedPriority.ExplicitPriority <= AsyncTaskPriority.Priority2)
                {
                    _incrementedHighPriorityCounter = false;
                    PrioritizedTaskSchedulerManager.DecrementHighPrioritySchedulers(this);
                }

                // Any change of the effective priority, up or down, raises the event.
                if (AsyncTaskPriorityHelpers.MaxPriority(_latchedDefaultPriority, _boostedPriority.ExplicitPriority) != oldPriority)
                {
                    priorityChangedEvent = true;
                }
            }//end lock

            if (priorityChangedEvent)
            {
                OnPriorityChanged(oldPriority, Priority.Priority);
            }
        }

        /// <summary>
        /// When going from a low priority to a high priority
        /// we want to cause other schedulers to not start asyn jobs. This has the effect that
        /// we only use normal execution sources for a while a give priority to the
        /// more importatn priority, so it runs faster.
        /// </summary>
        private void IncrementHighPrioritySchedulers()
        {
            // The flag guards against double counting when both a boost and a default change push
            // this scheduler high.
            if (!_incrementedHighPriorityCounter)
            {
                _incrementedHighPriorityCounter = true;
                PrioritizedTaskSchedulerManager.IncrementHighPrioritySchedulers(this);
            }

            // The starvation stop is requested on every call, including when the counter was
            // already incremented.
            PrioritizedTaskSchedulerManager.StopStarvingScheduler(this);
        }

        /// <summary>
        /// Return execution to its normal priority and remove one boost token. 
        ///
        /// If multiple BoostPriority() calls have been made, then you must call ReturnToNormalPriority()
        /// a corresponding number of times.
        /// </summary>
        public void ReturnToNormalPriority()
        {
            ReturnToNormalPriorityCore(_oneTimeBoostToken);
        }

        /// <summary>
        /// This version of ReturnToNormalPriority excutes the given boost token.
        /// Boost tokens must be created for the given scheduler.
        /// </summary>
        /// <param name="boostToken">The boost token to remove.</param>
        public void ReturnToNormalPriority(BoostToken boostToken)
        {
            ReturnToNormalPriorityCore(boostToken);
        }

        /// <summary>
        /// See ReturnToNormalPriority for specification details
        /// </summary>
        private void ReturnToNormalPriorityCore(IBoostToken boostToken)
        {
            //if this is a user supplied boostToken
            if (boostToken.Scheduler != null)
            {
                //then make sure it is the scheduler's boost token
                if ((object)boostToken.Scheduler != this)
                {
                    throw new ArgumentException("The given boost token is not valid for this scheduler", "boostToken");
                }
            }

            //Have priority changed event happen outside the lock
            bool priorityChangedEvent = false;
            AsyncTaskPriority oldPriority = Priority.Priority;
            using (AcquireLock())
            {
                // More boosts being returned than were made means the caller's boost and return
                // calls are unbalanced.
                Log.Assert(4116884313, _boostedPriorityCount >= boostToken.BoostCount,
                                                "Can't undo priority boost.");

                // A user token returns every boost it holds at once and is then invalid. The
                // one-time token returns exactly one boost and stays usable.
                _boostedPriorityCount -= boostToken.BoostCount;
                boostToken.BoostCount = 0;
                boostToken.IsInvalid = true;

                // The explicit boost stays in effect until every outstanding boost from every
                // token has been returned.
                if (_boostedPriorityCount == 0)
                {
                    if (_boostedPriority.ExplicitPriority > _latchedDefaultPriority)
                    {
                        priorityChangedEvent = true;
                    }

                    // The high-priority counter is kept while the default priority itself is still
                    // above Priority2.
                    if (_latchedDefaultPriority <= AsyncTaskPriority.Priority2)
                    {
                        // When going from a high priority to background or normal
                        // we can let schedulers startup asynchronous jobs that will
                        // run a bit slower.
                        if (_incrementedHighPriorityCounter)
                        {
                            _incrementedHighPriorityCounter = false;
                            PrioritizedTaskSchedulerManager.DecrementHighPrioritySchedulers(this);
                        }
                    }

                    _boostedPriority.ExplicitPriority = AsyncTaskPriority.Priority0;
                }
            }//exit lock here

            //throw event outside the lock
            if (priorityChangedEvent)
            {
                OnPriorityChanged(oldPriority, Priority.Priority);
            }
        }

        /// <summary>
        /// Determines whether or not this scheduler is out of work to do now or is waiting
        /// for some event of completion to make it busy again.
        /// </summary>
        public bool IsIdle { get; private set; }

        // This is where we let the manager know to reshuffle all of our workers into a different queue
        private void OnPriorityChanged(AsyncTaskPriority oldPriority, AsyncTaskPriority newPriority)
        {
            // This will get all idle workers to attempt to execute work items, which will
            // yield the appropriate response when we ask the manager to change our priority
            NotifyNewWorkItem(null);
            _workQueue.ChangePriority(this, oldPriority, newPriority);

            // Handlers run on the thread that changed the priority, after the lock has been
            // released.
            if (PriorityChanged != null)
            {
               PriorityChanged(this, new TaskPriorityChangedEventArgs(oldPriority, newPriority));
            }

            CoreEventSource.Log.SchedulerPriorityChanged(oldPriority, newPriority, Description);
        }
        
        /// <summary>
        /// If the specified task was not null, this method enqueues it as a new work item.  This method then calls
        /// the class's helper methods to asynchronously do whatever work it needs to do now that a new work
        /// item is available.  If there is an idle thread, it will immediately be asked to execute the task,
        /// otherwise one of the already in-progress threads will get to it.
        /// </summary>
        /// <param name="task">The task to enqueue, if it is non-null.</param>
        private void NotifyNewWorkItem(Task task)
        {
            CoreEventSource.Log.TaskEnqueue(Description);
            // The task is added to _workItems inside the callback rather than here, so that adding
            // and draining happen under the same work-queue lock.
            _workQueue.Enqueue(this, scheduler =>
            {
                // Must enqueue task and drain tasks in same worker queue lock
                // Defer delegate capture until actually asking for a task to be dequeued
                if (task != null)
                {
                    scheduler.EnqueueTask(task); 
                }
            });
        }

        /// <summary>
        /// The number of tasks that are currently scheduled, but which have not yet executed.
        /// </summary>
        internal int WaitingTasks
        {
            get
            {
                return _workItems.Count;
            }
        }

        /// <summary>
        /// Returns the scheduled work items in an array.
        /// </summary>
        /// <returns>
        /// An array of work items that have been scheduled on this scheduler.
        /// </returns>
        protected override IEnumerable<Task> GetScheduledTasks()
        {
            // A copy is returned so that debuggers enumerating it do not walk the live queue.
            return _workItems.ToList();
        }

        /// <summary>
        /// This method is necessary to implement in the TaskScheduler subclass.  It queues up the given task for
        /// future execution on the pool of threads managed by this scheduler. The implementation will not attempt to
        /// queue tasks that were queued prior to being boosted
        /// </summary>
        /// <param name="task">The task to be queued.</param>
        protected override void QueueTask(Task task)
        {
            NotifyNewWorkItem(task);
        }

        /// <summary>
        /// Infrastructure used for disabling inline task execution for test purposes
        /// </summary>
        private static readonly System.Threading.ThreadLocal<bool> _disableInlineTaskExecution = new System.Threading.ThreadLocal<bool>();

        /// <summary>
        /// Disables the ability to run tasks inline by waiting threads. Disable
        /// this to make WaitHelper.WaitForResult behave as if it were an asynchronous 
        /// method. Use this only if you absolutely must block using WaitHelper.WaitForResult 
        /// on a thread which may be blocked by async work which is currently waiting to execute. 
        /// This will break if the item being waited on ever really is asynchronous because the 
        /// code will go into an infinite loop trying to run the task which is already running. 
        /// </summary>
        internal static void DisableInlineTaskExecution()
        {
            _disableInlineTaskExecution.Value = true;
        }

        /// <summary>
        /// Enables the ability to run tasks inline by waiting threads. Enable
        /// this to make WaitHelper.WaitForResult behave as if it were a synchronous method. 
        /// This will work, as long as the services being waited on complete synchronously.
        /// This is used internally by WaitHelper to make it behave as synchronously as possible.
        /// </summary>
        internal static void EnableInlineTaskExecution()
        {
            // The value is only cleared if it was set on this thread, which avoids allocating the
            // thread-local slot.
            if (_disableInlineTaskExecution.IsValueCreated)
                _disableInlineTaskExecution.Value = false;
        }

        private static bool InlineTaskExecutionIsDisabled
        {
            get { return _disableInlineTaskExecution.IsValueCreated && _disableInlineTaskExecution.Value; }
        }

        /// <summary>
        /// This method determines if the given task can be executed in the context of the current thread.  For a
        /// task to be inlined, inline execution must be enabled, the current thread must not be running at a higher
        /// priority than this scheduler, no higher priority tasks may be outstanding, and the current thread must be
        /// one of the worker threads.
        /// </summary>
        /// <param name="task">The task we are being asked to possibly execute inline.</param>
        /// <param name="taskWasPreviouslyQueued">Indicates whether the task was previously queued.</param>
        /// <returns>True if the task was executed inline, false otherwise.</returns>
        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            if (InlineTaskExecutionIsDisabled)
            {
                return false;
            }

            // Check if the current thread is doing work synchronously at a higher priority
            // than that of this scheduler.
            if (PrioritizedTaskSchedulerManager.CurrentThreadAsyncPriority.Priority > Priority.Priority)
            {
                return false;
            }

            if (_workQueue.AnyHigherPriorityTasks(Priority.Priority))
            {
                // There are some higher priority tasks outstanding, we need to go to the end of the line
                return false;
            }

            // Inlining is allowed only on the manager's worker threads. Any other waiting thread
            // leaves the task queued.
            if (PrioritizedTaskSchedulerManager.IsCurrentThreadAWorkerThread)
            {
                return TryExecuteTask(task);
            }

            return false;
        }

        /// <summary>
        /// Executes a task.  This is called by our worker threads when it is time to actually call TryExecuteTask (which is protected its its
        /// base type) on a task, which allows the task to actually run.  There would be no logical reason for our worker threads to call this
        /// if the task is already running (e.g. via TryExecuteTaskInline) or if it is already completed, but if they did, the TPL will elide
        /// duplicate calls to run a task.
        /// </summary>
        /// <param name="task">The task to execute.</param>
        internal void ExecuteTask(Task task)
        {
            TryExecuteTask(task);
        }

        internal void EnqueueTask(Task task)
        {
            _workItems.Enqueue(task);
        }

        internal Task DequeueTask()
        {
            // An empty queue yields null instead of throwing, which is expected when a wake-up
            // enqueued no task.
            if (_workItems.Count > 0)
            {
                return _workItems.Dequeue();
            }

            return null;
        }

        /// <summary>
        /// The maximum number of threads this scheduler currently has.
        /// </summary>
        public override int MaximumConcurrencyLevel
        {
            get
            {
                return _workQueue.MaximumConcurrencyLevel;
            }
        }

        /// <summary>
        /// Gets the operating system thread priority that a worker thread for this scheduler should be using.
        /// </summary>
        public ThreadPriority ThreadPriority
        {
            get
            {
                // Only priorities above the manager's starvation threshold get an above-normal OS
                // thread priority.
                return Priority.Priority <= PrioritizedTaskSchedulerManager.MaximumStarvationPriority ? ThreadPriority.Normal : ThreadPriority.AboveNormal;
            }
        }

        /// <summary>
        /// Indicates whether this instance of the scheduler is dedicated to a thread-consuming service
        /// or not (i.e. a regular scheduler).	
        /// </summary>
        public bool IsThreadConsuming
        {
            get
            {
                return _threadConsuming;
            }
        }

        /// <summary>
        /// Disposes of the scheduler. Only to be called when the scheduler isn't running.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        private void Dispose(bool disposing)
        {
            // The flag makes a second call, or the finalizer after an explicit Dispose, do
            // nothing. It is set outside the lock.
            if (!_disposed)
            {
                _disposed = true;

                using (AcquireLock())
                {
                    // Mark us idle so nothing awaits on our StarvedBy signal
                    IsIdle = true;

                    // Fix for honoring stacking order. Now that we are going away if we incremented the high count then decrement it.
                    if (_incrementedHighPriorityCounter)
                    {
                        _incrementedHighPriorityCounter = false;
                        PrioritizedTaskSchedulerManager.DecrementHighPrioritySchedulers(this);
                    }

                    // Stop listening for priority changed events from the token we were bound to
                    _defaultPriority.PriorityChanged -= OnDefaultPriorityChanged;

                    // The last priority is latched after unsubscribing, so Priority keeps
                    // reporting a current value after disposal.
                    _latchedDefaultPriority = _defaultPriority.Priority;
                    _taskSource = null;
                }

                // The work queue is released after the lock has been dropped.
                _workQueue.ReleaseWorkQueue(this);
            }
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A <see cref="String"/> that represents the current object.</returns>
        public override string ToString()
        {
            return GetType().Name + " : Priority='" + Priority.Priority + "', Description='" + Description + "'";
        }

        /// <summary>
        ///  Wraps up a count of how many boosts have been made to a scheduler
        ///  so that the scheduler can restore its initial priority.
        /// </summary>
        [DebuggerDisplay("BoostToken: BoostCount = {BoostCount}")]
        public sealed class BoostToken : IBoostToken
        {
            /// <summary>
            /// The owning scheduler is fixed at construction. A token passed to a different
            /// scheduler is rejected with an ArgumentException.
            /// </summary>
            private readonly PrioritizedTaskScheduler _scheduler;
            private int _boostCount;
            private bool _isInvalid;

            /// <summary>
            /// Initializes the BoostToken with the scheduler to boost
            /// </summary>
            /// <param name="scheduler">The scheduler that the BoostToken applies to.</param>
            public BoostToken(PrioritizedTaskScheduler scheduler)
            {
                _scheduler = scheduler;
            }

            /// <summary>
            /// The number of boosts this token provides.
            /// </summary>
            public int BoostCount
            {
                get { return _boostCount; }
            }

            /// <summary>
            /// Indicates whether this token instance is invalidated or not. Returns true once
            /// the priority boost was returned using ReturnToNormalPriority.
            /// </summary>
            public bool IsInvalid
            {
                get { return _isInvalid; }
            }

            /// <summary>
            /// The number of boosts this token provides.
            /// </summary>
            int IBoostToken.BoostCount
            {
                get { return _boostCount; }
                set { _boostCount = value; }
            }

            /// <summary>
            /// Indicates whether this token instance is invalidated or not.
            /// </summary>
            bool IBoostToken.IsInvalid
            {
                get { return _isInvalid; }
                set { _isInvalid = value; }
            }

            PrioritizedTaskScheduler IBoostToken.Scheduler
            {
                get { return _scheduler; }
            }
        }

        /// <summary>
        /// A BoostToken to handle boosting a priority exactly once.
        /// </summary>
        private sealed class OneTimeBoostToken : IBoostToken
        {
            /// <summary>
            /// The count always reads as 1 and writes are ignored, so each ReturnToNormalPriority()
            /// undoes exactly one BoostPriority() call.
            /// </summary>
            public int BoostCount
            {
                get
                {
                    return 1;
                }

                set
                {
                }
            }

            public bool IsInvalid
            {
                get
                {
                    return false;
                }

                set
                {
                }
            }

            /// <summary>
            /// A null Scheduler lets this shared token bypass the ownership check. One static
            /// instance therefore serves every scheduler.
            /// </summary>
            public PrioritizedTaskScheduler Scheduler
            {
                get
                {
                    return null;
                }
            }
        }

        private interface IBoostToken
        {
            int BoostCount { get; set; }
            bool IsInvalid { get; set; }
            PrioritizedTaskScheduler Scheduler { get; }
        }

        /// <summary>
        /// A shared instance used to represent the one-time boost token.
        /// </summary>
        private static readonly IBoostToken _oneTimeBoostToken = new OneTimeBoostToken();
    }
}
