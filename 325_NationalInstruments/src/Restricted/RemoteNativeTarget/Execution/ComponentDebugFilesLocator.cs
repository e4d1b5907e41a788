using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Execution
{
    /// <summary>
    /// Finds the component debug files of a running application; the attach loaders read them before attaching.
    /// </summary>
    public abstract class ComponentDebugFilesLocator
    {
        /// <summary>
        /// Gets the paths of the component debug files.
        /// </summary>
        /// <param name="cancellationToken">The compile cancellation token.</param>
        /// <returns>The component debug file paths.</returns>
        public abstract Task<IEnumerable<string>> GetComponentDebugFilePathsAsync(CompileCancellationToken cancellationToken);
    }
}
