using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Vireo.Compiler;

namespace NationalInstruments.VireoTarget.JSLibrary.Compiler
{
    /// <summary>
    /// The compiler should be marked with this. When the compiler is used for webapps, the JSLibraryCompileHandlerFactory will be exported. When used for native targets,
    /// the M1TargetCompileHandlerFactory will be exported
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ITargetCompileHandlerFactory))]
    [BindsToKeyword("VIAEnvironment")]
    public class JSLibraryCompileHandlerFactoryFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // A new factory is created each time the envoy service is created.
            return new JSLibraryCompileHandlerFactory();
        }
    }

    /// <summary>
    /// Factory to create a JSLibraryCompileHandler
    /// </summary>
    internal sealed class JSLibraryCompileHandlerFactory : EnvoyService, ITargetCompileHandlerFactory
    {
        /// <inheritdoc/>
        public TargetCompileHandler Create(DelegatingTargetCompiler parent, IScheduledActivityManager scheduledActivityManager)
        {
            // The parent must be a VireoTargetCompiler; any other DelegatingTargetCompiler makes
            // this cast throw InvalidCastException.
            return new JSLibraryCompileHandler((VireoTargetCompiler)parent, scheduledActivityManager);
        }
    }
}
