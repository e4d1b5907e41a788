using System;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Components.Execution
{
    /// <summary>
    /// Represents something running that a debugger can attach to.
    /// </summary>
    public interface IDebugAttachable : IDisposable
    {
        /// <summary>
        /// Raised when the attachable has exited.
        /// </summary>
        event EventHandler Exited;

        /// <summary>
        /// Gets whether the attachable has exited.
        /// </summary>
        bool HasExited { get; }

        /// <summary>
        /// Tries to terminate the attachable.
        /// </summary>
        /// <returns>True if the attachable was terminated.</returns>
        Task<bool> TryTerminateAttachableAsync();

        /// <summary>
        /// Gets the name of the debug service.
        /// </summary>
        string DebugServiceName { get; }
    }

    /// <summary>
    /// Provides running attachables.
    /// </summary>
    public interface IDebugAttachableProviderService
    {
        /// <summary>
        /// Gets the running attachable for the given debug service name.
        /// </summary>
        /// <param name="debugServiceName">The debug service name.</param>
        /// <returns>The running attachable.</returns>
        IDebugAttachable GetRunningAttachable(DebugServiceName debugServiceName);
    }
}
