/*
 * Envoy service that acts as an ITargetCompileHandlerFactory, creating NonCompilingCompileHandler
 * instances for a given delegating target compiler and scheduled activity manager.
 */
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Factory method for NonCompilingCompileHandler
    /// </summary>
    public sealed class NonCompilingCompileHandlerFactory : NationalInstruments.SourceModel.Envoys.EnvoyService, ITargetCompileHandlerFactory
    {
        /// <inheritdoc />
        public NationalInstruments.Compiler.TargetCompileHandler Create(DelegatingTargetCompiler targetCompiler, Core.IScheduledActivityManager scheduledActivityManager)
        {
            // Each call returns a new handler; both arguments go unchanged to the handler's base
            // constructor.
            return new NonCompilingCompileHandler(targetCompiler, scheduledActivityManager);
        }
    }
}
