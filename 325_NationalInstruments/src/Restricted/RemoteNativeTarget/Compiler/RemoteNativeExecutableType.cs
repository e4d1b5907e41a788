using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Keeps the local executable's run state in step with state updates pushed from the remote
    /// target through the mediator.
    /// </summary>
    internal class RemoteNativeExecutableType : NativeExecutableType, IRemoteExecutionSync, IDisposable
    {
        private readonly RemoteExecutionMediator _mediator;

        public RemoteNativeExecutableType(INativeRuntimeExecutionTarget target, PlatformDispatcher uiDispatcher, CompilableDefinitionName compiledName, string runtimeName, RemoteExecutionMediator mediator)
            : base(target, uiDispatcher, compiledName, runtimeName)
        {
			_mediator = mediator;
            // Subscribed for the object's lifetime; DisposeCore removes this handler so the
            // mediator does not keep a disposed instance alive.
            _mediator.SetVIExecState += ExecStateSetter;
		}

        public void InitializeFromStateInfo(VirtualInstrumentStateInfo stateInfo)
        {
            // Seeds the state from a snapshot by going through the same path as live updates, so
            // the disposed check applies here too.
            ExecStateSetter(this, new SetVIExecStateEventArgs(stateInfo.ExecutionState));
        }

        private void ExecStateSetter(object sender, SetVIExecStateEventArgs args)
        {
            if (!IsDisposed)
            {
                //If the executable type is disposed, the currentstate has changed its type to DisposedState
                //and has unregistered from the error mediator, so we don't receive error events anymore.
                //VIState-sync timer will send VI state updates for a disposing VI, so since the event 
                //yields from there, we need to check the disposed state here before trying to update the VIState.
                SetCurrentState(args.VIExecState.ToDefaultExecutionState(), ExecutionStateChangeReason.NotSpecified);
            }
        }

        protected override void DisposeCore()
        {
            _mediator.SetVIExecState -= ExecStateSetter;
            base.DisposeCore();
        }

        void IDisposable.Dispose()
        {
            // Routes the explicit interface call to the base disposal, which ends in DisposeCore
            // and the unsubscribe.
            base.Dispose();
        }
    }
}
