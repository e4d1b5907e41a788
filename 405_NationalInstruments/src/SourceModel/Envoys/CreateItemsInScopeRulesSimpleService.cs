/*
 * Rules that block no document type in a scope and keep the base class's report that the scope is
 * a target.
 */
using NationalInstruments.Core;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Simple implementation of <see cref="CreateItemsInScopeRulesServiceBase" />
    /// </summary>
    public class CreateItemsInScopeRulesSimpleService : CreateItemsInScopeRulesServiceBase
    {
        /// <inheritdoc />
        public override bool DisallowCreateDocumentType(BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
        {
            // Returning false here also makes the inherited edit check return false, because that
            // check calls this method.
            return false;
        }
    }
}
