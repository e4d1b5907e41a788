/*
 * Decides which document types may be edited, created or added under the Vireo target. One private
 * check accepts a fixed set of model definition keywords, with shared libraries and JS libraries
 * each gated on a condition. All three public rules return the negation of that check, so they
 * always agree.
 */
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VireoTarget.SystemModel
{
    class VireoCreateItemInScopeRulesService : ICreateItemsInScopeRules
    {
        private static bool CanHandleType(BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
        {
            // A non-empty override keyword wins. For example, a file whose own keyword is unlisted
            // but whose override is the VI keyword is accepted.
            modelDefinitionType = overridingModelDefinitionType.IsEmpty() ? modelDefinitionType : overridingModelDefinitionType;

            // Shared libraries pass only when ReadOnly code readiness is allowed.
            var sharedLibAllowed = (CodeReadinessSupport.AllowReadiness(CodeReadiness.ReadOnly))
                                   && modelDefinitionType == SharedLibraryDefinition.ModelDefinitionTypeKeyword;

            // Because && binds tighter than ||, the JS library keyword counts only while the
            // JSLibrary feature toggle is on. Every other listed keyword is accepted by plain
            // equality, with no condition.
            var knownInBrowserFiles = sharedLibAllowed
                                      || VireoTargetFeatureToggles.IsJSLibraryEnabled
                                      && modelDefinitionType == NationalInstruments.VireoTarget.JSLibrary.SourceModel.JSLibraryDefinition.ModelDefinitionTypeKeyword
                                      || (BindingKeyword)"NationalInstruments.LabVIEW.VI.Modeling.HTMLVirtualInstrument" == modelDefinitionType
                                      || NationalInstruments.VI.SourceModel.VirtualInstrument.ModelDefinitionTypeKeyword == modelDefinitionType
                                      || (BindingKeyword)"ComponentDefinition" == modelDefinitionType
                                      || (BindingKeyword)"NationalInstruments.MocCommon.Modeling.TypeDefinition" == modelDefinitionType
                                      || (BindingKeyword)"NationalInstruments.SourceModel.PaletteDocument" == modelDefinitionType
                                      || (BindingKeyword)string.Empty == modelDefinitionType;
            return knownInBrowserFiles;
        }

        public bool DisallowEditDocumentType(BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
        {
            // Editing is refused exactly when the keyword check fails.
            return !CanHandleType(modelDefinitionType, overridingModelDefinitionType);
        }

        /// <summary>
        /// As for editing: only the types this target can handle may be created under it.
        /// </summary>
        public bool DisallowCreateDocumentType(BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
        {
            // This gives the same answer as the edit rule, so a type that is editable here is also
            // creatable.
            return DisallowEditDocumentType(modelDefinitionType, overridingModelDefinitionType);
        }

        /// <summary>
        /// As for editing: only the types this target can handle may be added under it.
        /// </summary>
        public bool DisallowAddItemToScope(QualifiedName name, IQualifiedScope originalScope, BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
        {
            return DisallowEditDocumentType(modelDefinitionType, overridingModelDefinitionType);
        }
    }
}
