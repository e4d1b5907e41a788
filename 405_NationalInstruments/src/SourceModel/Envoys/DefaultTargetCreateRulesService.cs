/*
 * Rules that block no document type and count the envoy as a target, except when a file envoy
 * manager manages it.
 */
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Default implementation of <see cref="CreateItemsInScopeRulesServiceBase"/>
    /// </summary>
    public class DefaultTargetCreateRulesService : CreateItemsInScopeRulesServiceBase
    {
        /// <inheritdoc/>
        public override bool IsTarget
        {
            get { return !(AssociatedItem.EnvoyManager is EnvoyManagerFile); }
        }

        /// <inheritdoc/>
        public override bool DisallowCreateDocumentType(BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
        {
            // Because the inherited edit check delegates here, editing any document type is
            // allowed as well.
            return false;
        }
    }
}
