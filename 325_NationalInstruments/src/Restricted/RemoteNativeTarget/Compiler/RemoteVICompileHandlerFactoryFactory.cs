using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Provides an EnvoyServiceFactory for <see cref="RemoteVICompileHandlerFactory"/> for remote executable targets.
    /// </summary>
    [BindsToKeyword("RemoteExecutionTarget")]
    [ExportEnvoyServiceFactory(typeof(ITargetCompileHandlerFactory))]
    public class RemoteVICompileHandlerFactoryFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // Registered for RemoteExecutionTarget, so this factory only applies to remote
            // executable targets.
            return new RemoteVICompileHandlerFactory();
        }
    }
}
