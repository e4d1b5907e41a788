using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;

namespace NationalInstruments.PackageManagement.SourceModel
{
    /// <summary>
    /// Factory for the <see cref="ITargetDefinitionTypeSupportPolicy"/> service to disallow non-PackageDependenciesDefinition XML files
    /// in the PackageDependenciesScope and to disallow PackageDependenciesDefinition from being added to non-PackageDependenciesScope
    /// scopes.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ITargetDefinitionTypeSupportPolicy))]
    [BindsToKeyword(PackageDependenciesDefinition.ScopeIdentifier)]
    internal sealed class PackageDependenciesTargetSupportPolicyServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService() => new PackageDependenciesTargetSupportPolicyService();

        /// <summary>
        /// This policy binds only to the package dependencies scope, so it limits what that scope
        /// can hold and leaves other scopes alone.
        /// </summary>
        private sealed class PackageDependenciesTargetSupportPolicyService : EnvoyService, ITargetDefinitionTypeSupportPolicy
        {
            /// <inheritdoc />
            public bool SupportsModelDefinitionType(BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
            {
                // Both arguments other than the model type are ignored; every type other than
                // PackageDependenciesDefinition is refused.
                return modelDefinitionType == PackageDependenciesDefinition.ModelDefinitionTypeKeyword;
            }
        }
    }
}
