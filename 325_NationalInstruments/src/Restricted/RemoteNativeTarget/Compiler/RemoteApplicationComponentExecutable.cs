using System;
using System.ComponentModel;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.RemoteNativeTarget.Compiler;
using NationalInstruments.Restricted.RemoteNativeTarget.EventTracing;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// This class is an executable class for running a launch definition.
    /// </summary>
    public class RemoteApplicationComponentExecutable : ITopLevelExecutable
    {
        /// <summary>
        /// Constructor for a ComponentExecutable.
        /// </summary>
        /// <param name="editorName">The name of the diagram in the editor environment.</param>
        /// <param name="runtimeName">The name of the diagram in the runtime environment.</param>
        /// <param name="remoteTargetPackageManager">The RemoteTargetPackageManager to use for communications with the remote device.</param>
        /// <param name="executionTarget">The execution target that owns this application.</param>
        public RemoteApplicationComponentExecutable(CompilableDefinitionName editorName, string runtimeName, IRemoteTargetPackageManager remoteTargetPackageManager, IExecutionTarget executionTarget)
        {
            // It's expected that callers will verify this value before calling the constructor.
            Verifier.VerifyArgumentIsNotNull(remoteTargetPackageManager, nameof(remoteTargetPackageManager));
            // Both the package manager and the execution target are required, and a null for
            // either is rejected before anything is logged or stored.
            Verifier.VerifyArgumentIsNotNull(executionTarget, nameof(executionTarget));
            
            RemoteNativeTargetEventSource.Log.RemoteApplicationExecutableCreated(editorName, runtimeName);
            _remoteTargetPackageManager = remoteTargetPackageManager;
            CompiledName = editorName;
            RuntimeName = runtimeName;
            CreatedDate = DateTime.Now;
            ExecutionTarget = executionTarget;

            // A new executable starts Idle, so the first BeginRunAsync always raises a change to
            // Reserved.
            _currentExecutionState = DefaultExecutionState.Idle;
        }

        /// <inheritdoc />
        public event EventHandler<CurrentStateChangedEventArgs<ISimpleExecutionState>> CurrentSimpleExecutionStateChanged;

        /// <inheritdoc />
        public event EventHandler<CurrentStateChangedEventArgs<ISimpleExecutionState>> CurrentSimpleExecutionStateChanging;

        /// <inheritdoc />
        public event EventHandler<ErrorReportedEventArgs> ErrorReported
        {
            // Subscriptions to this event are discarded, so handlers added here are never called.
            add { }
            remove { }
        }

        /// <inheritdoc />
        public event EventHandler<ExecutionStoppedEventArgs> ExecutionStopped
        {
            add { }
            remove { }
        }

        /// <inheritdoc />
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            add { }
            remove { }
        }

        /// <inheritdoc />
        public string CompiledComponentName => CompiledName.OwningComponentRuntimeName;
        
        /// <inheritdoc />
        public CompilableDefinitionName CompiledName { get; }

        /// <inheritdoc />
        public DateTime CreatedDate { get; }

        /// <inheritdoc />
        public ISimpleExecutionState CurrentSimpleExecutionState
        {
            get { return _currentExecutionState; }
            private set
            {
                // Setting the same state again raises neither event, so listeners only see real
                // transitions.
                if (_currentExecutionState == value)
                {
                    return;
                }
                // The args carry the old and new state, and the same instance goes to both the
                // Changing and Changed handlers.
                var args = new CurrentStateChangedEventArgs<ISimpleExecutionState>(ExecutionTarget, this, _currentExecutionState, value);

                // Changing handlers run while the old state is still current, and Changed handlers
                // run after it has been replaced.
                CurrentSimpleExecutionStateChanging?.Invoke(this, args);
                _currentExecutionState = value;
                CurrentSimpleExecutionStateChanged?.Invoke(this, args);
            }
        }

        /// <inheritdoc />
        public IExecutionTarget ExecutionTarget { get; }

        /// <inheritdoc />
        public IRuntimeExecutionTarget RuntimeExecutionTarget => ExecutionTarget;

        /// <inheritdoc />
        public NationalInstruments.Composition.ICompositionHost Host => ((IRuntimeExecutionTarget)ExecutionTarget).Host;

        /// <inheritdoc />
        public bool IsInitialized => true;

        /// <inheritdoc />
        public bool IsRunInProgressAsTopLevel => false;

        /// <inheritdoc />
        public bool MatchesUnmodifiedSource => true;

        /// <inheritdoc />
        public string RuntimeName { get; }

        /// <inheritdoc />
        public Task AbortAsync() => throw new NotImplementedException();

        /// <inheritdoc />
        public async Task BeginRunAsync()
        {
            // The state is Reserved for the whole remote run, and it is set before the package
            // name is built.
            CurrentSimpleExecutionState = DefaultExecutionState.Reserved;
            try
            {
                // The package name is derived from the last segment of the compiled source name.
                var packageName = RemoteTargetComponentDeployerHelper.MakeIpkPackageName(CompiledName.SourceName.Last);
                // The run cannot be cancelled from here; the await lasts until the package manager
                // reports completion.
                await _remoteTargetPackageManager.RunApplicationAsync(packageName, CompileCancellationToken.NonCancellableToken);
            }
            finally
            {
                // The state returns to Idle whether the run completes or throws.
                CurrentSimpleExecutionState = DefaultExecutionState.Idle;
            }
        }

        private ISimpleExecutionState _currentExecutionState;

        private readonly IRemoteTargetPackageManager _remoteTargetPackageManager;
    }
}
