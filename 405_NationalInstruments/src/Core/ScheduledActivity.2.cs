using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Restricted.Core;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Abstract base class for activities
    /// </summary>
    /// <remarks>
    /// How to use this API:
    /// 1. To create activities, create an instance of <see cref="ScheduledActivity"/>.
    /// 2. It is assumed that activities that are not using anyone owned resource (e.g. network servers, database, etc) which requires
    ///    some sort of synchronization access from client code will not return Task.
    /// 3. Instead override <see cref="OnDoWork"/> and return a boolean indicating whether or not the work is complete. 
    /// 4. Assuming no exception implementations will be scheduled with a <see cref="PrioritizedTaskScheduler"/> until is is complete or max delay time is reached and
    ///    another activity is ready to be executed.
    /// 5. Once the work is defined return an instance of your activity class to the scheduler by awaiting on the result.
    /// 6. Using the fluent API, task extension methods (e.g. <see cref="TaskSchedulerExtension.WithAffinities"/>) can be used to define
    /// work that will run including affinities and priorities.
    /// 7. In doing so the <see cref="OnDoWork"/> method will be called any number of times until threads are released or it completes.
    /// 8. Activities with UI affinity will be scheduled directly on the UI thread instead of being queued.
    /// 9. Once the activity is complete all awaiters will be signaled.
    /// </remarks>
    /// <example>
    /// <code snippet="ScheduledActivityExampleCode">
    /// public sealed class ExampleActivity : ScheduledActivity
    /// {
    ///    private readonly INetworkInterface _service;
    ///    public ExampleActivity(
    ///        ActivityResourceAffinities affinities, 
    ///        AsyncTaskPriorityToken priority, 
    ///        INetworkInterface service)
    ///        : base(affinities, priority)
    ///    {
    ///        _service = service;
    ///    }
    ///    protected override bool OnDoWork()
    ///    {
    ///        return _service.SendData();
    ///    }
    /// }
    /// </code>
    /// </example>
    public abstract class ScheduledActivity
    {
        /// <summary>
        /// Affinities and description are fixed for the activity's lifetime; only the priority can
        /// change afterwards.
        /// </summary>
        private readonly ActivityResourceAffinities _affinities;
        private readonly string _description;
        /// <summary>
        /// This object is also the lock for every state transition, priority update and
        /// cancellation change.
        /// </summary>
        private readonly ActivityStateFlags _flags = new ActivityStateFlags();

        private AsyncTaskPriority _cachedPriority;
        private AsyncTaskPriorityToken _priorityToken;
        private CancellationTokenSource _cancelSource;
        private CancellationTokenRegistration _cancellationRegistration;
        private ScheduledActivityManager _scheduledActivityManager;
        private IActivityTaskSource _completionSource;
        private Exception _recordedException;
        private PrioritizedTaskScheduler _scheduler;

        /// <summary>
        /// Use this method to validate your activity right before executing it
        /// </summary>
        public abstract bool IsValid();

        /// <summary>
        /// Use <see cref="ScheduledActivity"/>()
        /// </summary>
        protected ScheduledActivity(
            ActivityResourceAffinities affinities,
            AsyncTaskPriorityToken priority,
            string description)
            : this(affinities, priority, CancellationToken.None, description)
        {
        }

        /// <summary>
        /// Use <see cref="ScheduledActivity"/>()
        /// </summary>
        protected ScheduledActivity(
            ActivityResourceAffinities affinities,
            AsyncTaskPriorityToken priority,
            CancellationToken cancellationToken,
            string description)
        {
            // Done before the manager is known, so no activity lock is taken and no
            // PriorityChanged is raised for the initial value.
            UpdatePriority(priority, false);

            _affinities = affinities;
            _description = description;

            // Always leaves a token source, even for CancellationToken.None, because the
            // CancellationToken property and Cancel rely on it.
            RegisterCancellationToken(cancellationToken);

            if (_cancelSource == null)
            {
                Log.ReportError(2786244191, "Should always have cancellation token source after construction");
            }
        }

        /// <summary>
        /// Gets the description of this activity set in the constructor
        /// </summary>
        public string Description => _description;

        /// <summary>
        /// Gets whether activity is currently busy performing work
        /// </summary>
        public bool IsBusy
        {
            get
            {
                lock (_flags)
                {
                    return _flags.IsSet(Flags.Busy);
                }
            }
        }

        /// <summary>
        /// Gets whether activity is complete
        /// </summary>
        public bool IsComplete
        {
            get
            {
                lock (_flags)
                {
                    return _flags.IsSet(Flags.Complete);
                }
            }
        }

        /// <summary>
        /// Gets whether activity is cancelled
        /// </summary>
        public bool IsCancelled
        {
            get
            {
                lock (_flags)
                {
                    return _flags.IsSet(Flags.Cancelled);
                }
            }
        }

        /// <summary>
        /// Gets whether the activity just executed caused an exception
        /// </summary>
        public bool IsFaulted
        {
            get
            {
                lock (_flags)
                {
                    bool faulted = _flags.IsSet(Flags.Faulted);
                    if (faulted)
                    {
                        AssertInternal(_recordedException != null, "If faulted, we should have exception.");
                    }
                    return faulted;
                }
            }
        }

        /// <summary>
        /// Gets whether the task is cancelled but activity has not had a chance to handle yet
        /// </summary>
        internal bool IsCancelledPending
        {
            get
            {
                lock (_flags)
                {
                    return _flags.IsSet(Flags.CancellationProcessedByActivity);
                }
            }
        }

        /// <summary>
        /// Gets or sets the priority of an activity. If this is changed while activity
        /// is active priority will take effect after it yields.
        /// </summary>
        public AsyncTaskPriorityToken Priority
        {
            get { return _priorityToken; }
            internal set { UpdatePriority(value, true); }
        }

        /// <summary>
        /// Gets the activity's resource affinities
        /// </summary>
        public ActivityResourceAffinities ResourceAffinities => _affinities;

        /// <summary>
        /// Gets the cancellation token to be checked during Activity
        /// </summary>
        protected CancellationToken CancellationToken
        {
            get
            {
                lock (_flags)
                {
                    if (!_flags.IsSet(Flags.OwnedByActivityManager))
                    {
                        if (_flags.IsSet(Flags.Busy) && GlobalTestingState.IsInTestCode)
                        {
                            // we're likely in an inline task scheduler that never got the notification on the activity
                            // In tests we may need to do work with the activity, so allow them to get the cancellation token as we likely aren't really running.
                        }
                        else
                        {
                            // The token source is replaced on each run, so handing out a token
                            // before the manager owns the activity would give one that is never
                            // linked to the run.
                            throw new InvalidOperationException("Cannot get cancellation token until enqueued");
                        }
                    }

                    return _cancelSource.Token;
                }
            }
        }
        
        /// <summary>
        /// Raised when the priority of the activity changes while it is enqueued with a scheduler,
        /// or active
        /// </summary>
        internal event EventHandler<TaskPriorityChangedEventArgs> PriorityChanged;
        
        /// <summary>
        /// Cancels the execution of the task
        /// </summary>
        public void Cancel()
        {
            lock (_flags)
            {
                // Each of these flags means cancellation or completion is already under way; since
                // all transitions hold this lock, a second request is simply ignored.
                if (_flags.AnySet(Flags.Completing | Flags.Complete | Flags.CancellationRequested | Flags.CancellationProcessedByActivity | Flags.Cancelled))
                {
                    // Can't cancel
                    // But if it is not yet complete, cancellation is currently being processed
                    // since lock is held for all state transitions including this code.
                    return;
                }

                if (!_flags.IsSet(Flags.OwnedByActivityManager))
                {
                    throw new InvalidOperationException("Cannot cancel activity that has not been given to the Scheduled Activity Manager");
                }
            }
            
            // Cancel and the registration disposal run outside the lock because cancelling invokes
            // OnTokenCancelled synchronously, which takes the lock and calls client code.
            _cancelSource.Cancel();
            _cancellationRegistration.Dispose();
            
            // We will transition to cancelling or observe the client (or a task they call) transitioned us.
            AssertInternal(_flags.AnySet(Flags.CancellationProcessedByActivity | Flags.Cancelled), 
                FormattableString.Invariant($"We should immediately transition to cancelling, or already have been cancelled, current flags: {_flags}"));
        }

        /// <summary>
        /// Where the magic happens. When asynchronously executing an activity, clients should call this method. 
        /// </summary>
        /// <remarks>This method should never be called before a call to <see cref="IsBusy"/> is false and 
        /// <see cref="IsComplete"/> is false.</remarks>
        /// <returns>True if the activity is complete, false otherwise</returns>
        public async Task<bool> DoWorkAsync()
        {
            // The flag checks here take no lock; callers must keep runs of one activity
            // serialized.
            AssertInternal(!_flags.IsSet(Flags.Complete) && !_flags.IsSet(Flags.Busy), "Should never call do work while complete or busy");

            // Clear the deferred flag so that after we detect whether we deferred or not in the async method.
            _flags.Clear(Flags.Deferred);

            // An invalid, already faulted or cancelled activity reports complete without running
            // client work, so the manager can finish it.
            var workIsComplete = !IsValid() || IsFaulted || IsCancelledPending;
            try
            {
                if (!workIsComplete)
                {
                    _flags.Set(Flags.Busy);
                    // A thrown exception, including OperationCanceledException, becomes a recorded
                    // fault and ends the activity instead of propagating to the scheduler.
                    workIsComplete = await OnDoWorkAsync();
                }
            }
            catch (Exception e) when (!(e is ThreadAbortException))
            {
                MarkFaulted(e);
                workIsComplete = true;
            }
            finally
            {
                // Busy is cleared even after a fault so the next run's precondition holds.
                _flags.Clear(Flags.Busy);
            }

            return workIsComplete;
        }
 
        /// <summary>
        /// AsyncActivityTask string of scheduled priority, number and type
        /// </summary>
        public override string ToString()
        {
            return GetType().Name + " : " +
                string.Concat("Flags='", _flags, "', ", "Affinities='", ResourceAffinities, "', ", "Priority='",
                    Priority.Priority, "', ", "Description='", Description, "'");
        }

        /// <summary>
        /// Called when the activity completes after it has been cancelled.
        /// </summary>
        protected virtual void OnCancelled()
        {
        }

        /// <summary>
        /// Called when cancellation of the activity has been requested.
        /// </summary>
        protected virtual void OnCancelling()
        {
        }

        /// <summary>
        /// Override for async implementation. There is several parameters that will affect the operation of this method.
        /// Most important is <see cref="ActivityResourceAffinities"/>. If it is set to <see cref="ActivityResourceAffinities.UIThread"/>
        /// and you call await in this method, you must await with ConfigureAwait(false) (or some other method that leaves you on a
        /// non UI thread). Afterwards make sure to check whether you are still on the correct thread before exiting. This method will start on the UI
        /// thread. If not await is called, then the work will occur on the UI Thread, blocking other priority access to the UI.
        /// If the <see cref="ActivityResourceAffinities"/> is anything else, the work will begin on a new thread.
        /// </summary>
        /// <returns>True if the activity is complete and should be unloaded, false otherwise</returns>
        protected virtual Task<bool> OnDoWorkAsync()
        {
            return AsyncHelpers.CompletedTaskFromBoolean(OnDoWork());
        }

        /// <summary>
        /// If the <see cref="ActivityResourceAffinities"/> is anything other than <see cref="ActivityResourceAffinities.UIThread"/>,
        /// the work will begin on a new thread. In that case, and if you are trying to update the UI, make sure to call 
        /// <see cref="UIThreadDispatcher.IsUIThread"/>. If affinity is UIThread,
        /// this method will begin on the UI thread with UI access.
        /// </summary>
        /// <returns>True if the activity is complete and should be unloaded, false otherwise</returns>
        protected virtual bool OnDoWork()
        {
            throw new InvalidOperationException("Must override OnDoWork or OnDoWorkAsync");
        }

        /// <summary>
        /// After the activity has completed do any post complete cleanup
        /// </summary>
        protected virtual void OnComplete()
        {
        }
        
        internal Task ScheduledTask => _completionSource.Task;

        internal AsyncTaskPriority CachedPriority => _cachedPriority;

        /// <summary>
        /// Does this have knowledge of voluntary and involuntary enqueing.
        /// </summary>
        internal bool Enqueued => _flags.IsSet(Flags.Enqueued);

        /// <summary>
        /// The task scheduler that requested doing work to this activity. This can be set
        /// by the scheduler when the activity is not active, or in transition
        /// </summary>
        internal PrioritizedTaskScheduler Scheduler
        {
            get { return _scheduler; }
            set { _scheduler = value; }
        }

        internal virtual IActivityTaskSource CreateCompletionSource()
        {
            return new ScheduledActivityCompletionSource();
        }

        private sealed class ScheduledActivityCompletionSource : TaskCompletionSource<bool>, IActivityTaskSource
        {
            Task IActivityTaskSource.Task => Task;

            public void SetComplete()
            {
                SetResult(true);
            }

            void IActivityTaskSource.SetCanceled()
            {
                SetCanceled();
            }

            void IActivityTaskSource.SetException(Exception exception)
            {
                SetException(exception);
            }
        }

        [Conditional("NONDISTRIBUTION")]
        private void UpdateLastAccessedTime()
        {
        }

        /// <summary>
        /// Set the task scheduler on which we have requested work to be done
        /// </summary>
        /// <param name="scheduler">Scheduler which we have requested work to be done</param>
        internal void ConnectToScheduler(PrioritizedTaskScheduler scheduler)
        {
            _scheduler = scheduler;
            if (_scheduler != null)
            {
                _scheduler.PriorityChanged += RequestingSchedulerOnPriorityChanged;
            }
        }

        /// <summary>
        /// If we have a connection to the requesting scheduler, disconnect
        /// </summary>
        internal void DisconnectFromRequestingScheduler()
        {
            if (_scheduler != null)
            {
                _scheduler.PriorityChanged -= RequestingSchedulerOnPriorityChanged;
            }
        }

        /// <summary>
        /// This method is called in response the the requesting scheduler changing, manipulate requesting scheduler in this method
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="args">Includes the info about the old and new priority</param>
        private void RequestingSchedulerOnPriorityChanged(object sender, TaskPriorityChangedEventArgs args)
        {
            // Assumes a manager is set; this handler is attached only through ConnectToScheduler,
            // which is expected after OnActivityBegin.
            _scheduledActivityManager.IncreaseActivityPriority(this, args.NewPriority);
        }

        /// <summary>
        /// Invoked every time the activity is going to start
        /// </summary>
        internal void OnActivityBegin(ScheduledActivityManager scheduledActivityManager, CancellationToken token, bool enqueued)
        {
            lock (_flags)
            {
                if (_flags.IsSet(Flags.OwnedByActivityManager))
                {
                    throw new InvalidOperationException("Activity is already owned by the ScheduledActivityManager: " + this);
                }
                if (_flags.IsSet(Flags.Complete))
                {
                    // A completed activity unsubscribed in OnActivityComplete, so a rerun must
                    // subscribe again to follow priority changes.
                    _priorityToken.PriorityChanged += OnPriorityTokenPriorityChanged;
                }

                CoreEventSource.Log.ActivityStart(Priority.Priority, Description);

                _recordedException = null;
                // Wipes Complete, Cancelled and Faulted from any earlier run so the activity can
                // be reused.
                _flags.Clear();
                _flags.Set(Flags.OwnedByActivityManager);

                if (enqueued)
                {
                    _flags.Set(Flags.Enqueued);
                }

                _scheduledActivityManager = scheduledActivityManager;
                // A new completion source per run, since the previous one is already finished and
                // cannot be set again.
                _completionSource = CreateCompletionSource();
            }

            // Outside the lock because registering on an already cancelled token runs
            // OnTokenCancelled at once, which takes the lock and calls client code.
            RegisterCancellationToken(token);
        }

        /// <summary>
        /// Invoked any time the activity completes either in error, due to cancellation or otherwise
        /// </summary>
        internal void OnActivityComplete()
        {
            bool invokeOnCancelled = false;
            // Disposed before the lock because disposing can wait for a running OnTokenCancelled
            // callback that itself needs the lock.
            _cancellationRegistration.Dispose();
            
            lock (_flags)
            {
                _cancelSource?.Dispose();
                _flags.Set(Flags.Completing);
                _cancellationRegistration = new CancellationTokenRegistration();
                // A fresh, uncancelled source so the next run starts clean and late callbacks from
                // this run touch a disposed source.
                _cancelSource = new CancellationTokenSource();

                if (_flags.IsSet(Flags.CancellationProcessedByActivity))
                {
                    AssertInternal(!_flags.IsSet(Flags.Cancelled), "Should not double cancel activity");
                    _flags.Set(Flags.Cancelled);
                    // Cancellation is only turned into Cancelled when the activity processed it; a
                    // request still pending at completion is dropped.
                    _flags.Clear(Flags.CancellationRequested | Flags.CancellationProcessedByActivity);

                    invokeOnCancelled = true;
                }
            }

            if (invokeOnCancelled)
            {
                CallClientAndCaptureExceptions(OnCancelled);
            }

            AssertInternal(!_flags.IsSet(Flags.Complete), "Should only complete activity once");
            _flags.Set(Flags.Complete);
            _flags.Clear(Flags.Completing | Flags.OwnedByActivityManager);
            
            // Stops priority tracking for a finished activity; OnActivityBegin subscribes again on
            // reuse.
            _priorityToken.PriorityChanged -= OnPriorityTokenPriorityChanged;
            
            // Client callbacks run before the completion source is set so an exception they throw
            // still decides the awaited outcome.
            CallClientAndCaptureExceptions(OnComplete);

            CoreEventSource.Log.ActivityStop(Priority.Priority, Description);
            
            // Cancellation outranks success: a recorded OperationCanceledException cancels the
            // task even if the work returned complete.
            if (_recordedException is OperationCanceledException)
            {
                _completionSource.SetCanceled();
            }
            else if (_recordedException != null)
            {
                _completionSource.SetException(_recordedException);
            }
            else
            {
                _completionSource.SetComplete();
            }
        }

        internal void OnDeferred()
        {
            _flags.Set(Flags.Deferred);
        }

        /// <summary>
        /// Helper method to wrap each call to user code we must do inside our own try/catch block. If their isn't an exception do nothing.
        /// </summary>
        /// <param name="clientWork">Work to be done in client code.</param>
        private void CallClientAndCaptureExceptions(Action clientWork)
        {
            try
            {
                clientWork();
            }
            catch (Exception e) when (!(e is ThreadAbortException))
            {
                MarkFaulted(e);
            }
        }

        private void MarkFaulted(Exception e)
        {
            bool transitionToCancelling = false;
            lock (_flags)
            {
                // Treat OperationCanceledException (cancelled task exceptions) differently
                // than other exceptions. Allow OperationCanceledException to be replaced by other
                // more specific, interesting exceptions.
                if (_recordedException == null)
                {
                    // The first exception wins, except that a cancellation may be replaced below
                    // by a later real error.
                    _recordedException = e;
                }
                else if (_recordedException is OperationCanceledException && !(e is OperationCanceledException))
                {
                    _recordedException = e;
                }
                
                if (!(_recordedException is OperationCanceledException))
                {
                    _flags.Set(Flags.Faulted);
                }
                else
                {
                    // A cancellation exception raised by client code with no cancellation
                    // requested yet starts the normal cancel path so the activity ends cancelled.
                    transitionToCancelling = !_flags.AnySet(Flags.CancellationRequested | Flags.CancellationProcessedByActivity | Flags.Cancelled);
                }
            }

            if (transitionToCancelling)
            {
                // Outside the lock because Cancel fires the token callbacks, which take the lock
                // themselves.
                Cancel();
            }
        }

        private void RecordCancellationIfNecessary()
        {
            if (_recordedException == null)
            {
                try
                {
                    // Thrown and caught so the exception carries a stack trace when it reaches
                    // awaiters.
                    throw new OperationCanceledException();
                }
                catch (OperationCanceledException e)
                {
                    MarkFaulted(e);
                }
            }
        }

        private void UpdatePriority(AsyncTaskPriorityToken value, bool notify)
        {
            lock (_flags)
            {
                // Returns null when no manager is set; a using block on null is skipped, so
                // construction needs no manager lock.
                using (AcquireActivityListLock())
                {
                    // Unregister from old updates (if any)
                    _priorityToken.PriorityChanged -= OnPriorityTokenPriorityChanged;

                    _priorityToken = value;

                    UpdateCachedPriorityLocked(_priorityToken.Priority, notify);

                    // register for future updates
                    _priorityToken.PriorityChanged += OnPriorityTokenPriorityChanged;
                }
            }
        }

        /// <summary>
        /// The actual priority of the activity changed cache the new priority
        /// </summary>
        /// <param name="sender">The priority token</param>
        /// <param name="e">event arg</param>
        private void OnPriorityTokenPriorityChanged(object sender, EventArgs e)
        {
            lock (_flags)
            {
                using (AcquireActivityListLock())
                {
                    UpdateCachedPriorityLocked(Priority.Priority, true);
                }
            }
        }

        private void UpdateCachedPriorityLocked(AsyncTaskPriority newPriority, bool notify)
        {
            if (_cachedPriority != newPriority)
            {
                var oldPriority = _cachedPriority;
                _cachedPriority = newPriority;
                if (notify)
                {
                    // Raised while both locks are held, so handlers must not block on this
                    // activity from another thread.
                    PriorityChanged?.Invoke(this, new TaskPriorityChangedEventArgs(oldPriority, newPriority));
                }
            }
        }

        private IDisposable AcquireActivityListLock()
        {
            // Since we are passing the priority token at the time of construction, we may not necessarily have an 
            // _scheduledActivityManager.
            return _scheduledActivityManager?.AcquireActivityLock();
        }
        
        private void RegisterCancellationToken(CancellationToken token)
        {
            // Create link from cancellation token (underlying cancellation token can be default())
            if (!token.CanBeCanceled && _cancelSource != null)
            {
                // If we don't have a cancellation token to register and we already have a token source, keep it
                return;
            }

            // If we were already cancelled, keep the same source
            _cancelSource = _cancelSource ?? new CancellationTokenSource();
            if (token.CanBeCanceled)
            {
                // Register with our cancel source, keeping old ones (if any)
                var oldToken = _cancelSource.Token;
                // Linking keeps any earlier token active: either the new token or the old one
                // cancels this activity.
                _cancelSource = CancellationTokenSource.CreateLinkedTokenSource(token, oldToken);
            }

            _cancellationRegistration.Dispose();
            // Registered without capturing the synchronization context, so the callback runs on
            // the cancelling thread.
            _cancellationRegistration = _cancelSource.Token.Register(OnTokenCancelled, false);
        }

        private void OnTokenCancelled()
        {
            bool cancelling = false;
            lock (_flags)
            {
                // Once we have started cancellation once, do not do it again, and even if completed until we are ready for a new cancellation token.
                if (!_flags.AnySet(Flags.CancellationRequested | Flags.Cancelled))
                {
                    cancelling = true;
                    _flags.Set(Flags.CancellationRequested);
                }
                // Don't clear the cancellation flag until the activity completes. Calling cancel changes state to prevent future cancellations.
                // Don't mark cancellation consumed until we invoke the client in the lock below
            }
            
            if (cancelling)
            {
                // Client code must run outside the lock; it may call back into state properties.
                CallClientAndCaptureExceptions(OnCancelling);
                
                lock (_flags)
                {
                    // Records a cancellation exception only if nothing is recorded yet, so an
                    // earlier real fault is kept.
                    RecordCancellationIfNecessary();
                    _flags.Set(Flags.CancellationProcessedByActivity);
                }
            }
        }

        private void AssertInternal(bool condition, string message, params string[] additionalInfo)
        {
            if (!condition)
            {
                // Build the message from the passed data
                foreach (var info in additionalInfo ?? Enumerable.Empty<string>())
                {
                    message += ": " + info;
                }
                // Reports but does not throw, so a failed check never changes the activity's
                // control flow.
                Log.ReportErrorInternal(3335444305, message + ": " + this);
            }
        }

        [Conditional("NONDISTRIBUTION")]
        private void VerifyCallToClientCode([CallerMemberName]string caller = null)
        {
            AssertInternal(!Monitor.IsEntered(_flags), "Should not hold lock around call to client code", caller);
        }

        [Conditional("NONDISTRIBUTION")]
        private void VerifyLockIsHeld([CallerMemberName]string caller = null)
        {
            AssertInternal(Monitor.IsEntered(_flags), "Should be holding lock", caller);
        }

        [Conditional("NONDISTRIBUTION")]
        private void VerifyAccess([CallerMemberName] string caller = null)
        {
            if (_scheduledActivityManager == null)
            {
                // If the activity was never given to the ScheduledActivityManager, the current code should be test code.
                AssertInternal(GlobalTestingState.IsInTestCode, "Should only not have activity manager if in test code.", caller);
            }
            else if(_affinities == ActivityResourceAffinities.UIThread)
            {
                // All UIThread affinity Activities must be UI thread.
                AssertInternal(_scheduledActivityManager.IsUIThread, "Should be on the UI thread", caller);
            }
            else if (_flags.IsSet(Flags.Enqueued))
            {
                // Enqueued. If the ActivityAffinity is UIThread, it will already be handled by the above branch.
                AssertInternal(!_scheduledActivityManager.IsUIThread, "should be on background thread", caller);
            }
            else
            {
                // This ScheduledActivity is now either inline, or will be scheduled inline in the opposite order its scheduled. Check it is on a prioritized task scheduler.
                // This TaskScheduler may not be associated with this ScheduledActivity at all.
                var scheduler = TaskScheduler.Current as PrioritizedTaskScheduler;
                AssertInternal(scheduler != null, "Should be on prioritized task scheduler", caller);

                if (_affinities == ActivityResourceAffinities.ThreadConsumingBackground && scheduler != null)
                {
                    // Activity with background affinity is likely run inline. It should always be on a thread consuming scheduler.
                    AssertInternal(scheduler.IsThreadConsuming, "Should be on thread consuming scheduler", caller);
                }
            }
        }

        /// <summary>
        /// State flags of the activity task
        /// </summary>
        [Flags]
        private enum Flags
        {
            // Before any transitions have occurred
            None = 0,

            // The activity is currently working
            Busy = 1 << 0,

            // In the process of completing (transitioning between states).
            Completing = 1 << 1,

            // After the activity work has completed
            Complete = 1 << 2,

            // Cancellation has been requested but not yet processed by the activity.
            CancellationRequested = 1 << 3,

            // After we have processed the cancellation within the current activity
            // but it is still executing
            CancellationProcessedByActivity = 1 << 4,

            // Cancelled is not set until complete, as Cancel may be called after
            // work has already completed.
            Cancelled = 1 << 5,

            // Once the activity has been given to the scheduled activity manager to run.
            OwnedByActivityManager = 1 << 6,

            // Activity needs to be enqueued with scheduled activity manager
            // Voluntarily if another activity is in progress, or because this
            // activity requires run on the UiThread
            Enqueued = 1 << 7,

            // If the activity work was just completed and needs to be rescheduled
            Deferred = 1 << 8,

            // set if exception encountered with any activity except cancellation
            Faulted = 1 << 9
        }

        private sealed class ActivityStateFlags
        {
            private Flags _flags;

            /// <summary>
            /// Clear all flags
            /// </summary>
            public void Clear()
            {
                _flags = Flags.None;
            }

            /// <summary>
            /// Clears only specific flags
            /// </summary>
            public void Clear(Flags flag)
            {
                _flags &= ~flag;
            }

            /// <summary>
            /// Is the flag set
            /// </summary>
            public bool IsSet(Flags flag)
            {
                // None is handled apart because (x & None) == None holds for any value; here it
                // means no flags set.
                return flag == Flags.None ? _flags == Flags.None : (_flags & flag) == flag;
            }

            /// <summary>
            /// If any of the passed flags are set, return true, false otherwise.
            /// Only takes a single parameter but it can be a bitfield, so it is different than IsSet.
            /// </summary>
            public bool AnySet(Flags flags)
            {
                // With None, AnySet tests for an empty state rather than always returning false.
                return flags == Flags.None ? _flags == Flags.None : (_flags & flags) != Flags.None;
            }

            /// <summary>
            /// Set flag passed in parameter
            /// </summary>
            public void Set(Flags flag)
            {
                _flags |= flag;
            }

            /// <summary>
            /// ToString of the enum
            /// </summary>
            public override string ToString()
            {
                return _flags.ToString();
            }
        }
    }
}
