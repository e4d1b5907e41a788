using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;

namespace NationalInstruments.PackageManagement.SourceModel
{
    /// <summary>
    /// Factory for creating an instance of <see cref="NonTargetTargetInfoService"/> on the PackageDependenciesScope
    /// scope, which will indicate that PackageDependenciesDefinition files are not of target type.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ITargetInfoService))]
    [BindsToKeyword(PackageDependenciesDefinition.ScopeIdentifier)]
    internal sealed class PackageDependenciesScopeIsTargetServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService() => new NonTargetTargetInfoService();
    }
}
