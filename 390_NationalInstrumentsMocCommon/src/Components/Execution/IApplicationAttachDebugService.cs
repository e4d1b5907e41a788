using System.Threading.Tasks;
using NationalInstruments.Compiler;

namespace NationalInstruments.MocCommon.Components.Execution
{
    /// <summary>
    /// Provides support for attaching a debugger to an application.
    /// </summary>
    public interface IApplicationAttachDebugService
    {
        /// <summary>
        /// Begins attaching to the application.
        /// </summary>
        /// <param name="compileCancellationToken">The token used to cancel the operation.</param>
        Task BeginAttachAsync(CompileCancellationToken compileCancellationToken);

        /// <summary>
        /// Detaches from the application.
        /// </summary>
        /// <param name="cancellationToken">The token used to cancel the operation.</param>
        Task DetachAsync(CompileCancellationToken cancellationToken);
    }
}
