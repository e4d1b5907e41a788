using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VireoTarget.JSLibrary.SourceModel;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using System.Linq;


namespace NationalInstruments.Restricted.VireoTarget.SystemModel.Envoys
{
    /// <summary>
    /// The ICreateItemsInScopeRules service for JavaScript library documents.
    /// </summary>
    [BindsToKeyword("AnyTarget")]
    [ExportEnvoyServiceFactory(typeof(ICreateItemsInScopeRules))]
    public class JSLibraryEnvoyCreationServiceBuilder : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new JSLibraryScopeRulesService();
        }

        private class JSLibraryScopeRulesService : EnvoyService, ICreateItemsInScopeRules
        {
            public bool DisallowEditDocumentType(BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
            {
                // Only JavaScript library documents are restricted, and any other type stays
                // allowed. The overriding definition type is not consulted here.
                if (modelDefinitionType != JSLibraryDefinition.ModelDefinitionTypeKeyword)
                {
                    return false;
                }
                // Editing is disallowed when the JS library toggle is off or when the owning envoy
                // lacks the VIAEnvironment keyword.
                return !VireoTargetFeatureToggles.IsJSLibraryEnabled ||
                       !AssociatedEnvoy.BindingKeywords.Contains(new BindingKeyword("VIAEnvironment"));
            }

            /// <inheritdoc />
            public bool DisallowCreateDocumentType(BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
            {
                // As for editing: a JavaScript library may be created only under a web target while its toggle is on.
                return DisallowEditDocumentType(modelDefinitionType, overridingModelDefinitionType);
            }

            /// <inheritdoc />
            public bool DisallowAddItemToScope(QualifiedName name, IQualifiedScope originalScope, BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
            {
                // As for editing: a JavaScript library may be added only under a web target while its toggle is on.
                return DisallowEditDocumentType(modelDefinitionType, overridingModelDefinitionType);
            }
        }
    }
}
