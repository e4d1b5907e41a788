using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Provides <see cref="ExternalFileCompileHandlerFactory"/> by instantiating an instance.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ITargetCompileHandlerFactory))]
    [BindsToKeyword("AnyTarget")]
    public sealed class ExternalFileCompileHandlerFactoryFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Function that creates a <see cref="ExternalFileCompileHandlerFactory"/>.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            // A new factory is created each time the service is requested for an envoy; the
            // binding keyword makes it available for any target.
            return new ExternalFileCompileHandlerFactory();
        }
    }
}
