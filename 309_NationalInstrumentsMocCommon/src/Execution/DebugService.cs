using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Execution
{
    /// <summary>
    /// This service is responsible for attaching breakpoints and probes to the debug engine
    /// before execution begins. It is also responsible for creating singular <see cref="IProbeValueObserver"/>
    /// objects for each probe that can be queried to get values.
    /// </summary>
    public abstract class DebugService : EnvoyService, IModelObserver
    {
        /// <summary>
        /// Holds every breakpoint and probe this service has counted toward the execution service's
        /// request for all clone executables. Each Add that succeeds is matched by exactly one
        /// Unregister call, so the request count stays balanced.
        /// </summary>
        private readonly HashSet<DiagramFlag> _registeredBreakpointsAndProbes = new HashSet<DiagramFlag>();

        /// <summary>
        /// Keyed by clone path: Available when a debuggable for that path is added or after a
        /// reset, NoLongerAvailable once it is removed. A path never seen reads as NeverCreated.
        /// </summary>
        private readonly IDictionary<ClonePath, DebuggableAvailabilityStatus> _clonedDebuggableAvailabilityMap = new Dictionary<ClonePath, DebuggableAvailabilityStatus>();
        /// <summary>
        /// Remembers the clone path each live debuggable was first resolved to, so removal can mark
        /// the same path even if the executable no longer resolves. Entries are dropped when a
        /// debuggable is removed and cleared on reset.
        /// </summary>
        private readonly IDictionary<IDebuggableFunction, ClonePath> _debuggableClonePathMap = new Dictionary<IDebuggableFunction, ClonePath>();

        /// <summary>
        /// Per probe, one observer per (clone path, processor factory) pair; a null factory is its
        /// own key. Guarded by locking the map itself, because observers are read and created from
        /// threads other than the model thread.
        /// </summary>
        private readonly Dictionary<Probe, Dictionary<Tuple<ClonePath, DataManagement.SourceModel.IDataValueProcessorFactory>, ProbeValueObserver>> _probeObserverMap = new
            Dictionary<Probe, Dictionary<Tuple<ClonePath, DataManagement.SourceModel.IDataValueProcessorFactory>, ProbeValueObserver>>();

        private IFunctionExecutionService? _cachedExecutionService;

        #region Abstract Methods

        /// <summary>
        /// Creates a <see cref="ProbeValueObserver"/> for the given <see cref="Probe"/>.
        /// </summary>
        protected abstract ProbeValueObserver CreateProbeValueObserver(Probe probe, ClonePath clonePath, DataManagement.SourceModel.IDataValueProcessorFactory? factory);

        #endregion

        #region IModelObserver

        /// <inheritdoc />
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // Updates for another envoy's settings are logged and ignored, so no other envoy's
            // breakpoints or probes are registered here.
            if (newComponent.GetFirstSelfAndAncestorOfType<UserSetting>()?.Envoy != AssociatedEnvoy)
            {
                Log.ReportErrorInternal("Receiving source model updates that are not for this envoy " + AssociatedEnvoy.Name);
                return;
            }

            // Attach breakpoints and probes to the executables they are attached to.
            switch (newComponent)
            {
                case Breakpoint breakpoint:
                    OnBreakpointAdded(breakpoint);
                    break;
                case Probe probe:
                    OnProbeAdded(probe);
                    break;
                default:
                    // We don't want to touch these components at all.
                    break;
            }
        }

        private void RegisterBreakpointCondition(BreakpointCondition? condition)
        {
            // We add an observer for modification updates to the condition.
            condition?.AddObserver(this);
        }

        private void OnBreakpointAdded(Breakpoint breakpoint)
        {
            RegisterBreakpoint(breakpoint);

            if (breakpoint.Enabled)
            {
                AsyncHelpers.IgnoreAwait(SetBreakpointOnDebuggablesAsync(breakpoint), nameof(OnBreakpointAdded));
            }
        }

        private void OnProbeAdded(Probe probe)
        {
            // See the comment above drbRegisterProbe() in DataOutOfbandUpdater regarding why we need to attach the observers before
            // the probe is setup
            RegisterProbe(probe);

            // In the case that a Probe was added to an existing Breakpoint or WatchExpression component,
            // we should directly attach the Probe instead of waiting for the debugger to connect.
            AddNewProbeToDebuggers(probe);
        }

        /// <inheritdoc />
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // A removed component may already be detached from its setting, so the owner's setting
            // is used as a fallback.
            if ((oldComponent.GetFirstSelfAndAncestorOfType<UserSetting>() ?? owner.GetFirstSelfAndAncestorOfType<UserSetting>())?.Envoy != AssociatedEnvoy)
            {
                Log.ReportErrorInternal("Receiving source model updates that are not for this envoy " + AssociatedEnvoy.Name);
                return;
            }

            switch (oldComponent)
            {
                case Breakpoint breakpoint:
                    OnBreakpointRemoved(breakpoint);
                    break;
                case Probe probe:
                    OnProbeRemoved(probe);
                    break;
                default:
                    // We don't want to touch these components at all.
                    break;
            }
        }

        private void OnBreakpointRemoved(Breakpoint breakpoint)
        {
            // Clearing is skipped when the breakpoint was disabled, since disabling already
            // cleared it from the debuggables.
            if (UnregisterBreakpoint(breakpoint) && breakpoint.Enabled)
            {
                AsyncHelpers.IgnoreAwait(ClearBreakpointFromDebuggablesAsync(breakpoint), nameof(OnBreakpointRemoved));
            }
        }

        private void OnProbeRemoved(Probe probe)
        {
            if (UnregisterProbe(probe))
            {
                ClearRemovedProbeFromDebuggers(probe);
            }
        }

        private void UnregisterBreakpointCondition(BreakpointCondition? condition)
        {
            // Removal from the model will not inform us of update notifications till the next add so we remove the observer.
            condition?.RemoveObserver(this);
        }

        /// <inheritdoc/>
        public virtual bool ModelDetached(Element modelElement) => true;

        /// <inheritdoc />
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            switch (modelElement)
            {
                case Breakpoint breakpoint:
                    if (propertyName == nameof(Breakpoint.Enabled))
                    {
                        HandleBreakpointEnabledChanged(breakpoint);
                    }
                    if (propertyName == nameof(Breakpoint.Condition))
                    {
                        // Moves the observer from the previous condition to the new one, so edits
                        // to a detached condition are no longer received.
                        UnregisterBreakpointCondition(GetOldCondition(transactionItem));
                        RegisterBreakpointCondition(breakpoint.Condition);

                        HandleBreakpointConditionChanged(breakpoint);
                    }
                    break;
                case BreakpointCondition condition:
                    // An edit inside the condition re-sends the whole breakpoint; while it is
                    // disabled nothing is sent.
                    HandleBreakpointConditionChanged(condition.GetFirstAncestorOfType<Breakpoint>());
                    break;
                default:
                    // Some other property changed that we don't care about.
                    break;
            }
        }
        
        private static BreakpointCondition? GetOldCondition(TransactionItem transactionItem)
            => ((TypedPropertyTransactionItem<BreakpointCondition?>)transactionItem).OldValueAsType;

        #endregion

        #region Overrides

        /// <inheritdoc />
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);

            ConnectToBreakpointManager();
            ConnectToProbeManager();

            // May be null when no execution service is found; that case is logged, and no
            // subscription is made.
            _cachedExecutionService = QueryCurrentExecutionService();
            if (_cachedExecutionService != null)
            {
                _cachedExecutionService.DebuggableFunctionsCollectionChanged += HandleDebuggableCollectionChanged;
            }
        }

        private IFunctionExecutionService? QueryCurrentExecutionService()
        {
            IFunctionExecutionService? executionService = AssociatedEnvoy.QueryService<IFunctionExecutionService>().FirstOrDefault();
            if (executionService == null)
            {
                Log.ReportErrorInternal($"Failed to find expected ExecutionService on \"{AssociatedEnvoy.MakeDebugAbsoluteQualifiedName()}\"");
            }
            return executionService;
        }

        /// <inheritdoc />
        protected override void OnDetach(Envoy associatedEnvoy)
        {
            // Every debug operation below relies on the service cached at attach, so detaching
            // without it is not expected.
            Debug.Assert(_cachedExecutionService is not null);
            if (_cachedExecutionService != null)
            {
                _cachedExecutionService.DebuggableFunctionsCollectionChanged -= HandleDebuggableCollectionChanged;
            }

            // Removes everything through the normal paths so observers, debuggables and
            // clone-executable requests are released; anything still registered afterward is
            // logged.
            foreach (var breakpoint in GetBreakpoints())
            {
                OnBreakpointRemoved(breakpoint);
            }

            foreach (var probe in ProbeManager.GetProbesAssociatedWithEnvoy(AssociatedEnvoy))
            {
                OnProbeRemoved(probe);
            }

            if (_registeredBreakpointsAndProbes.Any())
            {
                string bkps = string.Join(",", _registeredBreakpointsAndProbes.OfType<Breakpoint>().Select(bkp => bkp.Identifier));
                if (bkps.Length > 0)
                {
                    Log.ReportErrorInternal("There are still registered breakpoints at DebugService detach: " + bkps);
                }

                string probes = string.Join(",", _registeredBreakpointsAndProbes.OfType<Probe>().Select(probe => probe.Identifier));
                if (probes.Length > 0)
                {
                    Log.ReportErrorInternal("There are still registered probes at DebugService detach: " + probes);
                }
            }

            // Cleared before leaving the managers, because this service must not be reached
            // through the cached service after detach.
            _cachedExecutionService = null;

            DisconnectFromProbeManager();
            DisconnectFromBreakpointManager();

            base.OnDetach(associatedEnvoy);
        }

        #endregion Overrides

        #region Breakpoint Modification

        private void HandleBreakpointConditionChanged(Breakpoint breakpoint)
        {
            if (breakpoint.Enabled)
            {
                AsyncHelpers.IgnoreAwait(SetBreakpointOnDebuggablesAsync(breakpoint), nameof(HandleBreakpointConditionChanged));
            }
        }

        private void HandleBreakpointEnabledChanged(Breakpoint breakpoint)
        {
            if (breakpoint.Enabled)
            {
                AsyncHelpers.IgnoreAwait(SetBreakpointOnDebuggablesAsync(breakpoint), nameof(HandleBreakpointEnabledChanged));
            }
            else
            {
                AsyncHelpers.IgnoreAwait(ClearBreakpointFromDebuggablesAsync(breakpoint), nameof(HandleBreakpointEnabledChanged));
            }
        }

        private Task SetBreakpointOnDebuggablesAsync(Breakpoint breakpoint)
        {
            return ParallelForEachDebuggableAsync(debuggable => SetBreakpointAsync(debuggable, breakpoint));
        }

        private Task ClearBreakpointFromDebuggablesAsync(Breakpoint breakpoint)
        {
            return ParallelForEachDebuggableAsync(debuggable => debuggable.ClearBreakpointAsync(breakpoint.Identifier));
        }

        /// <summary>
        /// Executes the given async <paramref name="debuggableAction"/> on every <see cref="IDebuggableFunction"/>'s in the <see cref="IFunctionExecutionService.DebuggableFunctions"/>
        /// </summary>
        private Task ParallelForEachDebuggableAsync(Func<IDebuggableFunction, Task> debuggableAction)
        {
            // Copies the collection under the execution service's lock and then runs the async
            // actions outside it, so no lock is held across awaits.
            List<IDebuggableFunction>? debuggableFunctionsCopy = null;
            Debug.Assert(_cachedExecutionService is not null);
            _cachedExecutionService.DebuggableFunctionsLockedAccessor(debuggableFunctions =>
            {
                debuggableFunctionsCopy = debuggableFunctions.ToList();
            });

            return ParallelForEachDebuggableAsync(debuggableFunctionsCopy!, debuggableAction);
        }

        /// <summary>
        /// Starts every action before awaiting, so debuggables are handled at once rather than one
        /// after another. Only ObjectDisposedException is swallowed; other faults reach the
        /// awaiting caller.
        /// </summary>
        private async Task ParallelForEachDebuggableAsync(IEnumerable<IDebuggableFunction> debuggableFunctions, Func<IDebuggableFunction, Task> debuggableAction)
        {
            try
            {
                var debuggableActionTasks = new List<Task>();
                foreach (IDebuggableFunction debuggable in debuggableFunctions)
                {
                    debuggableActionTasks.Add(debuggableAction(debuggable));
                }

                await Task.WhenAll(debuggableActionTasks);
            }
            catch (ObjectDisposedException)
            {
                // Breakpoints or probes are set or cleared from within the root run loop, sometimes while the execution service wrapping is disposed.
                // In this case, the debuggable will already be set or cleared when the new instance was made, so it is safe to ignore the exceptions.
            }
        }

        /// <summary>
        /// Executes the given action on every <see cref="IDebuggableFunction"/>'s in the <see cref="IFunctionExecutionService.DebuggableFunctions"/>
        /// </summary>
        private void ForEachDebuggable(Action<IDebuggableFunction> debuggableAction)
        {
            Debug.Assert(_cachedExecutionService is not null);

            _cachedExecutionService.DebuggableFunctionsLockedAccessor(debuggableFunctions =>
            {
                ForEachDebuggable(debuggableFunctions, debuggableAction);
            });
        }

        private void ForEachDebuggable(IEnumerable<IDebuggableFunction> debuggableFunctions, Action<IDebuggableFunction> debuggableAction)
        {
            foreach (IDebuggableFunction debuggable in debuggableFunctions)
            {
                debuggableAction(debuggable);
            }
        }
        
        private void HandleDebuggableCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            if(e.Action == NotifyCollectionChangedAction.Add)
            {
                AsyncHelpers.IgnoreAwait(HandleDebuggableAddedAsync(e.NewItems!.Cast<IDebuggableFunction>()), nameof(HandleDebuggableCollectionChanged));
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                HandleDebuggableRemoved(e.OldItems!.Cast<IDebuggableFunction>());
            }
            else if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                HandleDebuggableReset();
            }
        }

        private Task HandleDebuggableAddedAsync(IEnumerable<IDebuggableFunction> addedDebuggableFunctions)
        {
            // For each new debuggable, probes are added and its status is set to Available
            // synchronously; only setting breakpoints is asynchronous.
            return ParallelForEachDebuggableAsync(addedDebuggableFunctions, newDebuggable =>
            {
                AddProbesToNewDebuggable(newDebuggable);
                UpdateDebuggableAvailabilityStatus(newDebuggable, DebuggableAvailabilityStatus.Available);

                return SetBreakpointsForNewDebuggableAsync(newDebuggable);
            });
        }

        private void HandleDebuggableRemoved(IEnumerable<IDebuggableFunction> removedDebuggableFunctions)
        {
            ForEachDebuggable(removedDebuggableFunctions, debuggable =>
            {
                UpdateDebuggableAvailabilityStatus(debuggable, DebuggableAvailabilityStatus.NoLongerAvailable);
            });
        }

        /// <summary>
        /// Reset brings no item lists, so both maps are cleared and rebuilt from the debuggables
        /// now held by the execution service, each marked Available.
        /// </summary>
        private void HandleDebuggableReset()
        {
            _clonedDebuggableAvailabilityMap.Clear();
            _debuggableClonePathMap.Clear();
            ForEachDebuggable(debuggable =>
            {
                UpdateDebuggableAvailabilityStatus(debuggable, DebuggableAvailabilityStatus.Available);
            });
        }
        #endregion

        #region BreakpointManager

        private void ConnectToBreakpointManager()
        {
            BreakpointManager breakpointManager = BreakpointManager.GetBreakpointManager(AssociatedEnvoy);
            breakpointManager.AddEnvoySpecificObserver(AssociatedEnvoy, this);
        }

        private void DisconnectFromBreakpointManager()
        {
            BreakpointManager breakpointManager = BreakpointManager.GetBreakpointManager(AssociatedEnvoy);
            breakpointManager.RemoveEnvoySpecificObserver(AssociatedEnvoy, this);
        }

        /// <summary>
        /// Every breakpoint the manager holds for this envoy is registered here, enabled or not;
        /// SetBreakpointAsync does nothing for a disabled one, so only enabled breakpoints reach
        /// the debuggable.
        /// </summary>
        private Task SetBreakpointsForNewDebuggableAsync(IDebuggableFunction newDebuggable)
        {
            List<Task> setBreakpointTasks = new List<Task>();
            foreach (Breakpoint breakPoint in GetBreakpoints())
            {
                Task task = SetBreakpointAsync(newDebuggable, breakPoint);
                setBreakpointTasks.Add(task);
                using (breakPoint.AcquireModelReadLock())
                {
                    // note: breakpoints are added regardless its really enabled or not
                    RegisterBreakpoint(breakPoint);
                }
            }

            return Task.WhenAll(setBreakpointTasks);
        }

        private IEnumerable<Breakpoint> GetBreakpoints()
        {
            var breakpointManager = BreakpointManager.GetBreakpointManager(AssociatedEnvoy);
            using (breakpointManager.AcquireModelReadLock())
            {
                // Materialized with ToList while the read lock is held, so callers can enumerate
                // after the lock has been released.
                return breakpointManager.GetBreakpointsForEnvoy(AssociatedEnvoy).ToList();
            }
        }

        private async Task SetBreakpointAsync(IDebuggableFunction debuggable, Breakpoint breakpoint)
        {
            if (breakpoint.Enabled)
            {
                // A missing or disabled condition gives false, and the breakpoint is set
                // unconditionally.
                if (TryGetConditionProperties(breakpoint, out IEnumerable<SerializableBreakpointConditionProperty>? conditionProperties))
                {
                    await debuggable.SetConditionalBreakpointAsync(breakpoint.Identifier, conditionProperties!);
                }
                else
                {
                    await debuggable.SetUnconditionalBreakpointAsync(breakpoint.Identifier);
                }
            }
        }

        // can be used only after the breakpoint is registered
        private bool TryGetConditionProperties(Breakpoint breakpoint, out IEnumerable<SerializableBreakpointConditionProperty>? conditionProperties)
        {
            using (breakpoint.AcquireModelReadLock())
            {
                var condition = breakpoint.Condition;
                if (condition == null || !condition.Enabled)
                {
                    conditionProperties = Enumerable.Empty<SerializableBreakpointConditionProperty>();
                    return false;
                }
                // The condition is read again inside the same read lock, so it is the same
                // non-null value checked above.
                conditionProperties = breakpoint.Condition!.GetSerializablePropertiesForExecution();
                return true;
            }
        }

        #endregion BreakpointManager

        #region Register / Unregister

        private void RegisterBreakpoint(Breakpoint breakpoint)
        {
            // Only the first registration adds the observer and the clone-executable request; a
            // repeat call, for example when a new debuggable appears, must not increase the
            // request count a second time.
            if (_registeredBreakpointsAndProbes.Add(breakpoint))
            {
                breakpoint.AddObserver(this);
                RegisterBreakpointCondition(breakpoint.Condition);
                AsyncHelpers.IgnoreAwait(_cachedExecutionService!.RegisterRequestForAllCloneExecutablesToBeCreatedAsync(), nameof(RegisterBreakpoint));
            }
        }

        private bool UnregisterBreakpoint(Breakpoint breakpoint)
        {
            // Returns false when the breakpoint was never registered, so callers skip clearing it
            // from debuggables and the clone-executable request is released at most once.
            bool removed = _registeredBreakpointsAndProbes.Remove(breakpoint);
            if (removed)
            {
                breakpoint.RemoveObserver(this);
                UnregisterBreakpointCondition(breakpoint.Condition);
                _cachedExecutionService!.UnregisterRequestForAllCloneExecutablesToBeCreated();
            }
            return removed;
        }

        #endregion Register / Unregister

        #region Probe Value Observing

        /// <summary>
        /// Gets an <see cref="IProbeValueObserver"/> for the given master <see cref="UserSetting"/>.
        /// </summary>
        /// <param name="probe">The master <see cref="Probe"/> that the observer is for.</param>
        /// <param name="clonePath">The <see cref="ClonePath"/> to the element that is requesting the observer.</param>
        /// <returns>The created observer.</returns>
        public static IProbeValueObserver? GetProbeValueObserver(Probe probe, ClonePath clonePath)
        {
            DebugService? debugService = probe.Envoy.QueryService<DebugService>().FirstOrDefault();
            return debugService?.GetProbeValueObserver(probe, clonePath, null);
        }

        /// <summary>
        /// Gets an <see cref="IProbeValueObserver"/> for the given master <see cref="UserSetting"/>.
        /// </summary>
        /// <param name="factory">The <see cref="DataManagement.SourceModel.IDataValueProcessorFactory"/> if the user setting contains a processor.</param>
        /// <param name="probe">The master <see cref="Probe"/> that the observer is for.</param>
        /// <param name="clonePath">The <see cref="ClonePath"/> to the element that is requesting the observer.</param>
        /// <returns>The created observer.</returns>
        public static IProbeValueObserver? GetProcessedProbeValueObserver(Probe probe, ClonePath clonePath, DataManagement.SourceModel.IDataValueProcessorFactory factory)
        {
            DebugService? debugService = probe.Envoy.QueryService<DebugService>().FirstOrDefault();
            return debugService?.GetProbeValueObserver(probe, clonePath, factory);
        }

        /// <inheritdoc/>
        public IProbeValueObserver GetProbeValueObserver(Probe probe, ClonePath clonePath, DataManagement.SourceModel.IDataValueProcessorFactory? factory)
        {
            return GetOrCreateProbeObserver(probe, clonePath, factory);
        }

        /// <summary>
        /// Gets the <see cref="DebuggableAvailabilityStatus"/> that indicates whether the <see cref="IDebuggableFunction"/> associated with the given
        /// <see cref="ClonePath"/> is available to be debugged.
        /// </summary>
        /// <param name="clonePath">The ClonePath to query.</param>
        /// <returns>Whether the debug information is available for debug tools to query.</returns>
        public DebuggableAvailabilityStatus GetDebuggableAvailabilityStatus(ClonePath? clonePath)
        {
            // A null clone path stands for the envoy's non-reentrant path, the same key used when
            // a debuggable's executable has no clone path.
            if (clonePath is null)
            {
                clonePath = new ClonePath(new NonReentrantPathElement(AssociatedEnvoy));
            }

            if (_clonedDebuggableAvailabilityMap.TryGetValue(clonePath, out DebuggableAvailabilityStatus status))
            {
                return status;
            }

            // There should be a MasterDebuggable for every ClonePath queried so we shouldn't have uninstantiated debuggables.
            if (!clonePath.IsUsingMaster())
            {
                Log.ReportErrorInternal("The debuggable queried is not a master debuggbale and cannot be found in the debuggable map.");
            }

            // Any path not in the map, master or not, gives NeverCreated; a non-master path also
            // logs an internal error.
            return DebuggableAvailabilityStatus.NeverCreated;
        }

        /// <summary>
        /// Looks up first, then creates the observer outside the lock, then stores it under the
        /// lock. Two callers racing on the same key can both create one; the one stored last
        /// replaces the other, yet each caller gets back the observer it created.
        /// </summary>
        private IProbeValueObserver GetOrCreateProbeObserver(Probe probe, ClonePath clonePath, DataManagement.SourceModel.IDataValueProcessorFactory? factory)
        {
            Tuple<ClonePath, DataManagement.SourceModel.IDataValueProcessorFactory?> key = new(clonePath, factory);

            // Try to find one first, because we don't want to spend much time
            // under lock creating a new observer.
            Dictionary<Tuple<ClonePath, DataManagement.SourceModel.IDataValueProcessorFactory?>, ProbeValueObserver>? observersToClonePath;
            lock (_probeObserverMap)
            {
                if (_probeObserverMap.TryGetValue(probe, out observersToClonePath) && observersToClonePath.TryGetValue(key, out var actualObserver))
                {
                    // it is okay if actualObserver is null here at first. It means that the new value will be set later
                    return actualObserver;
                }
            }

            // Create and register outside of the lock because it might take some time
            // and data coming from multi-clock threads would be blocked because they need the lock to check update interval.
            var newObserver = CreateProbeValueObserver(probe, clonePath, factory);

            // Register the new observer under lock and return it.
            lock (_probeObserverMap)
            {
                // Look up the probe's map again, since it may have been created or removed meanwhile; if there is none, we create a new map for it.
                if (!_probeObserverMap.TryGetValue(probe, out observersToClonePath))
                {
                    observersToClonePath = new Dictionary<Tuple<ClonePath, DataManagement.SourceModel.IDataValueProcessorFactory?>, ProbeValueObserver>();
                    _probeObserverMap[probe] = observersToClonePath;
                    // The identifier-changed handler is hooked only when a probe gets its first
                    // observer map, and unhooked when the probe's map is removed, so there is one
                    // subscription per mapped probe.
                    probe.ProbeIdentifierChanged += OnProbeIdentifierChanged;
                }
                observersToClonePath[key] = newObserver;

                return newObserver;
            }
        }

        /// <summary>
        /// Resolves the clone path from the cached map first, because after removal the executable
        /// may no longer map back to a path. On NoLongerAvailable the map entry is dropped, yet the
        /// path's status entry is kept so later queries return NoLongerAvailable rather than
        /// NeverCreated.
        /// </summary>
        private void UpdateDebuggableAvailabilityStatus(IDebuggableFunction debuggable, DebuggableAvailabilityStatus availabilityStatus)
        {
            if (!_debuggableClonePathMap.TryGetValue(debuggable, out ClonePath? clonePath))
            {
                clonePath = _cachedExecutionService!.GetClonePathForExecutable(debuggable.Executable!);
                // If there is not executable for the debuggable to get the clonepath from, we assume and set the debuggable
                // to be static.
                if (clonePath is null)
                {
                    // With no clone path, the envoy's non-reentrant path is used;
                    // GetDebuggableAvailabilityStatus falls back to the same path when given null,
                    // so both sides meet on one key.
                    clonePath = new ClonePath(new NonReentrantPathElement(AssociatedEnvoy));
                }
            }

            // Debuggables can be removed and replaced later, which causes the update status to be set for the same clonepath twice.
            // All values in the pair therefore should be linked, so we should only remove the map when the debuggables are removed.
            if (availabilityStatus == DebuggableAvailabilityStatus.NoLongerAvailable)
            {
                _debuggableClonePathMap.Remove(debuggable);
            }
            else
            {
                _debuggableClonePathMap[debuggable] = clonePath;
            }

            _clonedDebuggableAvailabilityMap[clonePath] = availabilityStatus;
        }

        private IDebuggableFunction? GetDebuggable(ClonePath clonePath)
        {
            var executable = _cachedExecutionService!.GetExecutableFromClonePath(clonePath);
            if (executable == null)
            {
                return null;
            }

            return _cachedExecutionService.GetDebuggableFromExecutable(executable);
        }

        /// <summary>
        /// An unresolvable clone path counts as not reserved.
        /// </summary>
        private bool IsExecutableReserved(ClonePath clonePath)
        {
            var executable = _cachedExecutionService!.GetExecutableFromClonePath(clonePath);
            if (executable == null)
            {
                return false;
            }
            return executable.CurrentSimpleExecutionState.IsReserved();
        }

        private void OnProbeIdentifierChanged(object? sender, ProbeIdentifierChangedEventArgs args)
        {
            UpdateIdentifiersForProbeObservers(args.Probe);
        }

        private void UpdateIdentifiersForProbeObservers(Probe probe)
        {
            // Observers read the id from threads other than the model thread, so the update runs
            // under the same lock used when observers are created.
            lock (_probeObserverMap)
            {
                if (_probeObserverMap.TryGetValue(probe, out var observersToClonePath))
                {
                    foreach (var observer in observersToClonePath.Values)
                    {
                        observer.UpdateProbeId(probe.Identifier);
                    }
                }
            }
        }

        #endregion Probe Value Observing

        #region ProbeManager

        private void ConnectToProbeManager()
        {
            ProbeManager probeManager = ProbeManager.GetProbeManager(AssociatedEnvoy);
            probeManager.AddEnvoySpecificObserver(AssociatedEnvoy, this);
        }

        private void DisconnectFromProbeManager()
        {
            ProbeManager probeManager = ProbeManager.GetProbeManager(AssociatedEnvoy);
            probeManager.RemoveEnvoySpecificObserver(AssociatedEnvoy, this);
        }

        /// <summary>
        /// The flag is set only when at least one debuggable exists, so observers are told about
        /// the new probe only if some debuggable really received it.
        /// </summary>
        private void AddNewProbeToDebuggers(Probe probe)
        {
            bool newProbeAdded = false;
            ForEachDebuggable(debuggable =>
            {
                newProbeAdded = true;
                debuggable.AddProbe(probe.Identifier);
            });

            if (newProbeAdded)
            {
                NotifyNewProbeAdded(probe);
            }
        }

        private void NotifyNewProbeAdded(Probe probe)
        {
            foreach (var observer in GetFilteredProbeValueObserversCopy(probe))
            {
                observer.OnProbeAddedToDebuggable();
            }
        }

        private void AddProbesToNewDebuggable(IDebuggableFunction debuggable)
        {
            foreach (Probe probe in ProbeManager.GetProbesAssociatedWithEnvoy(AssociatedEnvoy))
            {
                debuggable.AddProbe(probe.Identifier);
                RegisterProbe(probe);
            }
        }

        /// <summary>
        /// A debuggable with no executable is never counted as being for an outlined function.
        /// </summary>
        private static bool IsDebuggableForOutlinedFunction(IDebuggableFunction debuggable)
        {
            var executable = debuggable.Executable;
            if (executable == null)
            {
                return false;
            }
            return executable.RuntimeName.ParseDfirRootNameFromRuntimeString().HasExtraInfo;
        }

        /// <summary>
        /// Per a probe, there are currently two details that we make sure are prepared before executable creation.
        /// 
        /// 1) The compiler must detect the probe as a valid target for caching. Targeting cannot happen during the compilation process like targeting
        /// the creation of a <see cref="RunTimeCache"/> because it will cause bad interactions with other optimization passes and code gen, like a caching
        /// container that happens to wrap a probed data node will not have a cache built around it or cause the container to not be run
        /// at all, which is why we are doing it here.
        /// 
        /// 2) <see cref="DataOutOfbandUpdater.RegisterProbe"/> must occur because the range of mutations they enable must already be active when the
        /// probe observer is being registered, which will typically only occur after executable creation. This is as well why we must require
        /// that for a probe to be built in, all clonepaths must be instantiated (accomplished with <see cref="IFunctionExecutionService.RegisterRequestForAllCloneExecutablesToBeCreatedAsync"/>).
        /// If we set up the drb before instantiation, we would see performance dips that would have to be workarounded, since the path set up for the branchpoint
        /// would have been in the original executable where it is also being executed. Worse yet, in a FC execution, the probe would appear as a
        /// disconnected component because the original executable for that region is not connected to original return node.
        /// </summary>
        private void RegisterProbe(Probe probe)
        {
            // Like breakpoints, a probe counts once toward the clone-executable request no matter
            // how many debuggables later pick it up.
            if (_registeredBreakpointsAndProbes.Add(probe))
            {
                AsyncHelpers.IgnoreAwait(_cachedExecutionService!.RegisterRequestForAllCloneExecutablesToBeCreatedAsync(), nameof(RegisterProbe));
            }
        }

        private bool UnregisterProbe(Probe probe)
        {
            bool removed = _registeredBreakpointsAndProbes.Remove(probe);
            if (removed)
            {
                _cachedExecutionService!.UnregisterRequestForAllCloneExecutablesToBeCreated();
            }

            return removed;
        }

        private void ClearRemovedProbeFromDebuggers(Probe probe)
        {
            // Each debuggable drops the probe and its stored values before observers are told, and
            // then the probe's observer map is discarded.
            ForEachDebuggable(debuggable =>
            {
                RemoveProbe(debuggable, probe.Identifier);
                debuggable.ClearProbeValues(probe.Identifier);
            });

            NotifyObserversProbeIsRemoved(probe);

            // Removing the map and unhooking the handler in one lock keeps an identifier change
            // from reaching observers that are being discarded.
            lock (_probeObserverMap)
            {
                _probeObserverMap.Remove(probe);
                probe.ProbeIdentifierChanged -= OnProbeIdentifierChanged;
            }
        }

        private void NotifyObserversProbeIsRemoved(Probe probe)
        {
            foreach (var observer in GetFilteredProbeValueObserversCopy(probe))
            {
                observer.OnProbeRemoved();
            }
        }

        private static void RemoveProbe(IDebuggableFunction debugger, string identifier)
        {
            debugger.RemoveProbe(identifier);
        }

        #endregion ProbeManager

        #region ProbeValueObserver

        private IEnumerable<ProbeValueObserver> GetProbeValueObserversCopy(Probe probe, ClonePath clonePath)
        {
            lock (_probeObserverMap)
            {
                if (_probeObserverMap.TryGetValue(probe, out var observersToClonePath))
                {
                    // Matches on clone path only; observers that differ just by processor factory
                    // are all returned.
                    return observersToClonePath.Where(kvp => kvp.Key.Item1 == clonePath).Select(kvp => kvp.Value).ToList();
                }

                return Enumerable.Empty<ProbeValueObserver>();
            }
        }

        /// <summary>
        /// Returns a list copy so observers can be called outside the lock without blocking threads
        /// that need the map.
        /// </summary>
        private IEnumerable<ProbeValueObserver> GetFilteredProbeValueObserversCopy(Probe probe)
        {
            lock (_probeObserverMap)
            {
                if (_probeObserverMap.TryGetValue(probe, out var observersToClonePath))
                {
                    return observersToClonePath.Select(kvp => kvp.Value).ToList();
                }

                return Enumerable.Empty<ProbeValueObserver>();
            }
        }

        #endregion ProbeValueObserver
    }
}
