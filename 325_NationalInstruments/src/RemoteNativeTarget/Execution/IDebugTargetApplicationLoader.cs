using System.Threading.Tasks;
using NationalInstruments.Compiler;

namespace NationalInstruments.RemoteNativeTarget.Execution
{
    /// <summary>
    /// An interface for loading a debug target application onto a remote target.
    /// </summary>
    internal interface IDebugTargetApplicationLoader
    {
        /// <summary>
        /// Copies the application onto the target and launches the application on the debug target.
        /// </summary>
        /// <param name="serviceContainer">A service container to be passed along.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The value to provide to the load delegate's cleanup argument (presumably used by the load delegate itself to clean up).</returns>
        Task<System.IDisposable> LoadApplicationOntoDebugTargetAsync(DebugAttachmentServiceContainer serviceContainer, CompileCancellationToken cancellationToken);
    }
}
