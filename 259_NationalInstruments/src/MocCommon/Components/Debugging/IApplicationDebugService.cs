using System.Threading.Tasks;
using NationalInstruments.Compiler;

namespace NationalInstruments.MocCommon.Components.Debugging
{
    /// <summary>
    /// Service for running an application with debugging.
    /// </summary>
    public interface IApplicationDebugService
    {
        /// <summary>
        /// Begins running the application with debugging.
        /// </summary>
        /// <param name="compileCancellationToken">The cancellation token.</param>
        /// <returns>A task.</returns>
        Task BeginRunWithDebuggingAsync(CompileCancellationToken compileCancellationToken);
    }
}
