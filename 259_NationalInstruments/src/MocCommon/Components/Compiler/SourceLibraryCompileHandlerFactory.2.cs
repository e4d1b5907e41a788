/*
 * Supplies the delegating target compiler with source library compile handlers.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// A factory that will instantiate a <see cref="SourceLibraryCompileHandler"/>.
    /// </summary>
    public sealed class SourceLibraryCompileHandlerFactory : EnvoyService, ITargetCompileHandlerFactory
    {
        /// <inheritdoc />
        public TargetCompileHandler Create(DelegatingTargetCompiler parent, IScheduledActivityManager scheduledActivityManager)
        {
            // Each call returns a new handler bound to the given parent compiler and activity
            // manager.
            return new SourceLibraryCompileHandler(parent, scheduledActivityManager);
        }
    }
}
