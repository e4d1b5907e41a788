using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using ErrorReportedEventArgs = NationalInstruments.ExecutionFramework.ErrorReportedEventArgs;
using System.Reflection;
using NationalInstruments.DataValues;
using NationalInstruments.NativeTarget.Runtime.Marshaling;
using Restricted = NationalInstruments.Restricted;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Base for top-level executables whose front panel is loaded from a XAML string and hosted in
    /// a runtime panel. Panel and owner are held weakly, so a panel no one references can be
    /// collected and is rebuilt on the next request.
    /// </summary>
    [DebuggerDisplay("NativeExecutable: CompileName={CompiledName}")]
    public abstract class NativeTopLevelPanelExecutable : NativeExecutable, ITopLevelPanelExecutable
    {
        private string _panel;

        // This flag determines whether this front panel should be deleted when its associated window is closed 
        // (when a dialog is opened for editing).
        // Set only from the UI thread via SetShouldBePurgedWhenWindowClosed to avoid races, but may be read from any thread.
        private bool _shouldBePurgedWhenWindowClosed; 
        private readonly object _lock = new object();
        private readonly CancellationTokenSource _disposeCancellationTokenSource = new CancellationTokenSource();
        private readonly PlatformDispatcher _uiDispatcher;
        private WeakReference<IRuntimePanel> _activePanel;
        private WeakReference<IRuntimePanelOwner> _runtimePanelOwner;
        /// <summary>
        /// Resolved once on first use. Assembly.Load throws if the assembly cannot be found, and a
        /// missing type yields null, in which case CreatePanel returns the bare XAML visual without
        /// a host wrapper.
        /// </summary>
        private static readonly Lazy<Type> _runtimeHostPanelType = new Lazy<Type>(() =>
        {
            var panelRuntimeAssembly = Assembly.Load("NationalInstruments.PanelRuntime");

            return panelRuntimeAssembly?.GetType("NationalInstruments.PanelRuntime.FrontPanelRuntimeOwner");
        });

        private IDisposable _executionStateUpdateListenerDisposable;
        /// <summary>
        /// Guards the dataspace swap and the listener count together, so a dataspace is never
        /// disposed while a listener is being attached to it.
        /// </summary>
        private readonly object _frontPanelUpdateStatusLock = new object();
        private bool _startRunInProgress;
        private NativeDataspace _abstractDataspace;
        /// <summary>
        /// Number of outstanding AddExecutionStateUpdateListener calls. Only the 0 to 1 transition
        /// keeps a data-availability handle, and only the return to 0 releases it.
        /// </summary>
        private int _numberOfExecutionStateUpdatesListener;

        protected NativeTopLevelPanelExecutable(CompilableDefinitionName editTimeName, string runtimeName, INativeRuntimeExecutionTarget target, PlatformDispatcher uiDispatcher, NativeDataspace abstractDataspace, string panel)
          : base(editTimeName, runtimeName, target, uiDispatcher)
        {
            // The dispatcher is also checked in CheckObjectInvariants; every panel and
            // dataspace-ready update is posted through it.
            Verifier.VerifyArgumentIsNotNull(uiDispatcher, "uiDispatcher");

            AbstractDataspace = abstractDataspace;
            
            IsWaitingForStateTransition = false;
            _panel = panel;
            _uiDispatcher = uiDispatcher;
        }

        /// <summary>
        /// Copy constructor. It takes the panel, purge flag, dispatcher and transition flag from
        /// the source, but uses the given dataspace rather than the source's.
        /// </summary>
        protected NativeTopLevelPanelExecutable(NativeTopLevelPanelExecutable abstractExecutableFunction, NativeDataspace abstractDataspace)
              : base(abstractExecutableFunction)
        {
            AbstractDataspace = abstractDataspace;
            IsWaitingForStateTransition = abstractExecutableFunction.IsWaitingForStateTransition;
            _panel = abstractExecutableFunction._panel;
            _shouldBePurgedWhenWindowClosed = abstractExecutableFunction._shouldBePurgedWhenWindowClosed;
            _uiDispatcher = abstractExecutableFunction._uiDispatcher;
        }

        public abstract Task<ICluster> OccurEventAsync(uint instanceId, uint eventTypeId, object eventData, string runtimeDataType, bool mustCompletedBeforeAbort);

        public ICompositionHost Host
        {
            get
            {
                return ((IRuntimeExecutionTarget)NativeRuntimeExecutionTarget).Host;
            }
        }

        /// <summary>
        /// Returns true if an operation that is expected to result in a state transition (Run or Abort, typically)
        /// is currently underway.  Used to avoid a race condition where either the panel stops updating too early or
        /// graph components don't see the new graphs until the next update.
        /// </summary>
        public bool IsWaitingForStateTransition { get; private set; }

        public NativeLVContext LVContext
        {
            get
            {
                return NativeRuntimeExecutionTarget.LVContext;
            }
        }

        public NativeMarshal Marshaler
        {
            get
            {
                return NativeRuntimeExecutionTarget.Marshaler;
            }
        }

        internal  bool ShouldBePurgedWhenWindowClosed
        {
            get { return _shouldBePurgedWhenWindowClosed; }
        }

        protected override void DisposeCore()
        {
            // The state change below fires events and touches the dataspace, so it has to run
            // before the dataspace is disposed.
            CheckObjectInvariants();

            // Transition to idle to avoid leaking marshaled types.
            SetCurrentState(DefaultExecutionState.Idle);

            // Cancel and dispose the cancellation token.
            _disposeCancellationTokenSource.Cancel();
            // Cancelling first makes any pending ExecutionMonitor task in BeginRunAsync or
            // AbortAsync end as cancelled instead of waiting forever.
            _disposeCancellationTokenSource.Dispose();

            if (AbstractDataspace != null)
            {
                AbstractDataspace.Dispose();
            }
            base.DisposeCore();
        }

        public override bool IsInitialized
        {
            get
            {
                // An executable built without a dataspace stays uninitialized until Initialize
                // supplies one.
                return AbstractDataspace != null && base.IsInitialized;
            }
        }

        /// <summary>
        /// A method call to set the flag that indicates whether this front panel should be deleted when its associated window is closed 
        /// (when a dialog is opened for editing).
        /// </summary>
        public void SetShouldBePurgedWhenWindowClosed()
        {
            ThrowIfDisposed();
            // Written only by the UI thread, so readers on other threads see either false or true
            // and no lock is needed.
            _shouldBePurgedWhenWindowClosed = true; // should be called right after creating the panel
        }

        /// <summary>
        /// This event is raised directly by the specific managed per vi executable instance
        /// and not by the base class (which implements ITopLevelExecutable and raises the value
        /// of abstract type DefaultExecutionState).
        /// </summary>
        public event EventHandler<DetailedExecutionStateChangedEventArgs> ExecutionStateChangedFromExecutable;

        /// <summary>
        /// Order matters: the changing handlers adjust the dataspace and the run flag before base
        /// raises the generic event, and the changed handlers run after all listeners have seen the
        /// new state.
        /// </summary>
        protected override void OnExecutionStateChanged(DefaultExecutionState oldState, DefaultExecutionState newState, ExecutionStateChangeReason reason)
        {
            HandleStateChanging(oldState, newState);

            base.OnExecutionStateChanged(oldState, newState, reason);

            var args = new DetailedExecutionStateChangedEventArgs(ExecutionTarget, this, oldState, newState, reason);

            // Report the state changed event from the executable - the event raised as part of the base the common ITopLevelExecutable implementation
            // is of type DefaultExecutionState (the abstract type chosen by this specific class) and are not fired for the "Reserved" state, which is
            // only known to a managed per vi top level executable implementation

            ExecutionStateChangedFromExecutable?.Invoke(this, args);
            
            HandleStateChanged(oldState, newState);
        }

        private void OnExecutionStopped()
        {
            ExecutionStopped?.Invoke(this, new ExecutionStoppedEventArgs(this));
        }

        /// <summary>
        /// Must run on the UI thread because it loads XAML and walks the visual tree. Callers reach
        /// it through FindOrCreatePanel's dispatcher call.
        /// </summary>
        private PlatformVisual CreatePanel(IRuntimePanelOwner owner)
        {
            ThrowIfDisposed();

            lock (_lock)
            {
                //If the frontPanel visual content is not detached from its parent, reuse the same exported value
                var activePanel = ActivePanel;
                if (activePanel != null)
                {
                    var frameworkElement = (FrameworkElement)activePanel;
                    // A panel with no visual parent is not shown anywhere, so the same instance
                    // can be handed out again without building a new one.
                    if (VisualTreeHelper.GetParent(frameworkElement) == null)
                    {
                        return (PlatformVisual)frameworkElement;
                    }
                }
                // The dataspace is prepared before the XAML is loaded so that bindings created
                // during load find their data.
                AbstractDataspace.PrepareForPanel();
                _runtimePanelOwner = new WeakReference<IRuntimePanelOwner>(owner);

                var panelVisual = (PlatformVisual)(DependencyObject)ExecutionHelper.XamlLoad(_panel);
                if (_runtimeHostPanelType.Value is var hostPanelType && hostPanelType != null)
                {
                    var panel = (IRuntimePanel)Activator.CreateInstance(hostPanelType);
                    panel.AddContent(panelVisual, this);

                    foreach (var initializeRuntimePanel in Host.GetSharedExportedValues<IInitializeRuntimePanel>())
                    {
                        initializeRuntimePanel.InitializePanel(panel);
                    }

                    // Only the host wrapper is remembered. Without a host type ActivePanel stays
                    // null and every call builds a fresh visual.
                    ActivePanel = panel;
                    return (PlatformVisual)(FrameworkElement)panel;
                }
                return panelVisual;
            }
        }

        /// <summary>
        /// Returns false only when a different, still-live owner refuses to give the panel up. A
        /// null new owner, no owner, a collected owner or the same owner all pass.
        /// </summary>
        private bool TryToReleasePanelOwnershipIfNeeded(IRuntimePanelOwner newOwner)
        {
            if (newOwner != null && 
                _runtimePanelOwner != null 
                && _runtimePanelOwner.TryGetTarget(out var currentOwner) 
                && currentOwner != newOwner)
            {
                if (!currentOwner.CanReleaseRuntimePanel)
                {
                    return false;
                }

                currentOwner.ReleaseRuntimePanel(newOwner);
            }

            return true;
        }

        /// <summary>
        /// Throws RuntimePanelOwnerException when the current owner cannot release the panel. Check
        /// CanTakeOwnershipOfPanel beforehand to avoid this.
        /// </summary>
        public IRuntimePanel FindOrCreatePanel(IRuntimePanelOwner owner)
        {
            bool result;
            IRuntimePanel panel = ActivePanel;
            if (panel == null)
            {
                result = true;
                // Existence is re-checked inside the lock on the UI thread, so two concurrent
                // callers still end up with a single panel.
                _uiDispatcher.InvokeIfNecessary(PlatformDispatcher.AsyncOperationAlwaysValid, () =>
                {
                    lock (_lock)
                    {
                        result = TryToReleasePanelOwnershipIfNeeded(owner);

                        panel = ActivePanel;
                        if (panel == null)
                        {
                            CreatePanel(owner);
                            // Read back from ActivePanel rather than from CreatePanel's return
                            // value, which can be the bare visual. Without a host type this stays
                            // null.
                            panel = ActivePanel;
                        }
                    }
                }, nameof(FindOrCreatePanel));

                if (!result)
                {
                    throw new RuntimePanelOwnerException(
                        "Can't transfer ownership of the panel if the current owner can't release the panel. Need to check CanTakeOwnershipOfPanel first.");
                }
            }
            else if (owner != null)
            {
                lock (_lock)
                {
                    if (!TryToReleasePanelOwnershipIfNeeded(owner))
                    {
                        throw new RuntimePanelOwnerException(
                            "Can't transfer ownership of the panel if the current owner can't release the panel. Need to check CanTakeOwnershipOfPanel first.");
                    }
                    // The creation path records the owner inside CreatePanel; this path sets it
                    // here for an existing panel.
                    _runtimePanelOwner = new WeakReference<IRuntimePanelOwner>(owner);
                }
            }

            return panel;
        }

        public virtual IEnumerable<IRuntimePanel> FindCallerPanels()
        {
            return Enumerable.Empty<IRuntimePanel>();
        }

        public bool CanTakeOwnershipOfPanel
        {
            get
            {
                return _runtimePanelOwner == null 
                    || !_runtimePanelOwner.TryGetTarget(out var currentOwner) 
                    || currentOwner.CanReleaseRuntimePanel;
            }
        }

        public event EventHandler<PanelOwnershipChangedEventArgs> PanelOwnershipChanged;

        /// <summary>
        /// An active panel represents the actual native panel of this function.
        /// </summary>
        public IRuntimePanel ActivePanel
        {
            get
            {
                IRuntimePanel activePanel = null;
                lock (_lock)
                {
                    // Null when no panel was ever set or the panel has been collected.
                    _activePanel?.TryGetTarget(out activePanel);
                }
                return activePanel;
            }

            set
            {
                lock (_lock)
                {
                    _activePanel = new WeakReference<IRuntimePanel>(value);
                }
            }
        }

        public void DataspacePropertyChanged(string name, object oldValue, object newValue)
        {
            var panel = ActivePanel;
            panel?.DataspacePropertyChanged(name, oldValue, newValue);
        }

        public bool BeginUpdateDataspaceProperty(string name)
        {
            var panel = ActivePanel as IRuntimePanel2;
            // Only panels that implement IRuntimePanel2 can take part. For all others the call
            // returns false.
            return panel != null && panel.BeginUpdateDataspaceProperty(name);
        }

        /// <summary>
        /// Occurs when the top-level method has entered the IdleButNotClean state, either by being run to completion
        /// or by being aborted.
        /// </summary>
        public event EventHandler<ExecutionStoppedEventArgs> ExecutionStopped;

        /// <summary>
        /// Aborts the execution of the VI; ok to call even if not running.
        /// </summary>
        public async Task AbortAsync()
        {
            ThrowIfDisposed();

            // Between BeginRunAsync and the target's acknowledgement, CurrentState is not yet
            // running, so the start-in-progress flag has to count too.
            if (!IsRunInProgressAsTopLevel && !CurrentState.IsRunning())
            {
                // We check for IsRunInProgressAsTopLevel because the target may not have acknowledged the invocation yet.
                throw new ExecutionException("The VI is not running.  The current state is " + CurrentState);
            }

            // IsWaitingForStateTransition stays true for the whole abort and is cleared even if
            // the abort throws.
            using (BeginWaitingForStateTransition())
            {
                var compiledName = CompiledName;
                Restricted.NativeTarget.Runtime.EventTracing.NativeTargetRuntimeEventSource.Log.AbortStart(compiledName);
                try
                {
                    await AbortCoreAsync(_disposeCancellationTokenSource.Token);
                }
                finally
                {
                    // Emitted in finally so every AbortStart trace is paired with a stop,
                    // including on failure or cancellation.
                    Restricted.NativeTarget.Runtime.EventTracing.NativeTargetRuntimeEventSource.Log.AbortStop(compiledName);
                }
            }
        }

        /// <summary>
        /// Aborts the VI even if it is in a modal state.
        /// </summary>
        protected abstract Task AbortCoreAsync(CancellationToken token);

        /// <summary>
        /// This enbles the runtime to check whether we are in a run in progress
        /// state before the VI reports that is in a running state. native codegen
        /// reports a running state only after the compilation has happened.
        /// </summary>
        public bool IsRunInProgressAsTopLevel
        {
            get
            {
                // True from BeginRunAsync until HandleStateChanging sees a non-running state.
                return CurrentSimpleExecutionState.IsRunningTopLevel() || _startRunInProgress;
            }
        }

        protected abstract ExecutionState ExecutionState { get; }

        protected bool IsBroken()
        {
            return ExecutionState == ExecutionState.viBad;
        }

        public virtual async Task BeginRunAsync()
        {
            ThrowIfDisposed();

            if (IsRunInProgressAsTopLevel)
            {
                throw new ExecutionException("The VI is already running.");
            }

            // Set before the broken check, so a broken program leaves this true until some later
            // state change to a non-running state clears it.
            _startRunInProgress = true;
            if (IsBroken())
            {
                throw new ExecutionException("VI status is bad: " + CompiledName);
            }

            using (BeginWaitingForStateTransition())
            {
                // The monitor subscribes before DoBeginRun, so a state change raised synchronously
                // by the run is not missed. The task completes on the first top-level running
                // state, ends as failed on an error report, and ends as cancelled on dispose.
                using (var executableRunningMonitor = new ExecutionMonitor(this, e => e.NewExecutionState.IsRunningTopLevel(), _disposeCancellationTokenSource.Token))
                {
                    DoBeginRun();
                    await executableRunningMonitor.Task;
                }
            }
        }

        protected abstract void DoBeginRun();

        /// <summary>
        /// The flag is a single bool rather than a count, so overlapping Run and Abort calls clear
        /// it when the first one finishes.
        /// </summary>
        private IDisposable BeginWaitingForStateTransition()
        {
            IsWaitingForStateTransition = true;
            return new DisposeAction(() => IsWaitingForStateTransition = false);
        }

        private NativeDataspace AbstractDataspace
        {
            get
            {
                return _abstractDataspace;
            }
            // Assigning a new dataspace always disposes the previous one, including when null is
            // assigned.
            set
            {
                // This is also a lock to avoid races when setting disposing this dataspace
                lock (_frontPanelUpdateStatusLock)
                {
                    if (_abstractDataspace != null)
                    {
                        _abstractDataspace.Dispose();
                    }
                    _abstractDataspace = value;
                }
            }
        }

        public IDataspace Dataspace
        {
            private set
            {
                AbstractDataspace = (NativeDataspace)value;
            }

            get
            {
                return AbstractDataspace;
            }
        }

        protected internal override void SetCurrentState(DefaultExecutionState newState, ExecutionStateChangeReason reason = ExecutionStateChangeReason.NotSpecified)
        {
            ThrowIfDisposed();
            var oldState = CurrentState;

            // Computed before the base call changes CurrentState, because the check depends on the
            // state being left.
            var executableIsReservedAndWasRunning = IsReservedAfterBeingRunTopLevel(newState);
            base.SetCurrentState(newState, reason);

            // Fires on entering Idle, or on going from top-level running to
            // reserved-but-not-running. Repeating the same state never fires.
            if (!Equals(oldState, newState) && (newState.IsIdle() || executableIsReservedAndWasRunning))
            {
                OnExecutionStopped();

                // Dropping the reference makes the next FindOrCreatePanel build a fresh panel for
                // the next run.
                if (ActivePanel != null && !ActivePanel.CanBeReusedInDifferentExecutions)
                {
                    ActivePanel = null;
                }
            }
        }

        private bool IsReservedAfterBeingRunTopLevel(DefaultExecutionState newState)
        {
            return CurrentState.IsRunningTopLevel() && newState.IsReservedButNotRunning();
        }

        internal void SyncExecutionState(VIReference viReference)
        {
            SetCurrentState(ExecutionStateExtensions.ToDefaultExecutionState(NativeRuntimeExecutionLibrary.Instance.GetExecutionState(viReference)));
        }

        private void HandleStateChanging(DefaultExecutionState oldState, DefaultExecutionState newState)
        {
            // Rejected before base records the state, so no listener ever sees this transition.
            if (oldState.IsIdle() && newState.IsRunningButPaused())
            {
                throw new ExecutionException("Unexpected error:  we should not be transitioning directly from Idle to RunningButPaused");
            }

            if (oldState.IsReserved() != newState.IsReserved())
            {
                if (newState.IsReserved())
                {
                    HandleStateChangingToReserved(oldState, newState);
                }
                else
                {
                    HandleStateChangingToUnreserved(oldState, newState);
                }
            }

            if (!newState.IsRunning())
            {
                // Any state change to a non-running state ends the start window, including a
                // failed start.
                _startRunInProgress = false;
            }
        }

        private void HandleStateChanged(DefaultExecutionState oldState, DefaultExecutionState newState)
        {
            if (oldState.IsReserved() != newState.IsReserved())
            {
                if (newState.IsReserved())
                {
                    HandleStateChangedToReserved(oldState, newState);
                }
                else
                {
                    // Leaving reserved is reported to the dataspace here, after listeners have
                    // seen the event. Entering reserved adds the deferred ready flag on top.
                    AbstractDataspace.HandleStateChanged(oldState, newState);
                }
            }
        }

        /// <summary>
        /// This method is to be called when a second internally-triggered copy of this executable is starting.
        /// It enables the local copy of the original top-level method data to get updated when needed by the debug execution engine.
        /// </summary>
        /// <remarks>Does nothing if called when this executable is not about to be run twice.</remarks>
        public void AddExecutionStateUpdateListener()
        {
            ThrowIfDisposed();
            if (IsDetached)
            {
                return;
            }

            // Obtained outside the lock, then either kept as the single shared handle or disposed
            // at once if another listener already holds one.
            IDisposable newExecutionStateUpdateListenerDisposable =
                AbstractDataspace?.EnsureDataAvailability();
            bool wasOurFirstListener = false;
            lock (_frontPanelUpdateStatusLock)
            {
                bool currentlyNoOneCaresAboutExecutionUpdates = !DoesAnyoneCareAboutExecutionUpdates();
                _numberOfExecutionStateUpdatesListener++;

                // The null check covers the case where Initialize has already stored a handle.
                if (currentlyNoOneCaresAboutExecutionUpdates && _executionStateUpdateListenerDisposable == null)
                {
                    _executionStateUpdateListenerDisposable = newExecutionStateUpdateListenerDisposable;
                    wasOurFirstListener = true;
                }
            }

            if (!wasOurFirstListener)
            {
                // Balances the EnsureDataAvailability call above when it is not kept.
                newExecutionStateUpdateListenerDisposable?.Dispose();
            }
        }

        /// <summary>
        /// This method is to be called when a second internally-triggered copy of this executable has ended.
        /// </summary>
        /// <remarks>Does nothing if called when this executable is not about to be run twice.</remarks>
        public void RemoveExecutionStateUpdateListener()
        {
            // Unlike Add, this call is tolerated after dispose, so teardown code can remove
            // listeners without throwing.
            if (IsDetached || IsDisposed)
            {
                return;
            }

            IDisposable disposable = null;
            lock (_frontPanelUpdateStatusLock)
            {
                _numberOfExecutionStateUpdatesListener--;
                // The count is left negative, so a later Add only brings it back toward zero and
                // does not re-attach the handle until it goes above zero.
                if (_numberOfExecutionStateUpdatesListener < 0)
                {
                    Log.ReportErrorInternal(1231781004, "Warning:  There are more requests for removing execution state update listeners than requests for adding them.");
                }

                if (DoesAnyoneCareAboutExecutionUpdates())
                {
                    return;
                }

                disposable = _executionStateUpdateListenerDisposable;
                _executionStateUpdateListenerDisposable = null;
            }

            disposable?.Dispose();
        }

        private bool DoesAnyoneCareAboutExecutionUpdates()
        {
            // The lock is re-entrant, so callers that already hold it may call this.
            lock (_frontPanelUpdateStatusLock)
            {     
                // A listener is a data listener for anything not a panel control or something else if execution state changes are detected.
                return _numberOfExecutionStateUpdatesListener > 0;
            }
        }

        public bool AreExecutionStateUpdatesEnabled()
        {
            ThrowIfDisposed();
            if (AbstractDataspace == null)
            {
                return false;
            }
            return AbstractDataspace.AreFrontPanelUpdatesEnabled();
        }

        public IEnumerable<CallStackEntry> GetClonePath(QualifiedName targetName)
        {
            ThrowIfDisposed();
            return DoGetClonePath();
        }

        protected abstract IEnumerable<CallStackEntry> DoGetClonePath();

        private void HandleStateChangingToReserved(DefaultExecutionState oldState, DefaultExecutionState newState)
        {
            // We can find out that we are reserved when we about to start run 
            // or after we call Reinitialize (from the debug engine, for instance)
            // so we need to reset the ReadyToFireDataspaceChanged to false on whatever scenario
            // otherwise we will potentially get the old data dataspace grabbed on the next data fetch call back
            ExecutableFunctionHacks.ActiveExecutable = this;
            AbstractDataspace.HandleStateChanging(oldState, newState);
            // Cleared synchronously, and set back to true only on the UI thread once the reserved
            // transition completes.
            AbstractDataspace.ReadyToFireDataspaceChangedEvents = false;
        }

        private void HandleStateChangedToReserved(DefaultExecutionState oldState, DefaultExecutionState newState)
        {
            // This should happen just before running the vi, after updating the panel and executable state with RunTop or RunInternal or even just Reserve.
            // We save the current dataspace (related to the current panel data and RT exports) on the local copy, so we can keep this data 
            // valid when execution state is still "running_xxx" even after a run is ended.
            AbstractDataspace.HandleStateChanged(oldState, newState);

            // We set this flag after the transition is completed
            var abstractDataspace = AbstractDataspace;
            // IsValid lets the dispatcher skip the action once this executable is no longer valid.
            // The catch covers the dispose that races with it.
            _uiDispatcher.BeginInvoke(AsyncTaskPriority.High, IsValid, () =>
            {
                try
                {
                    abstractDataspace.ReadyToFireDataspaceChangedEvents = true;
                }
                catch (ObjectDisposedException)
                {
                    //Race can happen and the ui dispatcher can release the action posted before the executable disposes
                }
            }, nameof(HandleStateChangedToReserved));
        }

        private void HandleStateChangingToUnreserved(DefaultExecutionState oldState, DefaultExecutionState newState)
        {
            // Cleared only if it still points here, so a newer active executable is not unset.
            if (ExecutableFunctionHacks.ActiveExecutable == this)
            {
                ExecutableFunctionHacks.ActiveExecutable = null;
            }

            bool hasDataListeners = false;
            if (AbstractDataspace != null)
            {
                // Tell the dataspace about the  state change before telling clients of top-level value changes
                AbstractDataspace.HandleStateChanging(oldState, newState);
                hasDataListeners = AbstractDataspace.HasDataListeners;
                AbstractDataspace.ReadyToFireDataspaceChangedEvents = true;
            }

            bool somebodyCaresAboutFrontPanelUpdates = false;
            lock (_frontPanelUpdateStatusLock)
            {
                somebodyCaresAboutFrontPanelUpdates |= DoesAnyoneCareAboutExecutionUpdates();
                somebodyCaresAboutFrontPanelUpdates |= hasDataListeners;
            }

            if (somebodyCaresAboutFrontPanelUpdates)
            {
                // The refresh is posted only when there are listeners. Copy-on-write is allowed
                // during the update so values handed to listeners are not changed underneath them.
                _uiDispatcher.BeginInvoke(IsValid, () =>
               {
                   using (NativeDataWrapperHelper.AllowCopyOnWrite())
                   {
                       ((IPeriodicUpdateListener)Dataspace).Update(PeriodicUpdateCondition.StateChanged);
                   }
               },
               nameof(HandleStateChangingToUnreserved));
            }
        }

        public void Initialize(IDataspace dataspace, string panel)
        {
            ThrowIfDisposed();
            if (IsInitialized)
            {
                // Re-initializing with identical arguments is only logged, while different
                // arguments throw. In both cases the existing state is kept.
                if (dataspace == AbstractDataspace && panel == _panel)
                {
                    Log.ReportErrorInternal(947968915, "NativeExecutable {0} is already initialized, why are we re-initializing it with the same arguments again?", CompiledName);
                }
                else
                {
                    throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "Trying to re-initialize NativeExecutable {0} with different dataspace or panel arguments.",
                            CompiledName));
                }

                return;
            }

            AbstractDataspace = dataspace as NativeDataspace;

            // Listeners added before initialization had no dataspace, so the data-availability
            // handle they need is attached here.
            if (AbstractDataspace != null && DoesAnyoneCareAboutExecutionUpdates())
            {
                if (_executionStateUpdateListenerDisposable == null)
                {
                    _executionStateUpdateListenerDisposable = AbstractDataspace.EnsureDataAvailability();
                }
            }
            _panel = panel;
        }

        protected override void CheckObjectInvariants()
        {
            Verifier.VerifyValueIsNotNull(_uiDispatcher, nameof(_uiDispatcher));
            Verifier.VerifyValueIsNotNull(_frontPanelUpdateStatusLock, nameof(_frontPanelUpdateStatusLock));
            if (IsInitialized)
            {
                Verifier.VerifyValueIsNotNull(Dataspace, nameof(Dataspace));
                Verifier.VerifyValueIsOfType<NativeDataspace>(Dataspace, nameof(Dataspace));
                Verifier.VerifyValueIsNotNull(AbstractDataspace, nameof(AbstractDataspace));
                Verifier.VerifyValueIsNotNull(_panel, nameof(_panel));
            }
        }

        public void OnPanelOwnershipChanged(IRuntimePanelOwner oldOwner, IRuntimePanelOwner newOwner)
        {
            // A panel with no visual parent has no live owner, so the reference is dropped and
            // CanTakeOwnershipOfPanel becomes true.
            if (ActivePanel != null && VisualTreeWalker.GetParent((FrameworkElement)ActivePanel) == null)
            {
                _runtimePanelOwner = null;
            }

            PanelOwnershipChanged?.Invoke(this, new PanelOwnershipChangedEventArgs(oldOwner, newOwner));
        }

        /// <summary>
        /// This method is called when a code generation type can be used to drive the panel of this executable.
        /// </summary>
        public virtual void OnPanelShown()
        {
           
        }

        /// <summary>
        ///  This method is called when the code generation type that is driving the panel of this executable is closed.
        /// </summary>
        public virtual void OnPanelClosed()
        {
           
        }

        /// <summary>
        /// Class to monitor the execution state of a executable. This assumes that 1) 
        /// the monitored executable is running, so isTaskCompletePredicate isn't true when the class is constructed, 
        /// and 2) the monitored will run and invoke isTaskCompletePredicate both before the class is disposed and before
        /// the cancellation token is set.
        /// </summary>
        protected class ExecutionMonitor : Disposable
        {
            private readonly NativeTopLevelPanelExecutable _monitoredExecutable;
            private readonly Func<CurrentStateChangedEventArgs<ISimpleExecutionState>, bool> _isTaskCompletePredicate;
            private readonly TaskCompletionSource<bool> _taskCompletionSource;
            private readonly CancellationTokenRegistration _cancellationTokenRegistration;

            public ExecutionMonitor(NativeTopLevelPanelExecutable monitoredExecutable, Func<CurrentStateChangedEventArgs<ISimpleExecutionState>, bool> isTaskCompletePredicate, CancellationToken cancellationToken)
            {
                _monitoredExecutable = monitoredExecutable;
                _isTaskCompletePredicate = isTaskCompletePredicate;
                _taskCompletionSource = new TaskCompletionSource<bool>();

                monitoredExecutable.CurrentSimpleExecutionStateChanged += OnMonitoredExecutableStateChanged;
                monitoredExecutable.ErrorReported += OnMonitoredExecutableErrorReported;
                // If the token is already cancelled, Register runs Cancel at once and the task
                // starts out cancelled.
                _cancellationTokenRegistration = cancellationToken.Register(Cancel);
            }

            public Task Task { get { return _taskCompletionSource.Task; } }

            protected override void DisposeManagedResources()
            {
                // Unsubscribes so that a finished monitor holds no references from the
                // executable's events.
                _cancellationTokenRegistration.Dispose();
                _monitoredExecutable.ErrorReported -= OnMonitoredExecutableErrorReported;
                _monitoredExecutable.CurrentSimpleExecutionStateChanged -= OnMonitoredExecutableStateChanged;
            }

            private void OnMonitoredExecutableStateChanged(object sender, CurrentStateChangedEventArgs<ISimpleExecutionState> e)
            {
                if (_isTaskCompletePredicate(e))
                {
                    _taskCompletionSource.TrySetResult(true);
                }
            }

            /// <summary>
            /// This event handler is registered to handle the case of two internally-triggered WaitUntilCompleteAsync
            /// in a row. An ErrorReportedEventArgs is raised when the second run is attempted (e). In this case,
            /// we need to set the TaskCompletionSource as an exception rather than complete so that the first RunTop doesn't 
            /// claim to be done when it really isn't.
            /// </summary>
            private void OnMonitoredExecutableErrorReported(object sender, ErrorReportedEventArgs e)
            {
                // Try* calls keep only the first outcome, so later state changes or errors do not
                // overwrite an earlier result.
                this._taskCompletionSource.TrySetException(new ExecutionException(e.Message));
            }

            private void Cancel()
            {
                this._taskCompletionSource.TrySetCanceled();
            }
        }
    }
}
