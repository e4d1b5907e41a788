/*
 * Registers RemoteTypeCompileHandlerFactory as a target compile handler factory for envoys bound
 * to the RemoteExecutionTarget keyword.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Provides an EnvoyServiceFactory for <see cref="RemoteTypeCompileHandlerFactory"/> for remote executable targets.
    /// </summary>
    [BindsToKeyword("RemoteExecutionTarget")]
    [ExportEnvoyServiceFactory(typeof(ITargetCompileHandlerFactory))]
    public class RemoteTypeCompileHandlerFactoryFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // Each call returns a new instance, built directly rather than through
            // Host.CreateInstance as the source library factory does.
            return new RemoteTypeCompileHandlerFactory();
        }
    }
}
