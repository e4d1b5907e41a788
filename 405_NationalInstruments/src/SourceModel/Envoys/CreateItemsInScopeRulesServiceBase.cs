using NationalInstruments.Core;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Base implementation of <see cref="ICreateItemsInScopeRules"/>.
    /// </summary>
    public abstract class CreateItemsInScopeRulesServiceBase : ProjectService, ICreateItemsInScopeRules
    {
        /// <inheritdoc/>
        public abstract bool DisallowCreateDocumentType(BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType);

        /// <inheritdoc/>
        public virtual bool DisallowEditDocumentType(BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
        {
            // By default a type is editable exactly when it can be created here.
            return DisallowEditDocumentTypeBasedOnCanCreateDocumentType(this, modelDefinitionType, overridingModelDefinitionType);
        }

        /// <inheritdoc/>
        public virtual bool DisallowAddItemToScope(QualifiedName name, IQualifiedScope originalScope, BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
        {
            // No per-item restriction by default; only type rules apply.
            return false;
        }

        /// <inheritdoc/>
        public virtual bool IsTarget
        {
            get { return true; }
        }

        /// <summary>
        /// Disallows editing a document type whenever <paramref name="service"/> disallows creating it.
        /// </summary>
        /// <param name="service">The rules to consult.</param>
        /// <param name="modelDefinitionType"><see cref="BindingKeyword"/> of the document type.</param>
        /// <param name="overridingModelDefinitionType">The overriding <see cref="BindingKeyword"/>.</param>
        /// <returns>True if editing the document type is disallowed.</returns>
        public static bool DisallowEditDocumentTypeBasedOnCanCreateDocumentType(ICreateItemsInScopeRules service, BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
        {
            // Takes the service as a parameter so a rules class that does not derive from this
            // base can reuse the same rule.
            return service.DisallowCreateDocumentType(modelDefinitionType, overridingModelDefinitionType);
        }
    }
}
