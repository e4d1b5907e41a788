/*
 * Binds the shared-library entry point cache service factory to MATLAB entry points. It is
 * exported as a method-call target provider and dependency target export, bound on load.
 */
using System.ComponentModel.Composition;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Matlab.SourceModel
{
    [ExportEnvoyServiceFactory(typeof(IMethodCallTarget))]
    [ProvidedInterface(typeof(IDependencyTargetExport))]
    [BindsToModelDefinitionType(MatlabEntryPoint.ElementName, MatlabNamespaceSchema.ParsableNamespaceName)]
    [BindOnLoaded]
    public class MatlabEntryPointCacheServiceFactory : SharedLibraryEntryPointCacheServiceFactory
    {
    }
}
