using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Execution
{
    /// <summary>
    /// Finds the component debug files of a running application; the attach loaders read them before attaching.
    /// </summary>
    public abstract class ComponentDebugFilesLocator : System.IDisposable
    {
        /// <summary>
        /// Gets the paths of the component debug files.
        /// </summary>
        /// <param name="cancellationToken">The compile cancellation token.</param>
        /// <returns>The component debug file paths.</returns>
        public abstract Task<IEnumerable<string>> GetComponentDebugFilePathsAsync(CompileCancellationToken cancellationToken);

        /// <summary>
        /// Releases what the locator holds (the debug attachment disposes it before its debug target is deleted); nothing by default.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
