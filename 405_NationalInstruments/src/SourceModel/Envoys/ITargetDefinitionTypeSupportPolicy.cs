using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// A service bound to a target scope that tells which model definition types the scope supports: a type is
    /// supported under the scope when none of its policies refuses it
    /// (<see cref="CreateItemsInScopeRulesHelper.SupportsModelDefinitionType(ITargetScopeService, BindingKeyword)"/>).
    /// </summary>
    public interface ITargetDefinitionTypeSupportPolicy
    {
        /// <summary>
        /// Gets whether the scope supports documents of a type.
        /// </summary>
        /// <param name="modelDefinitionType">The model definition type.</param>
        /// <param name="overridingModelDefinitionType">The overriding model definition type, or empty.</param>
        /// <returns>Whether the type is supported.</returns>
        bool SupportsModelDefinitionType(BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType);
    }
}
