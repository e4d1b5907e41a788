using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.PackageManagement.SourceModel
{
    /// <summary>
    /// All of our ExportEnvoyServices should create a subclass of <see cref="EnvoyService"/>,
    /// Which this file notably does below. Then, make the EnvoyServiceFactory for
    /// that subclass that implements the Create and Dispose methods below. Apply the Export attribute
    /// with the <see cref="ExportEnvoyServiceFactoryAttribute"/> and specify the envoy's service interface type 
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ICreateItemsInScopeRules))]
    [BindsToKeyword("PackageDependenciesScope")]
    internal class PackageDependenciesScopeCreateRulesServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Called by the envoy framework to build the service instance that this factory exports
        /// for ICreateItemsInScopeRules on envoys bound to the PackageDependenciesScope keyword.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            return new PackageDependenciesScopeCreateRulesService();
        }

        private class PackageDependenciesScopeCreateRulesService : EnvoyService, ICreateItemsInScopeRules
        {
            public bool DisallowEditDocumentType(BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
            {
                // Editing is disallowed for every document type except the package dependencies
                // definition, so only that model type can be edited within this scope.
                return modelDefinitionType != PackageDependenciesDefinition.ModelDefinitionTypeKeyword;
            }

            public bool DisallowCreateDocumentType(BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
            {
                // As for editing: only the package dependencies definition may be created in this scope.
                return DisallowEditDocumentType(modelDefinitionType, overridingModelDefinitionType);
            }

            public bool DisallowAddItemToScope(QualifiedName name, IQualifiedScope originalScope, BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
            {
                // As for editing: only the package dependencies definition may be added to this scope.
                return DisallowEditDocumentType(modelDefinitionType, overridingModelDefinitionType);
            }
        }
    }
}
