/*
 * A two-level factory: the envoy service factory, exported as ITargetCompileHandlerFactory and
 * bound to the "AnyTarget" keyword, creates a LicenseDefinitionCompileHandlerFactory service,
 * whose Create builds a LicenseDefinitionCompileHandler.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.NativeTarget.Compiler
{
    [ExportEnvoyServiceFactory(typeof(ITargetCompileHandlerFactory))]
    [BindsToKeyword("AnyTarget")]
    public class LicenseDefinitionCompileHandlerFactoryFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new LicenseDefinitionCompileHandlerFactory();
        }
    }

    sealed class LicenseDefinitionCompileHandlerFactory : EnvoyService, ITargetCompileHandlerFactory
    {
        public TargetCompileHandler Create(DelegatingTargetCompiler parent, IScheduledActivityManager scheduledActivityManager)
        {
            // Each call returns a new handler tied to the given compiler and activity manager.
            return new LicenseDefinitionCompileHandler(parent, scheduledActivityManager);
        }
    }
}
