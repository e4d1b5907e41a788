/*
 * Keeps one executable's debug state in step with the remote target and sends it the user's debug
 * commands. The constructor seeds the state from what the target last reported, then subscribes to
 * the debug mediator. Each report handler updates the shared `_debugState`, `_pendingNodes` and
 * `_pendingNodeIdentifier` under `_stateLock` and raises the base class's events. Commands are
 * queued through the traffic cop and go out on the debug async channel via `Send`; only the
 * running-callees request uses the debug op channel, and its answer completes the task kept in
 * `_runningCalleesRequest`. Disposing unsubscribes every handler, drops delayed work and cancels
 * that task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.NativeTarget;
using NationalInstruments.Restricted.NativeTarget.Runtime;
using NationalInstruments.Restricted.RemoteNativeTarget.EventTracing;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution;
using NationalInstruments.SourceModel;
using DebugStateInfo = NationalInstruments.RemoteNativeTarget.Compiler.DebugStateInfo;
using IDebugMaps = NationalInstruments.NativeTarget.Runtime.IDebugMaps;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// The remote target's debugger of one executable: pause, resume, stepping, probes, breakpoints and highlighting go to
    /// the target as the protocol's debug methods (debug state, user breakpoints, probed signals) on the executable's debug
    /// channels; what the target reports back (its debug state, the pending nodes, a break, a probe value, a subVI call,
    /// the start of a highlight) comes through the debug mediator. The debug maps turn the editor's identifiers into the
    /// target's debug and signal indexes and back. Commands and the target's reports pass through a traffic cop, so a
    /// report that arrives while commands are held is handled in order.
    /// </summary>
    internal class RemoteNativeDebugVI : NativeDebugVI
    {
        /// <summary>
        /// The same object as the base's executable function, kept with its remote type for its
        /// type map and for call stack entries.
        /// </summary>
        private readonly RemoteNativeExecutableFunction _remoteVI;
        private readonly PlatformDispatcher _uiDispatcher;
        /// <summary>
        /// Every debug state, breakpoint and probe message goes out on this channel through `Send`.
        /// </summary>
        private readonly ILogicalSendChannel _debugAsyncChannel;
        /// <summary>
        /// Used only to ask which subVIs run under this VI's call sites.
        /// </summary>
        private readonly ILogicalSendChannel _debugOpChannel;
        private readonly RemoteDebugMediator _debugMediator;
        private readonly IDebugMaps _debugMaps;
        /// <summary>
        /// Holds commands and report handlers back while it must, then runs them in order;
        /// highlighting mode is switched on it too.
        /// </summary>
        private readonly DebugTrafficCop _trafficCop = new DebugTrafficCop();
        /// <summary>
        /// Guards `_debugState`, `_pendingNodes` and `_pendingNodeIdentifier`, which report
        /// handlers, commands and the UI read from different threads.
        /// </summary>
        private readonly object _stateLock = new object();
        /// <summary>
        /// Filled while paused and cleared when the pause ends; only the last entry is read, for
        /// the immediate caller and the call stack.
        /// </summary>
        private readonly List<PendingNode> _pendingNodes = new List<PendingNode>();
        private DebugState _debugState;
        /// <summary>
        /// Breaking identifier of the node the target holds at, or null when it holds nowhere.
        /// </summary>
        private string _pendingNodeIdentifier;
        /// <summary>
        /// The one outstanding running-callees request; a newer request, the ack, the end of a run
        /// or disposal takes it out and completes it.
        /// </summary>
        private TaskCompletionSource<bool> _runningCalleesRequest;

        public RemoteNativeDebugVI(RemoteDebugTargetService remoteDebugTargetService,
                                   RemoteNativeExecutableFunction executableFunction,
                                   PlatformDispatcher uiDispatcher,
                                   ILogicalSendChannel debugAsyncChannel,
                                   ILogicalSendChannel debugOpChannel,
                                   RemoteDebugMediator debugMediator,
                                   IDebugMaps debugMaps,
                                   DebugStateInfo debugStateInfo)
            : base(remoteDebugTargetService, executableFunction)
        {
            _remoteVI = executableFunction;
            _uiDispatcher = uiDispatcher;
            _debugAsyncChannel = debugAsyncChannel;
            _debugOpChannel = debugOpChannel;
            _debugMediator = debugMediator;
            _debugMaps = debugMaps;

            // An executable attached while the target already debugs it starts from the state the target reported.
            _debugState = debugStateInfo.DebugState;
            // Called without the lock, since no handler is subscribed yet and no other thread can
            // reach these lists.
            if (debugStateInfo.PendingNodes != null)
            {
                foreach (var pendingNode in debugStateInfo.PendingNodes)
                {
                    AddPendingNode(pendingNode);
                }
            }

            // Subscribed only after the initial state is in place, so an early report cannot be
            // overwritten by the constructor.
            _debugMediator.ChangeDebugState += OnChangeDebugState;
            _debugMediator.EnQPendingNode += OnEnQPendingNode;
            _debugMediator.ShowBreakNodeIndex += OnShowBreakNodeIndex;
            _debugMediator.AutoProbeVal += OnAutoProbeVal;
            _debugMediator.UpdateProbeValue += OnUpdateProbeValue;
            _debugMediator.StartHighlighting += OnStartHighlightingFromTarget;
            _debugMediator.SubVICall += OnSubVICall;
            _debugMediator.NextGenSubVICalleeInfoAck += OnNextGenSubVICalleeInfoAck;
        }

        #region What the target reports

        private void OnChangeDebugState(object sender, ChangeDebugStateEventArgs e)
        {
            // The target sends one flag at a time; for example, with state `Paused` and `Broken`
            // set, the new state is `Paused | Broken`, while clearing `Paused` from that leaves
            // `Broken`.
            _trafficCop.ExecuteOrDelayHandler(HandlerType.ChangeDebugState, () =>
            {
                var newState = e.Status == FlagStatus.Set ? CurrentDebugState | e.Flag : CurrentDebugState & ~e.Flag;
                DoSetCurrentDebugState(newState);
            });
        }

        private void OnEnQPendingNode(object sender, EnQPendingNodeEventArgs e)
        {
            // This report bypasses the traffic cop and only takes the lock.
            lock (_stateLock)
            {
                AddPendingNode(e.PendingNode);
            }
        }

        /// <summary>
        /// Caller holds `_stateLock` (or runs in the constructor); the node added last sets the
        /// pending identifier, mapped as a user breakpoint or as a plain node.
        /// </summary>
        private void AddPendingNode(PendingNode pendingNode)
        {
            _pendingNodes.Add(pendingNode);
            _pendingNodeIdentifier = _debugMaps.GetBreakingIdentifier(pendingNode.NodeIndex,
                pendingNode.IsUserBreakPoint ? BreakObjectType.NormalBreakpoint : BreakObjectType.NodeBreakpoint);
        }

        private void OnShowBreakNodeIndex(object sender, ShowBreakNodeIndexEventArgs e)
        {
            _trafficCop.ExecuteOrDelayHandler(HandlerType.ShowBreakObject, () =>
            {
                // Mapped outside the lock; the state is set before `OnShowNode` is raised, so
                // listeners of the break already see the executable paused.
                var identifier = _debugMaps.GetBreakingIdentifier(e.DebugIndex, e.BreakObjectType);
                lock (_stateLock)
                {
                    _pendingNodeIdentifier = identifier;
                }
                DoSetCurrentDebugState(CurrentDebugState | DebugState.Paused | DebugState.Broken);
                OnShowNode(new BreakpointHitEventArgs(identifier, e.BreakObjectType, this));
            });
        }

        private void OnAutoProbeVal(object sender, AutoProbeValEventArgs e) => ReportProbeValue(e.Value);

        private void OnUpdateProbeValue(object sender, UpdateProbeValueEventArgs e) => ReportProbeValue(e.Value);

        private void ReportProbeValue(SignalValue value)
        {
            // The value comes flattened; the executable's type map gives the signal's type to unflatten it with. A signal
            // whose type the map does not hold has no value to show.
            var type = _remoteVI.TypeMapInfo?.GetSignalNativeDataType(value.SignalIndex);
            // No value is shown once the debugger is disposed either.
            if (type == null || IsDisposed)
            {
                return;
            }
            var probeIdentifier = _debugMaps.GetProbeAndHighlightingIdentifier(value.SignalIndex);
            var buffer = NativeDataBuffer.CreateNativeDataBuffer(value.SignalDataBuffer, type, NativeExecutableFunction.Marshaler);
            // The probe identifier is the editor's identifier for the signal, so the value lands
            // on the probe the user placed.
            OnProbeDataAvailable(probeIdentifier, 0, buffer, type);
        }

        private void OnStartHighlightingFromTarget(object sender, StartHighlightingEventArgs e)
        {
            // The target holds at the node it just ran; highlighting shows it on the UI thread, and the target goes on once
            // the highlight is finished (DoFinishedHighlighting). The cookie is the node the target holds at.
            var cookie = unchecked((uint)e.LastNodeIndex.Value);
            // Queued to the UI thread; the first delegate is checked when it runs, so nothing is
            // highlighted after disposal.
            _uiDispatcher.BeginInvoke(() => !IsDisposed, () => OnStartHighlighting(EmptySignalsDataInfo.Instance, cookie));
        }

        private void OnSubVICall(object sender, SubVICallEventArgs e)
        {
            // A caller without a remote debugger cannot map its node index, so the call goes
            // unreported.
            var callerDebugger = GetDebugger(e.CallerServerVIID);
            if (callerDebugger == null)
            {
                return;
            }
            // Start-up marks the subVI as running under the caller's call site; otherwise that
            // call site is marked as finished.
            if (e.StartUp)
            {
                OnSubVIExecutionStart(callerDebugger, callerDebugger.GetCallSiteIdentifier(e.CallerNodeIndex));
            }
            else
            {
                OnSubVIExecutionStop(callerDebugger, callerDebugger.GetCallSiteIdentifier(e.CallerNodeIndex));
            }
        }

        private void OnNextGenSubVICalleeInfoAck(object sender, NextGenSubVICalleeInfoAckEventArgs e)
        {
            // Entries whose subVI id was 0 carry no identifier and are skipped; each running
            // subVI's debugger learns that this VI calls it from the named call site.
            foreach (var calleeInfo in e.SubVICalleeInfo.Where(info => info.SubVIIdentifier.HasValue))
            {
                GetDebugger(calleeInfo.SubVIIdentifier.Value)?.OnSubVIExecutionStart(this, GetCallSiteIdentifier(calleeInfo.CallerNodeIndex));
            }
            // `Interlocked.Exchange` ensures the request is completed once even when an ack and a
            // cancel race; an ack with no request outstanding completes nothing.
            Interlocked.Exchange(ref _runningCalleesRequest, null)?.TrySetResult(true);
        }

        #endregion

        #region Debug state

        protected override DebugState DoGetCurrentDebugState()
        {
            lock (_stateLock)
            {
                return _debugState;
            }
        }

        /// <summary>
        /// Sets the debug state the target reported; a change of its paused flag is a change of the executable's detailed
        /// state (the executable itself tracks only the states without a pause).
        /// </summary>
        protected virtual void DoSetCurrentDebugState(DebugState value)
        {
            IDetailedExecutionState oldState;
            lock (_stateLock)
            {
                if (_debugState == value)
                {
                    return;
                }
                // The old detailed state is read under the lock, before the write, so old and new
                // states bracket exactly one change.
                oldState = CurrentDetailedExecutionStateCore();
                _debugState = value;
                // Leaving a pause means the pending nodes no longer apply.
                if (!value.HasFlag(DebugState.Paused))
                {
                    _pendingNodes.Clear();
                    _pendingNodeIdentifier = null;
                }
            }
            var newState = CurrentDetailedExecutionStateCore();
            // The event fires outside the lock and only when the paused view flips; adding
            // `Broken` to an already paused state fires nothing.
            if (oldState.IsRunningButPaused() != newState.IsRunningButPaused())
            {
                var args = new DetailedExecutionStateChangedEventArgs(NativeExecutableFunction.ExecutionTarget, NativeExecutableFunction,
                    oldState, newState, ExecutionStateChangeReason.NotSpecified);
                EmitAboutToEmitDebugEventEvents(args);
                FireDetailedExecutionStateChangedEvent(args);
            }
        }

        protected override bool IsPausedCore()
        {
            // A paused flag left over from a run that ended does not count, since the executable
            // must still be running.
            return NativeExecutableFunction.CurrentState.IsRunning() && DoGetCurrentDebugState().HasFlag(DebugState.Paused);
        }

        protected override IDetailedExecutionState CurrentDetailedExecutionStateCore()
        {
            var state = NativeExecutableFunction.CurrentState;
            // Keeps whether the run is top level, so a paused subVI and a paused top-level VI stay
            // distinct.
            return IsPausedCore() ? new DefaultExecutionState(BriefExecutionState.Paused, state.IsRunningTopLevel()) : state;
        }

        protected override void OnExecutionStateChangedFromExecutableCore(object sender, DetailedExecutionStateChangedEventArgs e)
        {
            // Only the step from running to not running resets the debug state; other flags such
            // as `SingleStepping` are kept.
            if (e.OldExecutionState.IsRunning() && !e.NewExecutionState.IsRunning())
            {
                // A run that ended leaves nothing to debug: commands held for it are dropped with its pending nodes.
                _trafficCop.InvalidateDelayedOperations();
                lock (_stateLock)
                {
                    _debugState &= ~(DebugState.Paused | DebugState.PauseDesired | DebugState.Broken | DebugState.Stepping);
                    _pendingNodes.Clear();
                    _pendingNodeIdentifier = null;
                }
                // A running-callees request still waiting gets false, since no ack will come for
                // an ended run.
                Interlocked.Exchange(ref _runningCalleesRequest, null)?.TrySetResult(false);
            }
            // Every change from the executable is passed on, reset or not.
            FireDetailedExecutionStateChangedEvent(e);
        }

        protected override string DoGetPendingNode()
        {
            lock (_stateLock)
            {
                return _pendingNodeIdentifier;
            }
        }

        protected override string DoGetPrecedentNode(string nodeIdentifier)
        {
            return _debugMaps.GetPrecedentNodeIdentifier(nodeIdentifier);
        }

        #endregion

        #region Call stack

        protected override CallStackRuntimeElement DoGetImmediateCaller()
        {
            // A cached caller wins; otherwise the last pending node names the VI and node that
            // called this one.
            var cachedCaller = CachedImmediateCaller;
            if (cachedCaller != null)
            {
                return cachedCaller;
            }
            PendingNode pendingNode;
            lock (_stateLock)
            {
                pendingNode = _pendingNodes.LastOrDefault();
            }
            var callerDebugger = pendingNode != null ? GetDebugger(pendingNode.ImmediateCallerVIIdentifier) : null;
            // Null when nothing is pending or the caller's debugger is not a remote one.
            return callerDebugger?.CreateCallStackElement(pendingNode.ImmediateCallerNodeIndex);
        }

        protected override IReadOnlyList<CallStackRuntimeElement> DoGetCallStack()
        {
            PendingNode pendingNode;
            string pendingNodeIdentifier;
            lock (_stateLock)
            {
                // Both values are read under one lock so they describe the same pause.
                pendingNode = _pendingNodes.LastOrDefault();
                pendingNodeIdentifier = _pendingNodeIdentifier;
            }
            var callStack = new List<CallStackRuntimeElement>();
            if (pendingNode != null)
            {
                // The target lists the callers from the top level down; each entry is a VI and the node it calls from.
                foreach (var entry in pendingNode.VIStack)
                {
                    // Entries whose VI has no remote debugger are left out rather than shown
                    // without a call site.
                    var element = GetDebugger(entry.VIIdentifier)?.CreateCallStackElement(entry.CallingNodeIndex);
                    if (element != null)
                    {
                        callStack.Add(element);
                    }
                }
            }
            // This VI is always the last element, at its pending node; the identifier is null when
            // it is not paused.
            callStack.Add(new CallStackRuntimeElement { CallStackFunction = _remoteVI, CallSiteRuntimeIdentifier = pendingNodeIdentifier });
            return callStack;
        }

        protected override Task PopulateImmediateCallerCacheFromRunningCalleesAsync()
        {
            // The target answers with the subVIs running under each of this VI's call sites (OnNextGenSubVICalleeInfoAck).
            var request = new TaskCompletionSource<bool>();
            // Stored before sending, so a fast ack finds it; a request it replaces is completed
            // with false.
            Interlocked.Exchange(ref _runningCalleesRequest, request)?.TrySetResult(false);
            try
            {
                // Only this request goes out on the op channel.
                _debugOpChannel.SendCommit(new NextGenRequestSubVICalleeInfoOp());
            }
            catch (RemoteNativeTargetProtocolException)
            {
                // A failed send completes the task with false instead of leaving it waiting.
                request.TrySetResult(false);
            }
            return request.Task;
        }

        private CallStackRuntimeElement CreateCallStackElement(DebugIndex callingNodeIndex)
        {
            return new CallStackRuntimeElement { CallStackFunction = _remoteVI, CallSiteRuntimeIdentifier = GetCallSiteIdentifier(callingNodeIndex) };
        }

        private string GetCallSiteIdentifier(DebugIndex callingNodeIndex)
        {
            return _debugMaps.GetBreakingIdentifier(callingNodeIndex, BreakObjectType.NodeBreakpoint);
        }

        private RemoteNativeDebugVI GetDebugger(ServerVIIdentifier serverVIIdentifier)
        {
            // Null when the target is not a remote one or knows no executable with this server id.
            var executable = (NativeExecutableFunction.ExecutionTarget as RemoteExecutionTarget)?.GetExecutableByServerVIID(serverVIIdentifier);
            return executable != null ? DebugTarget.GetDebuggerForFunction(executable) as RemoteNativeDebugVI : null;
        }

        #endregion

        #region Execution commands

        protected override void DoPauseWhenPossible()
        {
            // Only asks the target to pause; the target sets `Paused` itself and reports it
            // through `OnChangeDebugState`.
            _trafficCop.ExecuteOrDelayCommand(CommandType.DoPause, () => SendDebugState(DebugState.PauseDesired, FlagStatus.Set));
        }

        protected override void DoResume()
        {
            _trafficCop.ExecuteOrDelayCommand(CommandType.DoResume, () =>
            {
                // Single stepping is cleared first, so the resumed run does not hold again at the
                // next node.
                SendDebugState(DebugState.SingleStepping, FlagStatus.Clear);
                SendResume();
            });
        }

        protected override void DoStepInHack()
        {
            // Single stepping makes the target hold before the next node it runs, inside a subVI it calls too.
            _trafficCop.ExecuteOrDelayCommand(CommandType.DoResume, () =>
            {
                SendDebugState(DebugState.SingleStepping, FlagStatus.Set);
                SendResume();
            });
        }

        protected override void DoStepOverHack()
        {
            // The target holds again after the pending node, not inside it.
            var pendingNode = DoGetPendingNode();
            _trafficCop.ExecuteOrDelayCommand(CommandType.DoResume, () =>
            {
                SendDebugState(DebugState.SingleStepping, FlagStatus.Clear);
                // With no pending node this is a plain resume.
                if (pendingNode != null)
                {
                    SendNodeMode(_debugMaps.GetNodeAfterDebugIndex(pendingNode), NodeDebugMode.TempBreakpoint, FlagStatus.Set);
                }
                SendResume();
            });
        }

        protected override void DoForceStepOut()
        {
            // Stepping out is not done through the caller here; it behaves as a step over.
            DoStepOverHack();
        }

        protected override void StepOutCore(Content modelNode, string currentNodeIdentifier)
        {
            // The caller holds after the node that called this VI; this VI runs on to its end.
            DoSetCallerTempBreakpoint();
            DoResume();
        }

        protected override void DoSetCallerTempBreakpoint()
        {
            var caller = DoGetImmediateCaller();
            // Only a caller with a known call site and a remote debugger gets the breakpoint;
            // otherwise nothing is sent.
            var callerDebugger = caller?.CallSiteRuntimeIdentifier != null ? DebugTarget.GetDebuggerForFunction(caller.CallStackFunction) as RemoteNativeDebugVI : null;
            // Sent through the caller's own debugger, because the call site index belongs to the
            // caller's debug maps and channel.
            callerDebugger?.SendNodeMode(callerDebugger._debugMaps.GetNodeAfterDebugIndex(caller.CallSiteRuntimeIdentifier), NodeDebugMode.TempBreakpoint, FlagStatus.Set);
        }

        protected override void DoRunAndPause(string nodeIdentifier)
        {
            _trafficCop.ExecuteOrDelayCommand(CommandType.DoResume, () =>
            {
                // The temporary breakpoint sits before the chosen node, so the run holds before
                // that node executes.
                SendNodeMode(_debugMaps.GetNodeBeforeDebugIndex(nodeIdentifier), NodeDebugMode.TempBreakpoint, FlagStatus.Set);
                SendResume();
            });
        }

        protected override void DoClearSingleSteppingFlag(string nodeIdentifier)
        {
            // Only nodes carry a single-stepping flag; this is sent at once, not through the
            // traffic cop.
            if (_debugMaps.GetBlockDiagramObjectType(nodeIdentifier) == BlockDiagramObjectType.Node)
            {
                SendNodeMode(_debugMaps.GetNodeBeforeDebugIndex(nodeIdentifier), NodeDebugMode.SingleStepping, FlagStatus.Clear);
            }
        }

        private void SendResume()
        {
            // One message clears all three pause flags together.
            SendDebugState(DebugState.Paused | DebugState.PauseDesired | DebugState.Broken, FlagStatus.Clear);
        }

        #endregion

        #region Probes and breakpoints

        protected override string AddProbeCore(string node)
        {
            return SendProbe(node, FlagStatus.Set);
        }

        protected override string RemoveProbeCore(string node)
        {
            return SendProbe(node, FlagStatus.Clear);
        }

        private string SendProbe(string node, FlagStatus status)
        {
            // A non-signal gets no probe: nothing is sent and null is returned.
            if (_debugMaps.GetBlockDiagramObjectType(node) != BlockDiagramObjectType.Signal)
            {
                return null;
            }
            Send(new ChangeSignalProbedOp(_debugMaps.GetSignalIndex(node), _debugMaps.GetSignalDebugIndex(node), ProbeMode.RegularProbe, status,
                ChangeSignalProbedOp.ProbedObjectType.Other));
            // The probe's identifier is the signal's own identifier.
            return node;
        }

        protected override Task<string> SetUnconditionalBreakpointCoreAsync(string locationIdentifier)
        {
            // The send happens synchronously; the task is already complete when returned.
            return Task.FromResult(SendBreakpoint(locationIdentifier, FlagStatus.Set, null));
        }

        protected override Task<string> SetConditionalBreakpointCoreAsync(string locationIdentifier, string breakpointConditionJsonString)
        {
            return Task.FromResult(SendBreakpoint(locationIdentifier, FlagStatus.Set, breakpointConditionJsonString));
        }

        protected override Task<string> ClearBreakpointCoreAsync(string locationIdentifier)
        {
            return Task.FromResult(SendBreakpoint(locationIdentifier, FlagStatus.Clear, null));
        }

        /// <summary>
        /// A node breaks before it runs; a wire breaks when its value arrives (with the condition, if any, on that value).
        /// An identifier the debug maps do not know gets no breakpoint (null).
        /// </summary>
        private string SendBreakpoint(string locationIdentifier, FlagStatus status, string conditionJsonString)
        {
            switch (_debugMaps.GetBlockDiagramObjectType(locationIdentifier))
            {
                // A node uses its debug index before the node; a signal also sends its signal
                // index and the condition, which is null for an unconditional breakpoint or a
                // clear.
                case BlockDiagramObjectType.Node:
                    Send(new ChangeUserBreakpointsOp(_debugMaps.GetNodeBeforeDebugIndex(locationIdentifier), NodeDebugMode.NodeBreakpoint, status));
                    return locationIdentifier;
                case BlockDiagramObjectType.Signal:
                    Send(new ChangeUserBreakpointsOp(_debugMaps.GetSignalDebugIndex(locationIdentifier), NodeDebugMode.SignalBreakpoint, status,
                        _debugMaps.GetSignalIndex(locationIdentifier), conditionJsonString));
                    return locationIdentifier;
                default:
                    return null;
            }
        }

        #endregion

        #region Highlighting and retained wire values

        protected override Task EnableHighlightExecutionCoreAsync()
        {
            // Highlighting runs the VI a node at a time: the target reports each node it ran and goes on when the
            // highlight of that node is done.
            _trafficCop.EnableHighlighting();
            _trafficCop.ExecuteOrDelayCommand(CommandType.SetExecutionHighlighting, () => SendDebugState(DebugState.SingleStepping, FlagStatus.Set));
            return Task.CompletedTask;
        }

        protected override Task DisableHighlightExecutionCoreAsync()
        {
            _trafficCop.DisableHighlighting();
            _trafficCop.ExecuteOrDelayCommand(CommandType.SetExecutionHighlighting, () => SendDebugState(DebugState.SingleStepping, FlagStatus.Clear));
            return Task.CompletedTask;
        }

        protected override void DoFinishedHighlighting(uint finishedHighlightingOpaqueCookieArgument)
        {
            // The highlighted node is shown: the target goes on to the next one, unless the user paused meanwhile.
            if (!DoGetCurrentDebugState().HasFlag(DebugState.PauseDesired))
            {
                _trafficCop.ExecuteOrDelayCommand(CommandType.DoResume, SendResume);
            }
        }

        /// <summary>
        /// The target sends probe values only for probed signals; it keeps no other wire values.
        /// </summary>
        protected override Task EnableRetainWireValuesCoreAsync() => Task.CompletedTask;

        /// <summary>
        /// Nothing to tell the target when retained wire values are turned off either.
        /// </summary>
        protected override Task DisableRetainWireValuesCoreAsync() => Task.CompletedTask;

        #endregion

        private void SendDebugState(DebugState state, FlagStatus status)
        {
            Send(new ChangeDebugStateOp(state, status));
        }

        private void SendNodeMode(DebugIndex debugIndex, NodeDebugMode mode, FlagStatus status)
        {
            // Node modes reuse the user-breakpoints message without a signal index.
            Send(new ChangeUserBreakpointsOp(debugIndex, mode, status));
        }

        private void Send(IMethodDescription method)
        {
            // A disposed debugger throws rather than sends.
            ThrowIfDisposed();
            try
            {
                // Only a disconnect is swallowed; any other protocol exception reaches the caller.
                _debugAsyncChannel.SendCommit(method);
            }
            catch (RemoteNativeTargetProtocolDisconnectedException)
            {
                // A target that went away has nothing left to debug.
            }
        }

        protected override void DisposeManagedResources()
        {
            RemoteNativeTargetEventSource.Log.RemoteNativeDebugVIDisposed(_remoteVI);
            // Handlers go first, so no report reaches this debugger while the rest is torn down.
            _debugMediator.ChangeDebugState -= OnChangeDebugState;
            _debugMediator.EnQPendingNode -= OnEnQPendingNode;
            _debugMediator.ShowBreakNodeIndex -= OnShowBreakNodeIndex;
            _debugMediator.AutoProbeVal -= OnAutoProbeVal;
            _debugMediator.UpdateProbeValue -= OnUpdateProbeValue;
            _debugMediator.StartHighlighting -= OnStartHighlightingFromTarget;
            _debugMediator.SubVICall -= OnSubVICall;
            _debugMediator.NextGenSubVICalleeInfoAck -= OnNextGenSubVICalleeInfoAck;
            // Commands and handlers still held are dropped and never run.
            _trafficCop.InvalidateDelayedOperations();
            // A waiting running-callees request completes with false instead of hanging.
            Interlocked.Exchange(ref _runningCalleesRequest, null)?.TrySetResult(false);
            base.DisposeManagedResources();
        }

        /// <summary>
        /// The target reports the node it highlights, not the values on its wires.
        /// </summary>
        private sealed class EmptySignalsDataInfo : ISignalsDataInfo
        {
            /// <summary>
            /// One shared instance serves every highlight, since it holds no state.
            /// </summary>
            public static readonly EmptySignalsDataInfo Instance = new EmptySignalsDataInfo();

            public IEnumerable<string> WireIdentifiers => Enumerable.Empty<string>();

            public object GetNewWireValue(string wireIdentifier) => null;
        }
    }
}
