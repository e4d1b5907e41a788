/*
 * Drives one compiled VI on a remote target by sending protocol ops over two logical send channels
 * and reacting to events raised by a RemoteExecutionMediator. A run is two steps: DoBeginRun sends
 * ReserveHierarchy, and the ReserveHierarchyAck handler marks the VI running and then sends
 * StartRunOp. An abort first asks the target which top-level VI is running, waits for that reply,
 * then sends DoResetOp and waits until that VI stops running top-level. State reports from the
 * runtime engine arrive through SetVIExecState, are kept raw in _execState and are mapped to the
 * framework's execution state. Each mediator event calls only its most recently added handler, and
 * the handlers added in the constructor are removed in DisposeCore.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution;
using NationalInstruments.Restricted.RemoteNativeTarget.Resources;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    // Note: Clone is not supported
    internal class RemoteNativeExecutableFunction : NativeTopLevelPanelExecutable, IRemoteExecutionSync, IDisposable, IDotNetExecutionSupport
    {
        /// <summary>
        /// The op-code channel carries DoResetOp during abort. The async channel carries
        /// ReserveHierarchy, StartRunOp and GetTopLevelCallerVI. Both must be attached when the
        /// constructor runs.
        /// </summary>
        private readonly ILogicalSendChannel _executionOpCodeChannel;
        private readonly ILogicalSendChannel _executionAsyncChannel;

        private readonly RemoteExecutionMediator _executionMediator;
        /// <summary>
        /// Raw state last reported by the runtime engine. It starts as viIdle and is what the
        /// ExecutionState override returns.
        /// </summary>
        private ExecutionState _execState;
        /// <summary>
        /// This flag and the next field cache MatchesUnmodifiedSource, which is computed on first
        /// read by CalculateSourceName.
        /// </summary>
        private bool _matchesUnmodifiedSourceInitialized;
        private bool _matchesUnmodifiedSource;

        public RemoteNativeExecutableFunction(CompilableDefinitionName editTimeName,
                                              string runTimeName,
                                              INativeRuntimeExecutionTarget target,
											  PlatformDispatcher uiDispatcher,
                                              ILogicalSendChannel executionOpCodeChannel,
                                              ILogicalSendChannel executionAsyncChannel,
                                              RemoteExecutionMediator executionMediator,
                                              ServerVIIdentifier id,
                                              Reentrancy reentrancy,
                                              VITDInfo viTDInfo)
            : base(editTimeName, runTimeName, target, uiDispatcher, null, null)
        {                                    
            // the channels will be disconnected now, so for local channels and remote exec targets 
            // (like TCP, you will get a disconnected exception, for 
            // the debug target (which will not have a disconnected exception for local
            // channels), you will connect on debug target restart
            Func<string, Exception> disconnectAction = channelName =>
                new RemoteNativeTargetProtocolDisconnectedException("Attempt to create RemoteNativeExecutable while " + channelName + " not connected!");

            // Each check pairs the attached-state condition with disconnectAction, which builds a
            // disconnected-protocol exception whose message names the failing channel.
            Verifier.Verify(executionOpCodeChannel, executionOpCodeChannel.State == ChannelState.Attached, disconnectAction, "executionOpCodeChannel");
            Verifier.Verify(executionAsyncChannel, executionAsyncChannel.State == ChannelState.Attached, disconnectAction, "executionAsyncChannel");

            _executionOpCodeChannel = executionOpCodeChannel;
            _executionAsyncChannel = executionAsyncChannel;
            _executionMediator = executionMediator;
            ServerVIIdentifier = id;
            Reentrancy = reentrancy;
            TypeMapInfo = viTDInfo;
            // Each mediator event invokes only its last subscriber, so these handlers receive the
            // messages only while they are the most recent ones added.
            _executionMediator.SetVIExecState += UpdateVIExecStateFromRuntimeEngine;
            _executionMediator.ReserveHierarchyAck += OnReserveHierarchyAck;

            // Initialize to Idle
            _execState = ExecutionState.viIdle;
        }

        public override string ToString()
        {
            return CompiledName.ToString();
        }

        internal ServerVIIdentifier ServerVIIdentifier { get; }

        internal Reentrancy Reentrancy { get; }

        internal VITDInfo TypeMapInfo { get; }

        private void CalculateSourceName()
        {
            // The source counts as unmodified only when the compiled name has no subscope. For
            // example, a null or empty Subscope gives true, and any non-empty one gives false.
            _matchesUnmodifiedSource = string.IsNullOrEmpty(CompiledName.Subscope);
            _matchesUnmodifiedSourceInitialized = true;
        }

        public override bool MatchesUnmodifiedSource
        {
            get
            {
                if (!_matchesUnmodifiedSourceInitialized)
                {
                    CalculateSourceName();
                }

                return _matchesUnmodifiedSource;
            }
        }

        /// <summary>
        /// Messages that arrive after dispose or detach are dropped. _execState is assigned before
        /// the conversion, so if ToDefaultExecutionState or SetCurrentState throws
        /// ArgumentException, the raw state is already updated while CurrentState keeps its old
        /// value.
        /// </summary>
        internal void UpdateVIExecStateFromRuntimeEngine(object sender, SetVIExecStateEventArgs args)
        {
            if (IsDisposed || IsDetached)
            {
                return;
            }

            try
            {
                _execState = args.VIExecState;
                SetCurrentState(_execState.ToDefaultExecutionState());
            }
			catch (ArgumentException)
			{
				// ignoring since we can't retreive the current execution state, which can happen if the VI can't compile
				// which is assumed to be not very severe
			}
			catch (ObjectDisposedException)
			{
				// ignoring public api exposure
			}
		}

        /// <summary>
        /// A paused state is only logged as unexpected. It is still passed on to the base class.
        /// </summary>
        protected override void SetCurrentState(DefaultExecutionState newState, ExecutionStateChangeReason reason = ExecutionStateChangeReason.NotSpecified)
        {
            if (newState.IsRunningButPaused())
            {
                Log.ReportError(978152595, "Execution changes only track non-paused states, why are we setting the execution state to RunningButPaused?");
            }
            base.SetCurrentState(newState, reason);
        }

        /// <summary>
        /// Moves to Running with reason LoadEvent and keeps the running-top-level flag of the
        /// current state. It is meant for a VI that is already reserved, and an idle VI is only
        /// logged.
        /// </summary>
        internal void NotifyCurrentStateIsRunningAlready()
        {
            if (CurrentState.IsIdle())
            {
                Log.ReportError(2322684599, "We're only supposed to call this method when the VI is Reserved");
            }

            var newState = new DefaultExecutionState(BriefExecutionState.Running, CurrentState.IsRunningTopLevel());
            SetCurrentState(newState, ExecutionStateChangeReason.LoadEvent);
        }

        private void ReportError(RemoteNativeTargetProtocolException e)
        {
            // The localized communication-error prefix and the exception message become one line.
            // For example, a message "timeout" becomes "<prefix>: timeout".
            var errorMessage = string.Format(CultureInfo.CurrentCulture, "{0}: {1}",
                                LocalizedStrings.CommErrorMessage, e.Message);;
			OnExecutionError(new RemoteErrorReportedEventArgs(this, errorMessage));
        }

        #region Execution Process Sequence Message Handler

        /// <summary>
        /// Second step of a run, reached after the target acknowledges the ReserveHierarchy sent by
        /// DoBeginRun.
        /// </summary>
        private void OnReserveHierarchyAck(object sender, EventArgs args)
        {
            if (IsDisposed || IsDetached)
            {
                return;
            }

            try
            {
                // Raising SetVIExecState through the mediator routes viRunning back to the last
                // subscriber, normally UpdateVIExecStateFromRuntimeEngine. This marks the VI
                // running before StartRunOp is sent.
                _executionMediator.OnSetVIExecState(ExecutionState.viRunning);
                _executionAsyncChannel.SendCommit(new StartRunOp());
            }
			catch (RemoteNativeTargetProtocolDisconnectedException)
			{
				// ignore if disconnected, expected to crash while running
			}
			catch (RemoteNativeTargetProtocolException e)
            {
                ReportError(e);
            }
        }


        #endregion

        protected override ExecutionState ExecutionState
        {
            get { return _execState; }
        }

        /// <summary>
        /// A disconnect during abort is ignored. Any other protocol error is reported through
        /// ReportError and is not rethrown to the caller.
        /// </summary>
        protected override async Task AbortCoreAsync(CancellationToken token)
        {
            ThrowIfDetached();

            try
            {
                var topLevelVI = await GetTopLevelCallerVIAsync(token);

                // The monitor is created before DoResetOp is sent, so a state change that follows
                // the reset at once is still observed. Its task completes once the top-level VI's
                // new state is no longer running top-level.
                using (var executionIdleMonitor = new NativeTopLevelPanelExecutable.ExecutionMonitor(topLevelVI,
                                                    e => !e.NewExecutionState.IsRunningTopLevel(),
                                                    token))
                {
                    _executionOpCodeChannel.SendCommit(new DoResetOp());

                    // If the top-level VI already stopped, nothing is awaited and the monitor is
                    // disposed at once.
                    if (!topLevelVI.CurrentState.IsRunningTopLevel())
                        return;

                    await executionIdleMonitor.Task;
                }
            }
			catch (RemoteNativeTargetProtocolDisconnectedException)
			{
				// ignore if disconnected, expected to crash while running
			}
			catch (RemoteNativeTargetProtocolException e)
            {
                ReportError(e);
            }
        }

        /// <summary>
        /// Makes a one-shot request. The handler detaches itself after the first ack, and a
        /// canceled token also detaches it and cancels the task.
        /// </summary>
        private Task<RemoteNativeExecutableFunction> GetTopLevelCallerVIAsync(CancellationToken token)
        {
            NITaskCompletionSource<RemoteNativeExecutableFunction> taskCompletionSource =
                new NITaskCompletionSource<RemoteNativeExecutableFunction>(
                    "Get top level caller VI for remote through RT Protocol.");
            EventHandler<GetRunningTopLevelVIAckEventArgs> handleGetTopLevelCallerVIAck = null;
            // The handler lambda captures this variable, so it must be declared before the lambda.
            // It is disposed once the ack has been handled.
            var registration = default(CancellationTokenRegistration);

            handleGetTopLevelCallerVIAck = (sender, args) =>
            {
                // The ack's ServerVIIdentifier is resolved on the execution target. If the
                // identifier matches no executable, the task is canceled instead of completed.
                var runningTopLevel = ((RemoteExecutionTarget)ExecutionTarget).GetExecutableByServerVIID(args.RunningTopLevelServerVIID);
                if (runningTopLevel != null)
                {
                    taskCompletionSource.TrySetResult(runningTopLevel);
                }
                else
                {
                    taskCompletionSource.TrySetCanceled();
                }
                // synchronization is not needed since this is done on the UI thread.
                _executionMediator.GetRunningTopLevelVIAck -= handleGetTopLevelCallerVIAck;
                registration.Dispose();
            };

            _executionMediator.GetRunningTopLevelVIAck += handleGetTopLevelCallerVIAck;

            // Cancelling the token completes the task as canceled and removes the handler.
            registration = token.Register(() =>
            {
                taskCompletionSource.TrySetCanceled();
                _executionMediator.GetRunningTopLevelVIAck -= handleGetTopLevelCallerVIAck;
            });

            // The request goes out only after the handler and the cancellation registration are
            // both in place, so an ack cannot arrive with nothing listening.
            SendGetRunningTopLevelVI();

            // Wait for the response.
            return taskCompletionSource.Task;
        }

        private void SendGetRunningTopLevelVI()
        {
            _executionAsyncChannel.SendCommit(new GetTopLevelCallerVI());
        }

        // Use Channel to dispatch
        protected override void DoBeginRun()
        {
            // First step of a run. The actual start waits for ReserveHierarchyAck, which is
            // handled in OnReserveHierarchyAck.
            ThrowIfDetached();

            try
            {
                _executionAsyncChannel.SendCommit(new ReserveHierarchy());
            }
			catch (RemoteNativeTargetProtocolDisconnectedException)
			{
				// ignore if disconnected, expected to crash while running
			}
            catch (RemoteNativeTargetProtocolException e)
            {
                ReportError(e);
            }
        }

        public event EventHandler Detached;

        /// <summary>
        /// An operation has been attempted on the executable when it is already detached.  This 
        /// should generally be an invariant since we should disconnect execution buttons and 
        /// should assert or return if method called is externally accessible.
        /// </summary>
        private void ThrowIfDetached()
        {
            if (IsDetached)
            {
                Log.Assert(1740457305, false, "The executable is already detached.  Why are we still calling methods on it?");
            }
        }

        /// <summary>
        /// A second call returns early. The detached flag is set before subscribers are notified,
        /// so handlers that test IsDetached drop later target messages, and only then is the state
        /// forced to Idle.
        /// </summary>
        internal void Detach()
        {
            if (IsDetached)
            {
                return;
            }

            SetDetached();

            // Anyone using this notification becomes responsible for cleaning
            // up the same way you do when the executables on a Virtual Instrument
            // Cache Entry are about to be disposed from the destroy notification.
            var detached = Detached;
            // The handler list is copied to a local first, so a subscriber removed during the call
            // does not cause a null invocation.
            detached?.Invoke(this, EventArgs.Empty);

            SetCurrentState(DefaultExecutionState.Idle, ExecutionStateChangeReason.LoadEvent);
        }

        public override Task<ICluster> OccurEventAsync(uint instanceId, uint eventTypeId, object eventData, string runtimeDataType, bool mustCompletedBeforeAbort)
        {
            throw new InvalidOperationException("OccurEvent is not implemented");
        }

        /// <summary>
        /// The path holds a single entry: the encoded runtime name built from the compiled source
        /// name, the owning component's runtime name, the subscope and the target name.
        /// </summary>
        protected override IEnumerable<CallStackEntry> DoGetClonePath()
        {
            var callerPath = new List<CallStackEntry>();

            // We can utilize the runtime name but we need to assign it a runtime name
            var runtimeName = new CompilableDefinitionName(CompiledName.SourceName, CompiledOwningComponentRuntimeName, CompiledName.Subscope).ConvertToEncodedRuntimeName(((RemoteExecutionTarget)ExecutionTarget).TargetName);

            // PATH
            callerPath.Add(new CallStackEntry(runtimeName, null, 0, CompiledOwningComponentRuntimeName));

            return callerPath;
        }

        /// <summary>
        /// Invariants are checked first, so a missing channel or mediator is caught before the
        /// mediator handlers are removed.
        /// </summary>
        protected override void DisposeCore()
        {
            this.CheckObjectInvariants();
            UnsubscribeExecutionMediatorEvents();
            base.DisposeCore();
        }

        private void UnsubscribeExecutionMediatorEvents()
        {
            _executionMediator.SetVIExecState -= UpdateVIExecStateFromRuntimeEngine;
            _executionMediator.ReserveHierarchyAck -= OnReserveHierarchyAck;
        }

        /// <summary>
        /// Checks that both channels and the mediator set in the constructor are non-null, then
        /// runs the base class checks.
        /// </summary>
        protected override void CheckObjectInvariants()
        {
            Verifier.VerifyValueIsNotNull(_executionOpCodeChannel, "_executionOpCodeChannel");
            Verifier.VerifyValueIsNotNull(_executionAsyncChannel, "_executionAsyncChannel");
            Verifier.VerifyValueIsNotNull(_executionMediator, "_executionMediator");
            
            base.CheckObjectInvariants();
        }

        /// <summary>
        /// Seeds the state from a snapshot by reusing the runtime-engine handler, with the same
        /// dispose, detach and exception rules.
        /// </summary>
        public void InitializeFromStateInfo(VirtualInstrumentStateInfo stateInfo)
        {
            this.UpdateVIExecStateFromRuntimeEngine(this, new SetVIExecStateEventArgs(stateInfo.ExecutionState));
        }

        /// <summary>
        /// The .NET support members return DotNetReference.Null, null or IntPtr.Zero. Every
        /// conversion member except this one also logs an error.
        /// </summary>
        public DotNetReference RegisterDotNetObject(object toRegister)
        {
            return DotNetReference.Null;
        }

        public object UnflattenToManagedData(string flattenedType, string flattenedValue)
        {
            Log.ReportError(4103931081, "UnflattenToManagedData is not implement on RemoteNativeExecutableFunction.");
            return null;
        }

        public object UnflattenToManagedData(string type, IntPtr buffer)
        {
            Log.ReportError(4216030811, "UnflattenToManagedData is not implement on RemoteNativeExecutableFunction.");
            return null;
        }

        public IntPtr CopyToNativeBuffer(string type, object buffer)
        {
            Log.ReportError(2951482562, "CopyToNativeBuffer is not implement on RemoteNativeExecutableFunction.");
            return IntPtr.Zero;
        }

        public void ReleaseDotNetReference(DotNetReference dotNetReference)
        {
        }

        /// <summary>
        /// Both this member and the explicit interface implementation below call the base Dispose.
        /// </summary>
        internal new void Dispose()
        {
            base.Dispose();
        }

        void IDisposable.Dispose()
        {
            base.Dispose();
        }
    }
}
