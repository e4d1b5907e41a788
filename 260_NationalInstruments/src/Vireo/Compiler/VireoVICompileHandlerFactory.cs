/*
 * Registers a service factory under ITargetCompileHandlerFactory, bound to the VIAEnvironment
 * keyword; the service it creates builds VireoVICompileHandler instances. Create casts its parent
 * to VireoTargetCompiler, so any other parent type throws an InvalidCastException.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Vireo.Compiler
{
    [ExportEnvoyServiceFactory(typeof(ITargetCompileHandlerFactory))]
    [BindsToKeyword("VIAEnvironment")]
    public class VireoVICompileHandlerFactoryFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new VireoVICompileHandlerFactory();
        }
    }

    internal sealed class VireoVICompileHandlerFactory : EnvoyService, ITargetCompileHandlerFactory
    {
        public TargetCompileHandler Create(DelegatingTargetCompiler parent, IScheduledActivityManager scheduledActivityManager)
        {
            return new VireoVICompileHandler((VireoTargetCompiler)parent, scheduledActivityManager);
        }
    }
}
