using NationalInstruments.Core;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Supplies in-scope rules to envoys bound to the NullTarget keyword.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ICreateItemsInScopeRules))]
    [BindsToKeyword("NullTarget")]
    internal class NullTargetCreateItemsInScopeRulesServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new NullTargetCreateItemsInScopeRulesService();
        }

        /// <summary>
        /// In-scope rules service for a null target
        /// </summary>
        private class NullTargetCreateItemsInScopeRulesService : EnvoyService, ICreateItemsInScopeRules
        {
            private const string DistributionDefinitionType = "DistributionDefinition";
            private const string HtmlGuidedHelpDefinitionType = "NationalInstruments.HtmlGuidedHelpFramework.Model.HtmlGuidedHelp";

            /// <summary>
            /// Returns true to disallow editing; only distribution and guided-help types are
            /// allowed under a null target, and a match on either the model type or the overriding
            /// type is enough.
            /// </summary>
            public bool DisallowEditDocumentType(BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
            {
                // we can add distributions to any scope because they are files on disk (until we absorb them into our tree concept model)
                if (modelDefinitionType == DistributionDefinitionType ||
                    overridingModelDefinitionType == DistributionDefinitionType)
                {
                    return false;
                }

                // we can add help to any scope because they are references to static files (and someday virtual folders)
                if (modelDefinitionType == HtmlGuidedHelpDefinitionType ||
                    overridingModelDefinitionType == HtmlGuidedHelpDefinitionType)
                {
                    return false;
                }
                
                return true;
            }

            /// <summary>
            /// Under a null target only the types that may be edited there may be created.
            /// </summary>
            public bool DisallowCreateDocumentType(BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
            {
                return DisallowEditDocumentType(modelDefinitionType, overridingModelDefinitionType);
            }

            /// <summary>
            /// Under a null target only the types that may be edited there may be added.
            /// </summary>
            public bool DisallowAddItemToScope(QualifiedName name, IQualifiedScope originalScope, BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
            {
                return DisallowEditDocumentType(modelDefinitionType, overridingModelDefinitionType);
            }
        }
    }
}
