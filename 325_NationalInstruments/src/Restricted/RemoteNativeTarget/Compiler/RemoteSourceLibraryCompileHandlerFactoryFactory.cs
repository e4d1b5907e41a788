using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Provides an envoy service for creating a <see cref="NationalInstruments.MocCommon.Components.Compiler.SourceLibraryCompileHandlerFactory"/> for a remote target.
    /// </summary>
    [BindsToKeyword("RemoteExecutionTarget")]
    [ExportEnvoyServiceFactory(typeof (ITargetCompileHandlerFactory))]
    public sealed class RemoteSourceLibraryCompileHandlerFactoryFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // Creating the factory through Host gives it an EnvoyHost environment, which a plain
            // constructor call would not.
            return Host.CreateInstance<SourceLibraryCompileHandlerFactory>();
        }
    }
}
