using NationalInstruments.Core;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The rules of which items may be created, edited and added in a scope.
    /// </summary>
    public interface ICreateItemsInScopeRules
    {
        /// <summary>Gets whether documents of a type may not be created in the scope.</summary>
        bool DisallowCreateDocumentType(BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType);

        /// <summary>Gets whether documents of a type may not be edited in the scope.</summary>
        bool DisallowEditDocumentType(BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType);

        /// <summary>Gets whether an item may not be added to the scope.</summary>
        bool DisallowAddItemToScope(QualifiedName name, IQualifiedScope originalScope, BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType);
    }
}
