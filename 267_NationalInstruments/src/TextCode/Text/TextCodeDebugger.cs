using QuaneniaSoftware.Text.Implementation;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.Design;
using NationalInstruments.TextCode.Editor.Text.CodeAssist;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.Restricted.TextCode.Text;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// A no-op base implementation of <see cref="IHighLevelDebugger"/> for a given language
    /// </summary>
    public abstract class TextCodeDebugger : Disposable, IAggregatableDebuggable, IDebuggableFunction, IHighLevelDebugger, INamedLanguageService
    {
        #region Fields

        /// <summary>
        /// The executable that this debugger is attached to
        /// </summary>
        private readonly ITopLevelExecutable _executable;

        private EventHandler<CurrentStateChangedEventArgs<IDetailedExecutionState>> _currentDetailedExecutionStateChanged;

        private EventHandler<ExecutionPausedForHighlightExecutionEventArgs> _highlightExecutionStepEvents;

        private IDetailedExecutionState _currentDetailedExecutionState_doNotUse;

        private readonly object _highlightExecutionStepEventsLock = new object();

        private object _currentDetailedExecutionStateLock = new object();
        #endregion Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TextCodeDebugger"/> class.
        /// </summary>
        /// <param name="executable">The executable.</param>
        protected TextCodeDebugger(ITopLevelExecutable executable)
        {
            // Starts invalid, so IsBroken is false and PendingNodes is null until a subclass
            // records a paused position.
            PendingNodePosition = PendingNodePosition.Invalid;

            // Assigned before subscribing because the handler and
            // FormDetailedExecutionStateFromSimpleState both read _executable.
            _executable = executable;
            // Subscribing before reading the initial state means a change arriving in between is
            // not lost; the read below takes the newest state in either case.
            executable.CurrentSimpleExecutionStateChanged += HandleExecutableStateChanged;
            // Keep an internal copy of the detailed state.
            lock (_currentDetailedExecutionStateLock)
            {
                _currentDetailedExecutionState_doNotUse = FormDetailedExecutionStateFromSimpleState(executable.CurrentSimpleExecutionState);
            }
        }
        #endregion Constructor

        #region Disposable Overrides
        /// <summary>
        /// Disposes the managed resources.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            // Unsubscribing stops the executable from calling into a disposed debugger and from
            // keeping it reachable through the handler.
            _executable.CurrentSimpleExecutionStateChanged -= HandleExecutableStateChanged;
        }
        #endregion
        /// <summary>
        /// Gets the LanguageIdentifier value from the text editor plugged into this debugger.
        /// </summary>
        /// <value>The language identifier from the text editor.</value>
        public abstract string LanguageIdentifier { get; }

        public bool IsBroken
        {
            get
            {
                // Broken alone is not enough; a pending position to show must also have been
                // recorded.
                return CurrentDebugState.HasFlag(DebugState.Broken) && !PendingNodePosition.IsInvalid;
            }
        }

        public ITopLevelExecutable Executable
        {
            get { return _executable; }
        }

        protected PendingNodePosition PendingNodePosition { get; set; }

        protected CurrentStateChangedEventArgs<IDetailedExecutionState> LastEmittedDetailedStateChangeEventArgs { get; set; }

        public event EventHandler<ContentExecutionCompleteEventArgs> ContentExecutionComplete;

        public virtual bool CanStepIn(Definition self)
        {
            return false;
        }

        public virtual bool CanStepOver(Definition self)
        {
            return false;
        }

        public virtual bool CanStepOut(Definition self, int levels)
        {
            return false;
        }

        public virtual void PrepareForStepIn(Definition self)
        {
        }

        public virtual void PrepareForStepOver(Definition self)
        {
        }

        public virtual void PrepareForStepOut(Definition self)
        {
        }

        public abstract void StepIn(Definition self);

        public abstract void StepOut(Definition self, int levels);

        public abstract void StepOver(Definition self);

        public abstract IEnumerable<string> GetScopeNames(Definition self);

        /// <summary>
        /// Evaluates the given expression at the given position and reports the result to <paramref name="onComplete"/>.
        /// </summary>
        public abstract void Evaluate(string expression, TextPosition position, ITextCodeElement element, Action<DebugValue> onComplete);

        #region INotifyDebugState Members
        /// <summary>
        /// Occurs when the debugger plugin needs the debugger layer to perform an action that could
        /// impact the execution state on its behalf.
        /// </summary>
        public event EventHandler<AboutToEmitDebugEventEventArgs> AboutToEmitDebugEvent;

        /// <summary>
        /// The Debug State of a debuggable item has changed.
        /// IMPORTANT:  This event should only be raised by the actual source of the state change.
        /// It is up to the adapter to double check to see if it needs to propagate that change up
        /// </summary>
        public event EventHandler<CurrentStateChangedEventArgs<IDetailedExecutionState>> CurrentDetailedExecutionStateChanged
        {
            add
            {
                lock (_currentDetailedExecutionStateLock)
                {
                    if (value != null)
                    {
                        // A new subscriber is called once with the current state before it is
                        // added, so it need not wait for the next change. If an event was already
                        // emitted it gets a copy made by CreateForNewSubscriber; otherwise old and
                        // new state in the args are both the current state. Shown callers emit
                        // changes only while holding this lock, so no change can slip in between
                        // this call and the add.
                        CurrentStateChangedEventArgs<IDetailedExecutionState> toEmit = (LastEmittedDetailedStateChangeEventArgs != null) ?
                                LastEmittedDetailedStateChangeEventArgs.CreateForNewSubscriber() :
                                new CurrentStateChangedEventArgs<IDetailedExecutionState>(_executable.ExecutionTarget, _executable, GetCurrentDetailedExecutionState(), GetCurrentDetailedExecutionState());
                        value.Invoke(this, toEmit);
                    }
                    _currentDetailedExecutionStateChanged += value;
                }
            }
            remove
            {
                lock (_currentDetailedExecutionStateLock)
                {
                    _currentDetailedExecutionStateChanged -= value;
                }
            }
        }

        /// <summary>
        /// A Breakpoint has been hit. This is a DEBUG state that we prepopulate for you because
        /// it is so common
        /// </summary>
        public event EventHandler<BreakpointHitEventArgs> BreakpointHit;

        #endregion INotifyDebugState Members

        #region IHighlightExecutionDebugger Members

        /// <summary>
        /// An execution highlighting event has been hit - ie, we should indicate it.
        /// </summary>
        public event EventHandler<ExecutionPausedForHighlightExecutionEventArgs> ExecutionPausedForHighlightExecution
        {
            add
            {
                lock (_highlightExecutionStepEventsLock)
                {
                    _highlightExecutionStepEvents += value;
                }
            }
            remove
            {
                lock (_highlightExecutionStepEventsLock)
                {
                    _highlightExecutionStepEvents -= value;
                }
            }
        }
        #endregion IHighlightExecutionDebugger Members

        #region IHaveProbeData Members

        /// <summary>
        /// New probe data is available for all Probes since the last event, if any.
        /// </summary>
        public event EventHandler<ProbeHitEventArgs> ProbeDataAvailable;

        #endregion IHaveProbeData Members

        public event EventHandler<EventArgs> Detached;

        protected virtual void OnDetached(EventArgs args)
        {
            // Copied to a local so that an unsubscribe between the null check and the call cannot
            // cause a null call.
            var callback = Detached;
            if (callback != null)
            {
                callback(this, args);
            }
        }


        /// <summary>
        /// Raises <see cref="AboutToEmitDebugEvent"/> and waits until all handlers are done.
        /// </summary>
        /// <param name="aboutToEmitThis">The event that is about to be emitted.</param>
        protected virtual void OnAboutToEmitDebugEvent(EventArgs aboutToEmitThis)
        {
            var callback = AboutToEmitDebugEvent;
            if (callback != null)
            {
                var allHandlersReady = new ManualResetEvent(false);
                var bookkeeper = new SimpleDebuggingPreEventBookkeeper(() =>
                {
                    allHandlersReady.Set();
                });
                var thisHandlerReady = new AboutToEmitDebugEventEventArgs(aboutToEmitThis, bookkeeper);

                // The expected count is raised for this method's own share before any handler runs
                // and released only after all handlers return. This keeps the done action from
                // setting the event while handlers are still being called.
                bookkeeper.IncrementExpectedDoneMessagesCount();
                callback(this, thisHandlerReady);
                bookkeeper.DoneHandlingPreEvent();

                // Blocks this thread until the bookkeeper's done action sets the event. When
                // reached from a state change, this thread still holds the state lock while it
                // waits, so work a handler hands to another thread must not take that lock.
                allHandlersReady.WaitOne();
            }
        }

        /// <summary>
        /// Called when the first text node starts running.
        /// </summary>
        protected virtual void OnFirstTextNodeStartedRunning()
        {
            lock (_currentDetailedExecutionStateLock)
            {
                Log.Assert(421729411, !GetCurrentDetailedExecutionState().IsIdle(), "How are we starting/stopping execution when our host VI is not reserved?");
                DefaultExecutionState toEmit = new DefaultExecutionState(BriefExecutionState.Running, _executable.CurrentSimpleExecutionState.IsRunningTopLevel());
                SetCurrentDetailedExecutionState(toEmit);
            }
        }

        /// <summary>
        /// Called when when the debugger has finished running.
        /// </summary>
        protected virtual void OnLastTextNodeStoppedRunning()
        {
            lock (_currentDetailedExecutionStateLock)
            {
                var currentState = GetCurrentDetailedExecutionState();
                // An idle state is left alone, so a late stop notification cannot move an idle
                // debugger back to running.
                if (!currentState.IsIdle())
                {
                    // Execution is complete. Change the execution state to running since idling is signaled by a change in the simple execution state.
                    DefaultExecutionState toEmit = new DefaultExecutionState(BriefExecutionState.Running, _executable.CurrentSimpleExecutionState.IsRunningTopLevel());
                    SetCurrentDetailedExecutionState(toEmit);
                }
            }
        }

        /// <summary>
        /// Changes the debugger's execution and debug states to the given values. Emits a pause/resume event when
        /// necessary.
        /// </summary>
        protected virtual void ChangeExecutionAndDebugState(BriefExecutionState newExecState, DebugState newDebugState, PositionEventType cause)
        {
            lock (_currentDetailedExecutionStateLock)
            {
                // Leaving the broken state drops the pending position, so IsBroken, PendingNodes
                // and the text range in the emitted args no longer point at old code. While
                // staying broken, the position recorded by the subclass is kept for those args.
                CurrentDebugState = newDebugState;
                CurrentDebugStateCause = cause;
                if (newExecState != BriefExecutionState.Broken)
                {
                    PendingNodePosition = PendingNodePosition.Invalid;
                }
                DefaultExecutionState toEmit = new DefaultExecutionState(newExecState, _executable.CurrentSimpleExecutionState.IsRunningTopLevel());

                // The factory runs before the stored field is replaced, so
                // GetCurrentDetailedExecutionState here still returns the old state. The args also
                // carry the pending text range and the cause.
                SetCurrentDetailedExecutionState(toEmit, s => new TextCodeExecutionPausedOrResumedEventArgs(
                    this.GetCurrentDetailedExecutionState(),
                    s,
                    this.Executable,
                    this.PendingNodePosition.TextRange,
                    cause,
                    this));
            }
        }

        /// <summary>
        /// Called when the debugger hits a breakpoint.
        /// </summary>
        protected virtual void OnBreakpointHit(string idPath)
        {
            // Listeners of AboutToEmitDebugEvent get the same args, and all of them are waited on
            // before BreakpointHit is raised.
            var args = new TextCodeBreakpointHitEventArgs(idPath, PendingNodePosition.TextRange, this);
            OnAboutToEmitDebugEvent(args);
            var breakpointHit = BreakpointHit;
            if (breakpointHit != null)
            {
                breakpointHit(this, args);
            }
        }

        /// <summary>
        /// Called when the debugger pauses after stepping or highlighting.
        /// </summary>
        protected virtual void OnExecutionPausedForHighlightExecution(ExecutionPausedForHighlightExecutionEventArgs e)
        {
            try
            {
                Delegate[] subscribers;
                lock (_highlightExecutionStepEventsLock)
                {
                    // The invocation list is copied under the lock and handlers run outside it. A
                    // subscribe or unsubscribe during dispatch therefore does not affect this
                    // round.
                    subscribers = _highlightExecutionStepEvents != null ? _highlightExecutionStepEvents.GetInvocationList() : new Delegate[0];
                }
                foreach (EventHandler<ExecutionPausedForHighlightExecutionEventArgs> del in subscribers)
                {
                    // One expected done message per subscriber, raised before that subscriber is
                    // called.
                    e.Bookkeeper.IncrementExpectedDoneMessagesCount();
                    del(this, e);
                }
            }
            finally
            {
                // Sends this method's own done message even when a handler throws, so the
                // bookkeeper is not left waiting on it.
                e.Bookkeeper.DoneHandlingExecutionHighlighting();
            }
        }

        /// <summary>
        /// Called when new probe data is available within the debugger.
        /// </summary>
        protected virtual void OnProbeDataAvailable(ProbeHitEventArgs e)
        {
            var probeDataAvailable = ProbeDataAvailable;
            if (probeDataAvailable != null)
            {
                probeDataAvailable(this, e);
            }
        }

        /// <summary>
        /// Gets whether the debugger is paused.
        /// </summary>
        public virtual DebugState CurrentDebugState { get; protected set; }

        /// <summary>
        /// Gets what caused the current debug state.
        /// </summary>
        public virtual PositionEventType CurrentDebugStateCause { get; protected set; }

        public bool IsPaused
        {
            get
            {
                lock (_currentDetailedExecutionStateLock)
                {
                    return GetCurrentDetailedExecutionState().IsRunningButPaused();
                }
            }
        }

        private IDetailedExecutionState GetCurrentDetailedExecutionState()
        {
            Log.Assert(4094866576, Monitor.IsEntered(_currentDetailedExecutionStateLock), "Don't access CurrentDetailedExecutionState without holding the _currentDetailedExecutionStateLock.");
            return _currentDetailedExecutionState_doNotUse;
        }

        private void SetCurrentDetailedExecutionState(
            IDetailedExecutionState newState,
            Func<IDetailedExecutionState, CurrentStateChangedEventArgs<IDetailedExecutionState>> generateArgs = null)
        {
            Log.Assert(3777352570, Monitor.IsEntered(_currentDetailedExecutionStateLock), "Don't access CurrentDetailedExecutionState without holding the _currentDetailedExecutionStateLock.");

            // The default args use the stored field as the old state, because it has not been
            // replaced yet.
            generateArgs = generateArgs ??
                (s => new CurrentStateChangedEventArgs<IDetailedExecutionState>(_executable.ExecutionTarget, _executable, _currentDetailedExecutionState_doNotUse, s));

            var eventArgs = generateArgs(newState);
            // The stored state is taken from the args rather than from newState, so whatever state
            // the factory puts in the args is what gets kept.
            _currentDetailedExecutionState_doNotUse = eventArgs.NewExecutionState;

            // Emit the event if the two states formed are not related.
            if (!EasySimpleExecutionStateEquality.ReportsSameExecutionState(eventArgs.OldExecutionState, _currentDetailedExecutionState_doNotUse))
            {
                // States that report the same execution state are dropped, so a repeated
                // notification from the executable emits nothing.
                OnCurrentDetailedExecutionStateChanged(eventArgs);
            }
        }

        protected virtual void OnCurrentDetailedExecutionStateChanged(CurrentStateChangedEventArgs<IDetailedExecutionState> eventArgsToEmit)
        {
            // Alert the main VI that a VILC is about to pause/resume
            if (eventArgsToEmit.NewExecutionState.IsRunningButPaused() || eventArgsToEmit.OldExecutionState.IsRunningButPaused())
            {
                OnAboutToEmitDebugEvent(eventArgsToEmit);
            }

            var toEmit = _currentDetailedExecutionStateChanged;
            if (toEmit != null)
            {
                // Recorded only when someone is subscribed. It is set before the handlers run, and
                // later subscribers get a copy of it.
                LastEmittedDetailedStateChangeEventArgs = eventArgsToEmit;
                toEmit(this, eventArgsToEmit);
            }
        }

        /// <summary>
        /// Handles the case where the simple execution state changes. We must take this state
        /// change as the currently running state of the executable we are debugging could alter
        /// our state.
        /// </summary>
        private void HandleExecutableStateChanged(object sender, CurrentStateChangedEventArgs<ISimpleExecutionState> e)
        {
            lock (_currentDetailedExecutionStateLock)
            {
                // If the new execution state is idle then we should clear the last event emitted.
                if (e.NewExecutionState.IsIdle())
                {
                    // A subscriber added while idle then receives a state built from the current
                    // one instead of a replay of the last run.
                    LastEmittedDetailedStateChangeEventArgs = null;
                }

                // Emit the changed event to inform subscribers of the new debugger execution state.
                SetCurrentDetailedExecutionState(FormDetailedExecutionStateFromSimpleState(e.NewExecutionState));
            }
        }

        /// <summary>
        /// Creates a new detailed execution state that will include information from the given simple execution state.
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        private IDetailedExecutionState FormDetailedExecutionStateFromSimpleState(ISimpleExecutionState state)
        {
            // Reserved maps to Running and anything else to Idle, so no state formed here is
            // broken or paused.
            return new DefaultExecutionState(state.IsReserved() ? BriefExecutionState.Running : BriefExecutionState.Idle, _executable.CurrentSimpleExecutionState.IsRunningTopLevel());
        }

        public virtual string PendingNodes
        {
            get
            {
                if (PendingNodePosition.IsInvalid)
                {
                    return null;
                }
                return PendingNodePosition.ToString();
            }
        }

        /// <summary>
        /// Gets the immediate caller.
        /// </summary>
        /// <returns></returns>
        public virtual CallStackEditorElement GetImmediateCaller()
        {
            return null;
        }

        public virtual IReadOnlyList<CallStackEditorElement> GetCallStack()
        {
            return null;
        }

        public bool IsExecutionHighlighting
        {
            get;
            private set;
        }

        public virtual bool RetainWireValuesEnabled
        {
            get { return false; }  // No op
        }

        public virtual void PauseWhenPossible()
        {
        }

        public virtual void Resume()
        {
        }

        public virtual String AddProbe(string node)
        {
            return null;
        }

        public virtual string RemoveProbe(string node)
        {
            return null;
        }

        public virtual bool GetLatestProbeValue(string probeId, out object currentValue, out DateTime lastUpdateTime)
        {
            lastUpdateTime = DateTime.MinValue;
            currentValue = null;
            return false;
        }

        public virtual bool GetLatestProbeValue(string probeId, out ProbeData probeData)
        {
            probeData = null;
            return false;
        }

        public virtual void ClearProbeValues(string probeId)
        {
        }

        public virtual void EnableRetainWireValues()
        {
            throw new NotSupportedException();
        }

        public virtual void DisableRetainWireValues()
        {
            throw new NotSupportedException();
        }

        // The debuggable function's asynchronous forms, over the members above.
        public virtual Task EnableRetainWireValuesAsync()
        {
            EnableRetainWireValues();
            return Task.CompletedTask;
        }

        public virtual Task DisableRetainWireValuesAsync()
        {
            DisableRetainWireValues();
            return Task.CompletedTask;
        }

        public virtual Task EnableHighlightExecutionAsync()
        {
            SetExecutionHighlighting(true);
            return Task.CompletedTask;
        }

        public virtual Task DisableHighlightExecutionAsync()
        {
            SetExecutionHighlighting(false);
            return Task.CompletedTask;
        }

        public virtual Task<string> SetBreakpointAsync(string locationIdentifier)
        {
            return Task.FromResult<string>(null);
        }

        /// <summary>
        /// The debug service's name for setting a breakpoint: sets it through <see cref="SetBreakpointAsync"/>.
        /// </summary>
        public Task<string> SetUnconditionalBreakpointAsync(string locationIdentifier) => SetBreakpointAsync(locationIdentifier);

        /// <summary>
        /// Text-code breakpoints carry no conditions: the breakpoint is set through <see cref="SetBreakpointAsync"/> and the
        /// conditions are not evaluated.
        /// </summary>
        public Task<string> SetConditionalBreakpointAsync(string locationIdentifier, IEnumerable<SerializableBreakpointConditionProperty> conditionProperties) =>
            SetBreakpointAsync(locationIdentifier);

        public virtual Task<string> ClearBreakpointAsync(string locationIdentifier)
        {
            return Task.FromResult<string>(null);
        }

        public virtual Task<string> EnableBreakpointAsync(string locationIdentifier)
        {
            return Task.FromResult<string>(null);
        }

        public virtual Task<string> DisableBreakpointAsync(string locationIdentifier)
        {
            return Task.FromResult<string>(null);
        }

        public virtual void SetExecutionHighlighting(bool enabled)
        {
            IsExecutionHighlighting = enabled;
        }

        public void ForceStepOut()
        {

        }

        public virtual void OnAggregatedItemPaused(IAggregatableDebuggable fellowDebugger, ExecutionStateChangeReason reason)
        {
        }

        /// <summary>
        /// Called when a content has finished being executed.
        /// </summary>
        /// <param name="completeFor">Content who's execution is complete.</param>
        protected virtual void OnContentExecutionComplete(Content completeFor)
        {
            var onComplete = ContentExecutionComplete;
            if (onComplete != null)
            {
                var args = new ContentExecutionCompleteEventArgs(completeFor);
                onComplete(this, args);
            }
        }

        /// <summary>
        /// Returns the <see cref="Content"/> that is the center of the currently executing stack.
        /// </summary>
        /// <typeparam name="T">the <see cref="Content"/> type to return.</typeparam>
        /// <param name="self"></param>
        /// <returns>A <see cref="Content"/> who's execution is pending.</returns>
        protected T GetPending<T>(Definition self) where T : Content
        {
            // This method has no meaning while stepping (or executing) so return if we are not reserved.
            if (!_executable.CurrentSimpleExecutionState.IsReserved()) return null;

            // Get the IFunctionExecutionService that supplies us with pending nodes.
            IFunctionExecutionService ex = self.ReferencingEnvoy.QueryService<IFunctionExecutionService>().FirstOrDefault();
            // If we do not have one, we do not have anything to get pending content from.
            if (ex == null) return null;
            // Stays empty if the accessor never runs the callback, and the method then returns
            // null.
            string id = string.Empty;

            // Get the current pending node request string from the debuggables, should only ever be one or none.
            ex.DebuggableFunctionsLockedAccessor(collection => id = collection.Where(d => d.PendingNodes != null).Select(d => d.PendingNodes).FirstOrDefault());
            // If nothing is pending, return null
            if (string.IsNullOrEmpty(id)) return default(T);
            // If pending nodes is already an ID path, we will beak it and search for the fist ID which should be what we are looking for. 
            if (id.Contains('#')) id = id.Split('#')[0];
            Content target;
            // TryGetValue leaves target null for an unknown id, so an unmatched id returns null.
            self.TransactionRecruiter.IdentifierDictionary.TryGetValue(ContentId.Parse(id), out target);
            return target as T;
        }
    }
}
