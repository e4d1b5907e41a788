using System;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Execution;

namespace NationalInstruments.RemoteNativeTarget.Execution
{
    /// <summary>
    /// This type represents a process that houses a built application.
    /// For example, this is the class used to represent the application process
    /// spawned by the built application deployer service.
    /// </summary>
    public abstract class ApplicationProcess : Disposable, IDebugAttachable
    {
        /// <summary>
        /// Gets the process name.
        /// </summary>
        /// <value>
        /// The process name.
        /// </value>
        public abstract string ProcessName { get; }

        /// <summary>
        /// Gets the process identifier.
        /// </summary>
        /// <value>
        /// The process identifier.
        /// </value>
        public abstract int ProcessId { get; }

        /// <summary>
        /// Checks whether the application has exited.
        /// </summary>
        public abstract bool HasExited { get; }

        /// <summary>
        /// Notification sent when this <see cref="ApplicationProcess"/> exits.
        /// </summary>
        public abstract event EventHandler Exited;

        /// <summary>
        /// Gets the debug service name.
        /// </summary>
        /// <value>
        /// The debug service name.
        /// </value>
        public string DebugServiceName => new NativeDebugServiceName(ProcessName, ProcessId).ServiceName;

        /// <summary>
        /// Represents a method that asynchronously attempts to terminate the application process
        /// wrapped by this <see cref="ApplicationProcess"/> instance.
        /// </summary>
        /// <returns>
        /// A task that represents the asynchronous operation. The task result contains a value that indicates 
        /// whether the application process was successfully terminated.
        /// </returns>
        protected abstract Task<bool> TryTerminateApplicationProcessAsync();

        /// <summary>
        /// Asynchronously attempts to terminate the application process
        /// wrapped by this <see cref="ApplicationProcess"/> instance.
        /// </summary>
        /// <returns>
        /// A task that represents the asynchronous operation. The task result contains a value that indicates 
        /// whether the application process was successfully terminated.
        /// </returns>
        public Task<bool> TryTerminateAttachableAsync() => TryTerminateApplicationProcessAsync();
    }
}
