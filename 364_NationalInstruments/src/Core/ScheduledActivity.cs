using NationalInstruments.Restricted.Core;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.Core
{
    /// <summary>Represents a cancellable operation that will run in the scheduled activity manager.</summary>
    public abstract class ScheduledActivity
    {
        #region Construction
        /// <summary>Initializes a new instance of the <see cref="ScheduledActivity"/> class.</summary>
        /// <param name="affinities">Resource the activity needs.</param>
        /// <param name="priority">Initial priority.</param>
        /// <param name="description">The description.</param>
        protected ScheduledActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description)
            : this(affinities, priority, CancellationToken.None, description)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ScheduledActivity"/> class.</summary>
        /// <param name="affinities">Affinities of the activity.</param>
        /// <param name="priority">Initial priority.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="description">The description.</param>
        protected ScheduledActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, CancellationToken cancellationToken, string description)
        {
            // The notify argument is false because no PriorityChanged listener can exist during
            // construction. Priority is set before the cancellation source is created.
            UpdatePriority(priority, false);
            _affinities = affinities;
            Description = description;
            // After this call a cancellation source always exists, even when the token cannot be
            // cancelled. Every later use of _cancelSource depends on that.
            RegisterCancellationToken(cancellationToken);
            if (_cancelSource == null)
            {
                Log.ReportError(2786244191, "Should always have cancellation token source after construction");
            }
            // Ids come from a process-wide counter, so they are unique and increase across all
            // activities, starting at 1.
            Id = Interlocked.Increment(ref _lastActivityId);
        }
        #endregion

        #region Public Object Model
        /// <summary>Description</summary>
        /// <value>The description.</value>
        public string Description { get; }

        /// <summary>Gets the identifier.</summary>
        /// <value>The identifier.</value>
        public int Id { get; }

        /// <summary>Gets a value indicating whether activity is owned by the ScheduledActivityManager.</summary>
        /// <value>Value indicating whether the activity is owned by the manager.</value>
        protected internal bool IsOwnedByActivityManager
        {
            get
            {
                lock (_flags)
                {
                    return _flags.IsSet(Flags.OwnedByActivityManager);
                }
            }
        }

        /// <summary>Gets a value indicating whether this <see cref="ScheduledActivity"/> activity is currently running.</summary>
        /// <value>The Boolean value indicating whether the activity is running.</value>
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

        /// <summary>Gets a value indicating whether this <see cref="ScheduledActivity"/> activity has been completed.</summary>
        /// <value>The Boolean value indicating whether the activity has been completed.</value>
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

        /// <inheritdoc/>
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
        
        /// <summary>Gets a value indicating whether the activity is faulted.</summary>
        public bool IsFaulted
        {
            get
            {
                lock (_flags)
                {
                    var set = _flags.IsSet(Flags.Faulted);
                    if (set)
                    {
                        // A faulted flag must always be paired with a recorded exception;
                        // MarkFaulted sets the two together under this same lock.
                        AssertInternal(_recordedException != null, "If faulted, we should have exception.");
                    }

                    return set;
                }
            }
        }

        internal bool IsCancelledPending
        {
            get
            {
                lock (_flags)
                {
                    return _flags.IsSet(Flags.CancellationRequested);
                }
            }
        }

        /// <summary>Gets or sets the current priority of <see cref="ScheduledActivity"/>.</summary>
        /// <value>Priority of the activity.</value>
        public AsyncTaskPriorityToken Priority
        {
            get { return _priorityToken; }
            internal set { UpdatePriority(value, true); }
        }
        
        /// <summary>Gets the resource affinity.</summary>
        /// <value>The resource the activity has an affinity to. </value>
        public ActivityResourceAffinities ResourceAffinities => _affinities;

        /// <inheritdoc/>
        protected CancellationToken CancellationToken
        {
            get
            {
                lock (_flags)
                {
                    if (!_flags.IsSet(Flags.OwnedByActivityManager))
                    {
                        // Outside manager ownership the token is only handed out while the
                        // activity runs in test code. Any other unowned access throws.
                        if (!_flags.IsSet(Flags.Busy) || !GlobalTestingState.IsInTestCode)
                        {
                            throw new InvalidOperationException("Cannot get cancellation token until enqueued");
                        }
                    }
                    
                    return _cancelSource.Token;
                }
            }
        }

        internal event EventHandler<TaskPriorityChangedEventArgs> PriorityChanged;

        /// <summary>Cancels the requested activity.</summary>
        public void Cancel()
        {
            lock (_flags)
            {
                // Cancel is idempotent. Once completion has started, or cancellation is pending or
                // done, the call is a no-op.
                if (_flags.AnySet(Flags.Completing | Flags.Complete | Flags.CancellationRequested | Flags.Cancelled))
                {
                    return;
                }                
            }

            // Cancelling the source runs OnTokenCancelled synchronously on this thread unless
            // cancellation is already under way elsewhere. The spin below covers that other case
            // and gives up after 5 seconds.
            _cancelSource.Cancel();

            // if the cancellation was causes by our ActivityCancel above, we will immediately transition to cancelling.
            // Otherwise our registered cancellation will spin our thread off and we'll wait for it to kick in....
            SpinWait.SpinUntil(() => _flags.AnySet(Flags.CancellationRequested | Flags.Cancelled), 1000 * 5);
            // The registration is dropped so OnTokenCancelled cannot run a second time for this
            // source.
            _cancellationRegistration.Dispose();

            lock (_flags)
            {
                var activityIsCancelled = _flags.AnySet(Flags.CancellationRequested | Flags.Cancelled);
                AssertInternal(activityIsCancelled, "We should immediately transition to cancelling, or already have been cancelled.");
            }
        }

        /// <summary>Performs work for this task.</summary>
        /// <returns>True if complete; false otherwise.</returns>
        public async Task<bool> DoWorkAsync()
        {
            bool isComplete;
            lock (_flags)
            {
                // ScheduledActivityManager should never call a complete task
                AssertInternal(!_flags.IsSet(Flags.Complete) && !_flags.IsSet(Flags.Busy), "Should never call do work while complete or busy");
                // Need to clear deferred flag that we may have set earlier.
                _flags.Clear(Flags.Deferred);
            }

            // An invalid or already-faulted activity is reported complete without calling client
            // work.
            isComplete = !IsValid() || IsFaulted;

            try
            {
                if (!isComplete)
                {
                    lock (_flags)
                    {
                        _flags.Set(Flags.Busy);
                    }

                    isComplete = await OnDoWorkAsync();
                }
            }
            catch (Exception e) when (!(e is ThreadAbortException))
            {
                MarkFaulted(e);
                isComplete = true;
            }
            finally
            {
                lock (_flags)
                {
                    // Busy is cleared on every path, including faults, so the next DoWorkAsync
                    // assertion holds.
                    _flags.Clear(Flags.Busy);
                }
            }

            return isComplete;
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            return FormattableString.Invariant($"{GetType().Name} ({Id}): Affinities=' {ResourceAffinities}', Priority='{Priority.Priority}', Description='{Description}', Flags='{_flags}'");
        }
        #endregion

        #region To be implemented in derived classes

        /// <summary>Class can override this to be notified when the thread mandatory activity has been cancelled. Invoked on the same thread as mandatory thread closure.</summary>
        protected virtual void OnCancelled()
        {
        }

        /// <summary>Class can override this to be notified when the thread mandatory activity has been cancelled. Invoked on the same thread as requesting client.</summary>
        protected virtual void OnCancelling()
        {
        }

        /// <summary>Invoked asynchronously to perform client specific work.</summary>
        /// <returns>Task that completes true if the activity is complete; false otherwise.</returns>
        protected virtual Task<bool> OnDoWorkAsync()
        {
            // Derived classes must override either this method or OnDoWork; the base OnDoWork
            // throws, which faults the activity.
            return AsyncHelpers.CompletedTaskFromBoolean(OnDoWork());
        }

        /// <summary>Invoked to perform client specific work.</summary>
        /// <returns>True if complete; false otherwise.</returns>
        protected virtual bool OnDoWork()
        {
            throw new InvalidOperationException("Must override OnDoWork or OnDoWorkAsync");
        }

        /// <summary>Called when activity is complete, invoked on managed thread.</summary>
        protected virtual void OnComplete()
        {
        }
        #endregion

        internal Task ScheduledTask => _completionSource.Task;
        internal AsyncTaskPriority CachedPriority => _cachedPriority;

        internal bool Enqueued
        {
            get
            {
                lock (_flags)
                {
                    return _flags.IsSet(Flags.Enqueued);
                }
            }
        }

        internal PrioritizedTaskScheduler Scheduler
        {
            get
            {
                return _scheduler;
            }
            set
            {
                _scheduler = value;
            }
        }

        /// <summary>Determines whether the activity is still valid to run.</summary>
        /// <returns>True if the activity is valid; false otherwise.</returns>
        public abstract bool IsValid();

        internal virtual IActivityTaskSource CreateCompletionSource()
        {
            return new ScheduledActivityCompletionSource();
        }

        private sealed class ScheduledActivityCompletionSource : TaskCompletionSource<bool>, IActivityTaskSource
        {
            // Disambiguate interface calls because interface has Task property
            Task IActivityTaskSource.Task => Task;

            void IActivityTaskSource.SetCanceled()
            {
                SetCanceled();
            }

            void IActivityTaskSource.SetException(Exception exception)
            {
                SetException(exception);
            }
            public void SetComplete()
            {
                SetResult(true);
            }
        }

        private sealed class ActivityStateFlags
        {
            private Flags _flags;

            [Conditional("NONDISTRIBUTION")]
            private void VerifyLockIsHeld()
            {
                // Lock checking only runs when sanity checks are enabled, and the whole method
                // exists only in NONDISTRIBUTION builds.
                if (!GlobalTestingState.AllSanityChecksEnabled || Monitor.IsEntered(this))
                {
                    return;
                }

                Log.ReportErrorInternal(1934654160, "Operation requires flags to be locked");
            }

            public void Clear()
            {
                _flags = Flags.None;
            }
            public void Clear(Flags flag)
            {
                _flags &= ~flag;
            }

            public bool IsSet(Flags flag)
            {
                // Asking about None means "no flag set", not "always true" as a bitwise test would
                // give.
                if (flag == Flags.None)
                {
                    return _flags == Flags.None;
                }
                return (_flags & flag) == flag;
            }

            public bool AnySet(Flags flags)
            {
                if (flags == Flags.None)
                {
                    return _flags == Flags.None;
                }
                // This is true if at least one of the given bits is set, whereas IsSet requires
                // all of them.
                return (_flags & flags) != 0;
            }

            public void Set(Flags flag)
            {
                _flags |= flag;
            }

            public override string ToString()
            {
                return _flags.ToString(CultureInfo.InvariantCulture);
            }
        }

        [Flags]
        private enum Flags
        {
            None = 0,
            Busy = 1<<0,
            Completing = 1 << 1,
            Complete = 1 << 2,
            CancellationRequested = 1<<3,
            Cancelled = 1<<4,
            OwnedByActivityManager = 1<<5,
            Enqueued = 1<<6,
            Deferred = 1<<7,
            Faulted = 1<<8,
        }

        [Conditional("NONDISTRIBUTION")]
        private void UpdateLastAccessedTime()
        {
        }

        internal void ConnectToScheduler(PrioritizedTaskScheduler scheduler)
        {
            _scheduler = scheduler;
            if (_scheduler != null)
            {
                _scheduler.PriorityChanged += RequestingSchedulerOnPriorityChanged;
            }
        }

        internal void DisconnectFromRequestingScheduler()
        {
            if (_scheduler != null)
            {
                // Take up scheduler events while queued to be able to update priority
                _scheduler.PriorityChanged -= RequestingSchedulerOnPriorityChanged;
            }
        }

        private void RequestingSchedulerOnPriorityChanged(object sender, TaskPriorityChangedEventArgs args)
        {
            _scheduledActivityManager.IncreaseActivityPriority(this, args.NewPriority);
        }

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
                    // An activity that is being reused after completing re-subscribes to its
                    // priority token, which OnActivityComplete unsubscribed.
                    _priorityToken.PriorityChanged += OnPriorityTokenPriorityChanged;
                }

                // A pending cancellation is read before the flags are cleared so it survives the
                // reset.
                var wasCancellationRequested = IsCancelledPending;

                CoreEventSource.Log.ActivityStart(Id, Priority.Priority, Description);
                // Clear the flags now that we've definitely taken the activity
                _flags.Clear();
                _flags.Set(Flags.OwnedByActivityManager);
                if (enqueued)
                {
                    _flags.Set(Flags.Enqueued);
                }
                if (wasCancellationRequested)
                {
                    _flags.Set(Flags.CancellationRequested);
                }
                _scheduledActivityManager = scheduledActivityManager;
                // Each run gets a new completion source, so waiters on an earlier ScheduledTask
                // see only that earlier run.
                _completionSource = CreateCompletionSource();
            }
            // Registration happens outside the lock because it may call Cancel synchronously, and
            // Cancel takes the lock itself.
            RegisterCancellationToken(token);
        }

        internal void OnActivityComplete()
        {
            bool wasCancelled = false;
            // The callback is disconnected before the source is disposed, so it cannot fire during
            // teardown.
            _cancellationRegistration.Dispose();
            lock (_flags)
            {
                _cancelSource?.Dispose();
                _flags.Set(Flags.Completing);
                _cancellationRegistration = default(CancellationTokenRegistration);
                // A fresh cancellation source keeps the constructor's invariant for later reuse of
                // the activity.
                _cancelSource = new CancellationTokenSource();
                if (_flags.IsSet(Flags.CancellationRequested))
                {
                    AssertInternal(!_flags.IsSet(Flags.Cancelled), "Should not double cancel activity");
                    // A pending request becomes Cancelled here, exactly once per run.
                    _flags.Set(Flags.Cancelled);
                    _flags.Clear(Flags.CancellationRequested);
                    wasCancelled = true;
                }
            }

            if (wasCancelled)
            {
                // Consumer of API is running on this thread at this point, so it's ok to invoke
                CallClientAndCaptureExceptions(OnCancelled);
            }

            lock (_flags)
            {
                AssertInternal(!_flags.IsSet(Flags.Complete), "Should only complete activity once");
                _flags.Set(Flags.Complete);
                // Complete is set before OnComplete runs, so a client callback sees the activity
                // as complete and no longer owned.
                _flags.Clear(Flags.Completing | Flags.OwnedByActivityManager);
            }

            _priorityToken.PriorityChanged -= OnPriorityTokenPriorityChanged;

            CallClientAndCaptureExceptions(OnComplete);

            CoreEventSource.Log.ActivityStop(Id, Priority.Priority, Description);
            // The exception is read after OnComplete, so a fault raised there is still reported to
            // waiters.
            var exception = _recordedException;
            _recordedException = null;
            // we've already recorded the cancellation status above
            if (exception is OperationCanceledException)
            {
                _completionSource.SetCanceled();
            }
            else if (exception != null)
            {
                lock (_flags)
                {
                }
                _completionSource.SetException(exception);
            }
            else
            {
                lock (_flags)
                {
                }
                _completionSource.SetComplete();
            }
        }

        internal void OnDeferred()
        {
            lock (_flags)
            {
                _flags.Set(Flags.Deferred);
            }
        }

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
            var shouldCancelActivity = false;

            lock (_flags)
            {
                // The first exception wins, except that a real exception replaces a recorded
                // cancellation. Cancellation therefore never masks a fault.
                if (_recordedException == null)
                {
                    _recordedException = e;
                }
                else if (_recordedException is OperationCanceledException && !(e is OperationCanceledException))
                {
                    // a real exception overrides a cancellation
                    _recordedException = e;
                }

                if (!(_recordedException is OperationCanceledException))
                {
                    _flags.Set(Flags.Faulted);
                }
                else
                {
                    // A cancellation exception raised by client code cancels the activity unless
                    // cancellation is already in progress.
                    shouldCancelActivity = !_flags.AnySet(Flags.CancellationRequested | Flags.Cancelled);
                }
            }

            if (shouldCancelActivity)
            {
                // Cancel is called outside the lock because it takes _flags itself and may run
                // client callbacks.
                Cancel();
            }
        }

        private void RecordCancellationIfNecessary()
        {
            // If we don't already have an exception
            if (_recordedException == null)
            {
                try
                {
                    // Use this to get the stack trace for the exception
                    throw new OperationCanceledException();
                }
                catch (OperationCanceledException operationCanceledException)
                {
                    MarkFaulted(operationCanceledException);
                }
            }
        }

        private void UpdatePriority(AsyncTaskPriorityToken value, bool notify)
        {
            lock (_flags) // Allow updating the priority of completed tasks
            {
                using (AcquireActivityListLock()) // use a reader/writer lock with write privileges
                {
                    // The handler moves from the old token to the new one, so only the current
                    // token drives the cached priority.
                    _priorityToken.PriorityChanged -= OnPriorityTokenPriorityChanged;
                    _priorityToken = value;
                    UpdateCachedPriorityLocked(_priorityToken.Priority, notify);
                    _priorityToken.PriorityChanged += OnPriorityTokenPriorityChanged;
                }
            }
        }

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
            // Only a real change updates the cache or raises PriorityChanged; setting the same
            // priority again is silent.
            if (_cachedPriority != newPriority)
            {
                var originalCachedPriority = _cachedPriority;
                _cachedPriority = newPriority;

                if (notify)
                {
                    PriorityChanged?.Invoke(this, new TaskPriorityChangedEventArgs(originalCachedPriority, newPriority));
                }
            }
        }

        private IDisposable AcquireActivityListLock()
        {
            // Before a manager owns the activity this returns null, and using(null) is allowed, so
            // no lock is taken.
            return _scheduledActivityManager?.AcquireActivityLock();
        }

        private void RegisterCancellationToken(CancellationToken token)
        {
            // A non-cancellable token adds nothing once a source exists; only the first call
            // creates one.
            if (!token.CanBeCanceled && _cancelSource != null)
            {
                return;
            }
            _cancelSource = _cancelSource ?? new CancellationTokenSource();
            var cancelled = false;

            if (token.CanBeCanceled)
            {
                var linkedToken = _cancelSource.Token;
                try
                {
                    // Linking chains the external token and the existing source, so either of them
                    // cancels the activity.
                    _cancelSource = CancellationTokenSource.CreateLinkedTokenSource(token, linkedToken);
                }
                catch (ObjectDisposedException)
                {
                    cancelled = token.IsCancellationRequested; // if the external token is disposed of, check if it was cancelled; cancelling out activity if it was
                }
            }

            _cancellationRegistration.Dispose();
            // useSynchronizationContext is false, so the callback runs on whichever thread cancels
            // the source.
            _cancellationRegistration = _cancelSource.Token.Register(OnTokenCancelled, false);

            if (cancelled)
            {
                Cancel();
            }
        }

        private void OnTokenCancelled()
        {
            var cancelling = false;
            lock (_flags)
            {
                // Only the first cancellation signal sets CancellationRequested and notifies the
                // client.
                if (!_flags.AnySet(Flags.CancellationRequested | Flags.Cancelled))
                {
                    cancelling = true;
                    _flags.Set(Flags.CancellationRequested);
                }
            }

            // We holding a lock, client code shouldn't be running
            if (cancelling)
            {
                // In non-thread-agile tasks, the client code runs on the same thread as the cancellation token passed in.
                CallClientAndCaptureExceptions(OnCancelling);
                // A cancellation exception is recorded only if no exception has been recorded yet,
                // so the task later completes as cancelled.
                RecordCancellationIfNecessary();
            }
        }

        private void AssertInternal(bool condition, string message, params string[] additionalInfo)
        {
            if (!condition)
            {
                // Each additional info value is appended after ": "; a null array is treated as
                // empty.
                foreach (var value in additionalInfo ?? Enumerable.Empty<string>())
                {
                    message = message + ": " + value;
                }
                Log.ReportErrorInternal(3335444305, message + ": " + this);
            }
        }

        [Conditional("NONDISTRIBUTION")]
        private void VerifyCallToClientCode([CallerMemberName] string caller = null)
        {
            AssertInternal(!Monitor.IsEntered(_flags), "Should not hold lock around call to client code", caller);
        }

        [Conditional("NONDISTRIBUTION")]
        private void VerifyLockIsHeld([CallerMemberName] string caller = null)
        {
            AssertInternal(Monitor.IsEntered(_flags), "Should be holding lock", caller);
        }

        [Conditional("NONDISTRIBUTION")]
        private void VerifyAccess([CallerMemberName] string caller = null)
        {
            if (_scheduledActivityManager == null)
            {
                // We should only have no ScheduledActivityManager if we are in test code
                AssertInternal(GlobalTestingState.IsInTestCode, "Should only not have activity manager if in test code.", caller);
                return;
            }

            // thread specific activities should always be on the UI thread.  Need to handle not copleted because some tasks don't immediately complete.
            if (_affinities == ActivityResourceAffinities.UIThread)
            {
                AssertInternal(_scheduledActivityManager.IsUIThread, "Should be on the UI thread", caller);
                return;
            }

            // manager only created the task so we don't check it completed
            if (Enqueued)
            {
                AssertInternal(!_scheduledActivityManager.IsUIThread, "should be on background thread", caller);
                return;
            }

            // regular activities before completion are executed in the prioritized task scheduler.  ASYNC completion will
            // cause them to be called on other threads (see TaskScheduler.InlineContinuationOrExecute...)...
            var prioritizedTaskScheduler = TaskScheduler.Current as PrioritizedTaskScheduler;
            AssertInternal(prioritizedTaskScheduler != null, "Should be on prioritized task scheduler", caller);

            // Only PrioritizedTaskScheduler is currently thread consuming.
            if (_affinities == ActivityResourceAffinities.ThreadConsumingBackground && prioritizedTaskScheduler != null)
            {
                AssertInternal(prioritizedTaskScheduler.IsThreadConsuming, "Should be on thread consuming scheduler", caller);
            }
        }

        private static int _lastActivityId;
        private readonly ActivityResourceAffinities _affinities;
        private readonly ActivityStateFlags _flags = new ActivityStateFlags();
        private AsyncTaskPriority _cachedPriority;
        private AsyncTaskPriorityToken _priorityToken;
        private CancellationTokenSource _cancelSource;
        private CancellationTokenRegistration _cancellationRegistration;
        private ScheduledActivityManager _scheduledActivityManager;
        private IActivityTaskSource _completionSource;
        private Exception _recordedException;
        private PrioritizedTaskScheduler _scheduler;
    }
}
