using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading.Tasks;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Represents a deployed application on the local machine
    /// </summary>
    public class LocalApplicationComponentExecutable : ITopLevelExecutable
    {
        /// <summary>
        /// Path of the built program; it is only used when BeginRunAsync launches it.
        /// </summary>
        private readonly string _builtAppPath;
        /// <summary>
        /// Construct a LocalApplicationComponentExecutable with the path to the .exe built with GCC.
        /// </summary>
        /// <param name="builtAppPath">Fully qualified path to the built application.</param>
        public LocalApplicationComponentExecutable(string builtAppPath, CompilableDefinitionName editorName, string runtimeName, IExecutionTarget executionTarget)
        {
            // No argument is checked here. A null or missing path shows up only when BeginRunAsync
            // starts the process.
            _builtAppPath = builtAppPath;
            CompiledName = editorName;
            // RuntimeName also feeds CompiledComponentName, which parses it again on every read.
            RuntimeName = runtimeName;
            ExecutionTarget = executionTarget;
            // Local wall-clock time, taken once when the object is built.
            CreatedDate = DateTime.Now;
        }

        /// <summary>
        /// The component in the deployed component file that this executable originates from
        /// </summary>
        public string CompiledComponentName => RuntimeNameHelper.GetComponentNameFromRuntimeString(RuntimeName);

        /// <summary>
        /// The name of the artifact inside the deployed component file that represents the top level exectuable this class hosts.
        /// </summary>
        public CompilableDefinitionName CompiledName
        {
            get;
        }

        /// <summary>
        /// The time this <see cref="ITopLevelExecutable"/> object was created.
        /// </summary>
        public DateTime CreatedDate { get; }

        /// <summary>
        /// The current <see cref="ISimpleExecutionState"/> of the top level exectuable.
        /// </summary>
        public ISimpleExecutionState CurrentSimpleExecutionState => DefaultExecutionState.Idle;

        /// <summary>
        /// The execution target (aka broker)  that this executable is in
        /// </summary>
        public IExecutionTarget ExecutionTarget { get; }
        
        /// <summary>
        /// The execution target (aka broker)  that this executable is in
        /// </summary>
        public IRuntimeExecutionTarget RuntimeExecutionTarget => ExecutionTarget;
        
        /// <summary>
        /// The composition host that this executable is in.
        /// </summary>
        public Composition.ICompositionHost Host => RuntimeExecutionTarget.Host;

        /// <summary>
        /// True if this <see cref="ISimpleExecutable"/> is initialized; otherwise, false.
        /// </summary>
        public bool IsInitialized => true;

        /// <summary>
        /// This property always returns false for GCC intermediate executable.
        /// </summary>
#pragma warning disable SA1615 // Element return value should be documented
        public bool IsRunInProgressAsTopLevel => false;
#pragma warning restore SA1615 // Element return value should be documented

        /// <summary>
        /// This property always returns true for GCC intermediate executable.
        /// </summary>
        public bool MatchesUnmodifiedSource => true;

        /// <summary>
        /// The runtime name of the artifact inside the deployed component file that represents the top level exectuable this class hosts.
        /// </summary>
#pragma warning disable SA1615 // Element return value should be documented
        public string RuntimeName { get; }
#pragma warning restore SA1615 // Element return value should be documented

        /// <summary>
        /// This event does nothing for a GCC intermediate executable
        /// </summary>
        public event EventHandler<CurrentStateChangedEventArgs<ISimpleExecutionState>> CurrentSimpleExecutionStateChanged { add {}  remove { } }

        /// <summary>
        /// This event does nothing for a GCC intermediate executable
        /// </summary>
        public event EventHandler<CurrentStateChangedEventArgs<ISimpleExecutionState>> CurrentSimpleExecutionStateChanging { add {}  remove { } }

        /// <summary>
        /// This event does nothing for a GCC intermediate executable
        /// </summary>
        public event EventHandler<ErrorReportedEventArgs> ErrorReported { add {} remove { } }

        /// <summary>
        /// This event does nothing for a GCC intermediate executable
        /// </summary>
        public event EventHandler<ExecutionStoppedEventArgs> ExecutionStopped { add {} remove { } }

        /// <summary>
        /// This event does nothing for a GCC intermediate executable
        /// </summary>
#pragma warning disable CS0067 // Event is never used
        public event PropertyChangedEventHandler PropertyChanged { add { } remove { } }
#pragma warning restore CS0067 // Event is never used

        /// <summary>
        /// Aborts a running <see cref="IExecutable"/>.
        /// </summary>
        /// <returns>Task that completes when executable aborts.</returns>
        public Task AbortAsync()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Begins executing this Executable in a non-blocking fashion.
        /// </summary>
        /// <returns>A task that returns when the execution of the executable has begun.</returns>
        public Task BeginRunAsync()
        {
            // Process.Start(string) in .NET 6 defaults UseShellExecute to false, so the path must
            // name a program that can run directly. The returned Process is not kept, so nothing
            // here tracks the launched app. This matches the fixed Idle state and the events that
            // never fire.
            Process.Start(_builtAppPath);
            // Completes as soon as the launch call returns and never waits for the app to exit. A
            // failed launch throws from this call instead of faulting the returned task.
            return Task.CompletedTask;
        }
    }
}
