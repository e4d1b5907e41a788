using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Components.Execution
{
    /// <summary>
    /// Provides support for attaching to built applications for debugging.
    /// </summary>
    public interface IBuiltApplicationAttachService
    {
        /// <summary>
        /// Attaches to the given attachable.
        /// </summary>
        /// <param name="debugAttachableIdentifier">Identifies what to attach to.</param>
        /// <param name="cancellationToken">The token used to cancel the operation.</param>
        /// <returns>The debug target.</returns>
        Task<ITargetScopeService> AttachAsync(DebugAttachableIdentifier debugAttachableIdentifier, CompileCancellationToken cancellationToken);

        /// <summary>
        /// Aborts the debug session of the given target.
        /// </summary>
        /// <param name="debugTarget">The debug target.</param>
        Task AbortDebugSessionAsync(ITargetScopeService debugTarget);

        /// <summary>
        /// Aborts all debug sessions.
        /// </summary>
        Task AbortAllDebugSessionsAsync();

        /// <summary>
        /// Gets whether a debugger is attached.
        /// </summary>
        bool IsAttachedAndDebugging { get; }
    }
}
