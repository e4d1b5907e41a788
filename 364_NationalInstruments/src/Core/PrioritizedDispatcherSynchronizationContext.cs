using NationalInstruments.FeatureToggles;
using NationalInstruments.Restricted.FeatureToggles;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Security;
using System.Threading;
using System.Windows.Interop;
using System.Windows.Threading;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Implements a prioritized synchronization context for a dispatcher.
    /// </summary>
    public sealed partial class PrioritizedDispatcherSynchronizationContext : SynchronizationContext, IPrioritized
    {
        /// <summary>
        /// Holds posted operations that are still queued; the set also serves as the lock for every
        /// handler's priority and operation state.
        /// </summary>
        private readonly ThriftyHashSet<DispatcherOperationHandler> _outstandingOperationHandlers = new ThriftyHashSet<DispatcherOperationHandler>();
        private readonly bool _enableElevation;
        private readonly Dispatcher _dispatcher;
        private readonly AsyncTaskPriorityToken _asyncPriority;
        private readonly string _description;
        private readonly DispatcherSynchronizationContext _syncContext;
        private EventHandler<EventArgs> _handlePriorityChanged;

        #region Static Members

        private static readonly uint _processQueueMessage = NativeMessagePump.RegisterWindowMessage("DispatcherProcessQueue");
        private static int _id;

        /// <summary>
        /// Holds per-thread elevation bookkeeping, indexed through GetHandlerInfo by managed thread
        /// id.
        /// </summary>
        private static volatile ThreadHandlerInfo[] _highPriorityHandlersByThreadId = Array.Empty<ThreadHandlerInfo>();

        internal static bool IsMessageDispatcherProcessQueue(ref System.Windows.Interop.MSG msg)
        {
            // Besides the dispatcher's own queue message, one WM_INPUTLANGCHANGEREQUEST form with
            // wParam 1 is treated the same way.
            if (msg.message == _processQueueMessage) return true;
            IntPtr deactivating_ImmUninstallIme = new IntPtr(1);
            if (msg.message == 275 /*WM_INPUTLANGCHANGEREQUEST*/ && msg.wParam == deactivating_ImmUninstallIme) return true;
            return false;
        }
        #endregion

        #region constructors

        /// <summary>
        /// Constructs a prioritized dispatcher synchronization context for the current thread.
        /// </summary>
        /// <param name="description">The description of the created prioritized dispatcher synchronization context. This is used
        /// for logging/debugging purposes.</param>
        public PrioritizedDispatcherSynchronizationContext(String description) :
            this(Dispatcher.CurrentDispatcher,
                (AsyncTaskPriorityToken)AsyncTaskPriority.DispatcherNormal,
                description,
                true)
        { }

        /// <summary>
        /// Constructs a prioritized dispatcher synchronization context for a specific
        /// dispatcher to use with tasks or APIs in the WindowsBase (typically UI or Dispatcher) layer.
        /// </summary>
        /// <param name="dispatcher">The dispatcher which handles all processing.</param>
        /// <param name="description">The description of the created prioritized dispatcher synchronization context. This is used
        /// for logging/debugging purposes.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="dispatcher"/> is <see langword="null"/>.
        /// </exception>
        public PrioritizedDispatcherSynchronizationContext(Dispatcher dispatcher, String description) :
            this(dispatcher,
                (AsyncTaskPriorityToken)AsyncTaskPriority.DispatcherNormal,
                description,
                true)
        { }

        /// <summary>
        /// Constructs a prioritized dispatcher synchronization context for a specific
        /// dispatcher with a specific priority to use WindowsBase (typically UI or Dispatcher) layer.
        /// </summary>
        /// <param name="dispatcher">The dispatcher which handles all processing.</param>
        /// <param name="asyncPriority">The priority to use for initial dispatcher processing.</param>
        /// <param name="description">The description of the created prioritized dispatcher synchronization context. This is used
        /// for logging/debugging purposes.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="dispatcher"/> is <see langword="null"/>.
        /// </exception>
        public PrioritizedDispatcherSynchronizationContext(Dispatcher dispatcher, AsyncTaskPriorityToken asyncPriority, String description) :
            this(dispatcher, asyncPriority, description, true)
        {
        }

        /// <summary>
        /// Constructs a prioritized dispatcher synchronization context for a specific
        /// dispatcher with a specific priority to use WindowsBase (typically UI or Dispatcher) layer.
        /// </summary>
        /// <param name="dispatcher">The dispatcher which handles all processing.</param>
        /// <param name="asyncPriority">The priority to use for initial dispatcher processing.</param>
        /// <param name="description">The description of the created prioritized dispatcher synchronization context. This is used
        /// for logging/debugging purposes.</param>
        /// <param name="enableWorkerHighElevation">Whether to enable priority elevation for the context.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="dispatcher"/> is <see langword="null"/>.
        /// </exception>
        public PrioritizedDispatcherSynchronizationContext(Dispatcher dispatcher, AsyncTaskPriorityToken asyncPriority, String description, Boolean enableWorkerHighElevation)
        {
            if (dispatcher == null)
                throw new ArgumentNullException("dispatcher");

            _dispatcher = dispatcher;
            _description = description;
            _asyncPriority = asyncPriority;
            _enableElevation = enableWorkerHighElevation;
            _syncContext = new DispatcherSynchronizationContext(dispatcher);
            // Lets this context intercept waits, so the Wait override below can log time the UI
            // thread spends blocked.
            SetWaitNotificationRequired();
        }

        #endregion
        
        /// <summary>
        /// Gets the prioritized dispatcher synchronization context for the current thread.
        /// </summary>
        public static PrioritizedDispatcherSynchronizationContext Current
        {
            get
            {
                return SynchronizationContext.Current as PrioritizedDispatcherSynchronizationContext;
            }
        }

        /// <summary>
        /// Gets the (immutable) dispatcher for the prioritized dispatcher synchronization context.
        /// </summary>
        /// <value>The dispatcher.</value>
        public Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        /// <summary>
        /// Gets the async priority representing the priority of the prioritized dispatcher synchronization context.
        /// </summary>
        /// <value>The priority.</value>
        public AsyncTaskPriorityToken Priority
        {
            get { return _asyncPriority; }
        }

        private DispatcherPriority DispatcherPriority
        {
            get
            {
                var priority = Priority.ToDispatcherPriority();
                // Rejects priorities the dispatcher won't accept before they reach Invoke or
                // BeginInvoke.
                Dispatcher.ValidatePriority(priority, "priority");
                return priority;
            }
        }

        /// <inheritdoc />
        public event EventHandler<PriorityChangedEventArgs> PriorityChanged;

        /// <inheritdoc />
        public void BeginListeningToPriorityChanged()
        {
            // The same delegate instance is kept so EndListeningToPriorityChanged can remove
            // exactly what was added.
            _handlePriorityChanged = _handlePriorityChanged ?? HandlePriorityChanged;
            Priority.PriorityChanged += _handlePriorityChanged;
        }

        /// <inheritdoc />
        public void EndListeningToPriorityChanged()
        {
            Priority.PriorityChanged -= _handlePriorityChanged;
        }

        /// <summary>
        /// When overridden in a derived class, dispatches a synchronous message to a synchronization context.
        /// </summary>
        /// <param name="d">The System.Threading.SendOrPostCallback delegate to call.</param>
        /// <param name="state">The object passed to the delegate.</param>
        public override void Send(SendOrPostCallback d, Object state)
        {
            // On the dispatcher's own thread the call runs at Send priority right away, so it
            // cannot deadlock behind queued work.
            var priority = _dispatcher.CheckAccess() ? DispatcherPriority.Send : DispatcherPriority;

            var dispatcherOperation = new DispatcherOperationHandler(this, d, state, priority);
            _dispatcher.Invoke(dispatcherOperation.LogAndInvoke, priority);
        }

        /// <summary>
        /// When overridden in a derived class, dispatches an asynchronous message to a synchronization context.
        /// </summary>
        /// <param name="d">The System.Threading.SendOrPostCallback delegate to call.</param>
        /// <param name="state">The object passed to the delegate.</param>
        public override void Post(SendOrPostCallback d, Object state)
        {
            var priority = DispatcherPriority;

            var dispatcherOperation = new DispatcherOperationHandler(this, d, state, priority);
            // Registration happens before BeginInvoke so the handler is already tracked if the
            // operation starts running straight away.
            AddHighPriorityOperationHandlerIfNecessary(priority, dispatcherOperation);
            var op = _dispatcher.BeginInvoke(priority, (Action)dispatcherOperation.LogAndInvoke);
            // Set after queuing; if the operation already ran, the handler is marked handled and
            // the setter ignores it.
            dispatcherOperation.DispatcherOperation = op;
        }

        /// <summary>
        /// Gets the next log ID.
        /// </summary>
        public static int NextLogId
        {
            get { return Interlocked.Increment(ref _id); }
        }

        /// <summary>
        /// Waits for any of the objects in the array to become signaled.
        /// </summary>
        /// <param name="waitHandles">An array of type <see cref="T:System.IntPtr" /> that contains the synchronization objects for which to wait.</param>
        /// <param name="waitAll">If <see langword="true" />, wait for all of the objects to become signaled.</param>
        /// <param name="millisecondsTimeout">The number of milliseconds to wait, or <see cref="F:System.Threading.Timeout.Infinite" />, which specifies infinite time-out.</param>
        /// <returns>The result of waiting on the wait handles.</returns>
        [SecurityCritical]
        [System.Runtime.ConstrainedExecution.PrePrepareMethod]
        public override int Wait(IntPtr[] waitHandles, Boolean waitAll, Int32 millisecondsTimeout)
        {
            // get a message id
            int id = NextLogId;

            // wait logging
            CoreEventSource.Log.UIThreadLockStart(id, 0);

            // now wait as usual
            int result = _syncContext.Wait(waitHandles, waitAll, millisecondsTimeout);

            // wait logging
            CoreEventSource.Log.UIThreadLockStop(id);

            // return the result of the actual wait
            return result;
        }

        /// <summary>
        /// Creates a copy of the synchronization context.
        /// </summary>
        /// <returns>
        /// A new synchronization context derived from
        /// <see cref="T:System.Threading.SynchronizationContext" />.
        /// </returns>
        public override SynchronizationContext CreateCopy()
        {
            // The copy keeps the elevation setting this instance was built with.
            return new PrioritizedDispatcherSynchronizationContext(_dispatcher, _asyncPriority, _description, _enableElevation);
        }

        private bool ElevationEnabled
        {
            get
            {
                // Elevation needs both the constructor flag and the feature toggle.
                return _enableElevation && NationalInstruments.Restricted.FeatureToggles.CoreFeatureToggles.IsTryElevateDispatcherOperationPriorityEnabled;
            }
        }

        private ref ThreadHandlerInfo GetHandlerInfo(bool allowCreate)
        {
            return ref GetHandlerInfo(allowCreate, Dispatcher.Thread.ManagedThreadId);
        }

        private static ThreadHandlerInfo _noHandlerInfo = new ThreadHandlerInfo { Handlers = new LinkedList<DispatcherOperationHandler>() };

        /// <summary>
        /// Gets the bookkeeping of a thread, creating it when <paramref name="allowCreate"/> is set; a thread without
        /// bookkeeping otherwise gets a shared entry with no handlers. The table grows by copy, entries keeping their
        /// handler lists.
        /// </summary>
        private static ref ThreadHandlerInfo GetHandlerInfo(bool allowCreate, int managedThreadId)
        {
            var handlers = _highPriorityHandlersByThreadId;
            if (managedThreadId < handlers.Length && handlers[managedThreadId].Handlers != null)
            {
                return ref handlers[managedThreadId];
            }
            if (!allowCreate)
            {
                return ref _noHandlerInfo;
            }
            lock (_noHandlerInfo.Handlers)
            {
                handlers = _highPriorityHandlersByThreadId;
                if (managedThreadId >= handlers.Length)
                {
                    var grown = new ThreadHandlerInfo[managedThreadId + 1];
                    Array.Copy(handlers, grown, handlers.Length);
                    handlers = grown;
                }
                if (handlers[managedThreadId].Handlers == null)
                {
                    handlers[managedThreadId].ThreadId = managedThreadId;
                    handlers[managedThreadId].Handlers = new LinkedList<DispatcherOperationHandler>();
                }
                _highPriorityHandlersByThreadId = handlers;
                return ref handlers[managedThreadId];
            }
        }

        private void HandlePriorityChanged(object sender, EventArgs e)
        {
            var priority = Priority.ToDispatcherPriority();
            var handlerCount = 0;

            // Every outstanding operation moves to the new priority, and any that drop to
            // Background become candidates for elevation.
            lock (_outstandingOperationHandlers)
            {
                foreach (var handler in _outstandingOperationHandlers)
                {
                    handler.DispatcherOperation.Priority = priority;
                    handlerCount++;
                    AddHighPriorityOperationHandlerIfNecessary(priority, handler);
                }
            }
            CoreEventSource.Log.PrioritizedSynchronizationContextPriorityChanged(_description, Priority.Priority, handlerCount);
            PriorityChanged?.Invoke(this, e as PriorityChangedEventArgs ?? new PriorityChangedEventArgs(Priority.Priority, Priority.Priority));
        }

        private void AddHighPriorityOperationHandlerIfNecessary(DispatcherPriority priority, DispatcherOperationHandler handler)
        {
            // Only Background operations are tracked for elevation, and each handler is added at
            // most once.
            if (priority == DispatcherPriority.Background && ElevationEnabled && !handler.AddedToHandlerInfoList)
            {
                ref ThreadHandlerInfo info = ref GetHandlerInfo(true);
                lock (info.Handlers)
                {
                    info.Handlers.AddLast(handler);
                    handler.AddedToHandlerInfoList = true;
                }
            }
        }

        private enum ForegroundOperationCount
        {
            None,
            ExactlyOne,
            MoreThanOne
        }

        [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Not always instantiated depending on elevation settings.")]
        [DebuggerDisplay("{DebuggerDisplay,nq}")]
        private struct ThreadHandlerInfo
        {
            public Boolean Initialized;
            public Int32 ThreadId;
            public DispatcherOperationHandler Elevated;
            public LinkedList<DispatcherOperationHandler> Handlers;

            private String DebuggerDisplay
            {
                get
                {
                    return $"Info for TID {ThreadId}: {Handlers.Count} handlers";
                }
            }
        }

        private sealed class DispatcherOperationHandler
        {
            private readonly object _state;
            private readonly SendOrPostCallback _callback;
            private AsyncTaskPriority _priority;
            private readonly PrioritizedDispatcherSynchronizationContext _context;
            private bool _handled;
            private DispatcherOperation _operation;

            public DispatcherOperationHandler(PrioritizedDispatcherSynchronizationContext context,
                                              SendOrPostCallback callback,
                                              Object state,
                                              DispatcherPriority priority)
            {
                _state = state;
                _context = context;
                _callback = callback;
                _priority = priority.ToAsyncTaskPriority();
            }

            public bool AddedToHandlerInfoList { get; set; }

            public AsyncTaskPriority Priority
            {
                get
                {
                    return _priority;
                }

                set
                {
                    // Taking the shared lock keeps a priority change from racing with the
                    // operation being assigned or finished.
                    lock (_context._outstandingOperationHandlers)
                    {
                        _priority = value;
                        if (_operation != null)
                        {
                            _operation.Priority = _priority.ToDispatcherPriority();
                        }
                    }
                }
            }

            public DispatcherOperation DispatcherOperation
            {
                get
                {
                    return _operation;
                }

                set
                {
                    lock (_context._outstandingOperationHandlers)
                    {
                        // Skipped once LogAndInvoke has run, so a finished handler is never put
                        // back into the outstanding set.
                        if (!_handled)
                        {
                            _operation = value;
                            _operation.Priority = _priority.ToDispatcherPriority();
                            _operation.Aborted += HandleOperationAborted;
                            _context._outstandingOperationHandlers.Add(this);
                        }
                    }
                }
            }

            public void LogAndInvoke()
            {
                AsyncTaskPriority priority = _priority;
                lock (_context._outstandingOperationHandlers)
                {
                    // The dispatcher's current priority wins over the stored one, because
                    // elevation may have raised it after posting.
                    priority = DispatcherOperation?.Priority.ToAsyncTaskPriority() ?? this._priority;
                    _handled = true;
                    DispatcherOperationRemovedFromQueue(true);
                }

                int id = Interlocked.Increment(ref _id);

                CoreEventSource.Log.UIThreadTaskStart(id, priority, _context._description);

                PrioritizedTaskSchedulerManager.SetThreadIsProcessingATask(true);
                PrioritizedTaskSchedulerManager.CurrentThreadAsyncPriority = _context._asyncPriority;
                // The previous context is restored in finally so nested or reentrant callbacks
                // leave the thread's context as it was.
                var previousContext = PrioritizedDispatcherSynchronizationContext.Current;
                try
                {
                    SynchronizationContext.SetSynchronizationContext(_context);
                    _callback(_state);
                }
                finally
                {
                    SynchronizationContext.SetSynchronizationContext(previousContext);
                    // After the callback the thread's async priority is set to WorkerHigh, not back to
                    // its earlier value.
                    PrioritizedTaskSchedulerManager.CurrentThreadAsyncPriority = (AsyncTaskPriorityToken)AsyncTaskPriority.WorkerHigh;
                    PrioritizedTaskSchedulerManager.SetThreadIsProcessingATask(false);

                    CoreEventSource.Log.UIThreadTaskStop(id, priority, _context._description);
                }
            }

            private void HandleOperationAborted(object sender, EventArgs e)
            {
                lock (_context._outstandingOperationHandlers)
                {
                    DispatcherOperationRemovedFromQueue(false);
                }
            }

            private void DispatcherOperationRemovedFromQueue(bool allowInitializeHandlerInfo)
            {
                _context._outstandingOperationHandlers.Remove(this);
                if (_operation != null)
                {
                    _operation.Aborted -= HandleOperationAborted;
                }

                if (AddedToHandlerInfoList)
                {
                    ref ThreadHandlerInfo handlerInfo = ref _context.GetHandlerInfo(false);
                    lock (handlerInfo.Handlers)
                    {
                        // The message hook is installed only once per thread, and only from a real
                        // invocation, not from an abort.
                        if (!handlerInfo.Initialized & allowInitializeHandlerInfo)
                        {
                            ComponentDispatcher.ThreadPreprocessMessage += PreviewWindowsMessage;
                            handlerInfo.Initialized = true;
                        }

                        handlerInfo.Handlers.Remove(this);

                        // With nothing left to elevate, the elevated marker is cleared so no stale
                        // handler is recognized later.
                        if (handlerInfo.Handlers.Count == 0)
                        {
                            handlerInfo.Elevated = null;
                        }
                    }
                }
            }
        }

        private static Func<Dispatcher, ForegroundOperationCount> CreateGetForegroundOperationCountFunc()
        {
            try
            {
                // Loaded priority or higher counts as foreground work.
                const int HighPriority = (int)DispatcherPriority.Loaded;
                var dispatcher = Expression.Parameter(typeof(Dispatcher), "dispatcher");
                // Reads private WPF dispatcher fields by name; if they can't be bound, compilation
                // fails and the fallback below is used.
                var queue = Expression.Field(dispatcher, "_queue");
                var instanceLock = Expression.Field(dispatcher, "_instanceLock");
                var hc = Expression.Field(queue, "_priorityChains");
                var hcKeys = Expression.Property(hc, "Keys");
                var hcKeysCount = Expression.Property(Expression.Convert(hcKeys, typeof(ICollection<int>)), "Count");
                var hcKeysLast = Expression.Property(hcKeys, "Item", Expression.Subtract(hcKeysCount, Expression.Constant(1)));
                var hcKeysLastCount = Expression.Property(Expression.Property(hc, "Item", hcKeysLast), "Count");
                // True when the second-highest priority chain is also at Loaded or above, which
                // means more than one foreground operation.
                var highPriorityOperationsCount = Expression.Condition(
                    Expression.AndAlso(
                        Expression.GreaterThan(hcKeysCount, Expression.Constant(1)),
                        Expression.GreaterThanOrEqual(
                            Expression.Property(hcKeys, "Item", Expression.Subtract(hcKeysCount, Expression.Constant(2))),
                            Expression.Constant(HighPriority))),
                    Expression.Constant(true),
                    Expression.Constant(false));
                var mainPriorityOperationsCount =
                    Expression.Condition(
                        Expression.Equal(hcKeysLastCount, Expression.Constant(1)),
                        Expression.Constant(ForegroundOperationCount.ExactlyOne),
                        Expression.Constant(ForegroundOperationCount.MoreThanOne));
                var getForegroundOperationsCount = Expression.Lambda<Func<Dispatcher, ForegroundOperationCount>>(
                        Expression.Condition(
                            Expression.LessThan(Expression.Convert(Expression.Property(queue, "MaxPriority"), typeof(Int32)), Expression.Constant(HighPriority)),
                            Expression.Constant(ForegroundOperationCount.None),
                            Expression.Condition(
                                highPriorityOperationsCount,
                                Expression.Constant(ForegroundOperationCount.MoreThanOne),
                                mainPriorityOperationsCount)),
                        new ParameterExpression[] { dispatcher });
                var getInstanceLock = Expression.Lambda<Func<Dispatcher, Object>>(instanceLock, new ParameterExpression[] { dispatcher });

                var getForegroundOperations = getForegroundOperationsCount.Compile();
                var lockAccessor = getInstanceLock.Compile();

                return (d) =>
                {
                    // Defaults to MoreThanOne, so a failure at run time turns off elevation
                    // instead of raising priorities.
                    ForegroundOperationCount result = ForegroundOperationCount.MoreThanOne;

                    try
                    {
                        // The dispatcher's own instance lock is taken so its queue is read in a
                        // consistent state.
                        lock (lockAccessor(d))
                        {
                            result = getForegroundOperations(d);
                        }
                    }
                    catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                    {
                        Log.ReportErrorInternal(0, ex, "Failed to get foreground operation count using reflection");
                    }

                    return result;
                };
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                Log.ReportErrorInternal(0, ex, "Failed to compile foreground operation count getter");
                // A getter that always reports MoreThanOne keeps elevation permanently off.
                return (d) => { return ForegroundOperationCount.MoreThanOne; };
            }
        }

        private static readonly Func<Dispatcher, ForegroundOperationCount> _getForegroundOperationCount =
            CreateGetForegroundOperationCountFunc();

        private static void PreviewWindowsMessage(ref System.Windows.Interop.MSG message, ref Boolean handled)
        {
            int managedThreadId = Thread.CurrentThread.ManagedThreadId;
            ref ThreadHandlerInfo handlerInfo = ref GetHandlerInfo(false, managedThreadId);

            if (IsMessageDispatcherProcessQueue(ref message))
            {
                bool resetPriority = true;

                // Elevation happens only when more than one background handler is queued on this
                // thread.
                DispatcherOperationHandler firstValue = null;
                DispatcherOperationHandler secondValue = null;
                lock (handlerInfo.Handlers)
                {
                    if (handlerInfo.Handlers.Count > 1)
                    {
                        firstValue = handlerInfo.Handlers.First.Value;
                        secondValue = handlerInfo.Handlers.First.Next.Value;
                    }
                }

                if (firstValue != null)
                {
                    var foregroundOperations = _getForegroundOperationCount(Dispatcher.CurrentDispatcher);
                    if (foregroundOperations != ForegroundOperationCount.MoreThanOne)
                    {
                        var firstHandler = firstValue;
                        // The head handler is raised only if it isn't already the elevated one and
                        // some window message is waiting, so input doesn't starve behind
                        // background work.
                        if ((!ReferenceEquals(firstHandler, handlerInfo.Elevated)) && NativeMessagePump.PeekMessage(out _, IntPtr.Zero, 0, Convert.ToUInt32(UInt16.MaxValue), 0))
                        {
                            firstHandler.Priority = AsyncTaskPriority.DispatcherLoaded;
                            // With no foreground work, the next handler is raised too, so two
                            // operations are in flight at Loaded priority.
                            if (foregroundOperations == ForegroundOperationCount.None)
                            {
                                firstHandler = secondValue;
                                firstHandler.Priority = AsyncTaskPriority.DispatcherLoaded;
                            }

                            handlerInfo.Elevated = firstHandler;
                            resetPriority = false;
                        }
                    }
                }

                // Any other queue pass drops the elevated marker, so the next pass may elevate
                // again.
                if (resetPriority)
                {
                    handlerInfo.Elevated = null;
                }
            }
        }
    }
}
