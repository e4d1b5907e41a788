using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.PackageManagement.SourceModel
{
    /// <summary>
    /// Makes the PackageDependenciesScope a scope of names of the project (written new: a new scope of the
    /// PlatformFramework's project is a target scope only where a service factory binds one to its type, and the package
    /// dependencies extensions find and create the scope among the project's target scopes).
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ITargetScopeService))]
    [BindsToKeyword(PackageDependenciesDefinition.ScopeIdentifier)]
    internal sealed class PackageDependenciesScopeTargetScopeServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService() => new TargetScopeService();
    }
}
