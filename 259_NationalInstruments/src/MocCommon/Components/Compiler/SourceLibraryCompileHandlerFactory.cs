/*
 * Supplies the compiler with a new SourceLibraryCompileHandler, bound to the given parent compiler
 * and activity manager, on each Create call.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    public sealed class SourceLibraryCompileHandlerFactory : EnvoyService, ITargetCompileHandlerFactory
    {
        public TargetCompileHandler Create(DelegatingTargetCompiler parent, IScheduledActivityManager scheduledActivityManager)
        {
            return new SourceLibraryCompileHandler(parent, scheduledActivityManager);
        }
    }
}
