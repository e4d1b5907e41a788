using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Factory to create <see cref="ScopeCreateRulesService"/> based off our Scope definition type.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ICreateItemsInScopeRules))]
    [BindsToKeyword("DataDepot")]
    class ScopeCreateRulesServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Create the "Add New Item" rules service for DataDepot.
        /// </summary>
        /// <returns>DataDepot create rules service instance.</returns>
        protected override EnvoyService CreateService()
        {
            return new ScopeCreateRulesService();
        }
    }

    /// <summary>
    /// Under the "Add New Item" dialog.
    /// The is the create rules service for DataDepot.
    /// </summary>
    internal class ScopeCreateRulesService : EnvoyService, ICreateItemsInScopeRules
    {
        /// <summary>
        /// The two TDMS definition types return false, so they stay editable. Every other document
        /// type returns true and is disallowed.
        /// </summary>
        public bool DisallowEditDocumentType(BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
        {
            if (modelDefinitionType == (BindingKeyword)"TDMSDataItemDefinition" ||
                modelDefinitionType == (BindingKeyword)"TDMSGroupDefinition")
                return false;
            return true;
        }

        /// <summary>
        /// As for editing: only the two TDMS definition types may be created in the scope.
        /// </summary>
        public bool DisallowCreateDocumentType(BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
        {
            return DisallowEditDocumentType(modelDefinitionType, overridingModelDefinitionType);
        }

        /// <summary>
        /// No per-item restriction; only the type rules apply.
        /// </summary>
        public bool DisallowAddItemToScope(QualifiedName name, IQualifiedScope originalScope, BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
        {
            return false;
        }
    }
}
